using System;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Zapis VAT zakupu dokumentu do rejestru JPK.
    /// Rejestr należy do zadania faktur/JPK; tu tylko wywoływane składowe.
    /// </summary>
    public class ZapisJPK : Form
    {
        int pidDok;
        int rodzaj;

        public ZapisJPK(int pidDok, int rodzaj)
        {
            this.pidDok = pidDok;
            this.rodzaj = rodzaj;
            this.Name = "ZapisJPK";
            this.Text = "Rejestr VAT zakupu";
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
