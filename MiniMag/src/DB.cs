/*
 * Runs SQL for the application either through the inherited server-side path or against a local
 * SQL Server Compact file, chosen by the static sqlServer flag that every override checks first.
 * In local mode, commands, scalar queries and table fills all share ConnectionToDB and reopen it
 * when closed. The bool constructor creates that connection, but only after ConverDB.MakeBackUp
 * succeeds. Engine errors are sorted by message text: duplicate keys follow the ValidateKey
 * setting, date-format errors get the command rewritten by MakeDataFormat and retried, and other
 * errors appear in a message box. UpdateOrInsertParametry builds an upsert of one name/value pair
 * on top of these calls.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlServerCe;

namespace MiniMag
{
    /// <summary>
    /// Obsługa bazy danych MiniMag
    /// </summary>
    public class DB : DBSQL
    {
        /// <summary>
        /// When true, SQLCmd, GetValueSQL and GetDTFromDB hand the work to the base class and the
        /// Compact code is skipped.
        /// </summary>
        public static bool sqlServer;
        /// <summary>
        /// Holds the most recently constructed instance, because each constructor overwrites it.
        /// </summary>
        public static DB db;

        /// <summary>
        /// Created on the first local SQLCmd call and reused afterwards, so all non-query commands
        /// share one command object.
        /// </summary>
        SqlCeCommand command;
        /// <summary>
        /// Shared by every GetDTFromDB call, which replaces its SelectCommand each time.
        /// </summary>
        SqlCeDataAdapter SQA = new SqlCeDataAdapter();
        
        /// <summary>
        /// Konstruktor dla klasy DB dla Internet Information Server(lub BackGround)
        /// </summary>
        public DB()
            : base()
        {
            db = this;
        }
       
        /// <summary>
        /// Konstruktor dla klasy DB dla SQL Serwer
        /// </summary>
        /// <param name="ip">Dirs server adres</param>
        /// <param name="userName">Login użytkownika</param>
        /// <param name="password">Hasło</param>
        public DB(string ip, string userName, string password)
        {
            db = this;
            DBSQL sqldb = new DBSQL(ip, userName, password);
        }

        /// <summary>
        /// Konstruktor dla klasy DB dla MiniMag
        /// </summary>
        /// <param name="DoConnect">Parametr nieużywany</param>
        public DB( bool DoConnect)
        {
            db = this;
            // If the file is missing, only the error box is shown and this constructor creates no
            // connection.
            if (!File.Exists(MainForm.m_basePath))
            {
                MessageBox.Show("Brak bazy danych minimag.sdf", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The local connection is opened lazily later; here it is only created, and only
                // when the backup succeeds.
                ConverDB convertDB = new ConverDB();
                if (convertDB.MakeBackUp( ))
                    ConnectionToDB = new SqlCeConnection(@"Data Source=" + MainForm.m_basePath + ";Max Database Size=1024");
                else
                    MessageBox.Show("Kopia bezpieczeństwa bazy nie została utworzona\nKonwersja bazy niemożliwa\nPowtórz instalacje!",
                                    Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Wykonuje polecenie SQL w przypadku SQLServer lub w przypadku MiniMag
        /// </summary>
        /// <param name="Command">Polecenie SQL</param>
        /// <returns>True w przypadku powodzenia False w przypadku niepowodzenia</returns>
        public bool SQLCmd(string Command, string Table, SqlDB.ValidateKey VK)
        {
            // The affected-row count is discarded; callers get only success or failure.
            int NumberRec = 0;
            return SQLCmd(Command, Table, ref NumberRec, VK);
        }

        public bool SQLCmd(string Command)
        {
            int NumberRec = 0;
            // With a null Table no duplicate-field message can be built, and ValidateKey.None
            // means a duplicate-key error is neither Critical nor Check.
            return SQLCmd(Command, null, ref NumberRec,SqlDB.ValidateKey.None);
        }

        public override bool SQLCmd(string Command, string Table, ref int NumberRec, SqlDB.ValidateKey VK)
        {
            if( sqlServer)
                return base.SQLCmd(Command, Table, ref NumberRec, VK);
            else
            {//komenda powinna być obsługiwana automatycznie, w przypadku błędu wyrzucany jest komunikat o błędzie użytkownikowi
                try
                {
                    // The command is created once and reused; later calls just replace the command
                    // text. A connection closed meanwhile (CloseConnectionDB) is opened again.
                    if (command == null)
                    {
                        command = new SqlCeCommand(Command, (SqlCeConnection)ConnectionToDB);
                    }
                    else
                    {
                        command.CommandText = Command;
                    }
                    // The shared command keeps its connection, so after CloseConnectionDB the next
                    // call reopens it here.
                    if (command.Connection.State == ConnectionState.Closed)
                        command.Connection.Open();
                    NumberRec = command.ExecuteNonQuery();
                }
                catch(Exception ex1)
                {
                    string ex = ex1.Message;
                    // Lower-casing lets the duplicate-key test match the phrases regardless of
                    // their case in the engine's message.
                    ex = ex.ToLower();
                    // For a ValidateKey value other than Critical or Check, this branch falls
                    // through the catch and the method returns true.
                    if (ex.Contains("unique key") || ex.Contains("unique index"))//błąd typu powtarzający się unikalny klucz
                    {
                        if( VK == SqlDB.ValidateKey.Critical)
                        {
                            // The message names the offending field as GetFullName resolves it
                            // from the table and the raw error text.
                            EcrStruct es = new EcrStruct();
                            if (Table != null)
                                MessageBox.Show("Pole: " + es.GetFullName(Table, ex1.Message).ToUpper() + " nie może się powtarzać!",
                                                Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        else if( VK== SqlDB.ValidateKey.Check )
                            return false;
                    }//błąd typu nie obsługiwana data
                    else if (ex1.Message.StartsWith("There was an error in a part of the date format")
                          || ex1.Message.StartsWith("The data type is not valid"))
                    {
                        //trzeba znikąd pobrać format daty
                        //to powinno nastąpić tylko raz
                        string dFormat = MakeDataFormat(Command);
                        // An empty result means no rewrite was produced, so the error is reported
                        // instead of retried.
                        if (dFormat != "")
                        {
                            // The retry keeps the same Table, NumberRec and VK, so it reports and
                            // returns exactly as a first attempt would.
                            return SQLCmd(dFormat, Table, ref NumberRec, VK);
                        }
                        else
                        {
                            // ShutUp suppresses the message box but still returns false.
                            if( VK != SqlDB.ValidateKey.ShutUp )
                                MessageBox.Show("Błąd polecenia SQL: " + Command + " (" + ex1.Message + ")", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    else
                    {
                        if (VK != SqlDB.ValidateKey.ShutUp)
                            MessageBox.Show("Błąd polecenia SQL: " + Command + " (" + ex1.Message + ")",
                                            Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    
                }
                return true;
            }
        }

        public override object GetValueSQL( string Command)
        {
            if (sqlServer)
                return base.GetValueSQL(Command);
            else
            {
                // Unlike SQLCmd, this uses a fresh command per call, so scalar queries do not
                // replace the shared command's text.
                SqlCeCommand cmd = new SqlCeCommand(Command, (SqlCeConnection)ConnectionToDB);
                if (cmd.Connection.State == ConnectionState.Closed)
                    cmd.Connection.Open();
                try
                {
                    return cmd.ExecuteScalar();
                }
                catch (Exception ex)
                {
                    if( ex.Message.StartsWith( "There was an error in a part of the date format.") 
                        || ex.Message.StartsWith( "The data type is not valid" ))
                    {
                        //trzeba znikąd pobrać format daty
                        //to powinno nastąpić tylko raz
                        string dFormat = MakeDataFormat(Command);
                        if (dFormat != "")
                        {
                            // The rewritten query goes through this same method, so its own
                            // failures follow the same rules.
                            return GetValueSQL(dFormat);
                        }
                        else
                        {
                            MessageBox.Show(ex.Message, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Callers get null both on failure and when the query yields no value.
                            return null;
                        }
                    }
                    else
                        MessageBox.Show(ex.Message, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
        }

        public DataTable GetDTFromDB(string SQLCommand, out string err)
        {
            // err is null on success; the server-side path never sets it.
            err = null;
            if(sqlServer)
                return base.GetDTFromDB(SQLCommand);
            else
            {
                DataTable table = new DataTable();
                SQA.SelectCommand = new SqlCeCommand(SQLCommand, (SqlCeConnection)ConnectionToDB);
                try
                {
                    SQA.Fill(table);
                }
                catch (Exception ex)
                {
                    if (ex.Message.StartsWith("There was an error in a part of the date format.")
                        || ex.Message.StartsWith("The data type is not valid"))
                    {
                        //trzeba znikąd pobrać format daty
                        //to powinno nastąpić tylko raz
                        string dFormat = MakeDataFormat(SQLCommand);
                        // The retry uses the one-argument overload, so any error it hits is not
                        // copied into this call's err, which stays null.
                        return GetDTFromDB(dFormat);
                    }
                    err = ex.Message;
                }
                // On other errors the table is still returned, empty or partly filled, with err
                // holding the message.
                return table;
            }
        }

        public override DataTable GetDTFromDB(string SQLCommand)
        {
            string err;
            // The error text is dropped, so callers of this overload see only the table.
            return GetDTFromDB(SQLCommand, out err);
        }

        public bool UpdateOrInsertParametry(string nazwa, string wartosc)
        {
            // Escaping doubles each quote, e.g. O'Neil becomes O''Neil, so the literal closes
            // where intended.
            nazwa = EscapeSql(nazwa);
            wartosc = EscapeSql(wartosc);
            // Convert.ToInt32 turns a null result into 0, so a failed count falls through to the
            // insert branch.
            int cnt = Convert.ToInt32(GetValueSQL("select count(*) from parametry where nazwa ='" + nazwa + "'"));
            // A count of 0 means the name is new; any other count, even more than 1, updates every
            // matching row.
            if ( cnt == 0 )
            {
                if (SQLCmd("insert into parametry(nazwa,wartosc) values('" + nazwa + "','" + wartosc + "')"))
                return true;
            }
            else
            {
                if (SQLCmd("update parametry set wartosc='" + wartosc + "' where nazwa = '" + nazwa + "'"))
                    return true;
            }

            // Reached only when the insert or update command reported failure.
            return false;
        }

        static string EscapeSql(string value)
        {
            // A null value stays null, so concatenating it into the SQL leaves an empty string
            // between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Zamyka bazę danych
        /// </summary>
        public void CloseConnectionDB()
        {
            // SQLCmd and GetValueSQL reopen the connection on their next use, so closing does not
            // end the object's usefulness.
            ConnectionToDB.Close();
        }
    }

}
