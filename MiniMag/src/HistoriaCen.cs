/*
 * Shows a product's price changes from przeceny, newest first, in a read-only grid. When the form
 * is opened for choosing, picking a row sets ok, and the caller then reads that row's price
 * through DajCene. Closing with Zamknij or Escape leaves ok false.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Historia cen towaru (tabela przeceny). Z wyborem (wybor=true) przycisk Wybierz ustawia ok,
    /// a DajCene() oddaje wybraną cenę.
    /// </summary>
    public class HistoriaCen : Form
    {
        /// <summary>
        /// Stays false unless button1_Click runs with a current row, so callers should check it
        /// before trusting DajCene.
        /// </summary>
        public bool ok = false;
        private DataGridView dataGridView1;
        private Button button1;
        private Button button2;
        private DataTable DT;

        public HistoriaCen(int pid_tow, bool wybor)
        {
            InitializeComponent();
            // The Wybierz button exists only in choosing mode, and the double-click shortcut in
            // the grid checks its visibility, so both are off otherwise.
            button1.Visible = wybor;
            DT = new DB().GetDTFromDB("select data_utw, wartosc, aktual from przeceny where pid_tow=" + pid_tow + " order by data_utw desc");
        }

        private void HistoriaCen_Load(object sender, EventArgs e)
        {
            dataGridView1.DataSource = DT;
            dataGridView1.Columns["data_utw"].HeaderText = "Data zmiany";
            dataGridView1.Columns["wartosc"].HeaderText = "Cena";
            dataGridView1.Columns["wartosc"].DefaultCellStyle.Format = "N2";
            dataGridView1.Columns["aktual"].HeaderText = "Aktualna";
        }

        public decimal DajCene()
        {
            // With no current row the result is 0, which cannot be told apart from a real zero
            // price without ok.
            if (dataGridView1.CurrentRow == null) return 0;
            return Convert.ToDecimal(dataGridView1.CurrentRow.Cells["wartosc"].Value);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow == null) return;
            ok = true;
            Close();
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.button1 = new Button();
            this.button2 = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Location = new Point(10, 10);
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(360, 220);
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(delegate(object s, DataGridViewCellEventArgs e) { if (button1.Visible && e.RowIndex >= 0) button1_Click(null, null); });
            // 
            // button1
            // 
            this.button1.Location = new Point(200, 240);
            this.button1.Size = new Size(80, 23);
            this.button1.Text = "Wybierz";
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(290, 240);
            this.button2.Size = new Size(80, 23);
            this.button2.Text = "Zamknij";
            // 
            // HistoriaCen
            // 
            this.CancelButton = this.button2;
            this.ClientSize = new Size(380, 275);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = MiniMag.Properties.Resources.valnolia;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HistoriaCen";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Historia cen";
            this.Load += new EventHandler(this.HistoriaCen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
