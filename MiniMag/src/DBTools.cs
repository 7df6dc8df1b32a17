/*
 * Shows a fixed dialog for deleting sales data. On load it fills the register list from the kasy
 * table, with a leading "Wszystkie kasy" row of pid 0 placed above the registers sorted by name.
 * Clicking the delete button checks that the start date is not after the end date and asks for
 * confirmation. It then passes the selected pid and the chosen period to Tools.DeleteFromSales.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Usuwanie danych sprzedaży z wybranej kasy (lub wszystkich kas) w zadanym okresie
    /// (Tools.DeleteFromSales).
    /// </summary>
    public class DBTools : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbKasa;
        private System.Windows.Forms.DateTimePicker dtpOd;
        private System.Windows.Forms.DateTimePicker dtpDo;
        private System.Windows.Forms.Button btUsun;
        private System.Windows.Forms.Button btZamknij;

        public DBTools()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbKasa = new System.Windows.Forms.ComboBox();
            this.dtpOd = new System.Windows.Forms.DateTimePicker();
            this.dtpDo = new System.Windows.Forms.DateTimePicker();
            this.btUsun = new System.Windows.Forms.Button();
            this.btZamknij = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Kasa:";
            // 
            // cbKasa
            // 
            this.cbKasa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKasa.Location = new System.Drawing.Point(80, 12);
            this.cbKasa.Name = "cbKasa";
            this.cbKasa.Size = new System.Drawing.Size(220, 21);
            this.cbKasa.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Text = "Od dnia:";
            // 
            // dtpOd
            // 
            this.dtpOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpOd.Location = new System.Drawing.Point(80, 42);
            this.dtpOd.Name = "dtpOd";
            this.dtpOd.Size = new System.Drawing.Size(120, 20);
            this.dtpOd.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 75);
            this.label3.Name = "label3";
            this.label3.Text = "Do dnia:";
            // 
            // dtpDo
            // 
            this.dtpDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDo.Location = new System.Drawing.Point(80, 72);
            this.dtpDo.Name = "dtpDo";
            this.dtpDo.Size = new System.Drawing.Size(120, 20);
            this.dtpDo.TabIndex = 2;
            // 
            // btUsun
            // 
            this.btUsun.Location = new System.Drawing.Point(144, 108);
            this.btUsun.Name = "btUsun";
            this.btUsun.Size = new System.Drawing.Size(75, 23);
            this.btUsun.TabIndex = 3;
            this.btUsun.Text = "Usuń";
            this.btUsun.UseVisualStyleBackColor = true;
            this.btUsun.Click += new System.EventHandler(this.btUsun_Click);
            // 
            // btZamknij
            // 
            this.btZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btZamknij.Location = new System.Drawing.Point(225, 108);
            this.btZamknij.Name = "btZamknij";
            this.btZamknij.Size = new System.Drawing.Size(75, 23);
            this.btZamknij.TabIndex = 4;
            this.btZamknij.Text = "Zamknij";
            this.btZamknij.UseVisualStyleBackColor = true;
            // 
            // DBTools
            // 
            this.CancelButton = this.btZamknij;
            this.ClientSize = new System.Drawing.Size(314, 143);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbKasa);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpOd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtpDo);
            this.Controls.Add(this.btUsun);
            this.Controls.Add(this.btZamknij);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::MiniMag.Properties.Resources.valnolia;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DBTools";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Usuwanie danych sprzedaży";
            this.Load += new System.EventHandler(this.DBTools_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void DBTools_Load(object sender, EventArgs e)
        {
            // The table is built by hand so the pid 0 row comes first; with ValueMember set to
            // pid, choosing that row makes SelectedValue 0.
            DataTable dt = new DataTable();
            dt.Columns.Add("pid", typeof(int));
            dt.Columns.Add("nazwa", typeof(string));
            dt.Rows.Add(0, "Wszystkie kasy");
            foreach (DataRow dr in new DB().GetDTFromDB("select pid, nazwa from kasy order by nazwa").Rows)
                dt.Rows.Add(dr["pid"], dr["nazwa"]);
            cbKasa.DisplayMember = "nazwa";
            cbKasa.ValueMember = "pid";
            cbKasa.DataSource = dt;
        }

        private void btUsun_Click(object sender, EventArgs e)
        {
            // Only the dates are compared, so picker times are ignored; equal dates pass and give
            // a one-day range.
            if (dtpOd.Value.Date > dtpDo.Value.Date)
            {
                MessageBox.Show("Data początkowa jest późniejsza niż końcowa!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Button2 (No) is the default, so pressing Enter does not delete. The period end
            // passed below is 23:59:59 of the end day.
            if (MessageBox.Show("Czy usunąć dane sprzedaży kasy: " + cbKasa.Text + "\nz okresu " + dtpOd.Value.ToShortDateString() + " - " + dtpDo.Value.ToShortDateString() + "?\nOperacja jest nieodwracalna!",
                Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;
            // Koniec okresu obejmuje cały ostatni dzień
            new Tools().DeleteFromSales(Convert.ToInt32(cbKasa.SelectedValue), dtpOd.Value.Date, dtpDo.Value.Date.AddDays(1).AddSeconds(-1));
        }
    }
}
