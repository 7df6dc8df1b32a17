/*
 * Drives the main form through its menus, tree and tabs, each test against a fresh test database
 * from Baza. Odpowiedzi answers each modal window in the order it opens and records its title.
 * Start opens a MainForm with the licence window closed. Each test then clicks a menu item or
 * raises a tree event, lets the queued answers fill in and confirm the windows, and checks the
 * form's fields, its tabs, files on disk or the log of a local licence stub. The Collection
 * attribute puts these tests in xUnit's "MainForm" collection, so they never run in parallel with
 * each other.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static MiniMag.Tests.Odpowiedzi;

namespace MiniMag.Tests
{
    /// <summary>
    /// Okno główne: Preferencje, okno licencji, kopia przy zamykaniu, drzewo i zakładki
    /// </summary>
    [Collection("MainForm")]
    public class OknoGlowneTests
    {
        /// <summary>
        /// Saves preferences through the Preferencje window and checks them on the form that saved
        /// them and again on a newly started MainForm, so the values must come back from storage
        /// rather than from that instance.
        /// </summary>
        [Fact]
        public void PreferencjeZapisaneCzytaMainFormTakzePoRestarcie()
        {
            using (Baza b = new Baza(StartTests.Sklep))
            {
                MainForm mf = Start();
                string kopie = Path.Combine(b.Katalog, "kopie");
                // The single queued answer sets every field and clicks btZapisz. Index 2 of the
                // port list is expected to read back as COM3, and invoice type index 1 as
                // m_faktura_typ 2.
                using (Odpowiedzi o = new Odpowiedzi(f =>
                    {
                        ((CheckedListBox)Pole(f, "clbPorty")).SetItemChecked(2, true);
                        ((CheckedListBox)Pole(f, "clbBity")).SetItemChecked(2, true);
                        ((NumericUpDown)Pole(f, "nudMarza")).Value = 12.5m;
                        ((CheckBox)Pole(f, "cbMarzaOdsta")).Checked = true;
                        Pole(f, "tbWzorzec").Text = "(pr)/(nr)/(r)";
                        Pole(f, "tbKatalog").Text = kopie;
                        ((ComboBox)Pole(f, "cbFakTyp")).SelectedIndex = 1;
                        Pole(f, "tb_prefix").Text = "FV";
                        Pole(f, "tb_haslo").Text = "tajne";
                        Klik(f, "btZapisz");
                    }))
                {
                    Menu(mf, "opcjeAutodetekcjiToolStripMenuItem");
                    // Only the Preferencje window may open; any other window on saving would add a
                    // second title here.
                    Assert.Equal(new[] { "Preferencje" }, o.Okna);
                }
                // The first pass checks the saving instance and the second checks the fresh one
                // started at the end of the first; the instance started at the end of the second
                // pass is disposed after the loop.
                for (int restart = 0; restart < 2; restart++)
                {
                    Assert.Equal(new[] { "COM3" }, mf.m_comList);
                    Assert.Equal(1, mf.m_bit13);
                    Assert.Equal(kopie, mf.m_back_path);
                    Assert.Equal(2, mf.m_faktura_typ);
                    Assert.Equal("FV", mf.m_prefix);
                    // The answer never sets the correction prefix, so it is expected to keep FKOR
                    // after saving.
                    Assert.Equal("FKOR", mf.m_Korekta_prefix);
                    Assert.Equal("tajne", mf.m_haslo);
                    Assert.Equal(12.5m, Preferencje.Options.wart_marzy);
                    Assert.True(Preferencje.Options.marza_odsta);
                    Assert.Equal("(pr)/(nr)/(r)", Preferencje.Options.WzorzecFaktur);
                    Assert.True(Preferencje.GetBit("bit13"));
                    mf.Dispose();
                    mf = Start();
                }
                mf.Dispose();
            }
        }

        /// <summary>
        /// Tries the program's online licence request twice against a local Python stub, first with
        /// an empty NIP and then with NIP 1234567890 that the stub answers with status 200; neither
        /// attempt may put a key into the form or into Preferencje.Licencja.
        /// </summary>
        [Fact]
        public void LicencjaOnlineBezNIPuIOdmowaSerweraNieDajaKlucza()
        {
            // Binding to port 0 lets the system pick a free port; the listener is stopped at once
            // so the stub can bind that port itself.
            TcpListener wolny = new TcpListener(IPAddress.Loopback, 0);
            wolny.Start();
            int port = ((IPEndPoint)wolny.LocalEndpoint).Port;
            wolny.Stop();
            // Five levels above the test assembly's folder; the stub script path below is relative
            // to it.
            string repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Baza).Assembly.Location), "../../../../.."));
            string ini = Path.Combine(Application.StartupPath, "serwerLicencji.ini");
            // The ini beside the program points it at the stub's address; the finally block
            // deletes it so later tests don't use it.
            File.WriteAllText(ini, "http://127.0.0.1:" + port + "\n");
            // -u keeps the stub's output unbuffered; its request log goes to standard error and is
            // read after the test.
            ProcessStartInfo psi = new ProcessStartInfo("python3", "-u stubs/LicencjaSerwer/serwer_licencji.py " + port)
            { WorkingDirectory = repo, UseShellExecute = false, RedirectStandardError = true };
            using (Process serwer = Process.Start(psi))
            using (new Baza(StartTests.Sklep))
            {
                // The wait allows up to 200 connection attempts 50 ms apart, about 10 s in all. If
                // none succeeds, the loop just ends without failing and the asserts below report
                // the problem.
                try
                {
                    // serwer przyjmuje połączenia, gdy pisze pierwszy wiersz dziennika; tu czekamy na gniazdo
                    for (int i = 0; i < 200; i++)
                        try { new TcpClient("127.0.0.1", port).Close(); break; }
                        catch (SocketException) { System.Threading.Thread.Sleep(50); }
                    string log = null;
                    MainForm mf = Start();
                    TextBox ak = null, nip = null;
                    using (Odpowiedzi o = new Odpowiedzi(f =>
                        {
                            // Kept outside the answer so the boxes can still be checked after the
                            // licence form is closed.
                            ak = (TextBox)Pole(f, "tbAK");
                            nip = (TextBox)Pole(f, "tbNIP");
                            nip.Text = "";
                            // Each online attempt shows an untitled message. The answer queue is
                            // already empty by then, so Odpowiedzi closes both messages, which
                            // gives the titles Licencja, empty, empty asserted below.
                            Klik(f, "btOnline");
                            nip.Text = "1234567890";
                            Klik(f, "btOnline");
                            f.Close();
                        }))
                    {
                        Menu(mf, "rejestracjaToolStripMenuItem");
                        Assert.Equal(new[] { "Licencja", "", "" }, o.Okna);
                    }
                    // Killing the stub ends its standard error stream, so ReadToEnd returns the
                    // whole log instead of blocking.
                    serwer.Kill();
                    log = serwer.StandardError.ReadToEnd();
                    // The NIP request reached the stub and got status 200, yet the key box stays
                    // empty, the NIP box stays editable and no key is saved.
                    Assert.Contains("GET /licencje/DajLicencje/1/1234567890/ HTTP/1.1\" 200", log);
                    Assert.Equal("", ak.Text);
                    Assert.True(nip.Enabled);
                    Assert.True(string.IsNullOrEmpty(Preferencje.Licencja.ak));
                    mf.Dispose();
                }
                finally
                {
                    // Runs even when an assert fails, so the stub is stopped and the ini removed
                    // in either case.
                    if (!serwer.HasExited) serwer.Kill();
                    File.Delete(ini);
                }
            }
        }

        /// <summary>
        /// Closing through the menu answers three windows. The backup window gets the kopie
        /// directory and a btKopia click, the next miniMAG window gets Tak, and the last one is
        /// closed by default. Exactly one *_bak.sdf file must then be in that directory.
        /// </summary>
        [Fact]
        public void ZamykanieProgramuRobiKopieWKatalogu()
        {
            using (Baza b = new Baza(StartTests.Sklep))
            {
                MainForm mf = Start();
                IntPtr uchwyt = mf.Handle;
                string katalog = Path.Combine(b.Katalog, "kopie");
                using (Odpowiedzi o = new Odpowiedzi(f =>
                    {
                        Pole(f, "tbKatalog").Text = katalog;
                        Klik(f, "btKopia");
                    }, Tak))
                {
                    Menu(mf, "zakończToolStripMenuItem");
                    Assert.Equal(new[] { "Kopia bezpieczeństwa bazy danych", "miniMAG", "miniMAG" }, o.Okna);
                }
                Assert.Single(Directory.GetFiles(katalog, "*_bak.sdf"));
            }
        }

        /// <summary>
        /// Depth-first pre-order search: each node is tested before its children, the first node
        /// whose text matches is returned, and null means no node matches.
        /// </summary>
        static TreeNode Wezel(TreeNodeCollection wezly, string tekst)
        {
            foreach (TreeNode w in wezly)
            {
                TreeNode t = w.Text == tekst ? w : Wezel(w.Nodes, tekst);
                if (t != null) return t;
            }
            return null;
        }

        /// <summary>
        /// Double-clicks six tree nodes twice each. Six new tabs rather than twelve show that a
        /// second double-click reuses the open tab. The tab menu's close item then removes one tab,
        /// and the tree's expand-all and collapse items toggle the parent of Kasa 1.
        /// </summary>
        [Fact]
        public void DwuklikWDrzewieOtwieraZakladkeRazAMenuZakladkiJaZamyka()
        {
            // kasa z danymi, które zapisuje autodetekcja (zakładka kasy je pokazuje)
            using (new Baza(StartTests.Sklep[0], StartTests.Sklep[1], "insert into kasy (nazwa, model, opis, nr_fiskalny, nr_kasy, gen, "
                + "max_towarow, max_grupy, max_litery, max_poz_wielokod, max_cyfr_wielokod, prima, czy_ean, liczniki, wolne_rek_fiskalne, pid_sklepu, pid_bazy, "
                + "aktywna, inicjalizacja, data_ost_aktual, data_ost_rej_sprz) values('Kasa 1', 'Mini', 'kasa', 'ABC12345678', 1, 'I', "
                + "1000, 16, 18, 0, 0, 0, 1, 0, 100, 1, 1, 1, 0, '2024-03-01 10:00:00', '2024-03-01 10:00:00')"))
            {
                MainForm mf = Start();
                TreeView tv = (TreeView)Pole(mf, "treeView1");
                TabControl zakladki = (TabControl)Pole(mf, "tabControl1");
                // OnMouseDoubleClick is protected, so it is called by reflection to raise the
                // tree's MouseDoubleClick with a left-button, two-click event.
                MethodInfo dwuklik = typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
                int przed = zakladki.TabPages.Count;
                // No queued answers: any window that opened would be closed and recorded, and the
                // assert after the loop requires that none did.
                using (Odpowiedzi o = new Odpowiedzi())
                {
                    foreach (string tekst in new[] { "Sklepy", "Bazy towarowe", "Baza główna", "Kasa 1", "Utarg dzienny", "Sprzedaż" })
                    {
                        tv.SelectedNode = Wezel(tv.Nodes, tekst);
                        for (int i = 0; i < 2; i++)
                            dwuklik.Invoke(tv, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
                        // The node's tab, new or reused, must be the selected one; Trim allows for
                        // padding around tab titles.
                        Assert.Equal(tekst, zakladki.SelectedTab.Text.Trim());
                        // baza bez towarów pasuje do kasy
                        if (tekst == "Kasa 1")
                            Assert.Equal(new[] { "Baza główna" }, ((System.Collections.ArrayList)((ComboBox)zakladki.SelectedTab.Controls.Find("comboBazy", true)[0]).DataSource).Cast<AddValue>().Select(b => b.Display));
                    }
                    // raport RapSales liczy się bez żadnego okna
                    Assert.Empty(o.Okna);
                }
                // Six nodes opened twice each add only six tabs.
                Assert.Equal(przed + 6, zakladki.TabPages.Count);
                // Closes the selected tab, leaving five of the six added tabs.
                StartTests.Pozycja(zakladki.ContextMenuStrip.Items, "zamknijZakładkęToolStripMenuItem").PerformClick();
                Assert.Equal(przed + 5, zakladki.TabPages.Count);
                StartTests.Pozycja(tv.ContextMenuStrip.Items, "rozwińWszystkoToolStripMenuItem").PerformClick();
                Assert.True(Wezel(tv.Nodes, "Kasa 1").Parent.IsExpanded);
                StartTests.Pozycja(tv.ContextMenuStrip.Items, "zwińToolStripMenuItem").PerformClick();
                Assert.False(Wezel(tv.Nodes, "Kasa 1").Parent.IsExpanded);
                mf.Dispose();
            }
        }
    }
}
