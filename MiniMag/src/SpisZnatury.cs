/*
 * Runs a stock count for one warehouse. Wczytaj loads the warehouse's products with their book
 * stock plus an empty, editable counted column. That column is filled by hand in the grid or
 * summed through FillPoz and Policz from terminal document lines or from given rows. Saving
 * numbers the count, inserts the header and one line per counted product, and sets each counted
 * product's stock to the counted quantity. For a count filled from a terminal document, saving
 * then deletes that document from the server if it is still found. Products left uncounted are
 * neither stored nor changed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using API_ServerTerm;

namespace MiniMag
{
    /// <summary>
    /// Spis z natury (inwentaryzacja) magazynu idMag, także z dokumentu terminala lub kolektora: towary magazynu
    /// ze stanem, ilości stwierdzone wpisane lub policzone z dokumentu. Zapis zakłada spis (m_save, data_save) z
    /// pozycjami i ustawia stan policzonych towarów; Przelicz stany liczy od niego.
    /// </summary>
    public class SpisZnatury : Form
    {
        public int idMag = -1;
        public bool saved;
        public TextBox textMagazyn;
        // dokument z terminala, z którego policzono spis (FillPoz); usuwany z serwera po zapisie
        int pidDok;

        private Label label1;
        private Button buttonMagazyn;
        private Button buttonZapisz;
        private Button buttonZamknij;
        private DataGridView dataGridView1;
        private DataTable DT;

        public SpisZnatury()
        {
            InitializeComponent();
        }

        private void SpisZnatury_Load(object sender, EventArgs e)
        {
            // FillPoz may have loaded and counted already before the form shows, so the table is
            // only read when it is still missing.
            if (DT == null && idMag > 0) Wczytaj();
        }

        // towary magazynu ze stanem; ilość stwierdzona pusta, dopóki nie policzona
        private void Wczytaj()
        {
            if (textMagazyn.Text == "") textMagazyn.Text = new MagazynObsluga().NazwaMagPoId(idMag);
            DT = MagTowary.TowaryMagazynu(idMag);
            // Only the column added next stays editable.
            foreach (DataColumn c in DT.Columns) c.ReadOnly = true;
            DT.Columns.Add("stwierdzono", typeof(decimal));
            dataGridView1.DataSource = DT;
        }

        /// <summary>
        /// Pozycje spisu z dokumentu terminala (Doc) albo z podanych wierszy (ean, ilosc)
        /// </summary>
        public void FillPoz(Dokumenty Doc, DataRow[] drPoz)
        {
            if (DT == null) Wczytaj();
            if (drPoz == null)
            {
                pidDok = Doc.pid;
                Poz_Dok p = Doc.DajPozyDok();
                while (!p.Koniec)
                {
                    Policz(p.ean, Convert.ToDecimal(p.ilosc));
                    p.Nastepny();
                }
            }
            else
                foreach (DataRow r in drPoz)
                    Policz(r["ean"].ToString(), Convert.ToDecimal(r["ilosc"]));
        }

        // ilość policzona dla towaru o kodzie dopisywana do stwierdzonej; kod spoza magazynu pomijany
        private void Policz(string ean, decimal ilosc)
        {
            // Apostrophes are doubled for the filter expression, and only the first matching row
            // is counted.
            DataRow[] t = DT.Select("ean = '" + ean.Replace("'", "''") + "'");
            if (t.Length == 0) return;
            // An empty cell counts as zero, so two lines of one code with 2 and 3 give 5.
            t[0]["stwierdzono"] = (t[0]["stwierdzono"] == DBNull.Value ? 0 : (decimal)t[0]["stwierdzono"]) + ilosc;
        }

        private void buttonMagazyn_Click(object sender, EventArgs e)
        {
            Magazyn m = new Magazyn(null);
            if (m.ShowDialog() != DialogResult.OK) return;
            idMag = m.id;
            textMagazyn.Text = m.nazwa;
            // A new table replaces the old one and drops the counts entered so far.
            Wczytaj();
        }

        private void buttonZapisz_Click(object sender, EventArgs e)
        {
            if (DT == null)
            {
                MessageBox.Show("Musisz wybrać magazyn.", Properties.Resources.Title);
                return;
            }
            // Commits the cell being edited so that its value is in the table before it is read.
            dataGridView1.EndEdit();
            DateTime teraz = DateTime.Now;
            // The number is the count of this year's counts plus one; e.g. three earlier ones give
            // SN/4/ followed by the year.
            string nr = "SN/" + (Faktura.IleDokumentow("SELECT COUNT(*) FROM spis WHERE DATEPART(year, data_utw) = @rok", teraz.Year, 0, 0) + 1) + "/" + teraz.Year;
            Faktura.Sql("INSERT INTO spis (nr_dok, data_utw, pid_mag, data_save, m_save) VALUES (@p0, @p1, @p2, @p1, 1)", nr, teraz, idMag);
            // The identity of the header just inserted links the lines to it.
            int id = Convert.ToInt32(DB.db.GetValueSQL("select @@identity from spis"));
            MagazynObsluga mag = new MagazynObsluga();
            foreach (DataRow r in DT.Rows)
            {
                if (r["stwierdzono"] == DBNull.Value) continue;
                Faktura.Sql("INSERT INTO spis_pozycje (id_spisu, pid_towaru, stan, stwierdzono) VALUES (@p0, @p1, @p2, @p3)", id, r["pid"], r["stan"], r["stwierdzono"]);
                // The line keeps the book stock read at load next to the counted quantity.
                mag.UstawStan(idMag, Convert.ToInt32(r["pid"]), Convert.ToDouble(r["stwierdzono"]));
            }
            saved = true;
            // The terminal document is removed only after all lines are saved.
            if (pidDok > 0 && MainForm.SerTerm.ZnajdzDokument(pidDok))
                MainForm.SerTerm.Doc.Usun();
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textMagazyn = new TextBox();
            this.buttonMagazyn = new Button();
            this.buttonZapisz = new Button();
            this.buttonZamknij = new Button();
            this.dataGridView1 = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Magazyn:";
            this.textMagazyn.Location = new System.Drawing.Point(80, 12);
            this.textMagazyn.Name = "textMagazyn";
            this.textMagazyn.ReadOnly = true;
            this.textMagazyn.Size = new System.Drawing.Size(250, 20);
            this.buttonMagazyn.Location = new System.Drawing.Point(336, 10);
            this.buttonMagazyn.Name = "buttonMagazyn";
            this.buttonMagazyn.Size = new System.Drawing.Size(30, 23);
            this.buttonMagazyn.Text = "...";
            this.buttonMagazyn.Click += new EventHandler(this.buttonMagazyn_Click);
            this.buttonZapisz.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonZapisz.Location = new System.Drawing.Point(516, 10);
            this.buttonZapisz.Name = "buttonZapisz";
            this.buttonZapisz.Size = new System.Drawing.Size(75, 23);
            this.buttonZapisz.Text = "Zapisz";
            this.buttonZapisz.Click += new EventHandler(this.buttonZapisz_Click);
            this.buttonZamknij.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonZamknij.DialogResult = DialogResult.Cancel;
            this.buttonZamknij.Location = new System.Drawing.Point(597, 10);
            this.buttonZamknij.Name = "buttonZamknij";
            this.buttonZamknij.Size = new System.Drawing.Size(75, 23);
            this.buttonZamknij.Text = "Zamknij";
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.Location = new System.Drawing.Point(12, 40);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(660, 410);
            this.dataGridView1.DataBindingComplete += delegate { if (dataGridView1.Columns.Contains("pid")) dataGridView1.Columns["pid"].Visible = false; };
            this.ClientSize = new System.Drawing.Size(684, 462);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textMagazyn);
            this.Controls.Add(this.buttonMagazyn);
            this.Controls.Add(this.buttonZapisz);
            this.Controls.Add(this.buttonZamknij);
            this.Controls.Add(this.dataGridView1);
            this.CancelButton = this.buttonZamknij;
            this.Name = "SpisZnatury";
            this.Text = "Spis z natury";
            this.Load += new EventHandler(this.SpisZnatury_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
