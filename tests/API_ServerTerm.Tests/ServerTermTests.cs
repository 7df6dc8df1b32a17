/*
 * These xUnit tests exercise the ServerTerm library against a database opened in a fresh temporary
 * folder for each test class instance. The constructor opens it and Dispose closes it and deletes
 * the folder, so every test starts from an empty store. Tests fill tables either through the
 * library's objects (BazyTow, Kontrahenci, Typy) or with raw SQL through st.sql, then read the
 * result back through both routes. Some tests also drive named shared variables and triggers, or a
 * Windows Forms dialog, and restore or wait on them before asserting.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using API_Private;
using API_ServerTerm;
using ServerWiFi;
using Xunit;

namespace API_ServerTerm.Tests
{
    /// <summary>
    /// Zadania biblioteki na bazie terminal_pc.sdf w katalogu tymczasowym
    /// </summary>
    public class ServerTermTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps parallel or repeated runs from sharing a database folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "st_" + Guid.NewGuid().ToString("N"));
        readonly ServerTerm st = new ServerTerm();

        public ServerTermTests()
        {
            Directory.CreateDirectory(dir);
            Assert.True(st.Otworz(dir));
        }

        /// <summary>
        /// Zamknij runs before Directory.Delete so the database file is released before the folder
        /// is removed.
        /// </summary>
        public void Dispose()
        {
            st.Zamknij();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The bool is concatenated as "True" or "False", and id_bazy_api is fixed at 5. The new
        /// pid is read back with max(pid), which works only while this helper's insert is the
        /// newest row.
        /// </summary>
        int Dokument(string nazwa, string typ, bool kompletacja, int id_bazy)
        {
            st.sql("insert into dokumenty (nazwa,nr_paczki,data,nazwa_terminal,typ,kompletacja,id_kontrah,id_bazy,id_bazy_api) values('"
                + nazwa + "',1,'2024-03-05 10:00:00','T1','" + typ + "','" + kompletacja + "',0," + id_bazy + ",5)");
            return (int)st.sql("select max(pid) from dokumenty");
        }

        [Fact]
        public void BazaTowarowZTowaremIDodatkowymKodem()
        {
            BazyTow b = st.BazyTow();
            Assert.True(b.Dodaj(7, "Sklep Łódź", RodzajBazyTow.BazaTow));
            // The test expects the base name to be stored with Polish diacritics replaced by plain
            // letters, so "Łódź" becomes "Lodz".
            Assert.Equal("Sklep Lodz", b.nazwa);
            Assert.False(b.DodajTowar("5901234123457", "Mąka", 2.5, 3.99, "u1", "", "").db_null);
            Assert.True(b.DodajDodEan("5901234123457", "2000000000015", 6m));
            Assert.Equal(1, b.ZliczTowary());

            BazyTow b2 = st.BazyTow();
            Assert.True(b2.Znajdz(7));
            Assert.Equal(RodzajBazyTow.BazaTow, b2.rodzaj);
            Towar t = b2.ZnajdzTowar("5901234123457");
            Assert.Equal("Maka", t.nazwa);
            Assert.Equal(3.99, t.cena);
            // The stored multiplier is read as double and cast to decimal, so 6 must round-trip
            // exactly.
            Assert.Equal(6m, (decimal)Convert.ToDouble(st.sql("select przelicznik from wielo_kody where ean_dod='2000000000015'")));
            Assert.True(b2.ZnajdzTowar("000").db_null);
        }

        [Fact]
        public void TowarZmienionyIUsunietyZDodatkowymiKodami()
        {
            BazyTow b = st.BazyTow();
            b.Dodaj(3, "Magazyn", RodzajBazyTow.Magazyn);
            Towar t = b.DodajTowar("111", "Cukier", 1, 2, "", "", "");
            t.DodajDodEan("222");
            t.cena = 4.5;
            t.Zmien();
            Assert.Equal(4.5, b.ZnajdzTowar("111").cena);
            t.Usun();
            Assert.True(b.ZnajdzTowar("111").db_null);
            // Deleting the product is expected to remove its extra code from wielo_kody as well.
            Assert.Equal(0, (int)st.sql("select count(*) from wielo_kody"));
        }

        [Fact]
        public void DokumentZTerminalaCzytanyPozycjami()
        {
            int pid = Dokument("PZ/1", "PZ", false, 0);
            st.sql("insert into poz_dok (id,ean,ilosc,ilosc_gm,cena,nazwa,pole1) values(" + pid + ",'111',2,2,3.5,'Cukier','uwaga')");
            st.sql("insert into poz_dok (id,ean,ilosc,ilosc_gm,cena,nazwa) values(" + pid + ",'222',1,6,1.25,'Sól')");
            Dokumenty d = st.Dokumenty();
            Assert.True(d.ZnajdzDok(pid));
            Assert.Equal("PZ", d.typ);
            Poz_Dok p = d.DajPozyDok();
            Assert.Equal(2, p.ile_poz);
            Assert.Equal("111", p.ean);
            Assert.Equal("uwaga", p.uwagi);
            Assert.True(p.Nastepny());
            Assert.Equal(6, p.ilosc_mag);
            Assert.Equal(1.25, p.cena);
            Assert.False(p.Nastepny());
            Assert.True(p.Koniec);
            Assert.Equal("222", p.ean);
            Assert.Equal("111", p.ZnajdzPozycje("111").ean);
        }

        [Fact]
        public void UsuniecieDokumentuKompletacjiUsuwaJegoBaze()
        {
            BazyTow b = st.BazyTow();
            b.Dodaj(9, "Kompletacja 1", RodzajBazyTow.Kompletacja);
            b.DodajTowar("111", "Cukier", 1, 2, "", "", "");
            // The internal id of the base created with API id 9 links the completion document to
            // that base.
            int id_bazy = (int)st.sql("select id from bazy where id_bazy_api=9");
            int pid = Dokument("KOMP/1", "PZ", true, id_bazy);
            Dokumenty d = st.Dokumenty();
            Assert.True(d.ZnajdzDok(pid));
            Assert.True(d.Usun());
            Assert.False(d.CzySaDokumenty());
            Assert.Equal(0, (int)st.sql("select count(*) from bazy"));
            Assert.Equal(0, (int)st.sql("select count(*) from produkty"));
        }

        [Fact]
        public void NoweTowaryListowaneIUsuwane()
        {
            // Only the row with id -4 is expected as a new product, and its id_bazy is expected to
            // read 4. The row with id 4 must stay after Usun, leaving one row.
            st.sql("insert into produkty (id,ean,nazwa,cena) values(-4,'590','Nowy',2.5)");
            st.sql("insert into produkty (id,ean,nazwa,cena) values(4,'591','Stary',1)");
            NoweTowary nt = st.NoweTowary();
            Assert.Equal(1, nt.ile_poz);
            Assert.True(nt.Znajdz("590"));
            Assert.Equal(4, nt.id_bazy);
            Assert.True(nt.Usun());
            Assert.False(nt.CzySaNoweTow());
            Assert.Equal(1, (int)st.sql("select count(*) from produkty"));
        }

        [Fact]
        public void KontrahenciITypyZastepowane()
        {
            Kontrahenci k = st.Kontrahenci();
            Assert.True(k.Dodaj("Firma 'A'", "123", 77));
            int pidK = (int)st.sql("select pid from kontrahenci where nip='123'");
            st.Typy().Dodaj("PZ", "Przyjęcie");
            Dokument("PZ/2", "PZ", false, 0);
            st.sql("update dokumenty set id_kontrah=" + pidK);
            // id_kontrahe is expected to be 77, the third argument given to Dodaj, not the row's
            // pid.
            Assert.Equal(77, st.Dokumenty().id_kontrahe);
            k.UsunWszystko();
            st.Typy().UsunWszystko();
            Assert.Equal(0, (int)st.sql("select count(*) from kontrahenci") + (int)st.sql("select count(*) from typy"));
        }

        [Fact]
        public void StanSerweraCzytanyRazIZerowany()
        {
            // Value 2 maps to Transfer_danych on the first read. The second read expects
            // Nie_aktywny, so reading resets the flag.
            new Int32Shared("is_active").WriteVar(2);
            Assert.Equal(StatusSerwera.Transfer_danych, st.AktywnyServer());
            Assert.Equal(StatusSerwera.Nie_aktywny, st.AktywnyServer());
            st.WylaczSerwer(true);
            Assert.Equal(1, new Int32Shared("st_stop_serv_term").ReadVar());
            // Writes the stop flag back to zero so the request made by WylaczSerwer is not left
            // behind for later runs.
            new Int32Shared("st_stop_serv_term").WriteVar(0);
        }

        [Fact]
        public void ZdarzenieSerweraWywolujeDelegataRaz()
        {
            // Zeroes the trigger first so a value left by an earlier run cannot fire the delegate
            // early.
            new Int32Shared("dok_triger").WriteVar(0);
            Dokumenty d = st.Dokumenty();
            int ile = 0;
            d.Delegate_NoweDok = delegate { Interlocked.Increment(ref ile); };
            new Trigers("dok_triger").NewObject(new ApiOnlySTNotApi { OnlySTKnowIt = 564523 });
            // Polls for up to 50 × 50 ms = 2.5 s until the first call, then waits 300 ms more so a
            // duplicate call would be counted.
            for (int i = 0; i < 50 && ile == 0; i++) Thread.Sleep(50);
            Thread.Sleep(300);
            Assert.Equal(1, ile);
            Assert.Throws<Exception>(() => new Trigers("dok_triger").NewObject(new ApiOnlySTNotApi { OnlySTKnowIt = 1 }));
            Assert.Throws<Exception>(() => new ServerTerm(null));
        }

        [Fact]
        public void WybranyDokumentOddanyProgramowiGM()
        {
            Dokument("BO/1", "BO", false, 0);
            int pid = Dokument("PZ/7", "PZ", false, 0);
            int wybrany = 0;
            object formaDok = new object(), oddana = null;
            FormForGM gm = new FormForGM { MakeDokument = (p, f) => { wybrany = p; oddana = f; } };
            // A Windows Forms timer ticks on the UI thread even while ShowDocs blocks. It finds
            // the open WiFiServer form and clicks its first button, which closes the dialog with
            // the current selection.
            System.Windows.Forms.Timer zegar = new System.Windows.Forms.Timer { Interval = 200 };
            zegar.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f is WiFiServer)
                        foreach (Control c in f.Controls)
                            if (c is Button) { ((Button)c).PerformClick(); return; }
            };
            zegar.Start();
            gm.ShowDocs(ApiTypeOfDoc.PZ, formaDok);
            zegar.Stop();
            // With a BO and a PZ document present, asking for PZ must hand back the PZ document's
            // pid and the same form object.
            Assert.Equal(pid, wybrany);
            Assert.Same(formaDok, oddana);
        }

        [Fact]
        public void PrzegladanieZestawuNaKrancachIUsuwanieOstatniego()
        {
            for (int i = 0; i < 3; i++) Dokument("D" + i, "MM", false, 0);
            Dokumenty d = st.Dokumenty();
            // At the first row, Poprzedni returns false and stays on D0. At the last row, Nastepny
            // returns false and stays on D2.
            Assert.False(d.Poprzedni());
            Assert.Equal("D0", d.symbol_dok);
            Assert.True(d.Ostatni());
            Assert.True(d.Koniec);
            Assert.False(d.Nastepny());
            Assert.Equal("D2", d.symbol_dok);
            // Deleting the last document moves the cursor back to D1 and leaves two documents.
            Assert.True(d.Usun());
            Assert.Equal("D1", d.symbol_dok);
            Assert.Equal(2, d.ile_dok);
        }
    }
}
