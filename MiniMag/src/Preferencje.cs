/*
 * Loads all program preferences from the parameters table into static fields once the database is
 * open, and shows a dialog that edits them and writes them back. WczytajRaz guards a single lazy
 * load, reached from the static constructors of Licencja and Options, from GetBit and from the
 * dialog's Load. WczytajOpcje fills Licencja, Options, the bit dictionary and MainForm fields. The
 * dialog builds its invoice tab in code and reads the current values on Load. Zapisz rewrites the
 * rows, reloads them through WczytajOpcje and asks MainForm to refresh its ports and backup path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Preferencje programu. Wszystkie wartości są wierszami tabeli parametry (nazwa, wartosc):
    /// porty COM i prędkości autodetekcji (com1.., speed1.., question1), konfiguracja kas
    /// (konfiguracja_kasy, bit9..bit81), opcje magazynu i faktur (wart_marzy, marza_odsta,
    /// WzorzecFaktur), ustawienia faktur i dane firmy (fak_typ, prefix.., haslo), katalog kopii
    /// bezpieczeństwa (backup_path) oraz wartości licencji
    /// zapisywane przez SaveOption. Odczytywane są z bazy przy pierwszym użyciu po jej otwarciu
    /// (WczytajOpcje odczytuje je ponownie).
    /// </summary>
    public class Preferencje : Form
    {
        /// <summary>
        /// Wartości licencji w postaci, w jakiej podają je wywołujący (zapis przez SaveOption).
        /// </summary>
        public static class Licencja
        {
            /// <summary>
            /// The first access to any field runs the load, unless the database is not open yet. In
            /// that case the fields stay null until a later WczytajRaz or WczytajOpcje.
            /// </summary>
            static Licencja() { WczytajRaz(); }
            public static string ak;
            public static string mg246h;
            public static string mg247h;
            public static string mg248h;
            public static string mg249h;
            public static string mg250h;
            public static string mg251h;
            public static string mg252h;
            public static string mg253h;
            public static string mg254h;
            public static string mg255h;
            public static string minimag_lic;
        }

        /// <summary>
        /// Opcje magazynu i faktur.
        /// </summary>
        public static class Options
        {
            /// <summary>
            /// Same lazy load as Licencja; until it happens, the defaults below stay in place.
            /// </summary>
            static Options() { WczytajRaz(); }
            /// <summary>Marża stosowana przy kontroli marży (%).</summary>
            public static decimal wart_marzy = 0;
            /// <summary>true - marża liczona od ceny zakupu (narzut), false - udział w cenie sprzedaży netto.</summary>
            public static bool marza_odsta = false;
            /// <summary>Wzorzec numeru faktury.</summary>
            public static string WzorzecFaktur = "(pr)/(nr)/(m)/(r)";
        }

        // Bity konfiguracji kasy, które program zapisuje przy autodetekcji (Tools.WriteConfigBit)
        private static readonly int[] numeryBitow = { 9, 11, 13, 27, 28, 73, 74, 77, 81 };
        /// <summary>
        /// Parallel to numeryBitow: entry i describes bit numeryBitow[i] and becomes item i of
        /// clbBity, which btZapisz relies on when it reads the checks by index.
        /// </summary>
        private static readonly string[] opisyBitow = { "Bit 9", "Bit 11", "Bit 13 - Program magazynowy", "Bit 27", "Bit 28",
            "Bit 73 - Przecenki", "Bit 74 - Przenoszenie ilości", "Bit 77 - Rezerwacja towaru", "Bit 81 - Zakładanie grup i literek" };
        /// <summary>
        /// Speeds offered in clbPredkosci.
        /// </summary>
        private static readonly int[] predkosci = { 9600, 19200, 28800, 57600, 115200 };
        /// <summary>
        /// Keyed "bit9" to "bit81" and rebuilt by each WczytajOpcje.
        /// </summary>
        private static Dictionary<string, bool> bity = new Dictionary<string, bool>();
        // Faktury i dane firmy: wiersz parametry, opis i pole MainForm, do którego wiersz odczytują setFaktura i SetHaslo
        private static readonly string[] typyNumeracji = { "1 - roczna", "2 - miesięczna", "3 - według wzorca" };
        /// <summary>
        /// Column 0 is the parameters row name and also the suffix of the text box tb_&lt;name&gt;.
        /// Column 2 must name a public string field of MainForm, which Load reads by reflection.
        /// </summary>
        private static readonly string[,] polaFaktur = {
            { "prefix", "Prefiks faktury:", "m_prefix" }, { "kor_prefix", "Prefiks faktury korygującej:", "m_Korekta_prefix" },
            { "ru_prefix", "Prefiks rachunku:", "m_RU_prefix" }, { "fp_prefix", "Prefiks faktury proforma:", "m_Proform_prefix" },
            { "sposob_platnosci", "Sposób płatności:", "m_sposob_platnosci" }, { "termin", "Termin płatności (dni):", "m_dni" },
            { "bank", "Bank:", "m_bank" }, { "nr_rach", "Numer rachunku:", "m_rach" }, { "adres_firm", "Adres firmy:", "m_adres" },
            { "kod_firm", "Kod pocztowy:", "m_kod" }, { "miasto_firm", "Miasto:", "m_miasto" }, { "vat", "Stawka VAT A:", "m_vat" },
            { "vat1", "Stawka VAT B:", "m_vat1" }, { "vat2", "Stawka VAT C:", "m_vat2" }, { "vat3", "Stawka VAT D:", "m_vat3" },
            { "vat4", "Stawka VAT E:", "m_vat4" }, { "vat5", "Stawka VAT F:", "m_vat5" }, { "vat6", "Stawka VAT G:", "m_vat6" },
            { "Niedozwolone_znaki", "Niedozwolone znaki:", "m_Niedozwolone_znaki" }, { "haslo", "Hasło:", "m_haslo" } };
        /// <summary>
        /// Cached konfiguracja_kasy flag, shown in cbKonfiguracja and copied to MainForm.m_config.
        /// </summary>
        private static bool konfiguracjaKasy = false;
        private static bool wczytane = false;

        private static void WczytajRaz()
        {
            // With no connection nothing is marked as loaded, so a later call tries again.
            if (wczytane || DBSQL.ConnectionToDB == null) return;
            // Set before loading because WczytajOpcje touches Licencja and Options, whose static
            // constructors call back here and must return at once.
            wczytane = true;
            WczytajOpcje();
        }

        /// <summary>
        /// Zapis opcji (Opcja_mg246h.., au, av) w tabeli parametry pod jej nazwą.
        /// </summary>
        public static void SaveOption<T>(T opcja) where T : Opcja
        {
            try
            {
                // A null value is stored as an empty string, and any failure is swallowed, leaving
                // the old row in place. Licencja is not refreshed here, so readers see the new
                // value only after WczytajOpcje.
                new DB().UpdateOrInsertParametry(opcja.Nazwa, opcja.Wartosc == null ? "" : opcja.Wartosc.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Wartość bitu konfiguracji kasy ustawionego w Preferencjach, np. "bit13".
        /// </summary>
        public static bool GetBit(string bit)
        {
            bool b;
            WczytajRaz();
            // Unknown or missing bits read as false.
            return bity.TryGetValue(bit, out b) && b;
        }

        /// <summary>
        /// Odczyt wszystkich preferencji z bazy.
        /// Ustawia też pola MainForm: m_config i m_bit9..m_bit81.
        /// </summary>
        public static void WczytajOpcje()
        {
            wczytane = true;
            Dictionary<string, string> p = new Dictionary<string, string>();
            try
            {
                DataTable dt = new DB().GetDTFromDB("select nazwa, wartosc from parametry");
                foreach (DataRow dr in dt.Rows)
                    if (dr["nazwa"] != DBNull.Value)
                        p[dr["nazwa"].ToString()] = dr["wartosc"] == DBNull.Value ? null : dr["wartosc"].ToString();
            }
            catch { }

            Licencja.ak = Wartosc(p, "ak");
            Licencja.mg246h = Wartosc(p, "mg246h");
            Licencja.mg247h = Wartosc(p, "mg247h");
            Licencja.mg248h = Wartosc(p, "mg248h");
            Licencja.mg249h = Wartosc(p, "mg249h");
            Licencja.mg250h = Wartosc(p, "mg250h");
            Licencja.mg251h = Wartosc(p, "mg251h");
            Licencja.mg252h = Wartosc(p, "mg252h");
            Licencja.mg253h = Wartosc(p, "mg253h");
            Licencja.mg254h = Wartosc(p, "mg254h");
            Licencja.mg255h = Wartosc(p, "mg255h");
            Licencja.minimag_lic = Wartosc(p, "minimag_lic");

            decimal m;
            // Parsed with the invariant culture, as btZapisz writes it, so "12.5" reads the same
            // under any system locale.
            if (decimal.TryParse(Wartosc(p, "wart_marzy"), NumberStyles.Number, CultureInfo.InvariantCulture, out m))
                Options.wart_marzy = m;
            Options.marza_odsta = Wartosc(p, "marza_odsta") == "1";
            // An empty or missing pattern keeps the previous one.
            if (!String.IsNullOrEmpty(Wartosc(p, "WzorzecFaktur")))
                Options.WzorzecFaktur = Wartosc(p, "WzorzecFaktur");

            konfiguracjaKasy = Wartosc(p, "konfiguracja_kasy") == "1";
            // Cleared so that only the bits in numeryBitow remain, each false when its row is
            // missing.
            bity.Clear();
            foreach (int nr in numeryBitow)
                bity["bit" + nr] = Wartosc(p, "bit" + nr) == "1";
            // Runs last, so MainForm receives the freshly read bits.
            UstawMainForm();
        }

        private static string Wartosc(Dictionary<string, string> p, string nazwa)
        {
            string s;
            return p.TryGetValue(nazwa, out s) ? s : null;
        }

        private static void UstawMainForm()
        {
            MainForm mf = MainForm.MForm;
            // Nothing is copied before the main form exists.
            if (mf == null) return;
            mf.m_config = konfiguracjaKasy;
            // MainForm keeps each bit as an integer, 1 or 0.
            mf.m_bit9 = GetBit("bit9") ? 1 : 0;
            mf.m_bit11 = GetBit("bit11") ? 1 : 0;
            mf.m_bit13 = GetBit("bit13") ? 1 : 0;
            mf.m_bit27 = GetBit("bit27") ? 1 : 0;
            mf.m_bit28 = GetBit("bit28") ? 1 : 0;
            mf.m_bit73 = GetBit("bit73") ? 1 : 0;
            mf.m_bit74 = GetBit("bit74") ? 1 : 0;
            mf.m_bit77 = GetBit("bit77") ? 1 : 0;
            mf.m_bit81 = GetBit("bit81") ? 1 : 0;
        }

        public System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ComboBox cbFakTyp;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckedListBox clbPorty;
        private System.Windows.Forms.CheckedListBox clbPredkosci;
        private System.Windows.Forms.CheckBox cbKonfiguracja;
        private System.Windows.Forms.CheckedListBox clbBity;
        private System.Windows.Forms.NumericUpDown nudMarza;
        private System.Windows.Forms.CheckBox cbMarzaOdsta;
        private System.Windows.Forms.TextBox tbWzorzec;
        private System.Windows.Forms.TextBox tbKatalog;
        private System.Windows.Forms.Button btKatalog;
        private System.Windows.Forms.Button btZapisz;
        private System.Windows.Forms.Button btAnuluj;

        public Preferencje()
        {
            InitializeComponent();
            // Needs tabControl1, so it runs after InitializeComponent; the Opcje constructor later
            // removes this tab along with every page other than tabPage2.
            DodajPolaFaktur();
        }

        /// <summary>
        /// Zakładka "Faktury": numeracja faktur i pola tb_nazwa dla wierszy polaFaktur.
        /// </summary>
        private void DodajPolaFaktur()
        {
            tabPage3 = new System.Windows.Forms.TabPage();
            tabPage3.Name = "tabPage3";
            tabPage3.Text = "Faktury";
            tabPage3.AutoScroll = true;
            tabPage3.UseVisualStyleBackColor = true;
            cbFakTyp = new System.Windows.Forms.ComboBox();
            cbFakTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbFakTyp.Items.AddRange(typyNumeracji);
            cbFakTyp.Name = "cbFakTyp";
            cbFakTyp.Location = new System.Drawing.Point(200, 6);
            cbFakTyp.Size = new System.Drawing.Size(180, 21);
            tabPage3.Controls.Add(new System.Windows.Forms.Label { Text = "Numeracja faktur:", Location = new System.Drawing.Point(6, 9), AutoSize = true });
            tabPage3.Controls.Add(cbFakTyp);
            // Each row sits 26 px below the previous one, with its text box 3 px above the label.
            // The 20th row lands at y 527, below the 400 px tab control, hence AutoScroll.
            for (int i = 0; i < polaFaktur.GetLength(0); i++)
            {
                tabPage3.Controls.Add(new System.Windows.Forms.Label { Text = polaFaktur[i, 1], Location = new System.Drawing.Point(6, 36 + 26 * i), AutoSize = true });
                System.Windows.Forms.TextBox tb = new System.Windows.Forms.TextBox();
                // Load and btZapisz find the box again by this name through Controls[...].
                tb.Name = "tb_" + polaFaktur[i, 0];
                tb.Location = new System.Drawing.Point(200, 33 + 26 * i);
                tb.Size = new System.Drawing.Size(180, 20);
                if (polaFaktur[i, 0] == "haslo") tb.PasswordChar = '*';
                tabPage3.Controls.Add(tb);
            }
            tabControl1.Controls.Add(tabPage3);
        }

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.clbPorty = new System.Windows.Forms.CheckedListBox();
            this.clbPredkosci = new System.Windows.Forms.CheckedListBox();
            this.cbKonfiguracja = new System.Windows.Forms.CheckBox();
            this.clbBity = new System.Windows.Forms.CheckedListBox();
            this.nudMarza = new System.Windows.Forms.NumericUpDown();
            this.cbMarzaOdsta = new System.Windows.Forms.CheckBox();
            this.tbWzorzec = new System.Windows.Forms.TextBox();
            this.tbKatalog = new System.Windows.Forms.TextBox();
            this.btKatalog = new System.Windows.Forms.Button();
            this.btZapisz = new System.Windows.Forms.Button();
            this.btAnuluj = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarza)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(420, 400);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.clbPorty);
            this.tabPage1.Controls.Add(this.clbPredkosci);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(412, 374);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Porty COM";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 42);
            this.label1.Text = "Zaznacz porty COM i prędkości transmisji, na których autodetekcja ma szukać kas. " +
                "Bez zaznaczenia program sprawdza wszystkie porty systemu i wszystkie prędkości.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 54);
            this.label2.Name = "label2";
            this.label2.Text = "Porty COM:";
            // 
            // clbPorty
            // 
            this.clbPorty.CheckOnClick = true;
            this.clbPorty.Location = new System.Drawing.Point(9, 72);
            this.clbPorty.Name = "clbPorty";
            this.clbPorty.Size = new System.Drawing.Size(180, 244);
            this.clbPorty.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(210, 54);
            this.label3.Name = "label3";
            this.label3.Text = "Prędkości transmisji:";
            // 
            // clbPredkosci
            // 
            this.clbPredkosci.CheckOnClick = true;
            this.clbPredkosci.Location = new System.Drawing.Point(213, 72);
            this.clbPredkosci.Name = "clbPredkosci";
            this.clbPredkosci.Size = new System.Drawing.Size(180, 94);
            this.clbPredkosci.TabIndex = 2;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(412, 374);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Ustawienia";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbKonfiguracja);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.clbBity);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 190);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Konfiguracja kas";
            // 
            // cbKonfiguracja
            // 
            this.cbKonfiguracja.AutoSize = true;
            this.cbKonfiguracja.Location = new System.Drawing.Point(9, 19);
            this.cbKonfiguracja.Name = "cbKonfiguracja";
            this.cbKonfiguracja.TabIndex = 0;
            this.cbKonfiguracja.Text = "Konfiguruj kasę przy autodetekcji (zapis bitów konfiguracji)";
            this.cbKonfiguracja.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 44);
            this.label4.Name = "label4";
            this.label4.Text = "Bity konfiguracji zapisywane do kasy:";
            // 
            // clbBity
            // 
            this.clbBity.CheckOnClick = true;
            this.clbBity.Location = new System.Drawing.Point(9, 62);
            this.clbBity.Name = "clbBity";
            this.clbBity.Size = new System.Drawing.Size(382, 122);
            this.clbBity.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.nudMarza);
            this.groupBox2.Controls.Add(this.cbMarzaOdsta);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.tbWzorzec);
            this.groupBox2.Location = new System.Drawing.Point(6, 202);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(400, 100);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Magazyn i faktury";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 22);
            this.label5.Name = "label5";
            this.label5.Text = "Marża przy kontroli marży (%):";
            // 
            // nudMarza
            // 
            this.nudMarza.DecimalPlaces = 2;
            this.nudMarza.Location = new System.Drawing.Point(213, 20);
            this.nudMarza.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudMarza.Name = "nudMarza";
            this.nudMarza.Size = new System.Drawing.Size(90, 20);
            this.nudMarza.TabIndex = 0;
            // 
            // cbMarzaOdsta
            // 
            this.cbMarzaOdsta.AutoSize = true;
            this.cbMarzaOdsta.Location = new System.Drawing.Point(9, 46);
            this.cbMarzaOdsta.Name = "cbMarzaOdsta";
            this.cbMarzaOdsta.TabIndex = 1;
            this.cbMarzaOdsta.Text = "Marża liczona od ceny zakupu (narzut)";
            this.cbMarzaOdsta.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 74);
            this.label6.Name = "label6";
            this.label6.Text = "Wzorzec numeru faktury:";
            // 
            // tbWzorzec
            // 
            this.tbWzorzec.Location = new System.Drawing.Point(213, 71);
            this.tbWzorzec.Name = "tbWzorzec";
            this.tbWzorzec.Size = new System.Drawing.Size(178, 20);
            this.tbWzorzec.TabIndex = 2;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tbKatalog);
            this.groupBox3.Controls.Add(this.btKatalog);
            this.groupBox3.Location = new System.Drawing.Point(6, 308);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(400, 55);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Katalog kopii bezpieczeństwa bazy danych";
            // 
            // tbKatalog
            // 
            this.tbKatalog.Location = new System.Drawing.Point(9, 22);
            this.tbKatalog.Name = "tbKatalog";
            this.tbKatalog.Size = new System.Drawing.Size(346, 20);
            this.tbKatalog.TabIndex = 0;
            // 
            // btKatalog
            // 
            this.btKatalog.Location = new System.Drawing.Point(361, 20);
            this.btKatalog.Name = "btKatalog";
            this.btKatalog.Size = new System.Drawing.Size(30, 23);
            this.btKatalog.TabIndex = 1;
            this.btKatalog.Text = "...";
            this.btKatalog.UseVisualStyleBackColor = true;
            this.btKatalog.Click += new System.EventHandler(this.btKatalog_Click);
            // 
            // btZapisz
            // 
            this.btZapisz.Location = new System.Drawing.Point(276, 420);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 23);
            this.btZapisz.TabIndex = 1;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btAnuluj.Location = new System.Drawing.Point(357, 420);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 2;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            // 
            // Preferencje
            // 
            this.AcceptButton = this.btZapisz;
            this.CancelButton = this.btAnuluj;
            this.ClientSize = new System.Drawing.Size(444, 455);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::MiniMag.Properties.Resources.valnolia;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Preferencje";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferencje";
            this.Load += new System.EventHandler(this.Preferencje_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudMarza)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        private void Preferencje_Load(object sender, EventArgs e)
        {
            // Makes sure the statics hold database values before they fill the controls.
            WczytajRaz();
            MainForm mf = MainForm.MForm;
            // COM1 to COM16 are always listed; those in MainForm's current list start out checked.
            for (int i = 1; i <= 16; i++)
            {
                string port = "COM" + i;
                clbPorty.Items.Add(port, mf != null && mf.m_comList != null && mf.m_comList.Contains(port));
            }
            foreach (int pr in predkosci)
                clbPredkosci.Items.Add(pr.ToString(), mf != null && mf.m_prList != null && mf.m_prList.Contains(pr));

            cbKonfiguracja.Checked = konfiguracjaKasy;
            for (int i = 0; i < numeryBitow.Length; i++)
                clbBity.Items.Add(opisyBitow[i], GetBit("bit" + numeryBitow[i]));

            // NumericUpDown throws on values outside Minimum..Maximum, so a stored 1500 is shown
            // as 1000 and a negative value as 0.
            nudMarza.Value = Math.Max(nudMarza.Minimum, Math.Min(nudMarza.Maximum, Options.wart_marzy));
            cbMarzaOdsta.Checked = Options.marza_odsta;
            tbWzorzec.Text = Options.WzorzecFaktur;

            tbKatalog.Text = mf != null ? mf.m_back_path : "";

            // Wartości, których program używa (z wartościami domyślnymi setFaktura)
            if (mf == null) return;
            // fak_typ 1-3 maps to index 0-2; any other value shows the yearly type.
            cbFakTyp.SelectedIndex = mf.m_faktura_typ >= 1 && mf.m_faktura_typ <= 3 ? mf.m_faktura_typ - 1 : 0;
            for (int i = 0; i < polaFaktur.GetLength(0); i++)
                tabPage3.Controls["tb_" + polaFaktur[i, 0]].Text = (string)typeof(MainForm).GetField(polaFaktur[i, 2]).GetValue(mf);
        }

        private void btKatalog_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            // The dialog opens at the current path.
            fbd.SelectedPath = tbKatalog.Text;
            if (fbd.ShowDialog() == DialogResult.OK)
                tbKatalog.Text = fbd.SelectedPath;
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            if (tbWzorzec.Text.Trim() == "")
            {
                MessageBox.Show("Podaj wzorzec numeru faktury.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DB db = new DB();
            // Porty COM i prędkości: wiersze com1.., speed1.. odczytuje MainForm.SetCOMandPr
            db.SQLCmd("delete from parametry where nazwa like 'com%'");
            db.SQLCmd("delete from parametry where nazwa like 'speed%'");
            // Rows are renumbered from 1 in list order, so with COM3 and COM5 checked the result
            // is com1=COM3 and com2=COM5. Deleting first drops the rows of entries that are now
            // unchecked.
            int n = 1;
            foreach (object port in clbPorty.CheckedItems)
                db.UpdateOrInsertParametry("com" + n++, port.ToString());
            n = 1;
            foreach (object pr in clbPredkosci.CheckedItems)
                db.UpdateOrInsertParametry("speed" + n++, pr.ToString());
            // Autodetekcja nie pyta więcej o porty COM
            db.UpdateOrInsertParametry("question1", "1");

            db.UpdateOrInsertParametry("konfiguracja_kasy", cbKonfiguracja.Checked ? "1" : "0");
            // Item i matches numeryBitow[i] because Load added the items in that order.
            for (int i = 0; i < numeryBitow.Length; i++)
                db.UpdateOrInsertParametry("bit" + numeryBitow[i], clbBity.GetItemChecked(i) ? "1" : "0");

            db.UpdateOrInsertParametry("wart_marzy", nudMarza.Value.ToString(CultureInfo.InvariantCulture));
            db.UpdateOrInsertParametry("marza_odsta", cbMarzaOdsta.Checked ? "1" : "0");
            db.UpdateOrInsertParametry("WzorzecFaktur", tbWzorzec.Text.Trim());

            // An empty box leaves the stored backup path as it was.
            if (tbKatalog.Text.Trim() != "")
                db.UpdateOrInsertParametry("backup_path", tbKatalog.Text.Trim());

            // Faktury (Opcje nie mają tej zakładki); MainForm odczytuje je po zamknięciu okna
            if (tabControl1.TabPages.Contains(tabPage3))
            {
                // Turns index 0-2 back into type 1-3.
                db.UpdateOrInsertParametry("fak_typ", (cbFakTyp.SelectedIndex + 1).ToString());
                for (int i = 0; i < polaFaktur.GetLength(0); i++)
                    db.UpdateOrInsertParametry(polaFaktur[i, 0], tabPage3.Controls["tb_" + polaFaktur[i, 0]].Text.Trim());
            }

            // Reloads the statics and the MainForm bits from what was just written.
            WczytajOpcje();
            if (MainForm.MForm != null)
            {
                MainForm.MForm.SetCOMandPr();
                MainForm.MForm.SetBackupPath();
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
