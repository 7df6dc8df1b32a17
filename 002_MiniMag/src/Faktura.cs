using System;
using System.Data;

namespace MiniMag
{
    /// <summary>
    /// Numeracja faktur: (prefiks)/(nr)/(rok) lub (prefiks)/(nr w miesiącu)/(miesiąc)/(rok)
    /// </summary>
    public class Faktura
    {
        public string GenerateFakturNoByYear(DateTime data, string prefiks, RodzFaktur rodzaj)
        {
            int ile = IleDokumentow("SELECT COUNT(*) FROM faktura WHERE DATEPART(year, data_wystawienia) = @rok AND rodzaj = @rodzaj",
                data.Year, 0, (int)rodzaj);
            return prefiks + "/" + (ile + 1) + "/" + data.Year;
        }

        public string GenerateFakturNoByMonth(DateTime data, string prefiks, RodzFaktur rodzaj)
        {
            int ile = IleDokumentow("SELECT COUNT(*) FROM faktura WHERE DATEPART(year, data_wystawienia) = @rok AND DATEPART(month, data_wystawienia) = @miesiac AND rodzaj = @rodzaj",
                data.Year, data.Month, (int)rodzaj);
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

        static void DodajParametr(IDbCommand cmd, string nazwa, int wartosc)
        {
            IDbDataParameter p = cmd.CreateParameter();
            p.ParameterName = nazwa;
            p.Value = wartosc;
            cmd.Parameters.Add(p);
        }
    }
}
