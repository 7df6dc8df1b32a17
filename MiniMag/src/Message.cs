/*
 * A modal question dialog whose mode depends on the constructor. With no argument it offers to
 * disconnect an open modem connection; with an article name it asks whether to remove the article
 * from the warehouse only or also from the base. In article mode the choice is stored in the
 * static ArticleMgr flags, not in the dialog result. Cancel and Escape both close with
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Okno komunikatu: Message() - połączenie modemowe pozostało otwarte (rozłączyć / pozostawić),
    /// Message(nazwa) - usuwanie towaru z magazynu lub z magazynu i bazy (ArticleMgr.RemoveFromMag/RemoveFromBaza)
    /// </summary>
    public class Message : Form
    {
        private Label label1;
        private Button button1;
        private Button button2;
        private Button button3;
        /// <summary>
        /// Selects the mode for button1_Click; it stays false in the modem constructor.
        /// </summary>
        private bool m_towar;

        /// <summary>
        /// Połączenie modemowe
        /// </summary>
        public Message()
        {
            InitializeComponent();
            PolaczeniaKas pol = new PolaczeniaKas();
            label1.Text = "Połączenie modemowe z nr " + pol.nrTelParametry() + " jest nadal aktywne.\nCzy rozłączyć połączenie?";
            button1.Text = "Rozłącz";
            button2.Text = "Pozostaw";
            button3.Visible = false;
        }

        /// <summary>
        /// Usuwanie towaru
        /// </summary>
        public Message(string nazwa)
        {
            InitializeComponent();
            m_towar = true;
            // Both flags are reset first, so cancelling does not keep a removal choice from an
            // earlier dialog.
            ArticleMgr.RemoveFromMag = false;
            ArticleMgr.RemoveFromBaza = false;
            label1.Text = "Usuwanie towaru: " + nazwa;
            button1.Text = "Z magazynu";
            button2.Text = "Anuluj";
            button3.Text = "Z magazynu i bazy";
            button3.Visible = true;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(12, 12);
            this.label1.Size = new Size(360, 50);
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.Location = new Point(12, 72);
            this.button1.Size = new Size(110, 25);
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button3
            // 
            this.button3.Location = new Point(137, 72);
            this.button3.Size = new Size(110, 25);
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(262, 72);
            this.button2.Size = new Size(110, 25);
            this.button2.DialogResult = DialogResult.Cancel;
            // 
            // Message
            // 
            this.ClientSize = new Size(384, 110);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.CancelButton = this.button2;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = MiniMag.Properties.Resources.Title;
            this.ResumeLayout(false);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (m_towar)
            {
                ArticleMgr.RemoveFromMag = true;
            }
            else
            {
                PolaczeniaKas pol = new PolaczeniaKas();
                if (pol.rozlaczPolaczenie())
                    PolaczeniaKas.wpiszNrModemuDoParametrow(0, false);
                else
                    MessageBox.Show("Nie udało się rozłączyć połączenia modemowego.", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // OK is set in both modes, even when disconnecting failed.
            DialogResult = DialogResult.OK;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            ArticleMgr.RemoveFromMag = true;
            ArticleMgr.RemoveFromBaza = true;
            DialogResult = DialogResult.OK;
        }
    }
}
