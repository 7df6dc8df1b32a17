/*
 * Dialog that creates a new article base, either empty or seeded from chosen products of an
 * existing base. Loading fills the combo with an empty-base entry followed by every base. Choosing
 * a base refills the grid with its non-deleted products, each marked for copying according to the
 * select-all box, and buttonUstaw opens NewBazaUstaw on this form. Saving turns the marked rows
 * into a DataTable, checked against the register limits, and passes it to
 * Tools.CreateNewArticleDB.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Nowa baza towarowa: pusta albo z zaznaczonych towarów innej bazy, z możliwością przesunięcia
    /// ich PLU (NewBazaUstaw). Limity kasy (PLU, grupy, długość nazwy) podaje zakładka kasy.
    /// m_pid to pid utworzonej bazy, -1 gdy nie utworzono.
    /// </summary>
    public class NewBaza : Form
    {
        public int m_pid = -1;
        /// <summary>
        /// Holds the pid of the base chosen in comboBazy, or -1 for the empty-base entry. It
        /// decides whether saving builds a product table.
        /// </summary>
        public int PIDBazy = -1;
        /// <summary>
        /// A value of 0 or less switches off the PLU range check on save.
        /// </summary>
        public int m_maxPLU;
        public bool ust_wszystkie = true;
        public bool ust_dol = true;
        public int ust_ile = 0;
        public DataGridView dataGridView1;

        /// <summary>
        /// Passed to CreateNewArticleDB as a flag, true when it is above 0.
        /// </summary>
        private int m_maxGrupy;
        /// <summary>
        /// Names longer than this are cut on save; 0, as left by the parameterless constructor,
        /// means no limit.
        /// </summary>
        private int m_maxNazwa;
        private MyTextBox tbNazwa;
        private ComboBox comboBazy;
        private Button buttonUstaw, buttonZapisz, buttonAnuluj;
        private CheckBox cbWszystkie;

        // bez kasy zakres PLU największej kasy (500000), inaczej NewBazaUstaw nie przesunie PLU w dół
        public NewBaza()
        {
            InitializeComponent();
            m_maxPLU = 500000;
        }

        /// <summary>
        /// nazwaKasy only seeds the default base name; limits of 0 switch off the matching checks
        /// on save.
        /// </summary>
        public NewBaza(int maxPLU, int maxGrupy, int maxNazwa, string nazwaKasy, bool dupl)
        {
            InitializeComponent();
            m_maxPLU = maxPLU;
            m_maxGrupy = maxGrupy;
            m_maxNazwa = maxNazwa;
            tbNazwa.Text = "Baza " + nazwaKasy;
        }

        private void NewBaza_Load(object sender, EventArgs e)
        {
            DataTable dt = new DB().GetDTFromDB("select pid, nazwa from bazy order by nazwa");
            comboBazy.Items.Add(new AddValue("(pusta baza)", -1));
            foreach (DataRow dr in dt.Rows) comboBazy.Items.Add(new AddValue(dr["nazwa"].ToString(), (int)dr["pid"]));
            // Setting the index raises SelectedIndexChanged, which empties the grid and disables
            // buttonUstaw and cbWszystkie for the empty base.
            comboBazy.SelectedIndex = 0;
        }

        private void comboBazy_SelectedIndexChanged(object sender, EventArgs e)
        {
            PIDBazy = (int)((AddValue)comboBazy.SelectedItem).Value;
            dataGridView1.Rows.Clear();
            buttonUstaw.Enabled = cbWszystkie.Enabled = PIDBazy != -1;
            if (PIDBazy == -1) return;
            // The left join keeps products without a group; their grupa and id_grupy cells hold
            // DBNull.
            DataTable dt = new DB().GetDTFromDB("select produkty.plu, produkty.nazwa, grupy.grupa, produkty.pid, produkty.id_grupy from produkty"
                + " left join grupy on produkty.pid_grupy = grupy.pid where produkty.skasowany='false' and produkty.pid_bazy=" + PIDBazy + " order by produkty.plu");
            foreach (DataRow dr in dt.Rows)
                dataGridView1.Rows.Add(cbWszystkie.Checked ? "1" : "0", dr["plu"], dr["plu"], dr["nazwa"], dr["grupa"], dr["pid"], dr["id_grupy"]);
        }

        private void cbWszystkie_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in dataGridView1.Rows) r.Cells["prod"].Value = cbWszystkie.Checked ? "1" : "0";
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The grid is ReadOnly, so the check box column does not toggle by itself; clicks on
            // it are toggled here between "1" and "0".
            if (e.RowIndex < 0 || dataGridView1.Columns[e.ColumnIndex].Name != "prod") return;
            DataGridViewCell c = dataGridView1["prod", e.RowIndex];
            c.Value = c.Value.ToString() == "1" ? "0" : "1";
        }

        private void buttonUstaw_Click(object sender, EventArgs e)
        {
            new NewBazaUstaw(this).ShowDialog();
        }

        private void buttonZapisz_Click(object sender, EventArgs e)
        {
            if (tbNazwa.Text.Trim() == "")
            {
                MessageBox.Show("Pole nazwa bazy nie może być puste", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DataTable DT = null;
            if (PIDBazy != -1)
            {
                DT = new DataTable();
                DT.Columns.Add("pid", typeof(int));
                DT.Columns.Add("plu", typeof(int));
                DT.Columns.Add("n_towaru", typeof(string));
                DT.Columns.Add("id_gr", typeof(int));
                DT.Columns.Add("n_grupy", typeof(string));
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    if (r.Cells["prod"].Value.ToString() != "1") continue;
                    int plu;
                    // An empty or non-numeric new PLU falls back to the original one.
                    if (!int.TryParse(Convert.ToString(r.Cells["nowePlu"].Value), out plu)) plu = Convert.ToInt32(r.Cells["plu"].Value);
                    // Any one PLU over the limit stops the whole save. For example, 600000 fails
                    // against the 500000 used without a register.
                    if (m_maxPLU > 0 && plu > m_maxPLU)
                    {
                        MessageBox.Show("PLU " + plu + " przekracza zakres kasy (" + m_maxPLU + ").", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    string nazwa = r.Cells["nazwa"].Value.ToString();
                    // Example: with m_maxNazwa 18, a 25-character name keeps its first 18
                    // characters.
                    if (m_maxNazwa > 0 && nazwa.Length > m_maxNazwa) nazwa = nazwa.Substring(0, m_maxNazwa);
                    object gr = r.Cells["id_grupy"].Value;
                    // Products with no group get id_gr -1.
                    DT.Rows.Add(r.Cells["pid"].Value, plu, nazwa, gr == null || gr == DBNull.Value ? -1 : Convert.ToInt32(gr), Convert.ToString(r.Cells["grupa"].Value));
                }
                if (DT.Rows.Count == 0)
                {
                    MessageBox.Show("Nie wybrano żadnych produktów.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // DT stays null when the empty base is chosen, which asks for a base with no products.
            Cursor = Cursors.WaitCursor;
            m_pid = new Tools().CreateNewArticleDB(DT, tbNazwa.Text.Trim(), m_maxGrupy > 0, false, -1);
            Cursor = Cursors.Default;
            // On -1 the dialog stays open, so the user can retry or cancel.
            if (m_pid == -1) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.tbNazwa = new MyTextBox();
            this.comboBazy = new ComboBox();
            this.cbWszystkie = new CheckBox();
            this.buttonUstaw = new Button();
            this.buttonZapisz = new Button();
            this.buttonAnuluj = new Button();
            Label label1 = new Label();
            Label label2 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1, tbNazwa
            // 
            label1.Location = new Point(10, 13);
            label1.Size = new Size(120, 15);
            label1.Text = "Nazwa nowej bazy:";
            this.tbNazwa.Location = new Point(135, 10);
            this.tbNazwa.Size = new Size(250, 20);
            // 
            // label2, comboBazy
            // 
            label2.Location = new Point(10, 41);
            label2.Size = new Size(120, 15);
            label2.Text = "Towary z bazy:";
            this.comboBazy.DisplayMember = "Display";
            this.comboBazy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBazy.Location = new Point(135, 38);
            this.comboBazy.Size = new Size(250, 21);
            this.comboBazy.SelectedIndexChanged += new EventHandler(this.comboBazy_SelectedIndexChanged);
            // 
            // cbWszystkie
            // 
            this.cbWszystkie.Location = new Point(400, 38);
            this.cbWszystkie.Size = new Size(150, 20);
            this.cbWszystkie.Text = "Zaznacz wszystkie";
            this.cbWszystkie.CheckedChanged += new EventHandler(this.cbWszystkie_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Location = new Point(10, 68);
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new Size(560, 320);
            DataGridViewCheckBoxColumn prod = new DataGridViewCheckBoxColumn();
            prod.Name = "prod";
            prod.HeaderText = "Kopiuj";
            prod.TrueValue = "1";
            prod.FalseValue = "0";
            prod.Width = 50;
            this.dataGridView1.Columns.Add(prod);
            this.dataGridView1.Columns.Add("plu", "PLU");
            this.dataGridView1.Columns.Add("nowePlu", "Nowe PLU");
            this.dataGridView1.Columns.Add("nazwa", "Nazwa");
            this.dataGridView1.Columns.Add("grupa", "Grupa");
            this.dataGridView1.Columns.Add("pid", "pid");
            this.dataGridView1.Columns.Add("id_grupy", "id_grupy");
            this.dataGridView1.Columns["nazwa"].Width = 220;
            this.dataGridView1.Columns["pid"].Visible = false;
            this.dataGridView1.Columns["id_grupy"].Visible = false;
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // buttony
            // 
            this.buttonUstaw.Location = new Point(10, 398);
            this.buttonUstaw.Size = new Size(120, 23);
            this.buttonUstaw.Text = "Przesuń PLU...";
            this.buttonUstaw.Click += new EventHandler(this.buttonUstaw_Click);
            this.buttonZapisz.Location = new Point(400, 398);
            this.buttonZapisz.Size = new Size(80, 23);
            this.buttonZapisz.Text = "Utwórz";
            this.buttonZapisz.Click += new EventHandler(this.buttonZapisz_Click);
            this.buttonAnuluj.DialogResult = DialogResult.Cancel;
            this.buttonAnuluj.Location = new Point(490, 398);
            this.buttonAnuluj.Size = new Size(80, 23);
            this.buttonAnuluj.Text = "Anuluj";
            // 
            // NewBaza
            // 
            this.CancelButton = this.buttonAnuluj;
            this.ClientSize = new Size(580, 432);
            this.Controls.Add(label1);
            this.Controls.Add(this.tbNazwa);
            this.Controls.Add(label2);
            this.Controls.Add(this.comboBazy);
            this.Controls.Add(this.cbWszystkie);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonUstaw);
            this.Controls.Add(this.buttonZapisz);
            this.Controls.Add(this.buttonAnuluj);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = MiniMag.Properties.Resources.valnolia;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewBaza";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Nowa baza towarowa";
            this.Load += new EventHandler(this.NewBaza_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
