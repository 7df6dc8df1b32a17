/*
 * Binds a DataGridView, through the BindingSource BS, to rows of one database table, and turns
 * changes in that list into database writes. The constructors store the grid, table name and
 * buttons, then create four helper objects that each get this instance. Only the five-argument
 * constructor handles BS.ListChanged; once EventSuport is true, an added row is validated and
 * inserted, an edited row is validated and updated, and the grid is refilled. The refill uses
 * either a command built from Table and PIDBazy or the caller's SQLCommand and Columns. Further
 * methods delete, add and save records, read the current row, and search or filter on the grid's
 * current column.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

namespace MiniMag
{
    public class GridSuport
    {
        public DB DB = new DB();

        public FormFill FF;
        public SqlDB SqlDB;
        public string Table;                        // nazwa tablicy z której pobierane są dane
        /// <summary>
        /// Every record method reads BS.Current and casts it to DataRowView, so BS must be bound to
        /// a DataTable-backed list.
        /// </summary>
        public BindingSource BS = new BindingSource();

        public DataGridView DataGrid;
        public Button DeleteButton;
        public Button NewButton;
        public Button SaveButton;

        public EcrStruct ES = new EcrStruct();
        public UtilReport UtilReport;
        public ValidDat VD;

        /// <summary>
        /// FindRecord searches this table directly, and it is passed to VD.SetValueGrid as the
        /// reference for validation.
        /// </summary>
        public DataTable DT = new DataTable();
        public int Precision = 2;
        public int PrecFloat = 3;

        /// <summary>
        /// Passed to the fill-grid command builder, and used as pid_bazy to limit the produkty
        /// relink update.
        /// </summary>
        public int PIDBazy;
        public int MaxRows;

        public DataGridViewContentAlignment AligmentHeader = DataGridViewContentAlignment.MiddleLeft;

        /// <summary>
        /// When FunDelete is set it replaces the confirmation dialog; returning false cancels the
        /// delete.
        /// </summary>
        public delegate bool DelegateFunDelete(GridSuport FTD);
        public DelegateFunDelete FunDelete;
        /// <summary>
        /// Default field for GetCurrentPID when the caller passes null; if this is also null, "pid"
        /// is used.
        /// </summary>
        public string ReturnField;
        public bool FromGridUpdate = false;
        /// <summary>
        /// When null, DeleteRecord shows its built-in Polish question instead.
        /// </summary>
        public string MessageDelete = null;

        /// <summary>
        /// Until this is true BS_ListChanged does nothing, so data can be loaded into BS without
        /// triggering inserts, updates or button changes.
        /// </summary>
        public bool EventSuport = false;

        public string SQLCommand = null;               // używana gdy nie korzystamy z automatycznego budowania komendy SQL
        public string Columns;                         // używana gdy nie korzystamy z automatycznego budowania komendy SQL

        /// <summary>
        /// Only the five-argument overload subscribes BS_ListChanged, so grids built with any other
        /// overload get no automatic insert, update or button toggling.
        /// </summary>
        public GridSuport()
        {
            FF = new FormFill(this);
            SqlDB = new SqlDB(this);
            UtilReport = new UtilReport(this);
            VD = new ValidDat(this);
        }
        public GridSuport(DataGridView DataGrid)
        {
            this.DataGrid = DataGrid;
            // build-in-functions
            FF = new FormFill(this);
            SqlDB = new SqlDB(this);
            UtilReport = new UtilReport(this);
            VD = new ValidDat(this);
        }
        public GridSuport(string Table, DataGridView DataGrid)
        {
            this.Table = Table;
            this.DataGrid = DataGrid;
            // build-in-functions
            FF = new FormFill(this);
            SqlDB = new SqlDB(this);
            UtilReport = new UtilReport(this);
            VD = new ValidDat(this);
        }
        public GridSuport(string Table, DataGridView DataGrid, Button DeleteButton)
        {
            this.Table = Table;
            this.DataGrid = DataGrid;
            this.DeleteButton = DeleteButton;
            // build-in-functions
            FF = new FormFill(this);
            SqlDB = new SqlDB(this);
            UtilReport = new UtilReport(this);
            VD = new ValidDat(this);
        }
        public GridSuport(string Table, DataGridView DataGrid, Button DeleteButton, Button NewButton, Button SaveButton)
        {
            this.Table = Table;
            this.DataGrid = DataGrid;
            
            this.DeleteButton = DeleteButton;
            this.NewButton = NewButton;
            this.SaveButton = SaveButton;

            // Subscribed before the helpers are created; the handler stays inert while EventSuport
            // is false.
            BS.ListChanged += new ListChangedEventHandler(BS_ListChanged);
          
            // build-in-functions
            FF = new FormFill(this);
            SqlDB = new SqlDB(this);
            UtilReport = new UtilReport(this);
            VD = new ValidDat(this);
        }

        public bool DeleteRecord()
        {
            return DeleteRecord(false);
        }

        /// <summary>
        /// Asks for confirmation, deletes via SqlDB.DeleteRecordDB, and refills the grid when
        /// BuildGrid is true; the refill runs even when the delete returned false.
        /// </summary>
        public bool DeleteRecord(bool BuildGrid)
        {
            if (FunDelete != null)
            {
                if (!FunDelete(this)) return false;
            }
            else
            {
                if (MessageBox.Show(MessageDelete == null ? "Czy skasować wybraną pozycję?" : MessageDelete, Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return false;
            }

            Boolean Result = this.SqlDB.DeleteRecordDB();

            if (BuildGrid) {
                if (SQLCommand == null)
                {
                    FF.FillGridDB(this.SqlDB.GetSQLFillGridCommand(Table, PIDBazy), false);
                }
                else
                {
                    FF.FillGridDB( SQLCommand, Columns, Table);  
                }
            }
            return Result;
        }

        public void NewRecord()
        {
            NewRecord("");
        }
        /// <summary>
        /// ExtraInsertFieldsDB holds "field=value" pairs separated by commas, e.g. "a=1, b=2" gives
        /// the pairs (a,1) and (b,2), each trimmed and set on the new row; a pair without '='
        /// throws, and values cannot contain ',' or '='.
        /// </summary>
        public void NewRecord(string ExtraInsertFieldsDB)
        {
            // AddNew makes the new row BS.Current, which is the row the extra fields are written
            // to.
            BS.AddNew();

            if (ExtraInsertFieldsDB != null && ExtraInsertFieldsDB != "")
            {
                DataRow dr = (BS.Current as DataRowView).Row;
                String[] Str1 = ExtraInsertFieldsDB.Split(',');

                foreach (String Add in Str1)
                {
                    String[] Add2 = Add.Trim().Split('=');
                    UtilReport.SetDR(Table, Add2[0].Trim(), Add2[1].Trim(), dr);
                }
            }

            
            // While a new row is pending only Save is enabled; BS_ListChanged turns Delete and New
            // back on after a Reset on an unchanged row.
            if (DeleteButton != null) DeleteButton.Enabled = false;
            if (NewButton != null) NewButton.Enabled = false;
            if (SaveButton != null) SaveButton.Enabled = true;
        }
        public void SaveRecord()
        {
            // Commits the pending edit; any ListChanged notification this raises goes to
            // BS_ListChanged, which does the actual database write.
            BS.EndEdit();
        }


        public object GetCurrentPID()
        {
            return GetCurrentPID(null, true);
        }
        /// <summary>
        /// With no current row, returns null when Validate is true and 0 otherwise; a row still in
        /// the Added state is accepted only when its key field holds -10.
        /// </summary>
        public object GetCurrentPID(string RetField, Boolean Validate)
        {
            if (RetField == null) RetField = ReturnField;

            if (BS.Current == null)
            {
                if (Validate) return null;
                else return 0;
            }

            DataRow dr = (BS.Current as DataRowView).Row;

            if (dr.RowState == DataRowState.Added)
            {
                Boolean Flag = false;

                try
                {
                    // This test reads ReturnField (or "pid"), not RetField; a DBNull or non-int
                    // value throws, is caught, and leaves Flag false, so the message shows and
                    // null is returned.
                    if ((int)dr[ReturnField == null ? "pid" : ReturnField] == -10) Flag = true;
                    Console.WriteLine(dr["pid"].ToString());
                }
                catch { }

                if (!Flag)
                {
                    MessageBox.Show("Uzupełnij wszyskie wymagane pola zanim wybierzesz pozycje!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
               
            }

            // RetField is null here only when both the argument and ReturnField were null.
            if (RetField == null)
            {
                return dr["pid"];
            }
            else
            {
                return dr[RetField];
            }
        }
        /// <summary>
        /// Returns null without a current row; a name that is not a column makes the DataRow
        /// indexer throw.
        /// </summary>
        public object GetCurrentField(String Field)
        {
            if (BS.Current == null) return null;
            return (BS.Current as DataRowView).Row[Field];
        }

        private void BS_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (!EventSuport) return;
            if (BS.Current == null) return;

            DataRow dr = (BS.Current as DataRowView).Row;

            // A Reset on an unchanged row means the list was reloaded, so the buttons go back to
            // browsing state.
            if (e.ListChangedType == ListChangedType.Reset && dr.RowState == DataRowState.Unchanged)
            {
                if (DeleteButton != null) DeleteButton.Enabled = true;
                if (NewButton != null) NewButton.Enabled = true;
                if (SaveButton != null) SaveButton.Enabled = false;
            }

            if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemChanged)
            {
                // A valid new row is inserted; an invalid one is put back into edit with
                // BeginEdit. The grid is refilled in both cases.
                if (dr.RowState == DataRowState.Added)
                {
                    if (VD.SetValueGrid(dr, Table, DT))
                    {
                        SqlDB.InsertToDB(Table, SqlDB.ValidateKey.Critical);
                    }
                    else
                    {
                        dr.BeginEdit();
                    }

                    if (SQLCommand == null)
                    {
                        FF.FillGridDB(SqlDB.GetSQLFillGridCommand(Table, PIDBazy));
                    }
                    else
                    {
                        FF.FillGridDB(SQLCommand, Columns, Table);
                    }
                }

                if (e.ListChangedType == ListChangedType.ItemChanged && dr.RowState == DataRowState.Modified)
                {
                    if (VD.SetValueGrid(dr, Table, DT))
                    {
                        //Aktualizacja zwiazkow w bazie produktow (np. pozniejsza zmiana typu VAT)
                        if (Table == "jm" || Table == "grupy" || Table == "vat")
                        {
                            //rekord to id
                            int vPID = (int)GetCurrentPID("id", true);
                            if (vPID == 0) return; //zapis po raz pierwszy
                            //id rekordu z bazy
                            int oPID = (int)GetCurrentPID();
                            //poprzednia wartosc
                            int id_old = (int)SqlDB.LinkToDB("select id from " + Table + " where pid=" + oPID);
                            // For Table "vat" this gives "id_vat"; if the row's id changes from 3
                            // to 5, products in this PIDBazy with id_vat=3 are set to 5. id_old is
                            // read before UpdateDB, because after the update the old id is no
                            // longer in the table.
                            String p_name = "id_"+Table.Trim();
                            //jezeli wykryta zmiana to modyfikuj
                            if (vPID != id_old)
                            {
                                //nadpisz powiazane elementy
                                SqlDB.LinkToDB("update produkty set "+p_name+"=" + vPID + " where "+p_name+"=" + id_old + " and pid_bazy=" + PIDBazy);
                            }

                        }
                        // Runs after any relinking, for every valid modified row, whatever the
                        // table.
                        SqlDB.UpdateDB(BS, Table, SqlDB.ValidateKey.Critical, FromGridUpdate);
                    }
                    else
                    {
                        // A failed validation does not write anything; the grid is reloaded
                        // through the same fill path as after an insert.
                        if (SQLCommand == null)
                        {
                            FF.FillGridDB(SqlDB.GetSQLFillGridCommand(Table, PIDBazy));
                        }
                        else
                        {
                            FF.FillGridDB(SQLCommand, Columns, Table);
                        }
                    }
                }
            }

        }





        /// <summary>
        /// Wraps [, ], * and % in brackets so a DataView LIKE pattern matches them literally, e.g.
        /// "50%" becomes "50[%]"; callers double apostrophes before calling.
        /// </summary>
        internal static string EscapeLike(string s)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in s)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%') sb.Append('[').Append(c).Append(']');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Searches the column of the current cell. For strings, a DataView over DT finds rows
        /// containing the text, and BS moves to the first row holding the first match's value.
        /// Other types use an exact BS.Find on the trimmed text. Returns false for blank text.
        /// </summary>
        public bool FindRecord(String Text,bool nazwa)
        {
           

            String FieldName = DataGrid.Columns[DataGrid.CurrentCellAddress.X].DataPropertyName;
            String FieldCap = DataGrid.Columns[DataGrid.CurrentCellAddress.X].HeaderText;

            Boolean IsString = false;
            int RowPos = -1;

            if (Text.Trim() == "") // nie ma co szukac
            {
                return false;
            }

            if (DataGrid.Columns[DataGrid.CurrentCellAddress.X].ValueType.ToString() == "System.String") IsString = true;

            if (IsString)
            {
                DataView DV = new DataView(DT);  // widok na tabele bierzaca
                if (nazwa)
                {//nazwy
                    // When nazwa is true the text is also matched against the opis column, so DT
                    // must have that column.
                    DV.RowFilter = string.Format("{0} LIKE '*{1}*' OR opis LIKE '*{1}*'", FieldName, EscapeLike(Text.Trim().Replace("'", "''"))); //ignorowanie wielkosci liter
                    }
                else
                 {///barkody
                    // Brackets are stripped from barcode text before escaping, so they never take
                    // part in the match.
                    Text=Text.Replace("[","").Replace("]","");
                    DV.RowFilter = string.Format(FieldName + " LIKE '*{0}*'", EscapeLike(Text.Trim().Replace("'", "''"))); //ignorowanie wielkosci liter
                }

                // The sort stays on BS after the search, so the grid remains ordered by the
                // searched column.
                BS.Sort = FieldName;

                if (DV.Count > 0)
                {
                    // Find returns -1 when the matched value is hidden by the current BS.Filter,
                    // and the method then reports not found.
                    RowPos = BS.Find(FieldName, DV[0][FieldName]);
                }

                
               
            }
            else
            {
                try
                {
                    BS.Sort = FieldName;
                    RowPos = BS.Find(FieldName, Text.Trim());
                }
                catch
                {
                    return false;
                }
            }

            if (RowPos != -1)
            {
                try {
                    // Positioning errors are ignored, so true can be returned even if the grid did
                    // not move.
                    BS.Position = RowPos;
               }
                catch  { }
            }
            return (RowPos != -1);//false gdy nie znaleziono pozycji
        }

        /// <summary>
        /// String columns are filtered by prefix ('text*'), other columns by equality. A filter
        /// with no matching rows shows a warning and is cleared, as is a blank text.
        /// </summary>
        public void FiltrRecords(String Text)
        {
            String FieldName = DataGrid.Columns[DataGrid.CurrentCellAddress.X].DataPropertyName;
            String FieldCap = DataGrid.Columns[DataGrid.CurrentCellAddress.X].HeaderText;

            Boolean IsString = false;
            int CurrCol = DataGrid.CurrentCellAddress.X;

            if (DataGrid.Columns[DataGrid.CurrentCellAddress.X].ValueType.ToString() == "System.String") IsString = true;

            if (Text.Trim() != "") // wyswietlamy tylko pozycje spelniajace filtr
            {
                if (IsString)
                {
                    BS.Filter = String.Format(FieldName + " LIKE '{0}*'", EscapeLike(Text.Trim().Replace("'", "''"))); //ignorowanie wielkosci liter
                }
                else
                {
                    try
                    {
                        // The value is quoted and converted by the DataView; text that does not
                        // convert to the column type, e.g. "abc" for an int column, throws and is
                        // reported.
                        BS.Filter = FieldName + " = '" + Text.Trim() + "'";
                    }
                    catch
                    {
                        MessageBox.Show("Nieprawidłowa wartość do filtracji!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                if (BS.Count == 0)
                {
                    MessageBox.Show("Nie ma pozycji spełniających zadany filtr: " + Text.Trim() + " w kolumnie: " + FieldCap, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    BS.Filter = ""; // skasuj filtr
                }
               }
            else
            {
                BS.Filter = ""; // skasuj filtr
            }
            // Reselects the column saved in CurrCol before filtering; when the grid has no current
            // row, the exception is swallowed.
            try
            {
                DataGrid.CurrentRow.Cells[0].Selected = false;
                DataGrid.CurrentRow.Cells[CurrCol].Selected = true;
            }
            catch (Exception)
            {
            }
        }
    }
}
