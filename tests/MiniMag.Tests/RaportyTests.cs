/*
 * Fills the test database with a small fixed sale and opens the sales reports through the main
 * menu, the tree's context menus and report tabs built directly. It checks grid cells, summary
 * boxes, exported files and report text against totals worked out from those rows. Sprzedaz and
 * Wiersz produce the SQL, and Okna answers message boxes and Mono file dialogs. Menu, or Wezel
 * with Kontekst, reaches a report, and Siatka and Komorka read its grid. Each test builds its own
 * MainForm inside a Baza and a Zamykacz and disposes it at the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MiniMag.Tests
{
    /// <summary>
    /// Raporty sprzedaży z menu Raporty i drzewa (TabRC, TabRap, TabChart) na sprzedaży wstawionej do bazy
    /// </summary>
    [Collection("MainForm")]
    public class RaportyTests
    {
        /// <summary>
        /// Today's date in SQL date form; Wiersz uses it as the default day, so the base sale falls
        /// into today's daily and monthly reports.
        /// </summary>
        static readonly string dzis = DateTime.Today.ToString("yyyy-MM-dd");

        // dwa sklepy z kasą i własną bazą; trzy towary (Masło bez sprzedaży), cztery paragony dzisiaj:
        // Kasa 1: 11 zł i 4 zł, Kasa 2: 12 zł i zwrot 3 zł
        internal static string[] Sprzedaz()
        {
            // Net value 8+3+4+12−3 = 24 over four receipts, an average basket of 6; Kasa 1 sums to
            // 15 and Kasa 2 to 9. The return keeps quantity 1 positive and only its value
            // negative, so quantity sums include it (Mleko 6) while value sums subtract it (Mleko
            // 12).
            return new[] {
                "insert into sklepy (id, nazwa) values(1, 'Sklep Centrum')",
                "insert into sklepy (id, nazwa) values(2, 'Sklep Osiedle')",
                "insert into bazy (id, nazwa) values(1, 'Baza główna')",
                "insert into bazy (id, nazwa) values(2, 'Baza osiedle')",
                "insert into grupy (id, grupa, pid_bazy) values(1, 'Pieczywo', 1)",
                "insert into grupy (id, grupa, pid_bazy) values(2, 'Nabiał', 1)",
                "insert into kasy (nazwa, pid_sklepu, pid_bazy, aktywna, inicjalizacja) values('Kasa 1', 1, 1, 1, 0)",
                "insert into kasy (nazwa, pid_sklepu, pid_bazy, aktywna, inicjalizacja) values('Kasa 2', 2, 2, 1, 0)",
                "insert into produkty (plu, nazwa, ean, cena, cena_zak, pid_grupy, pid_bazy, skasowany) values(1, 'Chleb', '5900000000011', 4, 3, 1, 1, 0)",
                "insert into produkty (plu, nazwa, ean, cena, cena_zak, pid_grupy, pid_bazy, skasowany) values(2, 'Mleko', '5900000000028', 3, 2, 2, 1, 0)",
                "insert into produkty (plu, nazwa, ean, cena, cena_zak, pid_grupy, pid_bazy, skasowany) values(3, 'Masło', '5900000000035', 7, 5, 2, 1, 0)",
                Wiersz(1, 1, 1, 1, 2, 8, "08:00", 0), Wiersz(1, 1, 2, 2, 1, 3, "08:00", 0),
                Wiersz(1, 2, 1, 1, 1, 4, "09:00", 0),
                Wiersz(2, 1, 1, 2, 4, 12, "10:00", 0), Wiersz(2, 2, 1, 2, 1, 3, "11:00", 1) };
        }

        /// <summary>
        /// Builds one sale INSERT: nr_raportu is always 1, the product number fills both plu and
        /// pid_towaru, a return stores its value negated, and the time gets seconds appended.
        /// Wiersz(2, 2, 1, 2, 1, 3, "11:00", 1) gives receipt 2, value -3, till 2 and product 2 at
        /// today 11:00:00.
        /// </summary>
        static string Wiersz(int kasa, int paragon, int lp, int towar, int ilosc, int wartosc, string godzina, int zwrot, string dzien = null)
        {
            return "insert into sprzedaz (nr_raportu, nr_paragonu, lp, zwrot, plu, ilosc, wartosc, data, pid_kasy, pid_towaru) values(1, "
                + paragon + ", " + lp + ", " + zwrot + ", " + towar + ", " + ilosc + ", " + (zwrot == 1 ? -wartosc : wartosc) + ", '"
                + (dzien ?? dzis) + " " + godzina + ":00', " + kasa + ", " + towar + ")";
        }

        // komunikaty i okna zapisu; zakładki raportów to okna osadzone (TopLevel = false), ich nie zamyka
        internal static Zamykacz Okna(string plik = null, int typ = 1)
        {
            // okno zapisu pod Mono zaczyna od Pulpitu, którego w pustym katalogu domowym testów nie ma
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            // A true result has Zamykacz close the window; false leaves it open, either for the
            // test or for the handling below.
            return new Zamykacz(f =>
            {
                // Embedded report tabs and the main form stay open.
                if (!f.TopLevel || f is MainForm) return false;
                // Any other top-level window that is not the Mono file dialog, such as a message
                // box, is closed.
                if (f.GetType().Name != "DialogForm") return true;
                // Only controls of exactly ComboBox type are examined; the one whose first item
                // contains a file pattern is the type list, and the other is the file name box.
                ComboBox nazwa = null, rodzaj = null;
                foreach (Control c in f.Controls)
                    if (c.GetType() == typeof(ComboBox))
                        // rodzaje plików "Opis (*.roz)"; nazwa pliku może mieć listę ostatnich plików
                        if (((ComboBox)c).Items.Count > 0 && ((ComboBox)c).Items[0].ToString().Contains("*.")) rodzaj = (ComboBox)c; else nazwa = (ComboBox)c;
                // typ is 1-based: the default 1 picks the first file type, and the export tests
                // pass 2 with a .txt name and 3 with an .xls name.
                rodzaj.SelectedIndex = typ - 1;
                nazwa.Text = plik;
                Odpowiedzi.KatalogWczytany(f);
                // The accept click is posted with BeginInvoke, so it runs on the dialog's thread
                // after this predicate returns; returning false keeps Zamykacz from also closing
                // the dialog.
                f.BeginInvoke((MethodInvoker)((Button)f.AcceptButton).PerformClick);
                return false;
            });
        }

        /// <summary>
        /// Clicks a main-menu item and returns tabControl1's selected tab afterwards; callers cast
        /// it to the report type they expect.
        /// </summary>
        static TabPage Menu(MainForm mf, string pozycja)
        {
            StartTests.Pozycja(mf.MainMenuStrip.Items, pozycja).PerformClick();
            return ((TabControl)mf.Controls.Find("tabControl1", true)[0]).SelectedTab;
        }

        // węzeł drzewa: pierwszy tekst najbliżej korzenia, następne wśród dzieci poprzedniego
        internal static TreeNode Wezel(MainForm mf, string pierwszy, params string[] dalej)
        {
            // Breadth-first over the whole tree: nodes leave the queue in order and the children
            // of each non-matching node are queued, so the match nearest the root wins. With no
            // match, Dequeue on the empty queue throws InvalidOperationException.
            Queue<TreeNode> kolejka = new Queue<TreeNode>();
            foreach (TreeNode k in ((TreeView)mf.Controls.Find("treeView1", true)[0]).Nodes) kolejka.Enqueue(k);
            TreeNode w = kolejka.Dequeue();
            for (; w.Text != pierwszy; w = kolejka.Dequeue())
                foreach (TreeNode d in w.Nodes) kolejka.Enqueue(d);
            // Each further text is searched only among the current node's direct children; when a
            // text has no match, w stays where it was and the next text is searched from there.
            foreach (string t in dalej)
                foreach (TreeNode d in w.Nodes)
                    if (d.Text == t) { w = d; break; }
            return w;
        }

        /// <summary>
        /// Selects the node before its menu item is clicked and returns the item by name from the
        /// node's ContextMenuStrip; a name that isn't there returns null.
        /// </summary>
        internal static ToolStripItem Kontekst(TreeNode w, string pozycja)
        {
            w.TreeView.SelectedNode = w;
            return w.ContextMenuStrip.Items[pozycja];
        }

        // siatka z uchwytem jak w pokazanym oknie: wiersze z BindingSource powstają pod Mono dopiero wtedy
        internal static DataGridView Siatka(Control c)
        {
            DataGridView dg = (DataGridView)c.Controls.Find("dataGridView1", true)[0];
            // Reading Handle creates it when missing; the assert both forces that creation and
            // checks the handle is non-zero.
            Assert.NotEqual(IntPtr.Zero, dg.Handle);
            return dg;
        }

        /// <summary>
        /// Returns the kolumna cell of the first row whose nazwa cell equals towar, compared with
        /// object.Equals so null cells don't throw. With no such row it returns the string "brak",
        /// which fails the numeric asserts with a readable value.
        /// </summary>
        static object Komorka(DataGridView dg, string kolumna, string nazwa, string towar)
        {
            foreach (DataGridViewRow r in dg.Rows)
                if (Equals(r.Cells[nazwa].Value, towar)) return r.Cells[kolumna].Value;
            return "brak";
        }

        /// <summary>
        /// Expected values come from the base sale: revenue 24 by day and by month, average basket
        /// 24 / 4 receipts = 6, and 4 buyers, one per receipt.
        /// </summary>
        [Theory]
        [InlineData("utargDziennyToolStripMenuItem", "utarg", 24)]
        [InlineData("utargMiesęcznyToolStripMenuItem", "utarg", 24)]
        [InlineData("średniKoszykToolStripMenuItem", "d_koszyk", 6)]
        [InlineData("średniKoszykMiesięcznyToolStripMenuItem", "m_koszyk", 6)]
        [InlineData("dziennaIlośćKupujacychToolStripMenuItem", "ilosc_kup", 4)]
        [InlineData("miesięcznaIlośćKupujacychToolStripMenuItem", "ilosc_kup", 4)]
        public void RaportZMenuLiczySprzedazDnia(string pozycja, string kolumna, int wynik)
        {
            using (new Baza(Sprzedaz()))
            using (Okna())
            {
                MainForm mf = new MainForm();
                TabRC rc = (TabRC)Menu(mf, pozycja);
                DataGridView dg = Siatka(rc);
                // Every sale is dated today, so the report has a single row and its month column
                // is the current month.
                Assert.Equal(1, dg.Rows.Count);
                Assert.Equal(wynik, Convert.ToDecimal(dg.Rows[0].Cells[kolumna].Value));
                Assert.Equal(DateTime.Today.Month, Convert.ToInt32(dg.Rows[0].Cells["miesiac"].Value));
                // The summary box is parsed and reformatted with 0.## so that a value like 24,00
                // compares equal to "24".
                Assert.Equal(wynik.ToString(), decimal.Parse(rc.Controls.Find("myTextBox2", true)[0].Text).ToString("0.##"));
                mf.Dispose();
            }
        }

        /// <summary>
        /// Bestsellers leave out the unsold Masło and count sales without the return: Mleko 3+12 =
        /// 15 for 1+4 = 5 pieces, Chleb 8+4 = 12. The slow-moving list holds all three products,
        /// with Masło's value null since it has no sales.
        /// </summary>
        [Fact]
        public void BestselleryITowaryNiechodliwe()
        {
            using (new Baza(Sprzedaz()))
            using (Okna())
            {
                MainForm mf = new MainForm();
                DataGridView dg = Siatka(Menu(mf, "bestselleryToolStripMenuItem"));
                Assert.Equal(2, dg.Rows.Count);
                Assert.Equal(15m, Komorka(dg, "wartosc", "nazwa", "Mleko"));
                Assert.Equal(12m, Komorka(dg, "wartosc", "nazwa", "Chleb"));
                Assert.Equal(5m, Komorka(dg, "ilosc", "nazwa", "Mleko"));
                dg = Siatka(Menu(mf, "towaryNiechodliweToolStripMenuItem"));
                Assert.Equal(3, dg.Rows.Count);
                Assert.Equal(DBNull.Value, Komorka(dg, "wartosc", "nazwa", "Masło"));
                mf.Dispose();
            }
        }

        [Fact]
        public void DataKoncowaWKulturzeEnUsNieLamieZapytania()
        {
            using (new Baza(Sprzedaz()))
            using (Zamykacz z = Okna())
            {
                MainForm mf = new MainForm();
                TabRC rc = (TabRC)Menu(mf, "utargMiesęcznyToolStripMenuItem");
                // The culture changes only after the tab has opened, so only the reload below runs
                // under en-US; an end date in January of next year still covers today, giving 24
                // again.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                ((DateTimePicker)rc.Controls.Find("R2xsprzedazxdata", true)[0]).Value = new DateTime(DateTime.Today.Year + 1, 1, 5);
                // Reloads the report by calling its load handler directly with null arguments.
                rc.tr.RapSales_Load(null, null);
                Assert.Equal(24m, Convert.ToDecimal(Siatka(rc).Rows[0].Cells["utarg"].Value));
                mf.Dispose();
            }
        }
        [Fact]
        public void FiltrZDrzewaIEksportRaportuZMenuKontekstowego()
        {
            // A unique temporary path that the export below writes to.
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (new Baza(Sprzedaz()))
            using (Okna(pdf))
            {
                MainForm mf = new MainForm();
                // Kasa 2 alone: 12 − 3 = 9.
                Kontekst(Wezel(mf, "Kasa 2", "Raporty", "Utarg dzienny"), "pokażToolStripMenuItem").PerformClick();
                TabRC rc = (TabRC)((TabControl)mf.Controls.Find("tabControl1", true)[0]).SelectedTab;
                Assert.Equal(9m, Convert.ToDecimal(Siatka(rc).Rows[0].Cells["utarg"].Value));
                // The shop node reuses the same tab, checked with Assert.Same through
                // FindAndRetTab, and narrows it to Kasa 1's sales: 8+3+4 = 15.
                TreeNode sklep = Wezel(mf, "Sklep Centrum", "Raporty", "Utarg dzienny");
                Kontekst(sklep, "pokażToolStripMenuItem").PerformClick();
                Assert.Same(rc, mf.FindAndRetTab((MainForm.nodeID)sklep.Tag));
                Assert.Equal(15m, Convert.ToDecimal(Siatka(rc).Rows[0].Cells["utarg"].Value));
                Kontekst(sklep, "drukujToolStripMenuItem").PerformClick(); // bez drukarki nic nie drukuje
                // The export item's save dialog is answered by Okna with the pdf path and file
                // type 1; the file is read back as text and deleted before the asserts.
                Kontekst(sklep, "eksportXlsToolStripMenuItem").PerformClick();
                string tekst = File.ReadAllText(pdf);
                File.Delete(pdf);
                Assert.Contains("(rap_name=Utarg dzienny)", tekst);
                // Expects a row with today's day and month and the value 15,00 in the exported
                // text.
                Assert.Contains("(" + DateTime.Today.Day + "   " + DateTime.Today.Month + "   15,00   ", tekst);
                TabControl zakladki = (TabControl)rc.tc.Parent;
                Assert.NotEqual(IntPtr.Zero, zakladki.Handle); // jak w pokazanym oknie: wybór zakładki ją pokazuje
                // Selecting the chart page fills it with one Chart titled after the report.
                zakladki.SelectedTab = rc.tc;
                Assert.Equal("Utarg dzienny", Assert.IsType<Chart>(Assert.Single(rc.tc.Controls)).Text);
                mf.Dispose();
            }
        }
        // kliknięcie przycisku jak myszą (PerformClick działa tylko w pokazanym oknie)
        static void Klik(Control przycisk)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(przycisk, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Returns the text of the first control with that name anywhere below c; a missing name
        /// throws IndexOutOfRangeException from [0].
        /// </summary>
        static string Pole(Control c, string nazwa)
        {
            return c.Controls.Find(nazwa, true)[0].Text;
        }

        [Fact]
        public void SprzedazParagonowaSumyIFiltrKas()
        {
            using (new Baza(Sprzedaz()))
            using (Okna())
            {
                MainForm mf = new MainForm();
                TabSales ts = (TabSales)Menu(mf, "przegladToolStripMenuItem");
                // Five sale rows. The boxes split sales from returns: 8+3+4+12 = 27,00 in value
                // and 2+1+1+4 = 8 pieces, then 1 returned piece worth -3,00.
                Assert.Equal(5, Siatka(ts).Rows.Count);
                Assert.Equal(new[] { "27,00", "8,000", "1,000", "-3,00" }, new[] { Pole(ts, "textBox3"), Pole(ts, "textBox4"), Pole(ts, "textBox5"), Pole(ts, "textBox6") });
                PresentationControls.CheckBoxComboBox kasy = (PresentationControls.CheckBoxComboBox)ts.Controls.Find("checkComboKasy", true)[0];
                ((PresentationControls.ListSelectionWrapper<System.Data.DataRow>)kasy.DataSource)[1].Selected = false;
                Klik(ts.Controls.Find("buttonFiltrSklep", true)[0]);
                Assert.Equal(3, Siatka(ts).Rows.Count);
                Assert.Equal("15,00", Pole(ts, "textBox3"));
                // filtr tekstowy: pozycja "Nazwa towaru" listy filtrów to nagłówek kolumny nazwy
                ComboBox filtr = (ComboBox)ts.Controls.Find("comboFiltr", true)[0];
                filtr.SelectedIndex = filtr.FindStringExact("Nazwa towaru");
                // The name filter Mle keeps the single Mleko row left after the till filter.
                ts.Controls.Find("textBox2", true)[0].Text = "Mle";
                Klik(ts.Controls.Find("buttonFiltr", true)[0]);
                Assert.Equal(1, Siatka(ts).Rows.Count);
                mf.Dispose();
            }
        }

        [Theory]
        [InlineData(2)]
        [InlineData(3)]
        public void SprzedazParagonowaEksportTxtIXls(int typ)
        {
            // typ 2 exports text and typ 3 the .xls form; both are read back as tab-separated
            // lines in code page 1250.
            string plik = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + (typ == 2 ? ".txt" : ".xls"));
            using (new Baza(Sprzedaz()))
            using (Okna(plik, typ))
            {
                MainForm mf = new MainForm();
                TabSales ts = (TabSales)Menu(mf, "przegladToolStripMenuItem");
                Kontekst(Wezel(mf, "Raporty", "Sprzedaż"), "eksportXlsToolStripMenuItem").PerformClick();
                string[] linie = File.ReadAllLines(plik, Encoding.GetEncoding(1250));
                File.Delete(plik);
                // A header line plus the five sale rows.
                Assert.Equal(6, linie.Length);
                Assert.Equal("Data sprzedaży\tNr\tNr kasy\tNr raportu\tNr paragonu\tLp\tPLU\tNazwa grupy\tKod kreskowy\tNazwa towaru\tCena zakupu\tStawka\tNIP\tIlość\tUtarg [zł]", linie[0]);
                // The fourth data row is Kasa 2's first receipt: PLU 2 Mleko at purchase price
                // 2,00, 4 pieces for 12,00, with empty rate and NIP fields.
                Assert.EndsWith("\t1\t1\t1\t2\tNabiał\t5900000000028\tMleko\t2,00\t\t\t4,000\t12,00", linie[4]);
                mf.Dispose();
            }
        }
        /// <summary>
        /// Last year's alcohol sale is Piwo 10 for 35 at Kasa 1 and 2 for 7 at Kasa 2, Wino 1 for
        /// 25 and Wódka 2 for 60, plus one Wódka for 30 today. The expected totals 42, 25 and 60
        /// for last year show that both tills count and today's 30 is left out.
        /// </summary>
        [Fact]
        public void RaportAlkoholowySumujeRokWedlugGrup()
        {
            string zeszly = (DateTime.Today.Year - 1) + "-06-15";
            List<string> dane = new List<string>(Sprzedaz()) {
                "insert into grupy (id, grupa, pid_bazy) values(3, 'Piwo', 1)",
                "insert into grupy (id, grupa, pid_bazy) values(4, 'Wino', 1)",
                "insert into grupy (id, grupa, pid_bazy) values(5, 'Wódki', 1)",
                "insert into produkty (plu, nazwa, cena, pid_grupy, pid_bazy, skasowany) values(4, 'Piwo jasne', 3.5, 3, 1, 0)",
                "insert into produkty (plu, nazwa, cena, pid_grupy, pid_bazy, skasowany) values(5, 'Wino czerwone', 25, 4, 1, 0)",
                "insert into produkty (plu, nazwa, cena, pid_grupy, pid_bazy, skasowany) values(6, 'Wódka czysta', 30, 5, 1, 0)",
                Wiersz(1, 3, 1, 4, 10, 35, "12:00", 0, zeszly), Wiersz(2, 3, 1, 4, 2, 7, "12:00", 0, zeszly),
                Wiersz(1, 4, 1, 5, 1, 25, "13:00", 0, zeszly), Wiersz(1, 4, 2, 6, 2, 60, "13:00", 0, zeszly),
                Wiersz(1, 5, 1, 6, 1, 30, "14:00", 0) };
            string[] grupa = { "Piwo (Baza główna)", "Wino (Baza główna)", "Wódki (Baza główna)" };
            string raport = null;
            using (new Baza(dane.ToArray()))
            using (new Zamykacz(f =>
            {
                // The null check makes the filling run only for the first Alkohol window the
                // predicate sees.
                if (f is Alkohol && raport == null)
                {
                    string[] rodzaje = { "p_slabe", "p_srednie", "p_mocne" };
                    // Each of the three strength lists ends with exactly one ticked group, Piwo,
                    // Wino and Wódki in that order; every other item is unticked.
                    for (int i = 0; i < 3; i++)
                    {
                        CheckedListBox l = (CheckedListBox)f.Controls.Find(rodzaje[i], true)[0];
                        for (int j = 0; j < l.Items.Count; j++)
                            l.SetItemChecked(j, l.GetItemText(l.Items[j]) == grupa[i]);
                    }
                    ((Button)f.Controls.Find("butOblicz", true)[0]).PerformClick();
                    // The report is captured as the text of the viewer's first child before the
                    // window is closed.
                    raport = f.Controls.Find("crystalReportViewer1", true)[0].Controls[0].Text;
                }
                // Every top-level window except the main form is closed, the Alkohol window
                // included once its report has been read.
                return f.TopLevel && !(f is MainForm);
            }))
            {
                MainForm mf = new MainForm();
                StartTests.Pozycja(mf.MainMenuStrip.Items, "raportAlkoholowyToolStripMenuItem").PerformClick();
                Assert.Contains("p_slabe=42,00", raport);
                Assert.Contains("p_srednie=25,00", raport);
                Assert.Contains("p_mocne=60,00", raport);
                Assert.Contains("p_rok=" + (DateTime.Today.Year - 1), raport);
                // Piwo jasne: 10 + 2 = 12 pieces, 35 + 7 = 42,00.
                Assert.Contains("reporttowary\r\ncol1\tcol2\tcol3\tcol4\r\ndo 4,5% alkoholu oraz piwo\tPiwo jasne\t12\t42,00\r\n", raport);
                Assert.Contains("powyżej 18% alkoholu\tWódka czysta\t2\t60,00", raport);
                mf.Dispose();
            }
        }
        [Fact]
        public void SprzedazSumarycznaZyskDziennyIMarza()
        {
            using (new Baza(Sprzedaz()))
            using (Okna())
            {
                MainForm mf = new MainForm();
                // The summary nets the return in value but adds its quantity: Mleko 3+12−3 = 12
                // for 1+4+1 = 6 pieces.
                DataGridView dg = Siatka(Menu(mf, "sprzedażsumarycznaToolStripMenuItem"));
                Assert.Equal(12m, Komorka(dg, "wartosc", "nazwa", "Mleko"));
                Assert.Equal(6m, Komorka(dg, "ilosc", "nazwa", "Mleko"));
                TabRC zysk = (TabRC)Menu(mf, "toolStripMenuItem13");
                // Purchase cost 3 Chleb × 3 + 6 Mleko × 2 = 21 against sales of 24 leaves a profit
                // of 3.
                Assert.Equal(21m, Convert.ToDecimal(Siatka(zysk).Rows[0].Cells["w_zakupu"].Value));
                Assert.Equal(3m, Convert.ToDecimal(Siatka(zysk).Rows[0].Cells["zysk"].Value));
                // Marża jest w menu i drzewie tylko przy licencji z marżą (isMarza), zakładka wprost
                dg = Siatka(new TabRC(9));
                // Margin per product: Chleb 12 − 3 × 3 = 3, Mleko 12 − 6 × 2 = 0.
                Assert.Equal(3m, Convert.ToDecimal(Komorka(dg, "marza", "nazwa", "Chleb")));
                Assert.Equal(0m, Convert.ToDecimal(Komorka(dg, "marza", "nazwa", "Mleko")));
                mf.Dispose();
            }
        }
    }
}
