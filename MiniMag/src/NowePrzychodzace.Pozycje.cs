/*
 * Fills the item rows of an incoming warehouse document form by looking products up in the
 * database by PLU, product pid or EAN code, and validates what the user types into the item grid.
 * Grid 1 rows are written through DTG while cell styles are set on dataGridView1 at the same row
 * index; grid 2 (dataGridView2) holds the matching rows for the target warehouse when rodzaj is 3.
 * dataGridView1_CellEndEdit is the main entry point: an edited code goes to addRowEan, and for
 * rodzaj 3 also to addRowDocelowy, which either fills grid 2 or puts a "Wybierz" button cell
 * there. The lookups share the form's id_mag, id_mag_doc and Doc fields, and ColorCena keeps the
 * isCol and color fields so a margin cell can be returned to its first saved colour. format_kodow
 * checks an import file's column layout, and NewDocFromST makes sure the required warehouses are
 * chosen before items are loaded.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using API_ServerTerm;

namespace MiniMag
{
    public partial class NowePrzychodzace : Form
    {
        /// <summary>
        /// Fills grid 2 for a row, first by EAN in the target warehouse id_mag_doc and then by PLU.
        /// The PLU path only copies a product when it exists in both the source and the target
        /// warehouse with the same short name and unit text. Otherwise the row gets a "Wybierz"
        /// button. With the call in CellEndEdit, plu is "-1", so a row whose EAN lookup fails ends
        /// at makeButton.
        /// </summary>
        private void addRowDocelowy(string ean, string plu, int row)
        {
            if (ean != string.Empty)
            {
                addRowEan(ean, row, id_mag_doc, 2);
                // addRowEan writes nazwa2 as an empty string when the code is not found, so a
                // non-empty name here means grid 2 already holds the product and the PLU path is
                // skipped.
                if (dataGridView2["nazwa2", row].Value.ToString() != "") return;
            }
            int plu_plu = -1;
            try
            {
                // Text such as "12a" throws FormatException, and a value beyond the Int32 range
                // throws OverflowException. Both lead to the button.
                plu_plu = Convert.ToInt32(plu);
            }
            catch
            {
                makeButton(row);
                return;
            }
            // Negative PLUs, including the "-1" passed from CellEndEdit, are treated as "no PLU
            // given".
            if (plu_plu < 0) makeButton(row);
            else
            {
                GridSuport GS = new GridSuport();
                string sql;
                System.Data.DataRow DR1;
                System.Data.DataRow DR2;
                // substring('ABCDEFG', id_vat, 1) takes the letter at the 1-based position id_vat,
                // so id_vat 2 gives 'B' and vatid reads like "symbol (B)". Unlike addRowPlu, jmid
                // here is the bare unit text with no id suffix, and nazwa is the short name.
                sql = "select produkty.plu,produkty.nazwa,(cast(jm as nvarchar(255)))as jmid,(cast(symbol as nvarchar(255))+ ' ('+ substring('ABCDEFG',produkty.id_vat ,1) + ')')as vatid,produkty.ean,produkty.cena,produkty.cena_zak,produkty.data_zak,produkty.op,produkty.bl,(cast(grupa as nvarchar(255))+ ' ('+ cast(produkty.id_grupy as nvarchar(255))+ ')')as grupaid,produkty.opis,produkty.mp,produkty.operacja,produkty.id_vat,produkty.id_jm,produkty.id_grupy,";
                sql += "produkty.pid_vat,produkty.pid_jm,produkty.pid_grupy,produkty.pid_bazy,produkty.pid_plu_zwiaz,produkty.pid,produkty.skasowany, o.nazwa opak,tekst,produkty.nr_wagi from produkty";
                sql += " INNER JOIN magazyn_produkty ON produkty.pid = magazyn_produkty.pid_towaru left join jm on produkty.pid_jm = jm.pid";
                sql += " left join vat on produkty.pid_vat = vat.pid";
                sql += " left join grupy on produkty.pid_grupy = grupy.pid";
                sql += " left join produkty o on o.pid=produkty.pid_plu_zwiaz";
                sql += " left join komunikaty on produkty.operacja=znak";
                // The first query looks in the source warehouse id_mag.
                sql = sql + " where (produkty.skasowany='false') and (magazyn_produkty.id_mag = " + id_mag + ")";
                sql = sql + " and(produkty.plu = " + plu_plu + ") and (produkty.skasowany = 0)";
                DR1 = GS.SqlDB.LinkToDBToDR(sql);
                sql = "select produkty.plu,produkty.nazwa,(cast(jm as nvarchar(255)))as jmid,(cast(symbol as nvarchar(255))+ ' ('+ substring('ABCDEFG',produkty.id_vat ,1) + ')')as vatid,produkty.ean,produkty.cena,produkty.cena_zak,produkty.data_zak,produkty.op,produkty.bl,(cast(grupa as nvarchar(255))+ ' ('+ cast(produkty.id_grupy as nvarchar(255))+ ')')as grupaid,produkty.opis,produkty.mp,produkty.operacja,produkty.id_vat,produkty.id_jm,produkty.id_grupy,";
                sql += "produkty.pid_vat,produkty.pid_jm,produkty.pid_grupy,produkty.pid_bazy,produkty.pid_plu_zwiaz,produkty.pid,produkty.skasowany, o.nazwa opak,tekst,produkty.nr_wagi from produkty";
                sql += " INNER JOIN magazyn_produkty ON produkty.pid = magazyn_produkty.pid_towaru left join jm on produkty.pid_jm = jm.pid";
                sql += " left join vat on produkty.pid_vat = vat.pid";
                sql += " left join grupy on produkty.pid_grupy = grupy.pid";
                sql += " left join produkty o on o.pid=produkty.pid_plu_zwiaz";
                sql += " left join komunikaty on produkty.operacja=znak";
                // The second query has the same text except that the warehouse is id_mag_doc, so
                // DR1 and DR2 describe the same PLU as seen in each warehouse.
                sql = sql + " where (produkty.skasowany='false') and (magazyn_produkty.id_mag = " + id_mag_doc + ")";
                sql = sql + " and(produkty.plu = " + plu_plu + ") and (produkty.skasowany = 0)";
                DR2 = GS.SqlDB.LinkToDBToDR(sql);
                // A null result from either lookup counts as "not available in that warehouse".
                if (DR1 == null || DR2 == null) makeButton(row);
                else
                {
                    // Name and unit must both match as text. A product with the same PLU but a
                    // different name or unit in the target warehouse gets a button, so the user
                    // chooses the target product.
                    if (DR1["nazwa"].ToString() == DR2["nazwa"].ToString() && DR1["jmid"].ToString() == DR2["jmid"].ToString())
                        addRowPlu(Convert.ToInt32(plu), id_mag_doc, row, 2);
                    else makeButton(row);
                }
            }
        }

        /// <summary>
        /// Swaps the plu2 cell object of the row for a button cell labelled "Wybierz". This changes
        /// only this cell and leaves the other cells of the column as they are.
        /// </summary>
        private void makeButton(int row)
        {
            DataGridViewButtonCell przyciskWybierz = new DataGridViewButtonCell();
            przyciskWybierz.Value = "Wybierz";
            przyciskWybierz.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView2["plu2", row] = przyciskWybierz;
        }

        /// <summary>
        /// Adds a product as a new grid 1 row. A pid_towaru of -1 means "find it by PLU in
        /// warehouse id_mag"; any other value looks it up by pid. addRowPid reads the form's id_mag
        /// field, so the id_mag argument only reaches the PLU path. In the pid path, ile is -1 (no
        /// quantity given), so uzupelnijZerami alone decides whether the quantity becomes 0.
        /// </summary>
        private bool addFullRow(int plu, int pid_towaru, int id_mag, int grid, bool uzupelnijZerami)
        {
            bool dodano = false;

            if (pid_towaru == -1) dodano = addRowPlu(plu, id_mag, -1, 1);
            else dodano = addRowPid(pid_towaru, -1, 1, uzupelnijZerami, -1);
            return dodano;
        }

        /// <summary>
        /// Looks up a product by PLU in warehouse id_mag and writes it into grid 1 (grid == 1) or
        /// grid 2 (any other value). A row_idx of -1 lets the method pick the row. It returns true
        /// in every path, including when the product is not found.
        /// </summary>
        private bool addRowPlu(int plu, int id_mag, int row_idx, int grid)
        {
            string sql;
            // The name is dluga_nazwa when it is filled and nazwa otherwise. jmid gets its id
            // appended, so a unit "kg" with id_jm 2 becomes "kg (2)".
            sql = "select produkty.plu,CASE WHEN produkty.dluga_nazwa IS NULL OR produkty.dluga_nazwa = '' THEN produkty.nazwa ELSE produkty.dluga_nazwa END AS nazwa,(cast(jm as nvarchar(255))+ ' ('+ cast(produkty.id_jm as nvarchar(255))+ ')')as jmid,(cast(symbol as nvarchar(255))+ ' ('+ substring('ABCDEFG',produkty.id_vat ,1) + ')')as vatid,produkty.ean,produkty.cena,produkty.cena_zak,produkty.data_zak,produkty.op,produkty.bl,(cast(grupa as nvarchar(255))+ ' ('+ cast(produkty.id_grupy as nvarchar(255))+ ')')as grupaid,produkty.opis,produkty.mp,produkty.operacja,produkty.id_vat,produkty.id_jm,produkty.id_grupy,";
            sql += "produkty.pid_vat,produkty.pid_jm,produkty.pid_grupy,produkty.pid_bazy,produkty.pid_plu_zwiaz,produkty.pid,produkty.skasowany, o.nazwa opak,tekst,produkty.nr_wagi, magazyn_produkty.ilosc, vat.symbol as Vat from produkty";
            sql += " INNER JOIN magazyn_produkty ON produkty.pid = magazyn_produkty.pid_towaru left join jm on produkty.pid_jm = jm.pid";
            sql += " left join vat on produkty.pid_vat = vat.pid";
            sql += " left join grupy on produkty.pid_grupy = grupy.pid";
            sql += " left join produkty o on o.pid=produkty.pid_plu_zwiaz";
            sql += " left join komunikaty on produkty.operacja=znak";
            sql = sql + " where (produkty.skasowany='false') and (magazyn_produkty.id_mag = " + id_mag + ")";
            sql = sql + " and(produkty.plu = " + plu + ") and (produkty.skasowany = 0)";
            GridSuport GS = new GridSuport();
            System.Data.DataRow DR = GS.SqlDB.LinkToDBToDR(sql);
            // row stays -1 only until one of the branches below picks a real index.
            int row = -1;
            if (grid == 1)
            {
                if (row_idx == -1)
                {
                    // The last row is reused only when both its ean and plu are blank. With 3 rows
                    // whose last one is blank, row becomes 2. If that last row holds a code, a
                    // fourth row is added and row becomes 3.
                    if (DTG.Rows.Count > 0)
                    {
                        if (Convert.ToString(DTG.Rows[DTG.Rows.Count - 1]["ean"]).Trim() == String.Empty && Convert.ToString(DTG.Rows[DTG.Rows.Count - 1]["plu"]).Trim() == String.Empty)
                            row = DTG.Rows.Count - 1;
                        else
                        {
                            DTG.Rows.Add();
                            row = DTG.Rows.Count - 1;
                        }
                    }
                    else
                    {
                        DTG.Rows.Add();
                        row = DTG.Rows.Count - 1;
                    }
                }
                else row = row_idx;
                // Not found: pid -2 marks the row as unmatched. Name, unit and EAN are cleared,
                // while the plu the user typed is kept.
                if (DR == null)
                {
                    DTG.Rows[row]["pid"] = -2;
                    DTG.Rows[row]["nazwa"] = "";
                    DTG.Rows[row]["jmid"] = "";
                    DTG.Rows[row]["ean"] = "";
                    return true;
                }
                else
                {
                    DTG.Rows[row]["nazwa"] = Convert.ToString(DR["nazwa"]);
                    DTG.Rows[row]["pid"] = DR["pid"];
                    DTG.Rows[row]["plu"] = DR["plu"];
                    DTG.Rows[row]["jmid"] = DR["jmid"];
                    DTG.Rows[row]["Vat"] = DR["Vat"];        
                    DTG.Rows[row]["ean"] = DR["ean"];
                    DTG.Rows[row]["cena"] = DR["cena"];
                    DTG.Rows[row]["cena_zak"] = DR["cena_zak"];

                    // An existing quantity is kept. Only a blank one becomes "0", so reloading a
                    // row does not reset what the user entered.
                    if(string.IsNullOrEmpty(DTG.Rows[row]["ilosc"].ToString())) // jak nie ma ilości nigdy to ustawi na 0
                    {
                        DTG.Rows[row]["ilosc"] = "0";
                    }

                    // Column -1 tells ColorCena that no particular price cell was edited.
                    ColorCena(row, -1);
                    // Stock is shown only while the stan column is visible. A negative stock value
                    // is painted red, and a value that does not convert, such as DBNull, leaves
                    // the colour unchanged because the exception is swallowed.
                    if (dataGridView1.Columns["stan"].Visible)
                    {
                        DTG.Rows[row]["stan"] = DR["ilosc"];
                        try
                        {
                            if (Convert.ToDouble(DR["ilosc"]) < 0) dataGridView1.Rows[row].Cells["stan"].Style.ForeColor = Color.Red;
                        }
                        catch { }
                    }
                }
            }
            else
            {
                // For grid 2 without an explicit row, the index is taken from the last row of
                // dataGridView1, not of dataGridView2.
                if (row_idx == -1) row = dataGridView1.Rows.Count - 1;
                else row = row_idx;
                // Not found in grid 2: the typed plu is written back and the other product cells
                // are cleared, so the row shows only the code and the button text.
                if (DR == null)
                {
                    dataGridView2["nazwa2", row].Value = "";
                    dataGridView2["jm2", row].Value = "";
                    dataGridView2["plu2", row].Value = plu;
                    dataGridView2["kod_towaru2", row].Value = "";
                    dataGridView2["pid_towaru2", row].Value = "";
                    dataGridView2["wybierz", row].Value = "Wybierz";
                }
                else
                {
                    dataGridView2["nazwa2", row].Value = DR["nazwa"];
                    dataGridView2["plu2", row].Value = DR["plu"];
                    dataGridView2["jm2", row].Value = DR["jmid"];
                    dataGridView2["kod_towaru2", row].Value = DR["ean"];
                    dataGridView2["pid_towaru2", row].Value = DR["pid"];
                    dataGridView2["wybierz", row].Value = "Wybierz";
                }
            }
            return true;
        }

        /// <summary>
        /// Looks up a product by its pid in the form's warehouse id_mag and writes it to grid 1 or
        /// grid 2. It returns false only when the query gives nothing, and then it touches no row.
        /// ile of -1 means "no quantity given". zerowaIlosc then decides whether the quantity is
        /// set to 0 or left as it is. NoRow of -1 lets the method pick the row.
        /// </summary>
        private bool addRowPid(int pid_towaru, double ile, int grid, bool zerowaIlosc, int NoRow)
        {
            string sql;
            sql = "select produkty.plu,CASE WHEN produkty.dluga_nazwa IS NULL OR produkty.dluga_nazwa = '' THEN produkty.nazwa ELSE produkty.dluga_nazwa END AS nazwa,(cast(jm as nvarchar(255))+ ' ('+ cast(produkty.id_jm as nvarchar(255))+ ')')as jmid,(cast(symbol as nvarchar(255))+ ' ('+ substring('ABCDEFG',produkty.id_vat ,1) + ')')as vatid,produkty.ean,produkty.cena,produkty.cena_zak,produkty.data_zak,produkty.op,produkty.bl,(cast(grupa as nvarchar(255))+ ' ('+ cast(produkty.id_grupy as nvarchar(255))+ ')')as grupaid,produkty.opis,produkty.mp,produkty.operacja,produkty.id_vat,produkty.id_jm,produkty.id_grupy,";
            sql += "produkty.pid_vat,produkty.pid_jm,produkty.pid_grupy,produkty.pid_bazy,produkty.pid_plu_zwiaz,produkty.pid,produkty.skasowany, o.nazwa opak,tekst,produkty.nr_wagi, magazyn_produkty.ilosc,vat.symbol AS VatDR from produkty";
            // The warehouse filter sits in the INNER JOIN condition, so a product that is not
            // stocked in id_mag yields no row and the method returns false.
            sql += " INNER JOIN magazyn_produkty ON produkty.pid = magazyn_produkty.pid_towaru and magazyn_produkty.id_mag = " + id_mag;
            sql += " left join jm on produkty.pid_jm = jm.pid";
            sql += " left join vat on produkty.pid_vat = vat.pid";
            sql += " left join grupy on produkty.pid_grupy = grupy.pid";
            sql += " left join produkty o on o.pid=produkty.pid_plu_zwiaz";
            sql += " left join komunikaty on produkty.operacja=znak";
            sql = sql + " where (produkty.pid=" + pid_towaru + ") and (produkty.skasowany = 0)";
            GridSuport GS = new GridSuport();
            System.Data.DataRow DR = GS.SqlDB.LinkToDBToDR(sql);
            if (DR == null) { return false; }
            int row = NoRow;
            if (grid == 1)
            {
                // When NoRow is given it is used as is. Otherwise the last blank row is reused or
                // a new one is added, by the same rule as in addRowPlu.
                if (row == -1)
                {
                    if (DTG.Rows.Count > 0)
                    {
                        if (Convert.ToString(DTG.Rows[DTG.Rows.Count - 1]["ean"]).Trim() == String.Empty && Convert.ToString(DTG.Rows[DTG.Rows.Count - 1]["plu"]).Trim() == String.Empty)
                            row = DTG.Rows.Count - 1;
                        else
                        {
                            DTG.Rows.Add();
                            row = DTG.Rows.Count - 1;
                        }
                    }
                    else
                    {
                        DTG.Rows.Add();
                        row = DTG.Rows.Count - 1;
                    }
                }
                if (DR == null)
                {
                    DTG.Rows[row]["pid"] = -2;
                    DTG.Rows[row]["nazwa"] = "";
                    DTG.Rows[row]["jmid"] = "";
                    DTG.Rows[row]["ean"] = "";
                    return true;
                }
                else
                {
                    // Unlike addRowEan, this path always overwrites cena_zak with the database
                    // purchase price.
                    DTG.Rows[row]["nazwa"] = DR["nazwa"];
                    DTG.Rows[row]["plu"] = DR["plu"];
                    DTG.Rows[row]["jmid"] = DR["jmid"];
                    DTG.Rows[row]["ean"] = DR["ean"];
                    DTG.Rows[row]["pid"] = DR["pid"];
                    DTG.Rows[row]["Vat"] = DR["VatDR"];
                    DTG.Rows[row]["cena_zak"] = DR["cena_zak"];
                    DTG.Rows[row]["cena"] = DR["cena"];

                    ColorCena(row,-1);
                    // An explicit quantity wins over zerowaIlosc. With ile -1 and zerowaIlosc
                    // false, the row keeps whatever quantity it had.
                    if (ile != -1)
                        DTG.Rows[row]["ilosc"] = ile;
                    else if (zerowaIlosc)
                        DTG.Rows[row]["ilosc"] = 0;

                    if (dataGridView1.Columns["stan"].Visible)
                    {
                        DTG.Rows[row]["stan"] = DR["ilosc"];
                        try
                        {
                            if (Convert.ToDouble(DR["ilosc"]) < 0) dataGridView1.Rows[row].Cells["stan"].Style.ForeColor = Color.Red;
                        }
                        catch { }
                    }
                    // Moves the current cell to this row's plu cell when that column is visible.
                    // Any exception from setting CurrentCell is swallowed, so a failure here does
                    // not undo the filled row.
                    try
                    {
                        if (dataGridView1["plu", row].Visible)
                            dataGridView1.CurrentCell = dataGridView1["plu", row];
                    }
                    catch { }
                }
            }
            else
            {
                // For grid 2 without a row index, the row is taken from dataGridView1 as the
                // second-to-last row, one below the choice made in addRowPlu.
                if (row == -1) row = dataGridView1.Rows.Count - 2;
                dataGridView2["nazwa2", row].Value = DR["nazwa"];
                dataGridView2["plu2", row].Value = DR["plu"];
                dataGridView2["jm2", row].Value = DR["jmid"];
                dataGridView2["kod_towaru2", row].Value = DR["ean"];
                dataGridView2["pid_towaru2", row].Value = DR["pid"];
                dataGridView2["wybierz", row].Value = "Wybierz";
                // A quantity is copied to grid 2 only when one was passed in.
                if (ile != -1) dataGridView2["ilosc2", row].Value = ile;
            }
            return true;
        }

        /// <summary>
        /// Resolves an EAN in warehouse id_magaz in up to three steps and fills grid 1 or grid 2
        /// with the result. First it queries the code as given. If that fails and the code is
        /// shorter than 13 characters, it pads it with leading zeros and queries again. If that
        /// also fails, it looks the code up in wielokody, takes the product's main EAN, and queries
        /// once more with it. The returned bool means "row filled". Its false cases are the
        /// removals and the grid 2 miss.
        /// </summary>
        bool addRowEan(string ean, int row_idx, int id_magaz, int grid)
        {
            GridSuport GS = new GridSuport();
            DataRow DR = null;
            int n = 0;
            // n counts the wielokody redirects. After the outer loop has run with n == 1, it stops
            // whether or not the main EAN was found.
            while (n < 2)
            {
                while (true)
                {
                    string sql = "select produkty.plu,CASE WHEN produkty.dluga_nazwa IS NULL OR produkty.dluga_nazwa = '' THEN produkty.nazwa ELSE produkty.dluga_nazwa END AS nazwa,(cast(jm as nvarchar(255))+ ' ('+ cast(produkty.id_jm as nvarchar(255))+ ')')as jmid,(cast(symbol as nvarchar(255))+ ' ('+ substring('ABCDEFG',produkty.id_vat ,1) + ')')as vatid,produkty.ean,produkty.cena,produkty.cena_zak,produkty.data_zak,produkty.op,produkty.bl,(cast(grupa as nvarchar(255))+ ' ('+ cast(produkty.id_grupy as nvarchar(255))+ ')')as grupaid,produkty.opis,produkty.mp,produkty.operacja,produkty.id_vat,produkty.id_jm,produkty.id_grupy,";
                    sql += "produkty.pid_vat,produkty.pid_jm,produkty.pid_grupy,produkty.pid_bazy,produkty.pid_plu_zwiaz,produkty.pid,produkty.skasowany, o.nazwa opak,tekst,produkty.nr_wagi,";
                    sql += " magazyn_produkty.ilosc,vat.symbol AS VatDR from produkty";
                    sql += " INNER JOIN magazyn_produkty ON produkty.pid = magazyn_produkty.pid_towaru left join jm on produkty.pid_jm = jm.pid";
                    sql += " left join vat on produkty.pid_vat = vat.pid";
                    sql += " left join grupy on produkty.pid_grupy = grupy.pid";
                    sql += " left join produkty o on o.pid=produkty.pid_plu_zwiaz";
                    sql += " left join komunikaty on produkty.operacja=znak";
                    sql = sql + " where (produkty.skasowany = 0) and (produkty.ean = '" + ean.Replace("'", "''") + "') AND (magazyn_produkty.id_mag = " + id_magaz + ")";
                    DR = GS.SqlDB.LinkToDBToDR(sql);
                    // Padding happens only on the first pass. For example, "12345" is not found,
                    // becomes "0000000012345" and is queried again. If that fails too, its length
                    // is now 13 and the loop ends. The main EAN taken from wielokody is queried
                    // exactly once.
                    if (!(DR == null && ean.Length < 13) || n != 0)
                        break;
                    ean = ean.PadLeft(13, '0');
                }
                if (DR != null || n == 1)
                    break;
                // When padding was applied, the alternative-code lookup uses the padded value.
                // Products are matched through the base (pid_bazy) of warehouse id_magaz, not
                // through magazyn_produkty.
                DR = GS.SqlDB.LinkToDBToDR("select produkty.ean from produkty,wielokody,magazyn where produkty.pid=wielokody.pid_towaru and produkty.skasowany=0 and produkty.pid_bazy=magazyn.pid_bazy and wielokody.ean='" + ean.Replace("'", "''") + "' and magazyn.id=" + id_magaz);
                if (DR == null)
                    break;
                // ean now holds the product's main code. The grid 2 branch later writes this
                // resolved code, not what the user typed.
                ean = DR[0].ToString();
                n++;
            }

            // While a document is open (Doc set), an unresolved code in grid 1 removes the row at
            // row_idx and returns false. As a result, the blank-row marking below runs for grid 1
            // only when Doc is null.
            if (Doc != null && DR == null && grid == 1)
            {
                if (grid == 1) DTG.Rows.RemoveAt(row_idx);
                return false;
            }
            int row = -1;
            if (grid == 1)
            {
                if (row_idx == -1)
                {
                    if (DTG.Rows.Count > 0)
                    {
                        if (Convert.ToString(DTG.Rows[DTG.Rows.Count - 1]["ean"]).Trim() == String.Empty && Convert.ToString(DTG.Rows[DTG.Rows.Count - 1]["plu"]).Trim() == String.Empty)
                            row = DTG.Rows.Count - 1;
                        else
                        {
                            DTG.Rows.Add();
                            row = DTG.Rows.Count - 1;
                        }
                    }
                    else
                    {
                        DTG.Rows.Add();
                        row = DTG.Rows.Count - 1;
                    }
                }
                else row = row_idx;

                if (DR == null)
                {
                    DTG.Rows[row]["pid"] = -2;
                    DTG.Rows[row]["nazwa"] = "";
                    DTG.Rows[row]["jmid"] = "";
                    DTG.Rows[row]["ean"] = "";
                    return true;
                }
                else
                {
                    DTG.Rows[row]["nazwa"] = DR["nazwa"];
                    DTG.Rows[row]["plu"] = DR["plu"];
                    DTG.Rows[row]["jmid"] = DR["jmid"];
                    DTG.Rows[row]["ean"] = DR["ean"];
                    DTG.Rows[row]["pid"] = DR["pid"];
                    DTG.Rows[row]["Vat"] = DR["VatDR"];
                    DTG.Rows[row]["cena"] = DR["cena"];
                    // The current purchase price is replaced only when it is zero or cannot be
                    // read as a decimal, such as an empty cell. A price the user already typed is
                    // kept.
                    decimal decTMP = 0;
                    try
                    {
                        decTMP = Convert.ToDecimal(DTG.Rows[row]["cena_zak"]);
                    }
                    catch { }
                    if (decTMP == 0) DTG.Rows[row]["cena_zak"] = DR["cena_zak"];

                    ColorCena(row,-1);
                    if (dataGridView1.Columns["stan"].Visible)
                    {
                        DTG.Rows[row]["stan"] = DR["ilosc"];
                        try
                        {
                            if (Convert.ToDouble(DR["ilosc"]) < 0) dataGridView1.Rows[row].Cells["stan"].Style.ForeColor = Color.Red;
                        }
                        catch { }
                    }
               }
            }
            else
            {
                if (row_idx == -1) row = dataGridView1.Rows.Count - 1;
                else row = row_idx;
                // In grid 2 an empty code clears the product cells even when a product was found.
                // False is returned only when nothing was found. kod_towaru2 is not cleared in
                // this branch.
                if (ean == string.Empty || DR == null)
                {
                    dataGridView2["nazwa2", row].Value = "";
                    dataGridView2["plu2", row].Value = "";
                    dataGridView2["jm2", row].Value = "";
                    dataGridView2["pid_towaru2", row].Value = "";
                    dataGridView2["wybierz", row].Value = "Wybierz";
                    if (DR == null) return false;
                }
                else
                {
                    dataGridView2["nazwa2", row].Value = DR["nazwa"];
                    dataGridView2["plu2", row].Value = DR["plu"];
                    dataGridView2["jm2", row].Value = DR["jmid"];
                    dataGridView2["kod_towaru2", row].Value = ean;
                    dataGridView2["pid_towaru2", row].Value = DR["pid"];
                    dataGridView2["wybierz", row].Value = "Wybierz";
                }
            }
            return true;
        }

        public void ReNumeruj() { }
        /// <summary>
        /// Handles the end of an edit in grid 1. The rule applied depends on the edited column's
        /// name and on rodzaj. Everything is wrapped in a catch-all, so an error such as a null
        /// cell value, which makes ToString throw, silently ends the handler.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString()))
                {
                    if (rodzaj == 2)
                    {
                        // Editing a selling price, purchase price or margin re-runs the margin
                        // colouring for that row.
                        if (dataGridView1.Columns[e.ColumnIndex].Name == "cena" || dataGridView1.Columns[e.ColumnIndex].Name == "cena_zak" || dataGridView1.Columns[e.ColumnIndex].Name == "marza") ColorCena(e.RowIndex,e.ColumnIndex);                    
                        if (dataGridView1.Columns[e.ColumnIndex].Name == "Vat")
                        {
                            try
                            {
                                // Column index 12 is used as the Vat column throughout this block,
                                // next to the name-based check above.
                                if (!Regex.IsMatch(dataGridView1[12, e.RowIndex].Value.ToString(), @"^[zwZW0-9]+$"))
                                {
                                    err = true;
                                }

                                int iloscprawidlowychvatow = 1;

                                bool iszw = false;
                                err = false;

                                // The loop stops before the last row and normalises each rate.
                                // Text with letters is upper-cased ("zw" becomes "ZW") and left
                                // without a percent sign. A numeric rate without "%" gets one, so
                                // "23" becomes "23%".
                                for (int i = 0; i < dataGridView1.RowCount - 1; i++)
                                {
                                    var InputVatValue = dataGridView1[12, i].Value.ToString();

                                    if (Regex.IsMatch(InputVatValue, @"\p{L}")) // sprawdzenie czy w odczytanym stringu są znaki więc to musi być zw lub ZW
                                    {
                                        iszw = true;
                                        dataGridView1[12, i].Value = InputVatValue.ToUpper();
                                    }
                                    if (InputVatValue.Contains("ZW") )
                                    {
                                        iszw = true;
                                    }
                                    if (InputVatValue.Contains("%"))
                                    {
                                    }
                                    else
                                    {
                                        if (!iszw)
                                        {
                                            InputVatValue += "%";
                                            dataGridView1[12, i].Value = InputVatValue;
                                        }
                                    }
                                    iszw = false;
                                }
                                // The VAT rates valid for the base of warehouse id_mag are read
                                // through the vat table's pid_bazy.
                                string sql1 = "SELECT pid_bazy FROM magazyn WHERE (id = " + id_mag + ")";
                                int pid_bazy = (int)DB.GetValueSQL(sql1);
                                decimal DecVat, DecVatTableDB;

                                var VatDB = "SELECT vat, pid, symbol FROM vat WHERE pid_bazy = " + pid_bazy;
                                DataTable DT_VatDB = DB.GetDTFromDB(VatDB);
                                // Each pair of a database VAT row and a grid row adds one to the
                                // count when they match. Two rates without letters are compared as
                                // decimals after "%" is replaced by a space and "." by ",", which
                                // suits a culture with a comma decimal separator. Any other pair
                                // is compared as the upper-cased grid text against the symbol.
                                for (int VatTableRow = 0; VatTableRow < DT_VatDB.Rows.Count; VatTableRow++)
                                {
                                    for (int i = 0; i < dataGridView1.RowCount - 1; i++)
                                    {
                                        if (!Regex.IsMatch(DT_VatDB.Rows[VatTableRow][2].ToString(), @"\p{L}") && !Regex.IsMatch(dataGridView1["Vat", i].Value.ToString(), @"\p{L}")) // jeżeli dataGridView1 nie zawiera znaków
                                        {
                                            DecVatTableDB = Convert.ToDecimal((DT_VatDB.Rows[VatTableRow][2].ToString()).Replace("%", " ").Replace(".", ","));
                                            DecVat = Convert.ToDecimal((dataGridView1[12, i].Value.ToString()).Replace("%", " ").Replace(".", ","));
                                            if (DecVat == DecVatTableDB)
                                            {
                                                iloscprawidlowychvatow++;
                                            }
                                        }
                                        else if (dataGridView1[12, i].Value.ToString().ToUpper() == DT_VatDB.Rows[VatTableRow][2].ToString())
                                        {
                                            iloscprawidlowychvatow++;
                                        }
                                    }
                                }

                                // The count starts at 1 to stand for the last grid row, which is
                                // skipped in the loops. For example, with 3 rows whose data rows
                                // are "23%" and "ZW", and the database holding both, the count is
                                // 1 + 2 = 3, which equals Rows.Count. A row that matches no
                                // symbol, or matches two, breaks the equality.
                                if (iloscprawidlowychvatow != dataGridView1.Rows.Count || err) // jeżeli ilości to się nie zgadza to
                                {
                                    err = true;
                                }

                                // An error disables button3 and shows lbError. If an exception
                                // happens anywhere in the block, for example a rate like "2-3%"
                                // that will not convert, both keep their previous state.
                                if (err)
                                {
                                    button3.Enabled = false;
                                    lbError.Visible = true;
                                }
                                else
                                if (!err)
                                {
                                    button3.Enabled = true;
                                    lbError.Visible = false;
                                }
                            }
                            catch { }
                        }

                        // A name edited by hand is mapped back to its PLU by an exact name match
                        // within the warehouse's base. The CellValueChanged handler is then called
                        // directly with null arguments.
                        if (dataGridView1.Columns[e.ColumnIndex].Name == "nazwa")
                        {
                            string nazwa_test = dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();
                            string sql1 = "SELECT pid_bazy FROM magazyn WHERE (id = " + id_mag + ")";
                            int pid_bazy = (int)DB.GetValueSQL(sql1);
                            string plu_test = DB.GetValueSQL("select plu from produkty where nazwa = '" + nazwa_test.Replace("'", "''") + "' AND pid_bazy = " + pid_bazy).ToString();
                            dataGridView1["plu", e.RowIndex].Value = plu_test;
                            dataGridView1_CellValueChanged(null, null);
                        }
                    }

                    if (dataGridView1.Columns[e.ColumnIndex].Name == "kod_towaru")
                    {
                        try
                        {
                            // The edited code is resolved into the same row. If the last row of
                            // DTG is not blank afterwards, a new blank row is appended and
                            // NewRowAdded is called with its index, so there is always an empty
                            // row at the end for the next code.
                            addRowEan(dataGridView1["kod_towaru", e.RowIndex].Value.ToString(), e.RowIndex, id_mag, 1);
                            if (DTG.Rows.Count > 0)
                            {
                                if (Convert.ToString(DTG.Rows[DTG.Rows.Count - 1]["ean"]).Trim() == String.Empty && Convert.ToString(DTG.Rows[DTG.Rows.Count - 1]["plu"]).Trim() == String.Empty)
                                {
                                }
                                else
                                {
                                    DTG.Rows.Add();
                                    NewRowAdded(DTG.Rows.Count - 1);
                                }
                            }
                        }
                        catch { return; }

                        // The grid 2 step is skipped when the lookup above throws, because the
                        // catch returns.
                        if (rodzaj == 3)
                        {
                            addRowDocelowy(dataGridView1["kod_towaru", e.RowIndex].Value.ToString(), "-1", e.RowIndex);
                        }
                    }

                    if (dataGridView1.Columns[e.ColumnIndex].Name == "ilosc")
                    {
                        try
                        {
                            // The quantity is stored as a decimal. Text that does not convert
                            // shows a message, clears the cell and returns before FillSum.
                            dataGridView1["ilosc", e.RowIndex].Value = Convert.ToDecimal(dataGridView1["ilosc", e.RowIndex].Value);
                        }
                        catch
                        {
                            MessageBox.Show("Pole Ilość jest wartością numeryczną.", Properties.Resources.Title);
                            dataGridView1["ilosc", e.RowIndex].Value = "";
                            return;
                        }
                        FillSum();
                        // For transfers (rodzaj 3), the quantity is copied to the same row index
                        // in grid 2.
                        if (rodzaj == 3) dataGridView2["ilosc2", e.RowIndex].Value = Convert.ToDecimal(dataGridView1["ilosc", e.RowIndex].Value);
                    }

                    if (dataGridView1.Columns[e.ColumnIndex].Name == "cena_zak")
                    {
                        try
                        {
                            dataGridView1["cena_zak", e.RowIndex].Value = Convert.ToDecimal(dataGridView1["cena_zak", e.RowIndex].Value);
                            // A purchase price is only accepted after a product has been chosen. A
                            // null or empty name clears the entered price.
                            if (dataGridView1["nazwa", e.RowIndex].Value == null)
                            {
                                MessageBox.Show("Musisz najpierw wybrać towar.", Properties.Resources.Title);
                                dataGridView1["cena_zak", e.RowIndex].Value = "";
                                return;
                            }
                            if (dataGridView1["nazwa", e.RowIndex].Value.ToString() == string.Empty)
                            {
                                MessageBox.Show("Musisz najpierw wybrać towar.", Properties.Resources.Title);
                                dataGridView1["cena_zak", e.RowIndex].Value = "";
                                return;
                            }

                            try
                            {
                                GridSuport GS = new GridSuport();
                                long pid_produktu = Convert.ToInt64(dataGridView1["pid_towaru", e.RowIndex].Value.ToString());
                                DataRow DR = GS.SqlDB.LinkToDBToDR("SELECT produkty.cena, produkty.cena_zak, vat.symbol FROM produkty INNER JOIN vat ON produkty.pid_vat = vat.pid WHERE (produkty.pid = " + pid_produktu + ")");
                                if (DR == null) return;
                            }
                            catch { }

                        }
                        catch
                        {
                            // Reached when the price does not convert to a decimal. The cell is
                            // cleared and totals are not recalculated.
                            MessageBox.Show("Pole Cena zakupu jest wartością numeryczną.", Properties.Resources.Title);
                            dataGridView1["cena_zak", e.RowIndex].Value = "";
                            return;
                        }
                        FillSum();
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Paints the row's marza cell red when Marza reports true for that row and column, and
        /// otherwise sets it to the colour saved in color. The first time a cell turns red, its
        /// current fore colour is saved, and isCol prevents that saved value from being replaced
        /// later. Exceptions are swallowed, so a missing column does nothing.
        /// </summary>
        private void ColorCena(int row,int col)
        {
            try
            {          
                if (Marza(row, col))
                {
                    if (!isCol)
                    {
                        isCol = true;
                        color = dataGridView1.Rows[row].Cells["marza"].Style.ForeColor;
                    }
                    dataGridView1.Rows[row].Cells["marza"].Style.ForeColor = Color.Red;
                }
                else dataGridView1.Rows[row].Cells["marza"].Style.ForeColor = color;
            }
            catch { }
        }

        /// <summary>
        /// Checks that every non-empty line of a tab-separated file has 2 or 3 columns, and shows
        /// one message listing the problems. For example, "5900000000000\t3" passes and
        /// "a\tb\tc\td" fails. A line holding only spaces is not "", so it counts as one column and
        /// fails. The column error is reported once, however many lines break the rule.
        /// </summary>
        private bool format_kodow(string naz_pliku)
        {
            string bledy = "";
            // FileMode.Open throws when the file does not exist, and this method has no catch
            // around it.
            FileStream plik = new FileStream(naz_pliku, FileMode.Open);
            StreamReader strm_plik = new StreamReader(plik);
            if (strm_plik == null) return false;
            
            bool ilosc_kol = false;
            while (!strm_plik.EndOfStream)
            {
                string wiersz = strm_plik.ReadLine();
                if (wiersz != "")
                {
                    string[] kolumny = wiersz.Split('\t');
                    if (kolumny.Length == 2 || kolumny.Length == 3)
                    {
                    }
                    else if (!ilosc_kol)
                    {
                        bledy += "- niepoprawną ilość kolumn\n";
                        ilosc_kol = true;
                    }
                }
            }
            strm_plik.Close();
            if (bledy == "") return true;    
            else
            {
                MessageBox.Show("W pliku wykryto: \n\n" + bledy + "\nJeśli chcesz importować ten plik popraw jego zawartość." , Properties.Resources.Title);
                return false;
            }
        }

        /// <summary>
        /// Prepares a document whose items come from the terminal. The needed warehouses are
        /// checked first: id_mag when rodzaj is below 3, and both id_mag and id_mag_doc for rodzaj
        /// 3. For each missing one the matching selection handler is run once and the value checked
        /// again. The method returns false, with a message, if a warehouse is still missing. No
        /// warehouse is checked for rodzaj above 3.
        /// </summary>
        private bool NewDocFromST()
        {
            if (rodzaj < 3)
            {
                if (!(id_mag > 0)) button5_Click(null, null);
                if (!(id_mag > 0))
                {
                    MessageBox.Show("Musisz wybrać magazyn.", Properties.Resources.Title);
                    return false;
                }
            }
            if (rodzaj == 3)
            {
                if (!(id_mag > 0)) button5_Click(null, null);
                if (!(id_mag > 0))
                {
                    MessageBox.Show("Musisz wybrać magazyn źródłowy", Properties.Resources.Title);
                    return false;
                }
                if (!(id_mag_doc > 0)) button6_Click(null, null);
                if (!(id_mag_doc > 0))
                {
                    MessageBox.Show("Musisz wybrać magazyn docelowy", Properties.Resources.Title);
                    return false;
                }
            }

            // Items are loaded only after the warehouse checks pass. Doc must be set by this
            // point, since Doc.id_kontrahe is read without a null check.
            FillItems(null);
            // The warehouse name, the supplier and the total are filled as "Z terminala" fills them.
            mag_textBox.Text = magazyn = mag_obsluga.NazwaMagPoId(id_mag);
            if (Doc.id_kontrahe > 0)
                FillKontrahe(Doc.id_kontrahe);
            FillSum();
            return true;
        }
    }
}
