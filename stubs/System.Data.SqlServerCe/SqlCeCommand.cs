// Zamiennik SQL Server Compact (System.Data.SqlServerCe), który całą pracę przekazuje do SQLite
// (Mono.Data.Sqlite). Ten plik: polecenie, parametry, DataAdapter, wyniki z typami SQL CE.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        string text;
        SqlCeConnection conn;
        readonly SqlCeParameterCollection pars = new SqlCeParameterCollection();

        public SqlCeCommand() { }
        public SqlCeCommand(string commandText) { text = commandText; }
        public SqlCeCommand(string commandText, SqlCeConnection connection) { text = commandText; conn = connection; }

        public override string CommandText { get => text ?? ""; set => text = value; }
        public override int CommandTimeout { get; set; }
        /// <summary>
        /// CommandType is stored but Run never reads it, so TableDirect is handled like Text. SQL
        /// Server Compact opens the named table directly for TableDirect.
        /// </summary>
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public new SqlCeConnection Connection { get => conn; set => conn = value; }
        protected override DbConnection DbConnection { get => conn; set => conn = (SqlCeConnection)value; }
        public new SqlCeParameterCollection Parameters => pars;
        protected override DbParameterCollection DbParameterCollection => pars;
        public new SqlCeTransaction Transaction { get; set; }
        protected override DbTransaction DbTransaction { get => Transaction; set => Transaction = (SqlCeTransaction)value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public override void Cancel() { }
        /// <summary>
        /// Prepare does nothing in this stub, while SQL Server Compact prepares the command on the
        /// data source; here each execution passes the text through Dialect.Translate again before
        /// it runs.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new SqlCeParameter();

        public override int ExecuteNonQuery()
        {
            int n;
            Run("ExecuteNonQuery", 0, out n);
            return n;
        }

        /// <summary>Pierwsza kolumna pierwszego wiersza; null, gdy polecenie nie zwraca wierszy (np. INSERT).</summary>
        public override object ExecuteScalar()
        {
            int n;
            DataTable r = Run("ExecuteScalar", 1, out n);
            return r.Rows.Count > 0 && r.Columns.Count > 0 ? r.Rows[0][0] : null;
        }

        /// <summary>
        /// The behavior argument is ignored here, so flags such as CommandBehavior.CloseConnection
        /// have no effect. All requested rows are read into a DataTable before a DataTableReader is
        /// returned. SQL Server Compact instead returns a SqlCeDataReader that reads rows as they
        /// are requested and honours CloseConnection.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            int n;
            return new DataTableReader(Run("ExecuteReader", int.MaxValue, out n));
        }

        /// <summary>Tłumaczy SQL CE na SQLite i wykonuje; rows = 0 bez czytania wyników.</summary>
        DataTable Run(string what, int rows, out int n)
        {
            n = -1;
            if (conn == null || conn.State != ConnectionState.Open)
                throw new InvalidOperationException(what + " requires an open and available Connection. The connection's current state is Closed.");
            try
            {
                Plan p = Dialect.Translate(CommandText, conn);
                var r = new DataTable();
                if (p.NoOp) return r;
                if (p.Special != null) { p.Special(); return r; }
                if (p.Info) conn.FillInfoSchema();
                using (SqliteCommand c = conn.Cmd(p.Sql, null))
                {
                    foreach (SqlCeParameter a in pars)
                    {
                        string name = a.ParameterName.StartsWith("@") ? a.ParameterName : "@" + a.ParameterName, decl;
                        p.Params.TryGetValue(name.ToLowerInvariant(), out decl);
                        c.Parameters.Add(new SqliteParameter(name, Conv.Fit(a.Value, decl, p.Assign.Contains(name.ToLowerInvariant()))));
                    }
                    if (rows == 0) n = c.ExecuteNonQuery();
                    else using (SqliteDataReader sr = c.ExecuteReader()) Results.Load(r, sr, p, rows);
                }
                if (p.Insert != null && conn.IsIdentity(p.Insert))
                    conn.LastIdentity = Conv.To(conn.Scalar("SELECT last_insert_rowid()"), typeof(int), -1);
                return r;
            }
            catch (SqliteException e) { throw SqlCeException.From(e); }
            catch (Exception e) when (!(e is SqlCeException))
            {
                throw new SqlCeException("There was an error parsing the query. [ " + e.Message + " ]", e);
            }
        }
    }

    public sealed class SqlCeParameter : DbParameter
    {
        public SqlCeParameter() { }
        public SqlCeParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }

        public override DbType DbType { get; set; } = DbType.Object;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        /// <summary>
        /// In this stub, assigning Value leaves DbType at Object and there is no SqlDbType
        /// property. SqlCeParameter in SQL Server Compact infers the parameter type from the value.
        /// Run passes only the name and value on to SQLite.
        /// </summary>
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.Object; }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        readonly List<SqlCeParameter> list = new List<SqlCeParameter>();

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            var p = new SqlCeParameter(parameterName, value);
            list.Add(p);
            return p;
        }

        public override int Add(object value) { list.Add((SqlCeParameter)value); return list.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() => list.Clear();
        public override bool Contains(object value) => list.Contains(value as SqlCeParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)list).CopyTo(array, index);
        public override int Count => list.Count;
        public override IEnumerator GetEnumerator() => list.GetEnumerator();
        protected override DbParameter GetParameter(int index) => list[index];
        protected override DbParameter GetParameter(string parameterName) => list[IndexOf(parameterName)];
        public override int IndexOf(object value) => list.IndexOf(value as SqlCeParameter);
        public override int IndexOf(string parameterName) =>
            list.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), parameterName.TrimStart('@'), StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) => list.Insert(index, (SqlCeParameter)value);
        public override bool IsFixedSize => false;
        public override bool IsReadOnly => false;
        public override bool IsSynchronized => false;
        public override void Remove(object value) => list.Remove(value as SqlCeParameter);
        public override void RemoveAt(int index) => list.RemoveAt(index);
        public override void RemoveAt(string parameterName) => list.RemoveAt(IndexOf(parameterName));
        protected override void SetParameter(int index, DbParameter value) => list[index] = (SqlCeParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => list[IndexOf(parameterName)] = (SqlCeParameter)value;
        public override object SyncRoot => list;
    }

    /// <summary>
    /// Only SelectCommand is retyped here. SQL Server Compact's adapter also exposes InsertCommand,
    /// UpdateCommand and DeleteCommand as SqlCeCommand and raises RowUpdating and RowUpdated; this
    /// stub has none of these, so updates can go only through the DbCommand-typed members of
    /// DbDataAdapter.
    /// </summary>
    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter() { }
        public SqlCeDataAdapter(SqlCeCommand selectCommand) { SelectCommand = selectCommand; }
        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            SelectCommand = new SqlCeCommand(selectCommandText, selectConnection);
        }

        public new SqlCeCommand SelectCommand { get => (SqlCeCommand)base.SelectCommand; set => base.SelectCommand = value; }
    }

    /// <summary>Wyniki z SQLite jako DataTable z typami SQL CE (wg typu kolumny, a dla wyrażeń wg listy SELECT lub wartości).</summary>
    internal static class Results
    {
        internal static void Load(DataTable dt, SqliteDataReader r, Plan p, int max)
        {
            int n = r.FieldCount;
            var rows = new List<object[]>();
            var decl = new string[n];
            var expr = new bool[n];
            var how = new int[n];
            for (int i = 0; i < n; i++)
            {
                decl[i] = r.GetDataTypeName(i);
                if (expr[i] = string.IsNullOrEmpty(decl[i]))
                {
                    if (p.Items != null && p.Items.Length == n) decl[i] = p.Items[i];
                    else p.Alias.TryGetValue(r.GetName(i).ToLowerInvariant(), out decl[i]);
                }
                Type t = Conv.Net(decl[i]);
                how[i] = t == typeof(string) || t == typeof(DateTime) ? 2 : t == typeof(byte[]) ? 3 : t == typeof(decimal) || t == typeof(double) ? 1 : 0;
            }
            while (rows.Count < max && r.Read())
            {
                var a = new object[n];
                for (int i = 0; i < n; i++) a[i] = Raw(r, i, ref how[i], decl[i] == null);
                rows.Add(a);
            }
            for (int i = 0; i < n; i++)
            {
                Type t = Conv.Net(decl[i]);
                if (t != null && expr[i] && rows.Exists(a => !(a[i] is DBNull) && Conv.To(a[i], t, -1) is DBNull)) t = null;
                if (t == null) t = ByValue(rows, i);
                int sc = Conv.Scale(decl[i]);
                foreach (object[] a in rows) a[i] = Conv.To(a[i], t, sc);
                // wyrażenie bez aliasu nie ma w SQL CE nazwy (DataTable nada Column1, Column2...); powtórzona nazwa dostaje numer
                string name = r.GetName(i), nm = name;
                if (expr[i] && !p.Alias.ContainsKey(name.ToLowerInvariant()) && !(name.Length > 0 && (char.IsLetter(name[0]) || name[0] == '_')
                    && name.All(ch => char.IsLetterOrDigit(ch) || ch == '_' || ch == '#' || ch == '$'))) nm = name = "";
                for (int k = 1; nm != "" && dt.Columns.Contains(nm); k++) nm = name + k;
                dt.Columns.Add(nm, t);
            }
            dt.BeginLoadData();
            foreach (object[] a in rows) dt.LoadDataRow(a, true);
            dt.EndLoadData();
        }

        /// <summary>Wartość w postaci zapisanej w SQLite (long, double, string, byte[]); m - ostatnio udana metoda odczytu.</summary>
        static object Raw(SqliteDataReader r, int i, ref int m, bool untyped)
        {
            if (r.IsDBNull(i)) return DBNull.Value;
            for (int a = 0; a < 4; a++)
            {
                int w = (m + a) % 4;
                try
                {
                    object v = w == 0 ? (object)r.GetInt64(i) : w == 1 ? (object)r.GetDouble(i) : w == 2 ? (object)r.GetString(i) : r.GetValue(i);
                    m = untyped && w == 1 ? 0 : w;
                    return v;
                }
                catch (Exception) { }
            }
            return DBNull.Value;
        }

        /// <summary>Typ wyrażenia bez typu kolumny: liczby całkowite -> Int32 (Int64 poza zakresem), ułamkowe -> Double, inaczej String.</summary>
        static Type ByValue(List<object[]> rows, int i)
        {
            Type t = null;
            foreach (object[] a in rows)
            {
                object v = a[i];
                if (v is DBNull) continue;
                Type u = v is long ? ((long)v >= int.MinValue && (long)v <= int.MaxValue ? typeof(int) : typeof(long)) : v.GetType();
                if (t == null || t == u) t = u;
                else if ((t == typeof(int) || t == typeof(long)) && (u == typeof(int) || u == typeof(long))) t = typeof(long);
                else if (t != typeof(string) && u != typeof(string) && t != typeof(byte[]) && u != typeof(byte[])) t = typeof(double);
                else t = typeof(string);
            }
            return t ?? typeof(string);
        }
    }
}
