/*
 * Exercises the program's fiscal cash register features end to end against a stub driver. Each
 * test builds a database through Baza from SQL rows assembled by Dane and creates a MainForm. Most
 * tests also lay out a register folder with Kasa. The test then drives menus, tree nodes, tabs or
 * private handlers by reflection and asserts on database rows, on the stub's tab-separated files
 * under the working directory's kasy folder and on the recorded message texts. Modal windows are
 * answered by Zamykacz predicates, either the license-only one wrapped around each test or the
 * richer ones built by Odpowiedzi and NowaKasa. MainForm.DB and MainForm.SerTerm are static and
 * shared, and xUnit runs tests of the MainForm collection one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MiniMag.Tests
{
    /// <summary>
    /// Kasy fiskalne z menu, drzewa i zakładek programu przeciw zastępczemu sterownikowi stubs/SterownikKasy
    /// </summary>
    [Collection("MainForm")]
    public class KasyTests
    {
        /// <summary>
        /// Walks five directories up from the test assembly's folder to reach the stubs folder.
        /// GetFullPath folds the ".." segments into an absolute path. Dane stores it as the
        /// 'sterownik' parameter, so the program runs the stub instead of a real driver.
        /// </summary>
        static readonly string Sterownik = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(KasyTests).Assembly.Location),
            "..", "..", "..", "..", "..", "stubs", "SterownikKasy", "sterownik.py"));

        // sklep, port COM1 9600 w preferencjach, program sterownika
        static string[] Dane(params string[][] czesci)
        {
            // The four base rows always come first, so rows passed by a caller run after them and
            // may update them. PrzerwijAutodetekcjeKonczyPetlePortow overwrites 'sterownik' this
            // way, and the price checker test rewrites the register row from KasaWBazie.
            List<string> d = new List<string> {
                "insert into sklepy (id, nazwa) values(1, 'Sklep Centrum')",
                "insert into parametry (nazwa, wartosc) values('com1', 'COM1')",
                "insert into parametry (nazwa, wartosc) values('speed1', '9600')",
                "insert into parametry (nazwa, wartosc) values('sterownik', '" + Sterownik + "')" };
            // Parts are appended in argument order; with no arguments only the four base rows are
            // returned.
            foreach (string[] c in czesci) d.AddRange(c);
            return d.ToArray();
        }

        // kasa zastępczego sterownika: katalog kasy/<nazwa>, tablice jako wiersze pól rozdzielonych tabulatorem
        static string Kasa(Baza b, string nazwa, string polaczenie, string typ)
        {
            // The folder sits under the current working directory, which is where the assertions
            // later read the stub files. CreateDirectory does nothing for an existing folder and
            // WriteAllText overwrites, so calling again with the same name reuses and resets it.
            string k = Path.Combine(Directory.GetCurrentDirectory(), "kasy", nazwa);
            Directory.CreateDirectory(k);
            // The connection text has to match what the program asks for (for example "COM1:9600:"
            // or "COM2:19200:MUX2:1"). Deleting this file later is how a test makes the register
            // stop answering.
            File.WriteAllText(Path.Combine(k, "polaczenie.txt"), polaczenie);
            // The first field of the type row is the unique number that the program compares with
            // kasy.nr_fiskalny. The second is the register number, which the autodetection test
            // sees rewritten from 3 to 4.
            File.WriteAllText(Path.Combine(k, "typ.txt"), typ);
            // The folder is returned so callers can drop further table files into it, such as
            // podatek.txt or sprzedaz.txt.
            return k;
        }

        // okna modalne: kreator kasy zapisuje, komunikaty zapisywane i zamykane, pytania z listy dostają "Tak"
        static Zamykacz Odpowiedzi(List<string> komunikaty, params string[] tak)
        {
            // Each form is handled at most once: HashSet.Add returns false for a form already
            // seen, and the predicate then returns false without recording it again.
            HashSet<Form> widziane = new HashSet<Form>();
            return new Zamykacz(f =>
            {
                if (f is MainForm || !widziane.Add(f)) return false;
                // Only direct children of the wizard are searched, and every NumericUpDown among
                // them is set to 4 before the accept button is clicked.
                if (f is Wizard)
                {
                    // numer kasy zmieniony w kreatorze (idzie najpierw do kasy)
                    foreach (Control c in f.Controls) if (c is NumericUpDown) ((NumericUpDown)c).Value = 4;
                    ((Button)((Wizard)f).AcceptButton).PerformClick();
                    return false;
                }
                // GetField returns null for forms without the private msgbox_text field, and ?.
                // then yields null. In that case, or when the field itself is null, the window
                // title f.Text is recorded instead.
                string tekst = (string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f) ?? f.Text;
                komunikaty.Add(tekst);
                // The first listed substring found in the text sets DialogResult.Yes and returns
                // false. A text matching none of them, or any text when no substrings were given,
                // returns true after being recorded.
                foreach (string t in tak)
                    if (tekst.Contains(t))
                    {
                        f.DialogResult = DialogResult.Yes;
                        return false;
                    }
                return true;
            });
        }

        // zakładka otwierana z drzewa jak przez dwuklik węzła
        internal static T Zakladka<T>(MainForm mf, TreeNode wezel) where T : TabPage
        {
            ((TreeView)mf.Controls.Find("treeView1", true)[0]).SelectedNode = wezel;
            // CreateTabIfNotExist works from the tree's selected node, which is why the node is
            // selected first.
            mf.CreateTabIfNotExist();
            // Returns the first tab of type T in TabPages order, which may be one opened earlier.
            // Returns null if no such tab exists. Controls.Find(...)[0] throws if the named
            // control is missing.
            foreach (TabPage t in ((TabControl)mf.Controls.Find("tabControl1", true)[0]).TabPages)
                if (t is T) return (T)t;
            return null;
        }

        [Fact]
        public void AutodetekcjaZapisujeNowaKase()
        {
            List<string> komunikaty = new List<string>();
            // Dane() gives no registers, so the only register row afterwards is the one
            // autodetection creates.
            using (Baza b = new Baza(Dane()))
            using (new Zamykacz(f => f is Licencja))
            {
                MainForm mf = new MainForm();
                Kasa(b, "k10", "COM1:9600:", "ABC12345678\t3\ttelnelix k10\tII\t1\t0\t5000");
                using (Odpowiedzi(komunikaty))
                {
                    // F6 bez licencji na komunikację odmawia; przycisk Autodetekcja zakładki kas wykrywa kasę
                    StartTests.Pozycja(mf.MainMenuStrip.Items, "autodetekcjaToolStripMenuItem").PerformClick();
                    // Exactly one message is expected from the menu route, the license expiry
                    // text, so the menu path created nothing. Detection is then started through
                    // the tab's button instead.
                    Assert.Equal(new[] { mf.lic_expire }, komunikaty);
                    Zakladka<TabAutoDetct>(mf, ((TreeView)mf.Controls.Find("treeView1", true)[0]).Nodes[2]).button1_Click(null, null);
                }
                // Rows[0] is the single register written by autodetection.
                System.Data.DataRow kasa = MainForm.DB.GetDTFromDB("select * from kasy").Rows[0];
                Assert.Equal("ABC12345678", kasa["nr_fiskalny"]);
                // typ.txt reported register number 3, which gives the default name "Kasa 3"
                // asserted below. The wizard's NumericUpDown then set 4, which lands in nr_kasy
                // and is written back into typ.txt as "ABC12345678\t4\t...".
                Assert.Equal(4, kasa["nr_kasy"]);
                Assert.StartsWith("ABC12345678\t4\t", File.ReadAllText(Path.Combine(Directory.GetCurrentDirectory(), "kasy", "k10", "typ.txt")));
                // COM1 from the connection text becomes nr_com 1, and 9600 becomes boud.
                Assert.Equal(1, kasa["nr_com"]);
                Assert.Equal(9600, kasa["boud"]);
                Assert.Equal(true, kasa["aktywna"]);
                Assert.Equal("Kasa 3", kasa["nazwa"]);
                Assert.Contains("Przypisz bazę towarową do nowej kasy wybierając odczyt bazy towarowej lub inicjalizację.", komunikaty);
                mf.Dispose();
            }
        }

        // kasa 1 w bazie (K10 na COM1 9600, baza towarowa 1) i jej stawki VAT na kasie zastępczej
        static readonly string[] KasaWBazie = {
            "insert into bazy (id, nazwa) values(1, 'Baza główna')",
            "insert into vat (id, vat, symbol, pid_bazy) values(1, 23, 'A', 1)",
            "insert into vat (id, vat, symbol, pid_bazy) values(2, 8, 'B', 1)",
            "insert into vat (id, vat, symbol, pid_bazy) values(7, 0, 'ZW', 1)",
            "insert into kasy (nazwa, model, opis, nr_fiskalny, nr_kasy, gen, ver, max_towarow, max_grupy, max_litery, max_poz_wielokod, max_cyfr_wielokod, prima, czy_ean, liczniki, pid_sklepu, pid_bazy, nr_com, boud, aktywna, inicjalizacja) "
                + "values('Kasa 1', 'telnelix k10', 'K10', 'ABC12345678', 1, 'II', 1, 5000, 99, 40, 100, 18, 0, 1, 0, 1, 1, 1, 9600, 1, 0)" };
        /// <summary>
        /// Chleb uses id_vat 2 (8%) and Mleko uses id_vat 1 (23%). After reading the product base
        /// back, the same pairs are expected.
        /// </summary>
        static readonly string[] Towary = {
            "insert into produkty (plu, nazwa, id_vat, id_grupy, mp, id_jm, bl, ean, cena, op, wyl_zrn, wpr_ceny, lista_podr, licz_starz, STOP, pid_bazy, skasowany) values(1, 'Chleb żytni', 2, 1, 0, 1, 0, '5901234123457', 4.49, 0, 0, 0, 0, 0, 0, 1, 0)",
            "insert into produkty (plu, nazwa, id_vat, id_grupy, mp, id_jm, bl, ean, cena, op, wyl_zrn, wpr_ceny, lista_podr, licz_starz, STOP, pid_bazy, skasowany) values(2, 'Mleko', 1, 1, 0, 1, 0, '', 2.99, 0, 0, 0, 0, 0, 0, 1, 0)" };
        /// <summary>
        /// The unique number and register number 1 match the row in KasaWBazie.
        /// KasaOInnymNumerzeUnikatowymJestOdrzucana swaps the unique number to force a mismatch.
        /// </summary>
        const string TypK10 = "ABC12345678\t1\ttelnelix k10\tII\t1\t0\t5000";

        // pozycja menu kontekstowego kasy zaznaczonej w drzewie
        static void MenuKasy(MainForm mf, int pid, string pozycja)
        {
            // Depth-first walk over every tree node with an explicit stack. Each matching register
            // node becomes selected, so with several matches the last one visited wins. With none,
            // the previous selection stays and the menu item still runs against it.
            TreeView drzewo = (TreeView)mf.Controls.Find("treeView1", true)[0];
            Stack<TreeNodeCollection> doPrzejscia = new Stack<TreeNodeCollection>();
            doPrzejscia.Push(drzewo.Nodes);
            while (doPrzejscia.Count > 0)
                foreach (TreeNode w in doPrzejscia.Pop())
                {
                    if (w.Tag is MainForm.nodeID && ((MainForm.nodeID)w.Tag).nazwa == "kasa" && ((MainForm.nodeID)w.Tag).pid == pid) drzewo.SelectedNode = w;
                    doPrzejscia.Push(w.Nodes);
                }
            // The private context menu is read by reflection and never shown; PerformClick runs
            // the item's handler against the node selected above.
            ContextMenuStrip menu = (ContextMenuStrip)typeof(MainForm).GetField("contextMenuKasa", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(mf);
            StartTests.Pozycja(menu.Items, pozycja).PerformClick();
        }

        // prywatna obsługa zdarzenia (zegar, przycisk okna niepokazanego w teście)
        static object Wywolaj(object o, string metoda)
        {
            // Calls a private instance handler with a null sender and EventArgs.Empty. A wrong
            // name makes GetMethod return null and the call throw. An exception inside the handler
            // surfaces wrapped in TargetInvocationException, and void handlers return null.
            return o.GetType().GetMethod(metoda, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        static string Wiersze(string sql)
        {
            List<string> w = new List<string>();
            // Each row becomes its values joined by "|" through ToString. Decimals therefore
            // follow the current culture (the assertions expect "4,49"), booleans print as
            // True/False and DBNull prints as empty.
            foreach (System.Data.DataRow r in MainForm.DB.GetDTFromDB(sql).Rows) w.Add(string.Join("|", r.ItemArray));
            // Rows are joined by "\n" with no trailing newline, so a query with no rows gives "".
            return string.Join("\n", w);
        }

        [Fact]
        public void TowaryWyslaneNaKaseWracajaZOdczytemBazy()
        {
            List<string> komunikaty = new List<string>();
            // Two pending 'N' updates for register 1 cover both products, so sending them should
            // transfer two items.
            string[] dane = Dane(KasaWBazie, Towary, new[] {
                "insert into wielokody (plu, ean, pid_towaru, pid_bazy) values(1, '2000000000015', 1, 1)",
                "insert into aktualizacje (plu, pid_kasy, pid_towaru, attr) values(1, 1, 1, 'N')",
                "insert into aktualizacje (plu, pid_kasy, pid_towaru, attr) values(2, 1, 2, 'N')" });
            using (Baza b = new Baza(dane))
            using (new Zamykacz(f => f is Licencja))
            {
                MainForm mf = new MainForm();
                // podatek.txt gives the stub its seven VAT slots, so rates read back from the
                // register can be matched to the vat rows of base 1.
                File.WriteAllText(Path.Combine(Kasa(b, "k10", "COM1:9600:", TypK10), "podatek.txt"), "23.00\t8.00\t5.00\tREZERWA\tREZERWA\tREZERWA\tZWOLNIONA");
                using (Odpowiedzi(komunikaty))
                {
                    MenuKasy(mf, 1, "saąToolStripMenuItem");
                    // Sending consumed every pending update row.
                    Assert.Equal("", Wiersze("select * from aktualizacje"));
                    // Prices, VAT and EANs are wiped and the multi-codes deleted in the database.
                    // The values asserted after the read can then only have come from the stub's
                    // files.
                    MainForm.DB.SQLCmd("update produkty set cena = 0, id_vat = 7, ean = ''");
                    MainForm.DB.SQLCmd("delete from wielokody");
                    MenuKasy(mf, 1, "udczytajBazęTowarowąToolStripMenuItem");
                }
                Assert.Equal(new[] { "Aktualizacja na kasie: Kasa 1 [1] zakończona. Zmodyfikowano towarów - 2",
                    "Wczytywanie towarów z kasy: Kasa 1 [1] zakończone pomyślnie.\nWczytano towarów: 2" }, komunikaty);
                // Both products come back intact: 4,49 with id_vat 2 at 8%, and 2,99 with id_vat 1
                // at 23% and an empty EAN.
                Assert.Equal("1|Chleb żytni|4,49|2|5901234123457|8%\n2|Mleko|2,99|1||23%",
                    Wiersze("select produkty.plu, nazwa, cena, id_vat, ean, symbol from produkty left join vat on produkty.pid_vat = vat.pid where produkty.pid_bazy = 1 order by plu"));
                Assert.Equal("1|2000000000015", Wiersze("select plu, ean from wielokody"));
                mf.Dispose();
            }
        }

        // sprzedaż na kasie zastępczej: raport 5, paragon 12, dwie pozycje z dzisiaj
        static void Sprzedaz(string kasa)
        {
            // The current time is used so both lines are dated today.
            string data = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");
            File.WriteAllText(Path.Combine(kasa, "sprzedaz.txt"), "5\t12\t1\t0\t1\t2\t8.98\t" + data + "\n5\t12\t2\t0\t2\t1\t2.99\t" + data + "\n");
        }

        [Fact]
        public void OdczytSprzedazyZapisujeJaIZdejmujeZeStanu()
        {
            List<string> komunikaty = new List<string>();
            using (Baza b = new Baza(Dane(KasaWBazie, Towary, new[] {
                "insert into magazyn (nazwa, pid_sklepu, pid_bazy, data_aktywnosci) values('Sklep', 1, 1, '2020-01-01')",
                "insert into magazyn_produkty (id_mag, pid_towaru, ilosc) values(1, 1, 10)" })))
            using (new Zamykacz(f => f is Licencja))
            {
                // The outer Zamykacz wraps every test and handles only the license window.
                MainForm mf = new MainForm();
                // serwer terminali jak w konstruktorze okna za sprawdzeniem licencji (zmiany stanów idą do niego)
                using (new Zamykacz(f => !(f is MainForm)))
                    MainForm.SerTerm = new ServerTerminal((StatusStrip)mf.Controls.Find("statusStrip1", true)[0]);
                // Register folder with sales lines; stock of product 1 starts at 10 from the rows
                // above.
                Sprzedaz(Kasa(b, "k10", "COM1:9600:", TypK10));
                using (Odpowiedzi(komunikaty))
                    MenuKasy(mf, 1, "odczytSprzedażyToolStripMenuItem");
                // SerTerm is static, so it is stopped and cleared before the assertions to keep it
                // out of later tests.
                MainForm.SerTerm.StopServer();
                MainForm.SerTerm = null;
                Assert.Contains("Odczyt sprzedaży z kasy: Kasa 1 [1] zakończony pomyślnie. Odczytano pozycji paragonowych - 2", komunikaty);
                Assert.Equal("5|12|1|False|1|2,000|8,98|1|1\n5|12|2|False|2|1,000|2,99|1|2",
                    Wiersze("select nr_raportu, nr_paragonu, lp, zwrot, plu, ilosc, wartosc, pid_kasy, pid_towaru from sprzedaz order by lp"));
                Assert.Equal(8m, MainForm.DB.GetValueSQL("select ilosc from magazyn_produkty where pid_towaru = 1"));
                // The stub's sales file is emptied after a successful read.
                Assert.Equal("", File.ReadAllText(Path.Combine(Directory.GetCurrentDirectory(), "kasy", "k10", "sprzedaz.txt")));
                Assert.NotNull(MainForm.DB.GetValueSQL("select data_ost_rej_sprz from kasy where pid = 1"));
                mf.Dispose();
            }
        }

        [Fact]
        public void KasaOInnymNumerzeUnikatowymJestOdrzucana()
        {
            List<string> komunikaty = new List<string>();
            using (Baza b = new Baza(Dane(KasaWBazie, Towary)))
            using (new Zamykacz(f => f is Licencja))
            {
                MainForm mf = new MainForm();
                // The register reports ABC99999999 while the database holds ABC12345678.
                string kasa = Kasa(b, "k10", "COM1:9600:", TypK10.Replace("ABC12345678", "ABC99999999"));
                Sprzedaz(kasa);
                using (Odpowiedzi(komunikaty))
                    MenuKasy(mf, 1, "odczytSprzedażyToolStripMenuItem");
                // The mismatch message is the only one shown.
                Assert.Equal(new[] { "Błąd na kasie: Kasa 1 [1]. \nNiezgodność numeru unikatowego kasy. Wykonaj autodetekcję." }, komunikaty);
                // Nothing is stored, and the two sales lines stay on the register for a later
                // read.
                Assert.Equal(0, (int)MainForm.DB.GetValueSQL("select count(*) from sprzedaz"));
                Assert.Equal(2, File.ReadAllLines(Path.Combine(kasa, "sprzedaz.txt")).Length);
                mf.Dispose();
            }
        }

        [Fact]
        public void SlownikiJednostekIGrupWysylaneNaKase()
        {
            using (Baza b = new Baza(Dane(KasaWBazie, new[] {
                "insert into jm (id, jm, mp, przelicznik, pid_bazy) values(1, 'szt', 0, 1, 1)",
                "insert into jm (id, jm, mp, przelicznik, pid_bazy) values(2, 'kg', 3, 0.5, 1)",
                "insert into grupy (id, grupa, pid_bazy) values(1, 'Pieczywo', 1)",
                "insert into grupy (id, grupa, pid_bazy) values(3, 'Nabiał', 1)" })))
            using (new Zamykacz(f => f is Licencja))
            {
                MainForm mf = new MainForm();
                string kasa = Kasa(b, "k10", "COM1:9600:", TypK10);
                // A stale group line is seeded so the assertion below proves the file is replaced,
                // not appended to.
                File.WriteAllText(Path.Combine(kasa, "grupa.txt"), "9\tStara\n");
                TreeNode wezel = null;
                // Searches the first child of the first root node for a node whose text starts
                // with "Kasa 1"; the last match wins, and null stays if none is found.
                foreach (TreeNode w in ((TreeView)mf.Controls.Find("treeView1", true)[0]).Nodes[0].Nodes[0].Nodes)
                    if (w.Text.StartsWith("Kasa 1")) wezel = w;
                TabKasa zakladka = Zakladka<TabKasa>(mf, wezel);
                Wywolaj(zakladka, "buttonSlowniki_Click");
                // Conversion factors are written with three decimals and a dot separator, so 0.5
                // becomes "0.500".
                Assert.Equal(new[] { "1\tszt\t0\t1.000", "2\tkg\t3\t0.500" }, File.ReadAllLines(Path.Combine(kasa, "jednost.txt")));
                // The file is read as code page 852 so "Nabiał" compares equal. "9\tStara" is
                // gone.
                Assert.Equal(new[] { "1\tPieczywo", "3\tNabiał" }, File.ReadAllLines(Path.Combine(kasa, "grupa.txt"), System.Text.Encoding.GetEncoding(852)));
                mf.Dispose();
            }
        }

        [Fact]
        public void PrzerwijAutodetekcjeKonczyPetlePortow()
        {
            List<string> komunikaty = new List<string>();
            // A second port gives the detection loop more than one step, and the driver path
            // points to a missing file so the first step fails with a message.
            using (Baza b = new Baza(Dane(new[] { "insert into parametry (nazwa, wartosc) values('com2', 'COM2')",
                "update parametry set wartosc = '/brak/ECREcr.exe' where nazwa = 'sterownik'" })))
            using (new Zamykacz(f => f is Licencja))
            {
                MainForm mf = new MainForm();
                TabAutoDetct zakladka = Zakladka<TabAutoDetct>(mf, ((TreeView)mf.Controls.Find("treeView1", true)[0]).Nodes[2]);
                // pierwszy komunikat pętli (brak programu sterownika): użytkownik wybiera Przerwij autodetekcję
                using (new Zamykacz(f =>
                {
                    if (f is MainForm) return false;
                    // Each message is recorded and the main menu's toolStripMenuItem1 is clicked
                    // before the window is dismissed.
                    komunikaty.Add((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f));
                    StartTests.Pozycja(mf.MainMenuStrip.Items, "toolStripMenuItem1").PerformClick();
                    return true;
                }))
                    zakladka.button1_Click(null, null);
                // Exactly two messages means the second port was never tried after the break.
                // m_break stays set afterwards.
                Assert.Equal(new[] { "Brak programu sterownika kasy: /brak/ECREcr.exe", "Autodetekcja została przerwana." }, komunikaty);
                Assert.True(mf.m_break);
                mf.Dispose();
            }
        }

        [Fact]
        public void OdczytWTleWedlugHarmonogramuIBledyOdczytow()
        {
            List<string> komunikaty = new List<string>();
            // The schedule covers every day from 00:00 to 23:59:59 with co_ile 60, and register 1
            // is its only position.
            using (Baza b = new Baza(Dane(KasaWBazie, Towary, new[] {
                "insert into harmonogramy (nazwa, opcja, pon, wt, sr, czw, pt, so, nd, od_godz, do_godz, co_ile) values('Co godzinę', 1, 1, 1, 1, 1, 1, 1, 1, '00:00', '23:59:59', 60)",
                "insert into harmonogram_pozycje (id_harm, pid_kasy) values(1, 1)" })))
            using (new Zamykacz(f => f is Licencja))
            {
                MainForm mf = new MainForm();
                string kasa = Kasa(b, "k10", "COM1:9600:", TypK10);
                Sprzedaz(kasa);
                // The list tick queues the due register and sets m_OdczytwTle; the read tick
                // performs the read and clears the flag.
                Wywolaj(mf, "timerListaOdczytow_Tick");
                Assert.True(mf.m_OdczytwTle);
                Wywolaj(mf, "timerRobOdczyt_Tick");
                Assert.Equal(2, (int)MainForm.DB.GetValueSQL("select count(*) from sprzedaz where pid_kasy = 1"));
                Assert.False(mf.m_OdczytwTle);
                // drugi odczyt z harmonogramu: kasa nie odpowiada, błąd czeka na Pokaż błędy
                Wywolaj(mf, "timerListaOdczytow_Tick");
                Assert.False(mf.m_OdczytwTle);
                // Clearing ostatni_odczyt makes the position due again, and deleting the
                // connection file makes the stub fail.
                MainForm.DB.SQLCmd("update harmonogram_pozycje set ostatni_odczyt = null");
                File.Delete(Path.Combine(kasa, "polaczenie.txt"));
                Wywolaj(mf, "timerListaOdczytow_Tick");
                Wywolaj(mf, "timerRobOdczyt_Tick");
                // After the failed read the flag is still set, and it is cleared only once the
                // errors are shown.
                Assert.True(mf.m_OdczytwTle);
                using (Odpowiedzi(komunikaty))
                {
                    Wywolaj(mf, "button2_Click");
                    StartTests.Pozycja(mf.MainMenuStrip.Items, "stanOstatniegoOdczytuToolStripMenuItem").PerformClick();
                }
                // The first message comes from button2_Click and ends with the register and error
                // 500. The second, from the last-read status menu, starts with the register and
                // today's date.
                Assert.EndsWith(" Kasa 1 [1]: błąd 500", komunikaty[0]);
                Assert.StartsWith("Kasa 1 [1]: " + DateTime.Today.ToShortDateString(), komunikaty[1]);
                Assert.EndsWith("Odczyt sprzedaży zakończony niepowodzeniem.\n", komunikaty[1]);
                Assert.False(mf.m_OdczytwTle);
                // kasa, której lista płatności ma już gotówkę (opsproz5): lista zapisana bez zmian
                MainForm.DB.SQLCmd("update kasy set model = 'telnelix sigma'");
                File.WriteAllText(Path.Combine(kasa, "polaczenie.txt"), "COM1:9600:");
                File.WriteAllText(Path.Combine(kasa, "typ.txt"), TypK10.Replace("k10", "sigma"));
                // The stub's payment list already contains GOTOWKA.
                File.WriteAllText(Path.Combine(kasa, "plat.txt"), "1\tGOTOWKA\n2\tKARTA\n");
                MainForm.DB.SQLCmd("update harmonogram_pozycje set ostatni_odczyt = null");
                Wywolaj(mf, "timerListaOdczytow_Tick");
                Wywolaj(mf, "timerRobOdczyt_Tick");
                // Payments are stored exactly as the register lists them.
                Assert.Equal("1|GOTOWKA\n2|KARTA", Wiersze("select nr, nazwa from platnosci order by nr"));
                mf.Dispose();
            }
        }

        [Fact]
        public void InicjalizacjaKasyBazaTowarowa()
        {
            List<string> komunikaty = new List<string>();
            using (Baza b = new Baza(Dane(KasaWBazie, Towary, new[] {
                "insert into wielokody (plu, ean, pid_towaru, pid_bazy) values(1, '2000000000015', 1, 1)",
                "insert into aktualizacje (plu, pid_kasy, pid_towaru, attr) values(2, 1, 2, 'M')" })))
            using (new Zamykacz(f => f is Licencja))
            {
                MainForm mf = new MainForm();
                string kasa = Kasa(b, "k10", "COM1:9600:", TypK10);
                File.WriteAllText(Path.Combine(kasa, "podatek.txt"), "23.00\t8.00\t5.00\tREZERWA\tREZERWA\tREZERWA\tZWOLNIONA");
                // A stale product 99 on the register checks that initialization replaces the whole
                // product file.
                File.WriteAllText(Path.Combine(kasa, "towar.txt"), "99\tStary towar\t1\t1\t0\t1\t0\t\t1.00\t0\t0\t0\t0\t0\t0\t0\n");
                // "Czy chcesz kontynuować?" is answered Yes, and every other window is recorded
                // and dismissed.
                using (Odpowiedzi(komunikaty, "Czy chcesz kontynuować?"))
                {
                    // przycisk zakładki kasy bez licencji odmawia; inicjalizacja przez HandleEcr jak z przycisku
                    Wywolaj(new TabKasa(1), "buttonPLU_Click");
                    // Initialization of register 1 from product base 1 is called directly.
                    new HandleEcr().InitializeArticle(1, 1);
                }
                // The tab button produced only the license expiry text as its first message.
                Assert.Equal(mf.lic_expire, komunikaty[0]);
                Assert.Equal("Wysłanie towarów na kasę: Kasa 1 [1] zakończone poprawnie. Wysłano towarów - 2", komunikaty[komunikaty.Count - 1]);
                string[] towary = File.ReadAllLines(Path.Combine(kasa, "towar.txt"));
                Assert.Equal(2, towary.Length);
                Assert.StartsWith("1\tChleb", towary[0]);
                // The multi-code for plu 1 goes to dbarkod.txt as one line ending in a tab.
                Assert.Equal(new[] { "1\t2000000000015\t" }, File.ReadAllLines(Path.Combine(kasa, "dbarkod.txt")));
                // A successful initialization clears the register's inicjalizacja flag and every
                // pending update row.
                Assert.Equal(false, MainForm.DB.GetValueSQL("select inicjalizacja from kasy where pid = 1"));
                Assert.Equal(0, (int)MainForm.DB.GetValueSQL("select count(*) from aktualizacje"));
                mf.Dispose();
            }
        }

        [Fact]
        public void SprawdzarkaCenDostajeZmianyCenZZegara()
        {
            // These rows run after KasaWBazie, so they turn register 1 into a price checker and
            // add one pending 'M' update for product 1.
            string[] sprawdzarka = { "update kasy set model = 'sprawdzarka cen', liczniki = 0",
                "insert into aktualizacje (plu, pid_kasy, pid_towaru, attr) values(1, 1, 1, 'M')" };
            using (Baza b = new Baza(Dane(KasaWBazie, Towary, sprawdzarka)))
            using (new Zamykacz(f => f is Licencja))
            {
                MainForm mf = new MainForm();
                // Stub folder "eta" reports the price checker model.
                string kasa = Kasa(b, "eta", "COM1:9600:", TypK10.Replace("telnelix k10", "sprawdzarka cen"));
                // One timer tick sends the pending change without any window.
                Wywolaj(mf, "tmSprawdzarki_Tick");
                Assert.StartsWith("1\tChleb żytni\t2\t", File.ReadAllText(Path.Combine(kasa, "towar.txt"), System.Text.Encoding.GetEncoding(852)));
                Assert.Equal(0, (int)MainForm.DB.GetValueSQL("select count(*) from aktualizacje"));
                mf.Dispose();
            }
        }

        [Fact]
        public void PolaczenieZdefiniowaneModemoweOdczytIRozlaczenie()
        {
            List<string> komunikaty = new List<string>();
            // Defined connection for register 1 on port 2 at 19200 with muxt 2 and channel 1,
            // matching the stub connection "COM2:19200:MUX2:1". The modem parameter starts at
            // '555'.
            using (Baza b = new Baza(Dane(KasaWBazie, Towary, new[] {
                "insert into polaczenia_kas (pid_kasy, auto_detect, port, szybkosc, muxt, kanal, timeout, timeout_at, wybieranie, nr_tel, haslo, retransmisja, ip, typ_modem, pin_gsm) "
                    + "values(1, 0, 2, 19200, 2, 1, 10, 50, 'T', '555', 'x', 3, '', 1, 0)",
                "insert into parametry (nazwa, wartosc) values('modem', '555')" })))
            using (new Zamykacz(f => f is Licencja))
            {
                MainForm mf = new MainForm();
                Sprzedaz(Kasa(b, "k10", "COM2:19200:MUX2:1", TypK10));
                using (Odpowiedzi(komunikaty))
                {
                    MenuKasy(mf, 1, "odczytSprzedażyToolStripMenuItem");
                    // MainForm's button1_Click runs after the read; afterwards the modem parameter
                    // holds "-1".
                    Wywolaj(mf, "button1_Click");
                }
                Assert.Equal("Odczyt sprzedaży z kasy: Kasa 1 [1] zakończony pomyślnie. Odczytano pozycji paragonowych - 2", komunikaty[0]);
                Assert.Equal("-1", MainForm.DB.GetValueSQL("select wartosc from parametry where nazwa = 'modem'"));
                mf.Dispose();
            }
        }

        // Kasy > Nowa: połączenie ustawione w oknie "Nowe połączenie zdefiniowane", Połącz z kasą, kreator najpierw
        // bez nazwy (odmowa), potem z nazwą; okno połączenia modemowego dostaje swoją obsługę, komunikaty są zapisywane.
        // Okna programu obsługiwane poza taktem zegara (BeginInvoke), więc okna, które otwierają, też są obsłużone
        static void NowaKasa(MainForm mf, List<string> komunikaty, Action<Form> polaczenie, string nazwa, Action<Form> modem)
        {
            // Each form is handled once. Forms that get a delegate return false so the delegate
            // can act on them, and every other form is recorded and returns true.
            HashSet<Form> widziane = new HashSet<Form>();
            using (new Zamykacz(f =>
            {
                if (f is MainForm || !widziane.Add(f)) return false;
                if (f is ZdefiniowanePol)
                    f.BeginInvoke((Action)delegate
                    {
                        polaczenie(f);
                        // Fully qualified because inside this class the simple name Odpowiedzi
                        // refers to the static method, not the helper type.
                        MiniMag.Tests.Odpowiedzi.Klik(f, "buttonSprawdzPol");
                    });
                else if (f is Wizard)
                    f.BeginInvoke((Action)delegate
                    {
                        // The first pass leaves the name empty and gets the refusal "Podaj nazwę
                        // kasy i sklep."; the second pass fills in the name. The shop combo box is
                        // typed as "Sklep Dworzec", which is not among the base rows.
                        foreach (string n in new[] { "", nazwa })
                        {
                            foreach (Control c in f.Controls)
                                if (c is TextBox) c.Text = n;
                                else if (c is ComboBox) c.Text = "Sklep Dworzec";
                            ((Button)((Wizard)f).AcceptButton).PerformClick();
                        }
                    });
                else if (f is Message)
                    f.BeginInvoke((Action)delegate { modem(f); });
                else
                {
                    komunikaty.Add((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f) ?? f.Text);
                    return true;
                }
                return false;
            }))
                Wywolaj(Zakladka<TabAutoDetct>(mf, ((TreeView)mf.Controls.Find("treeView1", true)[0]).Nodes[2]), "buttonNowa_Click");
        }

        [Fact]
        public void NowaKasaZPolaczeniemZdefiniowanymJestAktywna()
        {
            List<string> komunikaty = new List<string>();
            using (Baza b = new Baza(Dane()))
            using (new Zamykacz(f => f is Licencja))
            {
                MainForm mf = new MainForm();
                // The stub reports unique number NEW22222222 and register number 2 on COM1 at
                // 9600.
                Kasa(b, "dworzec", "COM1:9600:", "NEW22222222\t2\ttelnelix k10\tII\t1\t0\t5000");
                NowaKasa(mf, komunikaty, f =>
                {
                    ((RadioButton)MiniMag.Tests.Odpowiedzi.Pole(f, "pol0")).Checked = true;
                    ((NumericUpDown)MiniMag.Tests.Odpowiedzi.Pole(f, "numericUpDown1")).Value = 1;
                }, "Kasa Dworzec", null);
                Assert.Equal(new[] { "Podaj nazwę kasy i sklep.", "Przypisz bazę towarową do nowej kasy wybierając odczyt bazy towarowej lub inicjalizację." }, komunikaty);
                int pid = (int)MainForm.DB.GetValueSQL("select pid from kasy");
                // The new register is active and joined to a shop named "Sklep Dworzec".
                Assert.Equal("Kasa Dworzec|NEW22222222|2|True|Sklep Dworzec", Wiersze("select kasy.nazwa, nr_fiskalny, nr_kasy, aktywna, sklepy.nazwa from kasy, sklepy where pid_sklepu = sklepy.pid"));
                Assert.Equal(pid + "|False|1|9600", Wiersze("select pid_kasy, auto_detect, port, szybkosc from polaczenia_kas"));
                // powrót z otwartej zakładki nowej kasy do zakładki kas (Enter odświeża listę): rodzaj połączenia widoczny
                TabAutoDetct kasy = Zakladka<TabAutoDetct>(mf, ((TreeView)mf.Controls.Find("treeView1", true)[0]).Nodes[2]);
                // The new register's own tab sits at index 1 after creation.
                Assert.Equal(typeof(TabKasa), ((TabControl)mf.Controls.Find("tabControl1", true)[0]).TabPages[1].GetType());
                // Enter refreshes the grid; the auto_detect column then shows the connection type
                // as text.
                Wywolaj(kasy, "TabAutoDetct_Enter");
                DataGridView dg = (DataGridView)kasy.Controls.Find("kasyDataGridView", true)[0];
                Assert.Equal("Typ połączenia", dg.Columns["auto_detect"].HeaderText);
                Assert.True(dg.Columns["auto_detect"].Visible);
                Assert.Equal("Zdefiniowane", dg.Rows[0].Cells["auto_detect"].Value);
                mf.Dispose();
            }
        }

        [Fact]
        public void NowaKasaPrzezModemZostawiaLinieDoRozlaczenia()
        {
            List<string> komunikaty = new List<string>();
            string wOknie = null;
            using (Baza b = new Baza(Dane()))
            using (new Zamykacz(f => f is Licencja))
            {
                MainForm mf = new MainForm();
                // The stub expects a connection text made of the phone number alone.
                Kasa(b, "modem", "500600700:", "NEW33333333\t1\ttelnelix k10\tII\t1\t0\t5000");
                NowaKasa(mf, komunikaty, f =>
                {
                    ((RadioButton)MiniMag.Tests.Odpowiedzi.Pole(f, "pol2")).Checked = true;
                    MiniMag.Tests.Odpowiedzi.Pole(f, "textBox1").Text = "500600700";
                    ((NumericUpDown)MiniMag.Tests.Odpowiedzi.Pole(f, "numericUpDown1")).Value = 3;
                }, "Kasa Modem", f =>
                {
                    foreach (Control c in f.Controls)
                        if (c is Label) wOknie = MainForm.DB.GetValueSQL("select wartosc from parametry where nazwa = 'modem'") + ": " + c.Text;
                    foreach (Control c in f.Controls)
                        if (c.Text == "Rozłącz") ((Button)c).PerformClick();
                });
                // The text combines the parameter value with the window's label.
                Assert.Equal("500600700: Połączenie modemowe z nr 500600700 jest nadal aktywne.\nCzy rozłączyć połączenie?", wOknie);
                Assert.Equal("Kasa Modem|2|500600700|True", Wiersze("select nazwa, muxt, nr_tel, aktywna from kasy, polaczenia_kas where pid_kasy = kasy.pid"));
                // After disconnecting, the parameter holds "-1".
                Assert.Equal("-1", MainForm.DB.GetValueSQL("select wartosc from parametry where nazwa = 'modem'"));
                mf.Dispose();
            }
        }

        [Fact]
        public void KopiaKartySDIUsuniecieKasy()
        {
            // Only the first deletion question is refused. The flag then drops, and later windows,
            // including the second question, return true.
            bool odmowa = true;
            using (Baza b = new Baza(Dane(KasaWBazie, new[] { "insert into aktualizacje (plu, pid_kasy, pid_towaru, attr) values(2, 1, 2, 'M')" })))
            using (new Zamykacz(f =>
            {
                if (f is MainForm) return false;
                // pierwsze pytanie o usunięcie kasy: Nie
                if (!odmowa || !Convert.ToString(f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f)).StartsWith("Uwaga! Usunięcie kasy")) return true;
                odmowa = false;
                f.DialogResult = DialogResult.No;
                return false;
            }))
            {
                MainForm mf = new MainForm();
                // A card journal folder with one XML file is laid out inside the stub register
                // folder.
                string dziennik = Path.Combine(Kasa(b, "k10", "COM1:9600:", TypK10), "SD", "karta", "dziennik", "0001");
                Directory.CreateDirectory(dziennik);
                File.WriteAllText(Path.Combine(dziennik, "r_2024-01-02.xml"), "<r/>");
                // wątek przycisku Odczyt kopii i katalog, który czyta Podgląd kopii
                TabKasa zakladka = new TabKasa(1);
                // SDBackup is invoked directly instead of through its button.
                typeof(TabKasa).GetMethod("SDBackup", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(zakladka, null);
                object[] katalog = { null };
                // GetDirSD fills its single by-reference argument, and reflection writes that
                // value back into the array slot. The expected folder is SD_backup, then the
                // unique number, then karta, under the working directory.
                Assert.True((bool)typeof(TabKasa).GetMethod("GetDirSD", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(zakladka, katalog));
                Assert.Equal(Path.Combine(Directory.GetCurrentDirectory(), "SD_backup", "ABC12345678", "karta"), katalog[0]);
                // Usuń w zakładce kas: kasa i jej zaległe aktualizacje; kolumny bazy, sklepu i aktywności pod swoimi nagłówkami
                TabAutoDetct kasy = Zakladka<TabAutoDetct>(mf, ((TreeView)mf.Controls.Find("treeView1", true)[0]).Nodes[2]);
                DataGridView dg = (DataGridView)kasy.Controls.Find("kasyDataGridView", true)[0];
                Assert.Equal(new[] { "Baza", "Sklep", "Aktywna", "Typ połączenia" }, new[] { dg.Columns["n_bazy1"].HeaderText, dg.Columns["sklepnazwa"].HeaderText, dg.Columns["aktywna1"].HeaderText, dg.Columns["auto_detect"].HeaderText });
                // Zapisz preferencje bez klikniętej kasy nic nie robi; Usuń z odpowiedzią Nie zostawia kasę i jej aktualizacje
                Wywolaj(kasy, "toolStripMenuItem2_Click");
                // The first delete answers No, so the pending update is still there.
                Wywolaj(kasy, "button2_Click");
                Assert.Equal(1, (int)MainForm.DB.GetValueSQL("select count(*) from aktualizacje"));
                // The second delete gets no refusal; both the register and its pending update rows
                // are removed.
                Wywolaj(kasy, "button2_Click");
                Assert.Equal(0, (int)MainForm.DB.GetValueSQL("select count(*) from kasy"));
                Assert.Equal(0, (int)MainForm.DB.GetValueSQL("select count(*) from aktualizacje"));
                mf.Dispose();
            }
        }
    }
}
