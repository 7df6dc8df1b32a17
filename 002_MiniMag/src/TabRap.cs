using System;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Zakładka danych raportu sprzedaży (TabRC). Mieści formularz RapSales, swojego bliźniaka,
    /// jako kontrolkę i korzysta z jego filtrów, siatki, wydruku i eksportu.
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
        private void Wstaw(int pid, string where)
        {
            rs = (where == "sklep" || where == "kasa" || where == "baza" || where == "grupa") ? new RapSales(rap, pid, where) : new RapSales(rap);
            rs.TopLevel = false;
            rs.FormBorderStyle = FormBorderStyle.None;
            rs.Dock = DockStyle.Fill;
            Controls.Add(rs);
        }

        /// <summary>
        /// Pierwsze wywołanie pokazuje raport (jego Load wypełnia filtry i dane), kolejne go odświeżają.
        /// </summary>
        public void RapSales_Load(object sender, EventArgs e)
        {
            if (!rs.Visible) rs.Show();
            else Klik("button3");
        }

        public void FilterChange(int pid, string where)
        {
            Controls.Remove(rs);
            rs.Dispose();
            Wstaw(pid, where);
            rs.Show();
        }

        public void Print()
        {
            Klik("butDruk");
        }

        public void Export()
        {
            Klik("butEx");
        }

        private void Klik(string przycisk)
        {
            Control[] c = rs.Controls.Find(przycisk, true);
            if (c.Length > 0) ((Button)c[0]).PerformClick();
        }
    }
}
