/*
 * Builds the yearly statement of alcoholic drink sales. The form collects a year, a shop, three
 * checklists of product groups (one per strength class) and free-text header fields. Oblicz runs
 * one grouped sales query for that year and shop. For each class it then sums the rows whose
 * product group is checked in that class's list, shows the sum in a read-only box and passes it to
 * the report as a parameter. The matching product rows go into the reporttowary table of a fresh
 * DataRap1 set, which becomes the report's data source. Print and Export each call Oblicz first,
 * so the output follows the current inputs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Raport alkoholowy: oświadczenie o wartości sprzedaży napojów alkoholowych w roku, osobno dla
    /// napojów do 4,5% alkoholu i piwa, od 4,5% do 18% i powyżej 18% (AlkoholeReport). Napoje rodzaju to
    /// towary z grup towarowych zaznaczonych przy nim; sprzedaż z kas wybranego sklepu (placówki).
    /// </summary>
    public class Alkohol : Form
    {
        // parametry raportu z wartością sprzedaży rodzaju napojów i ich opisy
        static readonly string[] rodzaje = { "p_slabe", "p_srednie", "p_mocne" };
        /// <summary>
        /// Indexes line up with rodzaje, grupy and wartosci. Entry i labels checklist i and is also
        /// written as the class column of every report row counted for class i.
        /// </summary>
        static readonly string[] opisy = { "do 4,5% alkoholu oraz piwo", "powyżej 4,5% do 18% alkoholu (bez piwa)", "powyżej 18% alkoholu" };

        /// <summary>
        /// Limited to 2000–2100 and preset to the year before the current one.
        /// </summary>
        private NumericUpDown rok = new NumericUpDown();
        private ComboBox sklep = new ComboBox();
        /// <summary>
        /// Every checklist holds all groups, and each class is summed on its own. A group checked
        /// in two lists therefore counts in both sums.
        /// </summary>
        private CheckedListBox[] grupy = new CheckedListBox[3];
        private TextBox[] wartosci = new TextBox[3];
        /// <summary>
        /// Maps a report parameter name to its text box. Oblicz sends every entry, so a field
        /// created through Pole reaches the report with no other change. Dictionary.Add throws if a
        /// name is repeated.
        /// </summary>
        private Dictionary<string, TextBox> pola = new Dictionary<string, TextBox>();
        private CrystalReportViewer crystalReportViewer1 = new CrystalReportViewer();
        /// <summary>
        /// Replaced by a new report object on every call to Oblicz.
        /// </summary>
        private ReportDocument raport;

        public Alkohol()
        {
            this.Text = "Raport alkoholowy";
            this.Icon = global::MiniMag.Properties.Resources.valnolia;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(1000, 640);

            Panel panel1 = new Panel();
            panel1.Dock = DockStyle.Left;
            panel1.Width = 420;
            panel1.AutoScroll = true;
            // Running top position for the next row of controls; Etykieta and Przycisk move it
            // down.
            int y = 8;
            Etykieta(panel1, "Rok", ref y, rok);
            rok.Minimum = 2000;
            rok.Maximum = 2100;
            rok.Value = DateTime.Today.Year - 1;
            Etykieta(panel1, "Placówka (sklep)", ref y, sklep);
            sklep.DropDownStyle = ComboBoxStyle.DropDownList;
            sklep.DisplayMember = "Display";
            // The -1 entry means all shops; the query's (@sklep = -1 or ...) test depends on
            // exactly this value.
            sklep.Items.Add(new AddValue("wszystkie", -1));
            foreach (DataRow dr in MainForm.DB.GetDTFromDB("select pid, nazwa from sklepy order by nazwa").Rows)
                sklep.Items.Add(new AddValue(dr["nazwa"].ToString(), Convert.ToInt64(dr["pid"])));
            sklep.SelectedIndex = 0;

            // Loaded once and reused for all three checklists. The left join keeps groups with no
            // matching base; their base name is DBNull, which concatenates as empty text, so such
            // a group shows as, for example, Piwo ().
            DataTable dtGrupy = MainForm.DB.GetDTFromDB("select grupy.pid, grupy.grupa, bazy.nazwa from grupy left join bazy on grupy.pid_bazy = bazy.pid order by bazy.nazwa, grupy.grupa");
            for (int i = 0; i < 3; i++)
            {
                grupy[i] = new CheckedListBox();
                grupy[i].Name = rodzaje[i];
                grupy[i].Height = 64;
                grupy[i].CheckOnClick = true;
                grupy[i].DisplayMember = "Display";
                foreach (DataRow dr in dtGrupy.Rows)
                    grupy[i].Items.Add(new AddValue(dr["grupa"] + " (" + dr["nazwa"] + ")", Convert.ToInt64(dr["pid"])));
                Etykieta(panel1, "Grupy towarów: napoje " + opisy[i], ref y, grupy[i]);
                wartosci[i] = new TextBox();
                wartosci[i].ReadOnly = true;
                Etykieta(panel1, "Wartość sprzedaży [zł]", ref y, wartosci[i]);
            }

            // dane firmy z parametrów programu, odbiorca i stopka do wpisania
            Pole(panel1, "p_nazwa", "Firma", MainForm.MForm.m_licencja.getCompanyName(), ref y);
            Pole(panel1, "p_adres", "Adres", MainForm.MForm.m_adres, ref y);
            Pole(panel1, "p_kod", "Kod pocztowy", MainForm.MForm.m_kod, ref y);
            Pole(panel1, "p_miasto_f", "Miejscowość", MainForm.MForm.m_miasto, ref y);
            Pole(panel1, "p_tel", "Telefon", "", ref y);
            Pole(panel1, "p_odb_nazwa", "Odbiorca", "", ref y);
            Pole(panel1, "p_odb_adres", "Adres odbiorcy", "", ref y);
            Pole(panel1, "p_odb_kod", "Kod pocztowy odbiorcy", "", ref y);
            Pole(panel1, "p_odb_miasto", "Miejscowość odbiorcy", "", ref y);
            Pole(panel1, "p_miasto", "Miejscowość wystawienia", MainForm.MForm.m_miasto, ref y);
            Pole(panel1, "p_dnia", "Dnia", DateTime.Today.ToShortDateString(), ref y);
            Pole(panel1, "p_stopka", "Stopka", "", ref y);

            Button butOblicz = Przycisk(panel1, "butOblicz", "Oblicz", 8, ref y);
            butOblicz.Click += new EventHandler(butOblicz_Click);
            // Przycisk moved y down by 28. Stepping back puts the next button on the same row, so
            // the three buttons sit at x 8, 108 and 208.
            y -= 28;
            // Printing recalculates first, so the printout matches the current inputs even if
            // Oblicz was never pressed.
            Przycisk(panel1, "butDruk", "Drukuj", 108, ref y).Click += delegate { Oblicz(); crystalReportViewer1.PrintReport(); };
            y -= 28;
            Przycisk(panel1, "butEx", "Eksport", 208, ref y).Click += delegate { Oblicz(); crystalReportViewer1.ExportReport(); };

            crystalReportViewer1.Name = "crystalReportViewer1";
            crystalReportViewer1.Dock = DockStyle.Fill;
            // The Fill viewer is added before the Left panel. Docking is laid out starting from
            // the last added control, so the panel takes its 420 px first and the viewer fills
            // what remains.
            this.Controls.Add(crystalReportViewer1);
            this.Controls.Add(panel1);
        }

        /// <summary>
        /// Puts a label at x 8 and the control at x 160, 3 px higher so their text lines up. It
        /// then moves y down by the control height (at least 20) plus 6: a 64 px checklist advances
        /// y by 70, a 20 px text box by 26.
        /// </summary>
        private static void Etykieta(Panel panel, string tekst, ref int y, Control c)
        {
            Label l = new Label();
            l.Text = tekst + ":";
            l.AutoSize = true;
            l.Location = new Point(8, y);
            panel.Controls.Add(l);
            c.Location = new Point(160, y - 3);
            c.Width = 230;
            panel.Controls.Add(c);
            y += Math.Max(c.Height, 20) + 6;
        }

        /// <summary>
        /// The box name and its dictionary key are both the report parameter name.
        /// </summary>
        private void Pole(Panel panel, string parametr, string tekst, string wartosc, ref int y)
        {
            TextBox tb = new TextBox();
            tb.Name = parametr;
            tb.Text = wartosc;
            pola.Add(parametr, tb);
            Etykieta(panel, tekst, ref y, tb);
        }

        private static Button Przycisk(Panel panel, string nazwa, string tekst, int x, ref int y)
        {
            Button b = new Button();
            b.Name = nazwa;
            b.Text = tekst;
            b.Location = new Point(x, y);
            b.Size = new Size(90, 23);
            panel.Controls.Add(b);
            y += 28;
            return b;
        }

        private void butOblicz_Click(object sender, EventArgs e)
        {
            Oblicz();
        }

        /// <summary>
        /// Sprzedaż towarów zaznaczonych grup w roku (zwroty odliczone) po rodzajach napojów; raport dostaje
        /// wiersze towarów (reporttowary: rodzaj, towar, ilość, wartość), sumy rodzajów i dane oświadczenia.
        /// </summary>
        private void Oblicz()
        {
            AddValue placowka = (AddValue)sklep.SelectedItem;
            // Sums quantity and value per product and group over the year's sales of the chosen
            // shop's tills. The date range is half-open, so sales at any hour of the year's last
            // day count and none from the next year do.
            SqlCeCommand cmd = new SqlCeCommand("select produkty.pid_grupy, produkty.nazwa, sum(sprzedaz.ilosc) as ilosc, sum(sprzedaz.wartosc) as wartosc " +
                "from sprzedaz inner join produkty on sprzedaz.pid_towaru = produkty.pid inner join kasy on sprzedaz.pid_kasy = kasy.pid " +
                "where sprzedaz.data >= @od and sprzedaz.data < @do and (@sklep = -1 or kasy.pid_sklepu = @sklep) " +
                "group by produkty.pid_grupy, produkty.nazwa order by produkty.nazwa", (SqlCeConnection)DBSQL.ConnectionToDB);
            cmd.Parameters.AddWithValue("@od", new DateTime((int)rok.Value, 1, 1));
            // For year N the range starts at January 1 of N and ends just before January 1 of N+1.
            cmd.Parameters.AddWithValue("@do", new DateTime((int)rok.Value + 1, 1, 1));
            // The -1 sentinel passes through unchanged and switches off the shop filter in the
            // query.
            cmd.Parameters.AddWithValue("@sklep", (int)placowka.Value);
            // The shared connection is opened only if it is closed, and it is left open
            // afterwards.
            if (cmd.Connection.State == ConnectionState.Closed)
                cmd.Connection.Open();
            DataTable sprzedaz = new DataTable();
            using (IDataReader r = cmd.ExecuteReader())
                sprzedaz.Load(r);

            // A new set on each run, so rows from an earlier calculation never carry over.
            Crystal.DataRap1 data = new Crystal.DataRap1();
            raport = new Crystal.CachedAlkoholeReport().CreateReport();
            for (int i = 0; i < 3; i++)
            {
                // Each class scans all sales rows and keeps only those whose group is checked in
                // its own list.
                decimal suma = 0;
                foreach (DataRow dr in sprzedaz.Rows)
                {
                    bool zaznaczona = false;
                    foreach (AddValue g in grupy[i].CheckedItems)
                        zaznaczona |= dr["pid_grupy"] != DBNull.Value && g.Value == Convert.ToInt64(dr["pid_grupy"]);
                    if (!zaznaczona) continue;
                    suma += Convert.ToDecimal(dr["wartosc"]);
                    // Values fill col1–col4 by position. Quantity keeps up to three decimals
                    // without trailing zeros (12.500 gives 12.5, with the current culture's
                    // separator); value uses N2.
                    data.reporttowary.Rows.Add(opisy[i], dr["nazwa"], Convert.ToDecimal(dr["ilosc"]).ToString("0.###"), Convert.ToDecimal(dr["wartosc"]).ToString("N2"));
                }
                wartosci[i].Text = suma.ToString("N2");
                // The report receives the same formatted text shown in the box, not the decimal.
                raport.SetParameterValue(rodzaje[i], wartosci[i].Text);
            }
            // Bound only after all three classes have added their rows.
            raport.SetDataSource(data);
            raport.SetParameterValue("p_rok", rok.Value.ToString());
            // Left empty when all shops are chosen.
            raport.SetParameterValue("p_placowka", placowka.Value == -1 ? "" : placowka.Display);
            foreach (KeyValuePair<string, TextBox> p in pola)
                raport.SetParameterValue(p.Key, p.Value.Text);
            // Assigning the source makes the viewer show the newly built report.
            crystalReportViewer1.ReportSource = raport;
        }
    }
}
