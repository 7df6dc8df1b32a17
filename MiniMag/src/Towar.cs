/*
 * Edits one product of a base. ArticleMgr fills the fields either from a grid row for a new,
 * modified or copied product, by pid, or as a new product from import data, and SaveRecord stores
 * them. Code fields for VAT, group and unit hold numbers the user types or picks. Validation turns
 * them into pids in the hidden fields, and RefreshTowar shows their names, the linked PLU and,
 * when modifying, the extra codes. programmChange, Save, StopValid and ArtSaved together decide
 * whether closing asks to save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Formularz towaru: nowy towar, poprawa i kopiowanie towaru bazy towarowej. Pola w ramkach
    /// noszą nazwy kolumn tabeli produkty; wypełnia je, sprawdza i zapisuje ArticleMgr.
    /// </summary>
    public class Towar : Form
    {
        /// <summary>
        /// These names match the Name values set in Pole and the produkty columns.
        /// </summary>
        public MyTextBox pid, pid_bazy, pid_grupy, pid_jm, pid_plu_zwiaz, pid_vat, operacja;
        public MyTextBox plu, nazwa, ean, cena, cena_zak, data_zak, opis, id_vat, id_grupy, id_jm, mp, nr_wagi, ilosc_jedn, kontrola_marzy;
        public CheckBox bl, op, wpr_ceny, wyl_zrn;
        public MyTextBox tbSzukajOd;
        public Button button1, button2;
        private MyTextBox tbPluZwiaz, tbWielokod;
        private Label lbVat, lbGrupa, lbJm;
        private ListBox lbWielokody;
        private Button btVat, btGrupa, btJm, btDodajKod, btUsunKod;
        private GroupBox groupBox1, groupBox2, groupBox3, groupBox4;
        private Panel panel1;

        /// <summary>
        /// Set only by a constructor that takes it; otherwise null.
        /// </summary>
        public TabArticle TA;
        public MagTowary MG;
        /// <summary>
        /// Set by Anuluj so that the validation handlers skip their checks while the form closes;
        /// cleared before any save.
        /// </summary>
        public bool StopValid = false;
        /// <summary>
        /// The ean text after load and on each entry into the field.
        /// </summary>
        public string PrevEan = "";
        /// <summary>
        /// While this is true, field changes made by code do not set Save.
        /// </summary>
        public bool programmChange = false;
        /// <summary>
        /// Set by any user change to a field or option; an unsaved change triggers the exit
        /// question.
        /// </summary>
        public bool Save = false;
        public bool Terminal = false;
        public bool ArtSaved = false;

        private ArticleMgr AM;
        private int PIDBazy;
        private TowarINTE TI;

        /// <summary>
        /// Edycja pojedynczego towaru o podanym pid (bez zakładki bazy).
        /// </summary>
        public Towar(int pid_towaru)
        {
            InitializeComponent();
            AM = new ArticleMgr(this, pid_towaru);
            // pid_bazy is read only after ArticleMgr has filled the form.
            PIDBazy = Convert.ToInt32(pid_bazy.Text);
        }

        public Towar(GridSuport FTD, Towary.Operation O, int PIDBazy, TabArticle TA)
        {
            InitializeComponent();
            this.TA = TA;
            this.PIDBazy = PIDBazy;
            AM = new ArticleMgr(this, FTD, O, PIDBazy);
        }

        public Towar(GridSuport FTD, Towary.Operation O, int PIDBazy, MagTowary MG)
        {
            InitializeComponent();
            this.MG = MG;
            this.PIDBazy = PIDBazy;
            AM = new ArticleMgr(this, FTD, O, PIDBazy);
        }

        /// <summary>
        /// Nowy towar wypełniony nazwą, PLU i ceną z pliku importu.
        /// </summary>
        public Towar(GridSuport FTD, Towary.Operation O, int PIDBazy, MagTowary MG, TowarINTE TI)
            : this(FTD, O, PIDBazy, MG)
        {
            // With TI set, loading starts a new product from its PLU, name and price instead of
            // calling InitArticle.
            this.TI = TI;
        }

        /// <summary>
        /// Kontrola marży w dokumentach magazynowych: działa, gdy licencja obejmuje marżę i w
        /// opcjach podano wartość marży.
        /// </summary>
        public static bool CzyKontrolaMarzy(int pidBazy)
        {
            // Needs both the licence and a positive margin value in the options.
            return MainForm.MForm.m_licencja.isMarza() && Preferencje.Options.wart_marzy > 0;
        }

        private void Towar_Load(object sender, EventArgs e)
        {
            if (AM.O == Towary.Operation.New) Text = "Nowy towar";
            if (AM.O == Towary.Operation.Copy) Text = "Kopiowanie towaru";
            // Filling fields fires TextChanged, and this flag keeps that from counting as a user
            // change.
            programmChange = true;
            bool ok = TI != null ? AM.InitNewArticleWithPLU(TI.PLU, TI.Nazwa, TI.Cena) : AM.InitArticle();
            programmChange = false;
            if (!ok)
            {
                // A failed fill closes the form at once.
                Close();
                return;
            }
            PrevEan = ean.Text;
            RefreshTowar();
            // A form that has just opened has no changes, so closing it asks nothing.
            Save = false;
        }

        /// <summary>
        /// Odświeża opisy stawki VAT, grupy, jednostki, PLU powiązanego oraz listę kodów dodatkowych.
        /// </summary>
        public void RefreshTowar()
        {
            GridSuport g = new GridSuport();
            lbVat.Text = Opis(g, "select symbol from vat where pid=", pid_vat);
            lbGrupa.Text = Opis(g, "select grupa from grupy where pid=", pid_grupy);
            lbJm.Text = Opis(g, "select jm from jm where pid=", pid_jm);
            // The flag is saved and restored rather than just cleared, because this runs both
            // during load and after user edits.
            bool pc = programmChange;
            programmChange = true;
            tbPluZwiaz.Text = Opis(g, "select plu from produkty where pid=", pid_plu_zwiaz);
            programmChange = pc;
            int p = 0;
            // Extra codes need a stored product, so only modification with a numeric pid enables
            // them.
            groupBox4.Enabled = AM.O == Towary.Operation.Modify && int.TryParse(pid.Text.Trim(), out p);
            // Clearing the source first empties the list when the group is disabled.
            lbWielokody.DataSource = null;
            if (!groupBox4.Enabled) return;
            lbWielokody.DisplayMember = "ean";
            lbWielokody.ValueMember = "pid";
            lbWielokody.DataSource = new MultiEan().GetMultiEan(p);
        }

        private string Opis(GridSuport g, string sql, MyTextBox pidPole)
        {
            int p;
            // An empty or non-numeric pid gives an empty description.
            if (!int.TryParse(pidPole.Text.Trim(), out p)) return "";
            object o = g.SqlDB.LinkToDB(sql + p);
            return o == null ? "" : o.ToString();
        }

        // Wpisany numer stawki, grupy lub jednostki wyznacza jej pid w bazie towaru.
        private void UstawPid(MyTextBox id, string tabela, MyTextBox pidPole, CancelEventArgs e)
        {
            if (StopValid) return;
            // Cleared first, so that a failed lookup leaves it empty, which the check below reads
            // as not found.
            pidPole.Text = "";
            int i;
            if (int.TryParse(id.Text.Trim(), out i))
                new GridSuport().SqlDB.LinkToDB("select pid from " + tabela + " where id=" + i + " and pid_bazy=" + PIDBazy, pidPole);
            // E.g. VAT number 9 with no such row in this base shows the message and keeps focus;
            // an empty number passes with no pid.
            if (id.Text.Trim() != "" && pidPole.Text == "")
            {
                MessageBox.Show("Nie ma takiej pozycji w bazie: " + tabela.ToUpper() + ". Wpisz poprawną wartość!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }
            RefreshTowar();
        }

        private void Wybierz(string tabela, string kolumny, MyTextBox id, MyTextBox pidPole)
        {
            MyTextBox wynik = new MyTextBox();
            // Lists the dictionary rows of this base by id; the dialog writes the chosen pid into
            // wynik.
            Units u = new Units("select " + kolumny + "," + tabela + ".pid from " + tabela + " where pid_bazy=" + PIDBazy + " order by id", wynik, PIDBazy);
            u.Columns = kolumny;
            u.Text = "Wybierz";
            u.ShowDialog();
            if (wynik.Text == "") return;
            pidPole.Text = wynik.Text;
            // The id shown is read back from the chosen pid.
            id.Text = Convert.ToString(new GridSuport().SqlDB.LinkToDB("select id from " + tabela + " where pid=" + wynik.Text));
            RefreshTowar();
        }

        private void tbPluZwiaz_Validating(object sender, CancelEventArgs e)
        {
            if (StopValid) return;
            int p;
            // Cleared first, so an empty or non-numeric PLU leaves no linked product.
            pid_plu_zwiaz.Text = "";
            if (!int.TryParse(tbPluZwiaz.Text.Trim(), out p)) return;
            object o = new GridSuport().SqlDB.LinkToDB("select pid from produkty where skasowany='false' and plu=" + p + " and pid_bazy=" + PIDBazy);
            // The PLU must belong to another undeleted product of this base; none, or this product
            // itself, is refused.
            if (o == null || o.ToString() == pid.Text.Trim())
            {
                MessageBox.Show("Nie ma innego towaru o takim PLU w tej bazie!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
                return;
            }
            pid_plu_zwiaz.Text = o.ToString();
        }

        private void tbSzukajOd_Validated(object sender, EventArgs e)
        {
            int od;
            // Only for new or copied products with an editable PLU. Tools then gives a free PLU
            // among undeleted products from od upward.
            if (AM.O == Towary.Operation.Modify || !plu.Enabled || !int.TryParse(tbSzukajOd.Text.Trim(), out od)) return;
            plu.Text = new Tools().GetFirstFree("produkty", PIDBazy, "plu", "skasowany='false' AND PLU >= " + od, od).ToString();
        }

        private void btDodajKod_Click(object sender, EventArgs e)
        {
            // pid parses here because the group is enabled only for a stored product with a
            // numeric pid.
            if (new MultiEan().NewEan(Convert.ToInt32(pid.Text), tbWielokod.Text.Trim(), PIDBazy))
            {
                tbWielokod.Text = "";
                RefreshTowar();
            }
        }

        private void btUsunKod_Click(object sender, EventArgs e)
        {
            // With nothing selected, nothing is deleted.
            if (lbWielokody.SelectedValue == null) return;
            if (new MultiEan().DeleteEan(Convert.ToInt32(lbWielokody.SelectedValue))) RefreshTowar();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Validation must run again for the save.
            StopValid = false;
            // A refused save keeps the form open.
            if (!AM.SaveRecord(AM.makeNewFromOld)) return;
            ArtSaved = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            StopValid = true;
            Close();
        }

        private void Towar_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks only when the user changed something that is not yet saved.
            if (!Save || ArtSaved) return;
            if (new GridSuport().VD.ExitQuestion(e))
            {
                StopValid = false;
                // A failed save cancels the close, so the form stays open with its data.
                if (AM.SaveRecord(AM.makeNewFromOld)) ArtSaved = true;
                else e.Cancel = true;
            }
            // A cancelled close after Anuluj turns the checks back on.
            if (e.Cancel) StopValid = false;
        }

        private void Zmiana(object sender, EventArgs e)
        {
            if (!programmChange) Save = true;
        }

        /// <summary>
        /// x places the label, and the field starts 125 to its right; a null label is used for the
        /// hidden fields.
        /// </summary>
        private MyTextBox Pole(GroupBox g, string nazwaPola, string etykieta, int x, int y, int szer)
        {
            MyTextBox tb = new MyTextBox();
            tb.Name = nazwaPola;
            tb.Location = new Point(x + 125, y);
            tb.Size = new Size(szer, 20);
            tb.TextChanged += new EventHandler(Zmiana);
            if (etykieta != null)
            {
                Label l = new Label();
                l.Text = etykieta;
                l.Location = new Point(x, y + 3);
                l.Size = new Size(122, 15);
                g.Controls.Add(l);
            }
            g.Controls.Add(tb);
            return tb;
        }

        private CheckBox Opcja(string nazwaPola, string etykieta, int y)
        {
            CheckBox cb = new CheckBox();
            cb.Name = nazwaPola;
            cb.Text = etykieta;
            cb.Location = new Point(10, y);
            cb.Size = new Size(250, 20);
            cb.CheckedChanged += new EventHandler(Zmiana);
            groupBox2.Controls.Add(cb);
            return cb;
        }

        private Button Przycisk(Control rodzic, string tekst, int x, int y, int szer, EventHandler klik)
        {
            Button b = new Button();
            b.Text = tekst;
            b.Location = new Point(x, y);
            b.Size = new Size(szer, 23);
            b.UseVisualStyleBackColor = true;
            b.Click += klik;
            rodzic.Controls.Add(b);
            return b;
        }

        /// <summary>
        /// Description label beside a code field, filled by RefreshTowar.
        /// </summary>
        private Label Opis(int x, int y)
        {
            Label l = new Label();
            l.Location = new Point(x, y + 3);
            l.Size = new Size(130, 15);
            groupBox1.Controls.Add(l);
            return l;
        }

        /// <summary>
        /// The hidden groupBox3 keeps the pids and operacja that saving needs. Anuluj does not
        /// cause validation, so it closes the form even when a field is invalid.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.groupBox4 = new GroupBox();
            this.panel1 = new Panel();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new Point(10, 5);
            this.groupBox1.Size = new Size(620, 300);
            this.groupBox1.Text = "Towar";
            this.plu = Pole(groupBox1, "plu", "PLU:", 10, 20, 80);
            this.plu.myOnlyDigit = true;
            this.nazwa = Pole(groupBox1, "nazwa", "Nazwa:", 10, 45, 300);
            this.ean = Pole(groupBox1, "ean", "Kod kreskowy (EAN):", 10, 70, 150);
            this.ean.Enter += new EventHandler(delegate(object s, EventArgs e) { PrevEan = ean.Text; });
            this.ean.Validating += new CancelEventHandler(delegate(object s, CancelEventArgs e) { AM.FindEan(); });
            this.cena = Pole(groupBox1, "cena", "Cena sprzedaży:", 10, 95, 80);
            this.cena.myOnlyDigit = true;
            this.cena.myCommaAllowed = true;
            this.cena.myAfterComma = 2;
            this.cena.Validating += new CancelEventHandler(delegate(object s, CancelEventArgs e) { AM.PriceReplication(); });
            this.cena_zak = Pole(groupBox1, "cena_zak", "Cena zakupu:", 10, 120, 80);
            this.cena_zak.myOnlyDigit = true;
            this.cena_zak.myCommaAllowed = true;
            this.cena_zak.myAfterComma = 2;
            this.data_zak = Pole(groupBox1, "data_zak", "Data zakupu:", 10, 145, 130);
            this.data_zak.ReadOnly = true;
            this.id_vat = Pole(groupBox1, "id_vat", "Stawka VAT (nr):", 10, 170, 40);
            this.id_vat.myOnlyDigit = true;
            this.id_vat.Validating += new CancelEventHandler(delegate(object s, CancelEventArgs e) { UstawPid(id_vat, "vat", pid_vat, e); });
            this.btVat = Przycisk(groupBox1, "...", 180, 169, 25, delegate(object s, EventArgs e) { Wybierz("vat", "vat.id,vat.symbol,vat.vat", id_vat, pid_vat); });
            this.lbVat = Opis(210, 170);
            this.id_grupy = Pole(groupBox1, "id_grupy", "Grupa (nr):", 10, 195, 40);
            this.id_grupy.myOnlyDigit = true;
            this.id_grupy.Validating += new CancelEventHandler(delegate(object s, CancelEventArgs e) { UstawPid(id_grupy, "grupy", pid_grupy, e); });
            this.btGrupa = Przycisk(groupBox1, "...", 180, 194, 25, delegate(object s, EventArgs e) { Wybierz("grupy", "grupy.id,grupy.grupa", id_grupy, pid_grupy); });
            this.lbGrupa = Opis(210, 195);
            this.id_jm = Pole(groupBox1, "id_jm", "Jednostka miary (nr):", 10, 220, 40);
            this.id_jm.myOnlyDigit = true;
            this.id_jm.Validating += new CancelEventHandler(delegate(object s, CancelEventArgs e) { UstawPid(id_jm, "jm", pid_jm, e); });
            this.btJm = Przycisk(groupBox1, "...", 180, 219, 25, delegate(object s, EventArgs e) { Wybierz("jm", "jm.id,jm.jm", id_jm, pid_jm); });
            this.lbJm = Opis(210, 220);
            this.opis = Pole(groupBox1, "opis", "Opis:", 10, 245, 300);
            this.mp = Pole(groupBox1, "mp", "Miejsca po przecinku:", 350, 95, 40);
            this.mp.myOnlyDigit = true;
            this.nr_wagi = Pole(groupBox1, "nr_wagi", "Numer wagi:", 350, 120, 40);
            this.nr_wagi.myOnlyDigit = true;
            this.ilosc_jedn = Pole(groupBox1, "ilosc_jedn", "Ilość w jednostce:", 350, 145, 60);
            this.ilosc_jedn.myOnlyDigit = true;
            this.ilosc_jedn.myCommaAllowed = true;
            this.ilosc_jedn.myAfterComma = 3;
            this.kontrola_marzy = Pole(groupBox1, "kontrola_marzy", "Bez kontroli marży (1):", 350, 170, 40);
            this.kontrola_marzy.myOnlyDigit = true;
            this.tbPluZwiaz = Pole(groupBox1, "tbPluZwiaz", "PLU opakowania:", 350, 195, 60);
            this.tbPluZwiaz.myOnlyDigit = true;
            this.tbPluZwiaz.Validating += new CancelEventHandler(this.tbPluZwiaz_Validating);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new Point(10, 310);
            this.groupBox2.Size = new Size(300, 120);
            this.groupBox2.Text = "Opcje";
            this.bl = Opcja("bl", "Blokada sprzedaży", 20);
            this.op = Opcja("op", "Opakowanie zwrotne", 43);
            this.wpr_ceny = Opcja("wpr_ceny", "Wprowadzanie ceny przy sprzedaży", 66);
            this.wyl_zrn = Opcja("wyl_zrn", "Wyłączony z rabatów i narzutów", 89);
            // 
            // groupBox3 (pola ukryte)
            // 
            this.groupBox3.Visible = false;
            this.pid = Pole(groupBox3, "pid", null, 0, 0, 10);
            this.pid_bazy = Pole(groupBox3, "pid_bazy", null, 0, 0, 10);
            this.pid_grupy = Pole(groupBox3, "pid_grupy", null, 0, 0, 10);
            this.pid_jm = Pole(groupBox3, "pid_jm", null, 0, 0, 10);
            this.pid_plu_zwiaz = Pole(groupBox3, "pid_plu_zwiaz", null, 0, 0, 10);
            this.pid_vat = Pole(groupBox3, "pid_vat", null, 0, 0, 10);
            this.operacja = Pole(groupBox3, "operacja", null, 0, 0, 10);
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new Point(320, 310);
            this.groupBox4.Size = new Size(310, 120);
            this.groupBox4.Text = "Kody dodatkowe";
            this.lbWielokody = new ListBox();
            this.lbWielokody.Location = new Point(10, 20);
            this.lbWielokody.Size = new Size(160, 90);
            this.groupBox4.Controls.Add(this.lbWielokody);
            this.tbWielokod = new MyTextBox();
            this.tbWielokod.Location = new Point(180, 20);
            this.tbWielokod.Size = new Size(120, 20);
            this.groupBox4.Controls.Add(this.tbWielokod);
            this.btDodajKod = Przycisk(groupBox4, "Dodaj kod", 180, 48, 120, new EventHandler(this.btDodajKod_Click));
            this.btUsunKod = Przycisk(groupBox4, "Usuń kod", 180, 77, 120, new EventHandler(this.btUsunKod_Click));
            // 
            // panel1
            // 
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Size = new Size(640, 45);
            Label l = new Label();
            l.Text = "Wolne PLU od:";
            l.Location = new Point(10, 15);
            l.Size = new Size(85, 15);
            this.panel1.Controls.Add(l);
            this.tbSzukajOd = new MyTextBox();
            this.tbSzukajOd.Name = "tbSzukajOd";
            this.tbSzukajOd.myOnlyDigit = true;
            this.tbSzukajOd.Location = new Point(95, 12);
            this.tbSzukajOd.Size = new Size(60, 20);
            this.tbSzukajOd.Validated += new EventHandler(this.tbSzukajOd_Validated);
            this.panel1.Controls.Add(this.tbSzukajOd);
            this.button1 = Przycisk(panel1, "Zapisz", 440, 10, 85, new EventHandler(this.button1_Click));
            this.button2 = Przycisk(panel1, "Anuluj", 535, 10, 85, new EventHandler(this.button2_Click));
            this.button2.CausesValidation = false;
            // 
            // Towar
            // 
            this.ClientSize = new Size(640, 485);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = MiniMag.Properties.Resources.valnolia;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Towar";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edycja towaru";
            this.Load += new EventHandler(this.Towar_Load);
            this.FormClosing += new FormClosingEventHandler(this.Towar_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
