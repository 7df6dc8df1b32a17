/*
 * Builds one of several sales reports over a date range and shows it as a grid, a footer total or
 * average, an optional chart and a Crystal report for printing or export; the filters are shop,
 * till, database and product group. A constructor fixes the report number and an optional preset
 * id, and InitRapSales sets the title and default dates and writes that id into a hidden text box.
 * RapSales_Load runs on Load and again from the button, the date pickers and user combo choices.
 * On its first pass it fills the combos; every run then wraps the form-derived WHERE clause in a
 * report-specific query, fills the grid and footer, and copies the rows and string parameters into
 * a new Crystal report. The combos and hidden id boxes are kept in step by the
 * SelectedIndexChanged handlers, and the m_comit flag lets only user-committed choices trigger a
 * rebuild.
 */
using System;
using System.Net.Sockets;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Collections;
using System.Management;
using API_ServerTerm;
using System.Xml.Linq;
using ciph8000;

namespace MiniMag
{
    /// <summary>
    /// One instance serves one report number for its whole life, since NoRap is set once in
    /// InitRapSales and never changed afterwards.
    /// </summary>
    public class RapSales : Form
    {
        /// <summary>
        /// Grid helper bound to the sprzedaz table and dataGridView1; its DT is what SumAvarage,
        /// Wykres and the Crystal copy read after each query.
        /// </summary>
        GridSuport FTD;

        /// <summary>
        /// Chosen at construction; it selects the title, the default start date, the query branch,
        /// the footer calculation and the chart. Only 1 to 9, 13 and 14 have query branches.
        /// </summary>
        int NoRap;
        string syFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        private Panel panel1;
        private DataGridView dataGridView1;
        private Panel panel2;
        private Label label3;
        private MyTextBox RRxsprzedazxpid_kasy;
        private Label label4;
        private MyTextBox RRxsprzedazxpid_sklepu;
        private GroupBox groupBox1;
        private Label label2;
        private DateTimePicker R2xsprzedazxdata;
        private DateTimePicker R1xsprzedazxdata;
        private Label label1;
        private MyTextBox myTextBox2;
        private Label label5;
        private Button button3;
        private Button button4;
        private Label label6;
        private MyTextBox RRxsprzedazxpid_bazy;
        private Label label7;
        private MyTextBox RRxsprzedazxpid_grupy;
        private ComboBox comboGrupa;
        private ComboBox comboBaza;
        private ComboBox comboKasa;
        private ComboBox comboSklep;
        private Button buttAll;
        private GroupBox groupBox2;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private Crystal.CrystalReport1 CrystalReport11;
        private Button butEx;
        private Button butDruk;
        private ComboBox comboZdefinowany;
        private Button butNowy;
        private Label labelZdefiniowany;
        private GroupBox groupZfefinowany;
        /// <summary>
        /// True until the first RapSales_Load call has filled the combos.
        /// </summary>
        bool m_load = true;
        /// <summary>
        /// Set by SelectionChangeCommitted and consumed by the next SelectedIndexChanged, so only a
        /// user pick reloads.
        /// </summary>
        bool m_comit = false;

        /// <summary>
        /// What selects which filter the PID fills; any other value leaves the form without
        /// InitializeComponent being called.
        /// </summary>
        public RapSales(int NoRap, int PID, string What)
        {
            // The comparisons are case-sensitive. A PID of 0 or less is passed on but ignored by
            // InitRapSales, so the form then opens unfiltered.
            if (What == "sklep") InitRapSales(NoRap, PID, 0, 0, 0);
            if (What == "kasa") InitRapSales(NoRap, 0, PID, 0, 0);
            if (What == "baza") InitRapSales(NoRap, 0, 0, PID, 0);
            if (What == "grupa") InitRapSales(NoRap, 0, 0, 0, PID);
        }
        /// <summary>
        /// Opens the report with all four ids at 0, so none of the hidden filter boxes is filled.
        /// </summary>
        public RapSales(int NoRap)
        {
            InitRapSales(NoRap, 0, 0, 0, 0);
        }

        /// <summary>
        /// InitializeComponent has to come first because every control written below, and the Load
        /// hook that later runs the query, are created there.
        /// </summary>
        void InitRapSales(int NoRap, int PIDSklepu, int PIDKasy, int PIDBazy, int PIDGrupy)
        {
            InitializeComponent();
            this.NoRap = NoRap;

            // Created after InitializeComponent so that dataGridView1 already exists when the
            // helper binds to it.
            FTD = new GridSuport("sprzedaz", dataGridView1);

            if (PIDSklepu > 0) RRxsprzedazxpid_sklepu.Text = PIDSklepu.ToString();
            if (PIDKasy > 0)   RRxsprzedazxpid_kasy.Text = PIDKasy.ToString();
            if (PIDBazy > 0)   RRxsprzedazxpid_bazy.Text = PIDBazy.ToString();
            if (PIDGrupy > 0)  RRxsprzedazxpid_grupy.Text = PIDGrupy.ToString();

            // Sets the title and default start date per report: 1, 6 and 8 start on the first of
            // the current month, 2 on 1 January, the rest on today. Example: on 17 May,
            // AddDays(-17 + 1) gives 1 May.
            if (NoRap == 1)
            {
                this.Text = "Utarg dzienny";
                R1xsprzedazxdata.Value = DateTime.Today.AddDays(-DateTime.Today.Day + 1);
            }
            if (NoRap == 2)
            {
                this.Text = "Utarg miesięczny";
                // Example: for 9 February DayOfYear is 40, and AddDays(-39) lands on 1 January.
                R1xsprzedazxdata.Value = DateTime.Today.AddDays(-DateTime.Today.DayOfYear + 1);
            }                
            if (NoRap == 3)
            {
                this.Text = "Bestsellery";
                R1xsprzedazxdata.Value = DateTime.Today;
                button4.Visible = false;
            }
            if (NoRap == 4)
            {
                this.Text = "Towary niechodliwe";
                R1xsprzedazxdata.Value = DateTime.Today;
                button4.Visible = false;
            }
            if (NoRap == 5)
            {
                this.Text = "Średni koszyk";
                R1xsprzedazxdata.Value = DateTime.Today;
            }
            if (NoRap == 6)
            {
                this.Text = "Koszyk miesięczny";
                R1xsprzedazxdata.Value = DateTime.Today.AddDays(-DateTime.Today.Day + 1);
            }
            if (NoRap == 7)
            {
                this.Text = "Dzienna ilość kupujących";
                R1xsprzedazxdata.Value = DateTime.Today;
            }
            if (NoRap == 8)
            {
                this.Text = "Miesięczna ilość kupujących";
                R1xsprzedazxdata.Value = DateTime.Today.AddDays(-DateTime.Today.Day + 1);
            }
            // Margin (9), summary sales (13) and daily profit (14) start on the first of the month;
            // only daily profit has a chart.
            if (NoRap == 9 || NoRap == 13 || NoRap == 14)
            {
                this.Text = NoRap == 9 ? "Marża" : NoRap == 13 ? "Sprzedaż (sumaryczna)" : "Zysk dzienny";
                R1xsprzedazxdata.Value = DateTime.Today.AddDays(-DateTime.Today.Day + 1);
                // The designer starts button4 hidden and the branches for 1, 2 and 5 to 8 never
                // show it, so report 14 is the only one whose chart button becomes visible.
                button4.Visible = NoRap == 14;
            }
            // Every report ends on today, and each default start date above is on or before it, so
            // the initial range is never reversed.
            R2xsprzedazxdata.Value = DateTime.Today;
        }

        /// <summary>
        /// Also called with null arguments by button3, the date pickers' CloseUp and the combo
        /// handlers; sender and e are not read.
        /// </summary>
        internal void RapSales_Load(object sender, EventArgs e)
        {
            // Combos are filled only on the first pass; later calls (button, date close-up, combo
            // change) reuse this method just to rebuild the query and report, so combos are not
            // reset each time.
            if (m_load)
            {
                m_load = false;
                // InitCombo reads the hidden boxes, so an id preset by the constructor already
                // narrows the first listing of the combos.
                InitCombo(RRxsprzedazxpid_sklepu.Text, RRxsprzedazxpid_kasy.Text, RRxsprzedazxpid_bazy.Text, RRxsprzedazxpid_grupy.Text);
            }
            
            // Collects the Crystal parameters. Hashtable.Add throws on a duplicate key, so each
            // key may be added only once per run; rap_name is added either in branch 1 or in the
            // 9/13/14 step, never both.
            Hashtable ht = new Hashtable();
            // The fixed yyyy-MM-dd pattern keeps the parameter text independent of the user's
            // culture, and .Date drops the time part.
            ht.Add("data_od", R1xsprzedazxdata.Value.Date.ToString("yyyy-MM-dd"));
            ht.Add("data_do", R2xsprzedazxdata.Value.Date.ToString("yyyy-MM-dd"));
            // The combos' display texts, not their ids, go to the report as captions.
            ht.Add("sklep", comboSklep.Text);
            ht.Add("kasa", comboKasa.Text);
            ht.Add("baza", comboBaza.Text);
            ht.Add("grupa", comboGrupa.Text);

            // Guard for the day-grouped reports (1, 5, 7): their queries drop the year, so a range
            // spanning two years would merge rows such as the 3rd of March from both years.
            if ((NoRap == 1 || NoRap == 5 || NoRap == 7 || NoRap == 14) && (R1xsprzedazxdata.Value.Year != R2xsprzedazxdata.Value.Year))
            {
                // Returning here leaves the grid, footer and report as the previous run left them.
                MessageBox.Show("Ten raport może być tylko w jednym roku kalendarzowym!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string FiltrWhere = "", Zapytanie = "", Zapytanie1 = "", ZapytanieSelect = "", ZapytanieGroup = "";
#region Utworzenie zapytania
            // CreateSQLCmdForm builds the WHERE clause from this form's controls, including the
            // hidden RRx... text boxes holding the chosen ids; those boxes must be set before this
            // call.
            FTD.UtilReport.CreateSQLCmdForm(this, out FiltrWhere, out Zapytanie);
            #region Dzienny i miesiczny utarg           
            if (NoRap == 1) // dzienny utarg
            {
                // The aliases dzien and miesiac are the column names that Wykres reads for report
                // 1.
                ZapytanieSelect = "day AS dzien, month AS miesiac";
                ZapytanieGroup = ",sum(wartosc) as utarg";
                // Daily takings group by month and day only, not by year; that is why reports 1, 5
                // and 7 are refused when the two dates fall in different calendar years, since
                // otherwise the same day of two years would be summed into one row.
                Zapytanie1 = "select " + ZapytanieSelect+ ZapytanieGroup + " from (select datepart(dd,data) as day,datepart(mm,data) as month,wartosc from sprzedaz,kasy,produkty" + FiltrWhere + ")";
                // The derived table needs an alias (X) before the outer group by can use it; rows
                // come out per month and day.
                Zapytanie1 += " as X group by month,day";

                // Captions for the Crystal report; col4_name is empty because daily takings have
                // only three columns.
                ht.Add("rap_name", "Utarg dzienny");
                ht.Add("col1_name", "Dzień");
                ht.Add("col2_name", "Miesiąc");
                ht.Add("col3_name", "Utarg");
                ht.Add("col4_name", "");
            }
            if (NoRap == 2) // miesięczny utarg
            {
                // Grouping by year and month keeps the years apart, so this report needs no
                // single-year guard.
                ZapytanieSelect = "month AS miesiac, year AS rok";
                ZapytanieGroup = ",sum(wartosc) as utarg";
                Zapytanie1 = "select " + ZapytanieSelect + ZapytanieGroup + " from (select datepart(mm,data) as month,datepart(yyyy,data) as year,wartosc from sprzedaz,kasy,produkty" + FiltrWhere + ")";
                Zapytanie1 += " as X group by year,month";
            }
            #endregion
            #region towary najlepiej i najgorzej sprzedajace sie
            if (NoRap == 3) // Najlepsze
            {
                // This column order is the order in which the rows are later copied into raportAll
                // by position.
                ZapytanieSelect = "wartosc,ilosc,produkty.nazwa,produkty.plu";
                // Inner join with wartosc > 0 keeps only goods that had positive sales in the
                // range.
                Zapytanie1 = "select " + ZapytanieSelect + " from produkty join (select pid_towaru,sum(wartosc) as wartosc,sum(ilosc) as ilosc from sprzedaz,kasy,produkty" + FiltrWhere + " and wartosc > 0 group by pid_towaru) as X on produkty.pid = X.pid_towaru";
            }
            if (NoRap == 4)  // Najgorsze
            {
                ZapytanieSelect = "wartosc,ilosc,produkty.nazwa,produkty.plu";
                // Left join keeps every product, including those with no sale in the range; for
                // them wartosc and ilosc come back as null.
                Zapytanie1 = "select " + ZapytanieSelect + " from produkty left join (select pid_towaru,sum(wartosc) as wartosc,sum(ilosc) as ilosc from sprzedaz,kasy,produkty" + FiltrWhere + " group by pid_towaru) as X on produkty.pid = X.pid_towaru";
            }
            #endregion
            #region Średni koszyk
            if (NoRap == 5) // Średni koszyk dzienny
            {
                ZapytanieSelect = "day AS dzien, month AS miesiac";
                // The inner select groups by data, nr_raportu and nr_paragonu, so each par_wart is
                // one receipt's total before averaging.
                ZapytanieGroup = ",avg(par_wart) AS d_koszyk";
                // The inner query sums each receipt (data, nr_raportu, nr_paragonu form one
                // basket) and the outer query averages those sums per day. Example: receipts of
                // 10, 20 and 60 on one day give an average basket of 30.
                Zapytanie1 = "select " + ZapytanieSelect + ZapytanieGroup + " from (select datepart(dd,data) as day,datepart(mm,data) as month,sum(wartosc) as par_wart from sprzedaz,kasy,produkty" + FiltrWhere 
                    + " group by data,nr_raportu,nr_paragonu)"; 
                Zapytanie1 += " as X group by month,day";
            }
            if (NoRap == 6) // Średni koszyk miesięczny
            {
                ZapytanieSelect = "month AS miesiac, year AS rok";
                // Example: receipts of 40, 60 and 80 in one month give m_koszyk 60.
                ZapytanieGroup = ",avg(par_wart) AS m_koszyk";
                Zapytanie1 = "select " + ZapytanieSelect + ZapytanieGroup + " from (select datepart(mm,data) as month,datepart(yyyy,data) as year,sum(wartosc) as par_wart from sprzedaz,kasy,produkty" + FiltrWhere
                    + " group by data,nr_raportu,nr_paragonu)";
                Zapytanie1 += " as X group by year,month";
            }
            #endregion
            #region Ilość kupujących
            if (NoRap == 7) // Dzienna ilość kupujących
            {
                ZapytanieSelect = "day AS dzien, month AS miesiac";
                // Each inner row is one receipt, so count(day) is the number of receipts for that
                // month and day. Example: three receipts on 5 March give ilosc_kup 3.
                ZapytanieGroup = ",count(day) AS ilosc_kup";
                // One inner row per receipt, so count(day) per day is the number of receipts,
                // which is taken as the number of buyers.
                Zapytanie1 = "select " + ZapytanieSelect + ZapytanieGroup + " from (select datepart(dd,data) as day,datepart(mm,data) as month from sprzedaz,kasy,produkty" + FiltrWhere
                    + " group by data,nr_raportu,nr_paragonu)";
                Zapytanie1 += " as X group by month,day";
            }
            if (NoRap == 8) // Miesięczna ilość kupujących
            {
                ZapytanieSelect = "month AS miesiac, year AS rok";
                // Same receipt-per-row inner query as report 7, but counted per year and month.
                ZapytanieGroup = ",count(month) AS ilosc_kup";
                Zapytanie1 = "select " + ZapytanieSelect + ZapytanieGroup + " from (select datepart(mm,data) as month,datepart(yyyy,data) as year from sprzedaz,kasy,produkty" + FiltrWhere+
                     " group by data,nr_raportu,nr_paragonu)";
                Zapytanie1 += " as X group by year,month";
            }
            #endregion
            #region Sprzedaż sumaryczna, marża i zysk dzienny
            // Purchase value is the quantity sold at the product's purchase price (cena_zak).
            if (NoRap == 13) // Sprzedaż sumaryczna: every product sold, returns included
            {
                ZapytanieSelect = "wartosc,ilosc,produkty.nazwa,produkty.plu";
                // Same query as report 3 without the wartosc > 0 filter, so products whose summed
                // value is zero or negative are listed too.
                Zapytanie1 = "select " + ZapytanieSelect + " from produkty join (select pid_towaru,sum(wartosc) as wartosc,sum(ilosc) as ilosc from sprzedaz,kasy,produkty" + FiltrWhere + " group by pid_towaru) as X on produkty.pid = X.pid_towaru";
            }
            if (NoRap == 9) // Marża
            {
                ZapytanieSelect = "wartosc,w_zakupu AS w_zakupu,produkty.nazwa,produkty.plu,wartosc - w_zakupu AS marza";
                // Example: 3 units sold for 30 in total with cena_zak 6 give w_zakupu 18 and marza
                // 12.
                Zapytanie1 = "select " + ZapytanieSelect + " from produkty join (select pid_towaru,sum(wartosc) as wartosc,sum(ilosc * produkty.cena_zak) as w_zakupu from sprzedaz,kasy,produkty" + FiltrWhere + " group by pid_towaru) as X on produkty.pid = X.pid_towaru";
            }
            if (NoRap == 14) // Zysk dzienny
            {
                ZapytanieSelect = "day AS dzien, month AS miesiac";
                ZapytanieGroup = ",sum(wartosc) AS utarg,sum(w_zakupu) AS w_zakupu,sum(wartosc) - sum(w_zakupu) AS zysk";
                // Example: on one day, rows with wartosc 50 (2 units at cena_zak 15) and 20 (1
                // unit at 8) give utarg 70, w_zakupu 38 and zysk 32.
                Zapytanie1 = "select " + ZapytanieSelect + ZapytanieGroup + " from (select datepart(dd,data) as day,datepart(mm,data) as month,wartosc,ilosc * produkty.cena_zak as w_zakupu from sprzedaz,kasy,produkty" + FiltrWhere + ")";
                Zapytanie1 += " as X group by month,day";
            }
            // Reuses the window title set in InitRapSales as the report name.
            if (NoRap == 9 || NoRap == 13 || NoRap == 14) ht.Add("rap_name", this.Text);
            #endregion
#endregion
            // The concatenated select and group texts are passed as the second argument, so their
            // aliases must match the outer select. SumAvarage, the Crystal copy and Wykres all
            // read FTD.DT after this call.
            int dataOK = FTD.FF.FillGridDB(Zapytanie1, ZapytanieSelect + ZapytanieGroup, "sprzedaz");
            

            // Report 4 forces dataOK to 0 whatever the grid fill returned.
            if (NoRap == 4) dataOK = 0;
            // Reports 5 to 8 show the mean of the per-row values in the footer, so a day with one
            // large basket weighs the same as a busy day.
            if (NoRap == 5) myTextBox2.Text = SumAvarage("d_koszyk").ToString();
            if (NoRap == 6) myTextBox2.Text = SumAvarage("m_koszyk").ToString();
            if (NoRap == 7 || NoRap == 8) myTextBox2.Text = SumAvarage("ilosc_kup").ToString();
            // For reports 1 to 4 the footer box shows the plain sum of sales under the same
            // filter; for 5 to 8 it was already set from the grid rows above.
            if (NoRap < 5 || NoRap > 8) FTD.SqlDB.LinkToDB("select sum(wartosc) from sprzedaz,kasy,produkty" + FiltrWhere, myTextBox2);
#region Raport
            // The parameter set is rebuilt from scratch on every run, so values from the previous
            // run do not carry over.
            CrystalDecisions.Shared.ParameterFields arguments = new CrystalDecisions.Shared.ParameterFields();
            // Every key in ht becomes a Crystal parameter, so the keys must match the parameter
            // names the report defines, and every value must be a string because of the cast.
            foreach (DictionaryEntry scr in ht)
            {
                CrystalDecisions.Shared.ParameterField arg1 = new CrystalDecisions.Shared.ParameterField();
                arg1.ParameterFieldName = (string)scr.Key;
                CrystalDecisions.Shared.ParameterDiscreteValue argValue1 = new CrystalDecisions.Shared.ParameterDiscreteValue();
                argValue1.Value = (string)scr.Value;
                arg1.CurrentValues.Add(argValue1);
                arguments.Add(arg1);
            }
            // Replaces the viewer's whole parameter set with the one just built.
            crystalReportViewer1.ParameterFieldInfo = arguments;

            // A fresh dataset on every run, so rows from an earlier run are not appended to.
            Crystal.DataRap1 data = new Crystal.DataRap1();
            foreach (DataRow row in FTD.DT.Rows)
            {
                DataRow newRow = data.raportAll.NewRow();
                int i;
                // Copies columns by position, so the query's column order must match the order of
                // raportAll; a query with more columns than raportAll would fail here.
                for (i = 0; i < FTD.DT.Columns.Count; i++)
                {
                    newRow[i] = row[i];
                }
                data.raportAll.Rows.Add(newRow);
            }
            // A new report instance on every run; the CrystalReport11 bound in the designer is
            // replaced here.
            Crystal.CrystalReport1 MyReport = new Crystal.CrystalReport1();
            MyReport.SetDataSource(data);
            // The viewer is hidden and tiny in the designer, so this report is reached only
            // through butDruk and butEx, which act on whatever the latest run bound.
            crystalReportViewer1.ReportSource = MyReport;
            crystalReportViewer1.Refresh();
            #endregion

        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Reruns the whole report; button4_Click also calls this as its first step.
            RapSales_Load(null, null);
        }

        /// <summary>
        /// Returns the arithmetic mean of one decimal column over the current grid rows and
        /// relabels the footer as an average. With no rows the result is 0, as the division is
        /// skipped. Throws if a cell is DBNull, since Convert.ToDecimal does not accept it.
        /// </summary>
        decimal SumAvarage(string SumField)
        {
            // Example: ilosc_kup values 4 and 6 on two days sum to 10 with i = 2, giving 5.
            decimal sum = 0;
            int i = 0;
            foreach (DataRow row in FTD.DT.Rows)
            {
                sum += Convert.ToDecimal(row[SumField]);
                i++;
            }
            if (i > 0) sum = sum / i;
            // The footer caption stays "Średnio:" from now on; NoRap never changes, so the same
            // form never needs the "Razem:" label back.
            label5.Text = "Średnio:";
            return sum;
        }

        /// <summary>
        /// Reruns the report first so the chart draws from current data. Reports 3 and 4 have no
        /// chart branch; their button is hidden in the constructor.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            
            // Rebuilds FTD.DT first so the chart cannot show rows from an older filter or date
            // range.
            button3_Click(null, null);
            // At least two rows are needed to draw the chart.
            if (FTD.DT.Rows.Count < 2)
            {
                MessageBox.Show("Przynajmniej 2-pozycje potrzebne są do wykresu!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Chart wykres = Wykres();
            // The null check covers reports that have no chart branch in Wykres.
            if (wykres != null) wykres.Draw();
        }

        /// <summary>
        /// The chart of the report's data, null for reports without one; the chart button and the
        /// TabChart tab both draw it.
        /// </summary>
        internal Chart Wykres()
        {
            // Each branch passes FTD.DT with three column names that must equal the aliases of the
            // matching query, e.g. dzien, utarg and miesiac for report 1; renaming an alias in the
            // SQL breaks the chart.
            Chart wykres = null;
            if (NoRap == 1)
            {
                wykres = new Chart("Utarg dzienny za miesiąc: ", "Wartość [zł]", FTD.DT, "dzien", "utarg", "miesiac");
                wykres.Text = "Utarg dzienny";
            }
            if (NoRap == 2)
            {
                wykres = new Chart("Utarg miesięczny za rok: ", "Wartość [zł]", FTD.DT, "miesiac", "utarg", "rok");
                wykres.Text = "Utarg miesięczny";
            }
            if (NoRap == 5)
            {
                wykres = new Chart("Średni koszyk dzienny za miesiąc: ", "Wartość [zł]", FTD.DT, "dzien", "d_koszyk", "miesiac");
                wykres.Text = "Średni koszyk";
            }
            if (NoRap == 6)
            {
                wykres = new Chart("Średni koszyk miesięczny za rok: ", "Wartość [zł]", FTD.DT, "miesiac", "m_koszyk", "rok");
                wykres.Text = "Koszyk miesięczny";
            }
            if (NoRap == 7)
            {
                wykres = new Chart("Dzienna ilość kupujących za miesiąc: ", "[1]", FTD.DT, "dzien", "ilosc_kup", "miesiac");
                wykres.Text = "Dzienna ilość kupujących";
            }
            if (NoRap == 8)
            {
                wykres = new Chart("Miesięczna ilość kupujących za rok: ", "[1]", FTD.DT, "miesiac", "ilosc_kup", "rok");
                wykres.Text = "Miesięczna ilość kupujących";
            }
            if (NoRap == 14)
            {
                wykres = new Chart("Zysk dzienny za miesiąc: ", "Wartość [zł]", FTD.DT, "dzien", "zysk", "miesiac");
                wykres.Text = "Zysk dzienny";
            }
            return wykres;
        }

        /// <summary>
        /// Refills the four filter combos from the kasy table, narrowed by whichever ids are set.
        /// An empty string means no filter (-1). A non-numeric id stops the parsing at that field
        /// and leaves it and the later ones at -1. The group id is parsed but not used in the
        /// query.
        /// </summary>
        void InitCombo(string p_sklep, string p_kasa, string p_baza, string p_grupa)
        {
            int pid_sklepu = -1;
            int pid_kasy = -1;
            int pid_bazy = -1;
            int pid_grupy = -1;

            try
            {
                if (p_sklep == "") pid_sklepu = -1; else pid_sklepu = int.Parse(p_sklep);
                if (p_kasa == "") pid_kasy = -1; else pid_kasy = int.Parse(p_kasa);
                if (p_baza == "") pid_bazy = -1; else pid_bazy = int.Parse(p_baza);
                if (p_grupa == "") pid_grupy = -1; else pid_grupy = int.Parse(p_grupa);
            }
            catch { }

            // Only parsed integers reach this text, so the where clause is made of numbers alone.
            string SQLcmd = "select * from kasy ";
            string where = "";
            if (pid_sklepu != -1)
            {
                where += "pid_sklepu=" + pid_sklepu.ToString();
            }
            if (pid_kasy != -1)
            {
                // " and " is inserted only once something is already in where, so any subset of
                // the three filters joins correctly.
                if (where != "") where += " and ";
                where += "pid=" + pid_kasy.ToString();
            }
            if (pid_bazy != -1)
            {
                if (where != "") where += " and ";
                where += "pid_bazy=" + pid_bazy.ToString();
            }

            // Example: sklep "3", kasa "" and baza "7" give "select * from kasy where pid_sklepu=3
            // and pid_bazy=7".
            if (where != "") SQLcmd += "where " + where;

            Hashtable ht_sklep = new Hashtable();
            Hashtable ht_kasa = new Hashtable();
            Hashtable ht_baza = new Hashtable();
            Hashtable ht_grupa = new Hashtable();
            GridSuport GridS = new GridSuport();
            // One row per till matching the filters; shops, databases and groups are derived from
            // these rows below.
            DataTable DT = GridS.DB.GetDTFromDB(SQLcmd);

            foreach (DataRow row in DT.Rows)
            {
                AddValue value;
                int pid;
                // Each till row can repeat a shop or database, so the hashtables keep one entry
                // per pid; groups are loaded once per new database.
                if (!ht_sklep.ContainsKey(pid = (int)row["pid_sklepu"]))
                {
                    // Each new shop costs one extra query through FindNazwa.
                    value = new AddValue(FindNazwa(pid, "sklepy"), pid);
                    ht_sklep.Add(pid, value);
                }
                if (!ht_kasa.ContainsKey(pid = (int)row["pid"]))
                {
                    // Till names come straight from the kasy row, so no extra query is needed for
                    // them.
                    value = new AddValue((string)row["nazwa"], pid);
                    ht_kasa.Add(pid, value);
                }
                if (!ht_baza.ContainsKey(pid = (int)row["pid_bazy"]))
                {
                    value = new AddValue(FindNazwa(pid, "bazy"), pid);
                    ht_baza.Add(pid, value);
                    GridSuport GridG = new GridSuport();
                    DataTable DTG = GridS.DB.GetDTFromDB("select * from grupy where pid_bazy="+pid);
                    foreach (DataRow rowG in DTG.Rows)
                    {
                        // Groups without a readable grupa text fall back to showing their id.
                        try { value = new AddValue((string)rowG["grupa"], pid = (int)rowG["pid"]); }
                        catch { value = new AddValue(((int)rowG["id"]).ToString(), pid = (int)rowG["pid"]); }
                        // Hashtable.Add throws if a group pid is met twice.
                        ht_grupa.Add(pid, value);
                    }
                }
            }
            // Rebinding sets each combo to its first item, and the matching SelectedIndexChanged
            // handler then rewrites the hidden box: a -1 item clears it and a lone item writes its
            // id. Hashtable enumeration has no defined order, so the items after "wszystkie" are
            // not sorted by id or name.
            setComboItems(comboSklep, ht_sklep);
            setComboItems(comboKasa, ht_kasa);
            setComboItems(comboBaza, ht_baza);
            setComboItems(comboGrupa, ht_grupa);
        }

        /// <summary>
        /// Looks up the display name of one row in table co; when there is no nazwa text the id is
        /// shown instead, and a missing row gives an empty string.
        /// </summary>
        string FindNazwa(int pid, string co)
        {
            string result = "";
            GridSuport GridS = new GridSuport();
            // Example: pid 3 and co "sklepy" give "select * from sklepy where pid=3".
            string SQLcmd = "select * from " + co + " where pid=" + pid;
            DataRow row = GridS.SqlDB.LinkToDBToDR(SQLcmd);
            // A null row, meaning no match, leaves the empty result.
            if (row != null)
            {
                try
                {
                    // The cast fails on DBNull, which sends the catch to the id column.
                    result = (string)row["nazwa"];
                }
                catch { result = ((int)row["id"]).ToString(); }
            }
            return result;
        }

        /// <summary>
        /// An empty list gets a single "brak" item with value -1; more than one item gets a leading
        /// "wszystkie" item with value -1, meaning no filter. A single item is shown alone, so it
        /// is selected and applied.
        /// </summary>
        public void setComboItems(ComboBox cmb, Hashtable ht_table)
        {
            ArrayList al = new ArrayList();
            if (ht_table.Count == 0)
            {
                al.Add(new AddValue("brak", (long)-1));
                // Display and Value name the AddValue properties shown and returned by the combo.
                cmb.DataSource = al;
                cmb.DisplayMember = "Display";
                cmb.ValueMember = "Value";
            }
            else
            {
                if (ht_table.Count > 1)
                {
                    al.Add(new AddValue("wszystkie", (long)-1));
                }
                foreach (DictionaryEntry h in ht_table)
                {
                    // Items are the AddValue objects built in InitCombo, so their Value is the pid
                    // the handlers copy into the hidden boxes.
                    al.Add((AddValue)h.Value);
                }
                cmb.DataSource = al;
                cmb.DisplayMember = "Display";
                cmb.ValueMember = "Value";
            }
        }

        private void comboSklep_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast assumes that every item is an AddValue, which holds for everything
            // setComboItems binds.
            AddValue value = (AddValue)comboSklep.SelectedItem;
            // The value -1 ("brak"/"wszystkie") clears the hidden id box, so the filter is dropped
            // from the query.
            if (value.Value == -1) RRxsprzedazxpid_sklepu.Text = "";
            else RRxsprzedazxpid_sklepu.Text = value.Value.ToString();
            // Only a user-committed choice reloads; changes caused by setting DataSource in
            // InitCombo leave m_comit false, so rebinding does not recurse. The flag is cleared
            // before InitCombo for the same reason.
            if (m_comit)
            {
                m_comit = false;
                // Example: picking shop 3 rebinds with where pid_sklepu=3. comboSklep then holds a
                // single item and keeps 3, while a comboKasa with two tills for that shop leads
                // with "wszystkie", so the till box is cleared.
                InitCombo(RRxsprzedazxpid_sklepu.Text, RRxsprzedazxpid_kasy.Text, RRxsprzedazxpid_bazy.Text, RRxsprzedazxpid_grupy.Text);
                // m_load is already false at this point, so this call only rebuilds the query and
                // report and does not fill the combos again.
                RapSales_Load(null, null);
            }
        }

        /// <summary>
        /// Same flow as the shop handler, for the till id.
        /// </summary>
        private void comboKasa_SelectedIndexChanged(object sender, EventArgs e)
        {
            AddValue value = (AddValue)comboKasa.SelectedItem;
            if (value.Value == -1) RRxsprzedazxpid_kasy.Text = "";
            else RRxsprzedazxpid_kasy.Text = value.Value.ToString();
            if (m_comit)
            {
                m_comit = false;
                InitCombo(RRxsprzedazxpid_sklepu.Text, RRxsprzedazxpid_kasy.Text, RRxsprzedazxpid_bazy.Text, RRxsprzedazxpid_grupy.Text);
                RapSales_Load(null, null);
            }
        }

        /// <summary>
        /// Same flow as the shop handler, for the database id.
        /// </summary>
        private void comboBaza_SelectedIndexChanged(object sender, EventArgs e)
        {
            AddValue value = (AddValue)comboBaza.SelectedItem;
            if (value.Value == -1) RRxsprzedazxpid_bazy.Text = "";
            else RRxsprzedazxpid_bazy.Text = value.Value.ToString();
            if (m_comit)
            {
                m_comit = false;
                InitCombo(RRxsprzedazxpid_sklepu.Text, RRxsprzedazxpid_kasy.Text, RRxsprzedazxpid_bazy.Text, RRxsprzedazxpid_grupy.Text);
                RapSales_Load(null, null);
            }
        }

        /// <summary>
        /// InitCombo does not filter by group, so a chosen group changes only the report query
        /// through the hidden box, not the other combos.
        /// </summary>
        private void comboGrupa_SelectedIndexChanged(object sender, EventArgs e)
        {
            AddValue value = (AddValue)comboGrupa.SelectedItem;
            if (value.Value == -1) RRxsprzedazxpid_grupy.Text = "";
            else RRxsprzedazxpid_grupy.Text = value.Value.ToString();
            if (m_comit)
            {
                m_comit = false;
                InitCombo(RRxsprzedazxpid_sklepu.Text, RRxsprzedazxpid_kasy.Text, RRxsprzedazxpid_bazy.Text, RRxsprzedazxpid_grupy.Text);
                RapSales_Load(null, null);
            }
        }

        private void comboSklep_Click(object sender, EventArgs e)
        {
        }

        private void comboBaza_MouseUp(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Shared by all four combos: marks the next SelectedIndexChanged as coming from the user.
        /// </summary>
        private void comboBaza_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Only sets the flag; the SelectedIndexChanged handler of the same combo does the work
            // and clears it.
            m_comit = true;
        }

        private void comboSklep_MouseUp(object sender, MouseEventArgs e)
        {

        }

        internal void butDruk_Click(object sender, EventArgs e)
        {
            // Prints the report bound by the latest RapSales_Load run.
            crystalReportViewer1.PrintReport();
        }

        internal void butEx_Click(object sender, EventArgs e)
        {
            // Exports the report bound by the latest RapSales_Load run.
            crystalReportViewer1.ExportReport();
        }

        private void buttAll_Click(object sender, EventArgs e)
        {
            // Clears all four hidden ids and then rebuilds the combos unfiltered; the report
            // itself is not rerun here.
            InitCombo(RRxsprzedazxpid_sklepu.Text = "", RRxsprzedazxpid_kasy.Text = "", RRxsprzedazxpid_bazy.Text = "", RRxsprzedazxpid_grupy.Text = "");
        }

        private void R1xsprzedazxdata_ValueChanged(object sender, EventArgs e)
        {
            
        }

        private void R1xsprzedazxdata_MouseUp(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Closing either date picker's calendar reruns the report; typed date changes do not, as
        /// ValueChanged is empty.
        /// </summary>
        private void R2xsprzedazxdata_CloseUp(object sender, EventArgs e)
        {
            RapSales_Load(null, null);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates the components container, so it stays null and
            // only base.Dispose does work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupZfefinowany = new System.Windows.Forms.GroupBox();
            this.comboZdefinowany = new System.Windows.Forms.ComboBox();
            this.butNowy = new System.Windows.Forms.Button();
            this.labelZdefiniowany = new System.Windows.Forms.Label();
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.CrystalReport11 = new MiniMag.Crystal.CrystalReport1();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboGrupa = new System.Windows.Forms.ComboBox();
            this.comboBaza = new System.Windows.Forms.ComboBox();
            this.comboKasa = new System.Windows.Forms.ComboBox();
            this.comboSklep = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.RRxsprzedazxpid_sklepu = new MyTextBox();
            this.RRxsprzedazxpid_kasy = new MyTextBox();
            this.buttAll = new System.Windows.Forms.Button();
            this.RRxsprzedazxpid_bazy = new MyTextBox();
            this.RRxsprzedazxpid_grupy = new MyTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.R2xsprzedazxdata = new System.Windows.Forms.DateTimePicker();
            this.R1xsprzedazxdata = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.myTextBox2 = new MyTextBox();
            this.butDruk = new System.Windows.Forms.Button();
            this.butEx = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupZfefinowany.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupZfefinowany);
            this.panel1.Controls.Add(this.crystalReportViewer1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.RRxsprzedazxpid_sklepu);
            this.panel1.Controls.Add(this.RRxsprzedazxpid_kasy);
            this.panel1.Controls.Add(this.buttAll);
            this.panel1.Controls.Add(this.RRxsprzedazxpid_bazy);
            this.panel1.Controls.Add(this.RRxsprzedazxpid_grupy);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(862, 148);
            this.panel1.TabIndex = 0;
            // 
            // groupZfefinowany
            // 
            this.groupZfefinowany.Controls.Add(this.comboZdefinowany);
            this.groupZfefinowany.Controls.Add(this.butNowy);
            this.groupZfefinowany.Controls.Add(this.labelZdefiniowany);
            this.groupZfefinowany.Location = new System.Drawing.Point(184, 91);
            this.groupZfefinowany.Name = "groupZfefinowany";
            this.groupZfefinowany.Size = new System.Drawing.Size(348, 46);
            this.groupZfefinowany.TabIndex = 24;
            this.groupZfefinowany.TabStop = false;
            this.groupZfefinowany.Text = "Filtrowanie zawansowane";
            // 
            // comboZdefinowany
            // 
            this.comboZdefinowany.FormattingEnabled = true;
            this.comboZdefinowany.Location = new System.Drawing.Point(97, 15);
            this.comboZdefinowany.Name = "comboZdefinowany";
            this.comboZdefinowany.Size = new System.Drawing.Size(162, 21);
            this.comboZdefinowany.TabIndex = 24;
            // 
            // butNowy
            // 
            this.butNowy.Location = new System.Drawing.Point(265, 14);
            this.butNowy.Name = "butNowy";
            this.butNowy.Size = new System.Drawing.Size(75, 23);
            this.butNowy.TabIndex = 23;
            this.butNowy.Text = "Nowy";
            this.butNowy.UseVisualStyleBackColor = true;
            // 
            // labelZdefiniowany
            // 
            this.labelZdefiniowany.AutoSize = true;
            this.labelZdefiniowany.Location = new System.Drawing.Point(6, 19);
            this.labelZdefiniowany.Name = "labelZdefiniowany";
            this.labelZdefiniowany.Size = new System.Drawing.Size(87, 13);
            this.labelZdefiniowany.TabIndex = 22;
            this.labelZdefiniowany.Text = "Filtr zdefiniowany";
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = 0;
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.Location = new System.Drawing.Point(756, 61);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.ReportSource = this.CrystalReport11;
            this.crystalReportViewer1.ShowCloseButton = false;
            this.crystalReportViewer1.ShowGotoPageButton = false;
            this.crystalReportViewer1.ShowGroupTreeButton = false;
            this.crystalReportViewer1.ShowPageNavigateButtons = false;
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.ShowTextSearchButton = false;
            this.crystalReportViewer1.ShowZoomButton = false;
            this.crystalReportViewer1.Size = new System.Drawing.Size(63, 30);
            this.crystalReportViewer1.TabIndex = 23;
            this.crystalReportViewer1.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboGrupa);
            this.groupBox2.Controls.Add(this.comboBaza);
            this.groupBox2.Controls.Add(this.comboKasa);
            this.groupBox2.Controls.Add(this.comboSklep);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(184, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(349, 79);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Filtry";
            // 
            // comboGrupa
            // 
            this.comboGrupa.FormattingEnabled = true;
            this.comboGrupa.Location = new System.Drawing.Point(218, 49);
            this.comboGrupa.Name = "comboGrupa";
            this.comboGrupa.Size = new System.Drawing.Size(121, 21);
            this.comboGrupa.TabIndex = 20;
            this.comboGrupa.Click += new System.EventHandler(this.comboSklep_Click);
            this.comboGrupa.SelectedIndexChanged += new System.EventHandler(this.comboGrupa_SelectedIndexChanged);
            this.comboGrupa.SelectionChangeCommitted += new System.EventHandler(this.comboBaza_SelectionChangeCommitted);
            this.comboGrupa.MouseUp += new System.Windows.Forms.MouseEventHandler(this.comboSklep_MouseUp);
            // 
            // comboBaza
            // 
            this.comboBaza.FormattingEnabled = true;
            this.comboBaza.Location = new System.Drawing.Point(218, 15);
            this.comboBaza.Name = "comboBaza";
            this.comboBaza.Size = new System.Drawing.Size(121, 21);
            this.comboBaza.TabIndex = 19;
            this.comboBaza.Click += new System.EventHandler(this.comboSklep_Click);
            this.comboBaza.SelectedIndexChanged += new System.EventHandler(this.comboBaza_SelectedIndexChanged);
            this.comboBaza.SelectionChangeCommitted += new System.EventHandler(this.comboBaza_SelectionChangeCommitted);
            this.comboBaza.MouseUp += new System.Windows.Forms.MouseEventHandler(this.comboSklep_MouseUp);
            // 
            // comboKasa
            // 
            this.comboKasa.FormattingEnabled = true;
            this.comboKasa.Location = new System.Drawing.Point(43, 48);
            this.comboKasa.Name = "comboKasa";
            this.comboKasa.Size = new System.Drawing.Size(120, 21);
            this.comboKasa.TabIndex = 18;
            this.comboKasa.Click += new System.EventHandler(this.comboSklep_Click);
            this.comboKasa.SelectedIndexChanged += new System.EventHandler(this.comboKasa_SelectedIndexChanged);
            this.comboKasa.SelectionChangeCommitted += new System.EventHandler(this.comboBaza_SelectionChangeCommitted);
            this.comboKasa.MouseUp += new System.Windows.Forms.MouseEventHandler(this.comboSklep_MouseUp);
            // 
            // comboSklep
            // 
            this.comboSklep.FormattingEnabled = true;
            this.comboSklep.Location = new System.Drawing.Point(43, 15);
            this.comboSklep.Name = "comboSklep";
            this.comboSklep.Size = new System.Drawing.Size(119, 21);
            this.comboSklep.TabIndex = 17;
            this.comboSklep.Click += new System.EventHandler(this.comboSklep_Click);
            this.comboSklep.SelectedIndexChanged += new System.EventHandler(this.comboSklep_SelectedIndexChanged);
            this.comboSklep.SelectionChangeCommitted += new System.EventHandler(this.comboBaza_SelectionChangeCommitted);
            this.comboSklep.MouseUp += new System.Windows.Forms.MouseEventHandler(this.comboSklep_MouseUp);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Sklep";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Kasa";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(178, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Baza";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(178, 53);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Grupa";
            // 
            // RRxsprzedazxpid_sklepu
            // 
            this.RRxsprzedazxpid_sklepu.Location = new System.Drawing.Point(756, 12);
            this.RRxsprzedazxpid_sklepu.myAfterComma = 0;
            this.RRxsprzedazxpid_sklepu.myCommaAllowed = false;
            this.RRxsprzedazxpid_sklepu.myEnterNotAllowed = false;
            this.RRxsprzedazxpid_sklepu.myIfCtrlV = false;
            this.RRxsprzedazxpid_sklepu.myIpFormat = false;
            this.RRxsprzedazxpid_sklepu.myLeftZeroAllowed = false;
            this.RRxsprzedazxpid_sklepu.myNegativeAllowed = false;
            this.RRxsprzedazxpid_sklepu.myNotEmptyAllowed = false;
            this.RRxsprzedazxpid_sklepu.myNotZeroAllowed = false;
            this.RRxsprzedazxpid_sklepu.myOnlyDigit = true;
            this.RRxsprzedazxpid_sklepu.myUpper = false;
            this.RRxsprzedazxpid_sklepu.Name = "RRxsprzedazxpid_sklepu";
            this.RRxsprzedazxpid_sklepu.Size = new System.Drawing.Size(19, 20);
            this.RRxsprzedazxpid_sklepu.sizeable = false;
            this.RRxsprzedazxpid_sklepu.TabIndex = 15;
            this.RRxsprzedazxpid_sklepu.Visible = false;
            // 
            // RRxsprzedazxpid_kasy
            // 
            this.RRxsprzedazxpid_kasy.Location = new System.Drawing.Point(781, 11);
            this.RRxsprzedazxpid_kasy.myAfterComma = 0;
            this.RRxsprzedazxpid_kasy.myCommaAllowed = false;
            this.RRxsprzedazxpid_kasy.myEnterNotAllowed = false;
            this.RRxsprzedazxpid_kasy.myIfCtrlV = false;
            this.RRxsprzedazxpid_kasy.myIpFormat = false;
            this.RRxsprzedazxpid_kasy.myLeftZeroAllowed = false;
            this.RRxsprzedazxpid_kasy.myNegativeAllowed = false;
            this.RRxsprzedazxpid_kasy.myNotEmptyAllowed = false;
            this.RRxsprzedazxpid_kasy.myNotZeroAllowed = false;
            this.RRxsprzedazxpid_kasy.myOnlyDigit = true;
            this.RRxsprzedazxpid_kasy.myUpper = false;
            this.RRxsprzedazxpid_kasy.Name = "RRxsprzedazxpid_kasy";
            this.RRxsprzedazxpid_kasy.Size = new System.Drawing.Size(19, 20);
            this.RRxsprzedazxpid_kasy.sizeable = false;
            this.RRxsprzedazxpid_kasy.TabIndex = 15;
            this.RRxsprzedazxpid_kasy.Visible = false;
            // 
            // buttAll
            // 
            this.buttAll.Location = new System.Drawing.Point(550, 27);
            this.buttAll.Name = "buttAll";
            this.buttAll.Size = new System.Drawing.Size(75, 23);
            this.buttAll.TabIndex = 25;
            this.buttAll.Text = "Wyczyść";
            this.buttAll.UseVisualStyleBackColor = true;
            this.buttAll.Click += new System.EventHandler(this.buttAll_Click);
            // 
            // RRxsprzedazxpid_bazy
            // 
            this.RRxsprzedazxpid_bazy.Location = new System.Drawing.Point(806, 12);
            this.RRxsprzedazxpid_bazy.myAfterComma = 0;
            this.RRxsprzedazxpid_bazy.myCommaAllowed = false;
            this.RRxsprzedazxpid_bazy.myEnterNotAllowed = false;
            this.RRxsprzedazxpid_bazy.myIfCtrlV = false;
            this.RRxsprzedazxpid_bazy.myIpFormat = false;
            this.RRxsprzedazxpid_bazy.myLeftZeroAllowed = false;
            this.RRxsprzedazxpid_bazy.myNegativeAllowed = false;
            this.RRxsprzedazxpid_bazy.myNotEmptyAllowed = false;
            this.RRxsprzedazxpid_bazy.myNotZeroAllowed = false;
            this.RRxsprzedazxpid_bazy.myOnlyDigit = true;
            this.RRxsprzedazxpid_bazy.myUpper = false;
            this.RRxsprzedazxpid_bazy.Name = "RRxsprzedazxpid_bazy";
            this.RRxsprzedazxpid_bazy.Size = new System.Drawing.Size(17, 20);
            this.RRxsprzedazxpid_bazy.sizeable = false;
            this.RRxsprzedazxpid_bazy.TabIndex = 15;
            this.RRxsprzedazxpid_bazy.Visible = false;
            // 
            // RRxsprzedazxpid_grupy
            // 
            this.RRxsprzedazxpid_grupy.Location = new System.Drawing.Point(829, 12);
            this.RRxsprzedazxpid_grupy.myAfterComma = 0;
            this.RRxsprzedazxpid_grupy.myCommaAllowed = false;
            this.RRxsprzedazxpid_grupy.myEnterNotAllowed = false;
            this.RRxsprzedazxpid_grupy.myIfCtrlV = false;
            this.RRxsprzedazxpid_grupy.myIpFormat = false;
            this.RRxsprzedazxpid_grupy.myLeftZeroAllowed = false;
            this.RRxsprzedazxpid_grupy.myNegativeAllowed = false;
            this.RRxsprzedazxpid_grupy.myNotEmptyAllowed = false;
            this.RRxsprzedazxpid_grupy.myNotZeroAllowed = false;
            this.RRxsprzedazxpid_grupy.myOnlyDigit = true;
            this.RRxsprzedazxpid_grupy.myUpper = false;
            this.RRxsprzedazxpid_grupy.Name = "RRxsprzedazxpid_grupy";
            this.RRxsprzedazxpid_grupy.Size = new System.Drawing.Size(19, 20);
            this.RRxsprzedazxpid_grupy.sizeable = false;
            this.RRxsprzedazxpid_grupy.TabIndex = 15;
            this.RRxsprzedazxpid_grupy.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.R2xsprzedazxdata);
            this.groupBox1.Controls.Add(this.R1xsprzedazxdata);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(157, 126);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Daty ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Do daty";
            // 
            // R2xsprzedazxdata
            // 
            this.R2xsprzedazxdata.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.R2xsprzedazxdata.Location = new System.Drawing.Point(56, 55);
            this.R2xsprzedazxdata.Name = "R2xsprzedazxdata";
            this.R2xsprzedazxdata.Size = new System.Drawing.Size(88, 20);
            this.R2xsprzedazxdata.TabIndex = 8;
            this.R2xsprzedazxdata.ValueChanged += new System.EventHandler(this.R1xsprzedazxdata_ValueChanged);
            this.R2xsprzedazxdata.CloseUp += new System.EventHandler(this.R2xsprzedazxdata_CloseUp);
            // 
            // R1xsprzedazxdata
            // 
            this.R1xsprzedazxdata.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.R1xsprzedazxdata.Location = new System.Drawing.Point(56, 22);
            this.R1xsprzedazxdata.Name = "R1xsprzedazxdata";
            this.R1xsprzedazxdata.Size = new System.Drawing.Size(88, 20);
            this.R1xsprzedazxdata.TabIndex = 6;
            this.R1xsprzedazxdata.Value = new System.DateTime(2009, 9, 1, 0, 0, 0, 0);
            this.R1xsprzedazxdata.ValueChanged += new System.EventHandler(this.R1xsprzedazxdata_ValueChanged);
            this.R1xsprzedazxdata.CloseUp += new System.EventHandler(this.R2xsprzedazxdata_CloseUp);
            this.R1xsprzedazxdata.MouseUp += new System.Windows.Forms.MouseEventHandler(this.R1xsprzedazxdata_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Od daty";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dataGridView1.Location = new System.Drawing.Point(0, 148);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(524, 281);
            this.dataGridView1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button4);
            this.panel2.Controls.Add(this.button3);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.myTextBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 429);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(862, 32);
            this.panel2.TabIndex = 2;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(133, 4);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(85, 23);
            this.button4.TabIndex = 23;
            this.button4.Text = "Wykres";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Visible = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(21, 4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(85, 23);
            this.button3.TabIndex = 22;
            this.button3.Text = "Zatwierdź";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(362, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "Razem:";
            // 
            // myTextBox2
            // 
            this.myTextBox2.Enabled = false;
            this.myTextBox2.Location = new System.Drawing.Point(426, 7);
            this.myTextBox2.myAfterComma = 0;
            this.myTextBox2.myCommaAllowed = false;
            this.myTextBox2.myEnterNotAllowed = false;
            this.myTextBox2.myIfCtrlV = false;
            this.myTextBox2.myIpFormat = false;
            this.myTextBox2.myLeftZeroAllowed = false;
            this.myTextBox2.myNegativeAllowed = false;
            this.myTextBox2.myNotEmptyAllowed = false;
            this.myTextBox2.myNotZeroAllowed = false;
            this.myTextBox2.myOnlyDigit = false;
            this.myTextBox2.myUpper = false;
            this.myTextBox2.Name = "myTextBox2";
            this.myTextBox2.ReadOnly = true;
            this.myTextBox2.Size = new System.Drawing.Size(80, 20);
            this.myTextBox2.sizeable = false;
            this.myTextBox2.TabIndex = 20;
            // 
            // butDruk
            // 
            this.butDruk.Location = new System.Drawing.Point(550, 214);
            this.butDruk.Name = "butDruk";
            this.butDruk.Size = new System.Drawing.Size(75, 23);
            this.butDruk.TabIndex = 24;
            this.butDruk.Text = "Drukuj";
            this.butDruk.UseVisualStyleBackColor = true;
            this.butDruk.Click += new System.EventHandler(this.butDruk_Click);
            // 
            // butEx
            // 
            this.butEx.Location = new System.Drawing.Point(550, 158);
            this.butEx.Name = "butEx";
            this.butEx.Size = new System.Drawing.Size(75, 23);
            this.butEx.TabIndex = 25;
            this.butEx.Text = "Export";
            this.butEx.UseVisualStyleBackColor = true;
            this.butEx.Click += new System.EventHandler(this.butEx_Click);
            // 
            // RapSales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(862, 461);
            this.Controls.Add(this.butEx);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.butDruk);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.MinimumSize = new System.Drawing.Size(878, 500);
            this.Name = "RapSales";
            this.Text = "RapSales";
            this.Load += new System.EventHandler(this.RapSales_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupZfefinowany.ResumeLayout(false);
            this.groupZfefinowany.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
