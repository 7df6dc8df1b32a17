/*
 * Checks that the database repair item of the main menu compacts the file and keeps its data. The
 * base is grown with 2000 random rows that are then deleted, so the repaired file must come out
 * smaller. A Zamykacz closes every window except the main form and records their titles. The test
 * then checks the backup, the temporary file and the surviving shop row.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MiniMag.Tests
{
    /// <summary>
    /// Narzędzia bazy z menu programu
    /// </summary>
    [Collection("MainForm")]
    public class NarzedziaTests
    {
        [Fact]
        public void KompaktowanieNaprawiaIZachowujeDane()
        {
            string[] dane = {
                StartTests.Sklep[0],
                "insert into komunikaty (znak, tekst) with recursive n(x) as (select 1 union all select x + 1 from n where x < 2000) select 'x', hex(randomblob(40)) from n",
                "delete from komunikaty where znak = 'x'" };
            using (Baza b = new Baza(dane))
            using (Zamykacz z = new Zamykacz(f => !(f is MainForm)))
            {
                // Size taken before the repair, for the smaller-file check.
                long przed = new FileInfo(b.Plik).Length;
                MainForm mf = new MainForm();
                StartTests.Pozycja(mf.MainMenuStrip.Items, "naprawianieBazyToolStripMenuItem").PerformClick();
                Assert.Equal(new[] { "Licencja", "miniMAG" }, z.Zamkniete);
                Assert.True(File.Exists(Path.Combine(b.Katalog, "minimag.bak")));
                Assert.False(File.Exists(Path.Combine(b.Katalog, "new.sdf")));
                Assert.True(new FileInfo(b.Plik).Length < przed);
                Assert.Equal(1, (int)MainForm.DB.GetValueSQL("select count(*) from sklepy"));
                mf.Dispose();
            }
        }
    }
}
