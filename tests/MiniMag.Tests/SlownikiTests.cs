/*
 * Exercises the dictionary tabs opened from the main window tree, together with the helpers the
 * test classes share. Each test builds a database with Baza, registers a Zamykacz predicate that
 * decides which shown forms get closed, builds MainForm and drives controls found by name or
 * caption. A modal dialog is handled by an Obsluz scope opened before the click that shows it, so
 * its action runs while the dialog is up. Results are read back from MainForm.DB through Wiersze
 * as pipe-joined rows, and Komunikaty keeps the text of each closed message box so the last one
 * can be asserted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace MiniMag.Tests
{
    /// <summary>
    /// Słowniki z drzewa okna głównego (TabUnits, addUnit, NewBaza)
    /// </summary>
    [Collection("MainForm")]
    public class SlownikiTests
    {
        [Fact]
        public void JednostkaDodanaPoprawionaIUsunietaAPustaNazwaOdrzucona()
        {
            // Collects the texts of the message boxes the Zamykacz below closes; addUnit is left
            // open so that only the Obsluz scopes handle it.
            Komunikaty k = new Komunikaty();
            using (new Baza(ImportEksportTests.BazaTowarow))
            using (new Zamykacz(f => k.Zamknij(f, typeof(addUnit))))
            {
                MainForm mf = new MainForm();
                mf.Show();
                // Opens the tab of the tree node tagged "jm" with pid 1; the cast throws if that
                // tab is not a TabUnits.
                TabUnits tu = (TabUnits)OknaProgramu.Otworz(mf, "jm", 1);
                DataGridView lista = (DataGridView)tu.Controls.Find("dataGridView1", true)[0];
                // The action types the unit name and a factor written with a decimal comma, then
                // saves; the scope must exist before Dodaj is clicked because that click shows the
                // dialog.
                using (OknaProgramu.Obsluz<addUnit>(a => { a.Controls.Find("jm", true)[0].Text = "op"; a.Controls.Find("przelicznik", true)[0].Text = "2,5"; OknaProgramu.Klik(a, "Zapisz"); }))
                    OknaProgramu.Klik(tu, "Dodaj");
                // The new unit is found under pid 3 with id 3, and its factor reads "2,500"
                // because Wiersze formats values with the current culture, so the expected text
                // assumes a comma decimal separator.
                Assert.Equal("3|op|2,500|1", OknaProgramu.Wiersze("select id, jm, przelicznik, pid_bazy from jm where pid=3"));
                // The grid now holds three units, which puts the new one at row index 2 for the
                // edit and delete steps below.
                Assert.Equal(3, lista.Rows.Count);
                // Saving with the name left empty must be rejected: the last collected message is
                // the length rule and the table still holds 3 rows.
                using (OknaProgramu.Obsluz<addUnit>(a => OknaProgramu.Klik(a, "Zapisz")))
                    OknaProgramu.Klik(tu, "Dodaj");
                Assert.Equal("Ilość znaków w tekście: JEDNOSTKA musi zawierać się w przedziale od: 1 do: 10", k[k.Count - 1]);
                Assert.Equal(3, (int)MainForm.DB.GetValueSQL("select count(*) from jm"));
                // Edytuj is pressed with the third row current, the unit added above.
                lista.CurrentCell = lista.Rows[2].Cells[1];
                using (OknaProgramu.Obsluz<addUnit>(a => { a.Controls.Find("jm", true)[0].Text = "opak"; OknaProgramu.Klik(a, "Zapisz"); }))
                    OknaProgramu.Klik(tu, "Edytuj");
                // Editing changes only the name; the id, factor and base link stay as they were
                // saved.
                Assert.Equal("3|opak|2,500|1", OknaProgramu.Wiersze("select id, jm, przelicznik, pid_bazy from jm where pid=3"));
                lista.CurrentCell = lista.Rows[2].Cells[1];
                // Usuń shows a confirmation that the Zamykacz closes; afterwards the unit must be
                // gone, leaving the two units the fixture had.
                OknaProgramu.Klik(tu, "Usuń");
                Assert.Equal("Czy usunąć jednostkę miary?", k[k.Count - 1]);
                Assert.Equal("szt,kg", OknaProgramu.Wiersze("select group_concat(jm) from jm"));
                mf.Dispose();
            }
        }

        [Fact]
        public void WyborMagazynuZwracaJegoId()
        {
            // Two warehouses with ids 4 and 7; the picker is expected to list them so that row 1
            // is Zaplecze, the one with id 7.
            using (new Baza("insert into magazyn (id, nazwa, pid_sklepu, pid_bazy) values(4, 'Główny', 1, 1)",
                            "insert into magazyn (id, nazwa, pid_sklepu, pid_bazy) values(7, 'Zaplecze', 1, 1)"))
            using (new Zamykacz(f => f is Licencja))
            {
                // MainForm is built but never shown; StartTests checks that its constructor leaves
                // a database connection, which Units then reads.
                MainForm mf = new MainForm();
                Units u = new Units("magazyn");
                object nazwa = null;
                // Inside ShowDialog the action makes the second row current, records its name and
                // clicks Wybierz, so the assertions can tie the chosen name to m_pid.
                using (OknaProgramu.Obsluz<Units>(o =>
                {
                    DataGridView lista = (DataGridView)o.Controls.Find("dataGridView1", true)[0];
                    lista.CurrentCell = lista.Rows[1].Cells["nazwa"];
                    nazwa = lista.CurrentCell.Value;
                    OknaProgramu.Klik(o, "Wybierz");
                }))
                    u.ShowDialog();
                Assert.Equal("Zaplecze", nazwa);
                // m_pid carries the id of the chosen row, 7, not its row index 1.
                Assert.Equal(7, u.m_pid);
                mf.Dispose();
            }
        }

        [Fact]
        public void NowaBazaRazWLiscieBazZKolumnamiRaz()
        {
            using (new Baza(ImportEksportTests.BazaTowarow))
            using (new Zamykacz(f => f is Licencja))
            {
                MainForm mf = new MainForm();
                mf.Show();
                // Node "bazy" with pid -2 opens the goods-base list, which is also a TabUnits.
                TabUnits tu = (TabUnits)OknaProgramu.Otworz(mf, "bazy", -2);
                // Only MyTextBox controls placed directly on NewBaza get the name; text boxes
                // nested in containers are not reached by this loop.
                using (OknaProgramu.Obsluz<NewBaza>(nb => { foreach (Control c in nb.Controls) if (c is MyTextBox) c.Text = "Baza A"; OknaProgramu.Klik(nb, "Utwórz"); }))
                    OknaProgramu.Klik(tu, "Dodaj");
                DataGridView lista = (DataGridView)tu.Controls.Find("dataGridView1", true)[0];
                List<string> kolumny = new List<string>();
                // Only visible headers are taken; comparing the whole list catches a column that
                // was added twice when the list was reloaded.
                foreach (DataGridViewColumn c in lista.Columns) if (c.Visible) kolumny.Add(c.HeaderText);
                Assert.Equal(new[] { "Nr", "Nazwa", "Kasy", "Towary" }, kolumny);
                // The fixture's base plus the new one; the new base is row 1 with id 2.
                Assert.Equal(2, lista.Rows.Count);
                Assert.Equal("Baza A", lista.Rows[1].Cells["nazwa"].Value);
                Assert.Equal(2, lista.Rows[1].Cells["id"].Value);
                mf.Dispose();
            }
        }
    }

    /// <summary>
    /// Nowa baza towarowa z towarów innej bazy (NewBaza, NewBazaUstaw)
    /// </summary>
    [Collection("MainForm")]
    public class NoweBazyTests
    {
        [Fact]
        public void NowaBazaZTowarowInnejBazyZPrzesunietymiPLU()
        {
            Komunikaty k = new Komunikaty();
            using (new Baza(ImportEksportTests.BazaTowarow))
            using (new Zamykacz(f => k.Zamknij(f, typeof(NewBaza), typeof(NewBazaUstaw))))
            {
                MainForm mf = new MainForm();
                mf.Show();
                TabUnits tu = (TabUnits)OknaProgramu.Otworz(mf, "bazy", -2);
                // This scope wraps the NewBaza one because NewBazaUstaw opens from inside
                // NewBaza's action, on the "Przesuń PLU..." click.
                using (OknaProgramu.Obsluz<NewBazaUstaw>(u =>
                {
                    ((RadioButton)u.Controls.Find("dolRadio", true)[0]).Checked = true;
                    // The offset field gets 10 after dolRadio is chosen, then Zastosuj is clicked.
                    u.Controls.Find("myTextBox1", true)[0].Text = "10";
                    OknaProgramu.Klik(u, "Zastosuj");
                }))
                using (OknaProgramu.Obsluz<NewBaza>(nb =>
                {
                    // These controls are private fields of NewBaza, so Pole reads them by
                    // reflection instead of through Controls.Find.
                    OknaProgramu.Pole<MyTextBox>(nb, "tbNazwa").Text = "Baza B";
                    OknaProgramu.Pole<ComboBox>(nb, "comboBazy").SelectedIndex = 1;
                    OknaProgramu.Pole<CheckBox>(nb, "cbWszystkie").Checked = true;
                    OknaProgramu.Klik(nb, "Przesuń PLU...");
                    OknaProgramu.Klik(nb, "Utwórz");
                }))
                    OknaProgramu.Klik(tu, "Dodaj");
                // The new base gets pid 2, following the fixture's base.
                Assert.Equal("2|Baza B", OknaProgramu.Wiersze("select pid, nazwa from bazy where nazwa='Baza B'"));
                // Products of base 2 are expected with shifted PLUs, keeping their group, VAT and
                // unit ids, in PLU order.
                Assert.Equal("11|Chleb żytni|1|2|1\n17|Ser gouda|3|1|2", OknaProgramu.Wiersze("select plu, nazwa, id_grupy, id_vat, id_jm from produkty where pid_bazy=2 order by plu"));
                Assert.Equal("Pieczywo,Nabiał żółty", OknaProgramu.Wiersze("select group_concat(grupa) from grupy where pid_bazy=2"));
                // VAT rates are copied with their ids; the values print as "23,00" because Wiersze
                // formats with the culture.
                Assert.Equal("1|23,00\n2|8,00\n4|0,00", OknaProgramu.Wiersze("select id, vat from vat where pid_bazy=2 order by id"));
                // wielokod idzie za swoim towarem na jego nowe PLU
                Assert.Equal("11|2000000000015|Chleb żytni", OknaProgramu.Wiersze("select w.plu, w.ean, p.nazwa from wielokody w join produkty p on p.pid = w.pid_towaru where w.pid_bazy=2"));
                mf.Dispose();
            }
        }
    }

    /// <summary>
    /// Okna programu w testach: zakładka z drzewa, okno modalne obsłużone i zamknięte, przycisk po napisie
    /// </summary>
    static class OknaProgramu
    {
        // zaznaczenie węzła drzewa i otwarcie jego zakładki, jak dwuklik w drzewie
        internal static TabPage Otworz(MainForm mf, string nazwa, int pid)
        {
            // Depth-first walk over every node using an explicit stack. The walk does not stop at
            // a match, so when several nodes carry the same name and pid, the last one visited
            // stays selected.
            TreeView drzewo = (TreeView)mf.Controls.Find("treeView1", true)[0];
            Stack<TreeNodeCollection> doPrzejscia = new Stack<TreeNodeCollection>();
            doPrzejscia.Push(drzewo.Nodes);
            while (doPrzejscia.Count > 0)
                foreach (TreeNode w in doPrzejscia.Pop())
                {
                    if (w.Tag is MainForm.nodeID && ((MainForm.nodeID)w.Tag).nazwa == nazwa && ((MainForm.nodeID)w.Tag).pid == pid) drzewo.SelectedNode = w;
                    doPrzejscia.Push(w.Nodes);
                }
            mf.CreateTabIfNotExist();
            // The tab is then looked up among the direct children of tabControl1 by the same name
            // and pid in its Tag; null comes back when none matches.
            foreach (Control c in mf.Controls.Find("tabControl1", true)[0].Controls)
                if (c.Tag is MainForm.nodeID && ((MainForm.nodeID)c.Tag).nazwa == nazwa && ((MainForm.nodeID)c.Tag).pid == pid) return (TabPage)c;
            return null;
        }

        // pierwsze pokazane okno typu T: akcja na wątku testu, potem zamknięcie
        internal static Zamykacz Obsluz<T>(Action<T> akcja) where T : Form
        {
            // Remembers the forms already handled, so the action runs once per form even when the
            // predicate is called again for that form. The result is true for every T form and
            // false for all others.
            HashSet<Form> obsluzone = new HashSet<Form>();
            return new Zamykacz(f => { if (f is T && obsluzone.Add(f)) akcja((T)f); return f is T; });
        }

        internal static bool Klik(Control okno, string napis)
        {
            // Depth-first over child controls: the first Button whose Text equals napis exactly is
            // clicked and the search stops. The method returns false when nothing matches, and
            // callers that ignore the result get no error.
            foreach (Control c in okno.Controls)
            {
                if (c is Button && c.Text == napis) { ((Button)c).PerformClick(); return true; }
                if (Klik(c, napis)) return true;
            }
            return false;
        }

        // prywatne pole okna (kontrolka bez nazwy)
        internal static T Pole<T>(object okno, string nazwa)
        {
            // GetField with NonPublic|Instance searches only fields declared on the runtime type,
            // so a private field of a base class is not found and GetValue then throws on null. A
            // field of another type fails the cast.
            return (T)okno.GetType().GetField(nazwa, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(okno);
        }

        internal static string Wiersze(string sql)
        {
            List<string> w = new List<string>();
            // Each row becomes its values joined by "|", and rows are joined by "\n". Values use
            // their default ToString, so DBNull gives an empty slot and decimals follow the
            // current culture. Example: the row 3, op, 2.500, 1 gives "3|op|2,500|1"; no rows
            // gives an empty string.
            foreach (DataRow r in MainForm.DB.GetDTFromDB(sql).Rows) w.Add(string.Join("|", r.ItemArray));
            return string.Join("\n", w);
        }
    }

    /// <summary>
    /// Treści komunikatów (MessageBox pod Mono), które zamykacz zamyka; okno główne i okna podanych typów zostają
    /// </summary>
    public class Komunikaty : List<string>
    {
        /// <summary>
        /// Forms whose text has already been recorded, so a form seen again adds no second entry.
        /// </summary>
        readonly HashSet<Form> widziane = new HashSet<Form>();

        public bool Zamknij(Form f, params Type[] zostaja)
        {
            // MainForm and forms of exactly the listed types return false. Array.IndexOf compares
            // the exact runtime type, so a subclass of a listed type is still closed.
            if (f is MainForm || Array.IndexOf(zostaja, f.GetType()) >= 0) return false;
            // The text comes from a private msgbox_text field on the form's runtime type. A form
            // without that field gives null, is still reported true and adds nothing.
            object tekst = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f);
            if (widziane.Add(f) && tekst != null) Add((string)tekst);
            return true;
        }
    }
}
