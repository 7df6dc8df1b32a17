/*
 * Collects a name, shop and register number for one detected register row, and on save writes that
 * row into the kasy table. The constructor loads the shop list once and pre-fills the controls
 * from the row. Save may renumber the register, may create a missing shop, then completes the row
 * with model parameters and inserts all its columns. The row passed in is changed in place, so the
 * caller sees the updated values.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Kreator nowej kasy wykrytej przy autodetekcji lub połączeniu zdefiniowanym: nazwa, sklep i numer kasy.
    /// Zapis uzupełnia wiersz kasy (dt, row) o parametry modelu i zapisuje go w tablicy kasy;
    /// m_pid - pid zapisanej kasy, 0 gdy nic nie zapisano. Połączenie zapisane pod tymczasowym
    /// pid (pidKasy &lt; 0) jest kopiowane na nową kasę; tymczasowe wiersze usuwa wywołujący.
    /// </summary>
    public class Wizard : Form
    {
        public int m_pid = 0;

        GridSuport FTD;
        DataRow DR;
        int PIDKasy;
        TextBox nazwa = new TextBox();
        ComboBox sklep = new ComboBox();
        NumericUpDown numer = new NumericUpDown();
        DataTable Sklepy;

        public Wizard(GridSuport FTD, DataTable dt, int row, int pidKasy)
        {
            this.FTD = FTD;
            this.DR = dt.Rows[row];
            this.PIDKasy = pidKasy;
            this.Text = "Nowa kasa";
            this.Icon = global::MiniMag.Properties.Resources.valnolia;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ClientSize = new Size(360, 200);

            Sklepy = FTD.DB.GetDTFromDB("select pid, nazwa from sklepy order by nazwa");
            foreach (DataRow s in Sklepy.Rows) sklep.Items.Add(s["nazwa"].ToString());
            // With no shops, the box starts with the text Sklep, and save then treats that text as
            // a new shop name.
            if (sklep.Items.Count > 0) sklep.SelectedIndex = 0; else sklep.Text = "Sklep";
            numer.Minimum = 1;
            numer.Maximum = 99;
            // NumericUpDown rejects values outside its range, so the row's number is clamped to
            // 1..99 first: 0 is shown as 1, and 150 as 99.
            numer.Value = Math.Max(1, Math.Min(99, Convert.ToInt32(DR["nr_kasy"])));
            nazwa.Text = "Kasa " + numer.Value;

            Dodaj(new Label { Text = "Wykryto kasę: " + DR["model"] + ", nr unikatowy: " + DR["nr_fiskalny"], Location = new Point(12, 12), Size = new Size(336, 20) });
            Dodaj(new Label { Text = "Nazwa kasy:", Location = new Point(12, 45), Size = new Size(110, 20) });
            nazwa.Location = new Point(130, 42); nazwa.Size = new Size(218, 20);
            Dodaj(nazwa);
            Dodaj(new Label { Text = "Sklep:", Location = new Point(12, 78), Size = new Size(110, 20) });
            sklep.Location = new Point(130, 75); sklep.Size = new Size(218, 21);
            Dodaj(sklep);
            Dodaj(new Label { Text = "Numer kasy:", Location = new Point(12, 111), Size = new Size(110, 20) });
            numer.Location = new Point(130, 108); numer.Size = new Size(60, 20);
            Dodaj(numer);
            Button zapisz = new Button { Text = "Zapisz", Location = new Point(192, 160), Size = new Size(75, 25) };
            Button anuluj = new Button { Text = "Anuluj", Location = new Point(273, 160), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            zapisz.Click += new EventHandler(zapisz_Click);
            Dodaj(zapisz);
            Dodaj(anuluj);
            this.AcceptButton = zapisz;
            this.CancelButton = anuluj;
        }

        void Dodaj(Control c)
        {
            Controls.Add(c);
        }

        void zapisz_Click(object sender, EventArgs e)
        {
            if (nazwa.Text.Trim() == "" || sklep.Text.Trim() == "")
            {
                MessageBox.Show("Podaj nazwę kasy i sklep.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Zmiana numeru kasy idzie najpierw do kasy (pod starym numerem)
            if ((int)numer.Value != Convert.ToInt32(DR["nr_kasy"]))
            {
                // A failed renumbering stops the save and keeps the dialog open. The comparison
                // uses the row's stored number, so a clamped value, such as 0 shown as 1, is also
                // sent to the register.
                if (!new HandleEcr().SetNoEcr((int)numer.Value, DR)) return;
                DR["nr_kasy"] = (int)numer.Value;
            }
            // Matches the trimmed text exactly against shop names. With duplicate names the last
            // match wins, and 0 means no match.
            int pidSklepu = 0;
            foreach (DataRow s in Sklepy.Rows)
                if (s["nazwa"].ToString() == sklep.Text.Trim()) pidSklepu = (int)s["pid"];
            // An unknown name becomes a new shop whose id is one above the current maximum. Its
            // pid is read back through @@identity, and a failed insert aborts the save.
            if (pidSklepu == 0)
            {
                int id = 0;
                FTD.SqlDB.LinkToDB("select max(id) from sklepy", ref id);
                FTD.ES.ClearEcrStruct("sklepy");
                FTD.ES.SetValue("sklepy", "id", id + 1);
                FTD.ES.SetValue("sklepy", "nazwa", sklep.Text.Trim());
                if (!FTD.SqlDB.InsertToDB("sklepy")) return;
                FTD.SqlDB.LinkToDB("select @@identity from sklepy", ref pidSklepu);
            }
            Tools T = new Tools();
            DR["nazwa"] = nazwa.Text.Trim();
            DR["opis"] = DR["model"];
            DR["pid_sklepu"] = pidSklepu;
            DR["pid_bazy"] = 0;
            DR["data_wykrycia"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Model parameters are filled in before max_grupy is computed, and nr_kasy already
            // holds any new number, so GetMaxIdGroup receives the number just set.
            T.GetAllParamEcr(DR);
            DR["max_grupy"] = T.GetMaxIdGroup(Convert.ToInt32(DR["nr_kasy"]), Convert.ToInt32(DR["nr_com"]), Convert.ToInt32(DR["boud"]), PIDKasy, DR["model"].ToString());
            FTD.ES.ClearEcrStruct("kasy");
            foreach (DataColumn DC in DR.Table.Columns)
                FTD.ES.SetValue("kasy", DC.ColumnName, DR[DC]);
            if (!FTD.SqlDB.InsertToDB("kasy")) return;
            FTD.SqlDB.LinkToDB("select @@identity from kasy", ref m_pid);
            if (PIDKasy < 0)
                new PolaczeniaKas().przepiszPolaczenie(PIDKasy, m_pid);
            MainForm.MForm.RefreshTreeView();
            // Setting DialogResult closes the modal dialog. Every early return above leaves it
            // open with m_pid still 0.
            DialogResult = DialogResult.OK;
        }
    }
}
