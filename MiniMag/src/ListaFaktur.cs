/*
 * Lists stored invoices whose rodzaj is one of the given kinds and filters them as the user types.
 * Every action starts with Wybrana, which copies the current row's pid and number into the public
 * fields. In choosing mode the form then closes with OK so the caller can read them; otherwise it
 * opens the invoice or a correction form. The buttons are chosen once in the constructor, and
 * Odswiez reloads the table on Load and after a deletion.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MiniMag.Properties;

namespace MiniMag
{
    /// <summary>
    /// Lista zapisanych faktur podanych rodzajów (zapytanie listy faktur z SqlDB.GetSQLFillGridCommand):
    /// szukanie po numerze i nabywcy, otwarcie faktury, korekta (FK) wybranej faktury, usunięcie korekty;
    /// w trybie wyboru zwraca wybraną fakturę (pid, nr)
    /// </summary>
    public class ListaFaktur : Form
    {
        /// <summary>
        /// Filled by Wybrana from the current row; together with nr it is the result a caller reads
        /// after an OK close.
        /// </summary>
        public int pid;
        public string nr;
        RodzFaktur[] rodzaje;
        bool wybor;
        bool korekty;
        DataTable dt;
        DataGridView dataGridView1 = new DataGridView();
        TextBox tbSzukaj = new TextBox();
        FlowLayoutPanel panel1 = new FlowLayoutPanel();

        public ListaFaktur(string tytul, bool wybor, params RodzFaktur[] rodzaje)
        {
            this.wybor = wybor;
            this.rodzaje = rodzaje;
            // Lists that include correction invoices open their rows as corrections and offer
            // deletion instead of creating a correction.
            korekty = rodzaje.Contains(RodzFaktur.fakturaKorygujaca);
            Text = tytul;
            Name = "ListaFaktur";
            Icon = Resources.valnolia;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(900, 500);
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.MultiSelect = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.CellDoubleClick += delegate (object s, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) Otworz(); };
            panel1.Dock = DockStyle.Bottom;
            panel1.Height = 36;
            panel1.Controls.Add(new Label { Text = "Szukaj:", AutoSize = true, Margin = new Padding(3, 9, 3, 0) });
            tbSzukaj.Width = 200;
            tbSzukaj.Margin = new Padding(3, 6, 3, 0);
            tbSzukaj.TextChanged += delegate { Szukaj(); };
            panel1.Controls.Add(tbSzukaj);
            // Buttons follow the search box in the order added; Korekta appears only when ordinary
            // invoices are listed and corrections are not.
            if (wybor)
                Przycisk("Wybierz", Otworz);
            else
            {
                Przycisk("Otwórz", Otworz);
                if (korekty)
                    Przycisk("Usuń", Usun);
                else if (rodzaje.Contains(RodzFaktur.faktura))
                    Przycisk("Korekta", Korekta);
            }
            Przycisk("Zamknij", Close);
            Controls.Add(dataGridView1);
            Controls.Add(panel1);
            Load += delegate { Odswiez(); };
        }

        private void Przycisk(string tekst, Action akcja)
        {
            Button b = new Button();
            b.Text = tekst;
            b.Name = "bt" + tekst;
            b.Click += delegate { akcja(); };
            panel1.Controls.Add(b);
        }

        private void Odswiez()
        {
            // Each kind is cast to its integer value and joined with commas into an IN list; rows
            // are sorted newest first, and ties on the date are broken by the higher pid.
            string sql = new GridSuport().SqlDB.GetSQLFillGridCommand("faktura", "rodzaj IN (" + string.Join(",", rodzaje.Select(r => (int)r)) + ")", "data_wystawienia DESC, faktura.pid DESC", 0);
            dt = MainForm.DB.GetDTFromDB(sql);
            dataGridView1.DataSource = dt;
            // Pairs of column name and caption: an even position names a column and the next entry
            // is its header, and columns absent from the query are skipped.
            string[] naglowki = { "nr_faktury", "Numer", "nazwa_skrocona_faktura", "Skrót", "nip", "NIP", "k_nazwa", "Nabywca", "data_sprzedazy", "Data sprzedaży",
                "data_wystawienia", "Data wystawienia", "nr_paragonu", "Paragon", "netto", "Netto", "brutto", "Brutto" };
            for (int i = 0; i < naglowki.Length; i += 2)
                if (dataGridView1.Columns.Contains(naglowki[i]))
                    dataGridView1.Columns[naglowki[i]].HeaderText = naglowki[i + 1];
            foreach (string k in new[] { "pid", "pid_kontrahenta" })
                if (dataGridView1.Columns.Contains(k))
                    dataGridView1.Columns[k].Visible = false;
            // The row filter belongs to the replaced table's view, so it is set again on the new
            // table to keep the current search text in effect.
            Szukaj();
        }

        private void Szukaj()
        {
            // Escapes the text for a DataView filter: a quote is doubled, and [, * and % are
            // wrapped in brackets so they match literally, so for example 50% becomes 50[%].
            string s = tbSzukaj.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            // An empty box removes the filter; otherwise a row stays when the text occurs anywhere
            // in its number or buyer name.
            dt.DefaultView.RowFilter = s == "" ? "" : "nr_faktury LIKE '%" + s + "%' OR k_nazwa LIKE '%" + s + "%'";
        }

        private bool Wybrana()
        {
            if (dataGridView1.CurrentRow == null)
            {
                MessageBox.Show("Wybierz pozycję");
                return false;
            }
            DataRowView r = (DataRowView)dataGridView1.CurrentRow.DataBoundItem;
            pid = Convert.ToInt32(r["pid"]);
            nr = r["nr_faktury"].ToString();
            return true;
        }

        private void Otworz()
        {
            if (!Wybrana())
                return;
            if (wybor)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            if (korekty)
            {
                // For a correction list the row's pid is passed as the second FK argument, and the
                // dialog is shown only when FK reports ok.
                using (FK fk = new FK(0, pid))
                    if (fk.ok)
                        fk.ShowDialog();
            }
            else
                using (FakturaVAT fv = new FakturaVAT(pid))
                    fv.ShowDialog();
        }

        private void Korekta()
        {
            if (!Wybrana())
                return;
            // Here the chosen invoice's pid is the first FK argument with 0 as the second, the
            // reverse of how an existing correction is opened.
            using (FK fk = new FK(pid, 0))
                fk.ShowDialog();
        }

        private void Usun()
        {
            if (!Wybrana() || MessageBox.Show("Czy usunąć fakturę korygującą " + nr + "?", Resources.Title, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            using (FK fk = new FK(0, pid))
                if (fk.ok)
                    fk.Usun();
            // The list is reloaded whether or not FK reported ok, so it shows the database state
            // after the attempt.
            Odswiez();
        }
    }
}
