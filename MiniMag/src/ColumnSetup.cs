/*
 * Saves and restores the column layout and sort column of the application's DataGridView grids,
 * keyed by a GridID number. importSettingsFromGrid and importSettingsFromDB each build a
 * GridConfig, one from a live grid and one from rows of the parametry table. exportSettingsToGrid
 * and exportSettingsToDB apply a GridConfig to a grid or write it to the table. Two static lists
 * indexed by GridID name the columns skipped in both directions and mark the grids whose sorting
 * is neither saved nor restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.ComponentModel;
using CrystalDecisions.Shared;
using MiniMag.Properties;


namespace MiniMag
{
    public class ColumnSetup
    {
        /// <summary>
        /// Each value is used as an index into ignoredColumns and ignoredSorting and is written
        /// into stored parameter names, so renumbering would leave saved settings attached to the
        /// wrong grid.
        /// </summary>
        public enum GridID
        {
            TAB_ARTICLE = 0,
            PZ_WYBRANE = 1,
            BOM_WYBRANE = 2,
            MM_WYBRANE = 3,
            ZWROT_WYBRANE = 4,
            RW_WYBRANE = 5,
            SPIS_WYBRANE = 6,
            SPIS_NIEDOBORY = 7,
            SPIS_NADWYZKI = 8,
            METKI_LEWY = 9,
            METKI_PRAWY = 10,
            BOM_LISTA_DOKUMENTOW = 11,
            PZ_LISTA_DOKUMENTOW = 12,
            MM_LISTA_DOKUMENTOW = 13,
            ZWROT_LISTA_DOKUMENTOW = 14,
            RW_LISTA_DOKUMENTOW = 15,
            SPIS_LISTA_DOKUMENTOW = 16,
            LISTA_FAKTUR = 17,
            LISTA_KONTRAHENTOW = 18,
            MAG_TOWARY = 19,
            UNITS_PRODUKTY = 20
        }
        // nazwa kolumny;
        // od prawej: pokazywana (bool 0,1), szerokość kolumny(łącznie z nagłówkiem), kolejność ( od 0 do X )
        public class ColumnConfig
        {
            /// <summary>
            /// Matched against DataGridViewColumn.Name when restoring, and stored as the suffix of
            /// the parameter name, e.g. "#12#data".
            /// </summary>
            public string name;
            /// <summary>
            /// The column's DisplayIndex.
            /// </summary>
            public int order;
            public int width;
            public bool visible;
        }

        public class GridConfig
        {
            /// <summary>
            /// Picks the entries of ignoredColumns and ignoredSorting that apply, and the number
            /// used in parameter names.
            /// </summary>
            public GridID gridId;
            public List<ColumnConfig> columns; // kolekcja kolumn
            public string sortedColumn; // kolumna po ktorej odbywa się sortowanie z opcji grida
            public bool sortAscending; // kierunek sortowania z opcji grida
        }

        // kolumny, ktore mają nie być konfigurowane w tej opcji
        // pozycje na liscie musza odpowiadac wartosci GridID
        private static List<List<string>> ignoredColumns =
            new List<List<string>>() { 
                new List<string>() {
                    "operacja", "id_vat", "id_jm", "id_grupy", "wyl_zrn", "wpr_ceny", "pid_vat", "pid_jm", 
                    "pid_grupy", "pid_bazy", "pid_plu_zwiaz", "pid", "skasowany", "nr_wagi" , "pkwiu", "dluga_nazwa",
                },
                new List<string>() { "stan", "usun", "pid_towaru" },
                new List<string>() { "cena_zak", "marza", "stan", "usun", "pid_towaru", "cena" },
                new List<string>() { "cena_zak", "marza", "usun", "pid_towaru", "cena" },
                new List<string>() { "cena_zak", "marza", "stan", "usun", "pid_towaru", "cena" },
                new List<string>() { "cena_zak", "marza", "stan", "usun", "pid_towaru", "cena" },
                new List<string>() { "lp", "check", "roznica", "wartosc_roz", "pid", "wartosc1", "ean" },
                new List<string>() { "dgvcbc1", "dgvtbc1", "dgvtbc10", "dgvtbc8", "wartosc11", "ean1"},
                new List<string>() { "dgvcbc2", "dgvtbc12", "dgvtbc21", "dgvtbc19", "wartosc111", "ean2" },
                new List<string>() { 
                    "ile1", "ilosc_jedn", "wydrukowana1", "attr1", "vat1", "cena_zak", "jm",
                },
                new List<string>() { 
                "plu2", "vat2", "ilosc_jedn2", "cena_zak2", "jm2","wydrukowana2", "attr2" },
                new List<string>() { 
                    "id_zrod", "doc_id", "data_save", "kontrahent", "mag_zrod", "mag_doc", "dok_powiazany", 
                    "id", "pid",
                },
                new List<string>() { 
                    "id_zrod", "doc_id", "data_save", "m_save", "mag_zrod", "mag_doc", "pid", "id" 
                },
                new List<string>() { 
                    "id", "mag", "kontrahent", "dok_powiazany", "pid", "id_zrod", "doc_id", "m_save" 
                },
                 new List<string>() { 
                    "id_zrod", "doc_id", "data_save", "m_save", "kontrahent", "mag_zrod", "mag_doc", "pid", "id" ,
                },
                new List<string>() { 
                    "id_zrod", "doc_id", "data_save", "m_save", "kontrahent", "mag_zrod", "mag_doc", 
                    "dok_powiazany", "pid", "id",
                },
                new List<string>() { 
                    "id_zrod", "doc_id", "kontrahent", "mag_zrod", "mag_doc", "dok_powiazany", "id", "pid",
                },
                new List<string>() { "pid_kontrahenta", "pid" },
                new List<string>() { "pid" },
                new List<string>() { 
                    "data_zak", "op", "bl", "opis", "mp", "operacja", "id_vat", "id_jm", "id_grupy", "pid_vat", "pid_jm", 
                    "pid_grupy", "pid_bazy", "pid_plu_zwiaz", "pid", "skasowany", "opak", 
                    "tekst", "nr_wagi" , "pkwiu", "dluga_nazwa",
                },
                new List<string>() { "pid", "pid_grupy" }
            };

        // pozycje na liscie musza odpowiadac wartosci GridID
        // ignorowane liczby wskazują na: sortowane tak samo jak przy wczytaniu danych do grida
        private static List<bool> ignoredSorting = new List<bool>()
        {
            false, true, true, true, true, true, false, false, false, false, false, false, false,
            false, false, false, false, false, false, false, false
        };

        /// <summary>
        /// Returns the column names excluded for this grid; the cast to int means id must lie
        /// within the 21 list entries.
        /// </summary>
        public static List<string> GetIgnoredColumns(GridID id)
        {
            if (ignoredColumns[(int)id] != null)
                return ignoredColumns[(int)id];
            return null;
        }

        /// <summary>
        /// Captures the current state of a live grid; ignored columns are left out, so they are
        /// never saved.
        /// </summary>
        public static GridConfig importSettingsFromGrid(GridID id, DataGridView grid)
        {
            if (grid == null) return null;
            GridConfig gc = new GridConfig();
            gc.gridId = id;
            gc.columns = new List<ColumnConfig>();
            // For grids marked in ignoredSorting (the five *_WYBRANE entries from PZ to RW) no
            // sort column is kept, though the direction is still recorded.
            gc.sortedColumn = grid.SortedColumn != null && !ignoredSorting[(int)id]
                              ? grid.SortedColumn.Name : null;
            gc.sortAscending = grid.SortOrder == System.Windows.Forms.SortOrder.Ascending;

            foreach (DataGridViewColumn c in grid.Columns)
            {
                if (ignoredColumns[(int)gc.gridId] != null && ignoredColumns[(int)id].Contains(c.Name))
                    continue;
                ColumnConfig cc = new ColumnConfig();
                cc.name = c.Name;
                // DisplayIndex is the on-screen position, which can differ from the column's index
                // in the collection after the user drags columns.
                cc.order = c.DisplayIndex;
                cc.width = c.Width;
                cc.visible = c.Visible;
                gc.columns.Add(cc);
            }
            return gc;
        }

        public static GridConfig importSettingsFromDB(GridID id)
        {
            // The "#<id>#" prefix keeps grids apart: for id 1 the pattern '#1#%' does not match
            // "#12#..." rows, nor the sorting row "##1".
            DataTable dt = MainForm.DB.GetDTFromDB("select * from parametry where nazwa like '#" + (int)id + "#%';");
            // Returns null when nothing is stored, so callers can tell "no saved layout" from an
            // empty one.
            if (dt.Rows.Count < 1)
                return null;
            GridConfig gc = new GridConfig();
            gc.gridId = id;
            gc.columns = new List<ColumnConfig>();

            foreach(DataRow r in dt.Rows)
            {
                try
                {
                    ColumnConfig cc = new ColumnConfig();
                    string pattern = @"^\#(\d+)#(.+)$";
                    string pattern2 = @"^([0-1]{1})#(\d+)#(\d+)$";
                    Regex regex = new Regex(pattern);
                    Regex regex2 = new Regex(pattern2);
                    // Reads the first result column as the name and the second as the value, so
                    // this relies on the column order of parametry.
                    Match match = regex.Match(r[0].ToString());
                    Match match2 = regex2.Match(r[1].ToString()); 
                    // For a value such as "1#80#2" this gives visible true, width 80 and order 2.
                    // When the value does not match, the groups are empty, Convert.ToInt32 throws,
                    // and the catch drops only that row.
                    cc.order = Convert.ToInt32(match2.Groups[3].ToString());
                    cc.visible = Convert.ToInt32(match2.Groups[1].ToString()) == 0 ? false : true;
                    cc.width = Convert.ToInt32(match2.Groups[2].ToString());
                    // Group 2 is the rest of the name after "#<id>#", e.g. "data" from "#12#data".
                    cc.name = match.Groups[2].ToString();
                    gc.columns.Add(cc);
                }
                catch {}
            }
            // The sorting row is stored apart from the column rows, under "##<id>".
            DataTable dt2 = MainForm.DB.GetDTFromDB("select wartosc from parametry where nazwa = '##" + (int)id + "';");
            if (dt2.Rows.Count > 0 && !ignoredSorting[(int)id])
            {
                string pattern = @"^([ad]{1})#(.+)$";
                Regex regex = new Regex(pattern);
                Match match = regex.Match(dt2.Rows[0][0].ToString()); 
                // A value "a#data" gives ascending sort on column "data"; "d" gives descending.
                gc.sortAscending = match.Groups[1].ToString().Equals("a") ? true : false;
                gc.sortedColumn = match.Groups[2].ToString();
            }
            else
                gc.sortedColumn = null;
            return gc;
        }

        /// <summary>
        /// Does nothing for a null grid or config, or for a grid that has no columns yet.
        /// </summary>
        public static void exportSettingsToGrid(DataGridView grid, GridConfig gc)
        {
            if (grid == null || gc == null)
                return;
            if (grid.ColumnCount == 0) return;
            if (gc.sortedColumn != null && !ignoredSorting[(int)gc.gridId])
            {
                // The saved column may no longer exist or may not be sortable; either way the
                // sorting step is skipped and the layout is still applied.
                if (grid.Columns[gc.sortedColumn] != null
                    && grid.Columns[gc.sortedColumn].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    ListSortDirection a = gc.sortAscending ? ListSortDirection.Ascending : ListSortDirection.Descending;
                    try
                    {
                        // Sorts only when the grid is not already sorted on that column. Sort can
                        // throw for some data sources, and the catch keeps the column layout
                        // going.
                        if (grid.SortedColumn == null || !grid.SortedColumn.Name.Equals(gc.sortedColumn))
                            grid.Sort(grid.Columns[gc.sortedColumn], a);
                    }
                    catch { }
                }
            }

            // Setting DisplayIndex shifts the other columns, so positions are applied from lowest
            // to highest and each column lands after those already placed.
            IOrderedEnumerable<ColumnConfig> gridColumns = gc.columns.OrderBy(i => i.order);
            foreach (ColumnConfig cc in gridColumns)
            {
                if (grid.Columns[cc.name] == null)
                    continue;
                // A stored width below the column's MinimumWidth skips the whole entry, so its
                // position and visibility are not restored either.
                if (cc.width < grid.Columns[cc.name].MinimumWidth)
                    continue;
                if (ignoredColumns[(int)gc.gridId] != null && ignoredColumns[(int)gc.gridId].Contains(cc.name))
                    continue;
                try
                {
                    // A failed width assignment is swallowed so that order and visibility are
                    // still applied.
                    grid.Columns[cc.name].Width = cc.width;
                }
                catch { }
                // DisplayIndex must be below the column count; a stale order from a grid that had
                // more columns is skipped instead of assigned.
                if (cc.order < grid.Columns.Count)
                    grid.Columns[cc.name].DisplayIndex = cc.order;
                grid.Columns[cc.name].Visible = cc.visible;
            }
        }

        /// <summary>
        /// Writes one row per column plus one sorting row. With no sort column set, an existing
        /// sorting row is left unchanged; eraseSettings(GridID) removes it.
        /// </summary>
        public static void exportSettingsToDB(GridConfig gc)
        {
            if (gc == null) return;
            if (gc.sortedColumn != null && !ignoredSorting[(int)gc.gridId])
                saveSortingSettingToDB(gc.gridId, gc.sortedColumn, gc.sortAscending);
            foreach (ColumnConfig cc in gc.columns)
                saveColumnSettingToDB(gc.gridId, cc);
        }

        /// <summary>
        /// Column rows and sorting rows both start with '#', so this clears saved layouts for every
        /// grid.
        /// </summary>
        public static void eraseSettings()
        {
            MainForm.DB.SQLCmd("delete from parametry where nazwa like '#%';");
        }

        public static void eraseSettings(GridID gridID)
        {
            MainForm.DB.SQLCmd("delete from parametry where nazwa like '#" + (int)gridID + "#%' or nazwa = '##" + (int)gridID + "';");
        }

        private static void saveColumnSettingToDB(GridID gridID, ColumnConfig cc)
        {
            // E.g. grid 12, column "data", visible, 80 wide, at position 2 gives name "#12#data"
            // and value "1#80#2".
            string wzorzec = "#" + (int)gridID + "#" + cc.name;
            string wartosc = (cc.visible ? "1" : "0") + "#" + cc.width + "#" + cc.order;
            updateOrInsertParam(wzorzec, wartosc);
        }

        private static void saveSortingSettingToDB(GridID gridID, string columnName, bool ascending)
        {
            string wzorzec = "##" + (int)gridID;
            string wartosc = (ascending ? 'a' : 'd') + "#" + columnName;
            updateOrInsertParam(wzorzec, wartosc);
        }

        /// <summary>
        /// Values over the length limits are dropped without notice. For grid 19 the prefix "#19#"
        /// takes 4 of the 20 name characters, leaving 16 for the column name.
        /// </summary>
        private static void updateOrInsertParam(string nazwa, string wartosc)
        {
            if (nazwa.Length > 20)
                return;
            if (wartosc.Length > 250)
                return;
            // Single quotes are doubled because the values are placed inside SQL string literals.
            nazwa = nazwa.Replace("'", "''");
            wartosc = wartosc.Replace("'", "''");
            // A null lookup result is taken to mean no row exists yet, which chooses between
            // update and insert.
            bool exists = DB.db.GetValueSQL("select wartosc from parametry where nazwa='" + nazwa + "';") == null ? false : true;
            if (exists)
                DB.db.SQLCmd("update parametry set wartosc = '" + wartosc + "' where nazwa = '" + nazwa + "'");
            else
                DB.db.SQLCmd("insert into parametry(nazwa,wartosc) values ('" + nazwa + "','" + wartosc + "');");
        }
    }
}
