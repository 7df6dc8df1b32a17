/*
 * Lists non-deleted warehouses by name. On a choice it stores the id and name in the form's fields
 * and, when a document is given, also in that document's target or source warehouse fields
 * according to docelowy.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Wybór magazynu źródłowego lub docelowego (NowePrzychodzace.docelowy) dla dokumentu;
    /// bez dokumentu wybrany magazyn zostaje w id i nazwa.
    /// </summary>
    public class Magazyn : Form
    {
        NowePrzychodzace dokument;
        /// <summary>
        /// -1 and an empty name remain when no warehouse is chosen.
        /// </summary>
        public int id = -1;
        public string nazwa = "";

        private ListBox listBox1;
        private Button buttonWybierz;
        private Button buttonAnuluj;

        public Magazyn(NowePrzychodzace dokument)
        {
            InitializeComponent();
            this.dokument = dokument;
            this.Text = dokument != null && dokument.docelowy ? "Wybierz magazyn docelowy" : "Wybierz magazyn";
            listBox1.DisplayMember = "Display";
            foreach (DataRow r in DB.db.GetDTFromDB("SELECT id, nazwa FROM magazyn WHERE skasowany = 0 ORDER BY nazwa").Rows)
                listBox1.Items.Add(new AddValue(r["nazwa"].ToString(), Convert.ToInt64(r["id"])));
        }

        private void buttonWybierz_Click(object sender, EventArgs e)
        {
            AddValue wybrany = listBox1.SelectedItem as AddValue;
            // A double-click or button press with nothing selected does nothing and leaves the
            // form open.
            if (wybrany == null) return;
            id = (int)wybrany.Value;
            nazwa = wybrany.Display;
            // docelowy decides which pair of document fields is written: the target warehouse or
            // the source one.
            if (dokument != null && dokument.docelowy)
            {
                dokument.id_mag_doc = id;
                dokument.magazyn_docelowy = nazwa;
            }
            else if (dokument != null)
            {
                dokument.id_mag = id;
                dokument.magazyn = nazwa;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.listBox1 = new ListBox();
            this.buttonWybierz = new Button();
            this.buttonAnuluj = new Button();
            this.SuspendLayout();
            this.listBox1.Location = new System.Drawing.Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(260, 199);
            this.listBox1.DoubleClick += new EventHandler(this.buttonWybierz_Click);
            this.buttonWybierz.Location = new System.Drawing.Point(116, 220);
            this.buttonWybierz.Name = "buttonWybierz";
            this.buttonWybierz.Size = new System.Drawing.Size(75, 23);
            this.buttonWybierz.Text = "Wybierz";
            this.buttonWybierz.Click += new EventHandler(this.buttonWybierz_Click);
            this.buttonAnuluj.DialogResult = DialogResult.Cancel;
            this.buttonAnuluj.Location = new System.Drawing.Point(197, 220);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new System.Drawing.Size(75, 23);
            this.buttonAnuluj.Text = "Anuluj";
            this.ClientSize = new System.Drawing.Size(284, 255);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.buttonWybierz);
            this.Controls.Add(this.buttonAnuluj);
            this.CancelButton = this.buttonAnuluj;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "Magazyn";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
