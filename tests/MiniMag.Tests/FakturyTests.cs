/*
 * Drives the program's invoice features through its real windows: invoices issued from the menu,
 * corrections, invoice lists, the purchase register, the JPK file and the VAT register. Each test
 * builds a fresh database with Baza from the seed statements below (Towary, Faktury, Korekta),
 * opens MainForm and clicks menu items. Okno<T> watchers act on each window that opens, and
 * Komunikaty passes a Zamykacz a filter for licence windows and message boxes. A watcher must be
 * created before the click that opens its window, and its Sprawdz is called afterwards. Results
 * are read back by SQL through MainForm.DB, from control texts, or from PDF and XML files written
 * into the working directory that Baza sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MiniMag.Tests
{
    /// <summary>
    /// Faktury, korekty, listy faktur, rejestr VAT zakupu i plik JPK z menu programu
    /// </summary>
    [Collection("MainForm")]
    public class FakturyTests
    {
        /// <summary>
        /// Seed for most tests: three rows of StartTests.Sklep, VAT rates 23 and 8, the unit szt,
        /// two products (Cukier 12.30 at 23%, Chleb 5.40 at 8%) and one contractor; expected
        /// numbers in the tests are worked from these prices.
        /// </summary>
        static readonly string[] Towary = {
            StartTests.Sklep[0], StartTests.Sklep[1], StartTests.Sklep[3],
            "insert into vat (pid, id, vat, symbol, pid_bazy) values(1, 1, 23, '23%', 1)",
            "insert into vat (pid, id, vat, symbol, pid_bazy) values(2, 2, 8, '8%', 1)",
            "insert into jm (pid, id, jm, pid_bazy) values(1, 1, 'szt', 1)",
            "insert into produkty (pid, plu, nazwa, ean, cena, pid_vat, pid_jm, pid_bazy, skasowany) values(1, 1, 'Cukier', '5900000000011', 12.30, 1, 1, 1, 0)",
            "insert into produkty (pid, plu, nazwa, ean, cena, pid_vat, pid_jm, pid_bazy, skasowany) values(2, 2, 'Chleb', '5900000000028', 5.40, 2, 1, 1, 0)",
            "insert into kontrahenci (pid, nazwa, nip, miasto, adres, kod) values(1, 'Hurtownia Pol', '5250000001', 'Radom', 'Polna 1', '26-600')" };

        /// <summary>
        /// Finds a control by Name anywhere under the window and casts it; the cast throws if the
        /// control has another type.
        /// </summary>
        static T Kontrolka<T>(Control okno, string nazwa) where T : Control
        {
            // Controls.Find returns an empty array when nothing matches, so [0] throws
            // IndexOutOfRangeException and the test fails at once.
            return (T)okno.Controls.Find(nazwa, true)[0];
        }

        /// <summary>
        /// Clicks a button found by Name, as Kontrolka finds it.
        /// </summary>
        static void Kliknij(Control okno, string nazwa)
        {
            Kontrolka<Button>(okno, nazwa).PerformClick();
        }

        /// <summary>
        /// Matches either Name "bt"+tekst or the visible Text, so Przycisk(f, "Wybierz") finds both
        /// btWybierz and a button captioned Wybierz; First throws if neither exists.
        /// </summary>
        static Button Przycisk(Form okno, string tekst)
        {
            return Wszystkie(okno).OfType<Button>().First(b => b.Name == "bt" + tekst || b.Text == tekst);
        }

        /// <summary>
        /// Returns the first grid in the depth-first order of Wszystkie, which is enough for
        /// windows with a single grid.
        /// </summary>
        static DataGridView Siatka(Control okno)
        {
            return Wszystkie(okno).OfType<DataGridView>().First();
        }

        /// <summary>
        /// Lazily walks the control tree depth first, yielding each parent before its children.
        /// </summary>
        static IEnumerable<Control> Wszystkie(Control c)
        {
            foreach (Control d in c.Controls)
            {
                yield return d;
                // Recursion flattens nested panels and tab pages into one sequence.
                foreach (Control e in Wszystkie(d))
                    yield return e;
            }
        }

        /// <summary>
        /// Filter for the Zamykacz: Licencja forms and any form whose runtime type name is
        /// MessageBoxForm.
        /// </summary>
        static Zamykacz Komunikaty()
        {
            return new Zamykacz(f => f is Licencja || f.GetType().Name == "MessageBoxForm");
        }

        // faktura z menu: nabywca z listy kontrahentów, pozycje po kodach kreskowych, zapis
        static void WystawFakture(MainForm mf, string menu, Action<FakturaVAT> pozycje)
        {
            // The Units watcher is created before the invoice watcher because button1 in the
            // invoice window opens Units, where the first Wybierz button picks the first listed
            // entry.
            using (new Okno<Units>(u => Przycisk(u, "Wybierz").PerformClick()))
            using (Okno<FakturaVAT> o = new Okno<FakturaVAT>(fv =>
            {
                // button1 opens the Units window, and button4 is clicked last, after the caller
                // has filled the positions.
                Kliknij(fv, "button1");
                pozycje(fv);
                Kliknij(fv, "button4");
            }))
            {
                // The watchers are already running when the menu item is clicked, so the invoice
                // window gets the action as soon as it is visible.
                StartTests.Pozycja(mf.MainMenuStrip.Items, menu).PerformClick();
                // Rethrows the first exception from the action or fails if no FakturaVAT window
                // appeared.
                o.Sprawdz();
            }
        }

        [Fact]
        public void FakturaDwochStawekZapisanaIOdczytanaZListy()
        {
            using (new Baza(Towary))
            using (Zamykacz z = Komunikaty())
            {
                MainForm mf = new MainForm();
                // Two positions of different rates: row 0 Cukier, quantity left as entered by the
                // form, row 1 Chleb with quantity 2.
                WystawFakture(mf, "wystwFakturęToolStripMenuItem", fv =>
                {
                    DataGridView dg = Kontrolka<DataGridView>(fv, "dgFaktura");
                    dg["ean", 0].Value = "5900000000011";
                    dg["ean", 1].Value = "5900000000028";
                    dg["ilosc", 1].Value = "2";
                    // Three rows: the two filled ones plus the grid's empty new row.
                    Assert.Equal(3, dg.Rows.Count);
                });
                // The first invoice of an empty database is expected to be numbered FS/1/ plus the
                // current year.
                string nr = "FS/1/" + DateTime.Today.Year;
                Assert.Equal(nr, MainForm.DB.GetValueSQL("select nr_faktury from faktura"));
                // 12.30 for one Cukier plus 2 × 5.40 = 10.80 for Chleb gives 23.10 gross.
                Assert.Equal(23.10m, MainForm.DB.GetValueSQL("select brutto from faktura"));
                Assert.Equal(2, (int)MainForm.DB.GetValueSQL("select count(*) from produkty_faktury"));

                string[] sumy = null;
                object raport = null;
                // Opening an invoice from the list raises a FakturaVAT window; its action captures
                // totals and the report before the watcher closes it.
                using (Okno<FakturaVAT> podglad = new Okno<FakturaVAT>(fv =>
                {
                    // Texts of the number, totals and the first two rate labels with a value from
                    // each rate line, read before button3 is clicked.
                    sumy = new[] { "nr_fak", "sum_netto", "sum_vat", "sum_brutto", "label_vat0", "brutto0", "label_vat1", "vat1" }
                        .Select(n => fv.Controls.Find(n, true)[0].Text).ToArray();
                    Kliknij(fv, "button3");
                    // ReportSource is cast to ReportDocument later, after the window has closed.
                    raport = Kontrolka<CrystalDecisions.Windows.Forms.CrystalReportViewer>(fv, "crystalReportViewer1").ReportSource;
                }))
                using (Okno<ListaFaktur> lista = new Okno<ListaFaktur>(l =>
                {
                    // Opens the selected invoice; the list is then closed so the menu click
                    // returns.
                    Przycisk(l, "Otwórz").PerformClick();
                    l.Close();
                }))
                {
                    StartTests.Pozycja(mf.MainMenuStrip.Items, "fakturyToolStripMenuItem1").PerformClick();
                    lista.Sprawdz();
                    podglad.Sprawdz();
                }
                // Worked from the prices: 12.30 / 1.23 = 10.00 net + 2.30 VAT, 10.80 / 1.08 =
                // 10.00 net + 0.80 VAT, so 20.00 net, 3.10 VAT and 23.10 gross, formatted with the
                // pl-PL decimal comma Baza sets.
                Assert.Equal(new[] { nr, "20,00", "3,10", "23,10", "23", "12,30", "8", "0,80" }, sumy);
                // wydruk: pozycje, sumy według stawek i kwota słownie
                ((CrystalDecisions.CrystalReports.Engine.ReportDocument)raport).ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, "fv.pdf");
                // The PDF is read as text, so the assertions look for literal strings in the
                // exported file.
                string pdf = System.IO.File.ReadAllText("fv.pdf");
                // Expected text: the Chleb line, the per-rate lines for 23% and 8%, the total and
                // the amount in words.
                foreach (string w in new[] { "(2   Chleb      szt   2   5,40   8   10,80   10,00   0,80", "(23   10,00   2,30   12,30)", "(8   10,00   0,80   10,80)",
                    "(razem=23,10)", "(slownie=dwadziescia trzy zl 10/100)" })
                    Assert.Contains(w, pdf);
                // Only the licence window should have been closed by the Zamykacz; any message box
                // would add an entry and fail here.
                Assert.Equal(new[] { "Licencja" }, z.Zamkniete);
                mf.Dispose();
            }
        }

        [Fact]
        public void KwotaSlownieZTysiacamiIMilionami()
        {
            // Looks up MiniMag.DoubleToWorld by name through reflection and invokes its static
            // Change method with the amount as a string.
            Func<string, object> slownie = k => typeof(MainForm).Assembly.GetType("MiniMag.DoubleToWorld").GetMethod("Change").Invoke(null, new object[] { k });
            Assert.Equal("jedenaście tysięcy dwa zł 00/100", slownie("11002,00"));
            Assert.Equal("dwadzieścia jeden tysięcy zł 00/100", slownie("21000,00"));
            // 2001000,50 checks millions and thousands together, with the grosze written as
            // 50/100.
            Assert.Equal("dwa miliony jeden tysiąc zł 50/100", slownie("2001000,50"));
        }

        /// <summary>
        /// Dates as yyyy-MM-dd for SQL literals, so they do not depend on the pl-PL short date
        /// format.
        /// </summary>
        static string Dzien(DateTime d)
        {
            return d.ToString("yyyy-MM-dd");
        }

        // faktura 1 (FS/1) z dwiema stawkami, sprzedana z magazynu 1; korekta 2 (FKOR/1) zostawia 3 szt. cukru zamiast 5
        static string[] Faktury(DateTime data)
        {
            // Adds stock of 10 for both products in magazine 1, a saved invoice FS/1/2020 (5
            // Cukier at 50.00 + 11.50, 2 Chleb at 10.00 + 0.80) dated data, and one purchase FZ/77
            // of 200.00 net + 46.00 VAT; the invoice number keeps 2020 whatever the date.
            return Towary.Concat(new[] {
                "insert into magazyn (id, nazwa, pid_sklepu, pid_bazy) values(1, 'Sklep', 1, 1)",
                "insert into magazyn_produkty (id_mag, pid_towaru, ilosc) values(1, 1, 10)",
                "insert into magazyn_produkty (id_mag, pid_towaru, ilosc) values(1, 2, 10)",
                "insert into faktura (pid, nr_faktury, data_sprzedazy, data_wystawienia, platnosc, k_nazwa, k_adres, k_miasto, k_kod, k_nip, zmienia_stan_mag, pid_kontrahenta, rodzaj) " +
                    "values(1, 'FS/1/2020', '" + Dzien(data) + "', '" + Dzien(data) + "', 'gotówka', 'Hurtownia Pol', 'Polna 1', 'Radom', '26-600', '5250000001', 1, 1, 0)",
                "insert into produkty_faktury (pid_faktury, nazwa, ilosc, jm, cena_brutto, vat, id_magazynu, pid_towaru, wart_netto, wart_vat, wart_brutto) values(1, 'Cukier', 5, 'szt', 12.30, '23', 1, 1, 50.00, 11.50, 61.50)",
                "insert into produkty_faktury (pid_faktury, nazwa, ilosc, jm, cena_brutto, vat, id_magazynu, pid_towaru, wart_netto, wart_vat, wart_brutto) values(1, 'Chleb', 2, 'szt', 5.40, '8', 1, 2, 10.00, 0.80, 10.80)",
                "insert into vat_zakupu (nr_dok, dataZakupu, dataWplywu, nazwa, adres, nip, netto, vat, k_n, k_v) values('FZ/77', '" + Dzien(data) + "', '" + Dzien(data) + "', 'Młyn', 'Zbożowa 2', '7960000002', 200.00, 46.00, 'K_45', 'K_46')" }).ToArray();
        }

        /// <summary>
        /// Holds {0} for the date, filled by string.Format; Cukier drops from 5 to 3 (roznica 2,
        /// 30.00 + 6.90), Chleb stays at 2 (roznica 0).
        /// </summary>
        static readonly string[] Korekta = {
            "insert into faktura (pid, nr_faktury, data_sprzedazy, data_wystawienia, platnosc, k_nazwa, k_nip, zmienia_stan_mag, rodzaj, pid_fv) values(2, 'FKOR/1/2020', '{0}', '{0}', 'gotówka', 'Hurtownia Pol', '5250000001', 1, 6, 1)",
            "insert into produkty_faktury (pid_faktury, nazwa, ilosc, jm, cena_brutto, vat, id_magazynu, pid_towaru, wart_netto, wart_vat, wart_brutto, roznica) values(2, 'Cukier', 3, 'szt', 12.30, '23', 1, 1, 30.00, 6.90, 36.90, 2)",
            "insert into produkty_faktury (pid_faktury, nazwa, ilosc, jm, cena_brutto, vat, id_magazynu, pid_towaru, wart_netto, wart_vat, wart_brutto, roznica) values(2, 'Chleb', 2, 'szt', 5.40, '8', 1, 2, 10.00, 0.80, 10.80, 0)" };

        [Fact]
        public void FakturaZMagazynuZdejmujeTowarZeStanu()
        {
            using (new Baza(Faktury(DateTime.Today)))
            using (Komunikaty())
            {
                // The seeded invoice has pid 1, so the one saved here gets pid 2.
                MainForm mf = new MainForm();
                // zmiany stanów idą do serwera terminali, jak z konstruktora okna po sprawdzeniu licencji
                MainForm.SerTerm = new ServerTerminal((StatusStrip)mf.Controls.Find("statusStrip1", true)[0]);
                // rbMagazyn is checked so the invoice takes stock from magazine 1.
                WystawFakture(mf, "wystwFakturęToolStripMenuItem", fv =>
                {
                    Kontrolka<RadioButton>(fv, "rbMagazyn").Checked = true;
                    DataGridView dg = Kontrolka<DataGridView>(fv, "dgFaktura");
                    dg["ean", 0].Value = "5900000000011";
                    dg["ilosc", 0].Value = "4";
                    dg["ean", 1].Value = "5900000000028";
                    Assert.Equal("Chleb", dg["nazwa", 1].Value);
                    // The empty new row has no product id.
                    Assert.Null(dg["pid_towaru", 2].Value);
                });
                // Stock 10 minus 4 Cukier gives 6; Chleb 10 minus the row's quantity 1 gives 9.
                Assert.Equal(6m, MainForm.DB.GetValueSQL("select ilosc from magazyn_produkty where pid_towaru = 1"));
                Assert.Equal(9m, MainForm.DB.GetValueSQL("select ilosc from magazyn_produkty where pid_towaru = 2"));
                Assert.Equal(true, MainForm.DB.GetValueSQL("select zmienia_stan_mag from faktura where pid = 2"));
                mf.Dispose();
            }
        }

        [Fact]
        public void FakturaBezNabywcyIPozycjaBezTowaruDostajaKomunikat()
        {
            using (new Baza(Towary))
            using (Zamykacz z = Komunikaty())
            {
                MainForm mf = new MainForm();
                // Shown without the menu so FillFV can be called directly with no buyer.
                FakturaVAT fv = new FakturaVAT(0);
                fv.Show();
                // Same column names and types, ean and decimal ilosc, as the pozycje table that
                // ciph8000.expImp fills.
                System.Data.DataTable kolektor = new System.Data.DataTable();
                kolektor.Columns.Add("ean");
                kolektor.Columns.Add("ilosc", typeof(decimal));
                kolektor.Rows.Add("5900000000011", 2m);
                // EAN 111 matches no product.
                kolektor.Rows.Add("111", 1m);
                fv.FillFV(null, kolektor.Select());
                while (z.Zamkniete.Count < 2) Application.DoEvents();
                // Waiting above lets the message boxes from FillFV be closed before the grid is
                // inspected.
                DataGridView dg = Kontrolka<DataGridView>(fv, "dgFaktura");
                Assert.Equal("Cukier", dg["nazwa", 0].Value);
                // Only the known EAN becomes a position: 2 × 12.30 = 24.60.
                Assert.Equal("24,60", Kontrolka<TextBox>(fv, "sum_brutto").Text);
                // Saving without a buyer raises one more message box, awaited as the third closed
                // window.
                Kliknij(fv, "button4");
                while (z.Zamkniete.Count < 3) Application.DoEvents();
                // Nothing is written and the window stays open.
                Assert.Equal(0, (int)MainForm.DB.GetValueSQL("select count(*) from faktura"));
                Assert.True(fv.Visible);
                fv.Close();
                // Closing afterwards leaves end set and saved unset.
                Assert.True(fv.end && !fv.saved);
                mf.Dispose();
            }
        }

        [Fact]
        public void FakturaDoParagonuMaJegoPozycje()
        {
            // Receipt 7 of report 3 dated today (3 Cukier 36.90 + 1 Chleb 5.40) and receipt 5
            // dated yesterday; only receipt 7 is expected on the invoice.
            string[] paragony = {
                "insert into sprzedaz (nr_raportu, nr_paragonu, lp, zwrot, plu, ilosc, wartosc, data, pid_kasy, pid_towaru) values(3, 7, 1, 0, 1, 3, 36.90, '" + Dzien(DateTime.Today) + "', 1, 1)",
                "insert into sprzedaz (nr_raportu, nr_paragonu, lp, zwrot, plu, ilosc, wartosc, data, pid_kasy, pid_towaru) values(3, 7, 2, 0, 2, 1, 5.40, '" + Dzien(DateTime.Today) + "', 1, 2)",
                "insert into sprzedaz (nr_raportu, nr_paragonu, lp, zwrot, plu, ilosc, wartosc, data, pid_kasy, pid_towaru) values(2, 5, 1, 0, 2, 1, 5.40, '" + Dzien(DateTime.Today.AddDays(-1)) + "', 1, 2)" };
            // The receipt chooser is matched by its title "Wybierz paragon", since its type is
            // only known as Form.
            using (new Baza(Towary.Concat(paragony).ToArray()))
            using (Komunikaty())
            using (new Okno<Form>(f => Przycisk(f, "Wybierz").PerformClick(), "Wybierz paragon"))
            {
                MainForm mf = new MainForm();
                WystawFakture(mf, "fakturaParagonStripMenuItem3", fv => Kliknij(fv, "buttonWybierzParagon"));
                System.Data.DataRow f = MainForm.DB.GetDTFromDB("select * from faktura").Rows[0];
                // Expected rodzaj 1, receipt and report numbers 7 and 3, gross 36.90 + 5.40 =
                // 42.30, and no stock change.
                Assert.Equal(new object[] { 1, 7, 3, 42.30m, false }, new[] { f["rodzaj"], f["nr_paragonu"], f["nr_raportu"], f["brutto"], f["zmienia_stan_mag"] });
                Assert.Equal(1, (int)MainForm.DB.GetValueSQL("select count(*) from parag_fv where pid_parag = 1"));
                // The Cukier position keeps the receipt quantity 3.
                Assert.Equal(3m, MainForm.DB.GetValueSQL("select ilosc from produkty_faktury where pid_towaru = 1"));
                mf.Dispose();
            }
        }

        [Fact]
        public void KorektaIlosciZapisujeRozniceIOddajeTowarNaStan()
        {
            using (new Baza(Faktury(DateTime.Today)))
            using (Komunikaty())
            {
                MainForm mf = new MainForm();
                FK korekta = null;
                // Picks the invoice in the list; the FK watcher then edits the opened form.
                using (Okno<ListaFaktur> lista = new Okno<ListaFaktur>(l => Przycisk(l, "Wybierz").PerformClick()))
                using (Okno<FK> fk = new Okno<FK>(f =>
                {
                    korekta = f;
                    DataGridView dg = Kontrolka<DataGridView>(f, "dgFK");
                    // The cell is edited through BeginEdit and the editing control so the grid
                    // raises its edit events, as typing would.
                    dg.CurrentCell = dg["ilosc2", 0];
                    dg.BeginEdit(true);
                    dg.EditingControl.Text = "3";
                    dg.EndEdit();
                    // Cutting Cukier from 5 to 3 removes 2 × 12.30 = 24.60 gross.
                    Assert.Equal("-24,60", Kontrolka<TextBox>(f, "tbRazemPoRab").Text);
                    Kliknij(f, "btZapisz");
                }))
                {
                    StartTests.Pozycja(mf.MainMenuStrip.Items, "toolStripIloscowaKor").PerformClick();
                    lista.Sprawdz();
                    fk.Sprawdz();
                }
                // The new row is found by rodzaj 6 and pid_fv 1, and numbering starts at 1 for the
                // current year.
                Assert.Equal("FKOR/1/" + DateTime.Today.Year, MainForm.DB.GetValueSQL("select nr_faktury from faktura where rodzaj = 6 and pid_fv = 1"));
                Assert.Equal(2m, MainForm.DB.GetValueSQL("select roznica from produkty_faktury where pid_faktury = 2 and pid_towaru = 1"));
                // The seeded stock of 10 is not reduced by the seeded invoice, so 2 returned units
                // give 12.
                Assert.Equal(12m, MainForm.DB.GetValueSQL("select ilosc from magazyn_produkty where pid_towaru = 1"));
                // 2 × 10.00 net and 2 × 2.30 VAT, negative.
                Assert.Equal("-20,00|-4,60|-24,60", OknaProgramu.Wiersze("select netto, vat, brutto from faktura where pid = 2"));

                // wydruk korekty z listy korekt: różnice według stawek
                using (Okno<FK> fk = new Okno<FK>(f => { korekta = f; Kliknij(f, "btDrukuj"); }))
                using (Okno<ListaFaktur> lista = new Okno<ListaFaktur>(l => Przycisk(l, "Otwórz").PerformClick()))
                {
                    // Opens the saved FK from the list reached by toolStripMenuItem7; korekta
                    // keeps that window to reach its report viewer afterwards.
                    StartTests.Pozycja(mf.MainMenuStrip.Items, "toolStripMenuItem7").PerformClick();
                    fk.Sprawdz();
                }
                // A full path in the working directory set by Baza.
                string plik = System.IO.Path.GetFullPath("fk.pdf");
                ((CrystalDecisions.CrystalReports.Engine.ReportDocument)korekta.crystalReportViewer1.ReportSource).ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, plik);
                string pdf = System.IO.File.ReadAllText(plik);
                Assert.Contains("(23   -20,00   -4,60   -24,60)", pdf);
                Assert.Contains("razemTekst=Razem do zwrotu:", pdf);
                mf.Dispose();
            }
        }

        [Fact]
        public void KorektaFakturyZBazyTowarowejZapisujePozycjeBezMagazynu()
        {
            // Without a magazine flag the positions carry no id_magazynu, and the pid_faktury = 2
            // rows below are expected to keep it empty.
            using (new Baza(Faktury(DateTime.Today).Concat(new[] { "update faktura set zmienia_stan_mag = 0", "update produkty_faktury set id_magazynu = null" }).ToArray()))
            using (Komunikaty())
            {
                MainForm mf = new MainForm();
                using (Okno<ListaFaktur> lista = new Okno<ListaFaktur>(l => Przycisk(l, "Wybierz").PerformClick()))
                using (Okno<FK> fk = new Okno<FK>(f =>
                {
                    DataGridView dg = Kontrolka<DataGridView>(f, "dgFK");
                    dg.CurrentCell = dg["ilosc2", 0];
                    dg.BeginEdit(true);
                    dg.EditingControl.Text = "3";
                    dg.EndEdit();
                    // towar dodany przyciskiem Dodaj liczy się do sumy korekty
                    using (new Okno<Units>(u => Przycisk(u, "Wybierz").PerformClick()))
                        Kliknij(f, "btDodaj");
                    Kliknij(f, "btZapisz");
                }))
                {
                    StartTests.Pozycja(mf.MainMenuStrip.Items, "toolStripIloscowaKor").PerformClick();
                    lista.Sprawdz();
                    fk.Sprawdz();
                }
                // Rows: Cukier 3 with difference 2, Chleb unchanged, and the added Cukier 1 with
                // difference -1; the empty middle field is the null magazine id.
                Assert.Equal("Cukier|3,000||2,000\nChleb|2,000||0,000\nCukier|1,000||-1,000", OknaProgramu.Wiersze("select nazwa, ilosc, id_magazynu, roznica from produkty_faktury where pid_faktury = 2"));
                // Net difference 2 - 1 = 1 Cukier: -10.00 net, -2.30 VAT, -12.30 gross.
                Assert.Equal("-10,00|-2,30|-12,30", OknaProgramu.Wiersze("select netto, vat, brutto from faktura where pid = 2"));
                mf.Dispose();
            }
        }

        [Fact]
        public void KorektaBezZmianyKwotyFakturyZRabatemKwotowymIBezZnacznikaStanu()
        {
            // A null magazine flag and an amount discount of 2, saved with no edits.
            using (new Baza(Faktury(DateTime.Today).Concat(new[] { "update faktura set zmienia_stan_mag = null, rabat_kwota = 2" }).ToArray()))
            using (Komunikaty())
            {
                MainForm mf = new MainForm();
                using (Okno<ListaFaktur> lista = new Okno<ListaFaktur>(l => Przycisk(l, "Wybierz").PerformClick()))
                using (Okno<FK> fk = new Okno<FK>(f => Kliknij(f, "btZapisz")))
                {
                    StartTests.Pozycja(mf.MainMenuStrip.Items, "toolStripIloscowaKor").PerformClick();
                    lista.Sprawdz();
                    fk.Sprawdz();
                }
                // With nothing edited both differences are zero.
                Assert.Equal("0,000\n0,000", OknaProgramu.Wiersze("select roznica from produkty_faktury where pid_faktury = 2"));
                // zapisana korekta otwiera się z listy korekt
                using (Okno<FK> fk = new Okno<FK>(f => { }))
                using (Okno<ListaFaktur> lista = new Okno<ListaFaktur>(l => Przycisk(l, "Otwórz").PerformClick()))
                {
                    // The empty action only checks that the saved correction opens from the
                    // correction list.
                    StartTests.Pozycja(mf.MainMenuStrip.Items, "toolStripMenuItem7").PerformClick();
                    fk.Sprawdz();
                }
                // faktura źródłowa bez znacznika otwiera się z listy faktur
                using (Okno<FakturaVAT> fv = new Okno<FakturaVAT>(f => Assert.False(Kontrolka<RadioButton>(f, "rbMagazyn").Checked)))
                using (Okno<ListaFaktur> lista = new Okno<ListaFaktur>(l => Przycisk(l, "Otwórz").PerformClick()))
                {
                    // The action asserts that a null flag opens with rbMagazyn unchecked.
                    StartTests.Pozycja(mf.MainMenuStrip.Items, "fakturyToolStripMenuItem1").PerformClick();
                    fv.Sprawdz();
                }
                mf.Dispose();
            }
        }

        [Fact]
        public void RejestrZakupuZapisujeZapisJPK()
        {
            using (new Baza(StartTests.Sklep))
            using (Zamykacz z = Komunikaty())
            using (Okno<ZapisJPK> o = new Okno<ZapisJPK>(r =>
            {
                // Fills document number, supplier, NIP, net 100 and VAT 23 before saving.
                Kontrolka<TextBox>(r, "tbNrDok").Text = "FZ/12";
                Kontrolka<TextBox>(r, "tbNazwa").Text = "Młyn";
                Kontrolka<TextBox>(r, "tbNip").Text = "7960000002";
                Kontrolka<TextBox>(r, "tbNetto").Text = "100";
                Kontrolka<TextBox>(r, "tbVat").Text = "23";
                // Index 1 is expected to store the fields K_43 and K_44.
                Kontrolka<ComboBox>(r, "cbRodzaj").SelectedIndex = 1;
                Przycisk(r, "Zapisz").PerformClick();
                // The grid of saved entries gains one row.
                Assert.Equal(1, Siatka(r).Rows.Count);
            }))
            {
                MainForm mf = new MainForm();
                StartTests.Pozycja(mf.MainMenuStrip.Items, "rejestrZakupuFakturJPKToolStripMenuItem").PerformClick();
                o.Sprawdz();
                System.Data.DataRow r = MainForm.DB.GetDTFromDB("select * from vat_zakupu").Rows[0];
                // The purchase date defaults to today.
                Assert.Equal(new object[] { "FZ/12", 100m, 23m, "K_43", "K_44", DateTime.Today }, new[] { r["nr_dok"], r["netto"], r["vat"], r["k_n"], r["k_v"], r["dataZakupu"] });
                Assert.Equal(new[] { "Licencja" }, z.Zamkniete);
                mf.Dispose();
            }
        }

        [Fact]
        public void ZapisJPKPoPrzyjeciuBierzeDostawceIWartoscPZ()
        {
            using (new Baza(Towary.Concat(new[] {
                "insert into pz (pid_pz, nr_dok, pid_mag, k_nazwa, k_adres, k_miasto, k_kod, k_nip, dok_powiazany) values(1, 'P/1/2026', 1, 'Młyn', 'Zbożowa 2', 'Kutno', '99-300', '7960000002', 'FZ/5')",
                "insert into produkty_pz (pid_pz, pid_towaru, ilosc, cena_zak) values(1, 1, 10, 2.00)",
                "insert into produkty_pz (pid_pz, pid_towaru, ilosc, cena_zak) values(1, 2, 5, 3.00)" }).ToArray()))
            using (Komunikaty())
            {
                MainForm mf = new MainForm();
                // Opened directly with (1, 0); the test expects fields taken from PZ 1.
                ZapisJPK r = new ZapisJPK(1, 0);
                r.Show();
                // Net 10 × 2.00 + 5 × 3.00 = 35.00; VAT 23% of 20.00 = 4.60 plus 8% of 15.00 =
                // 1.20 gives 5.80; the address joins street, postcode and city.
                Assert.Equal(new[] { "FZ/5", "Zbożowa 2, 99-300 Kutno", "35,00", "5,80" },
                    new[] { "tbNrDok", "tbAdres", "tbNetto", "tbVat" }.Select(n => Kontrolka<TextBox>(r, n).Text));
                Przycisk(r, "Zapisz").PerformClick();
                // After saving, the window is expected to hide itself, linked to pid_pz 1.
                Assert.False(r.Visible);
                Assert.Equal(1, MainForm.DB.GetValueSQL("select pid_pz from vat_zakupu where nr_dok = 'FZ/5'"));
                mf.Dispose();
            }
        }

        [Fact]
        public void PlikJPKMaFakturyIZakupyMiesiaca()
        {
            // First day of the previous month, so the whole period lies in the past.
            DateTime miesiac = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
            // korekta z godziną ostatniego dnia miesiąca należy do tego miesiąca
            using (new Baza(Faktury(miesiac.AddDays(4)).Concat(Korekta.Select(k => string.Format(k, Dzien(miesiac.AddMonths(1).AddDays(-1)) + " 14:30:00"))).ToArray()))
            using (Zamykacz z = Komunikaty())
            {
                MainForm mf = new MainForm();
                // okres i plik, które menu Narzędzia > Eksport pliku JPK pobiera oknami dialogowymi
                Assert.True(new jpk().ZapiszXML("jpk.xml", miesiac, miesiac.AddMonths(1).AddDays(-1)));
                // The licence window and one message box are expected.
                Assert.Equal(2, z.Zamkniete.Count);
                System.Xml.Linq.XDocument x = System.Xml.Linq.XDocument.Load("jpk.xml");
                // For each element whose name ends in Wiersz, its first child is skipped and the
                // K_ and Dow fields are joined as name=value.
                var w = x.Root.Elements().Where(e => e.Name.LocalName.EndsWith("Wiersz"))
                    .Select(e => string.Join(" ", e.Elements().Skip(1).Where(p => p.Name.LocalName.StartsWith("K_") || p.Name.LocalName.StartsWith("Dow")).Select(p => p.Name.LocalName + "=" + p.Value))).ToList();
                // The correction adds only its differences for the 23% rate, -20.00 and -4.60; the
                // seeded invoice gives K_17/K_18 for 8% and K_19/K_20 for 23%.
                Assert.Equal(new[] { "DowodSprzedazy=FS/1/2020 K_17=10.00 K_18=0.80 K_19=50.00 K_20=11.50",
                    "DowodSprzedazy=FKOR/1/2020 K_19=-20.00 K_20=-4.60", "DowodZakupu=FZ/77 K_45=200.00 K_46=46.00" }, w);
                // daty w formie schematu (xs:date, xs:dateTime w UTC), nie w formie kultury
                var daty = x.Descendants().Where(e => e.Name.LocalName.StartsWith("Data")).GroupBy(e => e.Name.LocalName).ToDictionary(g => g.Key, g => g.First().Value);
                // The first element of each Data name is compared as xs:date text, independent of
                // the pl-PL culture.
                Assert.Equal(Dzien(miesiac) + "|" + Dzien(miesiac.AddDays(4)) + "|" + Dzien(miesiac.AddDays(4)), daty["DataOd"] + "|" + daty["DataWystawienia"] + "|" + daty["DataZakupu"]);
                // Creation time must be an xs:dateTime ending in Z.
                Assert.Matches(@"^\d{4}-\d\d-\d\dT\d\d:\d\d:\d\dZ$", daty["DataWytworzeniaJPK"]);
                mf.Dispose();
            }
        }

        [Fact]
        public void RejestrVATSumujeStawkiSprzedazyIZakupy()
        {
            using (new Baza(Faktury(DateTime.Today).Concat(Korekta.Select(k => string.Format(k, Dzien(DateTime.Today)))).ToArray()))
            using (Komunikaty())
            {
                MainForm mf = new MainForm();
                List<string> wiersze = null;
                // Each grid row is joined by spaces, with decimals formatted as 0.00 under the
                // pl-PL culture, giving the decimal comma.
                using (new Okno<RejestrVAT>(r => wiersze = Siatka(r).Rows.Cast<DataGridViewRow>()
                    .Select(w => string.Join(" ", w.Cells.Cast<DataGridViewCell>().Select(c => c.Value is decimal ? ((decimal)c.Value).ToString("0.00") : c.Value))).ToList()))
                    StartTests.Pozycja(mf.MainMenuStrip.Items, "rejestrVATToolStripMenuItem").PerformClick();
                // The 23% line is the invoice's 50.00/11.50 minus the correction's 20.00/4.60,
                // giving 30.00/6.90; 8% stays 10.00/0.80; totals 40.00/7.70/47.70; the purchase is
                // 200.00 + 46.00 = 246.00.
                Assert.Equal(new[] { "Sprzedaż 23 30,00 6,90 36,90", "Sprzedaż 8 10,00 0,80 10,80", "Razem sprzedaż 40,00 7,70 47,70",
                    "Zakup K_45 200,00 46,00 246,00", "Razem zakup 200,00 46,00 246,00" }, wiersze);
                mf.Dispose();
            }
        }
    }

    /// <summary>
    /// Obsługa okien modalnych zegarem na wątku testu: każde nowe widoczne okno typu T (o tytule, gdy podany)
    /// dostaje akcję raz; okno, które po akcji zostało otwarte, zamyka
    /// </summary>
    class Okno<T> : IDisposable where T : Form
    {
        /// <summary>
        /// A Windows Forms timer ticks through the message loop of the thread that created it, so
        /// its ticks run inside modal dialog loops on the test thread.
        /// </summary>
        readonly Timer zegar = new Timer { Interval = 100 };
        /// <summary>
        /// Forms already handled or open at construction; HashSet.Add returning false skips them.
        /// </summary>
        readonly HashSet<Form> widziane = new HashSet<Form>();
        Exception blad;
        int ile;

        /// <summary>
        /// tytul narrows matching when several windows share a type, as with plain Form.
        /// </summary>
        public Okno(Action<T> akcja, string tytul = null)
        {
            // Windows already open, such as MainForm, never get the action.
            widziane.UnionWith(Application.OpenForms.Cast());
            zegar.Tick += delegate
            {
                // OpenForms is copied because closing a form inside the loop would change the
                // collection being enumerated.
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                    if (f is T && f.Visible && !f.InvokeRequired && (tytul == null || f.Text == tytul) && widziane.Add(f))
                    {
                        // Counted before the action, so a throwing action still marks the window
                        // as seen; Sprawdz reports the error first.
                        ile++;
                        // Only the first exception is kept; later ones are ignored.
                        try { akcja((T)f); }
                        catch (Exception ex) { blad = blad ?? ex; }
                        // Closes the window if the action left it open, so a modal loop returns
                        // and the test goes on.
                        if (f.Visible) f.Close();
                    }
            };
            // Starts at once, so the watcher must exist before the click that opens its window.
            zegar.Start();
        }

        /// <summary>
        /// Called after the triggering click to surface the action's first failure, with the window
        /// type in the message.
        /// </summary>
        public void Sprawdz()
        {
            if (blad != null)
                throw new Exception(typeof(T).Name + ": " + blad.Message, blad);
            // Fails when no matching window was ever seen.
            Assert.True(ile > 0, typeof(T).Name + " się nie otworzyło");
        }

        public void Dispose()
        {
            // Stops the ticks so the watcher does not act on windows from later tests.
            zegar.Dispose();
        }
    }
}
