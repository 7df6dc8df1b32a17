/*
 * Builds an XML tax report for a date range from the sales invoices, the purchase register
 * vat_zakupu and a helper table, jpk_sprzedaz_vat, which this class rebuilds on each export.
 * ZapiszXML first calls ZrobVatSprzedazy, which empties the helper table and refills it through
 * ZapiszVAT with code and amount rows for each invoice in the range, including marker rows taken
 * from flag columns. ZapiszXML then reads that table back and nests each row inside the matching
 * SprzedazWiersz element, so the table must be rebuilt before it is read. Purchase rows come
 * straight from vat_zakupu, with element names taken from each row's k_n and k_v columns.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Reflection;

namespace MiniMag
{
    /// <summary>
    /// Keeps no fields; the methods pass data to each other only through the jpk_sprzedaz_vat
    /// table.
    /// </summary>
    public class jpk
    {
        /// <summary>
        /// Writes the report to file and returns true once it is saved; a failing query or save
        /// throws out of the method instead of returning false. Sales are filtered on
        /// data_wystawienia up to 23:59:59 of the end day and limited to rodzaj 0, 1 or 6, while
        /// purchases are filtered on dataZakupu with bare dates.
        /// </summary>
        public bool ZapiszXML(string file, DateTime od, DateTime @do)
        {
            var adres =MainForm.MForm.m_adres;
            // Keeps only the space-separated words that contain no digit, rejoined with single
            // spaces, so "abc 12 def" becomes "abc def".
            var adress = adres.Split(' ');
            adres = "";
            foreach (var c in adress)
            {
                if (Regex.IsMatch(c, @"^[^0-9]{1,}$"))
                {
                    if (adres != "")
                        adres += " ";
                    adres += c;
                }
            }
            // Each purchase row is paired with its position i, which becomes the 1-based LpZakupu;
            // the projection is lazy, so each Count and Select below runs it again over the same
            // fetched table.
            var zakup = DB.db.GetDTFromDB(string.Format("SELECT * FROM vat_zakupu WHERE dataZakupu >= '{0}' AND dataZakupu <= '{1}'",
                od.ToShortDateString(), @do.ToShortDateString())).AsEnumerable().Select((f, i) => new { f, i });

            //zrób vat ze sprzedaży na podstawie wystawionych faktur ==================================

            var sprzedaz = DB.db.GetDTFromDB(string.Format("SELECT * FROM faktura WHERE data_wystawienia >= '{0}' AND data_wystawienia <= '{1} 23:59:59' AND (rodzaj = 0 OR rodzaj = 1 OR rodzaj = 6)",
                od.ToShortDateString(), @do.ToShortDateString()));

            // Must run before the read of jpk_sprzedaz_vat below: it empties that table and
            // refills it for this range only, and the read then takes the whole table without a
            // date filter.
            ZrobVatSprzedazy(od, @do);

            //=========================================================================================

            var vat = DB.db.GetDTFromDB("SELECT * FROM jpk_sprzedaz_vat").AsEnumerable();
           // Index i gives the 1-based LpSprzedazy, so rows are numbered in the order the query
           // returned them.
           var sprzedaz2 = sprzedaz.AsEnumerable().Select((f, i) => new { f, i });

            XNamespace xsi = XNamespace.Get("http://www.w3.org/2001/XMLSchema-instance");
            XNamespace xsin = XNamespace.Get("http://jpk.mf.gov.pl/wzor/2017/11/13/1113/ http://www.mf.gov.pl/documents/764034/6145258/Schemat_JPK_VAT(3)_v1-1.xsd");
            var p1 = "http://jpk.mf.gov.pl/wzor/2017/11/13/1113/";

            XNamespace p1n = XNamespace.Get(p1);
            var etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/";
            var kck= "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2013/05/23/eD/KodyCECHKRAJOW/";
            var xsd= "http://www.w3.org/2001/XMLSchema";
            var msxls = "urn:schemas-microsoft-com:xslt";
            var usr= "urn:the-xml-files:xslt";

            // The two conditional Ctrl sections yield null when their side is empty, and LINQ to
            // XML skips null content, so no Ctrl element appears then. Inside each SprzedazWiersz,
            // the helper rows whose pid_fv equals the invoice pid become elements named by their
            // k_xx code, sorted by that string. A blank NIP becomes BRAK. PodatekNalezny sums
            // every K_16, K_18 and K_20 amount in the table, which are the VAT rows ZapiszVAT
            // stores for rates 5, 8 and 23.
            XDocument xDoc = new XDocument(
                new XElement(p1n + "JPK",
                    new XAttribute(xsi + "schemaLocation", xsin),
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi),
                    new XAttribute(XNamespace.Xmlns + "tns", p1),
                    new XAttribute(XNamespace.Xmlns + "etd", etd),
                    new XAttribute(XNamespace.Xmlns + "kck", kck),
                    new XAttribute(XNamespace.Xmlns + "xsd", xsd),
                    new XAttribute(XNamespace.Xmlns + "msxls", msxls),
                    new XAttribute(XNamespace.Xmlns + "usr", usr),
                    
                    new XElement(p1n + "Naglowek",
                        new XElement(p1n+ "KodFormularza", new XAttribute("kodSystemowy", "JPK_VAT (3)"), new XAttribute("wersjaSchemy", "1-1"), "JPK_VAT"),
                        new XElement(p1n + "WariantFormularza", "3"),
                        new XElement(p1n + "CelZlozenia", "0"),
                        new XElement(p1n + "DataWytworzeniaJPK", DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'")),
                        new XElement(p1n + "DataOd", od.ToString("yyyy-MM-dd")),
                        new XElement(p1n + "DataDo", @do.ToString("yyyy-MM-dd")),
                        new XElement(p1n + "NazwaSystemu", "miniMag " + Assembly.GetExecutingAssembly().GetName().Version.ToString())
                    ),
                    new XElement(p1n + "Podmiot1",
                        new XElement(p1n + "NIP", MainForm.MForm.m_licencja.getNIP()),
                        new XElement(p1n + "PelnaNazwa", MainForm.MForm.m_licencja.getCompanyName())
                    ),
                    sprzedaz2.Select(r => new XElement(p1n + "SprzedazWiersz",
                        new XElement(p1n+"LpSprzedazy",r.i+1),
                        new XElement(p1n +"NrKontrahenta",r.f.Field<string>("k_nip").Trim()=="" ? "BRAK" : r.f.Field<string>("k_nip")),
                        new XElement(p1n + "NazwaKontrahenta", r.f.Field<string>("k_nazwa")),
                        new XElement(p1n + "AdresKontrahenta", r.f.Field<string>("k_adres") + ", " + r.f.Field<string>("k_kod") + " " + r.f.Field<string>("k_miasto")),
                        new XElement(p1n+ "DowodSprzedazy",r.f.Field<string>("nr_faktury")),
                        new XElement(p1n + "DataWystawienia", r.f.Field<DateTime>("data_wystawienia").ToString("yyyy-MM-dd")),
                        vat.Where(r2=>r2.Field<int>("pid_fv")==r.f.Field<int>("pid")).OrderBy(r2=>r2.Field<string>("k_xx")).
                            Select(r2=>new XElement(p1n+r2.Field<string>("k_xx"), r2.Field<decimal>("kwota")))
                    )),
                    (sprzedaz2.Count() > 0) ? new XElement(p1n + "SprzedazCtrl", new XElement(p1n + "LiczbaWierszySprzedazy", sprzedaz2.Count()),
                    new XElement(p1n+ "PodatekNalezny", vat.Where(q=>(q.Field<string>("k_xx")== "K_16" || q.Field<string>("k_xx") == "K_18") || q.Field<string>("k_xx") == "K_20" ).Sum(q=>q.Field<decimal>("kwota")))) : null,
                    zakup.Select(r => new XElement(p1n + "ZakupWiersz",
                        new XElement(p1n+"LpZakupu",r.i+1),
                        new XElement(p1n + "NrDostawcy", r.f.Field<string>("nip").Trim() == "" ? "BRAK" : r.f.Field<string>("nip")),
                        new XElement(p1n + "NazwaDostawcy", r.f.Field<string>("nazwa")),
                        new XElement(p1n + "AdresDostawcy", r.f.Field<string>("adres")),
                        new XElement(p1n+"DowodZakupu",r.f.Field<string>("nr_dok")),
                        new XElement(p1n + "DataZakupu", r.f.Field<DateTime>("dataZakupu").ToString("yyyy-MM-dd")),
                        new XElement(p1n + "DataWplywu", r.f.Field<DateTime>("dataWplywu").ToString("yyyy-MM-dd")),
                        new XElement(p1n+r.f.Field<string>("k_n"), r.f.Field<decimal>("netto")),
                        new XElement(p1n+r.f.Field<string>("k_v"), r.f.Field<decimal>("vat"))
                    )),
                    (zakup.Count() > 0) ? new XElement(p1n + "ZakupCtrl", new XElement(p1n + "LiczbaWierszyZakupow", zakup.Count()),
                    new XElement(p1n+ "PodatekNaliczony", zakup.Sum(q=>q.f.Field<decimal>("vat")))) : null)
                    );

            // Save overwrites file; the message box then reports both row counts before true is
            // returned.
            xDoc.Save(file);
            MessageBox.Show(string.Format("Wyeksportowano {0} faktur zakupu i {1} faktur sprzedaży", zakup.Count(), sprzedaz2.Count()));
            return true;
        }

        /// <summary>
        /// Recomputes per-invoice amounts for rodzaj 0, 1 and 6 invoices in the range and rewrites
        /// jpk_sprzedaz_vat. Gross line values are summed per invoice and rate, split into net and
        /// VAT, and for correction invoices reduced by the original invoice's amounts, so each
        /// stored figure is the change from the original.
        /// </summary>
        public void ZrobVatSprzedazy(DateTime od, DateTime @do)
        {
            var PID = DB.db.GetDTFromDB(string.Format("SELECT produkty_faktury.pid_faktury, produkty_faktury.vat, produkty_faktury.wart_brutto, faktura.pid_fv, faktura.rodzaj FROM faktura INNER JOIN produkty_faktury ON " +
                " produkty_faktury.pid_faktury = faktura.pid WHERE data_wystawienia >= '{0} 00:00:00' AND data_wystawienia <= '{1} 23:59:59' AND (rodzaj = 0 OR rodzaj = 1 OR rodzaj = 6)", od.ToShortDateString(), @do.ToShortDateString()));
            // Clears the table for every date, so only the current range remains afterwards.
            DB.db.SQLCmd("DELETE FROM jpk_sprzedaz_vat");

            // One group per invoice, rate string, rodzaj and pid_fv; two lines of 61.50 at rate 23
            // on one invoice give a single group with suma_brutto 123.00.
            var suma = PID.AsEnumerable().GroupBy(r => new { pid=r.Field<int>("pid_faktury"), vat=r.Field<string>("vat"), rodzaj = r.Field<int>("rodzaj"), pid_fv=r.Field<int?>("pid_fv") }, r => r).
                Select(g => new { pid=g.Key.pid, vat = g.Key.vat,rodzaj = g.Key.rodzaj, pid_fv = g.Key.pid_fv, suma_brutto = g.Sum(r => r.Field<decimal>("wart_brutto")) });
            // pid_old and t carry state across iterations: the block below runs once for each run
            // of consecutive groups sharing a pid, and t keeps the original invoice's lines while
            // that correction's groups are processed.
            int pid_old = 0;
            DataTable t = null;

            //zrobić korektę vatu jeżeli w fakturze ZK występują 2 różne stawki vat używane na zakupie
            foreach (var s in suma)
            {
                //jeżeli faktura lub korekta sprzedaży
                if (s.pid != pid_old)
                {
                    if (s.rodzaj == (int)RodzFaktur.fakturaKorygujaca)
                    {
                        // Loads the lines of the invoice that the correction points to through
                        // pid_fv.
                        t = DB.db.GetDTFromDB(string.Format("SELECT wart_brutto, vat FROM produkty_faktury WHERE pid_faktury = {0}", s.pid_fv));
                        var sv = t.AsEnumerable().Select(q => q.Field<string>("vat"));
                        // Rates present on the original but absent from this correction; Except
                        // also drops duplicates, so each missing rate is handled once.
                        var svat = sv.Except(suma.Where(q => q.pid == s.pid).Select(q => q.vat));

                        if (svat.Count() > 0)
                        {
                            foreach (var svt in svat)
                            {
                                // The original's whole gross at a rate the correction no longer
                                // has is written negated, e.g. 123.00 at 23 becomes VAT -23.00 and
                                // net -100.00, reversing that rate completely.
                                decimal f = t.AsEnumerable().Where(q => q.Field<string>("vat") == svt).Sum(q => q.Field<decimal>("wart_brutto"));
                                ZapiszVAT(-f, svt, s.pid, s.rodzaj);
                            }
                        }
                    }
                    pid_old = s.pid;
                }


                decimal vat = new decimal(0);
                // VAT is taken out of the gross as brutto/(100+rate)*rate rounded to cents with
                // halves away from zero; 100.00 at rate 8 gives 7.4074, rounded to 7.41, with net
                // 92.59. ZW keeps VAT at 0 and net equal to gross, and any other non-numeric rate
                // makes Convert.ToDecimal throw.
                if (s.vat != "ZW")
                {
                    //wylicz vat z zapłaconej kwoty

                    decimal b = Convert.ToDecimal(s.vat);
                    vat = s.suma_brutto / (100 + b) * b;
                    vat = Math.Round(vat, 2, MidpointRounding.AwayFromZero);
                }

                decimal netto = s.suma_brutto - vat;
                //jeżeli korekta to dodaj korektę vatu jeżeli stawki są takie same
                if (s.rodzaj == (int)RodzFaktur.fakturaKorygujaca)
                {
                    // vat_k is the original's gross at this same rate; an exception in the query
                    // is swallowed and leaves it at 0.
                    decimal vat_k = 0;
                    try
                    {
                        vat_k = t.AsEnumerable().Where(q => q.Field<string>("vat") == s.vat).Select(q => q.Field<decimal>("wart_brutto")).Sum();
                    }
                    catch { }
                    if (s.vat != "ZW")
                    {
                        decimal b = Convert.ToDecimal(s.vat);
                        decimal vat_k_vat = vat_k / (100 + b) * b;
                        vat_k_vat = Math.Round(vat_k_vat, 2, MidpointRounding.AwayFromZero);
                        decimal netto_k = vat_k - vat_k_vat;
                        // Subtracting the original's split stores the difference: a correction
                        // gross of 61.50 at 23 (VAT 11.50, net 50.00) against an original 123.00
                        // (VAT 23.00, net 100.00) stores VAT -11.50 and net -50.00.
                        vat -= vat_k_vat;
                        netto -= netto_k;
                    }
                    else
                        netto -= vat_k;
                      
                }
                ZapiszVAT(vat, netto, s.vat, s.pid, s.rodzaj);
            }

            //stawki sprzedaży wg dodatkowych stawek -----------------------------

            var p = DB.db.GetDTFromDB(string.Format("SELECT gut_1,gut_2,gut_3,gut_4,gut_5,gut_6,gut_7,gut_8,gut_9,gut_10,gut_11,gut_12,gut_13,pid, sw, ee, tp, tt_wnt, tt_d, mr_t, mr_uz, i_42, i_63, b_spv, b_spv_dostawa, b_spv_prowizja, mpp FROM faktura WHERE data_wystawienia >= '{0} 00:00:00' AND data_wystawienia <= '{1} 23:59:59' AND (rodzaj = 0 OR rodzaj = 1 OR rodzaj = 6)", od.ToShortDateString(), @do.ToShortDateString()));
            // Each set flag column adds a marker row with net 1 and VAT 0; ZapiszVAT stores these
            // names as their own k_xx, so the sale row gets an element such as GTU_01 with value
            // 1. The gut_ columns are tagged with rodzaj -1 and the others with -163, a value
            // ZapiszXML never reads.
            foreach (DataRow r in p.Rows)
            {
                if ((bool)r["gut_1"])
                    ZapiszVAT(0, 1, "GTU_01", (int)r["pid"],-1);
                if ((bool)r["gut_2"])
                    ZapiszVAT(0, 1, "GTU_02", (int)r["pid"], -1);
                if ((bool)r["gut_3"])
                    ZapiszVAT(0, 1, "GTU_03", (int)r["pid"], -1);
                if ((bool)r["gut_4"])
                    ZapiszVAT(0, 1, "GTU_04", (int)r["pid"], -1);
                if ((bool)r["gut_5"])
                    ZapiszVAT(0, 1, "GTU_05", (int)r["pid"], -1);
                if ((bool)r["gut_6"])
                    ZapiszVAT(0, 1, "GTU_06", (int)r["pid"], -1);
                if ((bool)r["gut_7"])
                    ZapiszVAT(0, 1, "GTU_07", (int)r["pid"], -1);
                if ((bool)r["gut_8"])
                    ZapiszVAT(0, 1, "GTU_08", (int)r["pid"], -1);
                if ((bool)r["gut_9"])
                    ZapiszVAT(0, 1, "GTU_09", (int)r["pid"], -1);
                if ((bool)r["gut_10"])
                    ZapiszVAT(0, 1, "GTU_10", (int)r["pid"], -1);
                if ((bool)r["gut_11"])
                    ZapiszVAT(0, 1, "GTU_11", (int)r["pid"], -1);
                if ((bool)r["gut_12"])
                    ZapiszVAT(0, 1, "GTU_12", (int)r["pid"], -1);
                if ((bool)r["gut_13"])
                    ZapiszVAT(0, 1, "GTU_13", (int)r["pid"], -1);
                if ((bool)r["sw"])
                    ZapiszVAT(0, 1, "SW", (int)r["pid"], -163);
                if ((bool)r["ee"])
                    ZapiszVAT(0, 1, "EE", (int)r["pid"], -163);
                if ((bool)r["tp"])
                    ZapiszVAT(0, 1, "TP", (int)r["pid"], -163);
                if ((bool)r["tt_wnt"])
                    ZapiszVAT(0, 1, "TT_WNT", (int)r["pid"], -163);
                if ((bool)r["tt_d"])
                    ZapiszVAT(0, 1, "TT_D", (int)r["pid"], -163);
                if ((bool)r["mr_t"])
                    ZapiszVAT(0, 1, "MR_T", (int)r["pid"], -163);
                if ((bool)r["mr_uz"])
                    ZapiszVAT(0, 1, "MR_UZ", (int)r["pid"], -163);
                if ((bool)r["i_42"])
                    ZapiszVAT(0, 1, "I_42", (int)r["pid"], -163);
                if ((bool)r["i_63"])
                    ZapiszVAT(0, 1, "I_63", (int)r["pid"], -163);
                if ((bool)r["b_spv"])
                    ZapiszVAT(0, 1, "B_SPV", (int)r["pid"], -163);
                if ((bool)r["b_spv_dostawa"])
                    ZapiszVAT(0, 1, "B_SPV_DOSTAWA", (int)r["pid"], -163);
                if ((bool)r["b_spv_prowizja"])
                    ZapiszVAT(0, 1, "B_SPV_PROWIZJA", (int)r["pid"], -163);
                if ((bool)r["mpp"])
                    ZapiszVAT(0, 1, "MPP", (int)r["pid"], -163);
            }

        }

        /// <summary>
        /// Splits a gross amount into VAT and net with the same formula and rounding as the main
        /// loop, then stores them; used for the negated reversals of rates dropped by a correction.
        /// </summary>
        private void ZapiszVAT(decimal brutto, string svat, int pid, int rodzaj)
        {
            decimal vat = new decimal(0);
            if (svat != "ZW")
            {
                //wylicz vat z zapłaconej kwoty

                decimal b = Convert.ToDecimal(svat);
                vat = brutto / (100 + b) * b;
                vat = Math.Round(vat, 2, MidpointRounding.AwayFromZero);
            }

            decimal netto = brutto - vat;
            ZapiszVAT(vat, netto, svat, pid, rodzaj);
        }

        /// <summary>
        /// Maps a rate or code to one or two k_xx codes and inserts the net under the first and the
        /// VAT under the second. Numeric rates are normalised by dropping ",00", so "23,00" becomes
        /// "23", and whether the result parses as an integer decides which switch applies.
        /// </summary>
        public void ZapiszVAT(decimal vat, decimal netto, string svat, int pid, int rodzaj)
        {
            string k_xx = "";
            string k_xx2 = "";
            bool number = true;
            try
            {
                svat = svat.Replace(",00", "");
                // Throws for any string that is not an integer, such as ZW, P_15 or GTU_01,
                // sending control to the catch and the second switch. Integers other than 0, 5, 8
                // and 23 leave both codes empty.
                Convert.ToInt32(svat);
                switch (svat)
                {
                    // Rate 0 has no second code, so only its net is stored.
                    case "0":
                        k_xx = "K_13";
                        break;
                    case "5":
                        k_xx = "K_15";
                        k_xx2 = "K_16";
                        break;
                    case "8":
                        k_xx = "K_17";
                        k_xx2 = "K_18";
                        break;
                    case "23":
                        k_xx = "K_19";
                        k_xx2 = "K_20";
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                number = false;
            }
            if (!number)
            {
                switch (svat)
                {
                    case "ZW":
                        k_xx = "K_10"; break;
                    case "P_15":
                        k_xx = "P_15"; k_xx2 = "P_16"; break;
                    case "P_17":
                        k_xx = "P_17"; k_xx2 = "P_18"; break;
                    case "P_19":
                        k_xx = "P_19"; k_xx2 = "P_20"; break;
                    case "P_37":
                        k_xx = "P_37"; k_xx2 = "P_38"; break;
                    case "P_42":
                        k_xx = "P_42"; k_xx2 = "P_43"; break;
                    // Codes such as GTU_01 or MPP are stored under their own name, with no VAT
                    // row.
                    default:
                        k_xx = svat; break;
                }
            }

            // Rows with zero net are skipped, except the P_37 and P_38 pair, which is written even
            // then.
            if (netto != 0 || k_xx2=="P_38")
            {
                // Single quotes in the code are doubled, and the decimal comma is swapped for a
                // dot so the amount reaches SQL as a numeric literal.
                DB.db.SQLCmd(string.Format("INSERT INTO jpk_sprzedaz_vat (k_xx, kwota, pid_fv,rodzaj) VALUES('{0}', {1}, {2},{3})",
                    k_xx == null ? k_xx : k_xx.Replace("'", "''"), netto.ToString().Replace(',', '.'), pid,rodzaj));
                if (k_xx2 != "")
                    DB.db.SQLCmd(string.Format("INSERT INTO jpk_sprzedaz_vat (k_xx, kwota, pid_fv,rodzaj) VALUES('{0}', {1}, {2},{3})",
                        k_xx2, vat.ToString().Replace(',', '.'), pid,rodzaj));
            }
        }

    }
}
