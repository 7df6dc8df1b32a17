using System.Collections;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Opcje magazynu i faktur: okno Preferencji z samą zakładką "Magazyn i faktury".
    /// </summary>
    public class Opcje : Preferencje
    {
        public Opcje()
        {
            this.Text = "Opcje";
            foreach (TabPage page in new ArrayList(tabControl1.TabPages))
                if (page.Name != "tabPage3")
                    tabControl1.TabPages.Remove(page);
        }
    }
}
