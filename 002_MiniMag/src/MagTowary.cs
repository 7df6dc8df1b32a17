using System;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Towary magazynu - wybór towarów do dokumentu magazynowego (ustawia NowePrzychodzace.dgTowary).
    /// Wybór towarów należy do zadania dokumentów magazynowych; tu tylko wywoływane składowe.
    /// </summary>
    public class MagTowary : Form
    {
        public int id_magazynu;
        public int LastPID;
        int rodzaj;
        string magazyn;
        NowePrzychodzace dokument;

        private DataGridView dataGridView1;
        private Button buttonWybierz;
        private Button buttonAnuluj;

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
            this.buttonWybierz.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonWybierz.Location = new System.Drawing.Point(416, 404);
            this.buttonWybierz.Name = "buttonWybierz";
            this.buttonWybierz.Size = new System.Drawing.Size(75, 23);
            this.buttonWybierz.Text = "Wybierz";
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
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
