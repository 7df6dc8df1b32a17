/*
 * Drives the label module and the label-base selection window over fresh databases, closing
 * unwanted windows through a Zamykacz. The printed sheet is read back with a ZXing barcode reader.
 * Arkusz sets per-product counts and the label size, presses print, then renders the captured
 * preview document to an in-memory page image. The preview document reaches the test through a
 * one-element array that the window callback fills, so that callback must run before Arkusz
 * prints.
 */
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Xunit;
using ZXing;

namespace MiniMag.Tests
{
    /// <summary>
    /// Etykiety: moduł etykiet (metki) za sprawdzeniem licencji i okno wyboru bazy etykiet (ServerTerminal.ZrobKody)
    /// </summary>
    [Collection("MainForm")]
    public class EtykietyTests
    {
        static readonly string[] Towary = {
            "insert into bazy (pid, id, nazwa) values(1, 1, 'Sklep')",
            "insert into vat (pid, id, vat, symbol, pid_bazy) values(1, 1, 23, 'A', 1)",
            "insert into produkty (plu, nazwa, ean, cena, pid_vat, pid_bazy, skasowany) values(7, 'Cukier', '5901234123457', 3.49, 1, 1, 0)",
            "insert into produkty (plu, nazwa, ean, cena, pid_vat, pid_bazy, skasowany) values(8, 'Agrest', '1501234567891', 9.99, 1, 1, 0)",
            "insert into produkty (plu, nazwa, ean, cena, pid_vat, pid_bazy, skasowany) values(9, 'Mąka', '5900000000008', 2.10, 1, 1, 0)" };

        /// <summary>
        /// Moduł otwarty za sprawdzeniem licencji tak jak w pozycji Etykiety: liczba etykiet przy towarach, rozmiar
        /// 100 x 50 mm, Drukuj otwiera podgląd; zwraca stronę arkusza narysowaną przez ten sam dokument
        /// </summary>
        static Bitmap Arkusz(Zamykacz z, PrintDocument[] dokument, ref metki.Form1 m, params int[] ile)
        {
            m = new metki.Form1();
            m.Show();
            DataTable towary = (DataTable)((DataGridView)m.Controls.Find("dgvTowary", true)[0]).DataSource;
            for (int i = 0; i < ile.Length; i++)
                towary.Rows[i]["ile"] = ile[i];
            ((NumericUpDown)m.Controls.Find("nudSzerokosc", true)[0]).Value = 100;
            ((NumericUpDown)m.Controls.Find("nudWysokosc", true)[0]).Value = 50;
            ((Button)m.Controls.Find("btDrukuj", true)[0]).PerformClick();
            // Clearing here drops the windows closed while the preview opened, so later assertions
            // see only windows closed while the page is drawn.
            z.Zamkniete.Clear();
            // PreviewPrintController renders pages to images instead of a printer, and the first
            // page image is the sheet that gets decoded.
            PreviewPrintController strony = new PreviewPrintController();
            dokument[0].PrintController = strony;
            dokument[0].Print();
            return (Bitmap)strony.GetPreviewPageInfo()[0].Image;
        }

        static string Kod(Bitmap strona)
        {
            // Decode returns null when it finds no barcode, so a sheet without a readable code
            // makes this line throw and fails the test.
            return new BarcodeReader { Options = { TryHarder = true } }.Decode(strona).Text;
        }

        /// <summary>Zamyka każde nowe okno poza modułem; z podglądu wydruku zapamiętuje jego dokument</summary>
        static Zamykacz ZamykaczPodgladu(PrintDocument[] dokument)
        {
            return new Zamykacz(f =>
            {
                if (f is PrintPreviewDialog) dokument[0] = ((PrintPreviewDialog)f).Document;
                return !(f is metki.Form1);
            });
        }

        [Fact]
        public void ArkuszEtykietZKodamiEanTowarowBazy()
        {
            PrintDocument[] dokument = new PrintDocument[1];
            using (new Baza(Towary))
            using (Zamykacz z = ZamykaczPodgladu(dokument))
            {
                MainForm mf = new MainForm();
                int otwarte = Application.OpenForms.Count;
                StartTests.Pozycja(mf.MainMenuStrip.Items, "moduToolStripMenuItem").PerformClick();
                // Without a license the menu item only produces the Licencja and miniMAG windows
                // and leaves the open-form count unchanged, so Arkusz creates the module directly.
                Assert.Equal(new[] { "Licencja", "miniMAG" }, z.Zamkniete);
                Assert.Equal(otwarte, Application.OpenForms.Count);
                metki.Form1 m = null;
                // With counts 0, 2, 0 only the second grid row gets labels, and that row is
                // expected to be Cukier, so exactly one printable row and its EAN are expected.
                Bitmap strona = Arkusz(z, dokument, ref m, 0, 2, 0);
                Assert.Single(m.towaryDoDruku.Rows);
                Assert.Equal("Cukier", m.towaryDoDruku.Rows[0][0]);
                Assert.Equal(3.49m, m.towaryDoDruku.Rows[0][2]);
                Assert.Equal("5901234123457", Kod(strona));
                Assert.Empty(z.Zamkniete);
                m.Close();
                mf.Dispose();
            }
        }

        [Fact]
        public void EanZNieznanymKodemKrajuJedenKomunikatIDalszeTowary()
        {
            PrintDocument[] dokument = new PrintDocument[1];
            using (new Baza(Towary))
            using (Zamykacz z = ZamykaczPodgladu(dokument))
            {
                MainForm mf = new MainForm();
                metki.Form1 m = null;
                // With counts 2, 1, 0, the code of the row with two labels is expected to raise
                // exactly one Błąd message while the page is drawn. Drawing continues, and
                // Cukier's code is still found on the sheet.
                Bitmap strona = Arkusz(z, dokument, ref m, 2, 1, 0);
                Assert.Equal(new[] { "Błąd" }, z.Zamkniete);
                Assert.Equal("5901234123457", Kod(strona));
                m.Close();
                mf.Dispose();
            }
        }

        [Fact]
        public void OknoBazyEtykietNowaBazaTylkoZNazwa()
        {
            using (new Baza("insert into bazy (id, nazwa, id_kasy) values(1, 'Baza główna', 0)",
                            "insert into bazy (id, nazwa, id_kasy) values(2, 'Etykiety z terminala', -10087)"))
            using (Zamykacz z = new Zamykacz(f => !(f is Etykiety)))
            {
                MainForm mf = new MainForm();
                Etykiety et = new Etykiety();
                et.Show();
                ComboBox bazy = (ComboBox)et.Controls.Find("cbBazy", true)[0];
                // Of the two inserted bases, only the one named Etykiety z terminala is expected
                // in the list.
                Assert.Equal(1, bazy.Items.Count);
                Assert.Equal("Etykiety z terminala", bazy.GetItemText(bazy.Items[0]));
                ((RadioButton)et.Controls.Find("rbNowa", true)[0]).Checked = true;
                Button ok = (Button)et.Controls.Find("btOK", true)[0];
                ok.PerformClick();
                // An empty name must not be accepted, so ok stays false. By this point the closer
                // has taken away the Licencja and miniMAG windows.
                Assert.False(et.ok);
                Assert.Equal(new[] { "Licencja", "miniMAG" }, z.Zamkniete);
                et.Controls.Find("tbNazwa", true)[0].Text = "Półka 3";
                ok.PerformClick();
                Assert.True(et.ok);
                Assert.True(et.nowa);
                Assert.Equal("Półka 3", et.nazwaBazy);
                mf.Dispose();
            }
        }
    }
}
