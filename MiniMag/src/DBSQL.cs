/*
 * Wraps one shared SQL Server connection to the MiniMag database on a server's MINIMAG instance
 * and runs administrative and data commands over it. A constructor given an address builds the
 * connection string, stores the connection in the static ConnectionToDB and tries to open it.
 * Every static method afterwards reads that field, reopens it when it is not open, and returns
 * false or null instead of throwing on SQL errors. The static methods manage logins, database
 * users, role membership and ownership by building T-SQL text with bracket and quote escaping. The
 * instance methods SQLCmd, GetValueSQL and GetDTFromDB run arbitrary commands and, on date-format
 * errors, retry through MakeDataFormat, which turns a culture-formatted date in the text into
 * yyyy-MM-dd.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Globalization;

namespace MiniMag
{
    public class DBSQL
    {
        /// <summary>
        /// Shared by every instance and static method. Each constructor call with arguments
        /// replaces it. It stays null after a connection-string build fails or when the arguments
        /// match neither login mode.
        /// </summary>
        public static IDbConnection ConnectionToDB;
        /// <summary>
        /// Set only when a connection object was built, so a failed attempt leaves the previous
        /// address here.
        /// </summary>
        public static string currentServerIP;

        /// <summary>
        /// Read once, when the type is first initialised, from the Windows session running the
        /// program.
        /// </summary>
        public static string userDomain = Environment.UserDomainName;

        /// <summary>
        /// Reused by SQLCmd: it is created on the first call and afterwards only its CommandText
        /// changes, so it stays bound to the connection that existed at that first call.
        /// </summary>
        private SqlCommand command;
        /// <summary>
        /// GetDTFromDB replaces this adapter's SelectCommand on every call.
        /// </summary>
        private SqlDataAdapter SQA = new SqlDataAdapter();

        /// <summary>
        /// Leaves ConnectionToDB untouched, so an instance made this way works over whatever
        /// connection an earlier constructor set up.
        /// </summary>
        public DBSQL()
        {
        }

        /// <summary>
        /// Chooses the login mode from which arguments are null. An address alone gives Windows
        /// authentication, and an address with both name and password gives SQL authentication. Any
        /// other mix leaves no connection.
        /// </summary>
        public DBSQL(string ip, string userName, string password)
        {
            ConnectionToDB = null;
            if (ip != null && userName == null && password == null)
            {
                try
                {
                    ConnectionToDB = new SqlConnection(GetConnectionString(ip));
                    currentServerIP = ip;
                }
                catch (ArgumentException)
                {
                    // A connection string that SqlConnection cannot parse ends here, with no
                    // connection.
                    ConnectionToDB = null;
                }
            }
            else if (ip != null && userName != null && password != null)
            {
                try
                {
                    ConnectionToDB = new SqlConnection(GetConnectionString(ip, userName, password));
                    currentServerIP = ip;
                }
                catch (ArgumentException)
                {
                    ConnectionToDB = null;
                }
            }
            else ConnectionToDB = null;
            // Any failure to open is swallowed here, including the NullReferenceException from a
            // null connection in the cases above, so the constructor does not throw for connection
            // problems; the static methods try Open again later.
            try
            {
                ConnectionToDB.Open();
            }
            catch (Exception)
            {
                
            }            
        }
        #region Dodatkowe metody.

        /// <summary>
        /// Doubles closing brackets so the name can sit inside [ ] as an identifier; for example
        /// a]b is written [a]]b]. Null passes through.
        /// </summary>
        private static string EscapeName(string name)
        {
            return name == null ? name : name.Replace("]", "]]");
        }

        /// <summary>
        /// Doubles single quotes for use inside a '...' literal, so O'Neil becomes O''Neil. Null
        /// passes through.
        /// </summary>
        private static string EscapeLiteral(string text)
        {
            return text == null ? text : text.Replace("'", "''");
        }

        /// <summary>
        /// Targets the named instance MINIMAG on the given host and the MiniMag catalog with SQL
        /// Server authentication; the values are joined in as given.
        /// </summary>
        public static string GetConnectionString(string ip, string userName, string password)
        {
            return "Data Source=" + ip + "\\MINIMAG;Initial Catalog=MiniMag;User ID=" +
                userName + ";Password=" + password + ";Integrated Security=false";
        }

        /// <summary>
        /// Same instance and catalog, authenticated as the Windows account running the program.
        /// </summary>
        public static string GetConnectionString(string ip)
        {
            return "Data Source=" + ip + "\\MINIMAG;Initial Catalog=MiniMag;Integrated Security=True";
        }


        /// <summary>
        /// Needs a non-empty name and password. A CREATE LOGIN error is ignored, so an existing
        /// login can still get a database user and roles. The next three statements stop at the
        /// first failure and give false, leaving whatever already succeeded in place.
        /// </summary>
        public static bool AddSQLUser(string userName, string password) //dodaje i daje uprawnienia db_datareader i db_datawriter
        {
            if (ConnectionToDB != null && userName != null && userName.Length > 0 && password != null && password.Length > 0)
            {
                if (ConnectionToDB.State != ConnectionState.Open) ConnectionToDB.Open();
                String[] ComText = new String[4];
                // The password goes into a quoted literal and the names into brackets, so each
                // uses its own escaping.
                ComText[0] = "CREATE LOGIN [" + EscapeName(userName) + "] WITH PASSWORD = '" + EscapeLiteral(password) + "'";
                ComText[1] = "CREATE USER [" + EscapeName(userName) + "] FROM LOGIN [" + EscapeName(userName) + "]";
                // sp_addrolemember takes the member as a string, hence literal escaping here
                // rather than bracket escaping.
                ComText[2] = "EXEC sp_addrolemember N'db_datareader', N'" + EscapeLiteral(userName) + "'";
                ComText[3] = "EXEC sp_addrolemember N'db_datawriter', N'" + EscapeLiteral(userName) + "'";
                SqlCommand Command;
                try
                {
                    Command = new SqlCommand(ComText[0], (SqlConnection)ConnectionToDB);
                    Command.ExecuteNonQuery();
                }
                catch (SqlException)
                {
                    
                }
                try
                {
                    for(int i = 1; i < 4; i++)
                    {
                    Command = new SqlCommand(ComText[i], (SqlConnection)ConnectionToDB);
                    Command.ExecuteNonQuery();
                    }
                }
                catch (SqlException)
                {
                    return false;
                }
                return true;
            }
            else return false;
        }

        public static bool AddWindowsUser(string domainName, string userName) //dodaje i daje uprawnienia db_datareader i db_datawriter
        {
            if (ConnectionToDB != null && userName != null && userName.Length > 0)
            {
                string domainNameUserName = domainName + "\\" + userName;
                if (ConnectionToDB.State != ConnectionState.Open) ConnectionToDB.Open();
                String[] ComText = new String[4];
                ComText[0] = "CREATE LOGIN [" + EscapeName(domainNameUserName) + "] FROM WINDOWS";
                ComText[1] = "CREATE USER [" + EscapeName(domainNameUserName) + "] FROM LOGIN [" + EscapeName(domainNameUserName) + "]";
                ComText[2] = "EXEC sp_addrolemember N'db_datareader', N'" + EscapeLiteral(domainNameUserName) + "'";
                ComText[3] = "EXEC sp_addrolemember N'db_datawriter', N'" + EscapeLiteral(domainNameUserName) + "'";
                SqlCommand Command;
                try
                {
                    Command = new SqlCommand(ComText[0], (SqlConnection)ConnectionToDB);
                    Command.ExecuteNonQuery();
                }
                catch (SqlException)
                {

                }
                try
                {
                    for (int i = 1; i < 4; i++)
                    {
                        Command = new SqlCommand(ComText[i], (SqlConnection)ConnectionToDB);
                        Command.ExecuteNonQuery();
                    }
                }
                catch (SqlException)
                {
                    return false;
                }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Adds the login to the server-wide sysadmin role; the procedure is called through the
        /// MiniMag database but its effect covers the whole server. Returns false for a missing
        /// connection, an empty name or any SQL error.
        /// </summary>
        public static bool AddAdminRole(string domainNameUserName)
        {
            if (ConnectionToDB != null && domainNameUserName != null && domainNameUserName.Length > 0)
            {
                if (ConnectionToDB.State != ConnectionState.Open) ConnectionToDB.Open();
                string ComText = "EXEC MiniMag..sp_addsrvrolemember @loginame = N'" + EscapeLiteral(domainNameUserName) +"', @rolename = N'sysadmin'";
                try
                {
                    SqlCommand Command = new SqlCommand(ComText, (SqlConnection)ConnectionToDB);
                    Command.ExecuteNonQuery();
                }
                catch (SqlException)
                {
                    return false;
                }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Refuses the login this connection was opened with, so the current user cannot remove
        /// their own sysadmin role; otherwise mirrors AddAdminRole.
        /// </summary>
        public static bool RemoveAdminRole(string domainNameUserName)
        {
            if (ConnectionToDB != null && domainNameUserName != null && domainNameUserName.Length > 0)
            {
                if (domainNameUserName.Equals(WhoAmI())) return false;
                if (ConnectionToDB.State != ConnectionState.Open) ConnectionToDB.Open();
                string ComText = "EXEC MiniMag..sp_dropsrvrolemember @loginame = N'" + EscapeLiteral(domainNameUserName) + "', @rolename = N'sysadmin'";
                try
                {
                    SqlCommand Command = new SqlCommand(ComText, (SqlConnection)ConnectionToDB);
                    Command.ExecuteNonQuery();
                }
                catch (SqlException)
                {
                    return false;
                }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Refuses the current login and the database owner. A DROP USER error is ignored, so a
        /// login without a user in this database can still be dropped; only the DROP LOGIN outcome
        /// decides the result.
        /// </summary>
        public static bool DeleteSQLUser(string userName)
        {
            if (ConnectionToDB != null && userName != null && userName.Length > 0)
            {
                if (userName.Equals(WhoAmI()) || userName.Equals(GetDbOwner())) return false;
                if (ConnectionToDB.State != ConnectionState.Open) ConnectionToDB.Open();
                string[] ComText = new String[2];
                ComText[0] = "DROP USER [" + EscapeName(userName) + "]";
                ComText[1] = "DROP LOGIN [" + EscapeName(userName) + "]";
                SqlCommand Command;
                try
                {
                    Command = new SqlCommand(ComText[0], (SqlConnection)ConnectionToDB);
                    Command.ExecuteNonQuery();
                }
                catch (SqlException)
                {

                }
                try
                {
                    Command = new SqlCommand(ComText[1], (SqlConnection)ConnectionToDB);
                    Command.ExecuteNonQuery();
                }
                catch (SqlException)
                {
                    return false;
                }
                return true;
            }
            else return false;
        }

        public static bool DeleteWindowsUser(string domainName, string userName)
        {
            if (ConnectionToDB != null && userName != null && userName.Length > 0 && domainName != null && domainName.Length > 0)
            {
                if (userName.Equals("NETWORK SERVICE")) return false;
                string domainNameUserName = domainName + "\\" + userName;
                if (domainNameUserName.Equals(WhoAmI()) || domainNameUserName.Equals(GetDbOwner())) return false;
                if (ConnectionToDB.State != ConnectionState.Open) ConnectionToDB.Open();
                string[] ComText = new String[2];
                ComText[0] = "DROP USER [" + EscapeName(domainNameUserName) + "]";
                ComText[1] = "DROP LOGIN [" + EscapeName(domainNameUserName) + "]";
                SqlCommand Command;
                try
                {
                    Command = new SqlCommand(ComText[0], (SqlConnection)ConnectionToDB);
                    Command.ExecuteNonQuery();
                }
                catch (SqlException)
                {
                }
                try
                {
                    Command = new SqlCommand(ComText[1], (SqlConnection)ConnectionToDB);
                    Command.ExecuteNonQuery();
                }
                catch (SqlException)
                {
                    return false;
                }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Sets the new password by supplying the old one in OLD_PASSWORD; empty strings pass the
        /// null checks. Any exception, including a failed Open, gives false.
        /// </summary>
        public static bool ChangeUserPassword(string userName, string newPassword, string oldPassword)
        {
            if (ConnectionToDB != null && userName != null && userName.Length > 0 && newPassword != null && oldPassword != null)
            {
                try
                {
                    if (ConnectionToDB.State != ConnectionState.Open) ConnectionToDB.Open();
                    string ComText = "ALTER LOGIN [" + EscapeName(userName) + "] WITH PASSWORD = '" + EscapeLiteral(newPassword) + "' OLD_PASSWORD = '" + EscapeLiteral(oldPassword) + "'";
                    SqlCommand Command = new SqlCommand(ComText, (SqlConnection)ConnectionToDB);
                    Command.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }               
                
                return true;
            }
            else return false;
        }

        /// <summary>
        /// ORIGINAL_LOGIN returns the login that opened the connection; the loop keeps the last
        /// row's value. Gives null without a connection or on a SQL error.
        /// </summary>
        public static string WhoAmI()
        {
            if (ConnectionToDB != null)
            {
                try
                {
                    if (ConnectionToDB.State != ConnectionState.Open) ConnectionToDB.Open();
                    string ComText = "SELECT ORIGINAL_LOGIN()";
                    SqlCommand Command = new SqlCommand(ComText, (SqlConnection)ConnectionToDB);
                    SqlDataReader myReader;
                    object myObj = null;
                    myReader = Command.ExecuteReader();
                    while (myReader.Read())
                        myObj = myReader[0];
                    myReader.Close();
                    if (myObj == null) return null;
                    return myObj.ToString();
                }
                catch (SqlException)
                {
                    return null;
                }
            }
            else return null;
        }

        /// <summary>
        /// Looks up the owner SID of the MiniMag row in sys.sysdatabases and turns it into a login
        /// name with suser_sname. The first row's first column is returned, and a database NULL
        /// becomes an empty string through Convert.ToString.
        /// </summary>
        public static string GetDbOwner()
        {
            if (ConnectionToDB != null)
            {
                try
                {
                    if (ConnectionToDB.State != ConnectionState.Open) ConnectionToDB.Open();
                    SqlDataAdapter SQA = new SqlDataAdapter("select suser_sname(sid) from sys.sysdatabases where name = 'MiniMag'", (SqlConnection)ConnectionToDB);
                    DataTable dt = new DataTable();
                    SQA.Fill(dt);
                    return Convert.ToString(dt.Rows[0][0]);
                }
                catch (SqlException)
                {
                    return null;
                }
            }
            else return null;
        }

        /// <summary>
        /// sp_changedbowner acts on the connection's current database; both connection strings open
        /// MiniMag as the Initial Catalog.
        /// </summary>
        public static bool ChangeDbOwner(string newDboUser)
        {
            if (ConnectionToDB != null && newDboUser.Length > 0)
            {
                try
                {
                    if (ConnectionToDB.State != ConnectionState.Open) ConnectionToDB.Open();
                    string ComText = "SP_CHANGEDBOWNER '" + EscapeLiteral(newDboUser) + "'";
                    SqlCommand Command = new SqlCommand(ComText, (SqlConnection)ConnectionToDB);
                    Command.ExecuteNonQuery();
                }
                catch (SqlException)
                {
                    return false;
                }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// IS_SRVROLEMEMBER yields 1 for a member, 0 for a non-member and NULL for an unknown
        /// login. Only 1 counts as true, and NULL arrives as DBNull.
        /// </summary>
        public static bool IsAdmin(string userName)
        {
            if (ConnectionToDB != null)
            {
                try
                {
                    if (ConnectionToDB.State != ConnectionState.Open) ConnectionToDB.Open();
                    string ComText = "SELECT IS_SRVROLEMEMBER('sysadmin', '" + EscapeLiteral(userName) + "')";
                    SqlCommand Command = new SqlCommand(ComText, (SqlConnection)ConnectionToDB);
                    SqlDataReader myReader;
                    object myObj = null;
                    myReader = Command.ExecuteReader();
                    while (myReader.Read())
                        myObj = myReader[0];
                    myReader.Close();
                    if (myObj == null || myObj == DBNull.Value) return false;
                    if (Convert.ToDecimal(myObj) == 1) return true;
                    return false;
                }
                catch (SqlException)
                {
                    return false;
                }
            }
            else return false;
        }

        /// <summary>
        /// Lists enabled server principals of type S (SQL login) and U (Windows login) with the
        /// columns name and type_desc. Returns null without a connection or on a SQL error.
        /// </summary>
        public static DataTable ListAllUsers()
        {
            if (ConnectionToDB != null)
            {
                try
                {
                    if (ConnectionToDB.State != ConnectionState.Open) ConnectionToDB.Open();
                    SqlDataAdapter SQA = new SqlDataAdapter("select name, type_desc from MiniMag.sys.server_principals where (type = 'S' or type = 'U') and is_disabled = 0", (SqlConnection)ConnectionToDB);
                    DataTable dt = new DataTable();
                    SQA.Fill(dt);
                    return dt;
                }
                catch (SqlException)
                {
                    return null;
                }
            }
            else return null;
        }

        /// <summary>
        /// True only when the first principal with that name has type_desc WINDOWS_LOGIN. An
        /// unknown name gives no rows and so false.
        /// </summary>
        public static bool IsWindowsAccount(string userName)
        {
            if (ConnectionToDB != null)
            {
                try
                {
                    if (ConnectionToDB.State != ConnectionState.Open) ConnectionToDB.Open();
                    SqlDataAdapter SQA = new SqlDataAdapter("select type_desc from MiniMag.sys.server_principals where name = '" + EscapeLiteral(userName) + "'", (SqlConnection)ConnectionToDB);
                    DataTable dt = new DataTable();
                    SQA.Fill(dt);
                    if (dt.Rows.Count > 0 && Convert.ToString(dt.Rows[0][0]).Equals("WINDOWS_LOGIN")) return true;
                    return false;
                }
                catch (SqlException)
                {
                    return false;
                }
            }
            else return false;
        }

#endregion

        /// <summary>
        /// Runs a non-query and writes the affected row count into NumberRec. VK chooses the
        /// reaction to errors: Critical shows a message for duplicate keys, Check fails silently on
        /// them, and ShutUp suppresses the general error box.
        /// </summary>
        public virtual bool SQLCmd(
            string Command, 		   //polecenie sql
            string Table,			   //nazwa tablicy, która będzie edytowana
            ref int NumberRec,		   //liczba rekordów, których dotyczyło polecenie
            SqlDB.ValidateKey VK)
        {
            try
            {
                // The connection is opened only when the command is first built; later calls run
                // on it as it stands.
                if (command == null)
                {
                    command = new SqlCommand(Command, (SqlConnection)ConnectionToDB);
                    if (command.Connection.State == ConnectionState.Closed) command.Connection.Open();
                }
                else
                {
                    command.CommandText = Command;
                }


                NumberRec = command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                string ss = e.Message;
                ss = ss.ToLower();
                // Duplicate-key errors are recognised by text in the lower-cased message. For any
                // VK other than Critical or Check, the catch ends without returning, so the method
                // reaches return true.
                if (ss.Contains("unique key") || ss.Contains("unique index"))
                {
                    if (VK == SqlDB.ValidateKey.Critical)
                    {
                        EcrStruct ee = new EcrStruct();
                        // The field name shown comes from EcrStruct.GetFullName, given the table
                        // and the raw message. With a null Table no box appears, but the result is
                        // still false.
                        if (Table != null) MessageBox.Show("Pole: " + ee.GetFullName(Table, e.Message).ToUpper() + " nie może się powtarzać!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    else if (VK == SqlDB.ValidateKey.Check) return false;
                }
                else if (e.Message.StartsWith("There was an error in a part of the date format") || e.Message.StartsWith("The data type is not valid"))
                {
                    // A date the server could not read is rewritten to yyyy-MM-dd and the command
                    // runs again. For a pattern such as dd.MM.yyyy, each pass rewrites one date,
                    // and the rewritten date no longer matches the pattern, so a command with two
                    // such dates recurses twice before it runs.
                    string tekst = MakeDataFormat(Command);
                    if (tekst != "")
                    {
                        return SQLCmd(tekst, Table, ref NumberRec, VK);
                    }
                    else
                    {
                        // An empty rewrite means no parsable date was found, so the original error
                        // is reported.
                        if (VK != SqlDB.ValidateKey.ShutUp) MessageBox.Show("Błąd polecenia SQL: " + Command + " (" + e.Message + ")", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
                else
                {
                    if (VK != SqlDB.ValidateKey.ShutUp) MessageBox.Show("Błąd polecenia SQL: " + Command + " (" + e.Message + ")", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the first column of the first row, or null after showing the message on error.
        /// The connection is opened before the try, so a failing Open throws to the caller instead
        /// of showing a box.
        /// </summary>
        public virtual Object GetValueSQL(string Command)
        {
            SqlCommand command = new SqlCommand(Command, (SqlConnection)ConnectionToDB);
            if (command.Connection.State == ConnectionState.Closed) command.Connection.Open();
            try
            {
                return command.ExecuteScalar();
            }
            catch (Exception e)
            {
                // Same one-date-per-pass retry as in SQLCmd.
                if (e.Message.StartsWith("There was an error in a part of the date format.") || e.Message.StartsWith("The data type is not valid"))
                {
                    string tekst = MakeDataFormat(Command);
                    if (tekst != "")
                    {
                        return GetValueSQL(tekst);
                    }
                    else
                    {                       
                        MessageBox.Show(e.Message, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }

                }
                else
                {
                    MessageBox.Show(e.Message, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

        }

        /// <summary>
        /// Fills a new table through the shared adapter; SqlDataAdapter.Fill opens a closed
        /// connection itself and closes it again. Errors other than the date cases are swallowed,
        /// and the table is returned as filled so far, possibly empty.
        /// </summary>
        public virtual DataTable GetDTFromDB(string SQLCommand)
        {
            DataTable MyTable = new DataTable();

            SQA.SelectCommand = new SqlCommand(SQLCommand, (SqlConnection)ConnectionToDB);
            try
            {
                SQA.Fill(MyTable);
            }
            catch (Exception e)
            {
                if (e.Message.StartsWith("There was an error in a part of the date format.") || e.Message.StartsWith("The data type is not valid"))
                {
                    string tekst = MakeDataFormat(SQLCommand);
                    return GetDTFromDB(tekst);
                }
            }
            return MyTable;
        }

        /// <summary>
        /// Finds the first date in the text written in the current culture's short-date pattern,
        /// reparses it and writes it back as yyyy-MM-dd. Returns the whole rewritten text, or an
        /// empty string when nothing matched or parsing failed.
        /// </summary>
        public string MakeDataFormat(string tekst)  //poprawia niepoprawnie zapisane daty na poprawny format yyyy-MM-dd
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            //przyjmuję, że format daty ma 10 znaków
            string dt = "";
            // Starts from the culture's short-date pattern, for example dd.MM.yyyy.
            string patt = culture.DateTimeFormat.ShortDatePattern;
            // The culture pattern is turned into a regex. For example, dd.MM.yyyy first becomes
            // [0-3][0-9].[01][0-9].\d{4}. The digit classes only narrow the match, and
            // TryParse below still rejects values such as 39.19.2024, which then give "".
            patt = patt.Replace("dd", "[0-3][0-9]").Replace("MM", "[01][0-9]").Replace("yyyy", "\\d{4}").Replace("yy", "\\d{2}");
            string dateSeparator = culture.DateTimeFormat.DateSeparator;
            // These separators are regex operators, so each is wrapped in a character class:
            // dd.MM.yyyy ends as [0-3][0-9][.][01][0-9][.]\d{4}. Separators such as / or - need no
            // escaping and stay as written.
            if ((dateSeparator == ".") || (dateSeparator == "*") || (dateSeparator == "+") || (dateSeparator == "?")) patt = patt.Replace(dateSeparator, "[" + dateSeparator + "]");
            System.Text.RegularExpressions.Match result = System.Text.RegularExpressions.Regex.Match(tekst, patt);
            if (result.Success)
            {
                // Only the date patterns and the separator are copied from the culture into a
                // fresh format, so TryParse reads the matched text in the same field order the
                // regex assumed.
                DateTimeFormatInfo format = new DateTimeFormatInfo();
                format.ShortDatePattern = culture.DateTimeFormat.ShortDatePattern;
                format.LongDatePattern = culture.DateTimeFormat.LongDatePattern;
                format.DateSeparator = culture.DateTimeFormat.DateSeparator;
                DateTime data;
                if (!DateTime.TryParse(result.Value, format, DateTimeStyles.None, out data)) return dt;
                string dt2 = data.ToString("yyyy-MM-dd"); //odpowiednia forma na datę
                // Splices by index. For the text WHERE d='05.03.2024', the match 05.03.2024 parses
                // to 5 March 2024, and dt2.Length characters (ten) from the match start are
                // replaced by 2024-03-05.
                dt = tekst.Substring(0, result.Index) + dt2 + tekst.Substring(result.Index + dt2.Length);
            }
            return dt;
        }
    }

}
