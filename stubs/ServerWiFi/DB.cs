// Zastępnik części programu serwera terminali (serverWiFi.exe), którego nie ma w projekcie.
// Tylko to, czego używa biblioteka API_ServerTerm: baza terminal_pc.sdf przez System.Data.SqlServerCe,
// znaczniki dostępu procesu serwera i zamiana polskich liter.
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;

namespace ServerWiFi
{
    /// <summary>
    /// Baza danych serwera terminali (terminal_pc.sdf)
    /// </summary>
    public class DB
    {
        public static DB db;
        public static string sciezka;

        SqlCeConnection conn;

        // Tabele, które serwer zakłada w nowym pliku
        static readonly string[] tabele = {
            "CREATE TABLE bazy (id int IDENTITY(1,1) PRIMARY KEY, nazwa nvarchar(100), id_bazy_api int, rodzaj int, typ nvarchar(20), id_kontrah int)",
            "CREATE TABLE produkty (pid int IDENTITY(1,1) PRIMARY KEY, id int, ean nvarchar(50), nazwa nvarchar(100), ilosc float, cena float, pole1 nvarchar(100), pole2 nvarchar(100), pole3 nvarchar(100))",
            "CREATE TABLE wielo_kody (ean nvarchar(50), ean_dod nvarchar(50), id int, przelicznik float)",
            "CREATE TABLE dokumenty (pid int IDENTITY(1,1) PRIMARY KEY, nazwa nvarchar(100), nr_paczki int, data datetime, nazwa_terminal nvarchar(50), typ nvarchar(20), kompletacja bit, id_kontrah int, id_bazy int, id_bazy_api int)",
            "CREATE TABLE poz_dok (pid int IDENTITY(1,1) PRIMARY KEY, id int, ean nvarchar(50), ilosc float, ilosc_gm float, cena float, pole1 nvarchar(100), pole2 nvarchar(100), pole3 nvarchar(100), nazwa nvarchar(100))",
            "CREATE TABLE kontrahenci (pid int IDENTITY(1,1) PRIMARY KEY, id int, nip nvarchar(20), nazwa nvarchar(200))",
            "CREATE TABLE typy (typ nvarchar(20), nazwa nvarchar(100))"
        };

        public bool OpenDB(string path)
        {
            try
            {
                CloseDB();
                bool nowa = !File.Exists(path);
                if (nowa) File.Create(path).Close();
                conn = new SqlCeConnection("Data Source=" + path);
                conn.Open();
                if (nowa)
                    foreach (string t in tabele) SqlCmd(t);
                sciezka = path;
                db = this;
                return true;
            }
            catch
            {
                conn = null;
                return false;
            }
        }

        public void CloseDB()
        {
            if (conn != null) conn.Close();
            conn = null;
        }

        public DataTable GetDTFromDB(string sql)
        {
            DataTable dt = new DataTable();
            using (SqlCeDataAdapter da = new SqlCeDataAdapter(new SqlCeCommand(sql, conn)))
                da.Fill(dt);
            return dt;
        }

        /// <returns>0 - wykonano, -1 - błąd</returns>
        public int SqlCmd(string sql)
        {
            try
            {
                new SqlCeCommand(sql, conn).ExecuteNonQuery();
                return 0;
            }
            catch
            {
                return -1;
            }
        }

        public object GetValueSQL(string sql)
        {
            return new SqlCeCommand(sql, conn).ExecuteScalar();
        }

        public DataRow GetDR(string sql)
        {
            DataTable dt = GetDTFromDB(sql);
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }
    }

    /// <summary>
    /// Znacznik wywołań dozwolonych tylko procesowi serwera terminali
    /// </summary>
    public class ApiOnlySTNotApi
    {
        public int OnlySTKnowIt;
    }

    /// <summary>
    /// Na co serwer czeka od programu GM
    /// </summary>
    public enum ApiOrderForGM
    {
        Ean,
        Multimedia
    }

    public class Import_eksport
    {
        /// <summary>
        /// Zamienia polskie litery na łacińskie
        /// </summary>
        public string PolishLetter(string s)
        {
            if (s == null) return null;
            const string pl = "ąćęłńóśźżĄĆĘŁŃÓŚŹŻ", lat = "acelnoszzACELNOSZZ";
            char[] znaki = s.ToCharArray();
            for (int i = 0; i < znaki.Length; i++)
            {
                int k = pl.IndexOf(znaki[i]);
                if (k >= 0) znaki[i] = lat[k];
            }
            return new string(znaki);
        }
    }
}
