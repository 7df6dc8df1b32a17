/*
 * Exports the visible, non-checkbox columns of a DataGridView either to an Excel workbook through
 * COM interop or to a tab-separated text file, and can also open a workbook in a visible Excel
 * window. The three-argument overloads store a grid kind in the grid field. That kind changes the
 * output: "spis_bez_stanu" drops the "stan" column, "faktura" and "nowe_przychodzace" drop the
 * last grid row, and some kinds turn dots into commas in chosen columns. The field is never reset,
 * so a two-argument call on the same instance reuses the kind set by an earlier call.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;


namespace MiniMag
{
    class EksportRaport
    {
        /// <summary>
        /// Grid kind used by every export method; the empty default means no column, row or
        /// decimal-separator special cases apply.
        /// </summary>
        private string grid = "";

        public EksportRaport()
        {
        }

        /// <summary>
        /// Stores the kind and then runs the shared export, so the kind also stays in force for
        /// later calls.
        /// </summary>
        public bool makeExcelFile(string FileName, DataGridView dgv, string rodz_grida)
        {
            grid = rodz_grida;

            return makeExcelFile(FileName, dgv);
        }
        /// <summary>
        /// Returns false only when Excel is not registered; other failures inside the interop calls
        /// propagate to the caller.
        /// </summary>
        public bool makeExcelFile(string FileName, DataGridView dgv)
        {
            #region Sprawdzenie czy Office jest zainstalowany

            // Checks the COM registration first so that a missing Excel installation shows a
            // message instead of throwing.
            // Where the platform has no COM registry to ask (Mono), the export goes on to the
            // Excel type the program is built against.
            Type excelType;
            try { excelType = Type.GetTypeFromProgID("Excel.Application"); }
            catch (NotImplementedException) { excelType = typeof(Excel.ApplicationClass); }
            if (excelType == null)
            {
                MessageBox.Show("Brak zainstalowanego programu MS Excel. Eksport niemożliwy.", Properties.Resources.Title);

                return false;
            }// sprawdzenie czy Office jest zainstalowany

            #endregion Sprawdzenie czy Office jest zainstalowany

            Excel.Application excel;
            Excel.Workbook woorkbook;
            Excel.Worksheet worksheet;
            object misValue = System.Reflection.Missing.Value;

            excel = new Excel.ApplicationClass();
            woorkbook = excel.Workbooks.Add(misValue);
            worksheet = (Excel.Worksheet)woorkbook.Worksheets.get_Item(1);


            #region Nagłowek

            // Excel cells are 1-based, and j advances only for written columns, so skipped columns
            // leave no gap in the header row.
            int j = 1;
            for (int i = 0; i <= dgv.ColumnCount - 1; i++)
            {
                if (dgv.Columns[i].Visible && (dgv.Columns[i].CellType != typeof(DataGridViewCheckBoxCell)))
                {
                    if (grid == "spis_bez_stanu")
                    {
                        if (dgv.Columns[i].Name == "stan")
                            continue;
                    }

                    worksheet.Cells[1, j] = dgv.Columns[i].HeaderText;
                    j++;
                }
            }

            #endregion

            // Last sheet row is the header plus one per grid row, e.g. 10 grid rows give "11";
            // rows skipped below stay null in the array and are written as empty cells.
            String maxRow = (dgv.Rows.Count + 1).ToString();

            // Builds a column letter from the total column count, hidden ones included: (n-1)/26 +
            // 64 gives '@' for no leading letter, and (n-1)%26 + 'A' gives the last letter. For
            // example, 3 columns give "@C" and 28 columns give "AB"; this covers at most two
            // letters.
            string maxCell = Convert.ToChar(((dgv.Columns.Count - 1) / 26) + 64).ToString() +
                             Convert.ToChar(((dgv.Columns.Count - 1) % 26) + 'A').ToString();
            // Turns the '@' placeholder into a space and trims it, so "@C" becomes "C".
            maxCell = maxCell.Replace('@', ' ').Trim();
            string range1 = maxCell + maxRow;
            
            // formatowanie kolumn na tekst
            j = 0; 
            Excel.Range formatRange;
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                if ((dgv.Columns[i].CellType != typeof(DataGridViewCheckBoxCell)) && dgv.Columns[i].Visible && dgv.Columns[i].ValueType != null)
                {
                    if (grid == "spis_bez_stanu")
                    {
                        if (dgv.Columns[i].Name == "stan")
                            continue;
                    }

                    j = j + 1;
                    // Names are lowercased, so "EAN" or "Kod" also match; such whole columns get
                    // Excel's text format "@", which keeps codes as typed (e.g. leading zeros). A
                    // name containing both "kod" and "data" gets text, because this branch is
                    // checked first.
                    if (dgv.Columns[i].Name.ToLower().Contains("ean") || dgv.Columns[i].Name.ToLower().Contains("kod"))
                    {
                        string c = Convert.ToChar(((j - 1) / 26) + 64).ToString() + Convert.ToChar(((j - 1) % 26) + 'A').ToString();
                        c = c.Replace('@', ' ').Trim();
                        formatRange = worksheet.get_Range(c + ":" + c, Type.Missing);
                        formatRange.NumberFormat = "@";
                    }
                    else if (dgv.Columns[i].Name.ToLower().Contains("data"))
                    {
                        string c = Convert.ToChar(((j - 1) / 26) + 64).ToString() + Convert.ToChar(((j - 1) % 26) + 'A').ToString();
                        c = c.Replace('@', ' ').Trim();
                        formatRange = worksheet.get_Range(c + ":" + c, Type.Missing);
                        formatRange.NumberFormat = "yyyy-mm-dd";
                    }
                }
            }

            // Sized by the full row and column counts, so columns beyond those written and skipped
            // rows simply stay null.
            object[,] Array = new object[dgv.Rows.Count, dgv.Columns.Count];

            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                #region pomiń wiersz
                // For these two kinds the last grid row is left out, e.g. with 5 rows only indexes
                // 0 to 3 are filled.
                if ((grid == "faktura" || grid == "nowe_przychodzace") && i >= dgv.Rows.Count - 1)
                {
                    continue;
                }
                #endregion pomiń wiersz

                int colIndex = 0;
                for (int h = 0; h < dgv.Columns.Count; h++)
                {
                    // Kept cells are stored by their typed value, except the named columns of
                    // "spis_stan", "spis_bez_stanu", "rr-nadwyzki" and "rr-niedobory". Those are
                    // written as strings with every dot turned into a comma, e.g. 12.5 becomes
                    // "12,5".
                    if (dgv.Columns[h].CellType != typeof(DataGridViewCheckBoxCell) && dgv.Columns[h].Visible)
                    {
                        if (grid == "spis_bez_stanu")
                        {
                            if (dgv.Columns[h].Name == "stan")
                                continue;
                        }
                        // rozwiązanie problemu z wartością i stwierdzono(w.c. grida, spis) wyświetlają się z przecinkiem 
                        // gdyż to komórka DataGridViewTextBox i powinna wyświetlić wartość z kropką
                        if ((grid == "spis_stan" || grid == "spis_bez_stanu") && (dgv.Columns[h].Name== "stwierdzono" || dgv.Columns[h].Name == "wartosc"))
                            Array[i, colIndex] = dgv[h, i].Value.ToString().Replace(".", ",");
                        else if ((grid == "rr-nadwyzki") && (dgv.Columns[h].Name == "dataGridViewTextBoxColumn17"))
                            Array[i, colIndex] = dgv[h, i].Value.ToString().Replace(".", ",");
                        else if ((grid == "rr-niedobory") && (dgv.Columns[h].Name == "dataGridViewTextBoxColumn6"))
                            Array[i, colIndex] = dgv[h, i].Value.ToString().Replace(".", ",");
                        else
                            Array[i, colIndex] = dgv[h, i].Value;

                        // Advances only for written cells, so each row's output is packed to the
                        // left in the same order as the header.
                        colIndex++;
                    }
                }
            }

            // One Value2 assignment writes the whole block from A2, just under the header, to the
            // computed bottom-right cell instead of setting cells one by one.
            worksheet.get_Range("A2", range1).Value2 = Array;
            worksheet.Columns.AutoFit();

            #region Zapisanie pliku

            // Saves in the xlWorkbookNormal format with exclusive access, then closes the workbook
            // and quits Excel so no Excel process is left open.
            woorkbook.SaveAs(FileName, Excel.XlFileFormat.xlWorkbookNormal, misValue, misValue, misValue, misValue, Excel.XlSaveAsAccessMode.xlExclusive, misValue, misValue, misValue, misValue);
            woorkbook.Close(true, misValue, misValue);
            excel.Quit();

            // COM references are released from the innermost object outward: worksheet, then
            // workbook, then the application.
            releaseObject(worksheet);
            releaseObject(woorkbook);
            releaseObject(excel);

            #endregion Zapisanie pliku
            return true;

        }

        /// <summary>
        /// Any exception from ReleaseComObject is swallowed, and a garbage collection is forced
        /// every time. Setting obj to null only clears the local parameter, not the caller's
        /// variable.
        /// </summary>
        public void releaseObject(object obj)
        {
            try
            {
                Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch
            {
                obj = null;
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Makes Excel visible and opens the file, then releases only the .NET references without
        /// closing or quitting, so the workbook stays open for the user.
        /// </summary>
        public void openExcelFile(string fileName)
        {
            Excel.Application excel;
            Excel.Workbook woorkbook;
            Excel.Worksheet worksheet;
            object misValue = System.Reflection.Missing.Value;

            excel = new Excel.ApplicationClass();
            excel.Visible = true;
            woorkbook = excel.Workbooks.Open(fileName, 0, false, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, true);
            worksheet = (Excel.Worksheet)woorkbook.Worksheets.get_Item(1);
            releaseObject(worksheet);
            releaseObject(woorkbook);
            releaseObject(excel);
        }

        /// <summary>
        /// Stores the grid kind so the text export applies the same column, row and separator rules
        /// as the Excel export.
        /// </summary>
        public void makeTxtFile(string FileName, DataGridView dgv, string rodz)
        {
            grid = rodz;

            makeTxtFile(FileName, dgv);
        }
        public void makeTxtFile(string FileName, DataGridView dgv)
        {
            // Overwrites any existing file (append is false) and writes in the Windows-1250 code
            // page.
            using (StreamWriter sw = new StreamWriter(FileName, false, Encoding.GetEncoding("Windows-1250")))
            {
                string line = "";
                // Header line: visible non-checkbox titles joined by tabs, with a tab added only
                // before entries after the first.
                for (int i = 0; i <= dgv.ColumnCount - 1; i++)
                {
                    if (dgv.Columns[i].CellType != typeof(DataGridViewCheckBoxCell) && dgv.Columns[i].Visible)
                    {
                        if (grid == "spis_bez_stanu")
                        {
                            if (dgv.Columns[i].Name == "stan")
                                continue;
                        }
                        if (line != "")
                            line += "\t";
                        line += dgv.Columns[i].HeaderText;
                    }
                }
                sw.WriteLine(line);
                
                if (dgv != null)
                {
                    for (int i = 0; i <= dgv.RowCount - 1; i++)
                    {
                        // The same last-row skip as the Excel export applies to "faktura" and
                        // "nowe_przychodzace".
                        if ((grid == "faktura" || grid == "nowe_przychodzace") && i >= dgv.Rows.Count - 1)
                        {
                            continue;
                        }

                        line = "";
                        for (int j = 0; j <= dgv.ColumnCount - 1; j++)
                        {
                            if (dgv.Columns[j].CellType != typeof(DataGridViewCheckBoxCell) && dgv.Columns[j].Visible)
                            {
                                if (grid == "spis_bez_stanu")
                                {
                                    if (dgv.Columns[j].Name == "stan")
                                        continue;
                                }
                                DataGridViewCell cell = dgv[j, i];
                                
                                // Tabs go only between values. Convert.ToString turns a null cell
                                // into an empty string for the comma-converted columns; the other
                                // cells are appended by string concatenation.
                                if (line != "")
                                    line += "\t";

                        // rozwiązanie problemu z wartością i stwierdzono (w.c. grida, spis) wyświetlają się z przecinkiem 
                        // gdyż to komórka DataGridViewTextBox i powinna wyświetlić wartość z kropką
                        if ((grid == "spis_stan" || grid == "spis_bez_stanu") && (dgv.Columns[j].Name == "stwierdzono" || dgv.Columns[j].Name == "wartosc"))
                                line += Convert.ToString(cell.Value).Replace(".", ",");
                            else if ((grid == "rr-nadwyzki") && (dgv.Columns[j].Name == "dataGridViewTextBoxColumn17"))
                                line += Convert.ToString(cell.Value).Replace(".", ",");
                            else if ((grid == "rr-niedobory") && (dgv.Columns[j].Name == "dataGridViewTextBoxColumn6"))
                                line += Convert.ToString(cell.Value).Replace(".", ",");
                            else
                                line += cell.Value;
                    }
                }

                        // Writes one tab-separated line per written grid row, so the file has the
                        // header line plus that many lines.
                        sw.WriteLine(line);
                    }
                }
                sw.Close();
            }
                 }
    }
}
