/*
 * Builds SQL text for inserts, updates, deletes and grid selects from the field definitions that
 * FTD.ES returns by table and index, and runs it through FTD.DB. The builders read definitions
 * until one has an empty Name. Text types are quoted with single quotes removed, and numeric types
 * go in as written. Before a sales row is inserted, InsertToDB rescales its quantity by the
 * product's unit factor and changes stock in every matching magazyn row. CopyTable fills the
 * definitions with FTD.ES.SetValue for each source row, then calls InsertToDB, which reads those
 * same values back. CopyTable then adds price history, logging or relinking depending on the
 * target table. The LinkToDB overloads read single values or rows back into boxes and variables.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace MiniMag
{
    public class SqlDB
    {
        #region Declared valiable
        /// <summary>
        /// Every method reaches the database and the field definitions through this object, so it
        /// must be set before any call.
        /// </summary>
        GridSuport FTD;
        #endregion
        #region public SqlDB
        public SqlDB(GridSuport FTD)
        {
            this.FTD = FTD;
        }
        #endregion
        #region public bool InsertToDB(string Table)
        public bool InsertToDB(string Table)
        {
            return InsertToDB(Table, ValidateKey.None);
        }
        #endregion
        #region public bool InsertToDB(string Table, ValidateKey VK)
        public bool InsertToDB(string Table, ValidateKey VK)
        {
            return InsertToDB(Table, VK, false);
        }
        #endregion
        #region public bool InsertToDB(string Table, ValidateKey VK, bool AddPID)
        /// <summary>
        /// Builds the column list and the value list side by side. pid is left out unless AddPID is
        /// set. Only the part of Table before the first underscore becomes the target, so
        /// sprzedaz_x inserts into sprzedaz, while definitions are still looked up under the full
        /// name.
        /// </summary>
        public bool InsertToDB(string Table, ValidateKey VK, bool AddPID)
        {
            MagazynObsluga mo = new MagazynObsluga();
            string Value = "";
            string TableColumns = "";
            string PID_towaru = "";
            string PID_kasy = "";
            string ilosc = "";
            bool is_zwrot = false;
            bool ret;

            // Default sale date is five years back. When no data field is present, only magazyn
            // rows activated at least five years ago get stock changes.
            DateTime DataSprzedazy = DateTime.Now.AddYears(-5);

            int i = 0;
            // Unit factor. The quantity is rewritten after the loop only when this ends up
            // positive and different from 1.
            decimal przelicznik = 1;
            // One-based position of the ilosc value inside Value, so the converted quantity can be
            // put back in the same place.
            int lilosc = 0;

            EcrStruct.Def Ecr;

            while (true)
            {
                // i is incremented before the pid check, so skipping pid still moves on to the
                // next definition. An empty Name ends the list.
                Ecr = FTD.ES.GetDef(Table, i++);
                if (!AddPID)
                {
                    if (Ecr.Name == "pid")
                        continue;
                }
                if (Ecr.Name == "")
                    break;
                // i already counts the current definition, so i > 1 means this is not the first
                // definition read.
                if(i > 1)
                {
                    TableColumns += ",";
                    Value += ",";
                }

                // S, T and B values are quoted after their single quotes are stripped. An empty
                // value becomes the word null.
                if (Ecr.Type == 'S' || Ecr.Type == 'T' || Ecr.Type == 'B')
                    Value += Ecr.Value != ""? "'" + Ecr.Value.Replace("'", "") + "'":"null";
                if (Ecr.Type == 'I' || Ecr.Type == 'N' || Ecr.Type == 'D' || Ecr.Type == 'F')
                    Value += Ecr.Value != "" ? Ecr.Value : "null";

                if (Ecr.Name == "ilosc" && Ecr.Value != null)
                {
                    ilosc = Ecr.Value;
                    // Counting the comma-separated parts right after the quantity was appended
                    // gives its position. For example, with Value 12,'x',3 the quantity is part 3,
                    // so lilosc is 3.
                    lilosc = Value.Split(',').Length;
                }
                else if (Ecr.Name == "pid_kasy" && Ecr.Value != null)
                    PID_kasy = Ecr.Value;
                else if (Ecr.Name == "pid_towaru" && Ecr.Value != null)
                {
                    PID_towaru = Ecr.Value;
                    // The factor is read from jm through the product's pid_jm. This needs ilosc to
                    // come before pid_towaru in the definition order; otherwise ilosc is still
                    // empty, parsing throws, and the catch leaves the quantity unconverted.
                    if (Table.Split('_')[0] == "sprzedaz")
                    {
                        try
                        {
                            przelicznik = Convert.ToDecimal(DB.db.GetValueSQL("SELECT jm.przelicznik FROM produkty, jm WHERE produkty.pid_jm = jm.pid AND produkty.pid = " + PID_towaru));
                            if (przelicznik > 0)
                            {
                                // Switches to a comma decimal separator to parse, then back to a
                                // dot for SQL. For example, 2.5 with factor 4 becomes a quantity
                                // of 10 written with a dot.
                                decimal dIlosc = Convert.ToDecimal(ilosc.Replace('.', ','));
                                ilosc = (dIlosc * przelicznik).ToString().Replace(',', '.');
                            }
                        }
                        catch
                        { }

                    }
                }
                else if (Ecr.Name == "zwrot")
                {
                        // Only the exact string True marks a return. A return adds stock back
                        // instead of taking it away.
                        if (Ecr.Value == "True")
                            is_zwrot = true;
                }
                else if (Ecr.Name == "data")
                {
                    // The sale date is parsed as day-month-year separated by dashes, optionally
                    // with a time. This date decides which magazyn rows count as active at the
                    // sale.
                    System.Globalization.DateTimeFormatInfo dif = new System.Globalization.DateTimeFormatInfo();
                    dif.ShortDatePattern = "dd-MM-yyyy";
                    dif.LongDatePattern = "dd-MM-yyyy HH:mm:ss";
                    dif.DateSeparator = "-";
                    DataSprzedazy = Convert.ToDateTime(Ecr.Value, dif);
                }

                TableColumns += Ecr.Name;
            }

            // Puts the converted quantity into the value list at the position saved in lilosc.
            if(przelicznik > 0 && przelicznik != 1)
            {
                string[] wart = Value.Split(',');
                wart[lilosc - 1] = ilosc;
                Value = string.Join(",", wart);
            }

            string[] sT = Table.Split('_');
            string cmd = "insert into " + sT[0] + "(" + TableColumns + ") values(" + Value + ")";
            // Stock changes only for sprzedaz rows that carry ilosc, pid_towaru and pid_kasy. Each
            // non-deleted magazyn row with the same pid_sklepu and pid_bazy as that kasy row is
            // changed if its data_aktywnosci is not after the sale date. This happens before the
            // insert itself runs.
            if(sT[0] == "sprzedaz" && ilosc != "" && PID_towaru != "" && PID_kasy != "")
            {
                string kmd = "SELECT id, data_aktywnosci FROM magazyn, (SELECT  pid_bazy, pid_sklepu FROM kasy WHERE (pid = " + PID_kasy + ")) AS kasa WHERE magazyn.pid_sklepu = kasa.pid_sklepu and magazyn.pid_bazy = kasa.pid_bazy AND magazyn.skasowany = 0";
                DataTable dtKMD = FTD.DB.GetDTFromDB(kmd);
                foreach (DataRow drkmd in dtKMD.Rows)
                {
                    if (Convert.ToDateTime(drkmd["data_aktywnosci"]) <= DataSprzedazy)
                    {
                        if (is_zwrot)
                        {
                            mo.DodajZwrotDoStanu(Convert.ToInt32(drkmd["id"]), Convert.ToInt32(PID_towaru), ilosc);
                        }
                        else
                        {
                            mo.OdejOdStanu(Convert.ToInt32(drkmd["id"]), Convert.ToInt32(PID_towaru), ilosc);
                        }
                    }
                }

            }
            int ide = 0;
            // The table name goes to SQLCmd only when VK asks for validation. ide is filled by
            // SQLCmd but not used further.
            if (VK != ValidateKey.None)
                ret = FTD.DB.SQLCmd(cmd, Table, ref ide, VK);
            else
                ret = FTD.DB.SQLCmd(cmd, null, ref ide, ValidateKey.None);
            return ret;
        }
        #endregion
        #region public bool UpdateDB(BindingSource BS, string Table, ValidateKey VK)
        public bool UpdateDB(BindingSource BS, string Table, ValidateKey VK)
        {
            return UpdateDB(BS, Table, VK, false);
        }
        #endregion
        #region public bool UpdateDB(BindingSource BS, string Table, ValidateKey VK, bool FromGridUpdate)
        public bool UpdateDB(BindingSource BS, string Table, ValidateKey VK, bool FromGridUpdate)
        {
            int PID;
            // Reads the pid of the row currently selected in FTD.BS. This requires a DataRowView
            // whose pid column holds an int, otherwise the cast throws.
            PID = (int)((DataRowView)FTD.BS.Current).Row["pid"];
            return UpdateDB(PID, Table, VK, FromGridUpdate);
        }
        #endregion
        #region public bool UpdateDB(int PID, string Table, ValidateKey VK, bool FromGridUpdate)
        /// <summary>
        /// With FromGridUpdate, only definitions whose key matches a grid column name are written.
        /// Otherwise every definition in the list is written. pid itself is never set.
        /// </summary>
        public bool UpdateDB(int PID, string Table, ValidateKey VK, bool FromGridUpdate)
        {
            string cmd;
            string Value = "";
            int i = 0;
            bool pierwszy = true;
            EcrStruct.Def Ecr = new EcrStruct.Def();

            cmd = "update " + Table + " set ";

            if (FromGridUpdate)
            {
                for (int j = 0; j < FTD.DataGrid.Columns.Count; j++)
                {
                    if (!FromGridUpdate)
                        break;
                    string keyToGetTableName = FTD.DataGrid.Columns[j].Name;
                    // This overload reports through its return value whether a definition exists
                    // for the column, and fills Ecr by reference. Grid columns without a
                    // definition are skipped.
                    if (!FTD.ES.GetDef(Table, keyToGetTableName, ref Ecr))
                        continue;
                    if (Ecr.Name == "pid")
                        continue;
                    if (!pierwszy)
                        cmd += ",";

                    cmd += Ecr.Name + " = ";

                    // An empty T value becomes null, while an empty S or B value stays as an empty
                    // quoted string. An empty numeric value always becomes null.
                    if (Ecr.Type == 'S' || Ecr.Type == 'T' || Ecr.Type == 'B')
                    {
                        Value = "'" + Ecr.Value.Replace("'", "") + "'";
                        if (Ecr.Type == 'T' && Ecr.Value == "")
                            Value = "null";
                    }

                    if (Ecr.Type == 'I' || Ecr.Type == 'N' || Ecr.Type == 'D' || Ecr.Type == 'F')
                    {
                        Value = Ecr.Value;
                        if (Ecr.Value == "")
                            Value = "null";
                    }


                    cmd += Value;
                    pierwszy = false;
                }
            }

            // dopisz dla pozostalych nie zaznaczonych

            while (!FromGridUpdate)
            {
                Ecr = FTD.ES.GetDef(Table, i++);
                if (Ecr.Name == "pid")
                    continue;
                if (Ecr.Name == "")
                    break;
                if (!pierwszy)
                    cmd += ",";

                cmd += Ecr.Name + " = ";

                if (Ecr.Type == 'S' || Ecr.Type == 'T' || Ecr.Type == 'B')
                {
                    Value = "'" + (Ecr.Value == null ? Ecr.Value : Ecr.Value.Replace("'", "")) + "'";
                    if (Ecr.Type == 'T' && Ecr.Value == "")
                        Value = "null";
                }

                if (Ecr.Type == 'I' || Ecr.Type == 'N' || Ecr.Type == 'D' || Ecr.Type == 'F')
                {
                    Value = Ecr.Value;
                    if (Ecr.Value == "")
                        Value = "null";
                }

                cmd += Value;
                pierwszy = false;
            }

            cmd += " where " + (Table == "magazyn" ? "id" : "pid") + " = " + Convert.ToString(PID);    // klucz magazynu to id

            if (VK != ValidateKey.None)
                return FTD.DB.SQLCmd(cmd, Table, VK);
            else
                return FTD.DB.SQLCmd(cmd);
        }
        #endregion
        #region public bool DeleteRecordDB()
        public bool DeleteRecordDB()
        {
            if (FTD.BS.Current == null)
            {
                MessageBox.Show("Brak rekordu do skasowania!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // pid is converted through its string form, so any numeric column type works.
            int PID = Convert.ToInt32(((DataRowView)FTD.BS.Current).Row["pid"].ToString());
            // Deletes from FTD.Table, not from a table passed in, and matches magazyn rows on id.
            string cmd = "delete from " + FTD.Table + " where " + (FTD.Table == "magazyn" ? "id" : "pid") + " = " + Convert.ToString(PID);
            return FTD.DB.SQLCmd(cmd);
        }
        #endregion

        #region public string GetSQLFillGridCommand(string Table, int PIDBazy)
        public string GetSQLFillGridCommand(string Table, int PIDBazy)
        {
            return GetSQLFillGridCommand(Table, (string)null, (string)null, PIDBazy);
        }
        #endregion
        #region public string GetSQLFillGridCommand(string Table, string Where)
        public string GetSQLFillGridCommand(string Table, string Where)
        {
            return GetSQLFillGridCommand(Table, Where, (string)null, 0);
        }
        #endregion
        #region public string GetSQLFillGridCommand(string Table, string Where, string Order, int PIDBazy)
        /// <summary>
        /// Selects every defined column except pid and then appends the key under the name pid, so
        /// callers can always read a pid column; magazyn supplies its id under that alias. Table is
        /// first passed through ConverTable.
        /// </summary>
        public string GetSQLFillGridCommand(string Table, string Where, string Order, int PIDBazy)
        {
            string cmd = "select ";
            Table = FTD.ES.ConverTable(Table);
            for (int i = 0; ; i++)
            {
                EcrStruct.Def Ecr = FTD.ES.GetDef(Table, i);
                if (Ecr.Name == "pid")
                    continue;
                if (Ecr.Name == "")
                    break;
                if(i > 0)
                    cmd += ",";
                cmd += Ecr.Name;
            }
            // faktura replaces the built column list with a fixed one.
            if (Table == "faktura")
            {
                cmd = "select nr_faktury, nazwa_skrocona_faktura, nip, k_nazwa, data_sprzedazy, data_wystawienia, nr_paragonu, pid_kontrahenta, netto, brutto";
            }
          
            // When PIDBazy is 0, faktura is joined with kontrahenci on pid_kontrahenta, and the
            // key is qualified as faktura.pid because both tables have a pid column.
            if (Table == "faktura" && PIDBazy == 0)
                cmd += ",faktura.pid";
            else if (Table == "magazyn")
                cmd += ",id AS pid";    // klucz magazynu to id
            else
                cmd += ",pid";
            if (Table == "faktura" && PIDBazy == 0)
                cmd += " from " + Table+" LEFT OUTER JOIN kontrahenci ON kontrahenci.pid=faktura.pid_kontrahenta";
            else
                cmd += " from " + Table;
            if (Where != null)
                cmd += " where " + Where;
            // A PIDBazy above zero limits the rows to that pid_bazy, combined with any Where by
            // and. For example, Where cena>0 with PIDBazy 3 gives where cena>0 and pid_bazy=3
            // order by pid.
            if (PIDBazy > 0)
            {
                if (Where == null)
                    cmd += " where pid_bazy=" + PIDBazy;
                else
                    cmd += " and pid_bazy=" + PIDBazy;
            }
            if (Order == null)
            {
                cmd += " order by pid";
            }
            else
            {
                cmd += " order by " + Order;
            }

            return cmd;
        }
        #endregion



        #region public bool LinkToDB(MyTextBox TB, string LinkTableTo, MyTextBox TextBoxTo)
        /// <summary>
        /// A box text that is not a number leaves PID at 0, which clears the target box and returns
        /// false.
        /// </summary>
        public bool LinkToDB(MyTextBox TB, string LinkTableTo, MyTextBox TextBoxTo)
        {
            int PID = 0;
            try
            {
                PID = Convert.ToInt32(TB.Text.Trim());
            }
            catch { }
            return LinkToDB(PID, LinkTableTo, "", TextBoxTo, false);
        }
        #endregion
        #region public bool LinkToDB(MyTextBox TB, string LinkTableTo, string FieldTo, MyTextBox TextBoxTo)
        public bool LinkToDB(MyTextBox TB, string LinkTableTo, string FieldTo, MyTextBox TextBoxTo)
        {
            int PID = 0;
            try
            {
                PID = Convert.ToInt32(TB.Text.Trim());
            }
            catch { }
            return LinkToDB(PID, LinkTableTo, FieldTo, TextBoxTo, false);

        }
        #endregion
        #region public void LinkToDB(int PID, string LinkTableTo, MyTextBox TextBoxTo)
        public void LinkToDB(int PID, string LinkTableTo, MyTextBox TextBoxTo)
        {
            LinkToDB(PID, LinkTableTo, "", TextBoxTo, false);
        }
        #endregion
        #region public bool LinkToDB(int PID, string LinkTableTo , string FieldTo , MyTextBox TextBoxTo, bool Validate)
        /// <summary>
        /// Only the part of LinkTableTo before the first underscore is queried, so produkty_x reads
        /// produkty.
        /// </summary>
        public bool LinkToDB(int PID, string LinkTableTo , string FieldTo , MyTextBox TextBoxTo, bool Validate)
        {
            string cmd;
            string fld = "";
            int UC = 0;
            string[] tab = LinkTableTo.Trim().Split('_');
            LinkTableTo = tab[0];
            if (FieldTo == "")
            {
                if (TextBoxTo != null)
                {
                    // When no field is given, the column name comes from the target box's name
                    // minus as many leading characters as the name has capital letters. For
                    // example, TBnazwa has two capitals, so the column read is nazwa.
                    for (int i = 0; i < TextBoxTo.Name.Trim().Length; i++)
                        if (Char.IsUpper(TextBoxTo.Name.Trim()[i]))
                            UC++;
                    fld = TextBoxTo.Name.Trim().Remove(0, UC);
                }
            }
            else
            {
                fld = FieldTo;
            }
            // PID 0 clears the box and returns false without running any query. The message is
            // shown only when Validate is set.
            if (PID == 0)
            {
                if (TextBoxTo != null)
                    TextBoxTo.Text = "";
                if (Validate)
                {
                    MessageBox.Show("Nie ma takiej pozycji w bazie: " + LinkTableTo.ToUpper() + ". Wpisz poprawną wartość!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return false;
            }

            // Without a target box the whole row is selected, and the result only decides the true
            // or false return.
            if (TextBoxTo == null)
                cmd = "select * from " + LinkTableTo.Trim() + " where pid = " + PID;
            else
                cmd = "select " + fld + " from " + LinkTableTo.Trim() + " where pid = " + PID;
            
            
            object Result;
            Result = FTD.DB.GetValueSQL(cmd);

            // With Validate, a missing row shows a message and clears the box. Without it, a null
            // result still goes on to Conver.
            if (Validate)
            {
                if(Result == null)
                {
                    MessageBox.Show("Nie ma takiej pozycji w bazie: " + LinkTableTo.ToUpper() + ". Wpisz poprawną wartość!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    if (TextBoxTo != null)
                        TextBoxTo.Text = "";
                    return false;
                }
            }

            if(TextBoxTo == null)
            {
                if (Result == null)
                    return false;
                else
                    return true;
            }
            return FTD.UtilReport.Conver(Result, TextBoxTo);
        }
        #endregion
        #region public object LinkToDB(string SQLCmd)
        /// <summary>
        /// Turns both null and DBNull into null, so callers need only one check. DBNull is
        /// recognised by its full type name.
        /// </summary>
        public object LinkToDB(string SQLCmd)
        {
            object Result = FTD.DB.GetValueSQL(SQLCmd);
            if (Result == null)
                return null;
            if (Result.GetType().ToString() == "System.DBNull")
                return null;
            return Result;
        }
        #endregion
        #region public object LinkToDBNull(string SQLCmd)
        /// <summary>
        /// Does the opposite of LinkToDB(string): both null and DBNull become DBNull.Value.
        /// </summary>
        public object LinkToDBNull(string SQLCmd)
        {
            object Result = FTD.DB.GetValueSQL(SQLCmd);
            if (Result == null)
                return DBNull.Value ;
            if (Result.GetType().ToString() == "System.DBNull")
                return DBNull.Value;
            return Result;
        }
        #endregion

        #region public void LinkToDB(string SQLCmd, MyTextBox TB)
        public void LinkToDB(string SQLCmd, MyTextBox TB)
        {
            // The box is emptied first, so a missing value leaves it blank rather than still
            // showing an old value.
            TB.Text = "";
            object Result = LinkToDB(SQLCmd);
            if (Result == null)
                return;
            FTD.UtilReport.Conver(Result, TB);
        }
        #endregion
        #region public void LinkToDB(string SQLCmd, out string Field)
        public void LinkToDB(string SQLCmd, out string Field)
        {
            // Always assigned: an empty string when there is no value, otherwise the value's
            // ToString.
            Field = "";
            object Result = LinkToDB(SQLCmd);
            if (Result == null)
                return ;
            Field = Result.ToString();
        }
        #endregion
        #region  public void LinkToDB(string SQLCmd, ref int Field)
        public void LinkToDB(string SQLCmd, ref int Field)
        {
            // Reset to 0 first, so a query with no value gives 0. CopyTable and AddRowToPrzeceny
            // test for that. A non-numeric value makes Convert throw.
            Field = 0;
            object Result = LinkToDB(SQLCmd);
            if (Result == null)
                return;
            Field = Convert.ToInt32(Result);
        }
        #endregion
        #region  public void LinkToDB(string SQLCmd, object Control)
        public void LinkToDB(string SQLCmd, object Control)
        {
            // Unlike the other overloads, this one passes a null result to Conver too.
            object Result = LinkToDB(SQLCmd);
            FTD.UtilReport.Conver(Result, Control);
        }
        #endregion


         #region public DataRow LinkToDBToDR(string SQLCmd)
        /// <summary>
        /// Returns the first row only, and returns null both for a null table and for an empty one.
        /// </summary>
        public DataRow LinkToDBToDR(string SQLCmd)
        {
            DataTable DT = FTD.DB.GetDTFromDB(SQLCmd);
            if (DT == null)
                return null;
            if (DT.Rows.Count == 0)
                return null;
            return DT.Rows[0];
        }
        #endregion



        #region public enum ValidateKey
        /// <summary>
        /// InsertToDB and UpdateDB hand the table name to SQLCmd together with this value only when
        /// it is not None.
        /// </summary>
        public enum ValidateKey
        {
            Critical,       // jeżeli nie uda się zapisać do bazy to wywala błąd!
            Check,          // sprawdza czy nie ma wezła w drzewie ale bez wywalania zadnego błedu
            None,           // nie sprawdza nic
            ShutUp          // to samo co critical ale jednak nie wystwietla blednego komunikatu
        }
        #endregion
        #region public enum OptionCT
        /// <summary>
        /// Read by CopyTable: WriteToLog logs each inserted row, and NoUpdateInArticle skips
        /// repointing produkty to newly inserted jm and grupy rows.
        /// </summary>
        public enum OptionCT
        {
            NoUpdateInArticle,
            WriteToLog,
            None
        }
        #endregion

        #region public bool CopyTable(DataTable DT1, string DT2, char Attr)
        public bool CopyTable(DataTable DT1, string DT2, char Attr)
        {
            return CopyTable(DT1, DT2, Attr, ValidateKey.None);
        }
        #endregion
        #region public bool CopyTable(DataTable DT1, string DT2, char Attr, ValidateKey VK)
        public bool CopyTable(DataTable DT1, string DT2, char Attr, ValidateKey VK)
        {
            return CopyTable(DT1, DT2, Attr, VK, 0, null);
        }
        #endregion
        #region public bool CopyTable(DataTable DT1, string DT2, char Attr, ValidateKey VK, int PID, string PIDField)
        public bool CopyTable(DataTable DT1, string DT2, char Attr, ValidateKey VK, int PID, string PIDField)
        {
            return CopyTable(DT1, DT2, Attr, VK, PID, PIDField, OptionCT.None);
        }
        #endregion
        #region public bool CopyTable(DataTable DT1, string DT2, char Attr, ValidateKey VK, int PID, string PIDField, OptionCT Opt)
        /// <summary>
        /// Inserts every row of DT1 into the table named by DT2 up to its first underscore. Attr
        /// 'D' first deletes either all rows of that table or only those whose PIDField equals PID.
        /// Returns false at the first failed delete or insert, except on the sprzedaz path below.
        /// </summary>
        public bool CopyTable(DataTable DT1, string DT2, char Attr, ValidateKey VK, int PID, string PIDField, OptionCT Opt)
        {
            DB TempDB = new DB();
            int ilRek = 0;
            string[] sT = DT2.Split('_');
            string table = sT[0];
            ArticleMgr ArtMenager = new ArticleMgr(this.FTD);
            Ecr ecr = new Ecr(FTD);
            bool czyWntZ1 = false;
            
            // IfZwrot1Gen is asked once, with PID, before any row is copied. Its answer sends
            // every sprzedaz row down the retry path below.
            if(table == "sprzedaz")
                czyWntZ1 = ecr.IfZwrot1Gen(PID);

            if (Attr == 'D')
            { // delete all
                if (PIDField == null)
                {
                    if (!FTD.DB.SQLCmd("delete from " + table))
                        return false;
                }
                else
                {
                    if (!FTD.DB.SQLCmd("delete from " + table + " where " + PIDField + "=" + PID))
                        return false;
                }
            }

            foreach (DataRow DR1 in DT1.Rows)
            {
                // When the licence reports a limit, at most 50 rows go into produkty. ilRek
                // reaches 50 after the fiftieth row, and the fifty-first row breaks out of the
                // loop.
                if (DT2 == "produkty" && MainForm.MForm.m_licencja.isLimit())
                {
                    if (ilRek > 49) // limit 50 rekordów
                    {
                        break;
                    }
                    ilRek++;
                }
                int i = 0;
                foreach (DataColumn DC1 in DT1.Columns)
                {
                    // The source pid is never copied, so each insert gets a new key.
                    if (DC1.ColumnName == "pid")
                    {
                        if (table == "produkty")
                            i++;
                        continue;
                    }
                    // Without PIDField, values are stored as strings. With it, the raw objects are
                    // stored and the PIDField column is skipped, because it is set to PID for
                    // every row after this loop.
                    if (DR1[DC1] != null)
                    {
                        if (PIDField == null)
                        {
                            FTD.ES.SetValue(DT2, DC1.ColumnName, DR1[DC1].ToString());
                        }
                        else
                        {
                            if(DC1.ColumnName != PIDField)
                                FTD.ES.SetValue(DT2, DC1.ColumnName, DR1[DC1]);
                        }
                    }
                    i++;
                }
                if (PIDField != null)
                {
                    FTD.ES.SetValue(DT2, PIDField, PID);    // ustaw pid baza ostatnio edytowana

                }

             
                if (table == "sprzedaz" && czyWntZ1)
                {
                    // dochodzi do powtorzen sprzedaży! po podanym relowanym starcie z nr raportu -1
                    // trzeba wiec wygenerowac nr raportu
                    if (!InsertToDB(DT2, ValidateKey.Check))
                    {
                        // A failed insert is retried only for rows marked as returns, and needs
                        // zwrot to be a bool column. The retry uses a report number one below the
                        // lowest one for this kasy, or -1 when none is negative. For example, a
                        // lowest value of -3 gives -4, and a lowest value of 5 gives -1. Other
                        // failures here do not stop the copy.
                        if ((bool)DR1["zwrot"] == true)
                        {
                            int nr_rap = 0;
                            FTD.SqlDB.LinkToDB("select min(nr_raportu) from sprzedaz where pid_kasy=" + PID, ref nr_rap);
                            if (nr_rap > 0)
                                nr_rap = 0;
                            nr_rap--;
                            FTD.ES.SetValue(DT2, "nr_raportu", nr_rap);
                            InsertToDB(DT2, ValidateKey.None);
                        }
                    }
                }
                else
                {
                
                    if (!InsertToDB(DT2, VK))
                        return false;
                    if (Opt == OptionCT.WriteToLog)
                    {
                        string plu_Z = null;
                        int id_plu = 0;
                        // These identity reads are placed directly after InsertToDB.
                        // (int)DR1["plu"] needs an int plu column in DT1, and pid_plu_zwiaz is
                        // passed trimmed, or as null when it is DBNull.
                        FTD.SqlDB.LinkToDB("select @@identity from produkty", ref id_plu);

                        if (DR1["pid_plu_zwiaz"] != System.DBNull.Value)
                            plu_Z = DR1["pid_plu_zwiaz"].ToString().Trim();

                        ArtMenager.WriteToLogEcr("N", id_plu, (int)DR1["plu"], plu_Z);
                    }

                    if (table == "produkty")
                    {
                        int PID_tow = 0;
                        FTD.SqlDB.LinkToDB("select @@identity from produkty", ref PID_tow);

                        // Each copied produkty row starts its price history with its own cena. It
                        // is passed as a new article, so the history trim is skipped.
                        AddRowToPrzeceny(PID_tow, Convert.ToDecimal(DR1["cena"]), true, false);
                    }
                    // update in article
                    int id = 0;
                    // A new jm or grupy row gets a new pid. produkty rows of the same pid_bazy
                    // that pointed at the source id through id_jm or id_grupy are repointed to it,
                    // unless NoUpdateInArticle is set.
                    if (table == "jm" && Opt != OptionCT.NoUpdateInArticle)
                    {
                        FTD.SqlDB.LinkToDB("select @@identity from jm", ref id);
                        if (id > 0)
                        {
                            FTD.SqlDB.LinkToDB("update produkty set pid_jm=" + id + " where id_jm=" + DR1["id"] + " and pid_bazy=" + PID);
                        }

                    }
                    if (table == "grupy" && Opt != OptionCT.NoUpdateInArticle)
                    {
                        FTD.SqlDB.LinkToDB("select @@identity from grupy", ref id);
                        if (id > 0)
                        {
                            FTD.SqlDB.LinkToDB("update produkty set pid_grupy=" + id + " where id_grupy=" + DR1["id"] + " and pid_bazy=" + PID);
                        }
                    }

                }
             
            }
            return true;
        }
        #endregion


        #region public bool AddRowToPrzeceny(int pid_tow, decimal cena, bool newArt, bool takeAktualPrice)
        /// <summary>
        /// For an existing article that already has ten or more price rows, the oldest one by
        /// data_utw is deleted first. Every row of the product is then marked not current, and one
        /// row with id_ceny 2 is inserted, whose value is either cena or the product's current cena
        /// in produkty. The insert does not set aktual itself.
        /// </summary>
        public bool AddRowToPrzeceny(int pid_tow, decimal cena, bool newArt = false, bool takeAktualPrice = false)
        {
            if (!newArt)
            {
                int ile = 0;
                FTD.SqlDB.LinkToDB("select count(id_przeceny) AS ile from przeceny where pid_tow=" + pid_tow, ref ile);
                if (ile > 9)
                {
                    FTD.DB.SQLCmd("delete from przeceny where id_przeceny IN (select top(1) id_przeceny from przeceny where pid_tow=" + pid_tow + " order by data_utw)");
                }
            }
            // ustaw wszystkie tej ceny na zera
            FTD.DB.SQLCmd("update przeceny set aktual = 0 where pid_tow=" + pid_tow);
            if (!takeAktualPrice)
            {
                // cena is written with a dot, so a comma-decimal culture still yields a number SQL
                // accepts; for example, 12,50 becomes 12.50.
                if (!FTD.DB.SQLCmd("insert into przeceny (pid_tow, id_ceny, wartosc) values(" + pid_tow + ", 2, " + cena.ToString().Replace(',', '.') + ")"))
                    return false;
                else
                    return true;
            }
            else
            {
                if (!FTD.DB.SQLCmd("insert into przeceny (pid_tow, id_ceny, wartosc) SELECT pid, 2 AS id_ceny, cena FROM produkty WHERE (pid = " + pid_tow + ")"))
                    return false;
                else 
                    return true;
            }
        }
        #endregion
        #region public bool ZatwierdzPrzeceny(int pid_tow)
        public bool ZatwierdzPrzeceny(int pid_tow)
        {
            // Approves only the oldest price row of the product by data_utw, whatever its aktual
            // flag.
            return FTD.DB.SQLCmd("update przeceny set zatw = 1 where id_przeceny IN (select top(1) id_przeceny from przeceny where pid_tow=" + pid_tow + " order by data_utw asc)");
        }
        #endregion

        #region public bool ZatwierdzPrzecenyPoIdKasy(int pidKasy, int zmiany)
        public bool ZatwierdzPrzecenyPoIdKasy(int pidKasy, int zmiany)
        {
            // zmiany picks which aktualizacje attr values count: 1 means M, 2 means E, 3 means N
            // or M, and any other value means M.
            string cmd = "(attr = 'M')";
            switch (zmiany)
            {
                case 1:
                    cmd = "(attr = 'M')";
                    break;
                case 2:
                    cmd = "(attr = 'E')";
                    break;
                case 3:
                    cmd = "(attr = 'N' or attr = 'M')";
                    break;
                default:
                    cmd = "(attr = 'M')";
                    break;
            }

            // Approves the current price rows of products that aktualizacje lists for this kasy
            // with a matching attr.
            cmd = "update przeceny set zatw = 1 where id_przeceny IN (SELECT id_przeceny FROM przeceny" +
                                                                    " WHERE (pid_tow IN (SELECT pid_towaru FROM aktualizacje WHERE "+ cmd + " AND (pid_kasy = " + pidKasy + "))) AND (aktual = 1))";
            return FTD.DB.SQLCmd(cmd);
        }
        #endregion

        #region public bool ZatwierdzDalCalejBazy(int pidBazy)
        public bool ZatwierdzDalCalejBazy(int pidBazy)
        {
           // Approves every current price row whose product in produkty has the given pid_bazy.
           string cmd = "update przeceny set zatw = 1 where id_przeceny IN (SELECT p.id_przeceny";
                    cmd += " FROM przeceny AS p INNER JOIN produkty AS d ON p.pid_tow = d.pid";
                    cmd += " WHERE (p.aktual = 1) AND (d.pid_bazy = " + pidBazy + "))";
            return FTD.DB.SQLCmd(cmd);
        }
        #endregion
    }
}
