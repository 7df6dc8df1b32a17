using System;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Zakładka wykresu raportu sprzedaży (TabRC): przy każdym pokazaniu rysuje wykres (Chart)
    /// danych z zakładki raportu, taki jak przycisk Wykres raportu.
    /// </summary>
    public class TabChart : TabPage
    {
        public TabChart()
        {
            this.Text = "Wykres";
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            TabControl zakladki = Parent as TabControl;
            if (zakladki != null && zakladki.SelectedTab == this) Rysuj();
        }

        private void Rysuj()
        {
            while (Controls.Count > 0) Controls[0].Dispose();
            Chart wykres = ((TabRap)Parent.Controls[0]).Wykres();
            if (wykres == null) return;
            wykres.TopLevel = false;
            wykres.FormBorderStyle = FormBorderStyle.None;
            wykres.Dock = DockStyle.Fill;
            Controls.Add(wykres);
            wykres.Show();
        }
    }
}
