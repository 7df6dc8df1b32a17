// Zastępnik zewnętrznej kontrolki TabControlEx (rozszerzona zakładka) dla okna głównego MiniMaga.
// MainForm ustawia DrawMode = OwnerDrawFixed i nie obsługuje DrawItem, więc kontrolka sama rysuje
// nagłówki zakładek (wybrana na jasnym tle); reszta to zwykły TabControl.
using System.Drawing;
using System.Windows.Forms;

namespace TabControlExtended
{
    public class TabControlEx : TabControl
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index >= 0 && e.Index < TabPages.Count)
            {
                TabPage tp = TabPages[e.Index];
                bool wybrana = e.Index == SelectedIndex;
                Rectangle r = e.Bounds;
                using (Brush tlo = new SolidBrush(wybrana ? SystemColors.Window : SystemColors.Control))
                    e.Graphics.FillRectangle(tlo, r);
                TextRenderer.DrawText(e.Graphics, tp.Text, Font, r, SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            }
            base.OnDrawItem(e);
        }
    }
}
