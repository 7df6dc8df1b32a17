/*
 * Lists the non-deleted products of one product base in a read-only grid and opens the Towar
 * dialog to add, edit or copy them. After each of these the list is reloaded and LastPID is
 * reselected. Delete goes through ArticleMgr. The context menu and the price button apply group,
 * unit, VAT, price or delete changes to all selected rows through Tools, and each change is
 * followed by a reload. Search and filter act on the text box through GridSuport.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Zakładka bazy towarowej: lista towarów bazy oraz dodawanie, poprawa, kopiowanie, usuwanie
    /// towarów (Towar, ArticleMgr); menu kontekstowe listy zmienia grupę, jednostkę, stawkę VAT i cenę
    /// zaznaczonych towarów (CenaZmiana) oraz usuwa je (Tools).
    /// </summary>
    public class TabArticle : TabPage
    {
        public GridSuport FTD;
        /// <summary>
        /// Pid to reselect after a reload; -1 leaves the position as the binding sets it.
        /// </summary>
        public int LastPID = -1;
        private int PIDBazy;

        // Kolumny widoczne; pozostałe kolumny produkty są potrzebne formularzowi Towar (FillForm).
        private const string Widoczne = "produkty.plu,produkty.nazwa,produkty.cena,produkty.ean,vat.symbol,grupy.grupa,produkty.cena_zak,produkty.opis";
        private const string Pozostale = "produkty.pid,produkty.pid_bazy,produkty.pid_grupy,produkty.pid_jm,produkty.pid_plu_zwiaz,produkty.pid_vat,"
            + "produkty.wpr_ceny,produkty.wyl_zrn,produkty.bl,produkty.data_zak,produkty.id_grupy,produkty.id_jm,produkty.id_vat,produkty.ilosc_jedn,"
            + "produkty.kontrola_marzy,produkty.mp,produkty.nr_wagi,produkty.op,produkty.operacja";

        private DataGridView dataGridView1;
        private Panel panel1;
        private Button buttonNew, buttonEdit, buttonCopy, buttonDelete, buttonCena, button6, button7;
        private MyTextBox textBox1;

        public TabArticle(int PIDBazy)
        {
            this.PIDBazy = PIDBazy;
            InitializeComponent();
            FTD = new GridSuport("produkty", dataGridView1);
            FTD.PIDBazy = PIDBazy;
            Init(false);
        }

        /// <summary>
        /// Wypełnia listę towarami bazy i ustawia się na towarze LastPID.
        /// </summary>
        public void Init(bool odswiez)
        {
            // Left joins keep products without a VAT rate or group in the list.
            string sql = "select " + Widoczne + "," + Pozostale + " from produkty"
                + " left join vat on produkty.pid_vat = vat.pid left join grupy on produkty.pid_grupy = grupy.pid"
                + " where produkty.skasowany='false' and produkty.pid_bazy=" + PIDBazy + " order by produkty.plu";
            FTD.FF.FillGridDB(sql, Widoczne, "produkty");
            for (int i = Widoczne.Split(',').Length; i < dataGridView1.Columns.Count; i++)
                dataGridView1.Columns[i].Visible = false;
            // A pid that is not in the list gives -1, and the position is left as bound.
            int poz = LastPID < 0 ? -1 : FTD.BS.Find("pid", LastPID);
            if (poz >= 0) FTD.BS.Position = poz;
        }

        private void Otworz(Towary.Operation O)
        {
            // Edit and copy need a current row; a new product does not.
            if (O != Towary.Operation.New && FTD.BS.Current == null) return;
            Towar T = new Towar(FTD, O, PIDBazy, this);
            T.ShowDialog();
            // Reloads whether or not the dialog saved.
            Init(true);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            int poz = FTD.BS.Position;
            if (!new ArticleMgr(FTD, Towary.Operation.Modify, PIDBazy).DeleteRecord(this)) return;
            LastPID = -1;
            Init(true);
            // Moves to the row before the deleted one, e.g. 5 gives 4, and 0 stays 0.
            if (FTD.BS.Count > 0) FTD.BS.Position = Math.Max(0, poz - 1);
        }

        private ArrayList Zaznaczone()
        {
            ArrayList AL = new ArrayList();
            // Pids of the selected rows, in selection order.
            foreach (DataGridViewRow r in dataGridView1.SelectedRows) AL.Add(((DataRowView)r.DataBoundItem).Row["pid"]);
            return AL;
        }

        /// <summary>
        /// Zmiana ceny zaznaczonych towarów o procent, o kwotę lub na podaną wartość.
        /// </summary>
        private void buttonCena_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0) return;
            DataRow dr0 = ((DataRowView)dataGridView1.SelectedRows[0].DataBoundItem).Row;
            // The dialog gets the number of selected rows and the first selected row's price and
            // pid.
            CenaZmiana cz = new CenaZmiana(dataGridView1.SelectedRows.Count, Convert.ToDecimal(dr0["cena"]), (int)dr0["pid"]);
            if (cz.ShowDialog() != DialogResult.OK) return;
            if (cz.procentowo) new Tools().ChangePrice(Zaznaczone(), cz.procent);
            else new Tools().ChangePriceValue(Zaznaczone(), cz.kwota, cz.wartosciowo);
            // That first row is reselected after the reload.
            LastPID = (int)dr0["pid"];
            Init(true);
        }

        // Zmiana grupy, jednostki lub stawki VAT zaznaczonych towarów na pozycję wybraną ze słownika bazy
        private void Zmien(string tabela)
        {
            ArrayList AL = Zaznaczone();
            MyTextBox wynik = new MyTextBox();
            // The dialog writes the chosen pid into wynik; empty text means nothing was chosen,
            // and nothing changes.
            new Units(tabela, null, wynik, PIDBazy).ShowDialog();
            if (wynik.Text == "") return;
            int pid = Convert.ToInt32(wynik.Text);
            if (tabela == "grupy") new Tools().ChangeGroup(AL, pid);
            if (tabela == "jm") new Tools().ChangeJM(AL, pid);
            if (tabela == "vat") new Tools().ChangeVAT(AL, pid);
            Init(true);
        }

        // Szukanie w bieżącej kolumnie (nazwa także w opisie).
        private void button6_Click(object sender, EventArgs e)
        {
            // The second argument is true only when the current column is nazwa.
            if (!FTD.FindRecord(textBox1.Text, dataGridView1.Columns[dataGridView1.CurrentCellAddress.X].DataPropertyName == "nazwa"))
                MessageBox.Show("Nie znaleziono: " + textBox1.Text.Trim(), Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void button7_Click(object sender, EventArgs e)
        {
            FTD.FiltrRecords(textBox1.Text);
        }

        /// <summary>
        /// Adds a button to the bottom panel at the given x; callers step x by 90 for 85-wide
        /// buttons.
        /// </summary>
        private Button Przycisk(string tekst, int x, EventHandler klik)
        {
            Button b = new Button();
            b.Text = tekst;
            b.Location = new Point(x, 12);
            b.Size = new Size(85, 23);
            b.UseVisualStyleBackColor = true;
            b.Click += klik;
            panel1.Controls.Add(b);
            return b;
        }

        /// <summary>
        /// The grid is read-only with full-row selection, so the context-menu actions work on
        /// SelectedRows. A double click on a data row, not on the header, opens editing.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.panel1 = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ContextMenuStrip = new ContextMenuStrip();
            this.dataGridView1.ContextMenuStrip.Items.Add("Zmień grupę...", null, delegate(object s, EventArgs e) { Zmien("grupy"); });
            this.dataGridView1.ContextMenuStrip.Items.Add("Zmień jednostkę miary...", null, delegate(object s, EventArgs e) { Zmien("jm"); });
            this.dataGridView1.ContextMenuStrip.Items.Add("Zmień stawkę VAT...", null, delegate(object s, EventArgs e) { Zmien("vat"); });
            this.dataGridView1.ContextMenuStrip.Items.Add("Zmień cenę...", null, new EventHandler(this.buttonCena_Click));
            this.dataGridView1.ContextMenuStrip.Items.Add("Usuń zaznaczone", null, delegate(object s, EventArgs e) { new Tools().DeleteArticle(Zaznaczone()); Init(true); });
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(delegate(object s, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) Otworz(Towary.Operation.Modify); });
            // 
            // panel1
            // 
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Size = new Size(800, 48);
            this.buttonNew = Przycisk("Dodaj", 10, delegate(object s, EventArgs e) { Otworz(Towary.Operation.New); });
            this.buttonEdit = Przycisk("Edytuj", 100, delegate(object s, EventArgs e) { Otworz(Towary.Operation.Modify); });
            this.buttonCopy = Przycisk("Kopiuj", 190, delegate(object s, EventArgs e) { Otworz(Towary.Operation.Copy); });
            this.buttonDelete = Przycisk("Usuń", 280, new EventHandler(this.buttonDelete_Click));
            this.buttonCena = Przycisk("Zmiana ceny", 370, new EventHandler(this.buttonCena_Click));
            this.textBox1 = new MyTextBox();
            this.textBox1.Location = new Point(480, 14);
            this.textBox1.Size = new Size(150, 20);
            this.panel1.Controls.Add(this.textBox1);
            this.button6 = Przycisk("Szukaj", 640, new EventHandler(this.button6_Click));
            this.button7 = Przycisk("Filtruj", 730, new EventHandler(this.button7_Click));
            // 
            // TabArticle
            // 
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Padding = new Padding(10);
            this.Text = "Baza towarowa";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
