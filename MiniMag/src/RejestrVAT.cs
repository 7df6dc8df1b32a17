/*
 * Builds a VAT summary for a date range and shows it in a grid. The form's load event and its
 * button both pass the chosen dates to Policz. Policz first regenerates sales through jpk, sums
 * them per JPK field and maps those fields to rates through Stawki. It then sums purchases per
 * field from vat_zakupu. The result is a plain DataTable bound to the grid: sales rows and their
 * total, followed by purchase rows and their total.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MiniMag.Properties;

namespace MiniMag
{
    /// <summary>
    /// Rejestr VAT okresu według stawek: sprzedaż z faktur i korekt tak, jak liczy ją plik JPK
    /// (jpk.ZrobVatSprzedazy), i zakupy z rejestru VAT zakupu (vat_zakupu)
    /// </summary>
    public class RejestrVAT : Form
    {
        // stawka i pola JPK netto / VAT
        static readonly string[,] Stawki = { { "23", "K_19", "K_20" }, { "8", "K_17", "K_18" }, { "5", "K_15", "K_16" }, { "0", "K_13", "" }, { "ZW", "K_10", "" } };
        /// <summary>
        /// The @ prefix lets the C# keyword do serve as the field name.
        /// </summary>
        DateTimePicker od = new DateTimePicker(), @do = new DateTimePicker();
        DataGridView dataGridView1 = new DataGridView();

        public RejestrVAT()
        {
            Name = "RejestrVAT";
            Text = "Rejestr VAT";
            Icon = Resources.valnolia;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 360);
            DateTime pierwszy = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            od.Format = @do.Format = DateTimePickerFormat.Short;
            od.Value = pierwszy;
            // The default range is the current month. The last day is the first of next month
            // minus one day, e.g. starting from the 1st of February this gives the 28th or 29th.
            @do.Value = pierwszy.AddMonths(1).AddDays(-1);
            FlowLayoutPanel panel1 = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            panel1.Controls.Add(new Label { Text = "Od:", AutoSize = true, Margin = new Padding(3, 8, 3, 0) });
            panel1.Controls.Add(od);
            panel1.Controls.Add(new Label { Text = "Do:", AutoSize = true, Margin = new Padding(3, 8, 3, 0) });
            panel1.Controls.Add(@do);
            Button pokaz = new Button { Text = "Pokaż", Name = "btPokaz" };
            // .Date drops any time part the pickers carry, so Policz always gets midnight dates.
            pokaz.Click += delegate { Pokaz(od.Value.Date, @do.Value.Date); };
            panel1.Controls.Add(pokaz);
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // The Fill grid is added before the Top panel, so docking gives the panel its strip
            // first and the grid takes the space below it.
            Controls.Add(dataGridView1);
            Controls.Add(panel1);
            // Fills the grid as soon as the form opens, using the default month.
            Load += delegate { Pokaz(od.Value.Date, @do.Value.Date); };
        }

        private void Pokaz(DateTime odDnia, DateTime doDnia)
        {
            dataGridView1.DataSource = Policz(odDnia, doDnia);
        }

        /// <summary>
        /// Wiersze: sprzedaż w każdej stawce, razem sprzedaż, zakupy według pól JPK, razem zakupy
        /// </summary>
        public static DataTable Policz(DateTime odDnia, DateTime doDnia)
        {
            // The following query has no date filter, so the period reaches the sales figures only
            // through this call, which must run first.
            new jpk().ZrobVatSprzedazy(odDnia, doDnia);
            // GROUP BY gives one row per k_xx, so ToDictionary sees no duplicate keys.
            var kwoty = MainForm.DB.GetDTFromDB("SELECT k_xx, SUM(kwota) AS kwota FROM jpk_sprzedaz_vat GROUP BY k_xx").AsEnumerable()
                .ToDictionary(r => r["k_xx"].ToString(), r => Convert.ToDecimal(r["kwota"]));
            DataTable t = new DataTable();
            t.Columns.Add("Stawka");
            t.Columns.Add("Netto", typeof(decimal));
            t.Columns.Add("VAT", typeof(decimal));
            t.Columns.Add("Brutto", typeof(decimal));
            decimal sn = 0, sv = 0;
            for (int i = 0; i < Stawki.GetLength(0); i++)
            {
                decimal n, v = 0;
                // The single & evaluates both lookups, so n and v are both assigned (0 when a
                // field is missing). A rate is skipped only if neither field has a sum, e.g. K_19
                // = 1000 with no K_20 gives "Sprzedaż 23" 1000, 0, 1000.
                if (!kwoty.TryGetValue(Stawki[i, 1], out n) & !kwoty.TryGetValue(Stawki[i, 2], out v))
                    continue;
                t.Rows.Add("Sprzedaż " + Stawki[i, 0], n, v, n + v);
                sn += n;
                sv += v;
            }
            // This total row is added even when no rate matched, giving zeros.
            t.Rows.Add("Razem sprzedaż", sn, sv, sn + sv);
            // The same sums are reused for the purchase totals.
            sn = sv = 0;
            // Purchases come one row per k_n field in field order, labelled with the field name
            // rather than a rate.
            foreach (DataRow r in Faktura.Tabela("SELECT k_n, SUM(netto) AS netto, SUM(vat) AS vat FROM vat_zakupu WHERE dataZakupu >= @p0 AND dataZakupu <= @p1 GROUP BY k_n ORDER BY k_n",
                odDnia, doDnia.AddDays(1).AddSeconds(-1)).Rows)
            {
                decimal n = Convert.ToDecimal(r["netto"]), v = Convert.ToDecimal(r["vat"]);
                t.Rows.Add("Zakup " + r["k_n"], n, v, n + v);
                sn += n;
                sv += v;
            }
            // This total row is added even when no purchases match, giving zeros.
            t.Rows.Add("Razem zakup", sn, sv, sn + sv);
            return t;
        }
    }
}
