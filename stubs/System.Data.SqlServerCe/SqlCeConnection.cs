// Zamiennik SQL Server Compact (System.Data.SqlServerCe), który całą pracę przekazuje do SQLite
// (Mono.Data.Sqlite); plik .sdf jest plikiem SQLite. Ten plik: połączenie, transakcja, SqlCeEngine, wyjątki.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        string cs = "";
        internal SqliteConnection Inner;
        internal SqlCeTransaction Tx;
        internal object LastIdentity = DBNull.Value;
        long ver = long.MinValue;
        Dictionary<string, Dictionary<string, string>> schema;
        HashSet<string> ident;

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { cs = connectionString ?? ""; }

        public override string ConnectionString { get => cs; set => cs = value ?? ""; }
        public override string Database => "";
        public override string DataSource => Source(cs);
        /// <summary>
        /// Always reports "3.5", whichever file is open, whereas SQL Server Compact reports the
        /// version of its own engine.
        /// </summary>
        public override string ServerVersion => "3.5";
        public override ConnectionState State => Inner != null && Inner.State == ConnectionState.Open ? ConnectionState.Open : ConnectionState.Closed;

        /// <summary>Wartość klucza Data Source; pozostałe klucze (Max Database Size, Password...) są pomijane.</summary>
        internal static string Source(string s)
        {
            // Only the Data Source key is read. A Password in the connection string therefore has
            // no effect here, unlike SQL Server Compact, which needs it to open an encrypted
            // database.
            foreach (string part in (s ?? "").Split(';'))
            {
                int e = part.IndexOf('=');
                string k = e > 0 ? part.Substring(0, e).Trim().ToLowerInvariant() : "";
                if (k == "data source" || k == "datasource") return Sciezka(part.Substring(e + 1).Trim().Trim('"', '\''));
            }
            return null;
        }

        /// <summary>Ścieżki z kodu mają separatory Windows; poza Windows zamieniane na '/'.</summary>
        static string Sciezka(string f)
        {
            return Path.DirectorySeparatorChar == '/' ? f.Replace('\\', '/') : f;
        }

        internal static SqliteConnection OpenFile(string f)
        {
            if (string.IsNullOrEmpty(f) || !File.Exists(f))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + f + " ]");
            var c = new SqliteConnection("Data Source=" + f);
            try { c.Open(); }
            catch (SqliteException e) { throw SqlCeException.From(e); }
            return c;
        }

        public override void Open()
        {
            if (State == ConnectionState.Open) throw new InvalidOperationException("The connection is already Open (state=Open).");
            Inner = OpenFile(DataSource);
            ver = long.MinValue;
            LastIdentity = DBNull.Value;
        }

        public override void Close()
        {
            if (Inner == null) return;
            Inner.Close();
            Inner.Dispose();
            Inner = null;
            Tx = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();
        public new SqlCeCommand CreateCommand() => new SqlCeCommand(null, this);
        protected override DbCommand CreateDbCommand() => CreateCommand();
        public new SqlCeTransaction BeginTransaction() => (SqlCeTransaction)BeginDbTransaction(IsolationLevel.Unspecified);
        /// <summary>
        /// The requested isolation level is ignored, and SqlCeTransaction always reports
        /// ReadCommitted. SQL Server Compact instead applies the ReadCommitted, RepeatableRead or
        /// Serializable level it is asked for.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (State != ConnectionState.Open) throw new InvalidOperationException("BeginTransaction requires an open and available Connection. The connection's current state is Closed.");
            return Tx = new SqlCeTransaction(this, Inner.BeginTransaction());
        }

        // ---------- pomocnicze dla poleceń ----------
        internal SqliteCommand Cmd(string sql, object[] args)
        {
            var c = new SqliteCommand(sql, Inner);
            if (Tx != null) c.Transaction = Tx.Inner;
            for (int i = 0; args != null && i < args.Length; i++) c.Parameters.Add(new SqliteParameter("@" + (char)('a' + i), args[i] ?? DBNull.Value));
            return c;
        }
        internal object Scalar(string sql, params object[] args) { using (var c = Cmd(sql, args)) return c.ExecuteScalar(); }
        internal void Exec(string sql, params object[] args) { using (var c = Cmd(sql, args)) c.ExecuteNonQuery(); }

        /// <summary>Typy kolumn wszystkich tabel; odczyt ponowny, gdy zmieni się schema_version.</summary>
        internal void LoadSchema()
        {
            long v = Convert.ToInt64(Scalar("PRAGMA schema_version"));
            if (v == ver) return;
            schema = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            ident = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var c = Cmd("SELECT m.name, p.name, p.type, m.sql FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type='table'", null))
            using (var r = c.ExecuteReader())
                while (r.Read())
                {
                    string t = r.GetString(0);
                    Dictionary<string, string> m;
                    if (!schema.TryGetValue(t, out m)) schema[t] = m = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    m[r.GetString(1)] = r.GetString(2);
                    if (r.GetString(3).IndexOf("AUTOINCREMENT", StringComparison.OrdinalIgnoreCase) >= 0) ident.Add(t);
                }
            ver = v;
        }

        internal string ColType(string table, string col)
        {
            Dictionary<string, string> m;
            string d;
            return table != null && col != null && schema.TryGetValue(table, out m) && m.TryGetValue(col, out d) ? d : null;
        }

        internal bool IsIdentity(string table) => table != null && ident.Contains(table);

        /// <summary>Wypełnia tabele tymczasowe, które zastępują INFORMATION_SCHEMA.COLUMNS i TABLES.</summary>
        internal void FillInfoSchema()
        {
            Exec("CREATE TEMP TABLE IF NOT EXISTS sqlce_is_columns(TABLE_NAME nvarchar(128) COLLATE NOCASE, COLUMN_NAME nvarchar(128) COLLATE NOCASE, "
                 + "ORDINAL_POSITION int, IS_NULLABLE nvarchar(3), DATA_TYPE nvarchar(128), CHARACTER_MAXIMUM_LENGTH int, "
                 + "NUMERIC_PRECISION smallint, NUMERIC_SCALE smallint, AUTOINC_SEED bigint)");
            Exec("CREATE TEMP TABLE IF NOT EXISTS sqlce_is_tables(TABLE_NAME nvarchar(128) COLLATE NOCASE, TABLE_TYPE nvarchar(128))");
            Exec("DELETE FROM temp.sqlce_is_columns");
            Exec("DELETE FROM temp.sqlce_is_tables");
            Exec("INSERT INTO temp.sqlce_is_tables SELECT name, 'TABLE' FROM main.sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite%' ORDER BY rowid");
            var rows = new List<object[]>();
            using (var c = Cmd("SELECT m.name, p.cid, p.name, p.type, p.\"notnull\", p.pk, m.sql FROM main.sqlite_master m, pragma_table_info(m.name) p "
                               + "WHERE m.type='table' AND m.name NOT LIKE 'sqlite%' ORDER BY m.rowid, p.cid", null))
            using (var r = c.ExecuteReader())
                while (r.Read())
                {
                    string type = r.GetString(3).ToLowerInvariant(), dt = type, len = null, prec = null, scale = null;
                    int o = type.IndexOf('(');
                    if (o >= 0)
                    {
                        dt = type.Substring(0, o).Trim();
                        string[] a = type.Substring(o + 1).TrimEnd(')', ' ').Split(',');
                        if (Conv.Kind(dt) == 's') len = a[0].Trim();
                        else { prec = a[0].Trim(); scale = a.Length > 1 ? a[1].Trim() : "0"; }
                    }
                    if (dt == "integer") dt = "int";
                    if ((dt == "numeric" || dt == "decimal") && prec == null) { prec = "18"; scale = "0"; }
                    bool pk = r.GetInt64(5) > 0, auto = pk && r.GetString(6).IndexOf("AUTOINCREMENT", StringComparison.OrdinalIgnoreCase) >= 0;
                    rows.Add(new object[] { r.GetString(0), r.GetString(2), r.GetInt64(1) + 1, r.GetInt64(4) != 0 || pk ? "NO" : "YES",
                        dt, len, prec, scale, auto ? (object)1 : null });
                }
            foreach (object[] a in rows)
                Exec("INSERT INTO temp.sqlce_is_columns VALUES(@a,@b,@c,@d,@e,@f,@g,@h,@i)", a);
        }
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        readonly SqlCeConnection conn;
        internal SqliteTransaction Inner;

        internal SqlCeTransaction(SqlCeConnection c, SqliteTransaction t) { conn = c; Inner = t; }

        protected override DbConnection DbConnection => conn;
        public override IsolationLevel IsolationLevel => IsolationLevel.ReadCommitted;

        public override void Commit() { Inner.Commit(); Done(); }
        public override void Rollback() { Inner.Rollback(); Done(); }

        void Done() { if (conn.Tx == this) conn.Tx = null; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && conn.Tx == this) { try { Inner.Rollback(); } catch (Exception) { } Done(); }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Only one member is defined, while SQL Server Compact also has DeleteCorruptedRows,
    /// RecoverAllPossibleRows and RecoverAllOrFail. Repair in this stub ignores whichever option it
    /// is given.
    /// </summary>
    public enum RepairOption { RecoverCorruptedRows = 1 }

    /// <summary>Naprawa (integrity_check, REINDEX, VACUUM) i kompaktowanie (VACUUM / VACUUM INTO) pliku bazy.</summary>
    public sealed class SqlCeEngine : IDisposable
    {
        readonly string cs;

        public SqlCeEngine(string connectionString) { cs = connectionString; }

        static string Run(SqliteConnection c, string sql, string arg = null)
        {
            using (var k = new SqliteCommand(sql, c))
                try
                {
                    if (arg != null) k.Parameters.Add(new SqliteParameter("@a", arg));
                    return Convert.ToString(k.ExecuteScalar());
                }
                catch (SqliteException e) { throw SqlCeException.From(e); }
        }

        public void Repair(string connectionString, RepairOption options)
        {
            using (var c = SqlCeConnection.OpenFile(SqlCeConnection.Source(connectionString ?? cs)))
            {
                if (Run(c, "PRAGMA integrity_check") == "ok") return;
                Run(c, "REINDEX");
                Run(c, "VACUUM");
                string r = Run(c, "PRAGMA integrity_check");
                if (r != "ok") throw new SqlCeException("The database file is corrupted and cannot be repaired. [ " + r + " ]");
            }
        }

        public void Compact(string connectionString)
        {
            string src = SqlCeConnection.Source(cs), dst = SqlCeConnection.Source(connectionString);
            bool inPlace = string.IsNullOrEmpty(dst) || Path.GetFullPath(dst) == Path.GetFullPath(src);
            if (!inPlace && File.Exists(dst)) throw new SqlCeException("The database file already exists. [ File name = " + dst + " ]");
            using (var c = SqlCeConnection.OpenFile(src)) Run(c, inPlace ? "VACUUM" : "VACUUM INTO @a", inPlace ? null : Path.GetFullPath(dst));
        }

        public void Dispose() { }
    }

    /// <summary>
    /// Carries only a message, unlike a SQL Server Compact error, which also has NativeError,
    /// HResult and error parameters. Each SqlCeException here holds exactly one such error.
    /// </summary>
    public sealed class SqlCeError
    {
        internal SqlCeError(string message) { Message = message; }
        public string Message { get; }
        public override string ToString() => Message;
    }

    public sealed class SqlCeErrorCollection : IEnumerable
    {
        readonly List<SqlCeError> list = new List<SqlCeError>();
        internal SqlCeErrorCollection(string message) { list.Add(new SqlCeError(message)); }
        public int Count => list.Count;
        public SqlCeError this[int index] => list[index];
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public sealed class SqlCeException : DbException
    {
        internal SqlCeException(string message, Exception inner = null) : base(message, inner) { Errors = new SqlCeErrorCollection(message); }

        public SqlCeErrorCollection Errors { get; }

        /// <summary>Błąd SQLite z komunikatem SQL CE tam, gdzie program go rozpoznaje (naruszenie klucza unikalnego).</summary>
        internal static SqlCeException From(Exception e)
        {
            string m = e.Message.Replace("\r", "");
            int n = m.LastIndexOf('\n');
            if (n >= 0) m = m.Substring(n + 1);
            int u = m.IndexOf("UNIQUE constraint failed: ", StringComparison.Ordinal);
            if (u >= 0)
            {
                string cols = m.Substring(u + 26).Trim();
                int dot = cols.IndexOf('.');
                return new SqlCeException("A duplicate value cannot be inserted into a unique index. [ Table name = "
                                          + (dot > 0 ? cols.Substring(0, dot) : cols) + ",Constraint name = " + cols + " ]", e);
            }
            return new SqlCeException(m, e);
        }
    }
}
