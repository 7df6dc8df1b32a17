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
        static readonly string Sterownik = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(KasyTests).Assembly.Location),
            "..", "..", "..", "..", "..", "stubs", "SterownikKasy", "sterownik.py"));

        // sklep, port COM1 9600 w preferencjach, program sterownika
        static string[] Dane(params string[] wiersze)
        {
            List<string> d = new List<string> {
                "insert into sklepy (id, nazwa) values(1, 'Sklep Centrum')",
                "insert into parametry (nazwa, wartosc) values('com1', 'COM1')",
                "insert into parametry (nazwa, wartosc) values('speed1', '9600')",
                "insert into parametry (nazwa, wartosc) values('sterownik', '" + Sterownik + "')" };
            d.AddRange(wiersze);
            return d.ToArray();
        }

        // kasa zastępczego sterownika: katalog kasy/<nazwa>, tablice jako wiersze pól rozdzielonych tabulatorem
        static string Kasa(Baza b, string nazwa, string polaczenie, string typ)
        {
            string k = Path.Combine(b.Katalog, "kasy", nazwa);
            Directory.CreateDirectory(k);
            File.WriteAllText(Path.Combine(k, "polaczenie.txt"), polaczenie);
            File.WriteAllText(Path.Combine(k, "typ.txt"), typ);
            return k;
        }

        // okna modalne: kreator kasy zapisuje, komunikaty zapisywane i zamykane, pytania z listy dostają "Tak"
        static Zamykacz Odpowiedzi(List<string> komunikaty, params string[] tak)
        {
            HashSet<Form> widziane = new HashSet<Form>();
            return new Zamykacz(f =>
            {
                if (f is MainForm || !widziane.Add(f)) return false;
                if (f is Wizard)
                {
                    ((Button)((Wizard)f).AcceptButton).PerformClick();
                    return false;
                }
                string tekst = (string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f) ?? f.Text;
                komunikaty.Add(tekst);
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
            mf.CreateTabIfNotExist();
            foreach (TabPage t in ((TabControl)mf.Controls.Find("tabControl1", true)[0]).TabPages)
                if (t is T) return (T)t;
            return null;
        }

        [Fact]
        public void AutodetekcjaZapisujeNowaKase()
        {
            List<string> komunikaty = new List<string>();
            using (Baza b = new Baza(Dane()))
            using (new Zamykacz(f => f is Licencja))
            {
                MainForm mf = new MainForm();
                Kasa(b, "k10", "COM1:9600:", "ABC12345678\t3\ttelnelix k10\tII\t1\t0\t5000");
                using (Odpowiedzi(komunikaty))
                {
                    // F6 bez licencji na komunikację odmawia; przycisk Autodetekcja zakładki kas wykrywa kasę
                    StartTests.Pozycja(mf.MainMenuStrip.Items, "autodetekcjaToolStripMenuItem").PerformClick();
                    Assert.Equal(new[] { mf.lic_expire }, komunikaty);
                    Zakladka<TabAutoDetct>(mf, ((TreeView)mf.Controls.Find("treeView1", true)[0]).Nodes[2]).button1_Click(null, null);
                }
                System.Data.DataRow kasa = MainForm.DB.GetDTFromDB("select * from kasy").Rows[0];
                Assert.Equal("ABC12345678", kasa["nr_fiskalny"]);
                Assert.Equal(3, kasa["nr_kasy"]);
                Assert.Equal(1, kasa["nr_com"]);
                Assert.Equal(9600, kasa["boud"]);
                Assert.Equal(true, kasa["aktywna"]);
                Assert.Equal("Kasa 3", kasa["nazwa"]);
                Assert.Contains("Przypisz bazę towarową do nowej kasy wybierając odczyt bazy towarowej lub inicjalizację.", komunikaty);
                mf.Dispose();
            }
        }
    }
}
