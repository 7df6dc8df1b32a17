/*
 * Shows the non-deleted products stocked in one warehouse and lets the user pick rows. On Wybierz
 * or a double-click, the current row's pid goes to LastPID. When a document was given, the
 * selected rows are handed to its dgTowary before the form closes with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Towary magazynu (ze stanem) - wybór towarów do dokumentu magazynowego: zaznaczone wiersze trafiają
    /// do NowePrzychodzace.dgTowary (jeden, gdy dokument prosi o jeden_towar), pid bieżącego do LastPID.
    /// </summary>
    public class MagTowary : Form
    {
        public int id_magazynu;
        /// <summary>
        /// Stays -1 when the form is cancelled or closed without a selection.
        /// </summary>
        public int LastPID = -1;
        int rodzaj;
        string magazyn;
        NowePrzychodzace dokument;

        private DataGridView dataGridView1;
        private Button buttonWybierz;
        private Button buttonAnuluj;

        /// <summary>
        /// Without a document, rodzaj is 0 and selecting several rows stays allowed.
        /// </summary>
        public MagTowary(int idMag, string magazyn)
            : this(0, idMag, magazyn, null)
        {
        }

        public MagTowary(int rodzaj, int idMag, string magazyn, NowePrzychodzace dokument)
        {
            InitializeComponent();
            this.rodzaj = rodzaj;
            this.id_magazynu = idMag;
            this.magazyn = magazyn;
            this.dokument = dokument;
            this.Text = "Towary magazynu: " + magazyn;
            dataGridView1.MultiSelect = dokument == null || !dokument.jeden_towar;
            dataGridView1.DataSource = TowaryMagazynu(idMag);
        }

        /// <summary>
        /// Nieskasowane towary magazynu ze stanem: plu, ean, nazwa, jm, stan, cena, pid
        /// </summary>
        internal static DataTable TowaryMagazynu(int idMag)
        {
            // Only products with a magazyn_produkty row for this warehouse appear; the left join
            // keeps products without a unit, whose jm is then empty. MagTowary_Load relies on this
            // column order.
            return Faktura.Tabela("SELECT produkty.plu AS plu, produkty.ean AS ean, produkty.nazwa AS nazwa, jm.jm AS jm, "
                + "magazyn_produkty.ilosc AS stan, produkty.cena AS cena, produkty.pid AS pid FROM produkty INNER JOIN magazyn_produkty ON produkty.pid = magazyn_produkty.pid_towaru "
                + "LEFT JOIN jm ON produkty.pid_jm = jm.pid WHERE magazyn_produkty.id_mag = @p0 AND produkty.skasowany = 0 ORDER BY produkty.plu", idMag);
        }

        private void MagTowary_Load(object sender, EventArgs e)
        {
            string[] naglowki = { "PLU", "Kod kreskowy", "Nazwa", "J.m.", "Stan", "Cena" };
            // Headers are set by position to match the first six SELECT columns; pid, the seventh,
            // is hidden.
            for (int i = 0; i < naglowki.Length; i++)
                dataGridView1.Columns[i].HeaderText = naglowki[i];
            dataGridView1.Columns["pid"].Visible = false;
        }

        private void buttonWybierz_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count < 1) return;
            // LastPID comes from the row with focus, while the document receives every selected
            // row.
            LastPID = Convert.ToInt32(((DataRowView)dataGridView1.CurrentRow.DataBoundItem).Row["pid"]);
            if (dokument != null) dokument.dgTowary = dataGridView1.SelectedRows;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.buttonWybierz = new Button();
            this.buttonAnuluj = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.Location = new System.Drawing.Point(12, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(560, 380);
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.CellDoubleClick += delegate(object s, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) buttonWybierz_Click(s, e); };
            this.buttonWybierz.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonWybierz.Location = new System.Drawing.Point(416, 404);
            this.buttonWybierz.Name = "buttonWybierz";
            this.buttonWybierz.Size = new System.Drawing.Size(75, 23);
            this.buttonWybierz.Text = "Wybierz";
            this.buttonWybierz.Click += new EventHandler(this.buttonWybierz_Click);
            this.buttonAnuluj.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonAnuluj.DialogResult = DialogResult.Cancel;
            this.buttonAnuluj.Location = new System.Drawing.Point(497, 404);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new System.Drawing.Size(75, 23);
            this.buttonAnuluj.Text = "Anuluj";
            this.ClientSize = new System.Drawing.Size(584, 439);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonWybierz);
            this.Controls.Add(this.buttonAnuluj);
            this.CancelButton = this.buttonAnuluj;
            this.Name = "MagTowary";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.MagTowary_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
