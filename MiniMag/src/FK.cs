/*
 * Creates, edits, saves, deletes and prints a correction of an existing invoice by comparing the
 * source invoice's items (dgFV) with the corrected items (dgFK). FK_Load reads the source header
 * and items. For a new correction it numbers the correction through Faktura or the template in
 * WzorzecNumery and copies the items with their discounts folded into the price; for a saved
 * correction it reloads the saved items. Cell edits and added or removed rows recompute row values
 * and the difference totals through dgFK_CellEndEdit and Razem, which the save and print paths
 * read back. btZapisz_Click rewrites the correction header and items, and for a new correction of
 * a stock-changing invoice it moves warehouse quantities by each item's difference, which Usun
 * reverses. The constructor has to succeed before FK_Load runs, because FK_Load needs pidFV and,
 * when reloading, the fk row that only the constructor's pidFV == 0 path loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Linq;
using System.Text;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows;
using CrystalDecisions.Windows.Forms;
using MiniMag.Crystal;
using API_ServerTerm;

namespace MiniMag
{
    public partial class FK : Form
    {
        /// <summary>
        /// Set to false when the constructor cannot load the correction or its source invoice id;
        /// the constructor then returns early and pidFV stays 0.
        /// </summary>
        public bool ok = true;
        /// <summary>
        /// Primary keys in the faktura table of the source invoice and of the correction. pidFK 0
        /// means a new correction, and FK_Load, btZapisz_Click and btAnuluj_Click all branch on
        /// that.
        /// </summary>
        private int pidFV;
        private int pidFK;
        /// <summary>
        /// fv is the source invoice header, read in FK_Load and copied into the saved correction.
        /// fk is the saved correction header, loaded only by the constructor when no source id is
        /// passed.
        /// </summary>
        private DataRow fv;
        private DataRow fk;
        /// <summary>
        /// Source invoice items. btZapisz_Click takes the warehouse id from them and btDrukuj_Click
        /// prints them as the source lines.
        /// </summary>
        private DataTable pozFV;
        /// <summary>
        /// Decremented by WybierzTowar so that each added product gets a negative row id (-1, -2,
        /// ...). The negative id marks the row as existing only on the correction and cannot match
        /// a real item pid.
        /// </summary>
        private int id;
        /// <summary>
        /// Viewer created in code; btDrukuj_Click loads the report into it and prints from it.
        /// </summary>
        public CrystalReportViewer crystalReportViewer1 = new CrystalReportViewer();
        /// <summary>
        /// Captured from the main form when the form is built; WzorzecNumery uses it to choose a
        /// fixed numbering template.
        /// </summary>
        public int cojest = MainForm.MForm.m_faktura_typ;
        private DB db = new DB();

        /// <summary>
        /// When pidFV is 0, the source invoice id is read from the pid_fv column of the saved
        /// correction, and a stock-changing correction gets its quantity column locked. Any failure
        /// on that path, including no matching row, shows a message, clears ok and leaves pidFV at
        /// 0.
        /// </summary>
        public FK(int pidFV, int pidFK)
        {
            InitializeComponent();
            this.pidFK = pidFK;
            if (pidFV == 0)
            {
                try
                {
                    fk = db.GetDTFromDB("SELECT * FROM faktura WHERE pid = " + pidFK).Rows[0];
                    pidFV = (int)fk["pid_fv"];
                    if (fk["zmienia_stan_mag"].Equals(true))
                    {
                        ilosc2.ReadOnly = true;
                    }
                }
                catch
                {
                    MessageBox.Show("Brak faktury źródłowej");
                    ok = false;
                    return;
                }
            }
            this.pidFV = pidFV;
        }

        /// <summary>
        /// Doubles single quotes so that a value can sit inside a quoted SQL literal in the
        /// concatenated statements below, and turns null into an empty string. Example: it's
        /// becomes it''s.
        /// </summary>
        private static string Esc(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Builds a correction number from a template and writes it to tbNrFK. (m) and (r) become
        /// the month and year of the issue date, (pr) becomes the correction prefix, and (nr) and
        /// (nm) become yearly and monthly counters. Each counter is the number of rodzaj = 6 rows
        /// in faktura issued in the same year, or the same year and month, plus one.
        /// </summary>
        private void WzorzecNumery()
        {
            String NrFaktury = ""; //tworzony numer faktury
            String WzorzecR = "";
            String WzorzecM = "";
            String maxM = "";
            String max = ""; //numer faktury wyluskiwany z bazy, biorac pod uwage najwieksza wartosc pid

            String FormatPelnyNr = ""; //pobiera cała wartość z tablicy wzorców Plik PHP
            String FormatD = ""; //data w Twtozonym Nr
            String data = ""; //do wyciagania numeru faktury
            int Licznik = 0; //zliczanie miesiecy
            int Licznik2 = 0;
            int LicznikZB = 0;
            int LicznikZByear = 0;
            int licznikMiesiaceDlaFK = 0; //zwraca licznik do licznika FK
            int licznikRokDlaFK = 0; //zwraca licznik roku do licznika FK

            // (m) and (r) are filled into the preferences template first. When cojest is neither 1
            // nor 2, this result is the one that continues.
            StringBuilder sb = new StringBuilder(Preferencje.Options.WzorzecFaktur);
            string f = sb.Replace("(m)", tbDataWystawienia.Value.Month.ToString()).Replace("(r)", tbDataWystawienia.Value.Year.ToString()).ToString();

            // cojest 1 and 2 replace the template with a fixed yearly or monthly pattern, and fill
            // (m) and (r) the same way.
            switch (cojest)
            {
                case 1:
                    {
                        string s1 = "(pr)/(nr)/(r)";
                        f = s1.Replace("(m)", tbDataWystawienia.Value.Month.ToString()).Replace("(r)", tbDataWystawienia.Value.Year.ToString()).ToString();
                       
                    }
                    break;
                case 2:
                    {
                        string s1 = "(pr)/(nm)/(m)/(r)";
                        f = s1.Replace("(m)", tbDataWystawienia.Value.Month.ToString()).Replace("(r)", tbDataWystawienia.Value.Year.ToString()).ToString();
                       
                    }
                    break;

            }

            // sb is rebuilt from f here. From the next rebuild onward, each sb.Replace edits that
            // same builder, so the (nr) and (nm) replacements below stack on top of the prefix.
            sb = new StringBuilder(f);

            f = (sb.Replace("(pr)", MainForm.MForm.m_Korekta_prefix).ToString());
            NrFaktury = MainForm.MForm.m_Korekta_prefix;

            sb = new StringBuilder(f);

            if (f.Contains("(nr)"))
            {

                //pobieranie numeru z bazy danych
                String where = ("rodzaj = 6");
                String strSQLnumer = ("select top(1) nr_faktury ") + ("from faktura ") + ("where ") + (where) + (" order by pid desc");
                GridSuport gs = new GridSuport();
                DateTime dataDzis = DateTime.Today;
                DataRow dr = gs.SqlDB.LinkToDBToDR(strSQLnumer);
                FormatD = Preferencje.Options.WzorzecFaktur;
                string[] nr = FormatD.Split('/');

                if (dr != null)
                {
                    String strSQLnumer1 = dr["nr_faktury"].ToString();

                    string[] numerPobrany = strSQLnumer1.Split('/');
                    try
                    {
                        if (dataDzis.Month.ToString() == numerPobrany[Licznik].ToString() && dataDzis.Year.ToString() == numerPobrany[Licznik2].ToString())
                        {
                            int m;
                            try
                            {
                                m = Convert.ToInt32(numerPobrany[LicznikZB]);
                                ++m;
                                max = m.ToString();
                            }
                            catch
                            {
                                max = "1";
                            }
                           
                        }
                        else
                            max = "1";

                        if (dataDzis.Year.ToString() == numerPobrany[Licznik2].ToString())
                        {
                            int y;
                            try
                            {
                                y = Convert.ToInt32(numerPobrany[LicznikZByear]);
                                ++y;
                                maxM = y.ToString();
                            }
                            catch
                            {
                                maxM = "1";
                            }
                        }
                        else
                            maxM = "1";
                    }
                    catch
                    {
                        max = "1";
                        maxM = "1";
                    }
                }
                else
                {
                    max = "1";
                    maxM = "1";
                }

            }

            // Yearly counter: counts the corrections already issued in the year of the issue date
            // and adds one. Example: prefix FK, template (pr)/(nr)/(r) and four earlier
            // corrections that year give FK/5/ followed by the year.
            if (f.Contains("(nr)"))
            {
                DateTime d = tbDataWystawienia.Value;
                string s = "SELECT data_wystawienia FROM faktura WHERE (DATEPART(year,data_wystawienia)= " + d.Year.ToString() + ")AND rodzaj=6";
                DataTable dt = db.GetDTFromDB(s);
                maxM = Convert.ToString(dt.Rows.Count);
                int liczAll = dt.Rows.Count + 1;

                maxM = liczAll.ToString();



                f = (sb.Replace("(nr)", maxM.ToString()).ToString());
            }

            // Monthly counter: the same count limited to the issue month. With template
            // (pr)/(nm)/(m)/(r), the fifth correction in a month gets 5 in the counter slot,
            // followed by the month and year. A template with neither token gets no counter at
            // all.
            if (f.Contains("(nm)"))
            {
                DateTime d = tbDataWystawienia.Value;
                string s = "SELECT data_wystawienia FROM faktura WHERE (DATEPART(year,data_wystawienia)= " + d.Year.ToString() +
                   ")AND (DATEPART(month, data_wystawienia) = " + d.Month.ToString() + ")AND rodzaj=6";
                DataTable dt = db.GetDTFromDB(s);
                int liczAll = dt.Rows.Count + 1;

                max = liczAll.ToString();


                f = (sb.Replace("(nm)", max.ToString()).ToString());
            }

           

           
            // Nothing is written to the database here; btZapisz_Click checks this number against
            // faktura before it inserts.
            tbNrFK.Text = f;
           
         

            
        }
        /// <summary>
        /// Fills the form from the source invoice, then either prepares a new correction or reloads
        /// a saved one, and finally recomputes the totals. Podglad also calls it directly before
        /// building the print preview.
        /// </summary>
        private void FK_Load(object sender, EventArgs e)
        {

            // An empty payment method takes the main form's default, or the first list item if
            // that default is empty too. The handler is then called by hand so that the
            // payment-term controls match the chosen method.
            if (cbMetodaPlatnosci.Text == "")
            {
                cbMetodaPlatnosci.Text = MainForm.MForm.m_sposob_platnosci;

                if (cbMetodaPlatnosci.Text == "")
                    cbMetodaPlatnosci.SelectedIndex = 0;

                cbMetodaPlatnosci_SelectionChangeCommitted(null,null);
            }

            // Rows[0] requires a faktura row with pid equal to pidFV.
            fv = db.GetDTFromDB("SELECT * FROM faktura WHERE pid = " + pidFV).Rows[0];

            tbNrFV.Text = fv["nr_faktury"].ToString();
            tbDataFV.Value = Convert.ToDateTime(fv["data_wystawienia"]);
            tbKonNazwa.Text = fv["k_nazwa"].ToString();
            tbKonAdres.Text = fv["k_adres"].ToString();
            tbKonMiasto.Text = fv["k_miasto"].ToString();
            tbKonKod.Text = fv["k_kod"].ToString();
            tbKonNip.Text = fv["k_nip"].ToString();
            tbRabatProc.Text = fv["rabat_procent"].ToString();
            tbRabatKwot.Text = fv["rabat_kwota"].ToString();
            vat2.DisplayMember = "symbol";
            // The VAT rates are stored without the percent sign, so the vat2 cell holds a number
            // that dgFK_CellEndEdit and SumyVAT can convert.
            vat2.DataSource = db.GetDTFromDB("SELECT DISTINCT REPLACE(symbol, '%', '') AS symbol FROM vat");


            cbBazy.ValueMember = "pid";
            cbBazy.DisplayMember = "nazwa";
            cbBazy.DataSource = db.GetDTFromDB("SELECT * FROM bazy");

            // New correction: number it, then copy every source item into both grids.
            if (pidFK == 0)//nowa faktura
            {
                Faktura srv = new Faktura();
                // Type 1 numbers corrections yearly and type 2 monthly, both through the Faktura
                // service; type 3 uses the template in WzorzecNumery. Any other value leaves the
                // number box as it is.
                switch (MainForm.MForm.m_faktura_typ)
                {
                    case 1:
                    {
                        tbNrFK.Text = srv.GenerateFakturNoByYear(tbDataWystawienia.Value, MainForm.MForm.m_Korekta_prefix, RodzFaktur.fakturaKorygujaca);
                        break;
                     }
                 
                    case 2:
                    {
                        tbNrFK.Text = srv.GenerateFakturNoByMonth(tbDataWystawienia.Value, MainForm.MForm.m_Korekta_prefix, RodzFaktur.fakturaKorygujaca);
                        break;
                    }


                    case 3:
                    {
                        WzorzecNumery();
                        break;
                    }
                }
                
                pozFV = db.GetDTFromDB("SELECT * FROM produkty_faktury WHERE pid_faktury = " + pidFV);

                for (int i = 0; i < pozFV.Rows.Count; i++)
                {
                    // The correction's starting price folds both discounts into the source price:
                    // the percent first, rounded to 2 places away from zero, then the amount.
                    // Example: 100.00 at 10% gives 90.00, and with a 5.00 amount discount as well
                    // it gives 85.00.
                    decimal cena = Math.Round(Convert.ToDecimal(pozFV.Rows[i]["cena_brutto"]) * (1 - Convert.ToDecimal(pozFV.Rows[i]["rabat_procent"]) / 100), 2, MidpointRounding.AwayFromZero);
                    cena -= Convert.ToDecimal(pozFV.Rows[i]["rabat_kwota"]);
                    // Only one discount label is shown; when both a percent and an amount are set,
                    // the amount wins because it is assigned last.
                    string rabat = "";
                    if (Convert.ToDecimal(pozFV.Rows[i]["rabat_procent"]) > 0)
                        rabat = pozFV.Rows[i]["rabat_procent"].ToString() + "%";
                    if (Convert.ToDecimal(pozFV.Rows[i]["rabat_kwota"]) > 0)
                        rabat = pozFV.Rows[i]["rabat_kwota"].ToString();

                    // Values are positional. The last three are the product id, the hidden item
                    // pid that btZapisz_Click uses to pair rows, and pkwiu.
                    dgFV.Rows.Add(i + 1,
                        pozFV.Rows[i]["nazwa"],
                        pozFV.Rows[i]["ilosc"],
                        pozFV.Rows[i]["jm"],
                        pozFV.Rows[i]["cena_brutto"],
                        rabat,
                        pozFV.Rows[i]["wart_netto"],
                        pozFV.Rows[i]["vat"],
                        pozFV.Rows[i]["wart_vat"],
                        pozFV.Rows[i]["wart_brutto"],
                        pozFV.Rows[i]["pid_towaru"],
                        pozFV.Rows[i]["pid"],
                        pozFV.Rows[i]["pkwiu"]
                        );

                    // The correction row starts with the discounted price and an empty discount.
                    // Its net, VAT and gross values remain the source's until the row is edited,
                    // because the closing dgFK_CellEndEdit(null, null) only recomputes the totals.
                    dgFK.Rows.Add(i + 1,
                        pozFV.Rows[i]["nazwa"],
                        pozFV.Rows[i]["ilosc"],
                        pozFV.Rows[i]["jm"],
                        cena,
                        "",
                        pozFV.Rows[i]["wart_netto"],
                        pozFV.Rows[i]["vat"],
                        pozFV.Rows[i]["wart_vat"],
                        pozFV.Rows[i]["wart_brutto"],
                        pozFV.Rows[i]["pid_towaru"],
                        pozFV.Rows[i]["pid"],
                        pozFV.Rows[i]["pkwiu"]
                        );
                }
            }
            else //wczytaj istniejaca
            {
                // Saved correction: the grid is shown read-only and adding products is disabled.
                dgFK.ReadOnly = true;
                btDodaj.Enabled = false;

                tbNrFK.Text = fk["nr_faktury"].ToString();
                tbDataWystawienia.Value = Convert.ToDateTime(fk["data_wystawienia"]);
                tbDataSprzedazy.Value = Convert.ToDateTime(fk["data_sprzedazy"]);
                cbPrzyczynaKorekty.Text = fk["przyczyna_kor"].ToString();
                cbMetodaPlatnosci.Text = fk["platnosc"].ToString();
                tbZaplacono.Text = fk["platnosc2wart"].ToString();

                // A transfer or credit method is stored as the method, the day count and a word,
                // for example 'przelew 14 dni' as built by DajMetodePlatnosci. The second token
                // gives the days, so the due date becomes the issue date plus 14. The combo is
                // then set to item 1 for transfer and item 2 for credit.
                if (fk["platnosc"].ToString().ToLower().Contains("przelew") || fk["platnosc"].ToString().ToLower().Contains("kredyt"))
                {

                    lbDni.Visible = tbTerminPlatnosci.Visible=lbTerminPlatnosci.Visible = true;
                    string[] dataX = fk["platnosc"].ToString().Split(' ');
                    lbDni.Text = "dni: " + dataX[1];
                    tbTerminPlatnosci.Value = tbDataWystawienia.Value.AddDays(Convert.ToInt32(dataX[1]));

                      if (fk["platnosc"].ToString().ToLower().Contains("przelew"))
                        cbMetodaPlatnosci.SelectedIndex=1;
                    else
                          cbMetodaPlatnosci.SelectedIndex=2;
                }

                // Source item pids are collected in row order so that saved correction items can
                // be paired with them by position. The pairing has to be positional because the
                // saved correction items carry no source item pid.
                List<int> pids = new List<int>();
                pozFV = db.GetDTFromDB("SELECT * FROM produkty_faktury WHERE pid_faktury = " + pidFV);

                for (int i = 0; i < pozFV.Rows.Count; i++)
                {
                    decimal cena = Math.Round(Convert.ToDecimal(pozFV.Rows[i]["cena_brutto"]) * (1 - Convert.ToDecimal(pozFV.Rows[i]["rabat_procent"]) / 100), 2, MidpointRounding.AwayFromZero);
                    cena -= Convert.ToDecimal(pozFV.Rows[i]["rabat_kwota"]);
                    string rabat = "";
                    if (Convert.ToDecimal(pozFV.Rows[i]["rabat_procent"]) > 0)
                        rabat = pozFV.Rows[i]["rabat_procent"].ToString() + "%";
                    if (Convert.ToDecimal(pozFV.Rows[i]["rabat_kwota"]) > 0)
                        rabat = pozFV.Rows[i]["rabat_kwota"].ToString();

                    dgFV.Rows.Add(i + 1,
                        pozFV.Rows[i]["nazwa"],
                        pozFV.Rows[i]["ilosc"],
                        pozFV.Rows[i]["jm"],
                        pozFV.Rows[i]["cena_brutto"],
                        rabat,
                        pozFV.Rows[i]["wart_netto"],
                        pozFV.Rows[i]["vat"],
                        pozFV.Rows[i]["wart_vat"],
                        pozFV.Rows[i]["wart_brutto"],
                        pozFV.Rows[i]["pid_towaru"],
                        pozFV.Rows[i]["pid"],
                        pozFV.Rows[i]["pkwiu"]
                    );

                    pids.Add((int)pozFV.Rows[i]["pid"]);
                }
                DataTable pozFK = db.GetDTFromDB("SELECT * FROM produkty_faktury WHERE pid_faktury = " + pidFK);
                int minus = 0;
                // Correction item i gets the pid of source item i. Items beyond the source count
                // get -1, -2, ... so that btZapisz_Click treats them as correction-only. Example:
                // 3 source items and 5 saved items give p0, p1, p2, -1, -2.
                for (int i = 0; i < pozFK.Rows.Count; i++)
                {
                    int pidFKProd;

                    if (i < pids.Count)
                        pidFKProd = pids[i];
                    else
                        pidFKProd = --minus;

                    dgFK.Rows.Add(i + 1,
                        pozFK.Rows[i]["nazwa"],
                        pozFK.Rows[i]["ilosc"],
                        pozFK.Rows[i]["jm"],
                        pozFK.Rows[i]["cena_brutto"],
                        "",
                        pozFK.Rows[i]["wart_netto"],
                        pozFK.Rows[i]["vat"],
                        pozFK.Rows[i]["wart_vat"],
                        pozFK.Rows[i]["wart_brutto"] ,
                        pozFK.Rows[i]["pid_towaru"],
                        pidFKProd,
                        pozFK.Rows[i]["pkwiu"]);
                }
            }
            // Called with a null event, so only the totals are recomputed.
            dgFK_CellEndEdit(null, null);
        }

        /// <summary>
        /// Recalculates one edited correction row, then the totals. Quantity and price are stored
        /// as absolute values, with unparsable input becoming 0, and an unparsable VAT rate counts
        /// as 0. Gross is quantity times price rounded to 2 places, VAT is taken out of gross, and
        /// net is the remainder. Example: 2 × 61.50 = 123.00 at 23% gives VAT 123.00 / 123 × 23 =
        /// 23.00 and net 100.00.
        /// </summary>
        private void dgFK_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e != null)
            {
                try
                {
                    dgFK["ilosc2", e.RowIndex].Value = Math.Abs(Convert.ToDecimal(dgFK["ilosc2", e.RowIndex].Value));
                }
                catch
                {
                    dgFK["ilosc2", e.RowIndex].Value = 0;
                }
                try
                {
                    dgFK["cena2", e.RowIndex].Value = Math.Abs(Convert.ToDecimal(dgFK["cena2", e.RowIndex].Value));
                }
                catch
                {
                    dgFK["cena2", e.RowIndex].Value = 0;
                }
                decimal vat = 0;
                try
                {
                    vat = Convert.ToDecimal(dgFK["vat2", e.RowIndex].Value);
                }
                catch { }

                dgFK["wart_brutto2", e.RowIndex].Value = Math.Round(Convert.ToDecimal(dgFK["ilosc2", e.RowIndex].Value) * Convert.ToDecimal(dgFK["cena2", e.RowIndex].Value), 2, MidpointRounding.AwayFromZero);
                dgFK["wart_vat2", e.RowIndex].Value = Math.Round(Convert.ToDecimal(dgFK["wart_brutto2", e.RowIndex].Value) / (100 + vat) * vat, 2, MidpointRounding.AwayFromZero);
                dgFK["wart_netto2", e.RowIndex].Value = Convert.ToDecimal(dgFK["wart_brutto2", e.RowIndex].Value) - Convert.ToDecimal(dgFK["wart_vat2", e.RowIndex].Value);
            }

            // Razem runs even when the event is null, which is how FK_Load refreshes the totals
            // without a row.
            Razem();
        }

        /// <summary>
        /// Saves the correction header and items, and for a new correction of a stock-changing
        /// invoice it also adjusts warehouse quantities. Saving an existing correction deletes its
        /// header and items and inserts them again, so the correction gets a new pid.
        /// </summary>
        private void btZapisz_Click(object sender, EventArgs e)
        {
            // sprawdzamy czy na pewno nie zdublowalismy numeru faktury
            object objNrFaktury = db.GetValueSQL("SELECT nr_faktury FROM faktura WHERE nr_faktury = '" + Esc(tbNrFK.Text) + "'");

            // The duplicate check applies only to new corrections, because an edited correction's
            // own number is still in the table at this point.
            if (objNrFaktury != null && pidFK == 0)
            {
                MessageBox.Show("Jest już faktura: " + objNrFaktury);
                return;
            }

            if (pidFK > 0)
                db.SQLCmd("DELETE FROM faktura WHERE pid = " + pidFK);
          
            // Text values go through Esc, and empty optional fields copied from the source become
            // SQL null. The amount paid accepts a comma or a dot and is written with invariant
            // formatting: 12,50 becomes 12.50, and a blank field becomes 0.
            object[] obj = { "INSERT INTO faktura (nr_faktury, data_sprzedazy, data_wystawienia, platnosc, rachunek, " +
                "k_nazwa, k_adres, k_miasto, k_kod, k_nip, zmienia_stan_mag," +
            "nr_paragonu, pid_kasy, nr_raportu, pid_kontrahenta, rodzaj, przyczyna_kor, platnosc2wart, pid_fv) " +
                "VALUES ('",
                Esc(tbNrFK.Text), "','", tbDataSprzedazy.Value.ToString(), "','", tbDataWystawienia.Value.ToString(), "','",
                Esc(DajMetodePlatnosci()), "','", Esc(fv["rachunek"]),
                "','", Esc(tbKonNazwa.Text), "','", Esc(tbKonAdres.Text), "','", Esc(tbKonMiasto.Text), "','",
                Esc(tbKonKod.Text), "','", Esc(tbKonNip.Text), "',",
                fv["zmienia_stan_mag"].ToString() == "" ? "null" : ("'" + fv["zmienia_stan_mag"] + "'"), ",",
                fv["nr_paragonu"].ToString() == "" ? "null" : fv["nr_paragonu"], ",",
                fv["pid_kasy"].ToString() == "" ? "null" : fv["pid_kasy"], ",",
                fv["nr_raportu"].ToString() == "" ? "null" : fv["nr_raportu"], ",",
                fv["pid_kontrahenta"].ToString() == "" ? "null" : fv["pid_kontrahenta"], ",", (int)RodzFaktur.fakturaKorygujaca, ",'",
                Esc(cbPrzyczynaKorekty.Text), "',",
                tbZaplacono.Text.Trim() == "" ? "0" : decimal.Parse(tbZaplacono.Text.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture), ",", fv["pid"], ")"
            };
            db.SQLCmd(String.Concat(obj));

            // The just-inserted header is taken to be the row with the highest pid.
            int pid = (int)db.GetValueSQL("SELECT TOP (1) pid FROM faktura ORDER BY pid DESC");
            // sumy korekty jak na wydruku: netto i VAT według stawek, brutto to razem po rabacie
            decimal sumaNetto, sumaVat;
            // The header totals use the same VAT-rate differences as the printout, and the report
            // dataset passed here is discarded. Gross comes from the discounted total in
            // tbRazemPoRab rather than from the two out values.
            SumyVAT(new DataRap1(), out sumaNetto, out sumaVat);
            Faktura.Sql("UPDATE faktura SET netto = @p0, vat = @p1, brutto = @p2 WHERE pid = @p3", sumaNetto, sumaVat, tbRazemPoRab.ToDecimal(), pid);

            if (pidFK > 0)
                db.SQLCmd("DELETE FROM produkty_faktury WHERE pid_faktury = " + pidFK);

            //produkty występujące w obu tabelach i w podobnej kolejności
            var prawi = from r1 in dgFV.Rows.Cast<DataGridViewRow>()
                        from r2 in dgFK.Rows.Cast<DataGridViewRow>()
                        where (int)r1.Cells["pid1"].Value == (int)r2.Cells["pid2"].Value
                        select new { r1, r2 };

            // Rows are paired on the hidden pid1 and pid2 columns; a source row removed from the
            // correction has no pair and is left out. In take1, r = 0 marks a paired item. In
            // take2, r = 1 marks an item that exists only on the correction, recognised by its
            // negative pid.
            var take1 = prawi.Select(a => new { pid1 = (int)a.r1.Cells["pid1"].Value, pid2 = (int)a.r2.Cells["pid2"].Value, r = 0 });

            //produkty wystepujacy same na korekcie
            var take2 = dgFK.Rows.Cast<DataGridViewRow>()
                .Where(r1 => (int)r1.Cells["pid2"].Value < 0)
                .Select(r1 => new { pid1 = 0, pid2 = (int)r1.Cells["pid2"].Value, r = 1 });

            // Union drops repeated entries, comparing the anonymous objects by value.
            var dane = take1.Union(take2);

            // Every saved item and every stock change uses the warehouse of the first source item;
            // an empty value is written as SQL null.
            string id_magazynu = pozFV.Rows[0]["id_magazynu"].ToString() == "" ? "null" : pozFV.Rows[0]["id_magazynu"].ToString();

            // The order here must match the column list of the INSERT below, from ilosc through
            // wart_brutto.
            string[] pola = { "ilosc2", "cena2", "vat2", "nazwa2", "jm2", "pkwiu2", "pid_towaru2", "wart_netto2", "wart_vat2", "wart_brutto2" };
            foreach (var PP in dane)
            {
                decimal roznicaIlosci = 0;
                string strpola = "";
                int pidTow = 0;

                switch (PP.r)
                {
                    case 0:
                        {
                            var FV = dgFV.Rows.Cast<DataGridViewRow>().Where(p => (int)p.Cells["pid1"].Value == PP.pid1).First();
                            var FK = dgFK.Rows.Cast<DataGridViewRow>().Where(p => (int)p.Cells["pid2"].Value == PP.pid2).First();
                            // The difference is the source quantity minus the corrected quantity:
                            // 5 sold and corrected to 3 gives 2. It is saved as roznica and added
                            // to stock below.
                            roznicaIlosci = (decimal)FV.Cells["ilosc1"].Value - (decimal)FK.Cells["ilosc2"].Value;
                            pidTow = (int)FK.Cells["pid_towaru2"].Value;

                            foreach (string s in pola)
                            {
                                // Each value has its commas turned into dots, is escaped, and is
                                // followed by a closing quote, a comma and an opening quote.
                                strpola += Esc(FK.Cells[s].Value.ToString().Replace(",", ".")) + "','";
                            }
                            break;
                        }
                    case 1:
                        var FK2 = dgFK.Rows.Cast<DataGridViewRow>().Where(p => (int)p.Cells["pid2"].Value == PP.pid2).First();
                        // A correction-only item counts as its whole quantity leaving stock, so
                        // its difference is negative, e.g. 4 added gives -4.
                        roznicaIlosci = -Convert.ToDecimal(FK2.Cells["ilosc2"].Value);
                        pidTow = Convert.ToInt32(FK2.Cells["pid_towaru2"].Value);
                        foreach (string s in pola)
                        {
                            strpola += Esc(FK2.Cells[s].Value.ToString().Replace(",", ".")) + "','";
                        }
                        break;
                }

                // strpola ends with ',' plus an opening quote. Removing that last character leaves
                // a trailing comma, so the unquoted warehouse id and difference can follow.
                // Example: values a and b, warehouse 7 and difference 2 give 'a','b',7,2).
                if (PP.r < 2)
                    db.SQLCmd("INSERT INTO produkty_faktury (pid_faktury, ilosc, cena_brutto, vat, nazwa, jm, pkwiu, pid_towaru, wart_netto, wart_vat, wart_brutto," +
                       "id_magazynu, roznica) VALUES (" + pid + ",'" + strpola.Remove(strpola.Length - 1) + id_magazynu + "," + roznicaIlosci.ToString().Replace(',', '.') + ")");
              

                //Edycja danych magazynu
                if (fv["zmienia_stan_mag"].Equals(true) && pidFK == 0)
                {
                    // Stock moves only when a new correction of a stock-changing invoice is saved,
                    // and only for items whose quantity actually changed; saving an edit leaves
                    // stock as it is.
                    if (roznicaIlosci != 0)
                    {
                        try
                        {
                            // When the lookup or the update throws, a new stock row is inserted
                            // with the difference as its quantity.
                            int pidmagprod = (int)db.GetValueSQL("SELECT pid FROM magazyn_produkty WHERE id_mag = " + id_magazynu + " AND pid_towaru = " + pidTow);
                            db.SQLCmd("UPDATE magazyn_produkty SET ilosc = ilosc + " + roznicaIlosci.ToString().Replace(",", ".") + " WHERE id_mag = " + id_magazynu + " AND pid_towaru = " + pidTow);
                        }
                        catch
                        {
                            db.SQLCmd(string.Format("INSERT INTO magazyn_produkty (id_mag, ilosc, pid_towaru) VALUES({0},{1},{2})", id_magazynu, roznicaIlosci.ToString().Replace(",", "."), pidTow));
                        }
                    }
                }
            }

            Close();
        }

        /// <summary>
        /// An existing correction closes without asking; a new one asks for confirmation first.
        /// </summary>
        private void btAnuluj_Click(object sender, EventArgs e)
        {
            if (pidFK > 0)//jak edycja istniejacej to nie pytaj sie...
            {
                Close();
                return;
            }

            if (MessageBox.Show("Czy na pewno anulować wystawianie faktury korygującej?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                Close();
        }

        // różnice brutto według stawek VAT (wiersze VatFK wydruku) i ich sumy netto i VAT
        private void SumyVAT(DataRap1 ds, out decimal vatSumNetto, out decimal vatSum)
        {
            // Groups are keyed by the cell value, and rates from the two grids are matched by
            // their string form. Where a rate appears on both invoices, the gross difference is
            // scaled by the discount. A rate found only on the source is subtracted in full and a
            // rate found only on the correction is added in full, and neither of those is
            // discounted.
            var vat = dgFV.Rows.Cast<DataGridViewRow>().GroupBy(r => r.Cells["vat1"].Value)
                .Select(g => new
                {
                    vat = g.Key.ToString(),
                    brutto = g.Sum(p => (decimal)p.Cells["wart_brutto1"].Value)
                });

            var vat2 = dgFK.Rows.Cast<DataGridViewRow>().GroupBy(r => r.Cells["vat2"].Value)
                .Select(g => new
                {
                    vat = g.Key.ToString(),
                    brutto = g.Sum(p => (decimal)p.Cells["wart_brutto2"].Value)
                });

            // An amount discount is turned into a percent of the pre-discount total: 12.30 off
            // -123.00 gives 10. When the total is zero, the typed percent is used instead.
            decimal rabat = tbRabatProc.ToDecimal();
            if (tbRabatKwot.ToDecimal() > 0 && tbRazemPrzedRab.ToDecimal() != 0)
                rabat = Math.Abs(tbRabatKwot.ToDecimal() / tbRazemPrzedRab.ToDecimal()*100);
                
            vatSumNetto = 0; vatSum = 0;
            foreach (var a in vat)
            {
                try
                {
                    
                    // First throws when the correction has no row at this rate, which sends
                    // control to the catch below.
                    var vat2item = vat2.Where(p => p.vat == a.vat).First();

                    // Example: source 246.00 and correction 123.00 at 23% with no discount give
                    // gross -123.00, VAT -23.00 and net -100.00.
                    decimal brutto = vat2item.brutto - a.brutto;
                    brutto = Math.Round(brutto * (1 - rabat / 100), 2, MidpointRounding.AwayFromZero);
                    
                    decimal vat2i = 0;

                    // A rate that does not convert to a number leaves VAT at 0, so the whole gross
                    // counts as net.
                    try { vat2i = Math.Round(brutto / (100 + Convert.ToDecimal(a.vat)) * Convert.ToDecimal(a.vat), 2, MidpointRounding.AwayFromZero); }
                    catch { }

                    ds.VatFK.Rows.Add(a.vat, brutto - vat2i, vat2i, brutto);
                    vatSumNetto += (brutto - vat2i); vatSum += vat2i;
                }
                catch
                {
                    //czyli gdy jest w FV ale nie ma go w FK tzn ze chcemy go odjac...
                    decimal vat2i = 0;

                    try { vat2i = Math.Round(a.brutto / (100 + Convert.ToDecimal(a.vat)) * Convert.ToDecimal(a.vat), 2, MidpointRounding.AwayFromZero); }
                    catch { }

                    ds.VatFK.Rows.Add(a.vat, -(a.brutto - vat2i), -vat2i, 0 - a.brutto);
                    vatSumNetto -= (a.brutto - vat2i); vatSum -= vat2i;
                }


            }
            // The second pass adds rates that appear only on the correction; rates also found on
            // the source were already handled in the first pass.
            foreach (var a in vat2)
            {
                try
                {
                    var vat1item = vat.Where(p => p.vat == a.vat).First();
                }
                catch
                {
                    decimal vat2i = 0;

                    try { vat2i = Math.Round(a.brutto / (100 + Convert.ToDecimal(a.vat)) * Convert.ToDecimal(a.vat), 2, MidpointRounding.AwayFromZero); }
                    catch { }

                    ds.VatFK.Rows.Add(a.vat, a.brutto - vat2i, vat2i, a.brutto);
                    vatSumNetto += (a.brutto - vat2i); vatSum += vat2i;
                }
            }
        }

        /// <summary>
        /// Builds the printable dataset and the report parameters, then shows the correction
        /// report. A button click (non-null sender) saves first and sends the report to the
        /// printer. Podglad calls it with null senders, so nothing is saved or printed and the
        /// report is only loaded into the viewer. The form closes at the end in both cases.
        /// </summary>
        private void btDrukuj_Click(object sender, EventArgs e)
        {
            if(sender!=null)btZapisz_Click(null, null);
            Application.DoEvents();
            DataRap1 ds = new DataRap1();

            // Source lines carry their discount as text, with the amount taking priority over the
            // percent, as in the grid.
            for (int i = 0; i < pozFV.Rows.Count; i++)
            {
                string rabatPoz="";
                if(Convert.ToDecimal(pozFV.Rows[i]["rabat_procent"])>0)
                    rabatPoz=pozFV.Rows[i]["rabat_procent"].ToString()+"%";
                if (Convert.ToDecimal(pozFV.Rows[i]["rabat_kwota"]) > 0)
                    rabatPoz = pozFV.Rows[i]["rabat_kwota"].ToString();

                ds.DataFaktura.Rows.Add(i + 1, pozFV.Rows[i]["nazwa"], pozFV.Rows[i]["pkwiu"]
                    , pozFV.Rows[i]["jm"], pozFV.Rows[i]["ilosc"]
                    , pozFV.Rows[i]["cena_brutto"]
                    , pozFV.Rows[i]["vat"]
                    , pozFV.Rows[i]["wart_brutto"]
                    , pozFV.Rows[i]["wart_netto"], pozFV.Rows[i]["wart_vat"],rabatPoz);
            }

            for (int i = 0; i < dgFK.Rows.Count; i++)
            {
                ds.DataFaktura2.Rows.Add(i + 1, dgFK.Rows[i].Cells["nazwa2"].Value,
                    dgFK.Rows[i].Cells["pkwiu2"].Value,  dgFK.Rows[i].Cells["jm2"].Value, dgFK.Rows[i].Cells["ilosc2"].Value
                    , dgFK.Rows[i].Cells["cena2"].Value
                    , dgFK.Rows[i].Cells["vat2"].Value
                    , dgFK.Rows[i].Cells["wart_brutto2"].Value
                    , dgFK.Rows[i].Cells["wart_netto2"].Value, dgFK.Rows[i].Cells["wart_vat2"].Value);
            }

            decimal vatSumNetto, vatSum;
            SumyVAT(ds, out vatSumNetto, out vatSum);
            // The printed total, its words and the amount left are based on the absolute total, so
            // a refund prints as a positive number. The sign only chooses between the to-pay and
            // to-refund wording. Example: a total of -123.00 with 0 paid leaves 123.00.
            decimal razemKomb=Math.Abs(Convert.ToDecimal(tbRazemPoRab.Text));
            decimal zaplaconoKomb = 0;
            try
            {
                // A blank or unparsable paid amount counts as 0.
                zaplaconoKomb = Convert.ToDecimal(tbZaplacono.Text);
            }
            catch
            { }
            string rabatTekst = "";
            if (tbRabatProc.ToDecimal() > 0)
                rabatTekst = "Rabat: " + tbRabatProc.Text + "%";
            if (tbRabatKwot.ToDecimal() > 0)
                rabatTekst = "Rabat: " + tbRabatKwot.Text + "zł";

            CrystalFK rapFK = new CrystalFK();
            rapFK.SetDataSource(ds);

            ParameterFields paramFields = new ParameterFields();
            AddParamField(paramFields, "nr", tbNrFK.Text, rapFK);
            AddParamField(paramFields, "dataWystawienia", tbDataWystawienia.Value.ToShortDateString(), rapFK);
            AddParamField(paramFields, "dataSprzedazy", tbDataSprzedazy.Value.ToShortDateString(), rapFK);
            AddParamField(paramFields, "doFV", tbNrFV.Text, rapFK);
            AddParamField(paramFields, "zDnia", tbDataFV.Value.ToShortDateString(), rapFK);
            AddParamField(paramFields, "firma", MainForm.MForm.m_licencja.getCompanyName(), rapFK);
            AddParamField(paramFields, "fAdres", MainForm.MForm.m_adres, rapFK);
            AddParamField(paramFields, "fKod", MainForm.MForm.m_kod, rapFK);
            AddParamField(paramFields, "fMiasto", MainForm.MForm.m_miasto, rapFK);
            AddParamField(paramFields, "fNip", MainForm.MForm.m_licencja.getNIP(), rapFK);
            AddParamField(paramFields, "nabywca", tbKonNazwa.Text, rapFK);
            AddParamField(paramFields, "adres", tbKonAdres.Text, rapFK);
            AddParamField(paramFields, "kod", tbKonKod.Text, rapFK);
            AddParamField(paramFields, "miasto", tbKonMiasto.Text, rapFK);
            AddParamField(paramFields, "nip", tbKonNip.Text, rapFK);
            AddParamField(paramFields, "przyczyna", cbPrzyczynaKorekty.Text, rapFK);
            AddParamField(paramFields, "platnosc", DajMetodePlatnosci(), rapFK);
            AddParamField(paramFields, "terminPlatnosci", tbTerminPlatnosci.Value.ToShortDateString(), rapFK);
            AddParamField(paramFields, "zaplacono", tbZaplacono.Text, rapFK);
            AddParamField(paramFields, "pozostaje", (razemKomb - zaplaconoKomb).ToString("N2"), rapFK);
            AddParamField(paramFields, "razem", tbRazemPoRab.Text, rapFK);
            AddParamField(paramFields, "razemTekst", (Convert.ToDecimal(tbRazemPoRab.Text)>0 ? "Razem do zapłaty:" : "Razem do zwrotu:"), rapFK);
            AddParamField(paramFields, "slownie", DoubleToWorld.Change(razemKomb.ToString()), rapFK);
            AddParamField(paramFields, "wersja", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), rapFK);
            //Dodanie rabatu
            AddParamField(paramFields, "razem", tbRazemPoRab.Text, rapFK);
            AddParamField(paramFields, "razemDodatnie", razemKomb.ToString("N2"), rapFK);
            AddParamField(paramFields, "netto", vatSumNetto.ToString(), rapFK);
            AddParamField(paramFields, "vat", vatSum.ToString(), rapFK);
            AddParamField(paramFields, "rabat", rabatTekst, rapFK);

            // The same values reach the viewer through this collection and the report through
            // AddParamField's SetParameterValue.
            crystalReportViewer1.ParameterFieldInfo = paramFields;
            crystalReportViewer1.ReportSource = rapFK;
            crystalReportViewer1.Refresh();            

            Application.DoEvents();
            if(sender!=null)crystalReportViewer1.PrintReport();

            this.Close();
        }

        /// <summary>
        /// Keeps the day label in step with the due date; DajMetodePlatnosci reads the number back
        /// out of this label.
        /// </summary>
        private void tbTerminPlatnosci_ValueChanged(object sender, EventArgs e)
        {
            TimeSpan ts = tbTerminPlatnosci.Value - tbDataWystawienia.Value;
            lbDni.Text = "dni: " + ts.Days.ToString();
        }

        /// <summary>
        /// For transfer or credit, shows the term controls and sets the due date from the main
        /// form's default day count, or 0 when none is set. A method containing 'zapłacona' copies
        /// the total, without its minus sign, into the amount paid. Every method other than
        /// transfer or credit hides the term controls.
        /// </summary>
        private void cbMetodaPlatnosci_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cbMetodaPlatnosci.Text.ToLower().Contains("przelew") || cbMetodaPlatnosci.Text.ToLower().Contains("kredyt"))
            {
               
                 lbDni.Visible= tbTerminPlatnosci.Visible = lbTerminPlatnosci.Visible = true;
                string d = "0";
                if (!string.IsNullOrEmpty(MainForm.MForm.m_dni))
                    d = MainForm.MForm.m_dni;
                // Changing the date also fires tbTerminPlatnosci_ValueChanged, and the label is
                // then set again straight from the configured count.
                tbTerminPlatnosci.Value = tbDataWystawienia.Value.AddDays(Convert.ToDouble(d));
                lbDni.Text = "dni: " + d;
            }
            else
            {
                if (cbMetodaPlatnosci.Text.ToLower().Contains("zapłacona"))
                {
                    tbZaplacono.Text = tbRazemPoRab.Text.Replace("-","");
                }
                lbDni.Visible= tbTerminPlatnosci.Visible = lbTerminPlatnosci.Visible = false;
            }


        }

        /// <summary>
        /// Adds one discrete value under the given name to the collection meant for the viewer, and
        /// also sets it directly on the report.
        /// </summary>
        private void AddParamField(ParameterFields paramFields, string name, string key, CrystalFK rap)
        {
            ParameterField paramField = new ParameterField();
            paramField.ParameterFieldName = name;
            ParameterDiscreteValue paramDiscreteValue = new ParameterDiscreteValue();
            paramDiscreteValue.Value = key;
            paramField.CurrentValues.Add(paramDiscreteValue);
            paramFields.Add(paramField);

            rap.SetParameterValue(name, key);
        }


        /// <summary>
        /// For transfer or credit, the stored form is the first word of the method, the day count
        /// from lbDni and ' dni'. For example, 'przelew' with 'dni: 14' gives 'przelew 14 dni',
        /// which FK_Load later splits apart. Other methods are returned as typed.
        /// </summary>
        private string DajMetodePlatnosci()
        {
            string a = cbMetodaPlatnosci.Text;
            if (cbMetodaPlatnosci.Text.ToLower().Contains("przelew") || cbMetodaPlatnosci.Text.ToLower().Contains("kredyt"))
            {
                a = cbMetodaPlatnosci.Text.Split(' ')[0] + " " + lbDni.Text.Split(' ')[1] + " dni";
              
            }


            return a;
        }
        /// <summary>
        /// Deletes correction pidFK. If it changed stock, each item's saved roznica is subtracted
        /// from that item's warehouse row, undoing what btZapisz_Click added. The items are read
        /// before they are deleted, because the reversal needs them.
        /// </summary>
        public void Usun()
        {
            DataRow fk = db.GetDTFromDB("SELECT * FROM faktura WHERE pid=" + pidFK).Rows[0];

            db.SQLCmd("DELETE FROM faktura WHERE pid = " + pidFK);
            if (fk["zmienia_stan_mag"].Equals(true))
            { 
                DataTable pozFK = db.GetDTFromDB("SELECT * FROM produkty_faktury WHERE pid_faktury = " + pidFK);
                for (int i = 0; i < pozFK.Rows.Count; i++)
                {
                    decimal ilosc = (decimal)pozFK.Rows[i]["roznica"];
                    db.SQLCmd("UPDATE magazyn_produkty SET ilosc = ilosc - " + ilosc.ToString().Replace(",", ".") + " WHERE id_mag = " + pozFK.Rows[i]["id_magazynu"] + " AND pid_towaru = " + pozFK.Rows[i]["pid_towaru"]);

                }
            }
            db.SQLCmd("DELETE FROM produkty_faktury WHERE pid_faktury = " + pidFK);
        }

        /// <summary>
        /// Loads the form and builds the report with null senders, so the print path neither saves
        /// nor prints.
        /// </summary>
        public void Podglad()
        {
            FK_Load(null, null);
            btDrukuj_Click(null, null);
        }

        private void dgFK_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void btDodaj_Click(object sender, EventArgs e)
        {
            WybierzTowar();
        }

        /// <summary>
        /// With no current row, the index access throws and the user is asked to select a row.
        /// </summary>
        private void btUsun_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Czy usunąć pozycję?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            try
            {
                dgFK.Rows.RemoveAt(dgFK.CurrentRow.Index);
                Razem();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wybierz pozycję");
            }
        }

        /// <summary>
        /// The total before discount is correction gross minus source gross: 123.00 - 246.00 =
        /// -123.00. A percent discount scales it, so -123.00 at 10% gives -110.70; an amount
        /// discount is added to it instead. If both are set, the amount result is kept. The leave
        /// handlers clear one discount field when the other is entered.
        /// </summary>
        private void Razem()
        {
            var dgFVq = from row in dgFV.Rows.Cast<DataGridViewRow>()
                        select row.Cells["wart_brutto1"].Value;
            var dgFKq = from row in dgFK.Rows.Cast<DataGridViewRow>()
                        select row.Cells["wart_brutto2"].Value;

            tbRazemPrzedRab.Text = (dgFKq.Sum(p => (decimal)p) - dgFVq.Sum(p => (decimal)p)).ToString();
            tbRazemPoRab.Text = tbRazemPrzedRab.Text;
            if (tbRabatProc.ToDecimal() > 0)
                tbRazemPoRab.Set(tbRazemPrzedRab.ToDecimal()* (1- tbRabatProc.ToDecimal() / 100));
            if (tbRabatKwot.ToDecimal() > 0)
                tbRazemPoRab.Set(tbRazemPrzedRab.ToDecimal() + tbRabatKwot.ToDecimal());
        }

        /// <summary>
        /// Lets the user pick a product from the selected base and appends it to the correction as
        /// one unit at the product's gross price. The picker writes the chosen product pid into tb,
        /// and an empty value means nothing was picked. VAT is taken out of the price, so 123.00 at
        /// 23% gives 23.00 and net 100.00.
        /// </summary>
        private void WybierzTowar()
        {
            MyTextBox tb = new MyTextBox();
            tb.Text = "";
            string Q = "produkty.plu,produkty.nazwa,produkty.cena,produkty.ean,produkty.op,produkty.pid,produkty.id_grupy,grupy.grupa";
            String query = "select " + Q + " from produkty left join grupy on produkty.pid_grupy=grupy.pid" +
                           " where skasowany='false' and produkty.pid_bazy = " + (int)cbBazy.SelectedValue;

            query += " order by plu";
            Units Jn = new Units(query, tb, (int)cbBazy.SelectedValue);
            Jn.Columns = Q;
            Jn.Text = "Wybierz produkt do faktury";
            Jn.ShowDialog();

            if (!string.IsNullOrEmpty(tb.Text))
            {
                string vatSQL = string.Format(@"SELECT * FROM vat, produkty LEFT JOIN jm ON produkty.pid_jm = jm.pid WHERE produkty.pid_vat = vat.pid AND produkty.pid = {0}", tb.Text);

                DataRow dr = db.GetDTFromDB(vatSQL).Rows[0];


                int x = dgFK.Rows.Count;

                decimal vatdec = (decimal)dr["vat"];
                decimal val = ((decimal)dr["cena"]);
                decimal Vat = Math.Round(val / (vatdec + 100) * vatdec, 2, MidpointRounding.AwayFromZero);
                decimal net = val - Vat;

                // The next negative id makes btZapisz_Click save this row as correction-only, with
                // its whole quantity as a negative difference.
                id--;
                dgFK.Rows.Add(x + 1,
                    dr["nazwa"],
                    1,
                    dr["jm"],
                    dr["cena"],
                    "",
                    net,
                    dr["symbol"].ToString().Replace("%", ""),
                    Vat,
                    val,
                    tb.Text,
                    id,
                    dr["pkwiu"]
                );
                Razem();
            }
        }

        /// <summary>
        /// The sale date follows the issue date whenever the issue date changes.
        /// </summary>
        private void tbDataWystawienia_ValueChanged(object sender, EventArgs e)
        {
            tbDataSprzedazy.Value = tbDataWystawienia.Value;

        }

        private void cbMetodaPlatnosci_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Entering a positive amount discount clears the percent, so Razem and SumyVAT see at most
        /// one discount. Leaving the field at zero changes nothing.
        /// </summary>
        private void tbRabatKwot_Leave(object sender, EventArgs e)
        {
            if (tbRabatKwot.ToDecimal() > 0)
            {
                tbRabatProc.Set(0);
                Razem();
            }
        }

        /// <summary>
        /// Entering a positive percent clears the amount discount, for the same reason, and the
        /// totals are then recomputed.
        /// </summary>
        private void tbRabatProc_Leave(object sender, EventArgs e)
        {
            if (tbRabatProc.ToDecimal() > 0)
            {
                tbRabatKwot.Set(0);
                Razem();
            }
        }

    }
}
