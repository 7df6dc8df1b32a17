/*
 * Shows a reminder text with an OK button and a checkbox. The text and the module kind are passed
 * in, and the kind is kept for the closing handler.
 */
using System;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Przypomnienie o kończącej się licencji modułu (rodzaj "mag" - magazyn, "pol" - połączenia
    /// zdefiniowane). Zaznaczenie "Nie przypominaj więcej" zapisuje parametr info_mag / info_pol,
    /// który Licencje.setModulPermissions sprawdza przed pokazaniem okna.
    /// </summary>
    public class ZakresPLU : Form
    {
        private string m_rodzaj;
        private System.Windows.Forms.Label lbTekst;
        private System.Windows.Forms.CheckBox cbNiePrzypominaj;
        private System.Windows.Forms.Button btOK;

        public ZakresPLU(string tekst, string rodzaj)
        {
            InitializeComponent();
            lbTekst.Text = tekst;
            m_rodzaj = rodzaj;
        }

        private void InitializeComponent()
        {
            this.lbTekst = new System.Windows.Forms.Label();
            this.cbNiePrzypominaj = new System.Windows.Forms.CheckBox();
            this.btOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbTekst
            // 
            this.lbTekst.Location = new System.Drawing.Point(12, 12);
            this.lbTekst.Name = "lbTekst";
            this.lbTekst.Size = new System.Drawing.Size(380, 60);
            // 
            // cbNiePrzypominaj
            // 
            this.cbNiePrzypominaj.AutoSize = true;
            this.cbNiePrzypominaj.Location = new System.Drawing.Point(15, 82);
            this.cbNiePrzypominaj.Name = "cbNiePrzypominaj";
            this.cbNiePrzypominaj.TabIndex = 1;
            this.cbNiePrzypominaj.Text = "Nie przypominaj więcej";
            this.cbNiePrzypominaj.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(317, 78);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // ZakresPLU
            // 
            this.AcceptButton = this.btOK;
            this.ClientSize = new System.Drawing.Size(404, 113);
            this.Controls.Add(this.lbTekst);
            this.Controls.Add(this.cbNiePrzypominaj);
            this.Controls.Add(this.btOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::MiniMag.Properties.Resources.valnolia;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZakresPLU";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Properties.Resources.Title;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ZakresPLU_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ZakresPLU_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on any way of closing, not only OK, so a ticked box is stored even when the
            // window is closed from its title bar.
            if (cbNiePrzypominaj.Checked)
                new DB().UpdateOrInsertParametry("info_" + m_rodzaj, "1");
        }
    }
}
