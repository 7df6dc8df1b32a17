/*
 * Tests that the product tab and the dictionary tab list only rows belonging to the given base.
 * Each test runs its inserts through a Baza inside a using block and constructs DB(true). It then
 * builds the tab and gives it a BindingContext so its grid fills. Finally it finds dataGridView1
 * by name and checks rows and columns. The MainForm collection keeps these tests from running in
 * parallel with others in that collection.
 */
using System.Windows.Forms;
using Xunit;

namespace MiniMag.Tests
{
    /// <summary>
    /// Zakładki bazy towarowej: towary (TabArticle) i słowniki (TabUnits)
    /// </summary>
    [Collection("MainForm")]
    public class TowaryTests
    {
        [Fact]
        public void ZakladkaBazyPokazujeNieskasowaneTowaryTejBazy()
        {
            // Four products: two live ones of base 1, one deleted (skasowany 1) and one of base 2;
            // only the first two should be listed.
            using (new Baza("insert into vat (pid, id, vat, symbol, pid_bazy) values(1, 1, 23, 'A', 1)",
                            "insert into produkty (plu, nazwa, cena, pid_vat, pid_bazy, skasowany) values(2, 'Mąka', 3.49, 1, 1, 0)",
                            "insert into produkty (plu, nazwa, cena, pid_vat, pid_bazy, skasowany) values(1, 'Cukier', 4.10, 1, 1, 0)",
                            "insert into produkty (plu, nazwa, cena, pid_bazy, skasowany) values(3, 'Usunięty', 1, 1, 1)",
                            "insert into produkty (plu, nazwa, cena, pid_bazy, skasowany) values(4, 'Inna baza', 1, 2, 0)"))
            {
                new DB(true);
                TabArticle zakladka = new TabArticle(1);
                // w programie zakładka leży w oknie głównym; bez BindingContext siatka nie tworzy wierszy
                zakladka.BindingContext = new BindingContext();
                DataGridView lista = (DataGridView)zakladka.Controls.Find("dataGridView1", true)[0];
                Assert.Equal(2, lista.Rows.Count);
                // Cukier is inserted after Mąka yet expected in row 0, so the test pins down the
                // grid's row order.
                Assert.Equal("Cukier", lista.Rows[0].Cells["nazwa"].Value);
                // A decimal literal is needed here: Assert.Equal compares the boxed values, so a
                // double 4.1 in the cell would not be equal.
                Assert.Equal(4.10m, lista.Rows[0].Cells["cena"].Value);
                // Symbol A reaches the product row through pid_vat 1, which matches the vat row's
                // pid.
                Assert.Equal("A", lista.Rows[1].Cells["symbol"].Value);
            }
        }

        [Fact]
        public void SlownikStawekVatTylkoTejBazy()
        {
            // Id 1 appears in both bases, so a count of two shows the rows are filtered by
            // pid_bazy, not by id.
            using (new Baza("insert into vat (id, vat, symbol, pid_bazy) values(2, 8, 'B', 1)",
                            "insert into vat (id, vat, symbol, pid_bazy) values(1, 23, 'A', 1)",
                            "insert into vat (id, vat, symbol, pid_bazy) values(1, 5, 'C', 2)"))
            {
                new DB(true);
                TabUnits zakladka = new TabUnits("vat", 1);
                zakladka.BindingContext = new BindingContext();
                DataGridView lista = (DataGridView)zakladka.Controls.Find("dataGridView1", true)[0];
                Assert.Equal(2, lista.Rows.Count);
                Assert.Equal("Stawka", lista.Columns["vat"].HeaderText);
                Assert.False(lista.Columns["pid_bazy"].Visible);
                // Contains checks both rows, leaving their order unasserted.
                Assert.Contains(23m, new[] { lista.Rows[0].Cells["vat"].Value, lista.Rows[1].Cells["vat"].Value });
            }
        }
    }
}
