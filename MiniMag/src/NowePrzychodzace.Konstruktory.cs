/*
 * Constructors and core helpers of the goods-document form shared by opening balance, receipt,
 * transfer, return, internal issue and external issue. The parameterless constructor binds the DTG
 * table to dataGridView1. The rodzaj constructor then picks the title, number and visible columns
 * for that kind and adds the trailing empty input row. The edit constructor reloads a saved header
 * and its positions on top of that. zapisywanie validates warehouses and rows before saving a new
 * or edited document, and modyfikujStan applies each saved position to stock by kind. For
 * transfers, dataGridView2 is kept row for row alongside DTG.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using API_ServerTerm;
using MiniMag.Crystal;

namespace MiniMag
{
    public partial class NowePrzychodzace : Form
    {
        // rodzaj dokumentu: 1 BOM, 2 PZ, 3 MM, 4 zwrot, 6 RW, 7 WZ
        int rodzaj;
        /// <summary>
        /// Stays -1 until a source warehouse is chosen or loaded; zapisywanie refuses to save while
        /// it is -1.
        /// </summary>
        public int id_mag = -1;
        /// <summary>
        /// Target warehouse, checked and used only for transfers (rodzaj 3).
        /// </summary>
        public int id_mag_doc = -1;
        public string magazyn = "";
        public string magazyn_docelowy = "";
        /// <summary>
        /// Contractor pid, left at -1 when the edited header has none.
        /// </summary>
        int pid_k = -1;
        /// <summary>
        /// pid of the document being edited, passed to edycjaDokumentu.
        /// </summary>
        int pid_dokumentu = -1;
        /// <summary>
        /// When set, button3_Click removes this terminal document after a successful save.
        /// </summary>
        public Dokumenty Doc;
        // dokument z terminala, którego pozycje wczytano (FillItems)
        int pidDok;
        public bool saved;
        bool err;
        /// <summary>
        /// True only when the form was opened through the edit constructor; it makes saving call
        /// edycjaDokumentu instead of zapisDokumentu.
        /// </summary>
        bool edycja;
        bool inte;
        bool isa;
        bool isCol;
        Color color;
        bool clickEndButt;
        public bool docelowy;
        public bool jeden_towar;
        public DataGridViewSelectedRowCollection dgTowary;
        /// <summary>
        /// Read by the txbtnControl click handler at the moment it fires.
        /// </summary>
        int index_docelowego = -1;
        string nazwa_raportu = "";
        CrystalPrzyjecia cp;
        MagazynObsluga mag_obsluga = new MagazynObsluga();
        GridSuport amgr = new GridSuport();
        ArticleMgr ArtMgr;
        DB DB = new DB();
        /// <summary>
        /// Backing table of dataGridView1 through BS; its last row is normally the empty input row.
        /// </summary>
        DataTable DTG = new DataTable();
        BindingSource BS = new BindingSource();

        public NowePrzychodzace()
        {
            InitializeComponent();
            ArtMgr = new ArticleMgr(amgr);
            DTG.Columns.Add("pid", typeof(object));
            DTG.Columns.Add("plu", typeof(string));
            DTG.Columns.Add("ean", typeof(string));
            DTG.Columns.Add("nazwa", typeof(string));
            DTG.Columns.Add("jmid", typeof(string));
            DTG.Columns.Add("stan", typeof(object));
            DTG.Columns.Add("ilosc", typeof(object));
            DTG.Columns.Add("cena_zak", typeof(object));
            DTG.Columns.Add("cena", typeof(object));
            DTG.Columns.Add("Vat", typeof(string));
            // każdy nowy wiersz dokumentu ma swój wiersz w siatce magazynu docelowego
            DTG.RowChanged += delegate(object sender, DataRowChangeEventArgs e)
            {
                if (e.Action == DataRowAction.Add) NewRowAdded(DTG.Rows.IndexOf(e.Row));
            };
            BS.DataSource = DTG;
            dataGridView1.DataSource = BS;
            comboSzukaj.Items.Add(new AddValue("PLU", "plu"));
            comboSzukaj.Items.Add(new AddValue("Nazwa", "nazwa"));
            comboSzukaj.Items.Add(new AddValue("Kod kreskowy", "ean"));
            comboSzukaj.DisplayMember = "Display";
            comboSzukaj.SelectedIndex = 0;
            // The lambda reads index_docelowego at click time, not the value it has here.
            txbtnControl.ButtonClick += delegate(object sender, EventArgs e) { dodajWybranyDoMM(index_docelowego); };
        }

        /// <summary>
        /// Runs the parameterless constructor first, so DTG and its RowChanged hook exist before
        /// DodajPustyWiersz below.
        /// </summary>
        public NowePrzychodzace(int rodzaj)
            : this()
        {
            this.rodzaj = rodzaj;
            string znak = "";
            string tabela = "";
            // Unknown kinds, 5 included, leave the title and table empty, so no number is
            // generated.
            switch (rodzaj)
            {
                case 1: nazwa_raportu = "Bilans otwarcia"; znak = "BO"; tabela = "bom"; break;
                case 2: nazwa_raportu = "Przyjęcie zewnętrzne"; znak = "P"; tabela = "pz"; break;
                case 3: nazwa_raportu = "Przesunięcie międzymagazynowe"; znak = "MM"; tabela = "mm"; break;
                case 4: nazwa_raportu = "Zwrot"; znak = "Z"; tabela = "zwrot"; break;
                case 6: nazwa_raportu = "Rozchód wewnętrzny"; znak = "RW"; tabela = "rw"; break;
                case 7: nazwa_raportu = "Wydanie zewnętrzne"; znak = "WZ"; tabela = "wz"; break;
            }
            Text = nazwa_raportu;
            if (tabela != "")
            {
                // Invoice type 2 numbers per month; any other type, 3 included, numbers per year
                // here.
                if (MainForm.MForm.m_faktura_typ == 2)
                    nr_dok.Text = GenerateFakturNoByMonth(DateTime.Now, znak, tabela);
                else
                    nr_dok.Text = GenerateFakturNoByYear(DateTime.Now, znak, tabela);
            }

            // Prices, margin, VAT and contractor appear only for receipts and external issues.
            // Current stock is shown only for the kinds that take goods out of a warehouse (3, 6,
            // 7).
            bool ceny = rodzaj == 2 || rodzaj == 7;
            cena_zak.Visible = ceny;
            cena.Visible = ceny;
            marza.Visible = ceny;
            Vat.Visible = ceny;
            stan.Visible = rodzaj == 3 || rodzaj == 6 || rodzaj == 7;
            groupBoxKontrahent.Visible = ceny;
            label5.Visible = textBox2.Visible = rodzaj == 2 || rodzaj == 4 || rodzaj == 7;
            // checkBox1 decides in modyfikujStan whether an opening balance or a transfer changes
            // stock, so it is shown only for those two kinds.
            checkBox1.Visible = rodzaj == 1 || rodzaj == 3;
            labelRazem.Visible = textBoxRazem.Visible = rodzaj == 2;
            label4.Visible = textBox1.Visible = button6.Visible = rodzaj == 3;
            dataGridView2.Visible = buttonIlSt.Visible = rodzaj == 3;
            kopiujDoMagazynuDocelowegoToolStripMenuItem.Visible = rodzaj == 3;

            // Adding the first row fires RowChanged, which for transfers also adds the first row
            // of dataGridView2.
            DodajPustyWiersz();
            // Called directly to lay out the grids after their visibility changed.
            NowePrzychodzace_Resize(null, null);
        }

        public NowePrzychodzace(int rodzaj, Dokumenty Doc)
            : this(rodzaj)
        {
            this.Doc = Doc;
        }

        // tablice dokumentów wg rodzaju: 1 bom, 2 pz, 3 mm, 4 zwrot, 6 rw, 7 wz; pozycje w produkty_<tablica>
        internal static readonly string[] Tabele = { "", "bom", "pz", "mm", "zwrot", "", "rw", "wz" };

        /// <summary>
        /// Zapisany dokument otwarty do poprawy: nagłówek i pozycje z bazy; zapis nadpisuje go (edycjaDokumentu)
        /// </summary>
        public NowePrzychodzace(int rodzaj, int pid_dok)
            : this(rodzaj)
        {
            // Internal issues key their header by pid, the other kinds by pid_<table>. The
            // document must exist, as Rows[0] of an empty result throws.
            string tabela = Tabele[rodzaj];
            DataRow h = Faktura.Tabela("SELECT * FROM " + tabela + " WHERE " + (rodzaj == 6 ? "pid" : "pid_" + tabela) + " = @p0", pid_dok).Rows[0];
            // The chained constructor already generated a fresh number; the fields below overwrite
            // it with the stored header.
            edycja = true;
            pid_dokumentu = pid_dok;
            nr_dok.Text = h["nr_dok"].ToString();
            data_wystawienie.Value = Convert.ToDateTime(h["data_utw"]);
            // Transfers store their source warehouse as pid_mag_zrod.
            id_mag = Convert.ToInt32(h[rodzaj == 3 ? "pid_mag_zrod" : "pid_mag"]);
            mag_textBox.Text = magazyn = mag_obsluga.NazwaMagPoId(id_mag);
            if (rodzaj == 3)
            {
                id_mag_doc = Convert.ToInt32(h["pid_mag_doc"]);
                textBox1.Text = magazyn_docelowy = mag_obsluga.NazwaMagPoId(id_mag_doc);
            }
            // Header tables differ by kind, so optional columns are read only when present.
            if (h.Table.Columns.Contains("m_save"))
                checkBox1.Checked = Convert.ToBoolean(h["m_save"]);
            if (h.Table.Columns.Contains("dok_powiazany"))
                textBox2.Text = h["dok_powiazany"].ToString();
            if (h.Table.Columns.Contains("k_nazwa"))
            {
                konNazwa.Text = h["k_nazwa"].ToString();
                konAdres.Text = h["k_adres"].ToString();
                konMiasto.Text = h["k_miasto"].ToString();
                komKod.Text = h["k_kod"].ToString();
                konNip.Text = h["k_nip"].ToString();
                if (h["pid_kontrahenta"] != DBNull.Value) pid_k = Convert.ToInt32(h["pid_kontrahenta"]);
            }
            DataTable poz = Faktura.Tabela("SELECT * FROM produkty_" + tabela + " WHERE pid_" + tabela + " = @p0", pid_dok);
            foreach (DataRow r in poz.Rows)
            {
                double ile = Convert.ToDouble(r["ilosc"]);
                // A transfer position keeps a source and a target product (pid_towaru_w,
                // pid_towaru_p). Positions that addRowPid rejects are skipped together with their
                // price.
                if (!addRowPid(Convert.ToInt32(r[rodzaj == 3 ? "pid_towaru_w" : "pid_towaru"]), ile, 1, false, -1)) continue;
                if (poz.Columns.Contains("cena_zak") && r["cena_zak"] != DBNull.Value)
                    DTG.Rows[DTG.Rows.Count - 1]["cena_zak"] = r["cena_zak"];
                if (rodzaj == 3)
                    addRowPid(Convert.ToInt32(r["pid_towaru_p"]), ile, 2, false, DTG.Rows.Count - 1);
            }
            // Restores the trailing empty input row after the loaded positions.
            DodajPustyWiersz();
            FillSum();
        }

        /// <summary>
        /// Lista zapisanych dokumentów rodzaju (numer, data, magazyn; pid dokumentu w kolumnie pid)
        /// </summary>
        public static string ListaDokumentow(int rodzaj)
        {
            string tabela = Tabele[rodzaj];
            // Returns SQL text, newest first. Its pid column holds the key that the edit
            // constructor takes as pid_dok.
            return "SELECT d.nr_dok AS Numer, d.data_utw AS Data, m.nazwa AS Magazyn, d." + (rodzaj == 6 ? "pid" : "pid_" + tabela) + " AS pid FROM " + tabela
                + " d LEFT JOIN magazyn m ON m.id = d." + (rodzaj == 3 ? "pid_mag_zrod" : "pid_mag") + " ORDER BY d.data_utw DESC";
        }

        /// <summary>
        /// Numer dokumentu znak/nr/rok, nr - kolejny w roku w tablicy dokumentów
        /// </summary>
        public string GenerateFakturNoByYear(DateTime data, string znak, string tabela)
        {
            int ile = Faktura.IleDokumentow("SELECT COUNT(*) FROM " + tabela + " WHERE DATEPART(year, data_utw) = @rok", data.Year, 0, 0);
            // The number is the count of this year's documents plus one. For example, 41 receipts
            // so far give P/42/ followed by the year.
            return znak + "/" + (ile + 1) + "/" + data.Year;
        }

        /// <summary>
        /// Numer dokumentu znak/nr/miesiąc/rok, nr - kolejny w miesiącu w tablicy dokumentów
        /// </summary>
        public string GenerateFakturNoByMonth(DateTime data, string znak, string tabela)
        {
            int ile = Faktura.IleDokumentow("SELECT COUNT(*) FROM " + tabela + " WHERE DATEPART(year, data_utw) = @rok AND DATEPART(month, data_utw) = @miesiac", data.Year, data.Month, 0);
            // The month has no leading zero, so 6 transfers already in month 3 give MM/7/3/
            // followed by the year.
            return znak + "/" + (ile + 1) + "/" + data.Month + "/" + data.Year;
        }

        /// <summary>
        /// Zmiana stanu magazynowego po zapisie pozycji (odwrotność usunStanDok)
        /// </summary>
        private void modyfikujStan(int pid, int pid2, string ilosc)
        {
            // ilosc is passed on as text; pid2 is the target product and is used only for
            // transfers.
            switch (rodzaj)
            {
                case 1:
                    // An opening balance sets the stock rather than adding to it.
                    if (checkBox1.Checked) mag_obsluga.UstawStan(id_mag, pid, ilosc);
                    break;
                case 2:
                    mag_obsluga.DodajDoStanu(id_mag, pid, ilosc);
                    break;
                case 3:
                    if (checkBox1.Checked)
                    {
                        mag_obsluga.OdejOdStanu(id_mag, pid, ilosc);
                        mag_obsluga.DodajDoStanu(id_mag_doc, pid2, ilosc);
                    }
                    break;
                case 4:
                case 6:
                case 7:
                    mag_obsluga.OdejOdStanu(id_mag, pid, ilosc);
                    break;
            }
        }

        private bool zapisywanie()
        {
            // dokument bez magazynu lub bez pozycji nie jest zapisywany
            if (id_mag == -1 || (rodzaj == 3 && id_mag_doc == -1))
            {
                MessageBox.Show(id_mag == -1 ? "Musisz wybrać magazyn." : "Musisz wybrać magazyn docelowy.", Properties.Resources.Title);
                return false;
            }
            // The grid keeps a trailing empty input row, so fewer than two rows means no product
            // was entered.
            if (dataGridView1.RowCount < 2)
            {
                MessageBox.Show("Musisz najpierw wybrać towar.", Properties.Resources.Title);
                return false;
            }
            bool ok = edycja ? edycjaDokumentu(rodzaj, pid_dokumentu) : zapisDokumentu(rodzaj);
            // Purchase VAT is saved only after the document itself was saved.
            if (ok) ZapisVatZakupu();
            return ok;
        }

        // zapisz dokument i zamknij
        private void button3_Click(object sender, EventArgs e)
        {
            if (zapisywanie())
            {
                clickEndButt = true;
                // baza serwera terminali mogła być już zamknięta (UpdateArticle przy zmianie stanów)
                if (Doc != null && MainForm.SerTerm.ZnajdzDokument(pidDok))
                    Doc.Usun();
                Close();
            }
        }

        // wybór magazynu źródłowego
        private void button5_Click(object sender, EventArgs e)
        {
            docelowy = false;
            Magazyn mag = new Magazyn(this);
            mag.ShowDialog();
            // The magazyn field is read only after the modal dialog closes, so whatever the dialog
            // left there is what gets shown.
            mag_textBox.Text = magazyn;
        }

        private bool czyWierszJestPusty(DataRow dr)
        {
            // Convert.ToString turns DBNull into an empty string, so a freshly added row counts as
            // empty. A row with a name but no PLU or EAN counts as empty too.
            return Convert.ToString(dr["ean"]).Trim() == String.Empty && Convert.ToString(dr["plu"]).Trim() == String.Empty;
        }

        /// <summary>
        /// Dodaje pusty wiersz na końcu, jeżeli ostatni nie jest pusty
        /// </summary>
        private void DodajPustyWiersz()
        {
            // However often it is called, it keeps at most one trailing empty row.
            if (DTG.Rows.Count == 0 || !czyWierszJestPusty(DTG.Rows[DTG.Rows.Count - 1]))
                DTG.Rows.Add();
        }

        /// <summary>
        /// W przesunięciu siatka magazynu docelowego ma tyle wierszy co siatka dokumentu
        /// </summary>
        private void NewRowAdded(int index)
        {
            if (rodzaj != 3) return;
            // Pads up to the index rather than adding a single row, so the target grid catches up
            // even if it fell behind.
            while (dataGridView2.RowCount <= index)
                dataGridView2.Rows.Add();
        }
    }
}
