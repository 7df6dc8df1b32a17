using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Towary: rodzaj operacji na towarze, w której otwierany jest formularz Towar.
    /// </summary>
    public class Towary : UserControl
    {
        public enum Operation { New, Modify, Copy }
    }
}
