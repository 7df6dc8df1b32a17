/*
 * Keeps a grid of all vat_zakupu records above an edit panel. Clicking a row loads it into the
 * fields through Pokaz, and the save and delete buttons act on the record whose pid Pokaz last
 * set. That pid is the shared state: 0 means a new record, so Zapisz inserts, and any other value
 * makes it update. When a receipt pid is given, an empty form is pre-filled from that receipt, the
 * new record is linked to it, and saving closes the window.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MiniMag.Properties;

namespace MiniMag
{
    /// <summary>
    /// Rejestr VAT zakupu (vat_zakupu), z którego plik JPK bierze wiersze zakupu: lista zapisów, nowy zapis,
    /// poprawa i usunięcie zapisu. Otwarty po zapisie przyjęcia (pidDok) proponuje zapis z jego dostawcą i wartością.
    /// </summary>
    public class ZapisJPK : Form
    {
        int pidDok;
        int pid;
        // pola JPK netto/VAT zapisu zakupu
        static readonly string[,] Rodzaje = { { "K_45", "K_46", "Nabycie pozostałych towarów i usług" }, { "K_43", "K_44", "Nabycie środków trwałych" } };
        DataGridView dataGridView1 = new DataGridView();
        TextBox tbNrDok = new TextBox(), tbNazwa = new TextBox(), tbAdres = new TextBox(), tbNip = new TextBox();
        DateTimePicker dtZakupu = new DateTimePicker(), dtWplywu = new DateTimePicker();
        MyTextBox tbNetto = new MyTextBox(), tbVat = new MyTextBox();
        ComboBox cbRodzaj = new ComboBox();
        Panel panel1 = new Panel();

        public ZapisJPK(int pidDok, int pid)
        {
            this.pidDok = pidDok;
            this.pid = pid;
            this.Name = "ZapisJPK";
            this.Text = "Rejestr VAT zakupu";
            this.Icon = Resources.valnolia;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(760, 480);
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.MultiSelect = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Reads the hidden pid column, which is why Odswiez keeps that column in the source
            // and only hides it.
            dataGridView1.CellClick += delegate (object s, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) Pokaz(Convert.ToInt32(dataGridView1["pid", e.RowIndex].Value)); };
            panel1.Dock = DockStyle.Bottom;
            panel1.Height = 150;
            Pole("Numer dokumentu:", tbNrDok, "tbNrDok", 10, 10);
            Pole("Data zakupu:", dtZakupu, "dtZakupu", 10, 38);
            Pole("Data wpływu:", dtWplywu, "dtWplywu", 10, 66);
            Pole("Netto:", tbNetto, "tbNetto", 10, 94);
            Pole("VAT:", tbVat, "tbVat", 10, 122);
            Pole("Dostawca:", tbNazwa, "tbNazwa", 380, 10);
            Pole("Adres:", tbAdres, "tbAdres", 380, 38);
            Pole("NIP:", tbNip, "tbNip", 380, 66);
            Pole("Rodzaj:", cbRodzaj, "cbRodzaj", 380, 94);
            dtZakupu.Format = dtWplywu.Format = DateTimePickerFormat.Short;
            tbNetto.myAfterComma = tbVat.myAfterComma = 2;
            tbNetto.myNegativeAllowed = tbVat.myNegativeAllowed = true;
            cbRodzaj.DropDownStyle = ComboBoxStyle.DropDownList;
            for (int i = 0; i < Rodzaje.GetLength(0); i++)
                cbRodzaj.Items.Add(Rodzaje[i, 2]);
            cbRodzaj.SelectedIndex = 0;
            Przycisk("Nowy", 380, delegate { Pokaz(0); });
            Przycisk("Zapisz", 460, Zapisz);
            Przycisk("Usuń", 540, Usun);
            Przycisk("Zamknij", 650, delegate { Close(); });
            Controls.Add(dataGridView1);
            Controls.Add(panel1);
            // Fills the grid first, then shows the pid given to the constructor. With 0 and a
            // receipt pid, this is where the proposal is built.
            Load += delegate { Odswiez(); Pokaz(this.pid); };
        }

        /// <summary>
        /// Places the label 3 pixels lower than its control so the texts line up, and places the
        /// control 110 pixels to the right with a fixed width of 240.
        /// </summary>
        private void Pole(string opis, Control c, string nazwa, int x, int y)
        {
            c.Name = nazwa;
            panel1.Controls.Add(new Label { Text = opis, Location = new Point(x, y + 3), AutoSize = true });
            c.Location = new Point(x + 110, y);
            c.Width = 240;
            panel1.Controls.Add(c);
        }

        private void Przycisk(string tekst, int x, Action akcja)
        {
            Button b = new Button();
            b.Text = tekst;
            b.Name = "bt" + tekst;
            b.Location = new Point(x, 120);
            b.Click += delegate { akcja(); };
            panel1.Controls.Add(b);
        }

        private void Odswiez()
        {
            // Sorted by newest purchase date first, with ties broken by newest pid.
            dataGridView1.DataSource = MainForm.DB.GetDTFromDB("SELECT pid, nr_dok, dataZakupu, dataWplywu, nazwa, nip, netto, vat, k_n, k_v FROM vat_zakupu ORDER BY dataZakupu DESC, pid DESC");
            dataGridView1.Columns["pid"].Visible = false;
        }

        /// <summary>
        /// Zapis do pól; nowy zapis po przyjęciu bierze dostawcę i wartość dokumentu PZ (netto i VAT z cen zakupu)
        /// </summary>
        private void Pokaz(int pid)
        {
            this.pid = pid;
            // Every field is cleared before loading, so a receipt that no longer exists leaves an
            // empty form with pid 0.
            tbNrDok.Text = tbNazwa.Text = tbAdres.Text = tbNip.Text = "";
            tbNetto.Set(0);
            tbVat.Set(0);
            dtZakupu.Value = dtWplywu.Value = DateTime.Today;
            cbRodzaj.SelectedIndex = 0;
            if (pid > 0)
            {
                DataRow r = Faktura.Tabela("SELECT * FROM vat_zakupu WHERE pid = @p0", pid).Rows[0];
                tbNrDok.Text = r["nr_dok"].ToString();
                tbNazwa.Text = r["nazwa"].ToString();
                tbAdres.Text = r["adres"].ToString();
                tbNip.Text = r["nip"].ToString();
                tbNetto.Set(Convert.ToDecimal(r["netto"]));
                tbVat.Set(Convert.ToDecimal(r["vat"]));
                dtZakupu.Value = Convert.ToDateTime(r["dataZakupu"]);
                dtWplywu.Value = Convert.ToDateTime(r["dataWplywu"]);
                cbRodzaj.SelectedIndex = r["k_n"].ToString() == Rodzaje[1, 0] ? 1 : 0;
            }
            else if (pidDok > 0)
            {
                DataTable t = Faktura.Tabela("SELECT * FROM pz WHERE pid_pz = @p0", pidDok);
                if (t.Rows.Count == 0)
                    return;
                DataRow pz = t.Rows[0];
                // The linked document number is preferred; the receipt's own number is used only
                // when that is empty.
                tbNrDok.Text = pz["dok_powiazany"].ToString() != "" ? pz["dok_powiazany"].ToString() : pz["nr_dok"].ToString();
                tbNazwa.Text = pz["k_nazwa"].ToString();
                tbAdres.Text = pz["k_adres"] + ", " + pz["k_kod"] + " " + pz["k_miasto"];
                tbNip.Text = pz["k_nip"].ToString();
                dtZakupu.Value = dtWplywu.Value = Convert.ToDateTime(pz["data_utw"]);
                decimal netto = 0, vat = 0;
                // INNER JOIN drops lines whose product row is missing. LEFT JOIN keeps lines
                // without a VAT rate, and those lines, like lines without a price, count as 0.
                foreach (DataRow r in Faktura.Tabela("SELECT produkty_pz.ilosc, produkty_pz.cena_zak, vat.vat FROM produkty_pz INNER JOIN produkty ON produkty.pid = produkty_pz.pid_towaru " +
                    "LEFT JOIN vat ON produkty.pid_vat = vat.pid WHERE produkty_pz.pid_pz = @p0", pidDok).Rows)
                {
                    // Each line is rounded to cents before summing, and its VAT is taken from the
                    // rounded net. For example, 3 x 1.235 = 3.705 gives 3.71 net, and 23% of 3.71
                    // = 0.8533 gives 0.85 VAT.
                    decimal n = Math.Round(Convert.ToDecimal(r["ilosc"]) * (r["cena_zak"] == DBNull.Value ? 0 : Convert.ToDecimal(r["cena_zak"])), 2, MidpointRounding.AwayFromZero);
                    netto += n;
                    vat += Math.Round(n * (r["vat"] == DBNull.Value ? 0 : Convert.ToDecimal(r["vat"])) / 100, 2, MidpointRounding.AwayFromZero);
                }
                tbNetto.Set(netto);
                tbVat.Set(vat);
            }
        }

        private void Zapisz()
        {
            if (tbNrDok.Text.Trim() == "" || tbNazwa.Text.Trim() == "")
            {
                MessageBox.Show("Wpisz numer dokumentu i dostawcę.", Resources.Title);
                return;
            }
            int k = cbRodzaj.SelectedIndex;
            // @p10 is the receipt link, used only by INSERT and null without a receipt. @p11 is
            // the record pid, used only by UPDATE, so an update never changes the link. Both dates
            // drop their time part.
            object[] w = { tbNrDok.Text, dtZakupu.Value.Date, dtWplywu.Value.Date, tbNazwa.Text, tbAdres.Text, tbNip.Text, tbNetto.ToDecimal(), tbVat.ToDecimal(),
                Rodzaje[k, 0], Rodzaje[k, 1], pidDok > 0 ? (object)pidDok : null, pid };
            if (pid > 0)
                Faktura.Sql("UPDATE vat_zakupu SET nr_dok = @p0, dataZakupu = @p1, dataWplywu = @p2, nazwa = @p3, adres = @p4, nip = @p5, netto = @p6, vat = @p7, " +
                    "k_n = @p8, k_v = @p9 WHERE pid = @p11", w);
            else
            {
                Faktura.Sql("INSERT INTO vat_zakupu (nr_dok, dataZakupu, dataWplywu, nazwa, adres, nip, netto, vat, k_n, k_v, pid_pz) " +
                    "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)", w);
                // The new pid is kept so that a second save updates this record instead of
                // inserting another.
                pid = Convert.ToInt32(Faktura.Sql("SELECT MAX(pid) FROM vat_zakupu"));
            }
            Odswiez();
            // zapis dokumentu przyjęcia kończy jego rejestrację
            if (pidDok > 0)
                Close();
        }

        private void Usun()
        {
            // pid 0 means no record is loaded, so there is nothing to delete.
            if (pid == 0 || MessageBox.Show("Czy usunąć zapis " + tbNrDok.Text + "?", Resources.Title, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            Faktura.Sql("DELETE FROM vat_zakupu WHERE pid = @p0", pid);
            Odswiez();
            // Resets to a new record; with a receipt pid, this rebuilds the proposal from that
            // receipt.
            Pokaz(0);
        }
    }
}
