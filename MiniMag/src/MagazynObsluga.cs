/*
 * Reads and changes per-warehouse product quantities in the magazyn_produkty table, and looks up
 * warehouse names, ids and base ids in the magazyn, kasy and bazy tables. Every statement is built
 * by string concatenation and run through the GridSuport instance gd. Each method that changes a
 * quantity, adds a row or deletes one also calls am.WriteToLogEcr with the product id. It passes
 * "M" after updates and inserts, and "D" before the delete. Lookups swallow failures and fall back
 * to 0, -1, an empty string or an empty table.
 */
using System;
using System.Globalization;
using System.Data;

namespace MiniMag
{
    class MagazynObsluga
    {
        /// <summary>
        /// Built in the constructor from gd, so the logger is handed the same GridSuport instance
        /// this class uses.
        /// </summary>
        ArticleMgr am;
        public GridSuport gd = new GridSuport();
        public MagazynObsluga()
        {
            am = new ArticleMgr(gd);
        }
        /// <summary>
        /// Adds the amount inside SQL (ilosc = ilosc + n), so the current stock is never read here.
        /// When no row matches both pid_towaru and id_mag, the update touches nothing.
        /// </summary>
        public void DodajDoStanu(int id_mag,int pid_towaru,double ilosc)
        {
            string sqlcmd = "update magazyn_produkty set ilosc = ilosc+"
            + ConvertCommaToPoint(ilosc) + " where pid_towaru =" + pid_towaru + " and id_mag="+id_mag;
            gd.SqlDB.LinkToDB(sqlcmd);
            am.WriteToLogEcr("M", pid_towaru, -1, null);
        }
        /// <summary>
        /// Subtracts inside SQL the same way. Nothing here compares the amount with the current
        /// stock, so the stored value can go below zero.
        /// </summary>
        public void OdejOdStanu(int id_mag, int pid_towaru, double ilosc)
        {
            string sqlcmd = "update magazyn_produkty set ilosc = ilosc-"
            + ConvertCommaToPoint(ilosc) + " where pid_towaru =" + pid_towaru + " and id_mag=" + id_mag;
            gd.SqlDB.LinkToDB(sqlcmd);
            am.WriteToLogEcr("M", pid_towaru, -1, null);
        }
        /// <summary>
        /// The amount is normalised by LiczbaDoSql first. A null or unparsable amount returns
        /// before any update or log entry.
        /// </summary>
        public void DodajDoStanu(int id_mag, int pid_towaru, string ilosc)
        {
            string liczba = LiczbaDoSql(ilosc);
            if (liczba == null) return;
            string sqlcmd = "update magazyn_produkty set ilosc = ilosc+"
            + liczba + " where pid_towaru =" + pid_towaru + " and id_mag=" + id_mag;
            gd.SqlDB.LinkToDB(sqlcmd);
            am.WriteToLogEcr("M", pid_towaru, -1, null);
        }
        public void OdejOdStanu(int id_mag, int pid_towaru, string ilosc)
        {
            string liczba = LiczbaDoSql(ilosc);
            if (liczba == null) return;
            string sqlcmd = "update magazyn_produkty set ilosc = ilosc-"
            + liczba + " where pid_towaru =" + pid_towaru + " and id_mag=" + id_mag;
            gd.SqlDB.LinkToDB(sqlcmd);
            am.WriteToLogEcr("M", pid_towaru, -1, null);
        }
        /// <summary>
        /// Strips every minus sign before parsing, so a parsable return amount raises stock: "-3"
        /// and "3" both give ilosc + 3.
        /// </summary>
        public void DodajZwrotDoStanu(int id_mag, int pid_towaru, string ilosc)
        {
            string ilo = ilosc.Replace("-","");
            string liczba = LiczbaDoSql(ilo);
            if (liczba == null) return;
            string sqlcmd = "update magazyn_produkty set ilosc = ilosc +"
            + liczba + " where pid_towaru =" + pid_towaru + " and id_mag=" + id_mag;
            gd.SqlDB.LinkToDB(sqlcmd);
            am.WriteToLogEcr("M", pid_towaru, -1, null);
        }
        public double StanTowaru(int pid_towaru, int id_mag)
        {
            double stan;
            string sqlcmd = "SELECT ilosc FROM magazyn_produkty WHERE (pid_towaru = "
                + pid_towaru + ") AND (id_mag = " + id_mag + ")";
            object ret = gd.SqlDB.LinkToDBNull(sqlcmd);
            if (ret == null) return 0;
            try
            {
                stan = Convert.ToDouble(ret);
            }
            catch
            {
                stan = 0;
            }
            return stan;
        }
        /// <summary>
        /// Same lookup and fallbacks as StanTowaru, reading the ilosc_max column.
        /// </summary>
        public double StanMaxTowaru(int pid_towaru, int id_mag)
        {
            double stan;
            string sqlcmd = "SELECT ilosc_max FROM magazyn_produkty WHERE (pid_towaru = "
                + pid_towaru + ") AND (id_mag = " + id_mag + ")";
            object ret = gd.SqlDB.LinkToDBNull(sqlcmd);
            if (ret == null) return 0;
            try
            {
                stan = Convert.ToDouble(ret);
            }
            catch
            {
                stan = 0;
            }
            return stan;
        }
        /// <summary>
        /// Same lookup and fallbacks as StanTowaru, reading the ilosc_min column.
        /// </summary>
        public double StanMinTowaru(int pid_towaru, int id_mag)
        {
            double stan;
            string sqlcmd = "SELECT ilosc_min FROM magazyn_produkty WHERE (pid_towaru = "
                + pid_towaru + ") AND (id_mag = " + id_mag + ")";
            object ret = gd.SqlDB.LinkToDBNull(sqlcmd);
            if (ret == null) return 0;
             try
            {
                stan = Convert.ToDouble(ret);
            }
            catch
            {
                stan = 0;
            }
           return stan;
        }

        /// <summary>
        /// Formats with the current culture and then swaps commas for points so the SQL text has a
        /// decimal point. For example, 2.5 printed as "2,5" under a comma culture becomes "2.5".
        /// </summary>
        public string ConvertCommaToPoint(double il)
        {
             string zmien=il.ToString();
             zmien = zmien.Replace(',', '.');
            return zmien;
       }

        /// <summary>
        /// Accepts either separator by turning commas into points, parsing with the invariant
        /// culture and printing with the round-trip "R" format. "1,25" gives "1.25". "1.234,5"
        /// becomes "1.234.5", which fails to parse and gives null.
        /// </summary>
        private string LiczbaDoSql(string ilosc)
        {
            double wartosc;
            if (ilosc == null || !double.TryParse(ilosc.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out wartosc))
                return null;
            return wartosc.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The derived table takes the register's pid_bazy and pid_sklepu, and the warehouse
        /// matching both is returned. A failed query or a non-string result leaves "".
        /// </summary>
        public string NazwaMagPoKasie(int pid_kasy)
        {
            string sqlcmd = "SELECT magazyn.nazwa "
                        + "FROM magazyn, (select pid_bazy, pid_sklepu from kasy where pid = " + pid_kasy + ") AS kasa "
                         + "where magazyn.pid_sklepu = kasa.pid_sklepu and magazyn.pid_bazy = kasa.pid_bazy" ;
             string nazwa = "";
             try
             {
                 nazwa = (string) gd.SqlDB.LinkToDB(sqlcmd);
             }
             catch {};
             return nazwa;
        }
        /// <summary>
        /// Same join as NazwaMagPoKasie but returns the warehouse id, or -1 when the query fails or
        /// the result can't be cast to int.
        /// </summary>
        public int IdMagPoKasie(int pid_kasy)
        {
            string sqlcmd = "SELECT magazyn.id "
                        + "FROM magazyn, (select pid_bazy, pid_sklepu from kasy where pid = " + pid_kasy + ") AS kasa "
                         + "where magazyn.pid_sklepu = kasa.pid_sklepu and magazyn.pid_bazy = kasa.pid_bazy";
            int idMag = -1;
            try
            {
                idMag = (int)gd.SqlDB.LinkToDB(sqlcmd);
            }
            catch { };
            return idMag;
        }
        /// <summary>
        /// Returns "" when the query fails or the result isn't a string.
        /// </summary>
        public string NazwaMagPoId(int id_mag)
        {
            string sqlcmd = "SELECT nazwa FROM magazyn where id =" + id_mag;
            string nazwa = "";
            try
            {
                nazwa = (string)gd.SqlDB.LinkToDB(sqlcmd);
            }
            catch { };
            return nazwa;
        }

        /// <summary>
        /// Overwrites the stock with an absolute value instead of adjusting it, using the same
        /// culture-based formatting as the double overloads above.
        /// </summary>
        public void UstawStan(int id_mag, int pid_towaru, double ilosc)
        {
            string sqlcmd= "update magazyn_produkty set ilosc = "+ConvertCommaToPoint(ilosc)+" where pid_towaru ="+pid_towaru+" and id_mag=" + id_mag;
             gd.SqlDB.LinkToDB(sqlcmd);
             am.WriteToLogEcr("M", pid_towaru, -1, null);
        }

        /// <summary>
        /// String overload: LiczbaDoSql normalises the amount, and null or unparsable input skips
        /// both the update and the log.
        /// </summary>
        public void UstawStan(int id_mag, int pid_towaru, string ilosc)
        {
            string liczba = LiczbaDoSql(ilosc);
            if (liczba == null) return;
            string sqlcmd = "update magazyn_produkty set ilosc = " + liczba + " where pid_towaru =" + pid_towaru + " and id_mag=" + id_mag;
            gd.SqlDB.LinkToDB(sqlcmd);
            am.WriteToLogEcr("M", pid_towaru, -1, null);
        }

        //Okreslenie bazy dla magazynu
        public int pidBazyMagazynu(int id_mag)
        {
            // Returns -1 when the query fails or its result can't be cast to int.
            string sqlcmd = "SELECT pid_bazy from magazyn where id="+id_mag;
            int pidBaza = -1;
            try
            {
               pidBaza = (int)gd.SqlDB.LinkToDB(sqlcmd);
            }
            catch { };
            return pidBaza;
        }

//sprawdz czy baza z magazynu istnieje
        public int czyBazaMagIsnieje(int id_mag)
        {
            // Calls pidBazyMagazynu first. When that gives -1, the query searches bazy for pid -1.
            // Returns the found pid or -1, not a bool.
            string sqlcmd = "SELECT pid from bazy where pid=" + pidBazyMagazynu(id_mag);
            int pidBaza = -1;
            try
            {
                pidBaza = (int)gd.SqlDB.LinkToDB(sqlcmd);
            }
            catch { };
            return pidBaza;
        }

        /// <summary>
        /// Returns an empty DataTable when the query throws, so callers can rely on Rows.Count.
        /// </summary>
        public DataTable idMagazynuFromInte(int id_inte)
        {
            string sqlcmd = "SELECT id from magazyn where id_inte=" + id_inte;
            DataTable dane = new DataTable();
            try
            {
                dane = gd.DB.GetDTFromDB(sqlcmd);
            }
            catch { };
            return dane;
        }

        /// <summary>
        /// Inserts one magazyn_produkty row with only id_mag and pid_towaru set for each warehouse
        /// of the given base, logging each insert. With no warehouses, nothing is inserted or
        /// logged. These calls go through gd.DB rather than gd.SqlDB.
        /// </summary>
        public void AddProdToAllMag(int pid_bazy, int pid_towaru)
        {
            DataTable dtm = gd.DB.GetDTFromDB("select id from magazyn where pid_bazy =" + pid_bazy);
            if (dtm.Rows.Count > 0)
            {
                foreach (DataRow d in dtm.Rows)
                {
                    gd.DB.SQLCmd("insert into magazyn_produkty(id_mag, pid_towaru) values ( " + d["id"] + ", " + pid_towaru + " )");
                    am.WriteToLogEcr("M", pid_towaru, -1, null);
                }
            }
       }
        /// <summary>
        /// Writes the "D" log entry before the delete runs, unlike the other methods, which log
        /// after their statement.
        /// </summary>
        public bool RemoveFromMag(int id_mag,int pid)
        {
            am.WriteToLogEcr("D", pid, -1, null);
            string sqlcmd = "delete from magazyn_produkty where id_mag=" + id_mag + " and pid_towaru=" + pid;
             gd.SqlDB.LinkToDB(sqlcmd);
            return false;
        }
    }
}
