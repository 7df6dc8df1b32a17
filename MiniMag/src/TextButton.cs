/*
 * A user control that pairs a borderless text box with a button. Its Text is the box's text, and
 * its ButtonClick is raised from the button's click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Pole tekstowe z przyciskiem, nakładane na komórkę siatki (NowePrzychodzace.txbtnControl)
    /// </summary>
    public class TextButton : UserControl
    {
        private TextBox textBox;
        private Button button;

        public event EventHandler ButtonClick;

        public TextButton()
        {
            textBox = new TextBox();
            button = new Button();
            textBox.BorderStyle = BorderStyle.None;
            button.FlatStyle = FlatStyle.System;
            // Raised with the control as sender, not the inner button.
            button.Click += delegate(object sender, EventArgs e) { if (ButtonClick != null) ButtonClick(this, e); };
            Controls.Add(textBox);
            Controls.Add(button);
            renderControl();
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public string ButtonText
        {
            get { return button.Text; }
            set { button.Text = value; }
        }

        /// <summary>
        /// Rozmieszcza pole i przycisk w bieżącym rozmiarze kontrolki
        /// </summary>
        public void renderControl()
        {
            // The button is a square of the smaller side at the right, and the box fills the rest,
            // centred vertically. E.g. a 100x20 control gives a 20x20 button at x 80 and an
            // 80-wide box. Only the constructor calls this here.
            int szer = Math.Min(Height, Width);
            button.SetBounds(Width - szer, 0, szer, Height);
            textBox.SetBounds(0, (Height - textBox.Height) / 2, Math.Max(0, Width - szer), textBox.Height);
        }
    }
}
