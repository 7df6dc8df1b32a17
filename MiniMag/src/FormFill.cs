/*
 * Loads query results into a grid and copies the current row into form controls, all through the
 * shared FTD helper; it can also walk those controls one at a time. Every public FillGridDB
 * overload funnels into one private method. That method builds or takes an SQL text, fills FTD.DT,
 * binds FTD.BS to it, creates grid columns and then sets them up from the field definitions in
 * FTD.ES. FillForm reads BS.Current into controls whose names match defined fields. StepByForm
 * hands back one recognized control per call and remembers its place in LastControls, so a caller
 * loops until it returns false and resets LastControls to start again.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MiniMag
{
    public class FormFill
    {
        /// <summary>
        /// Shared helper that holds the grid, data table, binding source, database access and field
        /// definitions; each method reads and writes through it.
        /// </summary>
        private GridSuport FTD;
        /// <summary>
        /// Traversal number of the control StepByForm last returned. Calls only move it forward, so
        /// set it to 0 before a new pass.
        /// </summary>
        public int LastControls;
        /// <summary>
        /// When true, FillGridDB uses the table already in FTD.DT: no SQL is built or run, and any
        /// passed command is ignored.
        /// </summary>
        public bool FillFromDT = false;
        public FormFill(GridSuport FTD)
        { this.FTD = FTD; }
        /// <summary>
        /// With BuildGrid true the columns are rebuilt and the result is the summed width. With
        /// false only the data is refreshed and the row count is returned.
        /// </summary>
        public int FillGridDB(string SQLCommandFill, bool BuildGrid)
        { return FillGridDB(SQLCommandFill, BuildGrid, null, null, null, null, null, false); }
        /// <summary>
        /// Refreshes the data under the existing columns and discards the returned row count.
        /// </summary>
        public void FillGridDB(string SQLCommandFill)
        { FillGridDB(SQLCommandFill, false, null, null, null, null, null, false); }

        public int FillGridDB(string SQLCommandFill, string Columns)
        { return FillGridDB(SQLCommandFill, true, Columns, null, null, null, null, false); }

        public int FillGridDB(string SQLCommandFill, string Columns, string Table)
        { return FillGridDB(SQLCommandFill, true, Columns, Table, null, null, null, false); }

        public int FillGridDB(string SQLCommandFill, string Columns, string Table, string SortField, bool Desc)
        { return FillGridDB(SQLCommandFill, true, Columns, Table, null, null, SortField, Desc); }

        /// <summary>
        /// Lets the method compose the query. For example, ("name,price", "goods", "price&gt;0",
        /// "name") gives "select name,price,pid from goods where price&gt;0 order by name".
        /// </summary>
        public int FillGridDB(string Columns, string Table, string Where, string Order)
        {
            return FillGridDB("", true, Columns, Table, Where, Order, null, false);
        }
        private int FillGridDB(string SQLCommandFill, bool BuildGrid, string Columns, string Table, string Where, string Order, string SortField, bool Desc)
        {
            int SumWide = 0;
            // An empty command means the text is composed from the parts. A non-empty one is used
            // as given, and Where and Order are then not applied.
            if (SQLCommandFill == "" && !FillFromDT) 
            {
                // pid is appended to the listed columns so each row carries it; the grid column
                // named pid is hidden near the end.
                if (Table != null) SQLCommandFill = "select " + Columns + ",pid from " + Table;
                if (Where != null) SQLCommandFill = SQLCommandFill + " where " + Where;
                if (Order != null) SQLCommandFill = SQLCommandFill + " order by " + Order;
            }
            // Odpięta od źródła siatka nie tworzy kolumn sama przy zmianie danych (Mono dodawało je obok budowanych niżej).
            if (BuildGrid) { FTD.DataGrid.AutoGenerateColumns = false; FTD.DataGrid.DataSource = null; FTD.DataGrid.Columns.Clear(); }
            // Skipped with FillFromDT so that a preloaded table is kept.
            if (!FillFromDT) FTD.DT = FTD.DB.GetDTFromDB(SQLCommandFill);//naplnit datovy zdroj daty z DB
            FTD.BS.DataSource = FTD.DT;//naplnit datovy zdroj daty z DB
            EcrStruct.Def def = new EcrStruct.Def();
            // Creates one grid column per data column in table order, which is the order the
            // header loops below index by.
            if (BuildGrid && FTD.DataGrid.ColumnCount == 0)
            {
                int B = 0;
                foreach (System.Data.DataColumn DC in FTD.DT.Columns)
                {
                    // Boolean data gets an editable check box column. Every other type gets a text
                    // column created read-only.
                    if (DC.DataType.Name == "Boolean")
                    {
                        System.Windows.Forms.DataGridViewCheckBoxColumn CheckColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
                        CheckColumn.Name = DC.ColumnName;
                        CheckColumn.DataPropertyName = DC.ColumnName;
                        FTD.DataGrid.Columns.Add(CheckColumn);
                    }
                    else
                    {
                        System.Windows.Forms.DataGridViewTextBoxColumn Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
                        Column.ReadOnly = true;
                        Column.Name = DC.ColumnName;
                        Column.DataPropertyName = DC.ColumnName;
                        Column.ValueType = DC.DataType; // typ kolumny danych: FindRecord szuka w tekście po nim
                        // A length limit comes only from a string ('S') definition with a positive
                        // Max; a field with no definition gets no limit.
                        if (FTD.ES.GetDef(FTD.Table, DC.ColumnName, ref def))
                            if (def.Type == 'S' && def.Max > 0) Column.MaxInputLength = def.Max;
                        FTD.DataGrid.ColumnHeadersDefaultCellStyle.Alignment = FTD.AligmentHeader;
                        FTD.DataGrid.Columns.Add(Column);
                        B++;
                    }
                }
            }
            // Binding errors are swallowed so that the column setup below still runs.
            try
            {
                FTD.DataGrid.DataSource = FTD.BS;
            }
            catch { };
            // For example, SortField "price" with Desc true gives BS.Sort "price DESC". Sorting
            // comes before trimming, so MaxRows keeps the first rows of that order.
            if (SortField != null) FTD.BS.Sort = SortField + (Desc ? " DESC" : "");
            int I;
            if (FTD.MaxRows > 0)
            {
                // Removes rows from the end down to index MaxRows so that lower indices don't
                // shift. With 150 rows and MaxRows 100 it removes indices 149 to 100, and 100 rows
                // remain.
                for (I = FTD.BS.Count - 1; I >= FTD.MaxRows; I--)
                { FTD.BS.RemoveAt(I); }
                try
                {
                    try
                    {
                        // The grid is hidden while rebinding, and the finally block shows it again
                        // even if the bind fails.
                        FTD.DataGrid.Visible = false;
                        FTD.DataGrid.DataSource = FTD.BS;
                    }
                    catch
                    { };
                }
                finally
                {
                    FTD.DataGrid.Visible = true;
                }
            }
            // Without a rebuild the columns keep their current look and the row count of FTD.DT is
            // returned.
            if (!BuildGrid) return FTD.DT.Rows.Count;
            // With no column list, definitions for FTD.Table are read by position until one with
            // an empty Name marks the end.
            if (Columns == null)
            {
                I = 0;
                while (true)
                {
                    def = FTD.ES.GetDef(FTD.Table, I);
                    if (def.Name == "") break;
                    FTD.DataGrid.Columns[I].HeaderText = def.FullName;
                    // Szerokość poniżej MinimumWidth (0 - kolumna ukryta) Windows przycina, Mono odrzuca wyjątkiem.
                    FTD.DataGrid.Columns[I].Width = Math.Max(def.WideColumn, FTD.DataGrid.Columns[I].MinimumWidth);
                    // Decimal ('D') and float ('F') fields are right-aligned and get a grouped
                    // number format. For example, Precision 2 gives "N2", which shows 1234.5 as
                    // 1,234.50 in a culture with comma grouping; 'F' uses PrecFloat instead.
                    if (def.Type == 'D' || def.Type == 'F')
                    {
                        FTD.DataGrid.Columns[I].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                        FTD.DataGrid.Columns[I].DefaultCellStyle.Format = "N" + (def.Type == 'F' ? FTD.PrecFloat : FTD.Precision);
                    }
                    if (def.Type == 'I') FTD.DataGrid.Columns[I].DefaultCellStyle.Format = "N0";
                    // Width 0 hides the column and adds nothing to SumWide.
                    if (def.WideColumn == 0) FTD.DataGrid.Columns[I].Visible = false;
                    // Lenght -1 marks a field that must not be edited.
                    if (def.Lenght == -1) FTD.DataGrid.Columns[I].ReadOnly = true;
                    SumWide += def.WideColumn;
                    I++;
                }
            }
            else
            {
                // Each comma-separated entry of Columns is matched to the next grid column.
                // Entries skipped with continue don't advance I, so they take no grid column.
                I = 0;
                // Set once an aggregate entry is seen and never reset. That entry and every later
                // one is then right-aligned and number-formatted, and its width is left out of the
                // sum unless Lenght is -1.
                bool OnlySUM = false;
                foreach (string Cols in Columns.Split(','))
                {
                    // Entries holding these fragments are passed over and take no grid column.
                    if (Cols.Contains("round"))
                        continue;
                    if (Cols.Contains("CONVERT(nvarchar"))
                        continue;
                    if (Cols.Contains("105)"))
                        continue;
                    if (Cols.Contains("sum(")) OnlySUM = true;
                    if (Cols.Contains("avg")) OnlySUM = true;
                    if (Cols.Contains("count(")) OnlySUM = true;
                    // Strips the aggregate wrappers and turns the remaining parentheses into
                    // spaces. For example, "sum(p.Qty) as Total" becomes "p.Qty  as Total".
                    string ColHead = Cols.Replace("sum(", "");
                    ColHead = ColHead.Replace("avg(", "");
                    ColHead = ColHead.Replace("count(", "");
                    ColHead = ColHead.Replace('(', ' ');
                    ColHead = ColHead.Replace(')', ' ');
                    // For a CASE ... END AS alias only the text after "END AS" is kept. For
                    // example, "CASE WHEN x=1 THEN 1 END AS Flag" gives " Flag".
                    if(ColHead.Contains("CASE WHEN"))
                    {
                        var F = ColHead.IndexOf("END AS");
                        ColHead = ColHead.Substring(F + "END AS".Length, ColHead.Length - "END AS".Length - F);
                    }
                    else if(ColHead.Contains("CASE"))
                    {
                        // A plain CASE keeps only the text between CASE and WHEN. For example,
                        // "CASE status WHEN 1 ..." gives " status ".
                        ColHead = ColHead.Replace("CASE", "");
                        var F = ColHead.IndexOf("WHEN");
                        ColHead = ColHead.Substring(0, F);
                    }
                    // A lowercase alias after " as" is cut off, while the space check keeps a name
                    // with "as" inside it, such as "p.Base", whole. Continuing the sum example,
                    // "p.Qty  as Total" becomes "p.Qty " and TName is {"p","Qty"}.
                    int F1 = ColHead.IndexOf("as");
                    if (F1 > 0 && ColHead[F1 - 1] == ' ') ColHead = ColHead.Substring(0, F1 - 1);
                    string[] TName = ColHead.Trim().Split('.');
                    // Only an uppercase AS is treated as an alias; the alias is looked up under
                    // the table name "AS".
                    int x = ColHead.IndexOf("AS");
                    bool JSZM = false;//jen zobraz mnozstvi
                    // A table-qualified name is looked up in its own table. A name from a table
                    // other than Table sets JSZM, which later forces the column read-only.
                    if (x == -1)
                    {
                        if (Table == null || TName.Length == 2) 
                        {
                            FTD.ES.GetDef(TName[0], TName[1], ref def);
                            if(Table != null && Table != TName[0])
                                JSZM= true;
                        }
                        else
                        {
                            // A bare name with no definition in Table is skipped and takes no grid
                            // column.
                            if (!FTD.ES.GetDef(Table, TName[0], ref def))
                            {                                
                                continue;
                            }
                        }
                    }
                    else
                    {
                        // For example, "o.Qty AS Amount" with Table "goods" sets JSZM because the
                        // prefix "o" differs, and the definition is then looked up as ("AS",
                        // "Amount").
                        if (Table != null)
                        {
                            string As = ColHead.Substring(0, x).Trim();
                            string[] TAs = As.Split('.');
                            if (TAs.Length == 2)
                            {
                                if (Table != TAs[0])
                                    JSZM = true;
                            }
                        }
                        ColHead = ColHead.Substring(x + 2).Trim();
                        FTD.ES.GetDef(
                            "AS"
                            , ColHead
                            , ref def);
                    }
                    // Uses the def from the lookup above and applies the same setup as the
                    // positional branch, except that aggregates are also right-aligned.
                    FTD.DataGrid.Columns[I].HeaderText = def.FullName;
                    FTD.DataGrid.Columns[I].Width = Math.Max(def.WideColumn, FTD.DataGrid.Columns[I].MinimumWidth);
                    if (OnlySUM || def.Type == 'D' || def.Type == 'F')
                    {
                        FTD.DataGrid.Columns[I].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                        FTD.DataGrid.Columns[I].DefaultCellStyle.Format = "N" + (def.Type == 'F' ? FTD.PrecFloat : FTD.Precision);
                    }
                    if (def.Type == 'I') FTD.DataGrid.Columns[I].DefaultCellStyle.Format = "N0";
                    if (def.WideColumn == 0) FTD.DataGrid.Columns[I].Visible = false;
                    // A column is read-only when its field is marked -1, when no base table was
                    // given, or when it comes from another table.
                    if (def.Lenght == -1 || Table == null || JSZM) FTD.DataGrid.Columns[I].ReadOnly = true;
                    if (!OnlySUM || def.Lenght == -1) SumWide += def.WideColumn;
                    I++;
                }
            }

            // Hides the pid key added by the composed query, or any other column with that name.
            for (int B = 0; B < FTD.DataGrid.Columns.Count; B++)
                if (FTD.DataGrid.Columns[B].Name == "pid") FTD.DataGrid.Columns[B].Visible = false;
            // An empty result only ever disables the button here; nothing re-enables it.
            if (FTD.DeleteButton != null)
                if (FTD.BS.Count == 0) FTD.DeleteButton.Enabled = false;
            return SumWide;
        }
        /// <summary>
        /// Copies fields of BS.Current into MyTextBox, CheckBox and DateTimePicker controls whose
        /// Name is a field defined for FTD.Table. Only controls directly inside a GroupBox on the
        /// form, or inside a GroupBox on a tab page, are visited. Types are matched by exact full
        /// name, so subclasses are ignored.
        /// </summary>
        public void FillForm(BindingSource BS, object Form)
        {
            object Ob;
            MyTextBox MT;
            CheckBox CB;
            DateTimePicker DT;
            string NewValue;
            // Form must be a ContainerControl; otherwise the cast gives null and the loop throws.
            foreach (object O in (Form as ContainerControl).Controls)
            {
                if (O.GetType().ToString() == "System.Windows.Forms.GroupBox")
                {
                    foreach (object On in (O as GroupBox).Controls) 
                    {
                        Ob = On;
                        if(Ob.GetType().ToString() == "MiniMag.MyTextBox")
                        {
                            MT = (MyTextBox)Ob;
                            // Controls without a field definition are left untouched.
                            if (!FTD.ES.GetDef(FTD.Table, MT.Name))
                            {
                                continue;
                            }
                            // A missing column or no current row throws here, and the control
                            // keeps its old text.
                            try
                            {
                                MT.Text = (BS.Current as DataRowView).Row[MT.Name].ToString();
                            }
                            catch 
                            {
                                continue;
                            };
                        }
                        if (Ob.GetType().ToString() == "System.Windows.Forms.CheckBox")
                        {
                            CB = (CheckBox)Ob;
                            if (!FTD.ES.GetDef(FTD.Table, CB.Name))
                            {
                                continue;
                            }
                            try
                            {
                                NewValue = (BS.Current as DataRowView).Row[CB.Name].ToString();
                                // Convert.ToBoolean accepts the "True"/"False" that a bool column
                                // prints. DBNull prints "", which throws, so the box stays as it
                                // was.
                                CB.Checked = Convert.ToBoolean(NewValue);
                            }
                            catch 
                            {
                                continue;
                            };
                        }
                        if (Ob.GetType().ToString() == "System.Windows.Forms.DateTimePicker")
                        {
                            DT = (DateTimePicker)Ob;
                            if (!FTD.ES.GetDef(FTD.Table, DT.Name))
                            {
                                continue;
                            }
                            try
                            {
                                DT.Text = (BS.Current as DataRowView).Row[DT.Name].ToString();
                            }
                            catch 
                            {
                                continue;
                            };
                        }
                    }
                }
                if (O.GetType().ToString() == "System.Windows.Forms.TabControl")
                {
                    foreach (object O2 in (O as TabControl).TabPages)
                    {
                        foreach (object O3 in (O2 as TabPage).Controls)
                        {
                            if (O3.GetType().ToString() == "System.Windows.Forms.GroupBox")
                            {
                                foreach (object On in (O3 as GroupBox).Controls)
                                {
                                    Ob = On;
                                    if (Ob.GetType().ToString() == "MiniMag.MyTextBox")
                                    {
                                        MT = (MyTextBox)Ob;
                                        if (!FTD.ES.GetDef(FTD.Table, MT.Name))
                                        {
                                            continue;
                                        }
                                        try
                                        {
                                            MT.Text = (BS.Current as DataRowView).Row[MT.Name].ToString();
                                        }
                                        catch 
                                        {
                                            continue;
                                        };
                                    }
                                    if (Ob.GetType().ToString() == "System.Windows.Forms.CheckBox")
                                    {
                                        CB = (CheckBox)Ob;
                                        if (!FTD.ES.GetDef(FTD.Table, CB.Name))
                                        {
                                            continue;
                                        }
                                        // Ends the same way as the GroupBox case: an unreadable
                                        // value leaves "", its conversion fails, and the box keeps
                                        // its state.
                                        NewValue = "";
                                        try
                                        {
                                            NewValue = (BS.Current as DataRowView).Row[CB.Name].ToString();
                                        }
                                        catch {};
                                        try
                                        {
                                            CB.Checked = Convert.ToBoolean(NewValue);
                                        }
                                        catch { };
                                    }
                                    if (Ob.GetType().ToString() == "System.Windows.Forms.DateTimePicker")
                                    {
                                        DT = (DateTimePicker)Ob;
                                        if (!FTD.ES.GetDef(FTD.Table, DT.Name))
                                        {
                                            continue;
                                        }
                                        try
                                        {
                                            DT.Text = (BS.Current as DataRowView).Row[DT.Name].ToString();
                                        }
                                        catch 
                                        {
                                            continue;
                                        };
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Variant that discards Enabled.
        /// </summary>
        public bool StepByForm(object Form, out string ControlName, out string ControlType, out string ControlValue,out object Control)
        {
            bool En = false;
            return StepByForm(Form, out ControlName, out ControlType, out ControlValue, ref En, out Control);
        }

        /// <summary>
        /// Variant that discards the control object.
        /// </summary>
        public bool StepByForm(object Form, out string ControlName, out string ControlType, out string ControlValue, ref bool Enabled)
        {
            object Control = new object();
            return StepByForm(Form, out ControlName, out ControlType, out ControlValue, ref Enabled, out Control);
        }
        /// <summary>
        /// Returns true with the next MyTextBox, CheckBox or DateTimePicker whose traversal number
        /// is above LastControls, and moves LastControls to that number. Example: a GroupBox (1)
        /// holding TextBox A (2) and CheckBox B (3), starting from LastControls 0, gives A, then B,
        /// then false. On false the out values hold whatever the last visited control left, so only
        /// the return value marks the end.
        /// </summary>
        public bool StepByForm(object Form, out string ControlName,
            out string ControlType, out string ControlValue, ref bool Enabled, out object Control)
        {
            int I = 0;
            ControlName = "";
            ControlType = "";
            ControlValue = "";
            Control = null;
            object Ob;
            // Every visited control, containers included, takes the next number, so the numbering
            // stays stable only while the form's control tree is unchanged.
            foreach (object O in (Form as ScrollableControl).Controls)
            {
                I++;
                if (O.GetType().ToString() == "System.Windows.Forms.Panel")
                {
                    foreach (object O2 in (O as Panel).Controls)
                    {
                        I++;

                        // False means a control already handed out. True with an empty name means
                        // an unrecognized control, which falls through so that a GroupBox inside a
                        // Panel is still entered.
                        if (!StepByControls(O2, I, out ControlName, out ControlType, out ControlValue, ref Enabled, out Control))
                            continue;
                        if (ControlName != "") return true;

                        if (O2.GetType().ToString() == "System.Windows.Forms.GroupBox")
                        {
                            foreach (object On in (O2 as GroupBox).Controls)
                            {
                                Ob = On;
                                I++;

                                if (!StepByControls(Ob, I, out ControlName, out ControlType, out ControlValue, ref Enabled, out Control))
                                    continue;
                                if (ControlName != "") return true;
                            }
                        }
                    }
                }
                if (O.GetType().ToString() == "System.Windows.Forms.GroupBox")
                {
                    foreach (object On in (O as GroupBox).Controls)
                    {
                        Ob = On;
                        I++;

                        if (!StepByControls(Ob, I, out ControlName, out ControlType, out ControlValue, ref Enabled, out Control))
                            continue;
                        if (ControlName != "") return true;
                    }
                }
                // Inside tab pages only the GroupBox contents are numbered; the pages and
                // GroupBoxes themselves add no number.
                if (O.GetType().ToString() == "System.Windows.Forms.TabControl")
                {
                    foreach (object O2 in (O as TabControl).TabPages)
                    {
                        foreach (object O3 in (O2 as TabPage).Controls)
                        {
                            if (O3.GetType().ToString() == "System.Windows.Forms.GroupBox")
                            {
                                foreach (object On in (O3 as GroupBox).Controls)
                                {
                                    Ob = On;
                                    I++;
                                    if (!StepByControls(Ob, I, out ControlName, out ControlType, out ControlValue, ref Enabled, out Control))
                                        continue;
                                    if (ControlName != "") return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Describes one control. Returns true for an unrecognized control (empty name) or for a
        /// recognized one numbered above LastControls, whose number it records.
        /// </summary>
        private bool StepByControls(object O,int I, out string ControlName
            , out string ControlType, out string ControlValue, ref bool Enabled, out object Control)
        {
            ControlName = "";
            ControlType = "";
            ControlValue = "";
            Control = O;
            if (O.GetType().ToString() == "System.Windows.Forms.CheckBox")
            {
                CheckBox CB = (CheckBox)O;
                ControlName = CB.Name.Trim();
                ControlType = "CheckBox";

                // Check boxes report "1" or "0" rather than True/False.
                ControlValue = CB.Checked ? "1" : "0";
                Enabled = CB.Enabled;
            }
            if (O.GetType().ToString() == "MiniMag.MyTextBox")
            {
                MyTextBox MT = (MyTextBox)O;
                ControlName = MT.Name.Trim();
                ControlType = "MyTextBox";
                ControlValue = MT.Text.Trim();
                Enabled = MT.Enabled;
            }
            if (O.GetType().ToString() == "System.Windows.Forms.DateTimePicker")
            {
                DateTimePicker DT = (DateTimePicker)O;
                ControlName = DT.Name.Trim();
                ControlType = "DateTimePicker";
                // The date is formatted by DateTime.ToString in the current culture.
                ControlValue = DT.Value.ToString().Trim();
                Enabled = DT.Enabled;
            }
            // Unrecognized controls never move LastControls.
            if (ControlName == "") return true;
            if (I > LastControls)
            {
                LastControls = I;
                return true;
            }
            return false;
        }
    }
}
