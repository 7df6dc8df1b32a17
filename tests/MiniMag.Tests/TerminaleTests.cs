/*
 * Runs the terminal-server path end to end. ProgramZSerwerem points the registry at the test
 * folders, builds MainForm and MainForm.SerTerm, and waits until the server reports active.
 * Terminal passes scanned lines to serverWiFi.exe, after which Triger picks them up and shows
 * status-strip labels. Clicking a label opens the server window, where WyborDokumentu selects the
 * last document and each test's predicate drives the resulting form by posting clicks with
 * BeginInvoke. Assertions read the program database through MainForm.DB, and the server database
 * through ST after reopening it with Otworz.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using API_Private;
using API_ServerTerm;
using Microsoft.Win32;
using Xunit;

namespace MiniMag.Tests
{
    /// <summary>
    /// Serwer terminali (API_ServerTerm i zastępnik serverWiFi.exe) i kolektory danych z okna głównego
    /// </summary>
    [Collection("MainForm")]
    public class TerminaleTests
    {
        /// <summary>
        /// Shared fixture: one warehouse with three products (one without an EAN, one flagged
        /// deleted), stock for all three and an extra barcode for the first. Other tests pick
        /// single statements by index, so reordering it changes them.
        /// </summary>
        static readonly string[] Magazyn = {
            "insert into sklepy (id, nazwa) values(1, 'Sklep Centrum')",
            "insert into bazy (id, nazwa) values(1, 'Baza główna')",
            "insert into magazyn (id, nazwa, pid_sklepu, pid_bazy) values(1, 'Magazyn główny', 1, 1)",
            "insert into grupy (pid, id, grupa, pid_bazy) values(1, 1, 'Spożywcze', 1)",
            "insert into vat (pid, id, vat, symbol, pid_bazy) values(1, 1, 23, 'A', 1)",
            "insert into jm (pid, id, jm, mp, pid_bazy) values(1, 1, 'szt', 0, 1)",
            "insert into produkty (pid, plu, nazwa, ean, cena, cena_zak, mp, nr_wagi, pid_vat, id_vat, pid_grupy, id_grupy, pid_jm, id_jm, pid_bazy, skasowany) values(1, 1, 'Cukier', '5901234123457', 3.49, 2.8, 0, 0, 1, 1, 1, 1, 1, 1, 1, 0)",
            "insert into produkty (pid, plu, nazwa, ean, cena, pid_vat, id_vat, pid_bazy, skasowany) values(2, 2, 'Sól', '', 1.2, 1, 1, 1, 0)",
            "insert into produkty (pid, plu, nazwa, ean, cena, pid_bazy, skasowany) values(3, 3, 'Usunięty', '5900000000003', 1, 1, 1)",
            "insert into magazyn_produkty (id_mag, pid_towaru, ilosc) values(1, 1, 12)",
            "insert into magazyn_produkty (id_mag, pid_towaru, ilosc) values(1, 2, 5)",
            "insert into magazyn_produkty (id_mag, pid_towaru, ilosc) values(1, 3, 1)",
            "insert into wielokody (plu, ean, pid_towaru, pid_bazy) values(1, '2000000000015', 1, 1)" };

        /// <summary>
        /// Program za oknem licencji, z serwerem terminali utworzonym jak w konstruktorze MainForm. Klucze rejestru jak
        /// w start.sh (terminal_pc.sdf w katalogu bazy, serverWiFi.exe w katalogu programu), usuwane na końcu; program
        /// uruchamia zastępnik serwera, który zgłasza w is_active, że jest aktywny, i zatrzymuje go na końcu
        /// </summary>
        class ProgramZSerwerem : IDisposable
        {
            public readonly MainForm mf;

            /// <summary>
            /// Both registry values must exist before MainForm and ServerTerminal are created: dir
            /// points at the test database folder and DirServerWiFi at the folder holding the
            /// program assembly.
            /// </summary>
            public ProgramZSerwerem(Baza baza)
            {
                using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"Software\Telnelix Soft\Telnelix kolektor"))
                {
                    k.SetValue("dir", baza.Katalog);
                    k.SetValue("DirServerWiFi", Path.GetDirectoryName(typeof(MainForm).Assembly.Location));
                }
                using (new Zamykacz(f => f is Licencja))
                    mf = new MainForm();
                // SerTerm is static, so it is replaced here and cleared in Dispose, which keeps
                // each test on its own server.
                MainForm.SerTerm = new ServerTerminal((StatusStrip)mf.Controls.Find("statusStrip1", true)[0]);
                Stopwatch czas = Stopwatch.StartNew();
                // Polls every 100 ms; the assertion fails the test if the server has not reported
                // active within 60 seconds.
                while (MainForm.SerTerm.ST.AktywnyServer() != StatusSerwera.Aktywny)
                {
                    Assert.True(czas.Elapsed.TotalSeconds < 60, "serwer terminali nie zgłosił się jako aktywny");
                    Thread.Sleep(100);
                }
            }

            public ToolStripItem Etykieta(string nazwa)
            {
                return ((StatusStrip)mf.Controls.Find("statusStrip1", true)[0]).Items[nazwa];
            }

            public void Dispose()
            {
                // serwer kończy pracę, gdy zeruje znacznik zatrzymania
                MainForm.SerTerm.StopServer();
                Int32Shared stop = new Int32Shared("st_stop_serv_term");
                // Waits up to 60 seconds for the stop flag to return to 0; on timeout the teardown
                // continues anyway.
                for (Stopwatch czas = Stopwatch.StartNew(); stop.ReadVar() != 0 && czas.Elapsed.TotalSeconds < 60; )
                    Thread.Sleep(100);
                MainForm.SerTerm.ST.AktywnyServer();
                MainForm.SerTerm.ST.Zamknij();
                MainForm.SerTerm = null;
                mf.Dispose();
                // Removes the parent of the key created in the constructor, together with
                // everything below it.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Telnelix Soft");
            }
        }

        /// <summary>
        /// To, co zeskanowano na terminalu, przyjęte przez zastępnik serverWiFi.exe (obok programu)
        /// </summary>
        static void Terminal(Baza baza, params string[] linie)
        {
            // The scan file sits in the database folder and is passed to serverWiFi.exe, run under
            // mono from the program folder; WaitForExit makes sure the process has finished before
            // the test calls Triger.
            string plik = Path.Combine(baza.Katalog, "skan.txt");
            File.WriteAllLines(plik, linie);
            string exe = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "serverWiFi.exe");
            using (Process p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + plik + "\"") { UseShellExecute = false }))
                p.WaitForExit();
        }

        /// <summary>
        /// Pozycje dokumentu magazynowego: "ean nazwa ilość"
        /// </summary>
        static List<string> Pozycje(Form dokument)
        {
            List<string> pozycje = new List<string>();
            // Rows come from the grid's BindingSource as DataRowView; rows whose ean is empty or
            // null are left out.
            foreach (DataRowView w in (BindingSource)((DataGridView)dokument.Controls.Find("dataGridView1", true)[0]).DataSource)
                if (w["ean"].ToString() != "")
                    pozycje.Add(w["ean"] + " " + w["nazwa"] + " " + Convert.ToDecimal(w["ilosc"]));
            return pozycje;
        }

        /// <summary>
        /// Zamykacz, który w oknie serwera terminali wybiera ostatni dokument, a inne okna oddaje obsłudze dalej
        /// (okno modalne otwarte wprost z zegara zatrzymałoby jego kolejne takty, stąd BeginInvoke)
        /// </summary>
        static Zamykacz WyborDokumentu(Func<Form, bool> dalej)
        {
            // Set once the server list has been acted on, so later calls for the same window do
            // not select again.
            bool wybrany = false;
            return new Zamykacz(f =>
            {
                // Forms other than the server window are decided by dalej; the server window
                // itself is never reported for closing.
                if (!(f is ServerWiFi.WiFiServer)) return dalej(f);
                DataGridView lista = (DataGridView)f.Controls[0];
                if (!wybrany && lista.Rows.Count > 0)
                {
                    wybrany = true;
                    // Selects the last row, the newest document, and posts a click on the second
                    // control; this relies on Controls[0] being the grid and Controls[1] the
                    // button.
                    lista.CurrentCell = lista[0, lista.Rows.Count - 1];
                    f.BeginInvoke((Action)((Button)f.Controls[1]).PerformClick);
                }
                return false;
            });
        }

        static Button Przycisk(Control okno, string tekst)
        {
            // Depth-first search returning the first Button with exactly this text, or null when
            // there is none.
            foreach (Control c in okno.Controls)
            {
                Button b = c as Button != null && c.Text == tekst ? (Button)c : Przycisk(c, tekst);
                if (b != null) return b;
            }
            return null;
        }

        [Fact]
        public void MagazynyWyslaneDoSerweraTerminali()
        {
            using (Baza b = new Baza(Magazyn))
            using (ProgramZSerwerem p = new ProgramZSerwerem(b))
            {
                ToolStripItem wyslij = StartTests.Pozycja(p.mf.MainMenuStrip.Items, "toolStripMenuItem3");
                // The send item is enabled according to IsServerTerm and then clicked to push the
                // warehouses to the server.
                wyslij.Enabled = MainForm.SerTerm.IsServerTerm();
                wyslij.PerformClick();

                ServerTerm st = MainForm.SerTerm.ST;
                // The server database is opened directly through ST to check what the program
                // sent.
                Assert.True(st.Otworz(null));
                BazyTow bazy = st.BazyTow();
                Assert.True(bazy.Znajdz(1));
                // The server copy holds names without Polish diacritics ("glowny", and "Sol"
                // below), while pole1 keeps the group name with diacritics.
                Assert.Equal("Magazyn glowny", bazy.nazwa);
                // Two goods, not three: the product flagged deleted is not counted.
                Assert.Equal(2, bazy.ZliczTowary());
                API_ServerTerm.Towar cukier = bazy.ZnajdzTowar("5901234123457");
                Assert.Equal(12, cukier.ilosc);
                Assert.Equal(3.49, cukier.cena);
                Assert.Equal("Spożywcze", st.sql("select pole1 from produkty where ean='5901234123457'"));
                // towar bez kodu EAN idzie pod swoim PLU
                Assert.Equal("Sol", bazy.ZnajdzTowar("2").nazwa);
                // The extra barcode is stored against the product's main EAN.
                Assert.Equal("2000000000015", st.sql("select ean_dod from wielo_kody where ean='5901234123457'"));
            }
        }

        [Fact]
        public void TrzeciTaktZegaraUsuwaBazeMagazynuBezTowarow()
        {
            // Warehouse 1 holds only the deleted product and warehouse 2 holds Cukier with 12;
            // Magazyn[6] and Magazyn[8] are the Cukier and deleted-product inserts.
            using (Baza b = new Baza(StartTests.Sklep[0], StartTests.Sklep[1],
                "insert into magazyn (id, nazwa, pid_sklepu, pid_bazy) values(1, 'Magazyn stary', 1, 1)",
                "insert into magazyn (id, nazwa, pid_sklepu, pid_bazy) values(2, 'Magazyn nowy', 1, 1)",
                Magazyn[6], Magazyn[8],
                "insert into magazyn_produkty (id_mag, pid_towaru, ilosc) values(1, 3, 1), (2, 1, 12)"))
            using (ProgramZSerwerem p = new ProgramZSerwerem(b))
            {
                ServerTerm st = MainForm.SerTerm.ST;
                st.Otworz(null);
                // The server starts with a base for warehouse 1, which has no live goods.
                st.BazyTow().Dodaj(1, "Magazyn stary", RodzajBazyTow.TerminalStacjonarny);
                // ST is closed before the ticks and reopened after them to read their result.
                st.Zamknij();
                // Three Triger calls stand for three timer ticks; afterwards only base 2 remains,
                // holding Cukier at 12, alongside seven types.
                for (int takt = 0; takt < 3; takt++) MainForm.SerTerm.Triger();
                st.Otworz(null);
                BazyTow bazy = st.BazyTow();
                Assert.Equal(1, bazy.ile_baz);
                Assert.Equal(2, bazy.id_bazy);
                Assert.Equal(12, bazy.ZnajdzTowar("5901234123457").ilosc);
                Assert.Equal(7, Convert.ToInt32(st.sql("select count(*) from typy")));
            }
        }

        [Fact]
        public void TowarZapisanyWZakladceBazyZmienionyNaSerwerze()
        {
            using (Baza b = new Baza(Magazyn))
            using (ProgramZSerwerem p = new ProgramZSerwerem(b))
            {
                MainForm.SerTerm.InitArticle(true);
                // TabArticle is hosted in a plain form with its own TabControl, so it can be shown
                // without MainForm's tabs.
                Form okno = new Form();
                TabControl zakladki = new TabControl { Dock = DockStyle.Fill };
                TabArticle towary = new TabArticle(1);
                zakladki.TabPages.Add(towary);
                okno.Controls.Add(zakladki);
                okno.Show();
                bool zapisany = false;
                // On the first Towar form the price is set to 3,99 and Zapisz is posted; later
                // Towar calls return false, and any other form is closed.
                using (new Zamykacz(f =>
                {
                    if (!(f is Towar) || zapisany) return !(f is Towar);
                    zapisany = true;
                    f.Controls.Find("cena", true)[0].Text = "3,99";
                    // BeginInvoke lets the click run from the Towar dialog's own message loop
                    // after the predicate has returned.
                    f.BeginInvoke((Action)Przycisk(f, "Zapisz").PerformClick);
                    return false;
                }))
                    Przycisk(towary, "Edytuj").PerformClick();
                okno.Close();
                // The program database holds 3.99 as a decimal, and the server base shows the same
                // price, so a save made in the tab reaches the server.
                Assert.Equal(3.99m, MainForm.DB.GetValueSQL("select cena from produkty where pid=1"));
                ServerTerm st = MainForm.SerTerm.ST;
                st.Otworz(null);
                BazyTow bazy = st.BazyTow();
                Assert.True(bazy.Znajdz(1));
                Assert.Equal(3.99, bazy.ZnajdzTowar("5901234123457").cena);
            }
        }

        [Fact]
        public void NoweTowaryZTerminalaNaLiscie()
        {
            using (Baza b = new Baza(Magazyn))
            using (ProgramZSerwerem p = new ProgramZSerwerem(b))
            {
                // The terminal line announces a new product with EAN, name and price; after
                // Triger, label t1 is available.
                Terminal(b, "NOWY;1;5900000000001;Pieprz;2.50");
                MainForm.SerTerm.Triger();
                ToolStripItem t1 = p.Etykieta("t1");
                Assert.True(t1.Available);

                List<string> lista = new List<string>(), towar = new List<string>();
                using (Zamykacz z = new Zamykacz(f =>
                {
                    // dg is dereferenced only for the server window, because the is-check comes
                    // first; for other forms the as-cast may give null.
                    DataGridView dg = f.Controls[0] as DataGridView;
                    // Only the first non-empty view of the server list is recorded, after which
                    // row 0 is opened.
                    if (f is ServerWiFi.WiFiServer && lista.Count == 0 && dg.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow w in dg.Rows)
                            lista.Add(w.Cells["ean"].Value + " " + w.Cells["nazwa"].Value);
                        dg.CurrentCell = dg[0, 0];
                        f.BeginInvoke((Action)((Button)f.Controls[1]).PerformClick);
                    }
                    // nowy towar z kodem z terminala: okno zamknięte bez zapisu (na pytanie o zapis: Nie)
                    foreach (Control c in f.Controls)
                        if (c is Button && c.Text == "No") f.BeginInvoke((Action)((Button)c).PerformClick);
                    // Only the first Towar form is read: its ean, name and price fields are
                    // recorded and a Close is posted. This predicate never reports any form for
                    // closing.
                    if (!(f is Towar) || towar.Count > 0) return false;
                    foreach (string pole in new[] { "ean", "nazwa", "cena" })
                        towar.Add(f.Controls.Find(pole, true)[0].Text);
                    f.BeginInvoke((Action)f.Close);
                    return false;
                }))
                    t1.PerformClick();
                Assert.Equal(new[] { "5900000000001 Pieprz" }, lista);
                // The price is compared to 2.5.ToString(), so the expected text follows the
                // current culture, as the form does.
                Assert.Equal(new[] { "5900000000001", "Pieprz", 2.5.ToString() }, towar);
                // niezapisany zostaje na liście nowych towarów serwera
                Assert.True(t1.Available);
            }
        }

        [Fact]
        public void PrzyjecieZTerminalaZapisaneZeStanem()
        {
            using (Baza b = new Baza(Magazyn.Concat(new[] { "insert into kontrahenci (pid, nazwa, nip) values(1, 'Hurtownia Wisla', '5260000002')" }).ToArray()))
            using (ProgramZSerwerem p = new ProgramZSerwerem(b))
            {
                // kontrahenci na serwerze jak po trzecim takcie zegara; terminal podaje NIP dostawcy
                MainForm.SerTerm.SendKontraheAndType();
                // The header line carries type PZ, number PZ/7/T1, a 1 and the supplier NIP that
                // matches the inserted counterparty; the item line carries EAN, quantity 10, price
                // 2,80 and name.
                Terminal(b, "DOK;PZ;PZ/7/T1;1;5260000002", "5901234123457;10;2,80;Cukier");
                MainForm.SerTerm.Triger();
                ToolStripItem t2 = p.Etykieta("t2");
                Assert.True(t2.Available);
                List<string> pozycje = new List<string>();
                // krok tracks the NowePrzychodzace handling: 0 before activation is forced, 1
                // while waiting for positions, 2 once save has been clicked.
                int krok = 0;
                using (Zamykacz z = WyborDokumentu(f =>
                {
                    if (f is NowePrzychodzace && krok == 0)
                    {
                        // Xvfb bez menedżera okien nie zgłasza aktywacji okna, przy której formularz czyta dokument
                        krok++;
                        // OnActivated is protected, so it is invoked by reflection and posted to
                        // run after this call returns.
                        f.BeginInvoke((Action)(() => typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { EventArgs.Empty })));
                    }
                    else if (f is NowePrzychodzace && krok == 1 && Pozycje(f).Count > 0)
                    {
                        krok++;
                        pozycje = Pozycje(f);
                        f.BeginInvoke((Action)((Button)f.Controls.Find("button3", true)[0]).PerformClick);
                    }
                    // Every other form is closed, and Zamkniete must stay empty, so no other
                    // dialog may appear during the import.
                    return !(f is NowePrzychodzace);
                }))
                {
                    t2.PerformClick();
                    Assert.Empty(z.Zamkniete);
                }
                Assert.Equal(new[] { "5901234123457 Cukier 10" }, pozycje);
                // Stock was 12 and the receipt adds 10, giving 22.
                Assert.Equal(22, Convert.ToDouble(MainForm.DB.GetValueSQL("select ilosc from magazyn_produkty where id_mag=1 and pid_towaru=1")));
                Assert.Equal(1, Convert.ToInt32(MainForm.DB.GetValueSQL("select count(*) from produkty_pz where pid_towaru=1")));
                // magazyn, dostawca i suma jak po przycisku "Z terminala"
                Assert.Equal("1|Hurtownia Wisla|5260000002|28,00|PZ/7/T1", OknaProgramu.Wiersze("select pid_mag, k_nazwa, k_nip, suma_wartosci_pz, dok_powiazany from pz"));
                // dokument z terminala usunięty z serwera po zapisie
                MainForm.SerTerm.ST.Otworz(null);
                Assert.Equal(0, Convert.ToInt32(MainForm.SerTerm.ST.sql("select count(*) from dokumenty")));
            }
        }

        [Fact]
        public void FakturaZTerminalaZapisanaIUsunietaZSerwera()
        {
            using (Baza b = new Baza(Magazyn.Concat(new[] { "insert into kontrahenci (pid, nazwa, nip) values(1, 'Hurtownia Pol', '5250000001')" }).ToArray()))
            using (ProgramZSerwerem p = new ProgramZSerwerem(b))
            {
                Terminal(b, "DOK;FV;FV/1/T1;1", "5901234123457;2");
                MainForm.SerTerm.Triger();
                // The invoice window stays open for inspection; other forms are closed.
                using (WyborDokumentu(f => !(f is FakturaVAT)))
                    p.Etykieta("t2").PerformClick();
                // The invoice form is taken from the open forms after the label click returns.
                FakturaVAT fv = (FakturaVAT)new List<Form>(Application.OpenForms.Cast()).Find(f => f is FakturaVAT);
                DataGridView dg = (DataGridView)fv.Controls.Find("dgFaktura", true)[0];
                Assert.Equal("Cukier", dg["nazwa", 0].Value);
                Assert.Equal(2m, Convert.ToDecimal(dg["ilosc", 0].Value));
                // nabywca z listy kontrahentów i zapis
                using (new Okno<Units>(u => Przycisk(u, "Wybierz").PerformClick()))
                    ((Button)fv.Controls.Find("button1", true)[0]).PerformClick();
                ((Button)fv.Controls.Find("button4", true)[0]).PerformClick();
                // Gross 6.98 is 2 × 3.49, the fixture price of the product.
                Assert.Equal(6.98m, Convert.ToDecimal(MainForm.DB.GetValueSQL("select brutto from faktura where k_nazwa='Hurtownia Pol'")));
                MainForm.SerTerm.ST.Otworz(null);
                Assert.Equal(0, Convert.ToInt32(MainForm.SerTerm.ST.sql("select count(*) from dokumenty")));
            }
        }

        [Fact]
        public void SpisZTerminalaPoliczonyIZapisany()
        {
            using (Baza b = new Baza(Magazyn))
            using (ProgramZSerwerem p = new ProgramZSerwerem(b))
            {
                // Two scans of the same EAN, 7 and 1, are expected to merge into one line counting
                // 8.
                Terminal(b, "DOK;INW;INW/1/T1;1", "5901234123457;7", "5901234123457;1");
                MainForm.SerTerm.Triger();
                using (WyborDokumentu(f => !(f is SpisZnatury)))
                    p.Etykieta("t2").PerformClick();
                SpisZnatury spis = (SpisZnatury)new List<Form>(Application.OpenForms.Cast()).Find(f => f is SpisZnatury);
                Assert.Equal(1, spis.idMag);
                DataRowView cukier = ((DataTable)((DataGridView)spis.Controls.Find("dataGridView1", true)[0]).DataSource).DefaultView[0];
                Assert.Equal("Cukier 8", cukier["nazwa"] + " " + cukier["stwierdzono"]);
                ((Button)spis.Controls.Find("buttonZapisz", true)[0]).PerformClick();
                // Saving sets the stock to the counted 8, replacing the earlier 12 rather than
                // adding to it.
                Assert.Equal(8, Convert.ToDouble(MainForm.DB.GetValueSQL("select ilosc from magazyn_produkty where id_mag=1 and pid_towaru=1")));
                MainForm.SerTerm.ST.Otworz(null);
                Assert.Equal(0, Convert.ToInt32(MainForm.SerTerm.ST.sql("select count(*) from dokumenty")));
            }
        }

        [Fact]
        public void KodyZTerminalaNowaBazaEtykiet()
        {
            using (Baza b = new Baza(Magazyn))
            using (ProgramZSerwerem p = new ProgramZSerwerem(b))
            {
                // przed kodami inny dokument: Triger odświeża dokumenty od pierwszego
                Terminal(b, "DOK;PZ;PZ/9/T1;1", "5901234123457;5",
                    "DOK;KODY;KODY/1;1", "5901234123457;1;3,49;Cukier", "5900000000002;1;1,99;Kawa");
                // Triger picks up both documents; the labels document is the last one, which
                // WyborDokumentu selects.
                MainForm.SerTerm.Triger();
                // okno główne pokazane: jego zegar (Triger) biegnie, także gdy okno etykiet jest otwarte
                p.mf.Show();
                // takty counts MainForm timer ticks through a handler added to the private timer1
                // field; przyOknie stores the count when the labels window is first seen.
                int takty = 0, przyOknie = -1;
                ((System.Windows.Forms.Timer)typeof(MainForm).GetField("timer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p.mf)).Tick += delegate { takty++; };
                using (WyborDokumentu(f =>
                {
                    // Forms other than Etykiety are closed.
                    if (!(f is Etykiety)) return true;
                    if (przyOknie < 0) przyOknie = takty;
                    // trzy takty zegara przy otwartym oknie: Triger odświeża dokumenty i zamyka bazę serwera
                    if (takty < przyOknie + 3) return false;
                    ((RadioButton)f.Controls.Find("rbNowa", true)[0]).Checked = true;
                    // A new base named Półka 3 is chosen and OK is posted. Example: if the window
                    // is first seen at tick 4, this runs on a call at tick 7 or later.
                    f.Controls.Find("tbNazwa", true)[0].Text = "Półka 3";
                    f.BeginInvoke((Action)((Button)f.Controls.Find("btOK", true)[0]).PerformClick);
                    return false;
                }))
                    p.Etykieta("t2").PerformClick();
                // The new base is looked up by name and id_kasy; its products repeat the labels
                // document's names, PLUs 1 and 2, prices and EANs.
                object baza = MainForm.DB.GetValueSQL("select id from bazy where nazwa='Półka 3' and id_kasy=-10087");
                Assert.NotNull(baza);
                Assert.Equal(new object[] { "Cukier 1 3,49 5901234123457", "Kawa 2 1,99 5900000000002" },
                    MainForm.DB.GetDTFromDB("select nazwa, plu, cena, ean from produkty where pid_bazy=" + baza + " order by plu").Select()
                        .Select(r => r["nazwa"] + " " + r["plu"] + " " + r["cena"] + " " + r["ean"]).ToArray());
                MainForm.SerTerm.ST.Otworz(null);
                // Only the labels document has been removed from the server; PZ/9/T1 remains.
                Assert.Equal(1, Convert.ToInt32(MainForm.SerTerm.ST.sql("select count(*) from dokumenty")));
                Assert.Equal("PZ/9/T1", MainForm.SerTerm.ST.sql("select nazwa from dokumenty"));
            }
        }

        [Fact]
        public void DokumentZKolektoraZebexNaDokumentMagazynowy()
        {
            // The collector files are placed under the common application-data folder before the
            // program starts; each line is an EAN and a quantity separated by a tab.
            string ekp = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "telnelix_soft", "minimag", "ekp");
            string dokumenty = Path.Combine(ekp, "kolektor", "dokumenty");
            Directory.CreateDirectory(dokumenty);
            File.WriteAllLines(Path.Combine(dokumenty, "PZ1.txt"), new[] { "5901234123457\t3" });
            File.WriteAllLines(Path.Combine(dokumenty, "SPIS2.txt"), new[] { "5901234123457\t9" });
            try
            {
                using (Baza b = new Baza(Magazyn))
                using (ProgramZSerwerem p = new ProgramZSerwerem(b))
                {
                    List<string> pozycje = new List<string>(), pobrane = new List<string>(), zostaly = new List<string>();
                    using (Zamykacz z = new Zamykacz(f =>
                    {
                        // The collector window is driven in stages over repeated calls. It
                        // downloads when its list is empty, opens PZ1 with type index 1 on the
                        // first filled list, and is reported for closing once the goods-receipt
                        // form has been saved and closed.
                        if (f is Zebex)
                        {
                            // okno modalne otwarte wprost z zegara zatrzymałoby jego kolejne takty
                            ((TabControl)f.Controls.Find("tabControl1", true)[0]).SelectedIndex = 1;
                            // Tab 1 is selected before dgDok is read, and the placeholder new row
                            // is skipped.
                            DataGridView dg = (DataGridView)f.Controls.Find("dgDok", true)[0];
                            List<string> lista = new List<string>();
                            foreach (DataGridViewRow w in dg.Rows)
                                if (!w.IsNewRow) lista.Add(w.Cells["nazwa"].Value.ToString());
                            if (pobrane.Count == 0 && lista.Count == 0)
                                f.BeginInvoke((Action)((Button)f.Controls.Find("btPobierz", true)[0]).PerformClick);
                            else if (pobrane.Count == 0)
                            {
                                pobrane.AddRange(lista);
                                dg.CurrentCell = dg.Rows[0].Cells[0];
                                ((ComboBox)f.Controls.Find("cbTypy", true)[0]).SelectedIndex = 1;
                                f.BeginInvoke((Action)((Button)f.Controls.Find("btWykonaj", true)[0]).PerformClick);
                            }
                            // The document counts as saved once positions have been recorded and
                            // no NowePrzychodzace form remains open; the remaining list is then
                            // kept and the window closed.
                            bool zapisany = pozycje.Count > 0 && !new List<Form>(Application.OpenForms.Cast()).Exists(o => o is NowePrzychodzace);
                            if (zapisany) zostaly.AddRange(lista);
                            return zapisany;
                        }
                        if (!(f is NowePrzychodzace)) return true;
                        // Only the first goods-receipt form is read; it is saved through a posted
                        // click on button3.
                        if (pozycje.Count > 0) return false;
                        pozycje.AddRange(Pozycje(f));
                        f.BeginInvoke((Action)((Button)f.Controls.Find("button3", true)[0]).PerformClick);
                        return false;
                    }))
                    {
                        StartTests.Pozycja(p.mf.MainMenuStrip.Items, "zebex9000ToolStripMenuItem").PerformClick();
                        Assert.Equal(new[] { "Zebex" }, z.Zamkniete);
                    }
                    Assert.Equal(new[] { "PZ1", "SPIS2" }, pobrane);
                    Assert.Equal(new[] { "5901234123457 Cukier 3" }, pozycje);
                    // Stock of 12 plus the 3 from PZ1 gives 15.
                    Assert.Equal(15, Convert.ToDouble(MainForm.DB.GetValueSQL("select ilosc from magazyn_produkty where id_mag=1 and pid_towaru=1")));
                    // dokument zapisany zostaje usunięty z pobranych z kolektora i z listy
                    Assert.Equal(new[] { "SPIS2.txt" }, Directory.GetFiles(Path.Combine(ekp, "dokumenty")).Select(Path.GetFileName));
                    Assert.Equal(new[] { "SPIS2" }, zostaly);
                }
            }
            finally
            {
                // Deletes the folder two levels above ekp, the whole tree created for this test,
                // even when an assertion has failed.
                Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(ekp)), true);
            }
        }
    }
}
