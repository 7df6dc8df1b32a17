using System;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Zakładka danych raportu sprzedaży (TabRC). Mieści formularz RapSales, swojego bliźniaka,
    /// jako kontrolkę i korzysta z jego filtrów, siatki, wydruku, eksportu i wykresu.
    /// </summary>
    public class TabRap : TabPage
    {
        private RapSales rs;
        private int rap;

        public TabRap(int rap) : this(rap, 0, null)
        {
        }

        public TabRap(int rap, int pid, string where)
        {
            this.rap = rap;
            Wstaw(pid, where);
        }

        // RapSales z nieznanym rodzajem filtra pomija InitializeComponent, więc wtedy raport jest bez filtra.
        // Raport liczy zakładka (RapSales_Load), nie zdarzenie Load formularza, które w zakładce przychodzi dopiero z pokazaniem.
        private void Wstaw(int pid, string where)
        {
            rs = (where == "sklep" || where == "kasa" || where == "baza" || where == "grupa") ? new RapSales(rap, pid, where) : new RapSales(rap);
            rs.Load -= rs.RapSales_Load;
            rs.TopLevel = false;
            rs.FormBorderStyle = FormBorderStyle.None;
            rs.Dock = DockStyle.Fill;
            Controls.Add(rs);
            rs.Show();
        }

        /// <summary>
        /// Pierwsze wywołanie wypełnia filtry i dane raportu, kolejne go odświeżają.
        /// </summary>
        public void RapSales_Load(object sender, EventArgs e)
        {
            rs.RapSales_Load(sender, e);
        }

        public void FilterChange(int pid, string where)
        {
            Controls.Remove(rs);
            rs.Dispose();
            Wstaw(pid, where);
            rs.RapSales_Load(null, null);
        }

        public void Print()
        {
            rs.butDruk_Click(null, null);
        }

        public void Export()
        {
            rs.butEx_Click(null, null);
        }

        public Chart Wykres()
        {
            return rs.Wykres();
        }
    }
}
