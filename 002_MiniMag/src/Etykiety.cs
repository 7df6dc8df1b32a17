using System;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Wybór bazy etykiet: istniejąca (pidBazy) albo nowa (nazwaBazy).
    /// Etykiety należą do zadania etykiet; tu tylko wywoływane składowe.
    /// </summary>
    public class Etykiety : Form
    {
        public bool ok;
        public bool nowa;
        public int pidBazy;
        public string nazwaBazy;

        public Etykiety()
        {
            this.Name = "Etykiety";
            this.Text = "Etykiety";
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
