using System;
using System.Data;
using System.Data.SqlServerCe;

namespace MiniMag
{
    /// <summary>
    /// Numeracja faktur: (prefiks)/(nr)/(rok) lub (prefiks)/(nr w miesiącu)/(miesiąc)/(rok); liczone są
    /// faktury z tym samym prefiksem (faktura i faktura do paragonu mają wspólny prefiks, a numer jest unikalny)
    /// </summary>
    public class Faktura
    {
        public string GenerateFakturNoByYear(DateTime data, string prefiks, RodzFaktur rodzaj)
        {
            int ile = Convert.ToInt32(Sql("SELECT COUNT(*) FROM faktura WHERE DATEPART(year, data_wystawienia) = @p0 AND nr_faktury LIKE @p1",
                data.Year, prefiks + "/%"));
            return prefiks + "/" + (ile + 1) + "/" + data.Year;
        }

        public string GenerateFakturNoByMonth(DateTime data, string prefiks, RodzFaktur rodzaj)
        {
            int ile = Convert.ToInt32(Sql("SELECT COUNT(*) FROM faktura WHERE DATEPART(year, data_wystawienia) = @p0 AND DATEPART(month, data_wystawienia) = @p1 AND nr_faktury LIKE @p2",
                data.Year, data.Month, prefiks + "/%"));
            return prefiks + "/" + (ile + 1) + "/" + data.Month + "/" + data.Year;
        }

        /// <summary>
        /// Liczy dokumenty zapytaniem z parametrami @rok, @miesiac, @rodzaj
        /// </summary>
        internal static int IleDokumentow(string sql, int rok, int miesiac, int rodzaj)
        {
            IDbCommand cmd = DBSQL.ConnectionToDB.CreateCommand();
            cmd.CommandText = sql;
            DodajParametr(cmd, "@rok", rok);
            if (sql.Contains("@miesiac")) DodajParametr(cmd, "@miesiac", miesiac);
            if (sql.Contains("@rodzaj")) DodajParametr(cmd, "@rodzaj", rodzaj);
            if (cmd.Connection.State == ConnectionState.Closed)
                cmd.Connection.Open();
            return Convert.ToInt32(cmd.ExecuteScalar());
        }

        /// <summary>
        /// Polecenie SQL z wartościami @p0, @p1...; SELECT zwraca pierwszą wartość, inne polecenia liczbę wierszy
        /// </summary>
        internal static object Sql(string sql, params object[] wartosci)
        {
            SqlCeCommand cmd = Polecenie(sql, wartosci);
            if (cmd.Connection.State == ConnectionState.Closed)
                cmd.Connection.Open();
            if (sql.TrimStart().StartsWith("SELECT", StringComparison.OrdinalIgnoreCase))
                return cmd.ExecuteScalar();
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Wynik zapytania z wartościami @p0, @p1...
        /// </summary>
        internal static DataTable Tabela(string sql, params object[] wartosci)
        {
            DataTable dt = new DataTable();
            new SqlCeDataAdapter(Polecenie(sql, wartosci)).Fill(dt);
            return dt;
        }

        static SqlCeCommand Polecenie(string sql, object[] wartosci)
        {
            SqlCeCommand cmd = new SqlCeCommand(sql, (SqlCeConnection)DBSQL.ConnectionToDB);
            for (int i = 0; i < wartosci.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, wartosci[i] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>
        /// Numer według wzorca z preferencji: (pr) prefiks, (nr) numer w roku, (nm) numer w miesiącu, (m) miesiąc, (r) rok
        /// </summary>
        public string GenerateFakturNoByPattern(DateTime data, string prefiks, string wzorzec)
        {
            string nr = wzorzec.Replace("(pr)", prefiks).Replace("(m)", data.Month.ToString()).Replace("(r)", data.Year.ToString());
            if (nr.Contains("(nr)"))
                nr = nr.Replace("(nr)", (Convert.ToInt32(Sql("SELECT COUNT(*) FROM faktura WHERE DATEPART(year, data_wystawienia) = @p0 AND nr_faktury LIKE @p1",
                    data.Year, prefiks + "%")) + 1).ToString());
            if (nr.Contains("(nm)"))
                nr = nr.Replace("(nm)", (Convert.ToInt32(Sql("SELECT COUNT(*) FROM faktura WHERE DATEPART(year, data_wystawienia) = @p0 AND DATEPART(month, data_wystawienia) = @p1 AND nr_faktury LIKE @p2",
                    data.Year, data.Month, prefiks + "%")) + 1).ToString());
            return nr;
        }

        static void DodajParametr(IDbCommand cmd, string nazwa, int wartosc)
        {
            IDbDataParameter p = cmd.CreateParameter();
            p.ParameterName = nazwa;
            p.Value = wartosc;
            cmd.Parameters.Add(p);
        }
    }
}
