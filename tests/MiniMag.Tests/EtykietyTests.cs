using System.Windows.Forms;
using Xunit;

namespace MiniMag.Tests
{
    /// <summary>
    /// Etykiety: okno wyboru bazy etykiet (ServerTerminal.ZrobKody)
    /// </summary>
    [Collection("MainForm")]
    public class EtykietyTests
    {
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
                Assert.Equal(1, bazy.Items.Count);
                Assert.Equal("Etykiety z terminala", bazy.GetItemText(bazy.Items[0]));
                ((RadioButton)et.Controls.Find("rbNowa", true)[0]).Checked = true;
                Button ok = (Button)et.Controls.Find("btOK", true)[0];
                ok.PerformClick();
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
