using System;
using System.Data;
using System.Windows.Forms;
using API_ServerTerm;

namespace MiniMag
{
    /// <summary>
    /// Spis z natury (inwentaryzacja) magazynu idMag, także z dokumentu terminala lub kolektora.
    /// Spis należy do zadania dokumentów magazynowych; tu tylko wywoływane składowe.
    /// </summary>
    public class SpisZnatury : Form
    {
        public int idMag = -1;
        public bool saved;
        public TextBox textMagazyn;

        private Label label1;
        private DataGridView dataGridView1;

        public SpisZnatury()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pozycje spisu z dokumentu terminala (Doc) albo z podanych wierszy (ean, ilosc)
        /// </summary>
        public void FillPoz(Dokumenty Doc, DataRow[] drPoz)
        {
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textMagazyn = new TextBox();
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
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.Location = new System.Drawing.Point(12, 40);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(660, 410);
            this.ClientSize = new System.Drawing.Size(684, 462);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textMagazyn);
            this.Controls.Add(this.dataGridView1);
            this.Name = "SpisZnatury";
            this.Text = "Spis z natury";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
