/*
 * Lets the user pick a product base, type how many labels each product needs, and preview and
 * print the labels. The constructor hooks print.Renderuj to the print document and resets print's
 * static counters before every print run. Selecting a base loads its products into the grid
 * through cbBaza_SelectedIndexChanged. btDrukuj_Click copies the rows with a positive count into
 * towaryDoDruku, sets the label size and per-page count on print's static fields, then opens the
 * preview.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace metki
{
    /// <summary>
    /// Moduł etykiet: towary wybranej bazy towarowej (DB.GetConnection) z liczbą etykiet każdego towaru (ile),
    /// rozmiar etykiety, papier (zwykły z liniami cięcia albo arkusz samoprzylepny) i pola na etykiecie.
    /// Arkusz A4 rysuje print.Renderuj w podglądzie wydruku, z którego idzie on na drukarkę.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>[0] nazwa, [1] kod, [2] cena, [3] plu, [4] vat, ilosc_jedn, cena_zak, ile.</summary>
        public DataTable towaryDoDruku;
        /// <summary>
        /// Products of the selected base plus the editable ile column, bound to the grid; null
        /// until a base has loaded.
        /// </summary>
        private DataTable towary;

        public System.Windows.Forms.RadioButton rbZwykly;
        public System.Windows.Forms.RadioButton rbAvery;
        public System.Windows.Forms.CheckBox cbCena;
        public System.Windows.Forms.CheckBox cbKodKreskowy;
        public System.Windows.Forms.CheckBox cbEanPlu;
        public System.Windows.Forms.CheckBox cbPLU;
        public System.Windows.Forms.CheckBox cbVat;
        public System.Windows.Forms.CheckBox cbCenaKg;
        public System.Windows.Forms.CheckBox cbCenaZak;
        private System.Windows.Forms.Label lbBaza;
        private System.Windows.Forms.ComboBox cbBaza;
        private System.Windows.Forms.DataGridView dgvTowary;
        private System.Windows.Forms.GroupBox gbPapier;
        private System.Windows.Forms.GroupBox gbPola;
        private System.Windows.Forms.Label lbSzerokosc;
        private System.Windows.Forms.NumericUpDown nudSzerokosc;
        private System.Windows.Forms.Label lbWysokosc;
        private System.Windows.Forms.NumericUpDown nudWysokosc;
        private System.Windows.Forms.Button btDrukuj;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;

        public Form1()
        {
            InitializeComponent();
            printDocument1.PrintPage += new PrintPageEventHandler(new print(this).Renderuj);
            // Każde drukowanie (podgląd, wydruk z podglądu) zaczyna od pierwszego towaru
            printDocument1.BeginPrint += delegate { print.page_num = print.lastINDEX = print.ileJuzWydrukowano = 0; };
            cbBaza.DisplayMember = "nazwa";
            cbBaza.ValueMember = "pid";
            // DisplayMember and ValueMember are set first, so SelectedValue is the pid when the
            // list binds.
            cbBaza.DataSource = Wczytaj(new SqlCeCommand("select pid, nazwa from bazy order by nazwa"));
        }

        /// <summary>
        /// Each call uses its own connection from DB.GetConnection, which is disposed once Fill has
        /// finished.
        /// </summary>
        private static DataTable Wczytaj(SqlCeCommand cmd)
        {
            DataTable dt = new DataTable();
            using (SqlCeConnection con = DB.GetConnection())
            {
                cmd.Connection = con;
                new SqlCeDataAdapter(cmd).Fill(dt);
            }
            return dt;
        }

        private void cbBaza_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips loading whenever SelectedValue is not a boxed int, such as null when nothing
            // is selected.
            if (!(cbBaza.SelectedValue is int)) return;
            SqlCeCommand cmd = new SqlCeCommand("select produkty.nazwa, produkty.ean, produkty.cena, produkty.plu, coalesce(vat.vat, 0) as vat, "
                + "produkty.ilosc_jedn, produkty.cena_zak from produkty left join vat on produkty.pid_vat = vat.pid "
                + "where produkty.pid_bazy = @pid and produkty.skasowany = 'false' order by produkty.nazwa");
            cmd.Parameters.AddWithValue("@pid", (int)cbBaza.SelectedValue);
            towary = Wczytaj(cmd);
            // DefaultValue is set only after Add, so rows that already exist get DBNull; the loop
            // below sets them to 0.
            towary.Columns.Add("ile", typeof(int)).DefaultValue = 0;
            foreach (DataRow r in towary.Rows)
                r["ile"] = 0;
            dgvTowary.DataSource = towary;
            foreach (DataGridViewColumn c in dgvTowary.Columns)
                c.ReadOnly = c.Name != "ile";
        }

        private void btDrukuj_Click(object sender, EventArgs e)
        {
            if (towary == null) return;
            // Commits a count still being typed in a cell, so it is counted.
            dgvTowary.EndEdit();
            // Clone copies only the schema, and ImportRow copies rows, so the PLU swap below
            // leaves the grid's data unchanged.
            towaryDoDruku = towary.Clone();
            foreach (DataRow r in towary.Rows)
                if (r["ile"] != DBNull.Value && (int)r["ile"] > 0)
                    towaryDoDruku.ImportRow(r);
            if (towaryDoDruku.Rows.Count == 0)
            {
                MessageBox.Show("Wpisz liczbę etykiet (ile) przy towarach do druku.", "Etykiety");
                return;
            }
            // Kod kreskowy z PLU (CODE128) zamiast EAN-13
            if (cbEanPlu.Checked)
                foreach (DataRow r in towaryDoDruku.Rows)
                    r[1] = r["plu"].ToString();
            print.szer_metki = (float)nudSzerokosc.Value;
            print.wys_metki = (float)nudWysokosc.Value;
            // With the default 48.5 × 25.4 mm label: 210 / 50.9 = 4.1 → 4 columns, 287 / 25.4 =
            // 11.3 → 11 rows, so 44 labels per page.
            print.per_page = (int)(210 / (print.szer_metki + 2.4f)) * (int)(287 / print.wys_metki);
            printPreviewDialog1.ShowDialog(this);
        }

        /// <summary>
        /// Lays out the form: the grid stretches with the window and the options stay at the right.
        /// Width is allowed from 20 to 200 mm and height from 10 to 280 mm, each with one decimal
        /// place.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbBaza = new System.Windows.Forms.Label();
            this.cbBaza = new System.Windows.Forms.ComboBox();
            this.dgvTowary = new System.Windows.Forms.DataGridView();
            this.gbPapier = new System.Windows.Forms.GroupBox();
            this.rbZwykly = new System.Windows.Forms.RadioButton();
            this.rbAvery = new System.Windows.Forms.RadioButton();
            this.gbPola = new System.Windows.Forms.GroupBox();
            this.cbCena = new System.Windows.Forms.CheckBox();
            this.cbKodKreskowy = new System.Windows.Forms.CheckBox();
            this.cbEanPlu = new System.Windows.Forms.CheckBox();
            this.cbPLU = new System.Windows.Forms.CheckBox();
            this.cbVat = new System.Windows.Forms.CheckBox();
            this.cbCenaKg = new System.Windows.Forms.CheckBox();
            this.cbCenaZak = new System.Windows.Forms.CheckBox();
            this.lbSzerokosc = new System.Windows.Forms.Label();
            this.nudSzerokosc = new System.Windows.Forms.NumericUpDown();
            this.lbWysokosc = new System.Windows.Forms.Label();
            this.nudWysokosc = new System.Windows.Forms.NumericUpDown();
            this.btDrukuj = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTowary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSzerokosc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWysokosc)).BeginInit();
            this.gbPapier.SuspendLayout();
            this.gbPola.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbBaza
            // 
            this.lbBaza.AutoSize = true;
            this.lbBaza.Location = new System.Drawing.Point(12, 15);
            this.lbBaza.Name = "lbBaza";
            this.lbBaza.Text = "Baza towarowa:";
            // 
            // cbBaza
            // 
            this.cbBaza.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaza.Location = new System.Drawing.Point(110, 12);
            this.cbBaza.Name = "cbBaza";
            this.cbBaza.Size = new System.Drawing.Size(250, 21);
            this.cbBaza.TabIndex = 0;
            this.cbBaza.SelectedIndexChanged += new System.EventHandler(this.cbBaza_SelectedIndexChanged);
            // 
            // dgvTowary
            // 
            this.dgvTowary.AllowUserToAddRows = false;
            this.dgvTowary.AllowUserToDeleteRows = false;
            this.dgvTowary.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvTowary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTowary.Location = new System.Drawing.Point(12, 42);
            this.dgvTowary.Name = "dgvTowary";
            this.dgvTowary.Size = new System.Drawing.Size(520, 400);
            this.dgvTowary.TabIndex = 1;
            // 
            // gbPapier
            // 
            this.gbPapier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPapier.Controls.Add(this.rbZwykly);
            this.gbPapier.Controls.Add(this.rbAvery);
            this.gbPapier.Location = new System.Drawing.Point(545, 12);
            this.gbPapier.Name = "gbPapier";
            this.gbPapier.Size = new System.Drawing.Size(220, 70);
            this.gbPapier.Text = "Papier A4";
            // 
            // rbZwykly
            // 
            this.rbZwykly.AutoSize = true;
            this.rbZwykly.Checked = true;
            this.rbZwykly.Location = new System.Drawing.Point(10, 20);
            this.rbZwykly.Name = "rbZwykly";
            this.rbZwykly.Text = "Zwykły (linie cięcia)";
            // 
            // rbAvery
            // 
            this.rbAvery.AutoSize = true;
            this.rbAvery.Location = new System.Drawing.Point(10, 43);
            this.rbAvery.Name = "rbAvery";
            this.rbAvery.Text = "Arkusz samoprzylepny";
            // 
            // gbPola
            // 
            this.gbPola.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPola.Controls.Add(this.cbCena);
            this.gbPola.Controls.Add(this.cbKodKreskowy);
            this.gbPola.Controls.Add(this.cbEanPlu);
            this.gbPola.Controls.Add(this.cbPLU);
            this.gbPola.Controls.Add(this.cbVat);
            this.gbPola.Controls.Add(this.cbCenaKg);
            this.gbPola.Controls.Add(this.cbCenaZak);
            this.gbPola.Location = new System.Drawing.Point(545, 90);
            this.gbPola.Name = "gbPola";
            this.gbPola.Size = new System.Drawing.Size(220, 185);
            this.gbPola.Text = "Na etykiecie";
            // 
            // cbCena
            // 
            this.cbCena.AutoSize = true;
            this.cbCena.Checked = true;
            this.cbCena.Location = new System.Drawing.Point(10, 20);
            this.cbCena.Name = "cbCena";
            this.cbCena.Text = "Cena";
            // 
            // cbKodKreskowy
            // 
            this.cbKodKreskowy.AutoSize = true;
            this.cbKodKreskowy.Checked = true;
            this.cbKodKreskowy.Location = new System.Drawing.Point(10, 43);
            this.cbKodKreskowy.Name = "cbKodKreskowy";
            this.cbKodKreskowy.Text = "Kod kreskowy";
            // 
            // cbEanPlu
            // 
            this.cbEanPlu.AutoSize = true;
            this.cbEanPlu.Location = new System.Drawing.Point(10, 66);
            this.cbEanPlu.Name = "cbEanPlu";
            this.cbEanPlu.Text = "PLU jako kod kreskowy";
            // 
            // cbPLU
            // 
            this.cbPLU.AutoSize = true;
            this.cbPLU.Location = new System.Drawing.Point(10, 89);
            this.cbPLU.Name = "cbPLU";
            this.cbPLU.Text = "PLU";
            // 
            // cbVat
            // 
            this.cbVat.AutoSize = true;
            this.cbVat.Location = new System.Drawing.Point(10, 112);
            this.cbVat.Name = "cbVat";
            this.cbVat.Text = "VAT";
            // 
            // cbCenaKg
            // 
            this.cbCenaKg.AutoSize = true;
            this.cbCenaKg.Location = new System.Drawing.Point(10, 135);
            this.cbCenaKg.Name = "cbCenaKg";
            this.cbCenaKg.Text = "Cena za kg/l";
            // 
            // cbCenaZak
            // 
            this.cbCenaZak.AutoSize = true;
            this.cbCenaZak.Location = new System.Drawing.Point(10, 158);
            this.cbCenaZak.Name = "cbCenaZak";
            this.cbCenaZak.Text = "Cena zakupu (w groszach)";
            // 
            // lbSzerokosc
            // 
            this.lbSzerokosc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSzerokosc.AutoSize = true;
            this.lbSzerokosc.Location = new System.Drawing.Point(545, 290);
            this.lbSzerokosc.Name = "lbSzerokosc";
            this.lbSzerokosc.Text = "Szerokość etykiety [mm]:";
            // 
            // nudSzerokosc
            // 
            this.nudSzerokosc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudSzerokosc.DecimalPlaces = 1;
            this.nudSzerokosc.Location = new System.Drawing.Point(700, 288);
            this.nudSzerokosc.Minimum = new decimal(new int[] { 20, 0, 0, 0 });
            this.nudSzerokosc.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.nudSzerokosc.Name = "nudSzerokosc";
            this.nudSzerokosc.Size = new System.Drawing.Size(65, 20);
            this.nudSzerokosc.Value = new decimal(new int[] { 485, 0, 0, 65536 });
            // 
            // lbWysokosc
            // 
            this.lbWysokosc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbWysokosc.AutoSize = true;
            this.lbWysokosc.Location = new System.Drawing.Point(545, 318);
            this.lbWysokosc.Name = "lbWysokosc";
            this.lbWysokosc.Text = "Wysokość etykiety [mm]:";
            // 
            // nudWysokosc
            // 
            this.nudWysokosc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudWysokosc.DecimalPlaces = 1;
            this.nudWysokosc.Location = new System.Drawing.Point(700, 316);
            this.nudWysokosc.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudWysokosc.Maximum = new decimal(new int[] { 280, 0, 0, 0 });
            this.nudWysokosc.Name = "nudWysokosc";
            this.nudWysokosc.Size = new System.Drawing.Size(65, 20);
            this.nudWysokosc.Value = new decimal(new int[] { 254, 0, 0, 65536 });
            // 
            // btDrukuj
            // 
            this.btDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDrukuj.Location = new System.Drawing.Point(665, 419);
            this.btDrukuj.Name = "btDrukuj";
            this.btDrukuj.Size = new System.Drawing.Size(100, 23);
            this.btDrukuj.TabIndex = 2;
            this.btDrukuj.Text = "Drukuj...";
            this.btDrukuj.Click += new System.EventHandler(this.btDrukuj_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.DocumentName = "Etykiety";
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(777, 454);
            this.Controls.Add(this.lbBaza);
            this.Controls.Add(this.cbBaza);
            this.Controls.Add(this.dgvTowary);
            this.Controls.Add(this.gbPapier);
            this.Controls.Add(this.gbPola);
            this.Controls.Add(this.lbSzerokosc);
            this.Controls.Add(this.nudSzerokosc);
            this.Controls.Add(this.lbWysokosc);
            this.Controls.Add(this.nudWysokosc);
            this.Controls.Add(this.btDrukuj);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Etykiety";
            ((System.ComponentModel.ISupportInitialize)(this.dgvTowary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSzerokosc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWysokosc)).EndInit();
            this.gbPapier.ResumeLayout(false);
            this.gbPapier.PerformLayout();
            this.gbPola.ResumeLayout(false);
            this.gbPola.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
