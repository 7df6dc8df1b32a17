/*
 * Runs the database tools from the program's menu on fresh databases and checks the resulting
 * rows. The tools covered are backup and restore, clearing the database, deleting sales, duplicate
 * EAN codes, the SQL commands window and stock recalculation. Each test starts the main form with
 * Start and opens the tool with Menu. An Odpowiedzi instance answers the windows that appear, and
 * its Okna list is compared with the expected window captions. Wartosc reads single values through
 * the static MainForm.DB once the dialogs have closed.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static MiniMag.Tests.Odpowiedzi;

namespace MiniMag.Tests
{
    /// <summary>
    /// Narzędzia bazy z menu Narzędzia programu: kopia i przywracanie, formatowanie, usuwanie sprzedaży,
    /// zdublowane kody EAN, polecenia SQL, przeliczenie stanów
    /// </summary>
    [Collection("MainForm")]
    public class NarzedziaBazyTests
    {
        static object Wartosc(string sql) { return MainForm.DB.GetValueSQL(sql); }

        [Fact]
        public void KopiaIPrzywracanieOddajaZmienionyWiersz()
        {
            using (new Baza(StartTests.Sklep))
            {
                MainForm mf = Start();
                // The name is changed before the backup so the restored state can be told apart
                // from the seeded one.
                Assert.True(MainForm.DB.SQLCmd("update sklepy set nazwa = 'Przed kopią' where id = 1"));
                using (Odpowiedzi o = new Odpowiedzi())
                {
                    Menu(mf, "backupBazyDanychToolStripMenuItem");
                    Assert.Equal(new[] { "miniMAG" }, o.Okna);
                }
                // katalog kopii domyślnie roboczy (SetBackupPath); po zamknięciu połączenia kopią SQLCmd działa dalej
                string kopia = Directory.GetFiles(Directory.GetCurrentDirectory(), "*_bak.sdf").Single();
                using (Odpowiedzi o = new Odpowiedzi(Tak, Plik(kopia), Tak))
                {
                    // This change, made after the backup, is what the restore must undo.
                    Assert.True(MainForm.DB.SQLCmd("update sklepy set nazwa = 'Zmieniony' where id = 1"));
                    Menu(mf, "toolStripMenuItem2");
                    Assert.Equal(4, o.Okna.Count);
                }
                // Reading the pre-backup name proves the backup file replaced the changed
                // database.
                Assert.Equal("Przed kopią", Wartosc("select nazwa from sklepy where id = 1"));
                mf.Dispose();
            }
        }

        [Fact]
        public void FormatowanieOproznaTabele()
        {
            using (new Baza(StartTests.Sklep[0], StartTests.Sklep[1], StartTests.Sklep[2],
                "insert into produkty (plu, nazwa, pid_bazy) values(1, 'Cukier', 1)",
                "insert into sprzedaz (nr_raportu, nr_paragonu, lp, plu, ilosc, wartosc, data, pid_kasy) values(1, 1, 1, 1, 1, 3.49, '2024-03-05 10:00:00', 1)"))
            {
                MainForm mf = Start();
                using (Odpowiedzi o = new Odpowiedzi(Tak, Tak))
                {
                    Menu(mf, "czyszczenieBazyDanychToolStripMenuItem");
                    // Given two Tak answers, four windows are expected in all.
                    Assert.Equal(4, o.Okna.Count);
                }
                // Every listed table, including the seeded ones, must end up empty.
                foreach (string tabela in new[] { "sklepy", "bazy", "kasy", "produkty", "sprzedaz" })
                    Assert.Equal(0, (int)Wartosc("select count(*) from " + tabela));
                // The verDB parameter is still expected, with value "50", after clearing.
                Assert.Equal("50", Wartosc("select wartosc from parametry where nazwa = 'verDB'"));
                mf.Dispose();
            }
        }

        [Fact]
        public void UsuwanieSprzedazyObejmujeOkresIKase()
        {
            // Sales for pid_kasy 1 fall on 4 March 12:00, 5 March 08:00, 6 March 23:00 and 7 March
            // 00:00. The last row is on 5 March for pid_kasy 2.
            string[] dane = StartTests.Sklep.Concat(new[] {
                "insert into kasy (nazwa, pid_sklepu, pid_bazy, aktywna, inicjalizacja) values('Kasa 2', 1, 1, 1, 0)",
                "insert into sprzedaz (nr_raportu, nr_paragonu, lp, plu, ilosc, wartosc, data, pid_kasy) values(1, 1, 1, 1, 1, 1, '2024-03-04 12:00:00', 1)",
                "insert into sprzedaz (nr_raportu, nr_paragonu, lp, plu, ilosc, wartosc, data, pid_kasy) values(1, 2, 1, 1, 1, 1, '2024-03-05 08:00:00', 1)",
                "insert into sprzedaz (nr_raportu, nr_paragonu, lp, plu, ilosc, wartosc, data, pid_kasy) values(1, 3, 1, 1, 1, 1, '2024-03-06 23:00:00', 1)",
                "insert into sprzedaz (nr_raportu, nr_paragonu, lp, plu, ilosc, wartosc, data, pid_kasy) values(1, 4, 1, 1, 1, 1, '2024-03-07 00:00:00', 1)",
                "insert into sprzedaz (nr_raportu, nr_paragonu, lp, plu, ilosc, wartosc, data, pid_kasy) values(1, 1, 1, 1, 1, 1, '2024-03-05 10:00:00', 2)" }).ToArray();
            using (new Baza(dane))
            {
                MainForm mf = Start();
                using (Odpowiedzi o = new Odpowiedzi(f =>
                    {
                        ((ComboBox)Pole(f, "cbKasa")).SelectedValue = 1;
                        ((DateTimePicker)Pole(f, "dtpOd")).Value = new System.DateTime(2024, 3, 5);
                        ((DateTimePicker)Pole(f, "dtpDo")).Value = new System.DateTime(2024, 3, 6);
                        // With the range 5 to 6 March on pid_kasy 1, receipts 2 and 3 go,
                        // including 23:00 on the 6th, so the end date counts as a whole day. The
                        // 4th and the 7th at 00:00 stay.
                        Klik(f, "btUsun");
                        f.Close();
                    }, Tak))
                {
                    Menu(mf, "czyszczenieSprzedażyToolStripMenuItem");
                    // Besides the deletion window, two miniMAG messages are expected.
                    Assert.Equal(new[] { "Usuwanie danych sprzedaży", "miniMAG", "miniMAG" }, o.Okna);
                }
                DataTable zostalo = MainForm.DB.GetDTFromDB("select nr_paragonu, pid_kasy from sprzedaz order by pid_kasy, nr_paragonu");
                // The survivors are listed as receipt/pid_kasy: the 4 and 7 March rows of the
                // first kasa and the only row of the second. That second row lies inside the range
                // but belongs to another kasa.
                Assert.Equal(new[] { "1/1", "4/1", "1/2" }, zostalo.Rows.Cast<DataRow>().Select(r => r[0] + "/" + r[1]));
                mf.Dispose();
            }
        }

        [Fact]
        public void ZdubloweneKodyEANZnalezioneIUsuniete()
        {
            // Product 2's extra code 05901234123457, stored with a leading zero, is expected to be
            // reported as a duplicate of product 1's EAN. The other extra code is not a duplicate.
            string[] dane = StartTests.Sklep.Concat(new[] {
                "insert into produkty (plu, nazwa, ean, pid_bazy, skasowany) values(1, 'Cukier', '5901234123457', 1, 0)",
                "insert into produkty (plu, nazwa, ean, pid_bazy, skasowany) values(2, 'Mąka', '5900000000017', 1, 0)",
                "insert into wielokody (plu, ean, pid_towaru, pid_bazy) values(2, '05901234123457', 2, 1)",
                "insert into wielokody (plu, ean, pid_towaru, pid_bazy) values(2, '5909999999995', 2, 1)" }).ToArray();
            using (new Baza(dane))
            {
                MainForm mf = Start();
                string[] lista = null;
                using (Odpowiedzi o = new Odpowiedzi(Tak, f =>
                    {
                        lista = ((DataGridView)Pole(f, "dgLista")).Rows.Cast<DataGridViewRow>()
                            .Select(r => r.Cells["plu1"].Value + "/" + r.Cells["plu2"].Value + "/" + r.Cells["ean"].Value).ToArray();
                        Klik(f, "btUsun");
                    }, Tak))
                    Menu(mf, "toolStripMenuItem14");
                // The grid row gives both PLUs and the extra code as stored. After btUsun, only
                // the non-duplicate extra code is left in wielokody.
                Assert.Equal(new[] { "1/2/05901234123457" }, lista);
                Assert.Equal("5909999999995", Wartosc("select ean from wielokody"));
                mf.Dispose();
            }
        }

        [Fact]
        public void PoleceniaSQLPokazujaWierszeSelectuIZapisujaJeWTXT()
        {
            using (Baza b = new Baza(StartTests.Sklep))
            {
                MainForm mf = Start();
                string txt = Path.Combine(b.Katalog, "sklepy.txt");
                int wiersze = 0;
                using (Odpowiedzi o = new Odpowiedzi(f =>
                    {
                        Pole(f, "richTextBox1").Text = "SELECT id, nazwa FROM sklepy";
                        // button1 runs the query. button2 opens the Eksport/Import window, whose
                        // button3 leads to the Save As dialog answered with the txt path.
                        Klik(f, "button1");
                        wiersze = ((DataTable)((DataGridView)Pole(f, "dgDane")).DataSource).Rows.Count;
                        Klik(f, "button2");
                        f.Close();
                    }, f => Klik(f, "button3"), Plik(txt)))
                {
                    Menu(mf, "poleceniaSQLToolStripMenuItem");
                    Assert.Equal(new[] { "PoleceniaSQL", "Eksport/Import", "Save As", "miniMAG" }, o.Okna);
                }
                Assert.Equal(1, wiersze);
                // The saved file is read with code page 1250 and holds one tab-separated line per
                // row, with no header line.
                Assert.Equal(new[] { "1\tSklep Centrum" }, File.ReadAllLines(txt, Encoding.GetEncoding(1250)));
                mf.Dispose();
            }
        }

        [Fact]
        public void PoleceniaSQLImportujaDoInnejBazyIWykonujaNaNiejPolecenia()
        {
            using (Baza b = new Baza(StartTests.Sklep))
            {
                string inna = Path.Combine(b.Katalog, "inna.sdf");
                // The copy is taken before the rename below, so the other database still holds the
                // seeded name.
                File.Copy(b.Plik, inna);
                MainForm mf = Start();
                MainForm.DB.SQLCmd("update sklepy set nazwa = 'Nowa nazwa' where id = 1");
                string[] zaimportowane = null;
                using (Odpowiedzi o = new Odpowiedzi(f =>
                    {
                        Pole(f, "tbPathImportDB").Text = inna;
                        // Commands typed into tbPolecenieImport run on the other database. It is
                        // emptied first, so any row found there later must come from the import.
                        Pole(f, "tbPolecenieImport").Text = "delete from sklepy";
                        Klik(f, "btWykonajPolecImp");
                        Pole(f, "richTextBox1").Text = "select * from sklepy";
                        Klik(f, "button1");
                        TreeView tv = (TreeView)Pole(f, "tvBazy");
                        tv.SelectedNode = tv.Nodes[0].Nodes["sklepy"];
                        // Importing the selected sklepy table is expected to copy the main
                        // database's rows, now carrying Nowa nazwa, into the other database.
                        Klik(f, "btWykonajImport");
                        Pole(f, "tbPolecenieImport").Text = "select nazwa from sklepy";
                        Klik(f, "btWykonajPolecImp");
                        zaimportowane = ((DataTable)((DataGridView)Pole(f, "dgImport")).DataSource).Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();
                        f.Close();
                    }))
                {
                    Menu(mf, "poleceniaSQLToolStripMenuItem");
                    // Two windows with empty captions are expected after the commands window.
                    Assert.Equal(new[] { "PoleceniaSQL", "", "" }, o.Okna);
                }
                Assert.Equal(new[] { "Nowa nazwa" }, zaimportowane);
                mf.Dispose();
            }
        }

        [Fact]
        public void PrzeliczenieStanowOdPoczatkuZPrzyjecIPrzesprzedazy()
        {
            string[] dane = StartTests.Sklep.Concat(new[] {
                "insert into produkty (plu, nazwa, pid_bazy) values(1, 'Cukier', 1)",
                "insert into magazyn (nazwa, pid_sklepu, pid_bazy) values('Główny', 1, 1)",
                "insert into magazyn_produkty (id_mag, pid_towaru, ilosc) values(1, 1, 99)",
                "insert into pz (nr_dok, pid_mag, k_nazwa, k_adres, k_miasto, k_kod, k_nip, data_utw) values('PZ/1', 1, 'Dostawca', '', '', '', '', '2024-03-01 10:00:00')",
                "insert into produkty_pz (pid_pz, pid_towaru, ilosc) values(1, 1, 5)",
                "insert into sprzedaz (nr_raportu, nr_paragonu, lp, zwrot, plu, ilosc, wartosc, data, pid_kasy, pid_towaru) values(1, 1, 1, 0, 1, 2, 6.98, '2024-03-02 10:00:00', 1, 1)",
                // zwrot na kasie dodaje do stanu
                "insert into sprzedaz (nr_raportu, nr_paragonu, lp, zwrot, plu, ilosc, wartosc, data, pid_kasy, pid_towaru) values(1, 2, 1, 1, 1, 1, 3.49, '2024-03-02 11:00:00', 1, 1)" }).ToArray();
            using (new Baza(dane))
            {
                MainForm mf = Start();
                using (Odpowiedzi o = new Odpowiedzi(f => Klik(f, "btOk"), Tak))
                {
                    Menu(mf, "tsPrzeliczStany");
                    Assert.Equal(new[] { "Policz Stany", "", "" }, o.Okna);
                }
                // Worked stock: PZ/1 adds 5, the sale removes 2 and the return adds 1, so 5 - 2 +
                // 1 = 4. The stored 99 plays no part, because the recount starts from the
                // beginning.
                Assert.Equal(4m, (decimal)Wartosc("select ilosc from magazyn_produkty where id_mag = 1 and pid_towaru = 1"));
                mf.Dispose();
            }
        }
    }
}
