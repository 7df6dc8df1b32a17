/*
 * Draws a bar chart of one table column against another, painted by hand in OnPaint and repainted
 * on every resize. The constructor only stores the table and the column names; Draw shows the
 * form. Each paint pass finds the largest y value and checks whether groupCol varies across rows.
 * It then scales every bar to that maximum and labels it with its x value, adding the group value
 * when there are several groups.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Wykres słupkowy danych raportu: wartość yCol dla każdego xCol; groupCol (miesiąc, rok)
    /// dopisywany jest do etykiet, gdy dane obejmują więcej niż jedną grupę.
    /// </summary>
    public class Chart : Form
    {
        private string tytul, opisY, xCol, yCol, groupCol;
        private DataTable DT;

        public Chart(string tytul, string opisY, DataTable DT, string xCol, string yCol, string groupCol)
        {
            this.tytul = tytul;
            this.opisY = opisY;
            this.DT = DT;
            this.xCol = xCol;
            this.yCol = yCol;
            this.groupCol = groupCol;
            this.ClientSize = new Size(700, 450);
            this.BackColor = Color.White;
            this.DoubleBuffered = true;
            this.Icon = MiniMag.Properties.Resources.valnolia;
            this.StartPosition = FormStartPosition.CenterParent;
            // Bar sizes depend on the client size, so a resize must repaint the whole form.
            this.Resize += delegate(object s, EventArgs e) { Invalidate(); };
        }

        public void Draw()
        {
            Show();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Font f = new Font("Microsoft Sans Serif", 8f);
            int n = DT.Rows.Count;
            decimal max = 0;
            bool grupy = false;
            foreach (DataRow r in DT.Rows)
            {
                max = Math.Max(max, Convert.ToDecimal(r[yCol]));
                // Compares each row with the first; any difference switches to per-bar group
                // labels.
                if (!Equals(r[groupCol], DT.Rows[0][groupCol])) grupy = true;
            }
            // With a single group, its value goes after the title instead of on each label.
            string t = tytul + (n > 0 && !grupy ? DT.Rows[0][groupCol].ToString() : "");
            g.DrawString(t, new Font("Microsoft Sans Serif", 10f, FontStyle.Bold), Brushes.Black, 10, 8);
            g.DrawString(opisY, f, Brushes.Black, 10, 30);
            int l = 70, gora = 50, dol = ClientSize.Height - 40, szer = ClientSize.Width - l - 20;
            g.DrawLine(Pens.Black, l, gora, l, dol);
            g.DrawLine(Pens.Black, l, dol, l + szer, dol);
            // No rows, or no positive maximum, leaves only the axes; this also avoids dividing by
            // zero below.
            if (n == 0 || max <= 0) return;
            g.DrawString(max.ToString("N2"), f, Brushes.Black, 5, gora - 6);
            float krok = (float)szer / n;
            for (int i = 0; i < n; i++)
            {
                DataRow r = DT.Rows[i];
                // Height is proportional to the maximum: with max 200, a value of 50 and 360 px
                // between top and bottom, the bar is 90 px tall.
                float h = (float)(Convert.ToDecimal(r[yCol]) / max) * (dol - gora);
                // Each bar fills 70% of its slot, leaving 15% on each side.
                g.FillRectangle(Brushes.SteelBlue, l + i * krok + krok * 0.15f, dol - h, krok * 0.7f, h);
                string x = r[xCol] + (grupy ? "." + r[groupCol] : "");
                g.DrawString(x, f, Brushes.Black, l + i * krok + krok * 0.15f, dol + 4);
            }
        }
    }
}
