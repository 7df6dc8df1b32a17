/*
 * Drives the warehouse-document windows end to end and checks the stock and document rows they
 * leave in the database. Each test seeds a database from the Magazyny script and builds the main
 * window through Start. It then registers window handlers on an Okna, clicks a menu item and
 * compares magazyn_produkty and the document tables with numbers worked out from the seed. Okna
 * polls open forms with 100 ms timers and runs each matching handler once per shown form. It
 * closes every other new form and records its title, and Dispose rethrows the first exception a
 * handler raised. Handlers must be registered before the menu click, because the windows it opens
 * are modal and are only served by those timers while the click is still running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace MiniMag.Tests
{
    /// <summary>
    /// Dokumenty magazynowe z menu Magazyny (NowePrzychodzace z wyborem magazynu i towarów), stany w magazyn_produkty
    /// </summary>
    [Collection("MainForm")]
    public class MagazynTests : IDisposable
    {
        // serwer terminali utworzony w Start nie zostaje dla innych testów
        public void Dispose()
        {
            // xUnit creates a fresh test-class instance for each test and disposes it afterwards,
            // so this runs after every test in the class.
            MainForm.SerTerm = null;
        }

        /// <summary>
        /// Seed script behind every expected number: Cukier (pid 1, purchase price 3) and Mąka (pid
        /// 2, purchase price 2.5), warehouses 1 and 2, and one contractor with pid 7. Starting
        /// stock is 10 and 5 in warehouse 1 and 1 and 0 in warehouse 2. For example, receiving 4
        /// Cukier into warehouse 1 must give 10 + 4 = 14.
        /// </summary>
        internal static readonly string[] Magazyny = {
            StartTests.Sklep[0], StartTests.Sklep[1],
            "insert into vat (pid, id, vat, symbol, pid_bazy) values(1, 1, 23, 'A', 1)",
            "insert into jm (pid, id, jm, mp, pid_bazy) values(1, 1, 'szt', 0, 1)",
            "insert into produkty (pid, plu, ean, nazwa, cena, cena_zak, id_vat, pid_vat, id_jm, pid_jm, pid_bazy, skasowany) values(1, 1, '5901', 'Cukier', 4.10, 3, 1, 1, 1, 1, 1, 0)",
            "insert into produkty (pid, plu, ean, nazwa, cena, cena_zak, id_vat, pid_vat, id_jm, pid_jm, pid_bazy, skasowany) values(2, 2, '5902', 'Mąka', 3.49, 2.5, 1, 1, 1, 1, 1, 0)",
            "insert into magazyn (id, nazwa, pid_sklepu, pid_bazy) values(1, 'Magazyn główny', 1, 1)",
            "insert into magazyn (id, nazwa, pid_sklepu, pid_bazy) values(2, 'Magazyn drugi', 1, 1)",
            "insert into magazyn_produkty (id_mag, pid_towaru, ilosc) values(1, 1, 10), (1, 2, 5), (2, 1, 1), (2, 2, 0)",
            "insert into kontrahenci (pid, nazwa, nip, miasto, adres, kod) values(7, 'Hurtownia Nowak', '7250000000', 'Łódź', 'Polna 1', '90-001')" };

        /// <summary>
        /// Okno główne za sprawdzeniem licencji; serwer terminali tworzony jak w konstruktorze okna (zmiany stanów idą do niego)
        /// </summary>
        internal static MainForm Start()
        {
            // An Okna with no handlers of its own runs only the catch-all, so any modal window the
            // MainForm constructor shows is closed instead of blocking. Its timers stop when the
            // using block ends.
            using (new Okna())
            {
                MainForm mf = new MainForm();
                // statusStrip1 is found by a recursive search, and indexing [0] throws if the form
                // has no such control.
                MainForm.SerTerm = new ServerTerminal((StatusStrip)mf.Controls.Find("statusStrip1", true)[0]);
                return mf;
            }
        }

        internal static T Kontrolka<T>(Form f, string nazwa) where T : Control
        {
            // Recursive search by name; the first match is cast to T, which throws when nothing is
            // found or the control is of another type.
            return (T)f.Controls.Find(nazwa, true)[0];
        }

        /// <summary>
        /// Okno pokazane do końca: jego siatka lub lista ma już powiązane wiersze
        /// </summary>
        internal static bool Gotowe(Form f)
        {
            // The names are tried in order and the first existing control decides: the inner loop
            // returns on its first match, so a form with both a grid and a list is judged by the
            // grid alone.
            foreach (string n in new[] { "dataGridView1", "listBox1", "cbMagazyny" })
                foreach (Control c in f.Controls.Find(n, true))
                    return c is DataGridView ? ((DataGridView)c).RowCount > 0 : c is ListBox ? ((ListBox)c).Items.Count > 0 : ((ComboBox)c).Items.Count > 0;
            // A form with none of these controls counts as ready at once.
            return true;
        }

        internal static void Klik(Form f, string nazwa)
        {
            Kontrolka<Button>(f, nazwa).PerformClick();
        }

        /// <summary>
        /// Wpisanie tekstu w komórkę siatki, jak użytkownik (edycja i jej zakończenie)
        /// </summary>
        internal static void Wpisz(DataGridView g, string kolumna, int wiersz, string tekst)
        {
            // Setting CurrentCell first is required because BeginEdit works on the current cell,
            // and EditingControl exists only while that edit is open.
            g.CurrentCell = g[kolumna, wiersz];
            g.BeginEdit(true);
            g.EditingControl.Text = tekst;
            // EndEdit commits the text through the grid's own end-of-edit path, so the form's cell
            // handlers see it as typed input.
            g.EndEdit();
        }

        static void WybierzMagazyn(Form f, string nazwa)
        {
            ListBox l = Kontrolka<ListBox>(f, "listBox1");
            // Items are matched by their Display text; if nothing matches, the selection is left
            // as it was and Wybierz is still clicked.
            foreach (AddValue a in l.Items)
                if (a.Display == nazwa) l.SelectedItem = a;
            Klik(f, "buttonWybierz");
        }

        static double Stan(int mag, int pid)
        {
            return Convert.ToDouble(MainForm.DB.GetValueSQL("select ilosc from magazyn_produkty where id_mag=" + mag + " and pid_towaru=" + pid));
        }

        /// <summary>
        /// Nowy dokument z menu: lista dokumentów > Nowy, magazyn "Magazyn główny", wszystkie towary magazynu z ilościami
        /// podanymi parami nazwa, ilość
        /// </summary>
        static void NowyDokument(Okna o, string pozycja, Action<NowePrzychodzace> dalej, params string[] ilosci)
        {
            // The document list gets no wait for rows because no document exists yet and Gotowe
            // would never become true on an empty grid. The title filter keeps this handler off
            // the contractor list, which is also a Units form. The Magazyn handler serves every
            // picker window once, answering the one titled for the target warehouse with Magazyn
            // drugi.
            o.Gdy<Units>(f => ((Units)f).Extra1Button.PerformClick(), false, "Dokumenty magazynowe")
             .Gdy<Magazyn>(f => WybierzMagazyn(f, f.Text == "Wybierz magazyn docelowy" ? "Magazyn drugi" : "Magazyn główny"))
             .Gdy<MagTowary>(f => { Kontrolka<DataGridView>(f, "dataGridView1").SelectAll(); Klik(f, "buttonWybierz"); })
             .Gdy<NowePrzychodzace>(f =>
             {
                 // Each click opens a modal picker that the handlers registered above close before
                 // the click returns. The product quantities can therefore be typed only after the
                 // warehouse and product choices are done.
                 Klik(f, "button5");
                 // button6 is clicked only when visible; for documents that show it, the result is
                 // a second Magazyn window that the title check answers.
                 if (Kontrolka<Button>(f, "button6").Visible) Klik(f, "button6");
                 Klik(f, "button1");
                 Ilosci(f, ilosci);
                 dalej((NowePrzychodzace)f);
             });
            StartTests.Pozycja(MainForm.MForm.MainMenuStrip.Items, pozycja).PerformClick();
        }

        static void Ilosci(Form f, params string[] ilosci)
        {
            DataGridView g = Kontrolka<DataGridView>(f, "dataGridView1");
            // The last grid row is skipped. Quantities come in name/value pairs: for the row named
            // Mąka with pairs Cukier,4,Mąka,2,5, IndexOf gives 2 and the value is the entry at 3,
            // "2,5". A name not in the pairs gives -1 and so the entry at 0.
            for (int i = 0; i < g.RowCount - 1; i++)
                Wpisz(g, "ilosc", i, ilosci[Array.IndexOf(ilosci, g["nazwa", i].Value) + 1]);
        }

        // pierwsza pozycja listy (Units) wybrana
        static void WybierzPierwszy(Form f)
        {
            // Clicks every button labelled Wybierz among the children of the form's second
            // top-level control, relying on the list's current row being the first one.
            foreach (Control b in f.Controls[1].Controls)
                if (b.Text == "Wybierz") ((Button)b).PerformClick();
        }

        /// <summary>
        /// Zapisany dokument z menu: lista dokumentów > pierwszy (najnowszy) > Wybierz
        /// </summary>
        static void OtworzDokument(Okna o, string pozycja, Action<NowePrzychodzace> dalej)
        {
            // The Units handler keeps the default wait for rows, so it does not click Wybierz
            // before the saved documents are listed.
            o.Gdy<Units>(WybierzPierwszy)
             .Gdy<NowePrzychodzace>(f => dalej((NowePrzychodzace)f));
            StartTests.Pozycja(MainForm.MForm.MainMenuStrip.Items, pozycja).PerformClick();
        }

        [Fact]
        public void PrzyjecieZewnetrzneDodajeDoStanuMagazynu()
        {
            using (new Baza(Magazyny))
            using (Okna o = new Okna())
            {
                MainForm mf = Start();
                // The contractor chooser is a Units form too. It is told apart by its title and
                // answered with its first and only row, contractor 7.
                o.Gdy<Units>(WybierzPierwszy, true, "Wybierz kontrahenta");
                // Expected values from the seed: Cukier 10 + 4 = 14, Mąka 5 + 2.5 = 7.5, total
                // value 4 × 3 + 2.5 × 2.5 = 18.25.
                NowyDokument(o, "przyjęciaZewnętrzneToolStripMenuItem", f => { Klik(f, "button7"); Klik(f, "button3"); }, "Cukier", "4", "Mąka", "2,5");
                Assert.Equal(14, Stan(1, 1));
                Assert.Equal(7.5, Stan(1, 2));
                Assert.Equal("P/1/" + DateTime.Now.Year, MainForm.DB.GetValueSQL("select nr_dok from pz where pid_mag=1"));
                Assert.Equal(2, Convert.ToInt32(MainForm.DB.GetValueSQL("select count(*) from produkty_pz where pid_pz=1")));
                Assert.Equal(18.25m, MainForm.DB.GetValueSQL("select suma_wartosci_pz from pz"));
                Assert.Equal("Hurtownia Nowak|7", MainForm.DB.GetValueSQL("select k_nazwa || '|' || pid_kontrahenta from pz"));
                mf.Dispose();
            }
        }

        [Fact]
        public void PrzyjecieZPustaIlosciaNieZapisujeNiczego()
        {
            using (new Baza(Magazyny))
            using (Okna o = new Okna())
            {
                MainForm mf = Start();
                o.Gdy<Units>(WybierzPierwszy, true, "Wybierz kontrahenta");
                // Saving with one empty quantity must not store a document, so the form is closed
                // by hand after the save attempt.
                NowyDokument(o, "przyjęciaZewnętrzneToolStripMenuItem", f => { Klik(f, "button7"); Klik(f, "button3"); f.Close(); }, "Cukier", "4", "Mąka", "");
                Assert.Equal(0, Convert.ToInt32(MainForm.DB.GetValueSQL("select count(*) from pz")));
                mf.Dispose();
            }
        }

        /// <summary>
        /// Okno zapisu pliku (pod Mono formularz okna FileDialog): nazwa pliku i numer filtra wpisane, Zapisz
        /// </summary>
        static void ZapiszJako(Form f, string plik, int filtr)
        {
            // Under Mono the dialog window is a form whose private field owner holds the
            // FileDialog. The dialog's own controls are then reached through private FileDialog
            // fields by reflection.
            object okno = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            Func<string, object> pole = n => typeof(FileDialog).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno);
            ((ComboBox)pole("fileTypeComboBox")).SelectedIndex = filtr - 1;
            ((ComboBox)pole("fileNameComboBox")).Text = plik;
            // The dialog's directory worker is awaited before Zapisz, as KatalogWczytany explains.
            Odpowiedzi.KatalogWczytany(f);
            ((Button)pole("openSaveButton")).PerformClick();
        }

        [Fact]
        public void EksportDokumentuZapisujeJegoPozycjeISume()
        {
            using (Baza b = new Baza(Magazyny))
            using (Okna o = new Okna())
            {
                MainForm mf = Start();
                // The two exports ask for a file in this order. The handler peeks at the name and
                // then dequeues it; arguments are evaluated left to right, so both calls see the
                // same path. Filter 2 is used for the .txt file and filter 1 for the PDF.
                Queue<string> pliki = new Queue<string>(new[] { Path.Combine(b.Katalog, "pz.txt"), Path.Combine(b.Katalog, "pz.pdf") });
                // The Mono dialog form is a non-public nested type, so it is looked up by
                // reflection. It is handled without waiting for rows.
                o.Gdy(typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic), f => ZapiszJako(f, pliki.Peek(), pliki.Dequeue().EndsWith("txt") ? 2 : 1), false);
                // Two export clicks produce the text file and then the PDF, matching the queue;
                // button4 then leaves the document, and no pz row may exist afterwards.
                NowyDokument(o, "przyjęciaZewnętrzneToolStripMenuItem", f => { Klik(f, "button8"); Klik(f, "button8"); Klik(f, "button4"); }, "Cukier", "4", "Mąka", "2,5");
                // The text export is read as code page 1250. Three lines are expected: a header
                // and one line per product.
                string[] txt = File.ReadAllLines(Path.Combine(b.Katalog, "pz.txt"), Encoding.GetEncoding(1250));
                Assert.Equal(3, txt.Length);
                Assert.StartsWith("PLU\tKod kreskowy\tNazwa", txt[0]);
                Assert.Contains(txt, l => l.StartsWith("1\t5901\tCukier\tszt (1)\t4\t3,00\t"));
                Assert.Contains(txt, l => l.StartsWith("2\t5902\tMąka\tszt (1)\t2,5\t2,50\t"));
                string pdf = File.ReadAllText(Path.Combine(b.Katalog, "pz.pdf"));
                Assert.Contains("p_suma=18,25", pdf);
                // Parentheses inside a PDF string literal are escaped with a backslash, hence the
                // escaped "\(1\)". The line value is 4 × 3 = 12,00.
                Assert.Contains("(2   Cukier   szt \\(1\\)   4,00   1   3,00   12,00)", pdf);
                Assert.Equal(0, Convert.ToInt32(MainForm.DB.GetValueSQL("select count(*) from pz")));
                mf.Dispose();
            }
        }

        [Fact]
        public void ListaMagazynowPokazujeMagazyny()
        {
            using (new Baza(Magazyny))
            using (Okna o = new Okna())
            {
                MainForm mf = Start();
                List<object> nazwy = new List<object>();
                o.Gdy<Units>(f =>
                {
                    // Names are collected before the form is closed; the order must match the seed
                    // order of the warehouses.
                    foreach (DataGridViewRow r in Kontrolka<DataGridView>(f, "dataGridView1").Rows) nazwy.Add(r.Cells["nazwa"].Value);
                    f.Close();
                });
                StartTests.Pozycja(mf.MainMenuStrip.Items, "listaMagazynówToolStripMenuItem").PerformClick();
                Assert.Equal(new object[] { "Magazyn główny", "Magazyn drugi" }, nazwy);
                mf.Dispose();
            }
        }

        [Fact]
        public void SpisZNaturyUstawiaStanAPrzeliczStanyLiczyOdNiego()
        {
            using (new Baza(Magazyny))
            using (Okna o = new Okna())
            {
                MainForm mf = Start();
                // Stocktaking of warehouse 1 sets Cukier's counted quantity to 8. The recount
                // dialog is pointed at warehouse 1, and its confirmation box is answered Yes and
                // then closed.
                o.Gdy<Magazyn>(f => WybierzMagazyn(f, "Magazyn główny"))
                 .Gdy<SpisZnatury>(f =>
                 {
                     Klik(f, "buttonMagazyn");
                     Wpisz(Kontrolka<DataGridView>(f, "dataGridView1"), "stwierdzono", 0, "8");
                     Klik(f, "buttonZapisz");
                 }, false)
                 .Gdy<PoliczStany>(f => { Kontrolka<ComboBox>(f, "cbMagazyny").SelectedValue = 1; Klik(f, "btOk"); })
                 .Gdy(typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic), f =>
                 {
                     foreach (Control b in f.Controls)
                         if (b.Text == "Yes") ((Button)b).PerformClick();
                     f.Close();
                 }, false);
                StartTests.Pozycja(mf.MainMenuStrip.Items, "spisZNaturyToolStripMenuItem").PerformClick();
                Assert.Equal(8, Stan(1, 1));
                Assert.Equal(5, Stan(1, 2));
                Assert.Equal(8m, MainForm.DB.GetValueSQL("select stwierdzono from spis_pozycje where pid_towaru = 1"));
                // Every stock row is set to 99 so the recount visibly overwrites it. The issue
                // document inserted next is dated a minute ahead, so it falls after the
                // stocktaking just saved.
                MainForm.DB.SQLCmd("update magazyn_produkty set ilosc = 99");
                // wydanie zewnętrzne po spisie zdejmuje towar ze stanu
                MainForm.DB.SQLCmd("insert into wz (pid_wz, nr_dok, data_utw, pid_mag, k_nazwa, k_adres, k_miasto, k_kod, k_nip) values(1, 'WZ/1', '"
                    + DateTime.Now.AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss") + "', 1, '', '', '', '', '')");
                MainForm.DB.SQLCmd("insert into produkty_wz (pid_wz, pid_towaru, ilosc) values(1, 1, 3)");
                // Expected after recount: Cukier 8 − 3 = 5 and Mąka 0 in warehouse 1. Warehouse 2
                // keeps the 99 written above.
                StartTests.Pozycja(mf.MainMenuStrip.Items, "tsPrzeliczStany").PerformClick();
                Assert.Equal(5, Stan(1, 1));
                Assert.Equal(0, Stan(1, 2));
                Assert.Equal(99, Stan(2, 1));
                mf.Dispose();
            }
        }

        [Fact]
        public void ImportINTEZamieniaPlikiNaPrzyjecieIZwrot()
        {
            // A unique temporary directory is used so each run sees only its own import files.
            string katalog = Path.Combine(Path.GetTempPath(), "inte_" + Guid.NewGuid().ToString("N"));
            List<string> dane = new List<string>(Magazyny);
            // Warehouse 1 gets id_inte 5, the number that appears after the prefix in both file
            // names.
            dane.Add("update magazyn set id_inte = 5, data_aktywnosci = '2020-01-01' where id = 1");
            dane.Add("insert into parametry (nazwa, wartosc) values('pathINTE', '" + katalog + "')");
            using (new Baza(dane.ToArray()))
            using (Okna o = new Okna())
            {
                Directory.CreateDirectory(katalog);
                File.WriteAllText(Path.Combine(katalog, "MM_5_12_2026.txt"), "MM 12/2026\t01.02.2026\n5901\t1\tx\t3\tszt\t4.10\tCukier\tx\tx\tx\tx\tx\n");
                File.WriteAllText(Path.Combine(katalog, "MZ_5_3_2026.txt"), "MZ 3/2026\t01.02.2026\n5902\t2\tx\t2\tszt\t3.49\tMąka\tx\tx\tx\tx\tx\n");
                MainForm mf = Start();
                // The private timer handler is invoked directly so the import runs at once instead
                // of waiting for the timer.
                typeof(MainForm).GetMethod("timerINTE_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mf, new object[] { null, EventArgs.Empty });
                // MM becomes a receipt and MZ a return: Cukier 10 + 3 = 13, Mąka 5 − 2 = 3. Both
                // files must be gone afterwards.
                Assert.Equal(13, Stan(1, 1));
                Assert.Equal(3, Stan(1, 2));
                Assert.Equal("MM/12/2026", MainForm.DB.GetValueSQL("select dok_powiazany from pz where inte = 1"));
                Assert.Equal("MZ/3/2026", MainForm.DB.GetValueSQL("select dok_powiazany from zwrot where inte = 1"));
                Assert.Empty(Directory.GetFiles(katalog, "M?_*.txt"));
                mf.Dispose();
                Directory.Delete(katalog, true);
            }
        }

        [Fact]
        public void WydanieZewnetrznePoprawioneZmieniaStanORoznice()
        {
            using (new Baza(Magazyny))
            {
                MainForm mf = Start();
                // Each step gets its own Okna, so the handlers of the first document cannot act on
                // windows of the second.
                using (Okna o = new Okna())
                    NowyDokument(o, "wydanieZewnętrzneToolStripMenuItem", f => Klik(f, "button3"), "Cukier", "4", "Mąka", "1");
                // The issue removes stock: 10 − 4 = 6 and 5 − 1 = 4.
                Assert.Equal(6, Stan(1, 1));
                Assert.Equal(4, Stan(1, 2));
                using (Okna o = new Okna())
                    OtworzDokument(o, "wydanieZewnętrzneToolStripMenuItem", f =>
                    {
                        // Reopening and changing Cukier from 4 to 6 must move stock only by the
                        // difference, 6 − 2 = 4. Mąka stays at 4, and still only one wz row
                        // exists.
                        Ilosci(f, "Cukier", "6", "Mąka", "1");
                        Kontrolka<TextBox>(f, "konNazwa").Text = "Hurtownia Kowalski";
                        Kontrolka<TextBox>(f, "konNip").Text = "5250000000";
                        Klik(f, "button3");
                    });
                Assert.Equal(4, Stan(1, 1));
                Assert.Equal(4, Stan(1, 2));
                Assert.Equal(1, Convert.ToInt32(MainForm.DB.GetValueSQL("select count(*) from wz")));
                // A contractor typed by hand must be stored as a new kontrahenci row and linked to
                // the document.
                Assert.Equal(MainForm.DB.GetValueSQL("select pid from kontrahenci where nazwa='Hurtownia Kowalski'"), MainForm.DB.GetValueSQL("select pid_kontrahenta from wz"));
                mf.Dispose();
            }
        }

        [Fact]
        public void PoprawaPrzyjeciaSprawdzaPozycjePrzedZapisemIBierzeStawkeSwojejBazy()
        {
            List<string> dane = new List<string>(Magazyny);
            // ta sama stawka w innej bazie towarowej
            dane.Add("insert into vat (pid, id, vat, symbol, pid_bazy) values(2, 1, 23, 'A', 2)");
            // The receipt and its items are inserted directly, without changing stock, so only the
            // difference made by later edits shows up in magazyn_produkty.
            dane.Add("insert into pz (pid_pz, nr_dok, data_utw, pid_mag, k_nazwa, k_adres, k_miasto, k_kod, k_nip) values(1, 'P/1', '2024-01-02 10:00:00', 1, '', '', '', '', '')");
            dane.Add("insert into produkty_pz (pid_pz, pid_towaru, ilosc, cena_zak) values(1, 1, 4, 3), (1, 2, 2, 2.5)");
            using (new Baza(dane.ToArray()))
            {
                MainForm mf = Start();
                using (Okna o = new Okna())
                    OtworzDokument(o, "przyjęciaZewnętrzneToolStripMenuItem", f => { Ilosci(f, "Cukier", "6", "Mąka", ""); Klik(f, "button3"); f.Close(); });
                Assert.Equal(new[] { 10.0, 5.0 }, new[] { Stan(1, 1), Stan(1, 2) });
                Assert.Equal("1|4,000\n2|2,000", OknaProgramu.Wiersze("select pid_towaru, ilosc from produkty_pz order by pid_towaru"));
                // Mąka skasowana w bazie, gdy dokument jest otwarty
                using (Okna o = new Okna())
                    OtworzDokument(o, "przyjęciaZewnętrzneToolStripMenuItem", f =>
                    {
                        // Mąka is marked deleted while the document is open, so the save with 3
                        // must be refused and leave every row as it was.
                        MainForm.DB.SQLCmd("update produkty set skasowany = 1 where pid = 2");
                        Ilosci(f, "Cukier", "6", "Mąka", "3");
                        Klik(f, "button3");
                        f.Close();
                    });
                Assert.Equal(new[] { 10.0, 5.0 }, new[] { Stan(1, 1), Stan(1, 2) });
                Assert.Equal("1|4,000\n2|2,000", OknaProgramu.Wiersze("select pid_towaru, ilosc from produkty_pz order by pid_towaru"));
                MainForm.DB.SQLCmd("update produkty set skasowany = 0");
                using (Okna o = new Okna())
                    OtworzDokument(o, "przyjęciaZewnętrzneToolStripMenuItem", f => { Ilosci(f, "Cukier", "6", "Mąka", "3"); Klik(f, "button3"); });
                // With Mąka restored the edit is saved by difference: 10 + (6 − 4) = 12 and 5 + (3
                // − 2) = 6. Both products must still point at VAT pid 1, not at the same rate
                // seeded for another product base.
                Assert.Equal(new[] { 12.0, 6.0 }, new[] { Stan(1, 1), Stan(1, 2) });
                Assert.Equal("1\n1", OknaProgramu.Wiersze("select pid_vat from produkty"));
                mf.Dispose();
            }
        }

        [Fact]
        public void RozchodWewnetrznyOdejmujeZeStanu()
        {
            using (new Baza(Magazyny))
            using (Okna o = new Okna())
            {
                MainForm mf = Start();
                // An internal issue subtracts: 10 − 3 = 7 and 5 − 0.5 = 4.5, with one produkty_rw
                // row per product.
                NowyDokument(o, "toolStripMenuItem12", f => Klik(f, "button3"), "Cukier", "3", "Mąka", "0,5");
                Assert.Equal(7, Stan(1, 1));
                Assert.Equal(4.5, Stan(1, 2));
                Assert.Equal(2, Convert.ToInt32(MainForm.DB.GetValueSQL("select count(*) from produkty_rw")));
                mf.Dispose();
            }
        }

        [Fact]
        public void PrzesuniecieZmienionychStanowPrzenosiMiedzyMagazynami()
        {
            using (new Baza(Magazyny))
            using (Okna o = new Okna())
            {
                MainForm mf = Start();
                NowyDokument(o, "przesunięciaMiędzymagazynoweToolStripMenuItem", f =>
                {
                    Kontrolka<CheckBox>(f, "checkBox1").Checked = true;
                    Klik(f, "button3");
                }, "Cukier", "2", "Mąka", "5");
                // The transfer moves Cukier 2 (10 → 8, 1 → 3) and Mąka 5 (5 → 0, 0 → 5). Each item
                // row has the same product on both sides.
                Assert.Equal(8, Stan(1, 1));
                Assert.Equal(0, Stan(1, 2));
                Assert.Equal(3, Stan(2, 1));
                Assert.Equal(5, Stan(2, 2));
                Assert.Equal(2, Convert.ToInt32(MainForm.DB.GetValueSQL("select count(*) from produkty_mm where pid_towaru_w = pid_towaru_p")));
                mf.Dispose();
            }
        }

        [Fact]
        public void BilansOtwarciaUstawiaStan()
        {
            using (new Baza(Magazyny))
            using (Okna o = new Okna())
            {
                MainForm mf = Start();
                NowyDokument(o, "bilansOtwarciaToolStripMenuItem", f =>
                {
                    Kontrolka<CheckBox>(f, "checkBox1").Checked = true;
                    Klik(f, "button3");
                }, "Cukier", "20", "Mąka", "0");
                // The opening balance replaces stock instead of adding to it: Cukier becomes 20,
                // not 30.
                Assert.Equal(20, Stan(1, 1));
                Assert.Equal(0, Stan(1, 2));
                Assert.True((bool)MainForm.DB.GetValueSQL("select m_save from bom"));
                mf.Dispose();
            }
        }

        [Fact]
        public void DokumentBezMagazynuLubPozycjiNieJestZapisany()
        {
            using (new Baza(Magazyny))
            using (Okna o = new Okna())
            {
                MainForm mf = Start();
                o.Gdy<Units>(f => ((Units)f).Extra1Button.PerformClick(), false)
                 .Gdy<Magazyn>(f => WybierzMagazyn(f, "Magazyn główny"))
                 .Gdy<NowePrzychodzace>(f =>
                 {
                     // The first save has no warehouse, and the second comes after choosing one
                     // but before adding items. Each must show a window titled miniMAG that the
                     // catch-all closes, so exactly two such titles are expected and no pz row.
                     Klik(f, "button3");
                     Klik(f, "button5");
                     Klik(f, "button3");
                     Klik(f, "button4");
                 });
                StartTests.Pozycja(mf.MainMenuStrip.Items, "przyjęciaZewnętrzneToolStripMenuItem").PerformClick();
                Assert.Equal(new[] { "miniMAG", "miniMAG" }, o.Zamkniete.FindAll(t => t == "miniMAG"));
                Assert.Equal(0, Convert.ToInt32(MainForm.DB.GetValueSQL("select count(*) from pz")));
                mf.Dispose();
            }
        }
    }

    /// <summary>
    /// Obsługa okien, które program otwiera w trakcie testu: każde nowe okno spełniające warunek raz, własnym zegarem
    /// (obsługa może otworzyć następne okno modalne); pozostałe nowe okna są zamykane, ich tytuły zapisywane;
    /// wyjątek obsługi zamyka okno i wraca z Dispose
    /// </summary>
    class Okna : IDisposable
    {
        /// <summary>
        /// Titles of the forms the catch-all closed, in closing order.
        /// </summary>
        public readonly List<string> Zamkniete = new List<string>();
        /// <summary>
        /// Only the first handler exception is kept.
        /// </summary>
        Exception blad;
        /// <summary>
        /// Types with their own handlers, which the catch-all leaves alone.
        /// </summary>
        readonly List<Type> typy = new List<Type>();
        readonly List<Timer> zegary = new List<Timer>();
        /// <summary>
        /// Forms already open when this Okna is created are never touched by any of its handlers.
        /// </summary>
        readonly HashSet<Form> obce = new HashSet<Form>(Application.OpenForms.Cast());

        public Okna()
        {
            // The catch-all is registered first, but it reads typy at each tick, so types added
            // later through Gdy are excluded as well.
            Dodaj(f => !(f is MainForm) && Pokazane(f) && !typy.Exists(t => t.IsInstanceOfType(f)), f => { Zamkniete.Add(f.Text); f.Close(); });
        }

        /// <summary>
        /// Obsługa okna typu T, gdy jest pokazane do końca (czekaj: jego siatka lub lista ma już wiersze)
        /// </summary>
        public Okna Gdy<T>(Action<Form> co, bool czekaj = true, string tytul = null)
        {
            return Gdy(typeof(T), co, czekaj, tytul);
        }

        public Okna Gdy(Type typ, Action<Form> co, bool czekaj, string tytul = null)
        {
            typy.Add(typ);
            // A form matches when it is of the type, has the exact title if one was given, has a
            // selectable button and, when czekaj is set, passes Gotowe.
            return Dodaj(f => typ.IsInstanceOfType(f) && (tytul == null || f.Text == tytul) && Pokazane(f) && (!czekaj || MagazynTests.Gotowe(f)), co);
        }

        // okno pokazane do końca: jego przyciski dają się już kliknąć
        static bool Pokazane(Control c)
        {
            // CanSelect is false for hidden or disabled controls, so a form counts as shown only
            // once some button in its control tree can take input. A form without buttons never
            // matches.
            foreach (Control k in c.Controls)
                if ((k is Button && k.CanSelect) || Pokazane(k)) return true;
            return false;
        }

        Okna Dodaj(Func<Form, bool> ktore, Action<Form> co)
        {
            // Each handler keeps its own set, so one form can be served by this handler at most
            // once.
            HashSet<Form> obsluzone = new HashSet<Form>();
            // A handler that opens a modal window keeps running inside that window's message loop.
            // The other timers keep firing there, which lets them serve the new window.
            Timer zegar = new Timer { Interval = 100 };
            // wyjątek z taktu zostawiłby zegar Mono zajęty na zawsze (lista okien zmieniana np. przez finalizator):
            // takt kończy się wtedy bez obsługi, następny próbuje znowu
            zegar.Tick += delegate
            {
                Form f;
                // The open-form collection is copied before searching. Only forms on this thread
                // that are visible, not pre-existing, matching and not yet served qualify, and the
                // first in open order is taken.
                try { f = new List<Form>(Application.OpenForms.Cast()).Find(o => !o.InvokeRequired && o.Visible && !obce.Contains(o) && ktore(o) && !obsluzone.Contains(o)); }
                catch (Exception) { return; }
                // The form is recorded before the handler runs, so a tick of this same timer
                // inside a modal loop opened by the handler skips it.
                if (f == null || !obsluzone.Add(f)) return;
                try { co(f); }
                catch (Exception e) { blad = blad ?? e; f.Close(); }
            };
            zegar.Start();
            zegary.Add(zegar);
            return this;
        }

        public void Dispose()
        {
            // The timers are disposed before the error is thrown, so no handler runs after the
            // test body. An exception thrown here replaces any exception already leaving the using
            // block.
            foreach (Timer z in zegary) z.Dispose();
            if (blad != null) throw new Exception("Obsługa okna", blad);
        }
    }
}
