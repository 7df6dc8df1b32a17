/*
 * Reports where a product's primary EAN and an extra code (wielokody) of a product in the same
 * base are equal once leading zeros are stripped, and offers actions on those matches. The Load
 * handler fills dt1 and dt2 from the database and binds the matching pairs through bs to the grid.
 * The edit buttons open Towar for the selected row's primary or extra product, and the save button
 * writes the grid to a tab-separated text file. The delete and zero-stripping buttons send SQL
 * through DB.db, built from the grid rows or from the tables loaded at Load, so Load has to run
 * first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System. Text.RegularExpressions;
using System.Linq;

namespace MiniMag
{
    public partial class RaportZdublowanychKodowEAN : Form
    {
        /// <summary>
        /// Rows loaded at Load: dt1 holds non-deleted products with their base name, dt2 the extra
        /// codes of non-deleted products; neither is reassigned later, so the zero-stripping
        /// handler works on these snapshots.
        /// </summary>
        DataTable dt1;
        DataTable dt2;
        /// <summary>
        /// Source behind the grid; its Position is what the edit handlers save and restore around
        /// the Towar dialog.
        /// </summary>
        BindingSource bs = new BindingSource();

        public RaportZdublowanychKodowEAN()
        {
            InitializeComponent();
        }

        private void RaportZdublowanychKodowEAN_Load(object sender, EventArgs e)
        {
            // Answering No closes the form at once, leaving dt1, dt2 and the grid unassigned.
            if (MessageBox.Show("UWAGA: raport może zająć do kilkunastu minut. \n\nCzy kontynuować?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                Close();
            else
            {
                dt1 = DB.db.GetDTFromDB("SELECT plu, produkty.nazwa, ean, pid_bazy, produkty.pid, bazy.nazwa AS nazwa_bazy FROM produkty INNER JOIN bazy ON bazy.pid=produkty.pid_bazy WHERE skasowany='false'");
                dt2 = DB.db.GetDTFromDB("SELECT wielokody.plu, wielokody.ean, nazwa, pid_towaru, wielokody.pid_bazy, wielokody.pid FROM wielokody INNER JOIN produkty ON pid_towaru=produkty.pid WHERE skasowany='false'");
                // Cross join of every product with every extra code, so the work grows with the
                // product of the two row counts, which is why the prompt above warns about the
                // running time.
                var pary = from r1 in dt1.AsEnumerable()
                           from r2 in dt2.AsEnumerable()
                           select new { r1, r2 };
                // A pair matches when both codes are equal after stripping leading zeros and both
                // belong to the same base; e.g. product ean 05901234567 and extra code 5901234567
                // both become 5901234567. The EAN shown is the extra code's stored text, which the
                // delete handler later matches exactly.
                var zdublowane = pary.Where(a => (a.r1.Field<string>("ean") != null) && (a.r1.Field<string>("ean").TrimStart(new char[] { '0' }) == a.r2.Field<string>("ean").TrimStart(new char[] { '0' })) &&
                                a.r1.Field<int>("pid_bazy") == a.r2.Field<int>("pid_bazy"))
                           .Select(a => new 
                           {
                               plu1 = a.r1.Field<int>("plu"), 
                               nazwa1 = a.r1.Field<string>("nazwa"), 
                               plu2 = a.r2.Field<int>("plu"),
                               nazwa2 = a.r2.Field<string>("nazwa"), 
                               ean = a.r2.Field<string>("ean"),
                               pid_bazy = a.r1.Field<int>("pid_bazy"),
                               pid1 = a.r1.Field<int>("pid"), 
                               pid2 = a.r2.Field<int>("pid_towaru"),
                               nazwa = a.r1.Field<string>("nazwa_bazy")
                           }
                               );

        // The query runs here; a list, because the binding source under Mono resets the enumerator.
        bs.DataSource = zdublowane.ToList();

        dgLista.DataSource = bs;
      }
    }

        private void btPoprawKodPodstawowy_Click(object sender, EventArgs e)
        {
            try
            {
                // Remembers the grid position, opens the editor for the primary-code product, then
                // restores the position; if the saved index equals bs.Count it is pulled back by
                // one to the last row. Any exception, such as SelectedRows[0] with no selected
                // row, is swallowed.
                var tmp = bs.Position;
                var s = dgLista.SelectedRows[0].Cells;
                var t = new Towar((int)s["pid1"].Value);
                t.ShowDialog();
                if (tmp == bs.Count) tmp--;
                bs.Position = tmp;
            }
            catch { }
        }

        private void btZapiszTXT_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog szukaj = new System.Windows.Forms.SaveFileDialog();
            // The working directory is saved before the dialog and restored after it, as the file
            // dialog can change it.
            string s = Directory.GetCurrentDirectory();

            szukaj.Filter = "txt pliki (*.txt)|*.txt|Wszystkie pliki (*.*)|*.*";
            szukaj.FileName = "";
            if (szukaj.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            Directory.SetCurrentDirectory(s);


            // One tab-separated line per grid row with the five visible columns; the hidden ids
            // are not written.
            StreamWriter sw = new StreamWriter(szukaj.FileName);
            foreach (DataGridViewRow row in dgLista.Rows)
            {           
                sw.WriteLine(row.Cells["plu1"].Value + "\t" + 
                             row.Cells["nazwa1"].Value + "\t" + 
                             row.Cells["plu2"].Value + "\t" + 
                             row.Cells["nazwa2"].Value + "\t" + 
                             row.Cells["ean"].Value);
            }
            sw.Close();
        }

        private void btPoprawKodDodatkowy_Click(object sender, EventArgs e)
        {
            try
            {
                // Same as the primary-code editor, but opens the product that owns the extra code
                // (pid2).
                var tmp = bs.Position;
                var s = dgLista.SelectedRows[0].Cells;
                var t = new Towar((int)s["pid2"].Value);
                t.ShowDialog();
                if (tmp == bs.Count) tmp--;
                bs.Position = tmp;
            }
            catch { }
        }


        private void btUsun_Click(object sender, EventArgs e)
        {
            bool zmieniono = false;
            if (MessageBox.Show("Program usunie wszystkie powtarzające się kody dodatkowe.\n\nCzy kontynuować?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Deletes every extra code whose stored EAN and base match a listed row, i.e. all
                // extra codes duplicating some product's primary code; zmieniono becomes true for
                // any non-empty grid even if nothing was deleted.
                foreach (DataGridViewRow row in dgLista.Rows)
                {
                    DB.db.SQLCmd(String.Format("DELETE FROM wielokody WHERE ean='{0}' AND pid_bazy={1}", Convert.ToString(row.Cells["ean"].Value).Replace("'", "''"), row.Cells["pid_bazy"].Value));
                    zmieniono = true;
                }
                // Extra codes are read again after the deletes, as two identical tables, so the
                // self-join below sees only what is left.
                var dt = DB.db.GetDTFromDB("SELECT wielokody.ean, wielokody.pid, wielokody.pid_bazy FROM wielokody INNER JOIN produkty ON pid_towaru=produkty.pid WHERE skasowany='false'");
                var dt2 = DB.db.GetDTFromDB("SELECT wielokody.ean, wielokody.pid, wielokody.pid_bazy FROM wielokody INNER JOIN produkty ON pid_towaru=produkty.pid WHERE skasowany='false'");

                var paryKodow = from r1 in dt.AsEnumerable()
                                       from r2 in dt2.AsEnumerable()
                                       select new { r1, r2 };

// Pairs of distinct extra codes in the same base with equal zero-stripped EAN; each pair yields
// its first code's pid, so with codes 5 and 9 sharing an EAN both 5 and 9 appear. Sorting by the
// stripped EAN puts equal codes next to each other for the loop below.
var zdublowaneKody = paryKodow.Where(a => (a.r1.Field<string>("ean") != null) && (a.r1.Field<string>("ean").TrimStart(new char[] { '0' }) == a.r2.Field<string>("ean").TrimStart(new char[] { '0' })) &&
                                            a.r1.Field<int>("pid_bazy") == a.r2.Field<int>("pid_bazy") &&
                                            a.r1.Field<int>("pid") != a.r2.Field<int>("pid"))
                                            .OrderBy(a => a.r1.Field<string>("ean").TrimStart(new char[] { '0' }))
                                            .Select(a => new { pid = a.r1.Field<int>("pid"), ean = a.r1.Field<string>("ean").TrimStart(new char[] { '0' }) });
 

                string s = "";
                int zachowany = 0;
                foreach (var table in zdublowaneKody)
                {
                    // Within a run of equal stripped EANs the first pid met is kept and each other
                    // pid is deleted; a pid appearing more than once simply repeats its DELETE.
                    if (s != table.ean) { s = table.ean; zachowany = table.pid; }
                    else if (table.pid != zachowany)
                    {
                        DB.db.SQLCmd(String.Format("DELETE FROM wielokody WHERE pid={0}", table.pid));
                        zmieniono = true;
                    }
                }                

                // After any change the form closes, since its grid no longer reflects the
                // database.
                if (zmieniono)
                {
                    MessageBox.Show("Kody usunięte.");
                    Close();
                }
                else MessageBox.Show("Nie znaleziono żadnych zdublowanych kodów.");                
            }
        }

        private void btUsunZera_Click(object sender, EventArgs e)
        {
            String ean;
            bool zmieniono = false;
            if (MessageBox.Show("Ta funkcja usunie lewe zera dla wszystkich kodów EAN13/12/8 we wszystkich bazach.\n\nZaleca się wykonanie kopii bezpieczeństwa bazy.\n\nCzy kontynuować?", "", MessageBoxButtons.YesNo) == DialogResult.No) { return; }

            var rows = dt1.AsEnumerable().Select(r1 => new { ean = r1.Field<string>("ean"), pid = r1.Field<int>("pid") });
            foreach(var row in rows)
            {
                if (String.IsNullOrEmpty(row.ean)) continue;

                // Only codes with leading zeros whose zero-free part has at least seven characters
                // are candidates.
                if (row.ean.TrimStart(new char[] { '0' }) != row.ean && row.ean.TrimStart(new char[] { '0' }).Length >= 7)
                {
                    // None of the patterns is anchored at the end, so the last one already covers
                    // the first two: one leading zero, a non-zero digit and at least six more
                    // digits leave the code as it is. All-digit codes that reach the stripping
                    // below therefore start with at least two zeros.
                    if (Regex.IsMatch(row.ean, @"^0[1-9]{1}[0-9]{11}")) continue;
                    if (Regex.IsMatch(row.ean, @"^0[1-9]{1}[0-9]{10}")) continue;
                    if (Regex.IsMatch(row.ean, @"^0[1-9]{1}[0-9]{6}")) continue;

                    ean = row.ean.TrimStart(new char[] { '0' });

                    // Zero-free parts of 7 or 11 characters get one zero back, giving 8 or 12;
                    // e.g. 0001234567 becomes 01234567. Any other final length but 8 or 12 is
                    // skipped, so a 13-character result is never written to products.
                    if (row.ean.TrimStart(new char[] { '0' }).Length == 7 || row.ean.TrimStart(new char[] { '0' }).Length == 11) ean = '0' + ean;
                    

                    if (ean.Length != 8 && ean.Length != 12) continue;                   

                    DB.db.SQLCmd(String.Format("UPDATE produkty SET ean='{0}' WHERE pid={1}", ean.Replace("'", "''"), row.pid));
                    zmieniono = true;
                }
            }

            // Here pid is the extra code's own pid from dt2, so each UPDATE targets a single
            // wielokody row.
            var rows2 = dt2.AsEnumerable().Select(r2 => new { ean = r2.Field<string>("ean"), pid = r2.Field<int>("pid") });
            foreach (var table in rows2)
            {
                if (table.ean.TrimStart(new char[] { '0' }) != table.ean && table.ean.TrimStart(new char[] { '0' }).Length >= 7)
                {
                    if (Regex.IsMatch(table.ean, @"^0[1-9]{1}[0-9]{11}")) continue;
                    if (Regex.IsMatch(table.ean, @"^0[1-9]{1}[0-9]{10}")) continue;
                    if (Regex.IsMatch(table.ean, @"^0[1-9]{1}[0-9]{6}")) continue;

                    ean = table.ean.TrimStart(new char[] { '0' });

                    // Extra codes also accept 13 characters: a 12-character zero-free part is
                    // padded to 13, so 00123456789012 becomes 0123456789012.
                    if (table.ean.TrimStart(new char[] { '0' }).Length == 7 || table.ean.TrimStart(new char[] { '0' }).Length == 11 ||
                        table.ean.TrimStart(new char[] { '0' }).Length == 12) ean = '0' + ean;                   

                    if (ean.Length != 8 && ean.Length != 12 && ean.Length != 13) continue;

                    DB.db.SQLCmd(String.Format("UPDATE wielokody SET ean='{0}' WHERE pid={1}", ean.Replace("'", "''"), table.pid));
                    zmieniono = true;
                }
            }

            // zmieniono is true only if at least one UPDATE was sent in either loop.
            if (zmieniono) MessageBox.Show("Zera usunięte.");
            else MessageBox.Show("Nie ma kodów EAN13/12/8 z zerami z lewej");
        }
    }
}
