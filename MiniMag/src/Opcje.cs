using System.Collections;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Opcje programu: okno Preferencji z samą zakładką "Ustawienia" (kasy, magazyn i faktury, kopia).
    /// </summary>
    public class Opcje : Preferencje
    {
        public Opcje()
        {
            this.Text = "Opcje";
            foreach (TabPage page in new ArrayList(tabControl1.TabPages))
                if (page.Name != "tabPage2")
                    tabControl1.TabPages.Remove(page);
        }
    }
}
