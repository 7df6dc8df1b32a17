using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

namespace MiniMag
{
    class MultiEan
    {
        GridSuport FTD;
        ArticleMgr AM;
        Tools T;

        public MultiEan()
        {
            FTD = new GridSuport();
            AM = new ArticleMgr(FTD);
            T = new Tools();
        }

        public DataTable GetMultiEan(int PIDTowaru)
        {
           return FTD.DB.GetDTFromDB("select ean,pid from wielokody where pid_towaru=" + PIDTowaru);
        }
        ///------------------------
        public bool DeleteEan(int PID)
        {
            object PIDTowaru = FTD.SqlDB.LinkToDB("select pid_towaru from wielokody where pid=" + PID);

            if (PIDTowaru == null)
            {
                MessageBox.Show("Wybierz wielokod do usunięcia!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            
            DataRow DR = FTD.SqlDB.LinkToDBToDR("select * from wielokody where pid=" + PID);

            FTD.DB.GetDTFromDB("delete from wielokody where pid=" + PID);

            // The log entry is written only when the deleted row was attached to a product; rows
            // with -1 are not sent to the registers.
            if ((int)PIDTowaru > 0)
                AM.WriteToLogEcr("M", (int)DR["pid_towaru"], (int)DR["plu"], null);
       
            return true;
        }
        ///-------------------
        public bool NewEan(int PIDTowaru, string Ean, int PIDBazy)
        {
            if (Ean.Trim() == "")
            {
                MessageBox.Show("Wpisz kod kreskowy!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            /// sprawdzam czy nie zaszliśmy limitu wielokodów dla bazy danych
            List<int> MaxParam = T.GetMaxParamEcr(PIDBazy);
            Int32 Param = 0;
            // Param receives the number of extra codes already in this base.
            FTD.SqlDB.LinkToDB("select count(pid) from wielokody where pid_bazy=" + PIDBazy, ref Param);

            // MaxParam[5] is the register's limit on extra codes per base; zero means no limit. The
            // count is taken before the insert, so the message appears only once the count already
            // exceeds the limit.
            if (MaxParam[5] > 0 && MaxParam[5] < Param)
            {
                MessageBox.Show("W tej bazie towarowej maksymalna ilość wielokodow to: " + MaxParam[5] + "\nDalsze zakładanie nowych jest niemożliwe!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // MaxParam[6] is the maximum code length, checked on the trimmed text before any padding is
            // applied.
            if (MaxParam[6] > 0 && MaxParam[6] < Ean.Trim().Length)
            {
                MessageBox.Show("W tej bazie towarowej maksymalna ilość cyfr w wielokodzie to: " + MaxParam[6] + "\nZmniejsz długość do wymaganej wartości!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            
            /// jeśli kod ma 12 cyfr to jego pierwszą pozycję zaokrąglam do 0, jeśli ma 13 cyfr nic nie zmieniam
            /// 0.1.2014-09-09 12 zostaje wyrzucony, zmieniać można tylko kody 13 cyfrowe - powód: wiele urządzeń 
            ///   lvpos5 osm-8 olivetti - przyjmuje kod jako 13 cyfrowy, ale nie rozpoznaje kodu 12 cyfrowego
            /// 0.1.2.2014-09-15 - jednak przywracam 12 cyfrowe, ponieważ kontrolki towarów są dwuetapowe i nalożenie modyfikacji jak dla Olivetti
            ///   dla kas z optymy byłyby zawarte 2 razy co nie jest praktyczne - nie mam czasu na nową kontrolkę..:(...
            if (Ean.Trim().Length == 12 && Ean.ToCharArray()[0] != '0')
                if (Ean.Trim().Length < 13)
                    Ean = Ean.PadLeft(13, '0');

            // Codes of 14 to 17 characters are left-padded with zeros to 18, e.g. "12345678901234"
            // becomes "000012345678901234". Codes of 18 or more pass unchanged.
            if (Ean.Trim().Length > 13 && Ean.Trim().Length < 18)
                Ean = Ean.PadLeft(18, '0');
            /// jeśli PID towaru jest więszkszy od zera dodaj ean na podstawie PIDu towaru

            string EanSql = Ean.Replace("'", "''");
            DataRow DR = null;
            int Plu, Pid;
            
            if (PIDTowaru > 0)
            {
                DR = FTD.SqlDB.LinkToDBToDR("select * from produkty where pid=" + PIDTowaru);
                Plu = (Int32)DR["plu"];
                Pid = (Int32)DR["pid"];
            }
            else
            {
                // Without a product the code is stored with -1 in plu and pid_towaru.
                // RecoverMultiEan later attaches such rows to a product, and no register log entry
                // is written for them.
                Plu = -1;
                Pid = -1;
            }
            bool ValidCheck = true;
            // A failed insert is taken as a possible duplicate. If the existing row with this ean
            // in the same base belongs to a product not marked deleted, the loop stops with a
            // message. Otherwise that row is removed and the insert is retried. If the failure was
            // not a duplicate (no such row found), the loop ends with false.
            while (!FTD.DB.SQLCmd("insert into wielokody (plu,ean,pid_towaru,pid_bazy) values(" + Plu + ",'" + EanSql + "'," + Pid + "," + PIDBazy + ")", null, SqlDB.ValidateKey.Check))
            {
                DR = FTD.SqlDB.LinkToDBToDR("select * from wielokody where ean='" + EanSql + "' AND pid_bazy = " + PIDBazy);
                if (DR == null)
                {
                    ValidCheck = false;
                    break;
                }
                DataRow DR1 = FTD.SqlDB.LinkToDBToDR("select * from produkty where skasowany = 'false' and pid=" + DR["pid_towaru"]);
                if (DR1 != null)
                {
                    MessageBox.Show("Powtórzony kod kreskowy na towarze: " + DR1["nazwa"] + " o PLU = " + DR["plu"], "Nie można dodać kodu", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ValidCheck = false;
                    break;
                }
                // Removing the stale row is what lets the next insert succeed; without it the loop
                // would repeat the same failing insert.
                FTD.SqlDB.LinkToDB("DELETE FROM wielokody WHERE ean = '" + EanSql + "' AND pid_bazy = " + PIDBazy);
            }
            if (!ValidCheck)
                return false;
            if(Pid > 0)
                AM.WriteToLogEcr("M", Pid, Plu, null);
            return true;
        }
        ///------------------------------------
        public void RecoverMultiEan(int PIDTowaru)
        {
            /// jeśli towar jest skasowany odzyskuje jego wielok().

            DataRow DR = FTD.SqlDB.LinkToDBToDR("select * from produkty where pid=" + PIDTowaru);
            // Every row with pid_towaru = -1 is assigned to this product, not only rows that once
            // belonged to it.
            FTD.SqlDB.LinkToDB("update wielokody set plu=" + DR["plu"] + ",pid_towaru=" + DR["pid"] + " where pid_towaru=-1");
        }

        public void DeletedAllEan(int PIDTowaru)
        {
            FTD.SqlDB.LinkToDB("delete from wielokody where pid_towaru=" + PIDTowaru);
        }

        public void test1()
        {
           NewEan(149052, "1234567890123", 1);
           NewEan(149053, "12345678901", 1);
           NewEan(149054, "12345678901234", 1);

        }
    }
}
