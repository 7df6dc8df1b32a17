// Zamiennik SQL Server Compact (System.Data.SqlServerCe), który całą pracę przekazuje do SQLite
// (Mono.Data.Sqlite). Ten plik: polecenie, parametry, DataAdapter i czytnik wyników z typami SQL CE.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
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

        public override string CommandText { get { return text ?? ""; } set { text = value; } }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public new SqlCeConnection Connection { get { return conn; } set { conn = value; } }
        protected override DbConnection DbConnection { get { return conn; } set { conn = (SqlCeConnection)value; } }
        public new SqlCeParameterCollection Parameters { get { return pars; } }
        protected override DbParameterCollection DbParameterCollection { get { return pars; } }
        public new SqlCeTransaction Transaction { get; set; }
        protected override DbTransaction DbTransaction { get { return Transaction; } set { Transaction = (SqlCeTransaction)value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new SqlCeParameter(); }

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
            using (SqlCeDataReader r = Run("ExecuteScalar", 1, out n))
                return r.Read() && r.FieldCount > 0 ? r.GetValue(0) : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            int n;
            return Run("ExecuteReader", int.MaxValue, out n);
        }

        /// <summary>Tłumaczy SQL CE na SQLite i wykonuje; rows = 0 bez czytania wyników.</summary>
        SqlCeDataReader Run(string what, int rows, out int n)
        {
            n = -1;
            if (conn == null || conn.State != ConnectionState.Open)
                throw new InvalidOperationException(what + " requires an open and available Connection. The connection's current state is Closed.");
            try
            {
                Plan p = Dialect.Translate(CommandText, conn);
                var empty = new SqlCeDataReader(null, null, 0);
                if (p.NoOp) return empty;
                if (p.Special != null) { p.Special(); return empty; }
                if (p.Info) conn.FillInfoSchema();
                SqlCeDataReader r = empty;
                using (SqliteCommand c = conn.Cmd(p.Sql, null))
                {
                    foreach (SqlCeParameter a in pars)
                    {
                        string name = a.ParameterName.StartsWith("@") ? a.ParameterName : "@" + a.ParameterName, decl;
                        p.Params.TryGetValue(name.ToLowerInvariant(), out decl);
                        c.Parameters.Add(new SqliteParameter(name, Conv.Fit(a.Value, decl, p.Assign.Contains(name.ToLowerInvariant()))));
                    }
                    if (rows == 0) n = c.ExecuteNonQuery();
                    else using (SqliteDataReader sr = c.ExecuteReader()) r = new SqlCeDataReader(sr, p, rows);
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
        public override void Clear() { list.Clear(); }
        public override bool Contains(object value) { return list.Contains(value as SqlCeParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)list).CopyTo(array, index); }
        public override int Count { get { return list.Count; } }
        public override IEnumerator GetEnumerator() { return list.GetEnumerator(); }
        protected override DbParameter GetParameter(int index) { return list[index]; }
        protected override DbParameter GetParameter(string parameterName) { return list[IndexOf(parameterName)]; }
        public override int IndexOf(object value) { return list.IndexOf(value as SqlCeParameter); }
        public override int IndexOf(string parameterName)
        {
            return list.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), parameterName.TrimStart('@'), StringComparison.OrdinalIgnoreCase));
        }
        public override void Insert(int index, object value) { list.Insert(index, (SqlCeParameter)value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override void Remove(object value) { list.Remove(value as SqlCeParameter); }
        public override void RemoveAt(int index) { list.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { list.RemoveAt(IndexOf(parameterName)); }
        protected override void SetParameter(int index, DbParameter value) { list[index] = (SqlCeParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { list[IndexOf(parameterName)] = (SqlCeParameter)value; }
        public override object SyncRoot { get { return list; } }
    }

    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter() { }
        public SqlCeDataAdapter(SqlCeCommand selectCommand) { SelectCommand = selectCommand; }
        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            SelectCommand = new SqlCeCommand(selectCommandText, selectConnection);
        }

        public new SqlCeCommand SelectCommand { get { return (SqlCeCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
    }

    /// <summary>Wyniki przeczytane od razu z SQLite i zamienione na typy SQL CE (wg typu kolumny, a dla wyrażeń wg listy SELECT lub wartości).</summary>
    internal sealed class SqlCeDataReader : DbDataReader
    {
        readonly string[] names = new string[0];
        readonly Type[] types = new Type[0];
        readonly List<object[]> rows = new List<object[]>();
        readonly int affected = -1;
        int pos = -1;
        bool closed;

        internal SqlCeDataReader(SqliteDataReader r, Plan p, int max)
        {
            if (r == null) return;
            int n = r.FieldCount;
            names = new string[n];
            types = new Type[n];
            var decl = new string[n];
            var expr = new bool[n];
            var how = new int[n];
            for (int i = 0; i < n; i++)
            {
                names[i] = r.GetName(i);
                decl[i] = r.GetDataTypeName(i);
                if (string.IsNullOrEmpty(decl[i]))
                {
                    expr[i] = true;
                    if (p.Items != null && p.Items.Length == n) decl[i] = p.Items[i];
                    else p.Alias.TryGetValue(names[i].ToLowerInvariant(), out decl[i]);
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
            affected = r.RecordsAffected;
            for (int i = 0; i < n; i++)
            {
                Type t = Conv.Net(decl[i]);
                if (t != null && expr[i] && rows.Exists(a => !(a[i] is DBNull) && Conv.To(a[i], t, -1) is DBNull)) t = null;
                if (t == null) t = ByValue(i);
                int sc = Conv.Scale(decl[i]);
                foreach (object[] a in rows) a[i] = Conv.To(a[i], t, sc);
                types[i] = t;
            }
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
        Type ByValue(int i)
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

        public override bool Read() { if (closed || pos + 1 >= rows.Count) return false; pos++; return true; }
        public override bool NextResult() { return false; }
        public override void Close() { closed = true; }
        public override DataTable GetSchemaTable() { return null; }
        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return names.Length; } }
        public override bool HasRows { get { return rows.Count > 0; } }
        public override bool IsClosed { get { return closed; } }
        public override int RecordsAffected { get { return affected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override string GetName(int ordinal) { return names[ordinal]; }
        public override Type GetFieldType(int ordinal) { return types[ordinal]; }
        public override string GetDataTypeName(int ordinal) { return types[ordinal].Name; }
        public override int GetOrdinal(string name)
        {
            int i = Array.FindIndex(names, x => string.Equals(x, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) throw new IndexOutOfRangeException(name);
            return i;
        }
        public override object GetValue(int ordinal) { return rows[pos][ordinal]; }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, names.Length);
            Array.Copy(rows[pos], values, n);
            return n;
        }
        public override bool IsDBNull(int ordinal) { return GetValue(ordinal) is DBNull; }
        public override bool GetBoolean(int ordinal) { return (bool)GetValue(ordinal); }
        public override byte GetByte(int ordinal) { return (byte)GetValue(ordinal); }
        public override char GetChar(int ordinal) { return GetString(ordinal)[0]; }
        public override DateTime GetDateTime(int ordinal) { return (DateTime)GetValue(ordinal); }
        public override decimal GetDecimal(int ordinal) { return (decimal)GetValue(ordinal); }
        public override double GetDouble(int ordinal) { return (double)GetValue(ordinal); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return new Guid(GetString(ordinal)); }
        public override short GetInt16(int ordinal) { return (short)GetValue(ordinal); }
        public override int GetInt32(int ordinal) { return (int)GetValue(ordinal); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return (string)GetValue(ordinal); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var b = (byte[])GetValue(ordinal);
            if (buffer == null) return b.Length;
            int n = (int)Math.Max(0, Math.Min(length, b.Length - dataOffset));
            Array.Copy(b, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string s = GetString(ordinal);
            if (buffer == null) return s.Length;
            int n = (int)Math.Max(0, Math.Min(length, s.Length - dataOffset));
            s.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }
    }
}
