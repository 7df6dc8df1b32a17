/*
 * Runs the sales invoice form, which also covers an invoice to a receipt, a pro forma and a bill.
 * It either loads a saved invoice read-only or starts a new numbered one, and it collects item
 * rows in dgFaktura from goods lookups, terminal documents or receipts. Cell edits go through
 * dgFaktura_CellValueChanged to PrzeliczWiersz or UstawTowar and then to PoliczSumy, which
 * rebuilds the per-rate totals and applies the whole-invoice discount or markup. The wypelnianie
 * flag is raised around programmatic fills so they skip lookup and recalculation, and wczytana
 * stays false until FakturaVat_Load has filled the form. Zapisz inserts the header, then the item
 * rows, stock deductions and receipt links, and Raport hands the on-screen values to
 * CrystalFaktura.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using API_ServerTerm;
using CrystalDecisions.Shared;
using MiniMag.Crystal;
using MiniMag.Properties;

namespace MiniMag
{
    /// <summary>
    /// Faktura VAT sprzedaży (też do paragonu, proforma i rachunek): konstruktor, pola i obsługa zdarzeń
    /// formularza z FakturaVAT.cs. Pozycje z bazy towarowej lub z magazynu (wtedy zapis zdejmuje je ze stanu),
    /// z paragonów (sprzedaz) albo z dokumentu terminala lub kolektora (FillFV); sumy według stawek VAT,
    /// rabat lub narzut na całą fakturę; numer według typu numeracji i prefiksu z parametrów; wydruk CrystalFaktura.
    /// Zapisana faktura otwiera się tylko do podglądu i wydruku: poprawia ją faktura korygująca (FK).
    /// </summary>
    public partial class FakturaVAT : Form
    {
        /// <summary>
        /// Designer container; Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Zero means a new invoice; a positive value is a saved invoice that is loaded read-only.
        /// Zapisz sets it to the new pid so later closing and printing treat the invoice as saved.
        /// </summary>
        int pidFaktury;
        /// <summary>
        /// Set in FormClosing, so callers can poll whether the window has closed.
        /// </summary>
        public bool end;
        /// <summary>
        /// Becomes true only after Zapisz has inserted the invoice and its items.
        /// </summary>
        public bool saved;
        // dokument z terminala, z którego wypełniono fakturę (FillFV); usuwany z serwera po zapisie
        int pidDok;

        /// <summary>
        /// The controls below are created by InitializeComponent; the per-rate label and
        /// netto/vat/brutto boxes are gathered into index-aligned arrays in the constructor.
        /// </summary>
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupbox21;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.RadioButton rbRabat;
        private System.Windows.Forms.RadioButton rbNarzut;
        private System.Windows.Forms.Label sp_kod;
        private System.Windows.Forms.Label sp_nip;
        private System.Windows.Forms.Label sp_miasto;
        private System.Windows.Forms.Label sp_adres;
        private System.Windows.Forms.Label sp_nazwa;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.MaskedTextBox komKod;
        private MyTextBox konMiasto;
        private MyTextBox konNip;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label2;
        private MyTextBox konAdres;
        private MyTextBox konNazwa;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox3;
        private MyTextBox tbExtraNrParag;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.DateTimePicker data_sp;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker data_wystawienie;
        private MyTextBox nr_fak;
        private System.Windows.Forms.Label lbNrFaktury;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbBazyMagazyny;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgFaktura;
        private System.Windows.Forms.DataGridViewTextBoxColumn lp;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn ean;
        private System.Windows.Forms.DataGridViewTextBoxColumn magazyn;
        private System.Windows.Forms.DataGridViewButtonColumn dodaj;
        private System.Windows.Forms.DataGridViewTextBoxColumn pkwiu;
        private System.Windows.Forms.DataGridViewTextBoxColumn ilosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn jm;
        private System.Windows.Forms.DataGridViewTextBoxColumn cena_jedn_brutto;
        private System.Windows.Forms.DataGridViewTextBoxColumn rabatProcent;
        private System.Windows.Forms.DataGridViewTextBoxColumn rabatKwota;
        private System.Windows.Forms.DataGridViewTextBoxColumn wartosc_netto;
        private System.Windows.Forms.DataGridViewComboBoxColumn vat;
        private System.Windows.Forms.DataGridViewTextBoxColumn kwota_vat;
        private System.Windows.Forms.DataGridViewTextBoxColumn wartosc_brutto;
        private System.Windows.Forms.DataGridViewButtonColumn usun;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid_towaru;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid_kasy;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripUsun;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lbWtym;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox cbMetodaPlatnosci;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox gbPG;
        private System.Windows.Forms.GroupBox gbFK;
        private System.Windows.Forms.Button buttonWybierzFak;
        private System.Windows.Forms.TextBox textBoxDokRef;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ListBox lbParagony;
        private System.Windows.Forms.Button buttonWybierzParagon;
        private System.Windows.Forms.GroupBox gbFV;
        private System.Windows.Forms.RadioButton rbMagazyn;
        private System.Windows.Forms.RadioButton rbBaza;
        private System.Windows.Forms.Button btUsunZaznaczone;
        private System.Windows.Forms.Button btDodajTowar;
        private System.Windows.Forms.CheckBox checkDupl;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label_vat0;
        private System.Windows.Forms.Label label_vat1;
        private System.Windows.Forms.Label label_vat2;
        private System.Windows.Forms.Label label_vat3;
        private System.Windows.Forms.Label label_vat4;
        private System.Windows.Forms.Label label_vat5;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label_vat6;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label lbRabat;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.MaskedTextBox tbOdbKod;
        private MyTextBox tbOdbMiasto;
        private MyTextBox tbOdbNIP;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label27;
        private MyTextBox tbOdbAdres;
        private MyTextBox tbOdbiorca;
        private System.Windows.Forms.Button btOdbiorca;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Button btJPK_V7;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private MiniMag.Crystal.CrystalFaktura CrystalFaktura1;
        private System.Windows.Forms.Label lbPowiazana;
        private MyTextBox tbUwagi;
        private MyTextBox tbRazemPrzedRabat;
        private MyTextBox tbRabatKwot;
        private MyTextBox tbRabatProc;
        private MyTextBox tbZaplacono;
        private MyTextBox brutto6;
        private MyTextBox vat6;
        private MyTextBox netto6;
        private MyTextBox netto3;
        private MyTextBox sum_vat;
        private MyTextBox brutto5;
        private MyTextBox vat5;
        private MyTextBox netto5;
        private MyTextBox brutto4;
        private MyTextBox vat4;
        private MyTextBox vat3;
        private MyTextBox vat2;
        private MyTextBox vat1;
        private MyTextBox vat0;
        private MyTextBox brutto3;
        private MyTextBox brutto2;
        private MyTextBox brutto1;
        private MyTextBox brutto0;
        private MyTextBox netto4;
        private MyTextBox netto2;
        private MyTextBox netto1;
        private MyTextBox netto0;
        private MyTextBox sum_brutto;
        private MyTextBox sum_netto;

        // znaczniki JPK_V7 faktury (kolumny tabeli faktura), czytane przez jpk.ZrobVatSprzedazy
        static readonly string[] ZnacznikiJPK = { "gut_1", "gut_2", "gut_3", "gut_4", "gut_5", "gut_6", "gut_7", "gut_8", "gut_9", "gut_10",
            "gut_11", "gut_12", "gut_13", "sw", "ee", "tp", "tt_wnt", "tt_d", "mr_t", "mr_uz", "i_42", "i_63", "b_spv", "b_spv_dostawa", "b_spv_prowizja", "mpp" };
        /// <summary>
        /// Kind of document; for a saved invoice FakturaVat_Load replaces the constructor value
        /// with the stored rodzaj column.
        /// </summary>
        RodzFaktur rodzaj;
        /// <summary>
        /// Used for the lookup lists (VAT symbols, goods bases, warehouses, receipts); invoice rows
        /// themselves go through Faktura.Tabela and Faktura.Sql.
        /// </summary>
        DB db = new DB();
        /// <summary>
        /// Stays 0 until a buyer is picked from the list, taken from a terminal document or read
        /// from a saved invoice; Zapisz stores it as it is.
        /// </summary>
        int pid_kontrahenta = 0;
        /// <summary>
        /// Zero means no separate recipient, and Raport then prints an empty recipient line.
        /// </summary>
        int pid_odbiorcy = 0;
        bool wypelnianie;       // komórki wypełnia program: bez szukania towaru i przeliczania
        /// <summary>
        /// False while FakturaVat_Load fills the form, so date and payment-method handlers don't
        /// renumber or overwrite the due date before loading ends.
        /// </summary>
        bool wczytana;
        bool numerReczny;       // numer wpisany ręcznie nie zmienia się ze zmianą daty
        /// <summary>
        /// Number of rate slots shown by PoliczSumy (at most 7); Zapisz and Raport read only this
        /// many slots.
        /// </summary>
        int ileStawek;
        List<int> paragony = new List<int>();    // pid pierwszej pozycji każdego paragonu (sprzedaz)
        /// <summary>
        /// Parallel to ZnacznikiJPK by index: znaczniki[i] is the value of column ZnacznikiJPK[i].
        /// </summary>
        bool[] znaczniki = new bool[ZnacznikiJPK.Length];
        /// <summary>
        /// Seven summary slots; index i in lbStawki, tbNetto, tbVat and tbBrutto describes the same
        /// VAT rate.
        /// </summary>
        Label[] lbStawki;
        MyTextBox[] tbNetto, tbVat, tbBrutto;

        /// <summary>
        /// Without a kind, the window opens as a plain VAT invoice.
        /// </summary>
        public FakturaVAT(int pidFaktury) : this(pidFaktury, RodzFaktur.faktura)
        {
        }

        public FakturaVAT(int pidFaktury, RodzFaktur rodzaj)
        {
            InitializeComponent();
            this.pidFaktury = pidFaktury;
            this.rodzaj = rodzaj;
            // The arrays can be built only after InitializeComponent, because the controls they
            // hold are created there.
            lbStawki = new Label[] { label_vat0, label_vat1, label_vat2, label_vat3, label_vat4, label_vat5, label_vat6 };
            tbNetto = new MyTextBox[] { netto0, netto1, netto2, netto3, netto4, netto5, netto6 };
            tbVat = new MyTextBox[] { vat0, vat1, vat2, vat3, vat4, vat5, vat6 };
            tbBrutto = new MyTextBox[] { brutto0, brutto1, brutto2, brutto3, brutto4, brutto5, brutto6 };
        }

        /// <summary>
        /// Pozycje faktury z dokumentu terminala (Doc) albo z podanych wierszy (ean, ilosc)
        /// </summary>
        public void FillFV(Dokumenty Doc, DataRow[] drPoz)
        {
            // A null row array means the items come from the terminal document Doc; otherwise Doc
            // is not used.
            if (drPoz == null)
            {
                // The buyer is taken from the document only when it names one; otherwise the buyer
                // fields stay empty.
                if (Doc.id_kontrahe > 0)
                    UstawKontrahenta(Doc.id_kontrahe, false);
                lbPowiazana.Text = "Dokument z terminala: " + Doc.symbol_dok;
                lbPowiazana.Visible = true;
                // Remembered so that a successful Zapisz removes this document from the terminal
                // server.
                pidDok = Doc.pid;
                Poz_Dok p = Doc.DajPozyDok();
                // Walks the document positions until Koniec, adding one grid row per position.
                while (!p.Koniec)
                {
                    DodajPozycje(p.ean, (decimal)p.ilosc);
                    p.Nastepny();
                }
            }
            else
                foreach (DataRow r in drPoz)
                    DodajPozycje(r["ean"].ToString(), Liczba(r["ilosc"]));
            // The rows were added with wypelnianie lowered, so each one already triggered a
            // lookup; this refresh makes the totals cover everything added.
            PoliczSumy();
        }

        // pozycja po kodzie kreskowym: towar szuka dgFaktura_CellValueChanged
        private void DodajPozycje(string ean, decimal ilosc)
        {
            // WolnyWiersz returns the trailing blank row, with its cells cleared except lp.
            int w = WolnyWiersz();
            // Quantity goes in before the code, because the ean write triggers the goods lookup
            // and UstawTowar keeps a non-zero quantity, defaulting to 1 only when it is 0 or
            // empty.
            dgFaktura["ilosc", w].Value = ilosc;
            // If no goods match the code, a message is shown and the row keeps only ean and ilosc
            // without a name, so Pozycje leaves it out of totals and saving.
            dgFaktura["ean", w].Value = ean;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Rodzaj, numer, kontrahenci

        /// <summary>
        /// Used as the window title and as the report's "tytul" parameter.
        /// </summary>
        private string Tytul()
        {
            switch (rodzaj)
            {
                case RodzFaktur.fakturaDoParagonu: return "Faktura VAT do paragonu";
                case RodzFaktur.proforma: return "Faktura proforma";
                case RodzFaktur.rachunek: return "Rachunek";
                case RodzFaktur.rachunekDoParagonu: return "Rachunek do paragonu";
                default: return "Faktura VAT";
            }
        }

        /// <summary>
        /// A pro forma has its own prefix, both bill kinds share the RU prefix, and every other
        /// kind uses the main invoice prefix.
        /// </summary>
        private string Prefiks()
        {
            if (rodzaj == RodzFaktur.proforma)
                return MainForm.MForm.m_Proform_prefix;
            if (rodzaj == RodzFaktur.rachunek || rodzaj == RodzFaktur.rachunekDoParagonu)
                return MainForm.MForm.m_RU_prefix;
            return MainForm.MForm.m_prefix;
        }

        /// <summary>
        /// Receipt-based kinds show the receipt group and never change warehouse stock on saving.
        /// </summary>
        private bool ZParagonu()
        {
            return rodzaj == RodzFaktur.fakturaDoParagonu || rodzaj == RodzFaktur.rachunekDoParagonu;
        }

        /// <summary>
        /// m_faktura_typ 2 numbers by month, 3 uses the pattern from Preferencje, and any other
        /// value numbers by year; only the month and year variants receive the document kind.
        /// </summary>
        private void Numeruj()
        {
            Faktura f = new Faktura();
            switch (MainForm.MForm.m_faktura_typ)
            {
                case 2:
                    nr_fak.Text = f.GenerateFakturNoByMonth(data_wystawienie.Value, Prefiks(), rodzaj);
                    break;
                case 3:
                    nr_fak.Text = f.GenerateFakturNoByPattern(data_wystawienie.Value, Prefiks(), Preferencje.Options.WzorzecFaktur);
                    break;
                default:
                    nr_fak.Text = f.GenerateFakturNoByYear(data_wystawienie.Value, Prefiks(), rodzaj);
                    break;
            }
            // A generated number counts as automatic, so a later change of issue date may renumber
            // it again.
            numerReczny = false;
        }

        /// <summary>
        /// Loads the contractor by pid; if no row exists, nothing changes, including the stored
        /// pid. The odbiorca flag selects whether the recipient boxes or the buyer boxes are
        /// filled.
        /// </summary>
        private void UstawKontrahenta(int pid, bool odbiorca)
        {
            DataTable t = Faktura.Tabela("SELECT * FROM kontrahenci WHERE pid = @p0", pid);
            if (t.Rows.Count == 0)
                return;
            DataRow k = t.Rows[0];
            if (odbiorca)
            {
                pid_odbiorcy = pid;
                tbOdbiorca.Text = k["nazwa"].ToString();
                tbOdbAdres.Text = k["adres"].ToString();
                tbOdbMiasto.Text = k["miasto"].ToString();
                tbOdbKod.Text = k["kod"].ToString();
                tbOdbNIP.Text = k["nip"].ToString();
            }
            else
            {
                pid_kontrahenta = pid;
                konNazwa.Text = k["nazwa"].ToString();
                konAdres.Text = k["adres"].ToString();
                konMiasto.Text = k["miasto"].ToString();
                komKod.Text = k["kod"].ToString();
                konNip.Text = k["nip"].ToString();
            }
        }

        /// <summary>
        /// The Units dialog writes the chosen pid into the hidden text box; an empty box, for
        /// example after cancelling, gives 0, which callers treat as no choice.
        /// </summary>
        private int WybierzKontrahenta()
        {
            MyTextBox mtKon = new MyTextBox();
            Units klienci = new Units("kontrahenci", null, mtKon, 0);
            klienci.Text = "Wybierz kontrahenta";
            klienci.ShowDialog();
            klienci.Dispose();
            return mtKon.Text == "" ? 0 : Convert.ToInt32(mtKon.Text);
        }

        /// <summary>
        /// Seller data come from the licence (name, NIP) and the MainForm settings (address), not
        /// from the invoice row, so a saved invoice shows the current seller.
        /// </summary>
        private void Sprzedawca()
        {
            sp_nazwa.Text = MainForm.MForm.m_licencja.getCompanyName();
            sp_adres.Text = MainForm.MForm.m_adres;
            sp_kod.Text = MainForm.MForm.m_kod;
            sp_miasto.Text = MainForm.MForm.m_miasto;
            sp_nip.Text = MainForm.MForm.m_licencja.getNIP();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            int pid = WybierzKontrahenta();
            if (pid > 0)
                UstawKontrahenta(pid, false);
        }

        private void btOdbiorca_Click(object sender, EventArgs e)
        {
            int pid = WybierzKontrahenta();
            if (pid > 0)
                UstawKontrahenta(pid, true);
        }

        /// <summary>
        /// The preferences dialog can change the seller address, so the seller labels are reloaded
        /// after it closes.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            using (Preferencje p = new Preferencje())
                p.ShowDialog();
            Sprzedawca();
        }

        /// <summary>
        /// TextChanged also fires when Numeruj or Wczytaj sets the number; the Focused check marks
        /// the number as manual only when the user is typing in the box.
        /// </summary>
        private void nr_fak_TextChanged(object sender, EventArgs e)
        {
            if (nr_fak.Focused)
                numerReczny = true;
        }

        private void data_wystawienie_ValueChanged(object sender, EventArgs e)
        {
            // The sale date always follows the issue date; it can be changed afterwards by hand.
            data_sp.Value = data_wystawienie.Value;
            // Only a new invoice, after loading has finished and with an automatic number, is
            // renumbered for the new date.
            if (wczytana && pidFaktury == 0 && !numerReczny)
                Numeruj();
            // Recomputes the due date and the "dni" label for the new issue date.
            comboBox2_SelectedIndexChanged(null, null);
        }

        private void data_sp_ValueChanged(object sender, EventArgs e)
        {
            // data dostawy trafia tylko do zapisu i wydruku
        }

        #endregion

        #region Okno

        private void FakturaVat_Load(object sender, EventArgs e)
        {
            // Stays null for a new invoice, which selects the new-invoice branch below.
            DataRow fv = null;
            if (pidFaktury > 0)
            {
                // The row must exist, because Rows[0] throws on an empty result; its rodzaj
                // overrides the kind passed to the constructor.
                fv = Faktura.Tabela("SELECT * FROM faktura WHERE pid = @p0", pidFaktury).Rows[0];
                rodzaj = (RodzFaktur)Convert.ToInt32(fv["rodzaj"]);
            }
            Text = Tytul();
            lbNrFaktury.Text = rodzaj == RodzFaktur.rachunek || rodzaj == RodzFaktur.rachunekDoParagonu ? "Nr rachunku" : "Nr faktury";
            gbPG.Visible = ZParagonu();
            gbFK.Visible = false;
            Sprzedawca();
            // Symbols are loaded with '%' removed, matching the values UstawTowar and DodajParagon
            // write into the vat cells.
            vat.DisplayMember = vat.ValueMember = "symbol";
            vat.DataSource = db.GetDTFromDB("SELECT DISTINCT REPLACE(symbol, '%', '') AS symbol FROM vat");
            // Fills cbBazyMagazyny with goods bases when rbBaza is checked at start.
            rbBaza_CheckedChanged(null, null);
            label25.Text = MainForm.MForm.m_bank + " " + MainForm.MForm.m_rach;
            cbMetodaPlatnosci.Text = MainForm.MForm.m_sposob_platnosci;
            // A default payment method that is not in the list falls back to the first item.
            if (cbMetodaPlatnosci.SelectedIndex < 0)
                cbMetodaPlatnosci.SelectedIndex = 0;
            if (fv == null)
            {
                // Setting the date fires data_wystawienie_ValueChanged, but wczytana is still
                // false there, so the number is generated explicitly on the next line.
                data_wystawienie.Value = DateTime.Now;
                Numeruj();
                // A new invoice starts with one blank row for scanning or typing the first code.
                DodajPustyWiersz();
            }
            else
                Wczytaj(fv);
            // Raised only now, so later date and payment changes renumber and reset the due date
            // normally.
            wczytana = true;
            comboBox2_SelectedIndexChanged(null, null);
            PoliczSumy();
        }

        /// <summary>
        /// Buyer fields come from the copy stored on the invoice, while the recipient is re-read
        /// from the current contractor record.
        /// </summary>
        private void Wczytaj(DataRow fv)
        {
            nr_fak.Text = fv["nr_faktury"].ToString();
            data_wystawienie.Value = Convert.ToDateTime(fv["data_wystawienia"]);
            data_sp.Value = Convert.ToDateTime(fv["data_sprzedazy"]);
            konNazwa.Text = fv["k_nazwa"].ToString();
            konAdres.Text = fv["k_adres"].ToString();
            konMiasto.Text = fv["k_miasto"].ToString();
            komKod.Text = fv["k_kod"].ToString();
            konNip.Text = fv["k_nip"].ToString();
            if (fv["pid_kontrahenta"] != DBNull.Value)
                pid_kontrahenta = Convert.ToInt32(fv["pid_kontrahenta"]);
            if (fv["pid_odbiorcy"] != DBNull.Value && Convert.ToInt32(fv["pid_odbiorcy"]) > 0)
                UstawKontrahenta(Convert.ToInt32(fv["pid_odbiorcy"]), true);
            tbRabatProc.Text = fv["rabat_procent"].ToString();
            tbRabatKwot.Text = fv["rabat_kwota"].ToString();
            // Only a stored 1 means markup; any other value means discount.
            rbNarzut.Checked = Convert.ToInt32(fv["narzut"]) == 1;
            tbZaplacono.Text = fv["platnosc2wart"].ToString();
            tbUwagi.Text = fv["uwagi"].ToString();
            tbExtraNrParag.Text = fv["extra_nr_paragonu"].ToString();
            // Only a boolean true marks a warehouse sale; checking rbMagazyn reloads
            // cbBazyMagazyny with warehouses.
            rbMagazyn.Checked = fv["zmienia_stan_mag"].Equals(true);
            for (int i = 0; i < ZnacznikiJPK.Length; i++)
                znaczniki[i] = Convert.ToBoolean(fv[ZnacznikiJPK[i]]);
            // sposób zapłaty zapisany jak "przelew 14 dni"
            string[] platnosc = fv["platnosc"].ToString().Split(' ');
            // A stored text such as "przelew 14 dni" splits into three words; the first word is
            // matched as a prefix of a list item, and no match selects item 0.
            cbMetodaPlatnosci.SelectedIndex = Math.Max(0, cbMetodaPlatnosci.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith(platnosc[0])));
            // With three or more words, the second last is the day count: for "przelew 14 dni" the
            // due date is the issue date plus 14 days.
            if (platnosc.Length > 2)
                dateTimePicker1.Value = data_wystawienie.Value.AddDays(Convert.ToInt32(platnosc[platnosc.Length - 2]));

            // Rows are added with wypelnianie raised, so stored values are shown as saved rather
            // than looked up or recalculated.
            wypelnianie = true;
            // Values follow the grid column order from lp to pid_kasy; ordering by pid keeps the
            // order in which the items were inserted.
            foreach (DataRow r in Faktura.Tabela("SELECT * FROM produkty_faktury WHERE pid_faktury = @p0 ORDER BY pid", pidFaktury).Rows)
                dgFaktura.Rows.Add(null, r["nazwa"], "", r["id_magazynu"], null, r["pkwiu"], r["ilosc"], r["jm"], r["cena_brutto"], r["rabat_procent"],
                    r["rabat_kwota"], r["wart_netto"], r["vat"], r["wart_vat"], r["wart_brutto"], null, r["pid_towaru"], null);
            // Linked receipts are listed only for display; paragony stays empty, so nothing links
            // them again.
            foreach (DataRow r in Faktura.Tabela("SELECT sprzedaz.nr_paragonu, sprzedaz.data FROM parag_fv INNER JOIN sprzedaz ON sprzedaz.pid = parag_fv.pid_parag WHERE parag_fv.pid_fv = @p0", pidFaktury).Rows)
                lbParagony.Items.Add("Paragon " + r["nr_paragonu"] + " z " + Convert.ToDateTime(r["data"]).ToShortDateString());
            wypelnianie = false;
            // A saved invoice is view and print only; editing buttons are turned off and
            // corrections go through FK.
            dgFaktura.ReadOnly = true;
            button4.Enabled = btDodajTowar.Enabled = btUsunZaznaczone.Enabled = button1.Enabled = btOdbiorca.Enabled = buttonWybierzParagon.Enabled = false;
        }

        private void FakturaVAT_Shown(object sender, EventArgs e)
        {
            // Puts the cursor on the code cell of the last (blank) row, ready for a scanner.
            if (!dgFaktura.ReadOnly && dgFaktura.Rows.Count > 0)
                dgFaktura.CurrentCell = dgFaktura["ean", dgFaktura.Rows.Count - 1];
        }

        private void FakturaVAT_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape behaves like the cancel button, including the confirmation for a new invoice.
            if (e.KeyCode == Keys.Escape)
                button7_Click(null, null);
            // Insert opens goods selection only when adding is enabled and the invoice is not
            // built from receipts.
            if (e.KeyCode == Keys.Insert && btDodajTowar.Enabled && !gbPG.Visible)
                button8_Click(null, null);
        }

        private void FakturaVAT_KeyUp(object sender, KeyEventArgs e)
        {
            // skróty klawiszowe obsługuje FakturaVAT_KeyDown
        }

        private void FakturaVAT_FormClosing(object sender, FormClosingEventArgs e)
        {
            end = true;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // The window closes only when saving succeeded; a failed check keeps it open with its
            // data.
            if (Zapisz())
                Close();
        }

        private void button7_Click(object sender, EventArgs e)
        {
            // A saved invoice closes without asking; a new one asks first, so unsaved items aren't
            // lost by accident.
            if (pidFaktury > 0 || MessageBox.Show("Czy na pewno anulować wystawianie faktury?", Resources.Title, MessageBoxButtons.YesNo) == DialogResult.Yes)
                Close();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Pozycje

        /// <summary>
        /// Turns a cell or database value into a decimal: null and DBNull give 0, and non-text
        /// values are converted directly.
        /// </summary>
        private static decimal Liczba(object v)
        {
            if (v == null || v == DBNull.Value)
                return 0;
            if (!(v is string))
                return Convert.ToDecimal(v);
            // Both comma and dot are swapped for the current decimal separator, so "12,5" and
            // "12.5" both give 12.5; text that still fails to parse gives 0.
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            decimal d;
            return decimal.TryParse(((string)v).Trim().Replace(",", sep).Replace(".", sep), NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? d : 0;
        }

        // stawka z symbolu ("23", "8"); ZW to 0
        private static decimal Stawka(object v)
        {
            decimal d;
            return decimal.TryParse(Convert.ToString(v).Replace("%", ""), NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? d : 0;
        }

        /// <summary>
        /// Two decimals, as shown in the summary boxes and the report.
        /// </summary>
        private static string Kwota(decimal d)
        {
            return d.ToString("0.00");
        }

        // wiersze z nazwą; ostatni pusty wiersz służy do wpisania kolejnej pozycji
        private IEnumerable<DataGridViewRow> Pozycje()
        {
            // Rows with an empty name (the trailing input row or a failed code lookup) are left
            // out of totals, saving and printing.
            return dgFaktura.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells["nazwa"].Value).Trim() != "");
        }

        /// <summary>
        /// Adds a row only when the grid is empty or its last row already holds goods, so no second
        /// blank row is appended.
        /// </summary>
        private void DodajPustyWiersz()
        {
            int n = dgFaktura.Rows.Count;
            if (n == 0 || Convert.ToString(dgFaktura["nazwa", n - 1].Value).Trim() != "")
                dgFaktura.Rows.Add();
        }

        /// <summary>
        /// Returns the index of the last row after making sure it is blank. Leftover cells such as
        /// a failed code or quantity are cleared with wypelnianie raised, so clearing triggers no
        /// lookup.
        /// </summary>
        private int WolnyWiersz()
        {
            DodajPustyWiersz();
            int w = dgFaktura.Rows.Count - 1;
            wypelnianie = true;
            foreach (DataGridViewCell c in dgFaktura.Rows[w].Cells)
                if (c.OwningColumn.Name != "lp")
                    c.Value = null;
            wypelnianie = false;
            return w;
        }

        /// <summary>
        /// The unit price drops by the percent discount, is rounded, then loses the per-unit amount
        /// discount. Example: 10.00 with 5% gives 9.50, minus 0.50 gives 9.00; quantity 3 gives a
        /// gross value of 27.00.
        /// </summary>
        private void PrzeliczWiersz(int i)
        {
            DataGridViewRow r = dgFaktura.Rows[i];
            decimal cena = Math.Round(Liczba(r.Cells["cena_jedn_brutto"].Value) * (1 - Liczba(r.Cells["rabatProcent"].Value) / 100), 2, MidpointRounding.AwayFromZero)
                - Liczba(r.Cells["rabatKwota"].Value);
            UstawWartosc(i, Math.Round(Liczba(r.Cells["ilosc"].Value) * cena, 2, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// VAT is taken out of the gross value: 123.00 at 23 gives 123.00 / 123 × 23 = 23.00 and
        /// net 100.00. Net is the difference, so net plus VAT always equals gross; rate 0 gives no
        /// VAT.
        /// </summary>
        private void UstawWartosc(int i, decimal brutto)
        {
            decimal st = Stawka(dgFaktura["vat", i].Value);
            decimal kv = Math.Round(brutto / (100 + st) * st, 2, MidpointRounding.AwayFromZero);
            wypelnianie = true;
            dgFaktura["wartosc_brutto", i].Value = brutto;
            dgFaktura["kwota_vat", i].Value = kv;
            dgFaktura["wartosc_netto", i].Value = brutto - kv;
            wypelnianie = false;
        }

        /// <summary>
        /// Sumy według stawek (wiersze label_vat), rabat lub narzut na całą fakturę rozłożony na stawki
        /// </summary>
        private void PoliczSumy()
        {
            // Groups named rows by the text of their rate cell, in order of first appearance in
            // the grid; each group holds the sum of row gross values.
            var stawki = Pozycje().GroupBy(r => Convert.ToString(r.Cells["vat"].Value))
                .Select(g => new { vat = g.Key, brutto = g.Sum(r => Liczba(r.Cells["wartosc_brutto"].Value)) }).ToList();
            decimal przed = stawki.Sum(s => s.brutto);
            // Percent takes precedence over amount. A 10% discount gives 0.9, a 10% markup gives
            // 1.1, and an amount discount of 50 on 500 gives 1 − 50/500 = 0.9; the amount applies
            // only when the pre-discount total is not 0.
            decimal mnoznik = 1;
            if (tbRabatProc.ToDecimal() > 0)
                mnoznik = rbNarzut.Checked ? 1 + tbRabatProc.ToDecimal() / 100 : 1 - tbRabatProc.ToDecimal() / 100;
            else if (tbRabatKwot.ToDecimal() > 0 && przed != 0)
                mnoznik = 1 - tbRabatKwot.ToDecimal() / przed;
            tbRazemPrzedRabat.Text = Kwota(przed);
            // At most seven rate slots exist, so only the first seven groups are shown and added
            // into the totals.
            ileStawek = Math.Min(stawki.Count, lbStawki.Length);
            decimal sn = 0, sv = 0, sb = 0;
            for (int i = 0; i < lbStawki.Length; i++)
            {
                lbStawki[i].Visible = tbNetto[i].Visible = tbVat[i].Visible = tbBrutto[i].Visible = i < ileStawek;
                if (i >= ileStawek)
                    continue;
                // Each rate's gross is scaled and rounded, then VAT is recomputed from it: 123.00
                // at 23 with 0.9 gives 110.70, VAT 20.70, net 90.00. The grid rows keep their
                // undiscounted values; the discount exists only in these sums.
                decimal b = Math.Round(stawki[i].brutto * mnoznik, 2, MidpointRounding.AwayFromZero);
                decimal st = Stawka(stawki[i].vat);
                decimal v = Math.Round(b / (100 + st) * st, 2, MidpointRounding.AwayFromZero);
                lbStawki[i].Text = stawki[i].vat;
                tbNetto[i].Text = Kwota(b - v);
                tbVat[i].Text = Kwota(v);
                tbBrutto[i].Text = Kwota(b);
                sn += b - v;
                sv += v;
                sb += b;
            }
            sum_netto.Text = Kwota(sn);
            sum_vat.Text = Kwota(sv);
            sum_brutto.Text = Kwota(sb);
            // A payment method marked as paid makes the paid amount equal the total.
            if (cbMetodaPlatnosci.Text.Contains("zapłacona"))
                tbZaplacono.Text = sum_brutto.Text;
        }

        // towary wybranej bazy albo magazynu, z jednostką i symbolem stawki
        private DataTable Towary(string warunek, object wartosc)
        {
            // @p0 is the base or warehouse id and @p1 the value used by the caller's condition; in
            // warehouse mode only goods stocked in the selected warehouse qualify.
            string sql = "SELECT produkty.pid, produkty.nazwa, produkty.ean, produkty.cena, produkty.pkwiu, jm.jm, vat.symbol FROM produkty " +
                "LEFT JOIN jm ON produkty.pid_jm = jm.pid LEFT JOIN vat ON produkty.pid_vat = vat.pid ";
            if (rbMagazyn.Checked)
                sql += "INNER JOIN magazyn_produkty ON magazyn_produkty.pid_towaru = produkty.pid WHERE magazyn_produkty.id_mag = @p0";
            else
                sql += "WHERE produkty.pid_bazy = @p0";
            // Without a selection the id 0 is used; deleted goods are excluded and results are
            // ordered by plu, so callers take the first row.
            return Faktura.Tabela(sql + " AND produkty.skasowany = 'false' AND " + warunek + " ORDER BY produkty.plu", cbBazyMagazyny.SelectedValue ?? 0, wartosc);
        }

        private void UstawTowar(int w, DataRow p)
        {
            // Product data are written with wypelnianie raised, so writing ean here does not start
            // another lookup.
            wypelnianie = true;
            DataGridViewRow r = dgFaktura.Rows[w];
            r.Cells["nazwa"].Value = p["nazwa"];
            r.Cells["ean"].Value = p["ean"];
            r.Cells["pkwiu"].Value = p["pkwiu"];
            r.Cells["jm"].Value = p["jm"];
            r.Cells["cena_jedn_brutto"].Value = p["cena"];
            // '%' is removed so the value matches the items of the vat combo column.
            r.Cells["vat"].Value = p["symbol"].ToString().Replace("%", "");
            r.Cells["pid_towaru"].Value = p["pid"];
            // The warehouse is recorded only in warehouse mode, and Zapisz deducts stock only for
            // rows that carry it.
            r.Cells["magazyn"].Value = rbMagazyn.Checked ? cbBazyMagazyny.SelectedValue : null;
            if (Liczba(r.Cells["ilosc"].Value) == 0)
                r.Cells["ilosc"].Value = 1m;
            wypelnianie = false;
            // Recalculates the row, keeps a blank row at the end and refreshes totals.
            PrzeliczWiersz(w);
            DodajPustyWiersz();
            PoliczSumy();
        }

        // wybór towaru z bazy lub magazynu do wiersza (-1: nowy wiersz)
        private void WybierzTowar(int w)
        {
            if (cbBazyMagazyny.SelectedValue == null)
            {
                MessageBox.Show(rbMagazyn.Checked ? "Musisz wybrać magazyn." : "Brak bazy towarowej.", Resources.Title);
                return;
            }
            MyTextBox tb = new MyTextBox();
            string Q = "produkty.plu,produkty.nazwa,produkty.cena,produkty.ean,produkty.pid";
            string query = "select " + Q + " from produkty" + (rbMagazyn.Checked
                ? " inner join magazyn_produkty on magazyn_produkty.pid_towaru = produkty.pid where magazyn_produkty.id_mag = "
                : " where produkty.pid_bazy = ") + Convert.ToInt32(cbBazyMagazyny.SelectedValue) + " and skasowany='false' order by plu";
            // The Units picker writes the chosen product pid into tb; an empty tb means nothing
            // was chosen.
            Units Jn = new Units(query, tb, 0);
            Jn.Columns = Q;
            Jn.Text = "Wybierz produkt do faktury";
            Jn.ShowDialog();
            Jn.Dispose();
            if (tb.Text == "")
                return;
            // The product is read again through Towary to get its unit and rate symbol, which the
            // picker query lacks.
            DataTable t = Towary("produkty.pid = @p1", Convert.ToInt32(tb.Text));
            if (t.Rows.Count > 0)
                UstawTowar(w < 0 ? WolnyWiersz() : w, t.Rows[0]);
        }

        private void UsunWiersze(IEnumerable<int> wiersze)
        {
            // Removing from the highest index down keeps the remaining indexes valid; the last
            // row, the blank input row, is never removed.
            foreach (int w in wiersze.Distinct().OrderByDescending(i => i))
                if (w < dgFaktura.Rows.Count - 1)
                    dgFaktura.Rows.RemoveAt(w);
            wypelnianie = true;
            // Numbers rows again from 1 after removal.
            for (int i = 0; i < dgFaktura.Rows.Count; i++)
                dgFaktura["lp", i].Value = i + 1;
            wypelnianie = false;
            PoliczSumy();
        }

        private void dgFaktura_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Changes made by the program and header cells are ignored.
            if (wypelnianie || e.RowIndex < 0)
                return;
            string kol = dgFaktura.Columns[e.ColumnIndex].Name;
            if (kol == "ean")
            {
                string ean = Convert.ToString(dgFaktura["ean", e.RowIndex].Value).Trim();
                if (ean == "")
                    return;
                // Looks for the code as the main EAN or among extra codes in wielokody; the first
                // match fills the row.
                DataTable t = Towary("(produkty.ean = @p1 OR produkty.pid IN (SELECT pid_towaru FROM wielokody WHERE ean = @p1))", ean);
                if (t.Rows.Count == 0)
                    MessageBox.Show("Nie znaleziono pozycji o podanych kryteriach.", Resources.Title);
                else
                    UstawTowar(e.RowIndex, t.Rows[0]);
                return;
            }
            // Any change to a value column, or to the name, recalculates that row and the totals.
            if (kol == "nazwa" || kol == "ilosc" || kol == "cena_jedn_brutto" || kol == "rabatProcent" || kol == "rabatKwota" || kol == "vat")
            {
                PrzeliczWiersz(e.RowIndex);
                DodajPustyWiersz();
                PoliczSumy();
            }
        }

        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            string kol = dgFaktura.Columns[e.ColumnIndex].Name;
            // Values can't be entered on a row without goods, which keeps the blank input row free
            // of prices.
            if ((kol == "ilosc" || kol == "cena_jedn_brutto" || kol == "rabatProcent" || kol == "rabatKwota" || kol == "vat")
                && Convert.ToString(dgFaktura["nazwa", e.RowIndex].Value).Trim() == "")
            {
                e.Cancel = true;
                MessageBox.Show("Musisz najpierw wybrać towar.", Resources.Title);
            }
        }

        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // The previous flag value is restored rather than cleared, because rows are also added
            // inside fills such as Wczytaj that need it to stay raised.
            bool w = wypelnianie;
            wypelnianie = true;
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
                dgFaktura["lp", i].Value = i + 1;
            wypelnianie = w;
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // ilości i ceny bez znaku, jak w korekcie (FK)
            string kol = dgFaktura.Columns[e.ColumnIndex].Name;
            // Typed values lose their sign, for example "-2" becomes 2; this write runs with
            // wypelnianie lowered, so it triggers recalculation. Negative quantities from receipt
            // returns are written by the program and keep their sign.
            if (kol == "ilosc" || kol == "cena_jedn_brutto" || kol == "rabatProcent" || kol == "rabatKwota")
                dgFaktura[e.ColumnIndex, e.RowIndex].Value = Math.Abs(Liczba(dgFaktura[e.ColumnIndex, e.RowIndex].Value));
        }

        private void dgFaktura_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The editing control is reused between cells, so the handler is removed first and
            // attached again only for numeric columns, which prevents attaching it twice.
            e.Control.KeyPress -= TylkoLiczby;
            string kol = dgFaktura.CurrentCell.OwningColumn.Name;
            if (kol == "ilosc" || kol == "cena_jedn_brutto" || kol == "rabatProcent" || kol == "rabatKwota")
                e.Control.KeyPress += TylkoLiczby;
        }

        private void TylkoLiczby(object sender, KeyPressEventArgs e)
        {
            // Allows digits, comma, dot and control keys such as backspace; the minus sign is
            // blocked.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '.')
                e.Handled = true;
        }

        private void dgFaktura_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // wybór stawki z listy przelicza wiersz od razu
            if (dgFaktura.IsCurrentCellDirty && dgFaktura.CurrentCell is DataGridViewComboBoxCell)
                dgFaktura.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgFaktura_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // stawka spoza słownika VAT zostaje w komórce
            e.ThrowException = false;
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Button clicks are ignored on header rows and on a saved, read-only invoice.
            if (e.RowIndex < 0 || dgFaktura.ReadOnly)
                return;
            if (dgFaktura.Columns[e.ColumnIndex].Name == "dodaj")
                WybierzTowar(e.RowIndex);
            if (dgFaktura.Columns[e.ColumnIndex].Name == "usun")
                UsunWiersze(new[] { e.RowIndex });
        }

        private void toolStripUsun_Click(object sender, EventArgs e)
        {
            if (dgFaktura.CurrentRow != null && !dgFaktura.ReadOnly)
                UsunWiersze(new[] { dgFaktura.CurrentRow.Index });
        }

        private void button9_Click(object sender, EventArgs e)
        {
            // Selected cells are reduced to their rows, without the blank last row; UsunWiersze
            // removes duplicate indexes.
            List<int> wiersze = dgFaktura.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)
                .Where(i => i < dgFaktura.Rows.Count - 1).ToList();
            if (wiersze.Count == 0)
            {
                MessageBox.Show("Brak zaznaczonych towarów.", Resources.Title);
                return;
            }
            UsunWiersze(wiersze);
        }

        private void button8_Click(object sender, EventArgs e)
        {
            WybierzTowar(-1);
        }

        private void rbBaza_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both radio buttons, so only the one that became checked
            // reloads the list.
            if (rbBaza.Checked)
                ListaWyboru("SELECT pid, nazwa FROM bazy ORDER BY pid");
        }

        private void rbMagazyn_CheckedChanged(object sender, EventArgs e)
        {
            // Warehouses use the column id, aliased to pid so ListaWyboru can bind both lists the
            // same way.
            if (rbMagazyn.Checked)
                ListaWyboru("SELECT id AS pid, nazwa FROM magazyn WHERE skasowany = 'false' ORDER BY id");
        }

        // bazy towarowe albo magazyny do wyboru (pid, nazwa)
        private void ListaWyboru(string sql)
        {
            // The source is cleared before the display and value members change, and the new table
            // is bound afterwards.
            cbBazyMagazyny.DataSource = null;
            cbBazyMagazyny.DisplayMember = "nazwa";
            cbBazyMagazyny.ValueMember = "pid";
            cbBazyMagazyny.DataSource = db.GetDTFromDB(sql);
        }

        // faktura wydana z magazynu zdejmuje towary z wybranego magazynu
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching warehouse moves existing goods rows to the new warehouse; in base mode or
            // on a read-only invoice nothing changes.
            if (!rbMagazyn.Checked || dgFaktura.ReadOnly)
                return;
            wypelnianie = true;
            foreach (DataGridViewRow r in Pozycje())
                if (r.Cells["pid_towaru"].Value != null)
                    r.Cells["magazyn"].Value = cbBazyMagazyny.SelectedValue;
            wypelnianie = false;
        }

        #endregion

        #region Paragony

        private void buttonWybierzParagon_Click(object sender, EventArgs e)
        {
            // Lists one row per receipt (the lowest pid of each till, report and receipt number)
            // that is not yet linked to an invoice, newest first.
            DataTable t = db.GetDTFromDB("SELECT sprzedaz.pid, sprzedaz.nr_paragonu AS Paragon, sprzedaz.nr_raportu AS Raport, kasy.nazwa AS Kasa, sprzedaz.data AS Data " +
                "FROM sprzedaz LEFT JOIN kasy ON kasy.pid = sprzedaz.pid_kasy WHERE sprzedaz.pid IN (SELECT MIN(pid) FROM sprzedaz GROUP BY pid_kasy, nr_raportu, nr_paragonu) " +
                "AND sprzedaz.pid NOT IN (SELECT pid_parag FROM parag_fv) ORDER BY sprzedaz.data DESC, sprzedaz.pid DESC");
            Form f = new Form();
            f.Text = "Wybierz paragon";
            f.StartPosition = FormStartPosition.CenterParent;
            f.ClientSize = new Size(480, 320);
            DataGridView dg = new DataGridView();
            dg.Dock = DockStyle.Fill;
            dg.ReadOnly = true;
            dg.AllowUserToAddRows = false;
            dg.RowHeadersVisible = false;
            dg.MultiSelect = false;
            dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dg.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // The pid column is hidden once binding ends, because the columns exist only then.
            dg.DataBindingComplete += delegate { dg.Columns["pid"].Visible = false; };
            dg.DataSource = t;
            // A double-click confirms like the button; the selected row decides which receipt is
            // added.
            dg.CellDoubleClick += delegate { f.DialogResult = DialogResult.OK; };
            Button ok = new Button();
            ok.Text = "Wybierz";
            ok.DialogResult = DialogResult.OK;
            ok.Dock = DockStyle.Bottom;
            f.Controls.Add(dg);
            f.Controls.Add(ok);
            f.AcceptButton = ok;
            if (f.ShowDialog(this) == DialogResult.OK && dg.CurrentRow != null)
                DodajParagon(Convert.ToInt32(dg.CurrentRow.Cells["pid"].Value));
            f.Dispose();
        }

        /// <summary>
        /// Pozycje paragonu (wiersze sprzedaz tej kasy, raportu i numeru) z wartością z paragonu
        /// </summary>
        private void DodajParagon(int pid)
        {
            // A receipt already added to this invoice is skipped.
            if (paragony.Contains(pid))
                return;
            DataRow p = Faktura.Tabela("SELECT * FROM sprzedaz WHERE pid = @p0", pid).Rows[0];
            // All sale lines of the same till, report and receipt number become invoice rows, in
            // receipt order.
            DataTable poz = Faktura.Tabela("SELECT sprzedaz.ilosc, sprzedaz.wartosc, sprzedaz.zwrot, sprzedaz.pid_towaru, produkty.nazwa, produkty.ean, produkty.pkwiu, jm.jm, vat.symbol " +
                "FROM sprzedaz LEFT JOIN produkty ON sprzedaz.pid_towaru = produkty.pid LEFT JOIN jm ON produkty.pid_jm = jm.pid LEFT JOIN vat ON produkty.pid_vat = vat.pid " +
                "WHERE sprzedaz.pid_kasy = @p0 AND sprzedaz.nr_raportu = @p1 AND sprzedaz.nr_paragonu = @p2 ORDER BY sprzedaz.lp", p["pid_kasy"], p["nr_raportu"], p["nr_paragonu"]);
            foreach (DataRow r in poz.Rows)
            {
                // A return flips the sign of the quantity; a missing return flag counts as a sale.
                decimal il = Liczba(r["ilosc"]) * (Convert.ToBoolean(r["zwrot"] == DBNull.Value ? false : r["zwrot"]) ? -1 : 1);
                decimal wart = Liczba(r["wartosc"]);
                int w = WolnyWiersz();
                wypelnianie = true;
                dgFaktura["nazwa", w].Value = r["nazwa"];
                dgFaktura["ean", w].Value = r["ean"];
                dgFaktura["pkwiu", w].Value = r["pkwiu"];
                dgFaktura["jm", w].Value = r["jm"];
                dgFaktura["ilosc", w].Value = il;
                // The unit price is the line value divided by the quantity: 10.00 for 3 gives
                // 3.33; a quantity of 0 keeps the whole value as the price.
                dgFaktura["cena_jedn_brutto", w].Value = il == 0 ? wart : Math.Round(wart / Math.Abs(il), 2, MidpointRounding.AwayFromZero);
                dgFaktura["vat", w].Value = r["symbol"].ToString().Replace("%", "");
                dgFaktura["pid_towaru", w].Value = r["pid_towaru"];
                dgFaktura["pid_kasy", w].Value = p["pid_kasy"];
                wypelnianie = false;
                // Row gross is taken from the receipt value (10.00, not 3 × 3.33 = 9.99), so the
                // invoice matches the receipt; returns get a negative value.
                UstawWartosc(w, il < 0 ? -wart : wart);
            }
            DodajPustyWiersz();
            // Stores the first-line pid, the same id the picker returns, so repeated picks are
            // detected and Zapisz can link the receipt.
            paragony.Add(pid);
            lbParagony.Items.Add("Paragon " + p["nr_paragonu"] + " z " + Convert.ToDateTime(p["data"]).ToShortDateString());
            PoliczSumy();
        }

        // dokument do korekty: korektę wystawia FK
        private void buttonWybierzFak_Click(object sender, EventArgs e)
        {
            // Lists only VAT invoices and invoices to receipts; the correction itself is issued in
            // the FK window.
            using (ListaFaktur l = new ListaFaktur("Wybierz fakturę do korekty", true, RodzFaktur.faktura, RodzFaktur.fakturaDoParagonu))
            {
                if (l.ShowDialog() != DialogResult.OK)
                    return;
                textBoxDokRef.Text = l.nr;
                using (FK fk = new FK(l.pid, 0))
                    fk.ShowDialog();
            }
        }

        #endregion

        #region Sumy, rabat, płatność

        private void rbRabat_CheckedChanged(object sender, EventArgs e)
        {
            // Discount and markup use the same percent field, so switching direction recomputes
            // the totals.
            PoliczSumy();
        }

        private void rbNarzut_CheckedChanged(object sender, EventArgs e)
        {
            PoliczSumy();
        }

        private void tbRabatKwot_Leave(object sender, EventArgs e)
        {
            // A positive amount clears the percent; PoliczSumy would give the percent precedence
            // anyway.
            if (tbRabatKwot.ToDecimal() > 0)
                tbRabatProc.Set(0);
            PoliczSumy();
        }

        private void tbRabatProc_Leave(object sender, EventArgs e)
        {
            // A positive percent clears the amount, so only one kind of discount is saved and
            // printed.
            if (tbRabatProc.ToDecimal() > 0)
                tbRabatKwot.Set(0);
            PoliczSumy();
        }

        // pola sum według stawek są tylko do odczytu: liczy je PoliczSumy
        private void brutto5_Leave(object sender, EventArgs e)
        {
        }

        private void brutto4_Leave(object sender, EventArgs e)
        {
        }

        private void brutto3_Leave(object sender, EventArgs e)
        {
        }

        private void brutto2_Leave(object sender, EventArgs e)
        {
        }

        private void brutto1_Leave(object sender, EventArgs e)
        {
        }

        private void brutto0_Leave(object sender, EventArgs e)
        {
        }

        private void netto4_TextChanged(object sender, EventArgs e)
        {
        }

        private void netto1_TextChanged(object sender, EventArgs e)
        {
        }

        // etykiety stawek opisują wiersze sum, które wypełnia PoliczSumy
        private void label22_Click(object sender, EventArgs e)
        {
        }

        private void stawkaElse_Click(object sender, EventArgs e)
        {
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            string m = cbMetodaPlatnosci.Text;
            // Bank transfer and credit need a due date; only bank transfer shows the bank account.
            bool termin = m.Contains("przelew") || m.Contains("kredyt");
            label18.Visible = dateTimePicker1.Visible = label23.Visible = termin;
            label24.Visible = label25.Visible = m.Contains("przelew");
            // Only a new invoice, after loading, gets the default due date: issue date plus m_dni
            // days, with an empty setting counted as 0.
            if (termin && wczytana && pidFaktury == 0)
                dateTimePicker1.Value = data_wystawienie.Value.AddDays(Convert.ToDouble(string.IsNullOrEmpty(MainForm.MForm.m_dni) ? "0" : MainForm.MForm.m_dni));
            // The day-count label is refreshed every time, because DajMetodePlatnosci reads it.
            dateTimePicker1_ValueChanged(null, null);
            if (m.Contains("zapłacona"))
                tbZaplacono.Text = sum_brutto.Text;
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            // The label has the form "dni: N"; DajMetodePlatnosci takes N as its second word.
            label23.Text = "dni: " + (dateTimePicker1.Value.Date - data_wystawienie.Value.Date).Days;
        }

        private string DajMetodePlatnosci()
        {
            string a = cbMetodaPlatnosci.Text;
            // Bank transfer with due date 14 days ahead gives "przelew 14 dni", the form Wczytaj
            // splits when loading; other methods are stored as shown.
            if (dateTimePicker1.Visible || a.Contains("przelew") || a.Contains("kredyt"))
                a = a.Split(' ')[0] + " " + label23.Text.Split(' ')[1] + " dni";
            return a;
        }

        private void btJPK_V7_Click(object sender, EventArgs e)
        {
            Form f = new Form();
            f.Text = "JPK_V7";
            f.FormBorderStyle = FormBorderStyle.FixedDialog;
            f.StartPosition = FormStartPosition.CenterParent;
            f.MinimizeBox = f.MaximizeBox = false;
            f.ClientSize = new Size(220, 440);
            CheckedListBox lista = new CheckedListBox();
            lista.Dock = DockStyle.Fill;
            lista.CheckOnClick = true;
            for (int i = 0; i < ZnacznikiJPK.Length; i++)
                lista.Items.Add(i < 13 ? "GTU_" + (i + 1).ToString("00") : ZnacznikiJPK[i].ToUpper(), znaczniki[i]);
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Dock = DockStyle.Bottom;
            // OK is disabled for a saved invoice, so its flags can only be viewed; closing the
            // window without OK keeps the flags unchanged.
            ok.Enabled = pidFaktury == 0;
            f.Controls.Add(lista);
            f.Controls.Add(ok);
            f.AcceptButton = ok;
            if (f.ShowDialog(this) == DialogResult.OK)
                for (int i = 0; i < ZnacznikiJPK.Length; i++)
                    znaczniki[i] = lista.GetItemChecked(i);
            f.Dispose();
        }

        #endregion

        #region Zapis

        /// <summary>
        /// Zapis faktury z pozycjami; sprzedaż z magazynu zdejmuje towary ze stanu, faktura do paragonu
        /// zapamiętuje paragony (parag_fv)
        /// </summary>
        private bool Zapisz()
        {
            // Checks run in order: at least one named row, a buyer name, and a number not yet
            // used.
            List<DataGridViewRow> poz = Pozycje().ToList();
            if (poz.Count == 0)
            {
                MessageBox.Show("Musisz najpierw wybrać towar.", Resources.Title);
                return false;
            }
            if (konNazwa.Text.Trim() == "")
            {
                MessageBox.Show("Musisz wybrać nabywcę.", Resources.Title);
                return false;
            }
            object jest = Faktura.Sql("SELECT nr_faktury FROM faktura WHERE nr_faktury = @p0", nr_fak.Text);
            if (jest != null)
            {
                MessageBox.Show("Jest już faktura: " + jest);
                return false;
            }
            // Refreshes the summary boxes, since their values are saved below.
            PoliczSumy();
            // The header stores the number, till and report of the first added receipt; every
            // receipt is linked through parag_fv.
            DataRow par = paragony.Count > 0 ? Faktura.Tabela("SELECT * FROM sprzedaz WHERE pid = @p0", paragony[0]).Rows[0] : null;
            // Stock changes only for a warehouse sale that is neither receipt-based nor pro forma.
            bool zmienia = rbMagazyn.Checked && !ZParagonu() && rodzaj != RodzFaktur.proforma;
            // The contractor's short name; with no matching contractor, such as pid 0, the query
            // yields no value.
            object skrot = Faktura.Sql("SELECT nazwa_skrocona FROM kontrahenci WHERE pid = @p0", pid_kontrahenta);
            // Values must follow the column order of the INSERT below: 27 header values, then b0
            // to b6, then the JPK flags, 60 parameters in total.
            List<object> w = new List<object> { nr_fak.Text, data_sp.Value, data_wystawienie.Value, DajMetodePlatnosci(), MainForm.MForm.m_rach,
                konNazwa.Text, konAdres.Text, konMiasto.Text, komKod.Text, konNip.Text, zmienia,
                par == null ? null : par["nr_paragonu"], par == null ? null : par["pid_kasy"], par == null ? null : par["nr_raportu"],
                pid_kontrahenta, tbZaplacono.ToDecimal(), tbRabatKwot.ToDecimal(), tbRabatProc.ToDecimal(), (int)rodzaj, rbNarzut.Checked ? 1 : 0,
                tbExtraNrParag.Text, tbUwagi.Text, pid_odbiorcy, sum_netto.ToDecimal(), sum_brutto.ToDecimal(), sum_vat.ToDecimal(), skrot };
            // b0 to b6 take the gross of each rate slot, with 0 for unused slots.
            for (int i = 0; i < tbBrutto.Length; i++)
                w.Add(i < ileStawek ? tbBrutto[i].ToDecimal() : 0m);
            w.AddRange(znaczniki.Cast<object>());
            // Placeholders @p0 to @p59 are generated from the value count, so adding a column
            // needs a matching value at the same position.
            Faktura.Sql("INSERT INTO faktura (nr_faktury, data_sprzedazy, data_wystawienia, platnosc, rachunek, k_nazwa, k_adres, k_miasto, k_kod, k_nip, " +
                "zmienia_stan_mag, nr_paragonu, pid_kasy, nr_raportu, pid_kontrahenta, platnosc2wart, rabat_kwota, rabat_procent, rodzaj, narzut, " +
                "extra_nr_paragonu, uwagi, pid_odbiorcy, netto, brutto, vat, nazwa_skrocona_faktura, b0, b1, b2, b3, b4, b5, b6, " + string.Join(", ", ZnacznikiJPK) +
                ") VALUES (" + string.Join(", ", Enumerable.Range(0, w.Count).Select(i => "@p" + i)) + ")", w.ToArray());
            // The new pid is read back by number, which is unique thanks to the check above.
            int pid = Convert.ToInt32(Faktura.Sql("SELECT pid FROM faktura WHERE nr_faktury = @p0", nr_fak.Text));

            MagazynObsluga mo = zmienia ? new MagazynObsluga() : null;
            foreach (DataGridViewRow r in poz)
            {
                object idMag = r.Cells["magazyn"].Value;
                object pidTow = r.Cells["pid_towaru"].Value;
                Faktura.Sql("INSERT INTO produkty_faktury (pid_faktury, nazwa, ilosc, jm, cena_brutto, vat, pkwiu, id_magazynu, pid_towaru, wart_netto, wart_vat, " +
                    "wart_brutto, rabat_kwota, rabat_procent) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13)",
                    pid, r.Cells["nazwa"].Value, Liczba(r.Cells["ilosc"].Value), r.Cells["jm"].Value, Liczba(r.Cells["cena_jedn_brutto"].Value),
                    Convert.ToString(r.Cells["vat"].Value), r.Cells["pkwiu"].Value, idMag, pidTow, Liczba(r.Cells["wartosc_netto"].Value),
                    Liczba(r.Cells["kwota_vat"].Value), Liczba(r.Cells["wartosc_brutto"].Value), Liczba(r.Cells["rabatKwota"].Value), Liczba(r.Cells["rabatProcent"].Value));
                // Only rows carrying both a warehouse and a goods id reduce stock, by their
                // quantity.
                if (mo != null && idMag != null && pidTow != null)
                    mo.OdejOdStanu(Convert.ToInt32(idMag), Convert.ToInt32(pidTow), (double)Liczba(r.Cells["ilosc"].Value));
            }
            // Linked receipts no longer appear in the receipt picker.
            foreach (int p in paragony)
                Faktura.Sql("INSERT INTO parag_fv (pid_fv, pid_parag) VALUES (@p0, @p1)", pid, p);
            pidFaktury = pid;
            saved = true;
            // The source terminal document is removed only if the server still finds it.
            if (pidDok > 0 && MainForm.SerTerm.ZnajdzDokument(pidDok))
                MainForm.SerTerm.Doc.Usun();
            return true;
        }

        #endregion

        #region Wydruk i eksport

        /// <summary>
        /// Raport faktury: pozycje (DataFaktura), sumy według stawek (VatFK) i dane faktury w parametrach
        /// </summary>
        private CrystalFaktura Raport()
        {
            DataRap1 ds = new DataRap1();
            int lp = 1;
            // Named rows are numbered from 1; quantities are printed with up to three decimals.
            foreach (DataGridViewRow r in Pozycje())
                ds.DataFaktura.Rows.Add(lp++, r.Cells["nazwa"].Value, r.Cells["pkwiu"].Value, r.Cells["jm"].Value, Liczba(r.Cells["ilosc"].Value).ToString("0.###"),
                    Kwota(Liczba(r.Cells["cena_jedn_brutto"].Value)), r.Cells["vat"].Value, Kwota(Liczba(r.Cells["wartosc_brutto"].Value)),
                    Kwota(Liczba(r.Cells["wartosc_netto"].Value)), Kwota(Liczba(r.Cells["kwota_vat"].Value)), r.Cells["rabatKwota"].Value, r.Cells["rabatProcent"].Value);
            // One VAT summary line per visible rate slot, with the texts shown on screen.
            for (int i = 0; i < ileStawek; i++)
                ds.VatFK.Rows.Add(lbStawki[i].Text, tbNetto[i].Text, tbVat[i].Text, tbBrutto[i].Text);

            string rabat = "";
            if (tbRabatProc.ToDecimal() > 0)
                rabat = (rbNarzut.Checked ? "Narzut: " : "Rabat: ") + tbRabatProc.Text + "%";
            // When both are positive the amount text replaces the percent text, while PoliczSumy
            // applies the percent.
            if (tbRabatKwot.ToDecimal() > 0)
                rabat = "Rabat: " + tbRabatKwot.Text + "zł";
            // Pairs of name and value: even positions hold report parameter names, and each
            // following item holds its value.
            string[] parametry = {
                "tytul", Text, "nr", nr_fak.Text, "oryginal", checkDupl.Checked ? "DUPLIKAT" : "ORYGINAŁ",
                "dataWystawienia", data_wystawienie.Value.ToShortDateString(), "dataSprzedazy", data_sp.Value.ToShortDateString(),
                "firma", sp_nazwa.Text, "fAdres", sp_adres.Text, "fKod", sp_kod.Text, "fMiasto", sp_miasto.Text, "fNip", sp_nip.Text,
                "nabywca", konNazwa.Text, "adres", konAdres.Text, "kod", komKod.Text, "miasto", konMiasto.Text, "nip", konNip.Text,
                "odbiorca", pid_odbiorcy == 0 ? "" : tbOdbiorca.Text + ", " + tbOdbAdres.Text + ", " + tbOdbKod.Text + " " + tbOdbMiasto.Text,
                "platnosc", DajMetodePlatnosci(), "terminPlatnosci", dateTimePicker1.Visible ? dateTimePicker1.Value.ToShortDateString() : "",
                "rachunek", label24.Visible ? label25.Text : "", "paragon", string.Join(", ", lbParagony.Items.Cast<object>()) + tbExtraNrParag.Text,
                "netto", sum_netto.Text, "vat", sum_vat.Text, "razem", sum_brutto.Text, "rabat", rabat,
                "zaplacono", tbZaplacono.Text, "pozostaje", Kwota(sum_brutto.ToDecimal() - tbZaplacono.ToDecimal()),
                "slownie", DoubleToWorld.Change(sum_brutto.ToDecimal().ToString()), "uwagi", tbUwagi.Text,
                "wersja", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() };

            CrystalFaktura rap = new CrystalFaktura();
            rap.SetDataSource(ds);
            ParameterFields paramFields = new ParameterFields();
            // Steps by two over the pairs and sets each value both on the report and in the
            // viewer's parameter list.
            for (int i = 0; i < parametry.Length; i += 2)
            {
                ParameterField paramField = new ParameterField();
                paramField.ParameterFieldName = parametry[i];
                ParameterDiscreteValue paramDiscreteValue = new ParameterDiscreteValue();
                paramDiscreteValue.Value = parametry[i + 1];
                paramField.CurrentValues.Add(paramDiscreteValue);
                paramFields.Add(paramField);
                rap.SetParameterValue(parametry[i], parametry[i + 1]);
            }
            crystalReportViewer1.ParameterFieldInfo = paramFields;
            crystalReportViewer1.ReportSource = rap;
            return rap;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // A new invoice must be saved before printing; if saving fails nothing is printed.
            bool nowa = pidFaktury == 0;
            if (nowa && !Zapisz())
                return;
            Raport();
            crystalReportViewer1.PrintReport();
            // A new invoice closes after printing; a saved one stays open for a duplicate.
            if (nowa)
                Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Plik PDF (*.pdf)|*.pdf|Plik tekstowy (*.txt)|*.txt|Plik Excel (*.xls)|*.xls";
            // Slashes in the number would act as folder separators, so "FV/12" becomes the file
            // name "FV_12".
            saveFileDialog.FileName = nr_fak.Text.Replace("/", "_");
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                // FilterIndex starts at 1 in the filter order: PDF, text, Excel.
                Eksportuj(saveFileDialog.FileName, saveFileDialog.FilterIndex);
            }
            catch
            {
                MessageBox.Show("Eksport zakończył się niepowodzeniem.", Resources.Title);
                return;
            }
            MessageBox.Show("Eksport zakończony powodzeniem.", Resources.Title);
        }

        // 1 - PDF z raportu faktury, 2 - pozycje jako tekst, 3 - pozycje do Excela
        private void Eksportuj(string plik, int format)
        {
            // PDF is built from the invoice report; text and Excel are written from the grid by
            // EksportRaport.
            if (format == 1)
                Raport().ExportToDisk(ExportFormatType.PortableDocFormat, plik);
            else if (format == 2)
                new EksportRaport().makeTxtFile(plik, dgFaktura, "faktura");
            else
                new EksportRaport().makeExcelFile(plik, dgFaktura, "faktura");
        }

        #endregion
    }
}
