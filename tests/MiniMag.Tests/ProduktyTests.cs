/*
 * Tests drive the goods tab of the main window through its buttons, context menu and dialogs, then
 * check the database rows that result. Every test builds a database from Dane and opens the tab
 * with Zakladka. Zakladka writes registry values pointing at the test directory, creates and shows
 * the main form, sets the static terminal server and opens the tab for base 1. Dialogs are filled
 * by OknaProgramu.Obsluz callbacks while a Zamykacz closes any other window, and each test ends
 * with Zamknij. Tests share a static field and a registry key, so the xUnit collection keeps them
 * from running in parallel.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace MiniMag.Tests
{
    /// <summary>
    /// Zakładka bazy towarowej otwarta z drzewa: towary (Towar, ArticleMgr), kody dodatkowe, zmiana ceny i historia cen
    /// </summary>
    [Collection("MainForm")]
    public class ProduktyTests
    {
        static string[] Dane()
        {
            // Copies the shared goods script into a new list, so the Add calls below leave it
            // unchanged for other tests.
            List<string> dane = new List<string>(ImportEksportTests.BazaTowarow);
            // The till row matches pid_kasy 1 in the update rows asserted later.
            dane.Add("insert into kasy (nazwa, pid_sklepu, pid_bazy, aktywna, inicjalizacja, nr_kasy) values('Kasa 1', 1, 1, 1, 0, 1)");
            // Gives goods pid 1 a current 4.49 price entry, which the price-history test expects
            // to see as no longer current.
            dane.Add("insert into przeceny (pid_tow, data_utw, id_ceny, wartosc, aktual) values(1, '2024-01-02 10:00:00', 2, 4.49, 1)");
            return dane.ToArray();
        }

        // okno główne za sprawdzeniem licencji, z serwerem terminali utworzonym jak w konstruktorze (baza terminali
        // w katalogu testu, wskazana w rejestrze jak przy instalacji), i zakładka bazy 1
        static TabArticle Zakladka(Baza b, out MainForm mf)
        {
            // The values are written before the form is constructed, and Zamknij later deletes the
            // whole key.
            using (RegistryKey r = Registry.CurrentUser.CreateSubKey(Kolektor))
            {
                r.SetValue("dir", b.Katalog);
                r.SetValue("DirServerWiFi", b.Katalog);
            }
            mf = new MainForm();
            mf.Show();
            // SerTerm is static, so every test replaces it here and Zamknij sets it back to null;
            // Find(..., true)[0] throws if no control has that name.
            MainForm.SerTerm = new ServerTerminal((StatusStrip)mf.Controls.Find("statusStrip1", true)[0]);
            return (TabArticle)OknaProgramu.Otworz(mf, "baza", 1);
        }

        /// <summary>
        /// The path is relative to HKEY_CURRENT_USER.
        /// </summary>
        const string Kolektor = @"Software\Telnelix Soft\Telnelix kolektor";

        /// <summary>
        /// Undoes Zakladka: it clears the static server, disposes the form, then removes the
        /// registry key together with its subkeys.
        /// </summary>
        static void Zamknij(MainForm mf)
        {
            MainForm.SerTerm = null;
            mf.Dispose();
            Registry.CurrentUser.DeleteSubKeyTree(Kolektor);
        }

        static void Zaznacz(TabArticle ta, string nazwa)
        {
            // Sets the current cell on each row whose name matches, so with duplicates the last
            // one wins; with no match the current row stays, and the next button acts on it.
            DataGridView lista = (DataGridView)ta.Controls.Find("dataGridView1", true)[0];
            foreach (DataGridViewRow r in lista.Rows)
                if ((string)r.Cells["nazwa"].Value == nazwa) lista.CurrentCell = r.Cells["nazwa"];
        }

        [Fact]
        public void TowarDodanyPoprawionySkopiowanyIUsunietyTrafiaDoProduktowIAktualizacji()
        {
            Komunikaty k = new Komunikaty();
            using (Baza b = new Baza(Dane()))
            using (new Zamykacz(f =>
            {
                // Returning false stops Zamykacz from closing the form itself. A save question is
                // answered No through DialogResult, which closes the modal form without saving.
                if (!k.Zamknij(f, typeof(Towar))) return false;
                // towar zamykany po odmowie zapisu: bez zapisu
                if (k.Count == 0 || k[k.Count - 1] != "Czy zapisać dane?") return true;
                f.DialogResult = DialogResult.No;
                return false;
            }))
            {
                MainForm mf;
                TabArticle ta = Zakladka(b, out mf);
                // The pid is appended: the new goods land at pid 4 and the copy at pid 5, as the
                // asserts show.
                string towar = "select plu, nazwa, cena, ean, id_vat, pid_vat, id_grupy, pid_grupy, id_jm, pid_jm, skasowany from produkty where pid=";
                using (OknaProgramu.Obsluz<Towar>(t =>
                {
                    // Setting Text does not raise Validating, so ValidateChildren runs the field
                    // validators before the save button is clicked.
                    t.nazwa.Text = "Bułka"; t.cena.Text = "0,79"; t.ean.Text = "5900000000011"; t.id_grupy.Text = "1"; t.id_jm.Text = "1";
                    t.ValidateChildren();
                    t.button1.PerformClick();
                }))
                    OknaProgramu.Klik(ta, "Dodaj");
                // The price is read back with a decimal comma, and the first free PLU is 2.
                Assert.Equal("2|Bułka|0,79|5900000000011|1|1|1|1|1|1|False", OknaProgramu.Wiersze(towar + 4));
                // Adding writes one update row marked N for the till from Dane.
                Assert.Equal("2|1|4|N", OknaProgramu.Wiersze("select plu, pid_kasy, pid_towaru, attr from aktualizacje"));
                Zaznacz(ta, "Bułka");
                using (OknaProgramu.Obsluz<Towar>(t => { t.nazwa.Text = "Bułka maślana"; t.cena.Text = "0,89"; t.button1.PerformClick(); }))
                    OknaProgramu.Klik(ta, "Edytuj");
                Assert.Equal("2|Bułka maślana|0,89|5900000000011|1|1|1|1|1|1|False", OknaProgramu.Wiersze(towar + 4));
                Zaznacz(ta, "Bułka maślana");
                using (OknaProgramu.Obsluz<Towar>(t => { t.nazwa.Text = "Bułka grahamka"; t.cena.Text = "1,09"; t.button1.PerformClick(); }))
                    OknaProgramu.Klik(ta, "Kopiuj");
                // The copy gets the next PLU, 3, and an empty EAN, so the EAN is not carried over.
                Assert.Equal("3|Bułka grahamka|1,09||1|1|1|1|1|1|False", OknaProgramu.Wiersze(towar + 5));
                // The edit adds an E row for pid 4, and the copy adds an N row.
                Assert.Equal("2|4|N\n2|4|E\n3|5|N", OknaProgramu.Wiersze("select plu, pid_towaru, attr from aktualizacje order by pid"));
                Zaznacz(ta, "Bułka grahamka");
                OknaProgramu.Klik(ta, "Usuń");
                Assert.Contains("Czy usunąć towar?", k);
                Assert.Equal("True", OknaProgramu.Wiersze("select skasowany from produkty where pid=5"));
                // Deleting the copy changes its N row to D instead of adding a fourth row.
                Assert.Equal("2|4|N\n2|4|E\n3|5|D", OknaProgramu.Wiersze("select plu, pid_towaru, attr from aktualizacje order by pid"));
                // PLU skasowanego towaru, jeszcze niewysłanego na kasę, nie trafia do nowego towaru
                using (OknaProgramu.Obsluz<Towar>(t =>
                {
                    t.nazwa.Text = "Rogal"; t.cena.Text = "1,20"; t.id_grupy.Text = "1"; t.id_jm.Text = "1";
                    t.ValidateChildren();
                    // PLU 3 is set after validation; it belongs to the copy deleted above, whose D
                    // row has not gone to the till yet.
                    t.plu.Text = "3";
                    t.button1.PerformClick();
                    // After the refused save, the dialog is cancelled so the test can continue.
                    OknaProgramu.Klik(t, "Anuluj");
                }))
                    OknaProgramu.Klik(ta, "Dodaj");
                Assert.Contains(k, m => m.StartsWith("To PLU jest jeszcze zajęte przez skasowany towar"));
                // The deleted goods still hold PLU 3, so no new goods took it.
                Assert.Equal("True", OknaProgramu.Wiersze("select skasowany from produkty where plu=3"));
                Zamknij(mf);
            }
        }

        [Fact]
        public void KodDodatkowyTowaruWWielokodach()
        {
            using (Baza b = new Baza(Dane()))
            using (new Zamykacz(f => !(f is MainForm) && !(f is Towar)))
            {
                MainForm mf;
                TabArticle ta = Zakladka(b, out mf);
                Zaznacz(ta, "Ser gouda");
                using (OknaProgramu.Obsluz<Towar>(t => { OknaProgramu.Pole<MyTextBox>(t, "tbWielokod").Text = "2000000000022"; OknaProgramu.Klik(t, "Dodaj kod"); OknaProgramu.Klik(t, "Anuluj"); }))
                    OknaProgramu.Klik(ta, "Edytuj");
                // The extra code takes the PLU 7 and pid 2 of the goods it was added to.
                Assert.Equal("7|2000000000022|2|1", OknaProgramu.Wiersze("select plu, ean, pid_towaru, pid_bazy from wielokody where ean='2000000000022'"));
                // Adding a code writes an M row for the goods.
                Assert.Equal("7|2|M", OknaProgramu.Wiersze("select plu, pid_towaru, attr from aktualizacje"));
                Zamknij(mf);
            }
        }

        [Fact]
        public void ZmianaGrupyZaznaczonychTowarowZMenuKontekstowego()
        {
            using (Baza b = new Baza(Dane()))
            using (new Zamykacz(f => !(f is MainForm) && !(f is Units)))
            {
                MainForm mf;
                TabArticle ta = Zakladka(b, out mf);
                DataGridView lista = (DataGridView)ta.Controls.Find("dataGridView1", true)[0];
                // Selects the first two grid rows, which the asserts show are goods pid 1 and 2.
                lista.Rows[0].Selected = lista.Rows[1].Selected = true;
                using (OknaProgramu.Obsluz<Units>(u =>
                {
                    DataGridView grupy = (DataGridView)u.Controls.Find("dataGridView1", true)[0];
                    grupy.CurrentCell = grupy.Rows[1].Cells["grupa"];
                    OknaProgramu.Klik(u, "Wybierz");
                }))
                    lista.ContextMenuStrip.Items[0].PerformClick();
                Assert.Equal("3|2\n3|2", OknaProgramu.Wiersze("select id_grupy, pid_grupy from produkty where pid < 3"));
                // Each changed goods gets its own M update row.
                Assert.Equal("1|M\n2|M", OknaProgramu.Wiersze("select pid_towaru, attr from aktualizacje order by pid_towaru"));
                Zamknij(mf);
            }
        }

        [Fact]
        public void ZmianaCenyWHistoriiCen()
        {
            using (Baza b = new Baza(Dane()))
            using (new Zamykacz(f => !(f is MainForm) && !(f is CenaZmiana) && !(f is HistoriaCen)))
            {
                MainForm mf;
                TabArticle ta = Zakladka(b, out mf);
                Zaznacz(ta, "Chleb żytni");
                // nieczytelna nowa cena zostawia okno otwarte; Anuluj nie zmienia ceny
                DialogResult poZatwierdz = DialogResult.OK;
                using (OknaProgramu.Obsluz<CenaZmiana>(c =>
                {
                    ((RadioButton)c.Controls.Find("radioWartosc", true)[0]).Checked = true;
                    // "4,9x" cannot be parsed as a price.
                    c.Controls.Find("myTextBox3", true)[0].Text = "4,9x";
                    OknaProgramu.Klik(c, "Zatwierdź");
                    poZatwierdz = c.DialogResult;
                    OknaProgramu.Klik(c, "Anuluj");
                }))
                    OknaProgramu.Klik(ta, "Zmiana ceny");
                Assert.Equal(DialogResult.None, poZatwierdz);
                // The price is still the value from the shared data.
                Assert.Equal("4,49", OknaProgramu.Wiersze("select cena from produkty where pid=1"));
                using (OknaProgramu.Obsluz<CenaZmiana>(c =>
                {
                    ((RadioButton)c.Controls.Find("radioWartosc", true)[0]).Checked = true;
                    c.Controls.Find("myTextBox3", true)[0].Text = "4,99";
                    OknaProgramu.Klik(c, "Zatwierdź");
                }))
                    OknaProgramu.Klik(ta, "Zmiana ceny");
                Assert.Equal("4,99", OknaProgramu.Wiersze("select cena from produkty where pid=1"));
                Assert.Equal("1|1|M", OknaProgramu.Wiersze("select plu, pid_towaru, attr from aktualizacje"));
                List<string> historia = new List<string>();
                // The history handler is registered as the outer one, so it is already waiting
                // when the button inside the price dialog opens the history window.
                using (OknaProgramu.Obsluz<HistoriaCen>(h =>
                {
                    foreach (DataGridViewRow r in OknaProgramu.Pole<DataGridView>(h, "dataGridView1").Rows)
                        historia.Add(r.Cells["wartosc"].Value + " " + r.Cells["aktual"].Value);
                }))
                using (OknaProgramu.Obsluz<CenaZmiana>(c => { ((RadioButton)c.Controls.Find("radioWartosc", true)[0]).Checked = true; OknaProgramu.Klik(c, "Historia cen"); }))
                    OknaProgramu.Klik(ta, "Zmiana ceny");
                // Rows come newest first: the new 4,99 entry is current, and the 4,49 entry from
                // Dane is no longer current.
                Assert.Equal(new[] { "4,99 True", "4,49 False" }, historia);
                Zamknij(mf);
            }
        }
    }
}
