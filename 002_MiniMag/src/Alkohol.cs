using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Raport alkoholowy. Tu tylko to, czego używa wywołujący; raport należy do obsługi raportów.
    /// </summary>
    public class Alkohol : Form
    {
        public Alkohol()
        {
            this.Text = "Raport alkoholowy";
            this.Icon = global::MiniMag.Properties.Resources.valnolia;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
