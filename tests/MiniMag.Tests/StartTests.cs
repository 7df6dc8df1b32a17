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
        static IEnumerable<string> Wezly(TreeNodeCollection wezly)
        {
            foreach (TreeNode w in wezly)
            {
                yield return w.Text;
                foreach (string s in Wezly(w.Nodes)) yield return s;
            }
        }

        [Fact]
        public void StartBezKluczaPokazujeLicencjeIKonczy()
        {
            using (new Baza("insert into sklepy (id, nazwa) values(1, 'Sklep Centrum')",
                            "insert into bazy (id, nazwa) values(1, 'Baza główna')",
                            "insert into kasy (nazwa, pid_sklepu, pid_bazy, aktywna, inicjalizacja) values('Kasa 1', 1, 1, 1, 0)"))
            {
                bool licencja = false;
                Timer zegar = new Timer { Interval = 300 };
                zegar.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                        if (f is Licencja) { licencja = true; f.Close(); return; }
                };
                zegar.Start();
                MainForm mf = new MainForm();
                zegar.Stop();

                Assert.NotNull(DBSQL.ConnectionToDB);
                Assert.Equal("50", MainForm.DB.GetValueSQL("select wartosc from parametry where nazwa='verDB'"));
                Assert.True(licencja);
                Assert.Equal(licencjeRoczne.JakiKlucz.Brak, new licencjeRoczne().JakaLicencja(Preferencje.Licencja.ak).jakiKlucz);
                Assert.True(mf.MakeExit);
                List<string> drzewo = new List<string>(Wezly(((TreeView)mf.Controls.Find("treeView1", true)[0]).Nodes));
                Assert.Contains("Sklep Centrum", drzewo);
                Assert.Contains("Baza główna", drzewo);
                Assert.Contains("Kasa 1", drzewo);
                Assert.Contains("Utarg dzienny", drzewo);
                mf.Dispose();
            }
        }
    }
}
