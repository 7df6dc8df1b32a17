/*
 * Checks MainForm start-up on a freshly built database, and the licence form's handling of a key
 * that cannot be verified. The tests construct MainForm with a Zamykacz that closes the Licencja
 * window, then inspect the database, the licence state and the tree, whose node texts Drzewo
 * gathers. Pozycja finds menu items by name, here and in TerminaleTests, and Sklep is a minimal
 * fixture reused elsewhere.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace MiniMag.Tests
{
    /// <summary>
    /// Start programu: MainForm z konstruktora na świeżej bazie, bez klucza licencji
    /// </summary>
    [Collection("MainForm")]
    public class StartTests
    {
        static List<string> Drzewo(MainForm mf)
        {
            List<string> teksty = new List<string>();
            // Stack-based walk: the root texts come first in their order, then the subtrees,
            // starting from the last root, so only drzewo[0] has a fixed position.
            Stack<TreeNodeCollection> doPrzejscia = new Stack<TreeNodeCollection>();
            doPrzejscia.Push(((TreeView)mf.Controls.Find("treeView1", true)[0]).Nodes);
            while (doPrzejscia.Count > 0)
                foreach (TreeNode w in doPrzejscia.Pop()) { teksty.Add(w.Text); doPrzejscia.Push(w.Nodes); }
            return teksty;
        }

        internal static ToolStripItem Pozycja(ToolStripItemCollection menu, string nazwa)
        {
            // Searches items in order and recurses into the drop-downs of ToolStripMenuItem
            // entries, returning the first item with that Name; it returns null when the name is
            // absent, so PerformClick on the result then throws.
            foreach (ToolStripItem p in menu)
            {
                if (p.Name == nazwa) return p;
                ToolStripMenuItem m = p as ToolStripMenuItem;
                ToolStripItem w = m == null ? null : Pozycja(m.DropDownItems, nazwa);
                if (w != null) return w;
            }
            return null;
        }

        /// <summary>
        /// One shop, one base, one active register and the prefix parameter that ends up in
        /// m_prefix; TerminaleTests reuses the first two statements by index.
        /// </summary>
        internal static readonly string[] Sklep = {
            "insert into sklepy (id, nazwa) values(1, 'Sklep Centrum')",
            "insert into bazy (id, nazwa) values(1, 'Baza główna')",
            "insert into kasy (nazwa, pid_sklepu, pid_bazy, aktywna, inicjalizacja) values('Kasa 1', 1, 1, 1, 0)",
            "insert into parametry (nazwa, wartosc) values('prefix', 'FS')" };

        [Fact]
        public void StartBezKluczaPokazujeLicencjeIKonczy()
        {
            using (new Baza(Sklep))
            using (Zamykacz z = new Zamykacz(f => f is Licencja))
            {
                MainForm mf = new MainForm();
                Assert.NotNull(DBSQL.ConnectionToDB);
                // verDB reads "50" once the constructor has run on this database.
                Assert.Equal("50", MainForm.DB.GetValueSQL("select wartosc from parametry where nazwa='verDB'"));
                // The licence window is the only form closed while the constructor runs, and with
                // no stored key MakeExit is set.
                Assert.Equal(new[] { "Licencja" }, z.Zamkniete);
                Assert.Equal(licencjeRoczne.JakiKlucz.Brak, new licencjeRoczne().JakaLicencja(Preferencje.Licencja.ak).jakiKlucz);
                Assert.True(mf.MakeExit);
                Assert.Equal("FS", mf.m_prefix);
                List<string> drzewo = Drzewo(mf);
                Assert.Contains("Sklep Centrum", drzewo);
                Assert.Contains("Baza główna", drzewo);
                Assert.Contains("Kasa 1", drzewo);
                // The tree holds the shop, base and register from the fixture, plus the Utarg
                // dzienny node.
                Assert.Contains("Utarg dzienny", drzewo);
                mf.Dispose();
            }
        }

        [Fact]
        public void WidokKasPokazujeTylkoKasy()
        {
            using (new Baza(Sklep))
            using (new Zamykacz(f => f is Licencja))
            {
                MainForm mf = new MainForm();
                ToolStripItemCollection menu = mf.MainMenuStrip.Items;
                Pozycja(menu, "kasyToolStripMenuItem").PerformClick();
                List<string> drzewo = Drzewo(mf);
                // In the register view the tree has a single root, Kasy, with the register beneath
                // it and no shop; the wszystko item brings the shop back.
                Assert.Equal("Kasy", drzewo[0]);
                Assert.Equal(1, ((TreeView)mf.Controls.Find("treeView1", true)[0]).Nodes.Count);
                Assert.Contains("Kasa 1", drzewo);
                Assert.DoesNotContain("Sklep Centrum", drzewo);
                Pozycja(menu, "wszystkoToolStripMenuItem").PerformClick();
                Assert.Contains("Sklep Centrum", Drzewo(mf));
                mf.Dispose();
            }
        }

        [Fact]
        public void KluczKtoregoNieMoznaSprawdzicNieJestPrzyjmowany()
        {
            using (new Baza())
            using (Zamykacz z = new Zamykacz(f => !(f is Licencja)))
            {
                new DB(true);
                // A 34-character key made of one repeated letter, which JakaLicencja classes as
                // Uszkodzony; the form must refuse it as well.
                string klucz = new string('A', 34);
                Assert.Equal(licencjeRoczne.JakiKlucz.Uszkodzony, new licencjeRoczne().JakaLicencja(klucz).jakiKlucz);
                Licencja l = new Licencja();
                l.Show();
                l.Controls.Find("tbAK", true)[0].Text = klucz;
                ((Button)l.Controls.Find("btAktywuj", true)[0]).PerformClick();
                Assert.Single(z.Zamkniete);
                // No activation key is stored and no yearly licence results; closing the form then
                // sets zamknijProgram.
                Assert.True(string.IsNullOrEmpty(Preferencje.Licencja.ak));
                Assert.False(new licencjeRoczne().CzyLicencjaRoczna());
                l.Close();
                Assert.True(l.zamknijProgram);
            }
        }
    }
}
