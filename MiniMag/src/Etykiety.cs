/*
 * A modal dialog. The constructor loads the label databases into the combo box and preselects the
 * existing-database option if there are any. The OK handler checks the choice and copies it into
 * the public fields that the caller reads after the dialog closes.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Wybór bazy etykiet dla kodów z terminala (ServerTerminal.ZrobKody): istniejąca baza etykiet (pidBazy)
    /// albo nowa o podanej nazwie (nowa, nazwaBazy); ok po zatwierdzeniu. Bazy etykiet to bazy z id_kasy=-10087,
    /// tak zakłada je ZrobKody; zwykłych baz towarowych okno nie pokazuje, bo ZrobKody kasuje towary wybranej bazy.
    /// </summary>
    public class Etykiety : Form
    {
        /// <summary>
        /// Stays false when the dialog is closed with Anuluj, Escape or the close box; only
        /// btOK_Click sets it.
        /// </summary>
        public bool ok;
        public bool nowa;
        public int pidBazy;
        public string nazwaBazy;

        private System.Windows.Forms.RadioButton rbIstniejaca;
        private System.Windows.Forms.ComboBox cbBazy;
        private System.Windows.Forms.RadioButton rbNowa;
        private System.Windows.Forms.TextBox tbNazwa;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btAnuluj;

        public Etykiety()
        {
            InitializeComponent();
            cbBazy.DisplayMember = "nazwa";
            cbBazy.ValueMember = "pid";
            cbBazy.DataSource = new DB().GetDTFromDB("select pid, nazwa from bazy where id_kasy=-10087 order by nazwa");
            // With no label databases, the existing option is disabled and Nowa is preselected, so
            // the user has to type a name.
            rbIstniejaca.Enabled = cbBazy.Items.Count > 0;
            rbIstniejaca.Checked = rbIstniejaca.Enabled;
            rbNowa.Checked = !rbIstniejaca.Enabled;
        }

        private void InitializeComponent()
        {
            this.rbIstniejaca = new System.Windows.Forms.RadioButton();
            this.cbBazy = new System.Windows.Forms.ComboBox();
            this.rbNowa = new System.Windows.Forms.RadioButton();
            this.tbNazwa = new System.Windows.Forms.TextBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbIstniejaca
            // 
            this.rbIstniejaca.AutoSize = true;
            this.rbIstniejaca.Location = new System.Drawing.Point(12, 12);
            this.rbIstniejaca.Name = "rbIstniejaca";
            this.rbIstniejaca.TabIndex = 0;
            this.rbIstniejaca.Text = "Istniejąca baza etykiet";
            // 
            // cbBazy
            // 
            this.cbBazy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBazy.Location = new System.Drawing.Point(30, 35);
            this.cbBazy.Name = "cbBazy";
            this.cbBazy.Size = new System.Drawing.Size(260, 21);
            this.cbBazy.TabIndex = 1;
            // 
            // rbNowa
            // 
            this.rbNowa.AutoSize = true;
            this.rbNowa.Location = new System.Drawing.Point(12, 65);
            this.rbNowa.Name = "rbNowa";
            this.rbNowa.TabIndex = 2;
            this.rbNowa.Text = "Nowa baza etykiet";
            // 
            // tbNazwa
            // 
            this.tbNazwa.Location = new System.Drawing.Point(30, 88);
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.Size = new System.Drawing.Size(260, 20);
            this.tbNazwa.TabIndex = 3;
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(134, 122);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 4;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btAnuluj.Location = new System.Drawing.Point(215, 122);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 5;
            this.btAnuluj.Text = "Anuluj";
            // 
            // Etykiety
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btAnuluj;
            this.ClientSize = new System.Drawing.Size(304, 157);
            this.Controls.Add(this.rbIstniejaca);
            this.Controls.Add(this.cbBazy);
            this.Controls.Add(this.rbNowa);
            this.Controls.Add(this.tbNazwa);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Etykiety";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Etykiety";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            nowa = rbNowa.Checked;
            nazwaBazy = tbNazwa.Text.Trim();
            // The dialog stays open until a non-blank name is given; the name is trimmed first.
            if (nowa && nazwaBazy.Length == 0)
            {
                MessageBox.Show("Podaj nazwę nowej bazy etykiet.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // pidBazy is set only for the existing option; for a new database it keeps its
            // previous value.
            if (!nowa)
                pidBazy = (int)cbBazy.SelectedValue;
            ok = true;
            Close();
        }
    }
}
