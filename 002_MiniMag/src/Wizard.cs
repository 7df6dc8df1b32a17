using System.Data;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Kreator nowej kasy wykrytej przy autodetekcji (ustawienia kasy i połączenia).
    /// m_pid - pid zapisanej kasy; 0 gdy nic nie zapisano.
    /// Tu tylko to, czego używają wywołujący; zapis kasy należy do obsługi kas fiskalnych.
    /// </summary>
    public class Wizard : Form
    {
        public int m_pid = 0;

        public Wizard(GridSuport FTD, DataTable dt, int row, int pidKasy)
        {
            this.Text = "Nowa kasa";
            this.Icon = global::MiniMag.Properties.Resources.valnolia;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
