using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Zakładka wykresu raportu sprzedaży (TabRC); wykres rysuje przycisk Wykres danych raportu (Chart).
    /// </summary>
    public class TabChart : TabPage
    {
        public TabChart()
        {
            this.Text = "Wykres";
        }
    }
}
