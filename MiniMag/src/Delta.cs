using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Okno testowe (menu test, "rej"). Tu tylko to, czego używa wywołujący.
    /// </summary>
    public class Delta : Form
    {
        public Delta(int nr)
        {
            this.Text = Properties.Resources.Title;
            this.Icon = global::MiniMag.Properties.Resources.valnolia;
        }
    }
}
