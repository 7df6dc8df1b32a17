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
        public int id_mag = -1;
        public int id_mag_doc = -1;
        public string magazyn = "";
        public string magazyn_docelowy = "";
        int pid_k = -1;
        int pid_dokumentu = -1;
        public Dokumenty Doc;
        public bool saved;
        bool err;
        bool edycja;
        bool inte;
        bool isa;
        bool isCol;
        Color color;
        bool clickEndButt;
        public bool docelowy;
        public bool jeden_towar;
        public DataGridViewSelectedRowCollection dgTowary;
        int index_docelowego = -1;
        string nazwa_raportu = "";
        CrystalPrzyjecia cp;
        MagazynObsluga mag_obsluga = new MagazynObsluga();
        GridSuport amgr = new GridSuport();
        ArticleMgr ArtMgr;
        DB DB = new DB();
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
            txbtnControl.ButtonClick += delegate(object sender, EventArgs e) { dodajWybranyDoMM(index_docelowego); };
        }

        public NowePrzychodzace(int rodzaj)
            : this()
        {
            this.rodzaj = rodzaj;
            string znak = "";
            string tabela = "";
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
                if (MainForm.MForm.m_faktura_typ == 2)
                    nr_dok.Text = GenerateFakturNoByMonth(DateTime.Now, znak, tabela);
                else
                    nr_dok.Text = GenerateFakturNoByYear(DateTime.Now, znak, tabela);
            }

            bool ceny = rodzaj == 2 || rodzaj == 7;
            cena_zak.Visible = ceny;
            cena.Visible = ceny;
            marza.Visible = ceny;
            Vat.Visible = ceny;
            stan.Visible = rodzaj == 3 || rodzaj == 6 || rodzaj == 7;
            groupBoxKontrahent.Visible = ceny;
            label5.Visible = textBox2.Visible = rodzaj == 2 || rodzaj == 4 || rodzaj == 7;
            checkBox1.Visible = rodzaj == 1 || rodzaj == 3;
            labelRazem.Visible = textBoxRazem.Visible = rodzaj == 2;
            label4.Visible = textBox1.Visible = button6.Visible = rodzaj == 3;
            dataGridView2.Visible = buttonIlSt.Visible = rodzaj == 3;
            kopiujDoMagazynuDocelowegoToolStripMenuItem.Visible = rodzaj == 3;

            DodajPustyWiersz();
            NowePrzychodzace_Resize(null, null);
        }

        public NowePrzychodzace(int rodzaj, Dokumenty Doc)
            : this(rodzaj)
        {
            this.Doc = Doc;
        }

        /// <summary>
        /// Numer dokumentu znak/nr/rok, nr - kolejny w roku w tablicy dokumentów
        /// </summary>
        public string GenerateFakturNoByYear(DateTime data, string znak, string tabela)
        {
            int ile = Faktura.IleDokumentow("SELECT COUNT(*) FROM " + tabela + " WHERE DATEPART(year, data_utw) = @rok", data.Year, 0, 0);
            return znak + "/" + (ile + 1) + "/" + data.Year;
        }

        /// <summary>
        /// Numer dokumentu znak/nr/miesiąc/rok, nr - kolejny w miesiącu w tablicy dokumentów
        /// </summary>
        public string GenerateFakturNoByMonth(DateTime data, string znak, string tabela)
        {
            int ile = Faktura.IleDokumentow("SELECT COUNT(*) FROM " + tabela + " WHERE DATEPART(year, data_utw) = @rok AND DATEPART(month, data_utw) = @miesiac", data.Year, data.Month, 0);
            return znak + "/" + (ile + 1) + "/" + data.Month + "/" + data.Year;
        }

        /// <summary>
        /// Zmiana stanu magazynowego po zapisie pozycji (odwrotność usunStanDok)
        /// </summary>
        private void modyfikujStan(int pid, int pid2, string ilosc)
        {
            switch (rodzaj)
            {
                case 1:
                    if (checkBox1.Checked) mag_obsluga.DodajDoStanu(id_mag, pid, ilosc);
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
            bool ok = edycja ? edycjaDokumentu(rodzaj, pid_dokumentu) : zapisDokumentu(rodzaj);
            if (ok) ZapisVatZakupu();
            return ok;
        }

        // zapisz dokument i zamknij
        private void button3_Click(object sender, EventArgs e)
        {
            if (zapisywanie())
            {
                clickEndButt = true;
                if (Doc != null)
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
            mag_textBox.Text = magazyn;
        }

        private bool czyWierszJestPusty(DataRow dr)
        {
            return Convert.ToString(dr["ean"]).Trim() == String.Empty && Convert.ToString(dr["plu"]).Trim() == String.Empty;
        }

        /// <summary>
        /// Dodaje pusty wiersz na końcu, jeżeli ostatni nie jest pusty
        /// </summary>
        private void DodajPustyWiersz()
        {
            if (DTG.Rows.Count == 0 || !czyWierszJestPusty(DTG.Rows[DTG.Rows.Count - 1]))
                DTG.Rows.Add();
        }

        /// <summary>
        /// W przesunięciu siatka magazynu docelowego ma tyle wierszy co siatka dokumentu
        /// </summary>
        private void NewRowAdded(int index)
        {
            if (rodzaj != 3) return;
            while (dataGridView2.RowCount <= index)
                dataGridView2.Rows.Add();
        }
    }
}
