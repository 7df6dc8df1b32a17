/*
 * Asks whether to back up the database before going on. The folder box starts from the program's
 * backup path, and the button beside it opens a folder browser. Wykonaj kopię passes the folder to
 * SaveSdfDB and closes with OK only when that call returns true. Pomiń closes with Cancel.
 */
using System;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Kopia bezpieczeństwa bazy danych przed ponownym uruchomieniem programu (Tools.SaveSdfDB do
    /// katalogu z Preferencji lub wybranego tutaj).
    /// </summary>
    public class Backup : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbKatalog;
        private System.Windows.Forms.Button btKatalog;
        private System.Windows.Forms.Button btKopia;
        private System.Windows.Forms.Button btPomin;

        public Backup()
        {
            InitializeComponent();
            // MainForm.MForm may be null here; the folder box then starts empty.
            if (MainForm.MForm != null) tbKatalog.Text = MainForm.MForm.m_back_path;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbKatalog = new System.Windows.Forms.TextBox();
            this.btKatalog = new System.Windows.Forms.Button();
            this.btKopia = new System.Windows.Forms.Button();
            this.btPomin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(380, 30);
            this.label1.Text = "Czy wykonać kopię bezpieczeństwa bazy danych? Kopia zostanie zapisana w katalogu:";
            // 
            // tbKatalog
            // 
            this.tbKatalog.Location = new System.Drawing.Point(15, 45);
            this.tbKatalog.Name = "tbKatalog";
            this.tbKatalog.Size = new System.Drawing.Size(341, 20);
            this.tbKatalog.TabIndex = 0;
            // 
            // btKatalog
            // 
            this.btKatalog.Location = new System.Drawing.Point(362, 43);
            this.btKatalog.Name = "btKatalog";
            this.btKatalog.Size = new System.Drawing.Size(30, 23);
            this.btKatalog.TabIndex = 1;
            this.btKatalog.Text = "...";
            this.btKatalog.UseVisualStyleBackColor = true;
            this.btKatalog.Click += new System.EventHandler(this.btKatalog_Click);
            // 
            // btKopia
            // 
            this.btKopia.Location = new System.Drawing.Point(196, 80);
            this.btKopia.Name = "btKopia";
            this.btKopia.Size = new System.Drawing.Size(115, 23);
            this.btKopia.TabIndex = 2;
            this.btKopia.Text = "Wykonaj kopię";
            this.btKopia.UseVisualStyleBackColor = true;
            this.btKopia.Click += new System.EventHandler(this.btKopia_Click);
            // 
            // btPomin
            // 
            this.btPomin.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btPomin.Location = new System.Drawing.Point(317, 80);
            this.btPomin.Name = "btPomin";
            this.btPomin.Size = new System.Drawing.Size(75, 23);
            this.btPomin.TabIndex = 3;
            this.btPomin.Text = "Pomiń";
            this.btPomin.UseVisualStyleBackColor = true;
            // 
            // Backup
            // 
            this.AcceptButton = this.btKopia;
            this.CancelButton = this.btPomin;
            this.ClientSize = new System.Drawing.Size(404, 115);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbKatalog);
            this.Controls.Add(this.btKatalog);
            this.Controls.Add(this.btKopia);
            this.Controls.Add(this.btPomin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::MiniMag.Properties.Resources.valnolia;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Backup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kopia bezpieczeństwa bazy danych";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btKatalog_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = tbKatalog.Text;
            // The browser opens at the typed folder; the box changes only if the user confirms a
            // choice.
            if (fbd.ShowDialog() == DialogResult.OK)
                tbKatalog.Text = fbd.SelectedPath;
        }

        private void btKopia_Click(object sender, EventArgs e)
        {
            // On failure the dialog stays open, so another folder can be tried.
            if (new Tools().SaveSdfDB(tbKatalog.Text))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
