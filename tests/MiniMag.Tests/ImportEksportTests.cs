/*
 * Exports a product base to a text file through the Txt window, imports that file back as a new
 * base, and then compares the two bases table by table. Messages are collected by a Komunikaty
 * instance through a Zamykacz. Each Txt window is handled by the callback from Wykonaj, which is
 * disposed right after its ShowDialog returns. The export must finish before the import reads the
 * file.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MiniMag.Tests
{
    /// <summary>
    /// Plik > Eksport do pliku bazy towarowej / Import z pliku bazy towarowej (Txt, pliki w formacie sterownika kasy)
    /// </summary>
    [Collection("MainForm")]
    public class ImportEksportTests
    {
        /// <summary>
        /// Products are inserted with dictionary ids only, and the final update fills pid_vat,
        /// pid_grupy and pid_jm from those ids so the joins in the test resolve. Product 8 is
        /// marked deleted, which keeps it out of every skasowany = 0 comparison.
        /// </summary>
        internal static readonly string[] BazaTowarow = {
            "insert into sklepy (id, nazwa) values(1, 'Sklep Centrum')",
            "insert into bazy (id, nazwa) values(1, 'Baza główna')",
            "insert into vat (id, vat, symbol, pid_bazy) values(1, 23, 'A', 1)",
            "insert into vat (id, vat, symbol, pid_bazy) values(2, 8, 'B', 1)",
            "insert into vat (id, vat, symbol, pid_bazy) values(4, 0, 'ZW', 1)",
            "insert into jm (id, jm, mp, przelicznik, pid_bazy) values(1, 'szt', 0, 1, 1)",
            "insert into jm (id, jm, mp, przelicznik, pid_bazy) values(2, 'kg', 3, 0.5, 1)",
            "insert into grupy (id, grupa, pid_bazy) values(1, 'Pieczywo', 1)",
            "insert into grupy (id, grupa, pid_bazy) values(3, 'Nabiał żółty', 1)",
            "insert into produkty (plu, nazwa, id_vat, id_grupy, mp, id_jm, bl, ean, cena, op, wyl_zrn, wpr_ceny, lista_podr, licz_starz, cena_zak, STOP, pid_bazy, skasowany) "
                + "values(1, 'Chleb żytni', 2, 1, 0, 1, 0, '5901234123457', 4.49, 0, 1, 0, 1, 0, 3.10, 0, 1, 0)",
            "insert into produkty (plu, nazwa, id_vat, id_grupy, mp, id_jm, bl, ean, cena, op, wyl_zrn, wpr_ceny, lista_podr, licz_starz, cena_zak, STOP, pid_bazy, skasowany) "
                + "values(7, 'Ser gouda', 1, 3, 3, 2, 1, '', 29.90, 0, 0, 1, 0, 2, 21.5, 1, 1, 0)",
            "insert into produkty (plu, nazwa, id_vat, id_grupy, mp, id_jm, cena, pid_bazy, skasowany) values(8, 'Usunięty', 1, 1, 0, 1, 1, 1, 1)",
            "insert into wielokody (plu, ean, pid_towaru, pid_bazy) values(1, '2000000000015', 1, 1)",
            "update produkty set pid_vat = (select pid from vat where vat.id = produkty.id_vat), pid_grupy = (select pid from grupy where grupy.id = produkty.id_grupy), pid_jm = (select pid from jm where jm.id = produkty.id_jm)" };

        // okno Txt: ścieżka pliku, zakres "Wszystko", OK; potem okno zamykane
        static Zamykacz Wykonaj(string plik)
        {
            return OknaProgramu.Obsluz<Txt>(f =>
            {
                f.Controls.Find("myTextBox1", true)[0].Text = plik;
                ((ComboBox)f.Controls.Find("comboBox2", true)[0]).SelectedIndex = 5;
                OknaProgramu.Klik(f, "Wykonaj");
            });
        }

        [Fact]
        public void BazaWyeksportowanaIZaimportowanaDoNowejDajeTeSameWiersze()
        {
            Komunikaty komunikaty = new Komunikaty();
            using (Baza b = new Baza(BazaTowarow))
            using (new Zamykacz(f => komunikaty.Zamknij(f, typeof(Txt))))
            {
                string plik = Path.Combine(b.Katalog, "baza.txt");
                MainForm mf = new MainForm();
                // bez licencji menu odmawia (P_KOMUNIKACJA); okno Txt tworzone jak w menu
                StartTests.Pozycja(mf.MainMenuStrip.Items, "eksportZPlikuToolStripMenuItem").PerformClick();
                // The first collected message is expected to be the license expiry text from
                // lic_expire.
                Assert.Equal(mf.lic_expire, komunikaty[0]);
                using (Wykonaj(plik))
                    new Txt(1, true).ShowDialog();
                Assert.Equal("Eksport zakończony.", komunikaty[1]);
                string[] linie = File.ReadAllLines(plik, System.Text.Encoding.GetEncoding(852));
                Assert.Equal("zbptowar2\tZ", linie[0]);
                Assert.Equal("$1\tChleb żytni\t2\t1\t0\t1\t0\t5901234123457\t4.49\t0\t1\t0\t1\t0\t3.10\t0", linie[1]);
                using (Wykonaj(plik))
                    new Txt(0, false).ShowDialog();
                Assert.Equal("Import zakończony.", komunikaty[komunikaty.Count - 1]);
                // The import is expected to create a base named NowaBaza with pid 2, and the
                // remaining assertions compare base 1 with base 2.
                Assert.Equal(2, (int)MainForm.DB.GetValueSQL("select pid from bazy where nazwa='NowaBaza'"));
                string towary = "select plu, nazwa, id_vat, id_grupy, mp, id_jm, bl, ean, cena, op, wyl_zrn, wpr_ceny, lista_podr, licz_starz, cena_zak, STOP from produkty where skasowany = 0 and pid_bazy=";
                Assert.Equal(OknaProgramu.Wiersze(towary + "1 order by plu"), OknaProgramu.Wiersze(towary + "2 order by plu"));
                // Guards against both sides being empty: Ser gouda, with its empty EAN, must be
                // among the imported products.
                Assert.Contains("Ser gouda", OknaProgramu.Wiersze(towary + "2"));
                Assert.Equal(OknaProgramu.Wiersze("select id, grupa from grupy where pid_bazy=1 order by id"), OknaProgramu.Wiersze("select id, grupa from grupy where pid_bazy=2 order by id"));
                Assert.Equal(OknaProgramu.Wiersze("select id, jm, mp, przelicznik from jm where pid_bazy=1 order by id"), OknaProgramu.Wiersze("select id, jm, mp, przelicznik from jm where pid_bazy=2 order by id"));
                Assert.Equal(OknaProgramu.Wiersze("select id, vat from vat where pid_bazy=1 order by id"), OknaProgramu.Wiersze("select id, vat from vat where pid_bazy=2 order by id"));
                // The ZW symbol of the 0% rate is checked separately, because the vat comparison
                // above covers only id and rate.
                Assert.Equal("ZW", MainForm.DB.GetValueSQL("select symbol from vat where id=4 and pid_bazy=2"));
                string slowniki = "select vat.vat, grupa, jm.jm from produkty left join vat on vat.pid = pid_vat left join grupy on grupy.pid = pid_grupy"
                    + " left join jm on jm.pid = pid_jm where skasowany = 0 and produkty.pid_bazy=";
                // Compares the rate, group and unit each product resolves to through its pid
                // links, not just the stored ids.
                Assert.Equal(OknaProgramu.Wiersze(slowniki + "1 order by plu"), OknaProgramu.Wiersze(slowniki + "2 order by plu"));
                // The expected value shows Wiersze joining a row's fields with |. The extra EAN of
                // product 1 must come along with the base.
                Assert.Equal("1|2000000000015", OknaProgramu.Wiersze("select plu, ean from wielokody where pid_bazy=2"));
                mf.Dispose();
            }
        }
    }
}
