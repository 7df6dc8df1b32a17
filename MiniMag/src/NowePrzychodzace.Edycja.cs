using System;
using System.Windows.Forms;

using System.Data;
using Newtonsoft.Json;
using MiniMag.Properties;

namespace MiniMag
{
    public partial class NowePrzychodzace : Form
    {
#if DRUGA_KOPIA_SQLTEXT // druga kopia: w budowie stoi SqlText z NowePrzychodzace.cs
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal. For example,
        /// O'Brien becomes O''Brien. Null is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
#endif

        /// <summary>
        /// Rewrites an existing document of kind rodzaj: 1 BOM, 2 PZ, 3 MM, 4 ZWROT, 6 RW, 7 WZ.
        /// Old item rows are removed and their stock reversed, the header is updated, then each
        /// grid row is inserted again and applied to stock.
        /// </summary>
        private bool edycjaDokumentu(int rodzaj, int pid_dok)
        {
            GridSuport amgr = new GridSuport();
            string sSql = "";
            DateTime czas = DateTime.Parse(data_wystawienie.Value.ToString());
            // Quantities, and for PZ the products, are checked before the old rows are removed and
            // the header is updated, so a refused save leaves the stored document as it was.
            for (int k = 0; k < dataGridView1.RowCount - 1; k++)
            {
                if (String.IsNullOrEmpty(dataGridView1["ilosc", k].Value.ToString()))
                {
                    MessageBox.Show("ilość nie może być pusta");
                    return false;
                }
                if (rodzaj == 2 && String.IsNullOrEmpty(Convert.ToString(Faktura.Sql("SELECT nazwa FROM produkty WHERE pid = @p0 AND skasowany = 0", dataGridView1["pid_towaru", k].Value))))
                {
                    MessageBox.Show("Produkt o pidzie " + Faktura.Sql("SELECT plu FROM produkty WHERE pid = @p0", dataGridView1["pid_towaru", k].Value) + " nie istnieje już w magazynie.");
                    return false;
                }
            }
            // Must run before the header update below: the reversal reads pid_mag, pid_mag_zrod,
            // pid_mag_doc and m_save from the stored header, so the stock is undone against the
            // old warehouse and the old saved flag.
            this.usunStanDok(rodzaj, pid_dok);
            int i, kid;
            double dilosc;
            int pid_towaru;
            string plu;
            int pid_towaru2;
            string m_ilosc;
            double cena_zak1, cena2;
            string cena_zak, cena, nazwa, vat2, vat;
            DataTable vat_tbl;
            bool porownanie = false;
            int j, v;
            string vat1, vat3;

            // Edycja <- BOM
            if (rodzaj == 1)
            {
                // Checked stores m_save = 1 with data_save. Unchecked clears both, and a later
                // reversal then leaves stock untouched.
                if (this.checkBox1.Checked == true)
                    sSql = "update bom set nr_dok= '" + SqlText(this.nr_dok.Text) + "', data_utw= '" + czas + "', pid_mag= " + this.id_mag + ", m_save= 1, data_save= '" + czas + "' where pid_bom=" + this.pid_dokumentu;
                else
                    sSql = "update bom set nr_dok= '" + SqlText(this.nr_dok.Text) + "', data_utw= '" + czas + "', pid_mag= " + this.id_mag + ", m_save= 0, data_save= null where pid_bom=" + this.pid_dokumentu;
            }
            // Edycja <- PZ
            else if (rodzaj == 2)
            {
                kid = this.SeveOrUpdateKontrahent(konNip.Text, konNazwa.Text, konMiasto.Text, konAdres.Text, komKod.Text, this.pid_k);
                sSql = "update pz set nr_dok= '" + SqlText(this.nr_dok.Text) + "', data_utw= '" + czas + "', pid_mag= " + this.id_mag + ", k_nazwa= '" + SqlText(this.konNazwa.Text) + "', k_adres= '" + SqlText(this.konAdres.Text) + "', k_miasto= '" + SqlText(this.konMiasto.Text) + "', k_kod= '" + SqlText(this.komKod.Text) + "', k_nip= '" + SqlText(this.konNip.Text) + "', pid_kontrahenta= " + kid + ", dok_powiazany= '" + SqlText(textBox2.Text.Trim()) + "', suma_wartosci_pz = '" + SqlText(textBoxRazem.Text.Replace(",", ".")) + "', ilosc_pozycji = '" + (dataGridView1.Rows.Count - 1) + "' where pid_pz=" + this.pid_dokumentu;
            }
            // Edycja <- MM
            else if (rodzaj == 3)
            {
                if (checkBox1.Checked == true)
                    sSql = "update mm set nr_dok= '" + SqlText(this.nr_dok.Text) + "', data_utw= '" + czas + "', pid_mag_zrod= " + this.id_mag + ", pid_mag_doc= " + this.id_mag_doc + ", m_save= 1, data_save= '" + czas + "' where pid_mm=" + this.pid_dokumentu;
                else
                    sSql = "update mm set nr_dok= '" + SqlText(this.nr_dok.Text) + "', data_utw= '" + czas + "', pid_mag_zrod= " + this.id_mag + ", pid_mag_doc= " + this.id_mag_doc + ", m_save= 0, data_save= null where pid_mm=" + this.pid_dokumentu;
            }
            // Edycja <- ZWROT
            else if (rodzaj == 4)
            {
                sSql = "update zwrot set nr_dok= '" + SqlText(this.nr_dok.Text) + "', data_utw= '" + czas + "', pid_mag= " + this.id_mag + ", dok_powiazany= '" + SqlText(textBox2.Text.Trim()) + "' where pid_zwrot=" + this.pid_dokumentu;
            }
            // Edycja <- RW
            else if (rodzaj == 6)
            {
                sSql = "update rw set nr_dok= '" + SqlText(this.nr_dok.Text) + "', data_utw= '" + czas + "', pid_mag= " + this.id_mag + " where pid=" + this.pid_dokumentu;
            }
            // Edycja <- WZ
            else if (rodzaj == 7)
            {
                kid = this.SeveOrUpdateKontrahent(konNip.Text, konNazwa.Text, konMiasto.Text, konAdres.Text, komKod.Text, this.pid_k);
                sSql = "update wz set nr_dok= '" + SqlText(this.nr_dok.Text) + "', data_utw= '" + czas + "', pid_mag= " + this.id_mag + ", k_nazwa= '" + SqlText(this.konNazwa.Text) + "', k_adres= '" + SqlText(this.konAdres.Text) + "', k_miasto= '" + SqlText(this.konMiasto.Text) + "', k_kod= '" + SqlText(this.komKod.Text) + "', k_nip= '" + SqlText(this.konNip.Text) + "', pid_kontrahenta= " + kid + ", dok_powiazany= '" + SqlText(textBox2.Text.Trim()) + "' where pid_wz=" + this.pid_dokumentu;
            }

            amgr.SqlDB.LinkToDB(sSql);

            // The last grid row is the empty entry row, so it is skipped. The same count minus one
            // is stored as ilosc_pozycji in the PZ header.
            for (i = 0; i < dataGridView1.RowCount - 1; i++)
            {
                if (String.IsNullOrEmpty(dataGridView1["ilosc", i].Value.ToString()))
                {
                    MessageBox.Show("ilość nie może być pusta");
                    return false;
                }
                dilosc = Convert.ToDouble(dataGridView1["ilosc", i].Value);
                pid_towaru = Convert.ToInt32(dataGridView1["pid_towaru", i].Value);
                plu = DB.GetValueSQL("select plu from produkty where pid=" + pid_towaru).ToString();
                pid_towaru2 = -1;
                // m_ilosc is used both in the insert and in modyfikujStan, so the stored row and
                // the stock change use the same value.
                m_ilosc = this.mag_obsluga.ConvertCommaToPoint(dilosc);

                if (rodzaj == 1)
                {
                    sSql = "insert into produkty_bom(pid_bom, pid_towaru, ilosc) values (" + this.pid_dokumentu + ", " + pid_towaru + ", " + m_ilosc + ")";
                }
                else if (rodzaj == 2)
                {
                    // If either price cell cannot be converted, the catch inserts the row without
                    // cena_zak and the product prices are not touched.
                    try
                    {
                        cena_zak1 = Convert.ToDouble(dataGridView1["cena_zak", i].Value);
                        cena2 = Convert.ToDouble(dataGridView1["cena", i].Value);
                        cena_zak = mag_obsluga.ConvertCommaToPoint(cena_zak1);
                        cena = mag_obsluga.ConvertCommaToPoint(cena2);

                        nazwa = DB.GetValueSQL("SELECT nazwa FROM produkty WHERE pid= " + pid_towaru + " AND skasowany = 0").ToString();
                        if (String.IsNullOrEmpty(nazwa))
                        {
                            MessageBox.Show("Produkt o pidzie " + plu + " nie istnieje już w magazynie.");
                            return false;
                        }

                        sSql = "insert into produkty_pz(pid_pz, pid_towaru, ilosc, cena_zak) values (" + this.pid_dokumentu + ", " + pid_towaru + ", " + m_ilosc + ", " + cena_zak + ")";

                        // A zero purchase price leaves the product's cena_zak, cena and data_zak
                        // unchanged. A non-zero one also stamps data_zak with today's date at
                        // midnight.
                        if (cena_zak1 != 0)
                        {
                            amgr.SqlDB.LinkToDB("update produkty set cena_zak = " + cena_zak + ",cena = " + cena + ",data_zak = '" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00' where pid= " + pid_towaru);
                        }
                    }
                    catch
                    {
                        sSql = "insert into produkty_pz(pid_pz, pid_towaru, ilosc) values (" + this.pid_dokumentu + ", " + pid_towaru + ", " + m_ilosc + ")";
                    }
                }
                else if (rodzaj == 3)
                {
                    // For MM, row i of dataGridView2 holds the target product for row i of
                    // dataGridView1. The two grids must stay the same length and order, which is
                    // why row removal deletes from both.
                    pid_towaru2 = Convert.ToInt32(dataGridView2["pid_towaru2", i].Value);
                    sSql = "insert into produkty_mm(pid_mm, pid_towaru_w, pid_towaru_p, ilosc) values (" + this.pid_dokumentu + ", " + pid_towaru + ", " + pid_towaru2 + ", " + m_ilosc + ")";
                }
                else if (rodzaj == 4)
                {
                    sSql = "insert into produkty_zwrot(pid_zwrot, pid_towaru, ilosc) values (" + this.pid_dokumentu + ", " + pid_towaru + ", " + m_ilosc + ")";
                }
                else if (rodzaj == 6)
                {
                    sSql = "insert into produkty_rw(pid_rw, pid_towaru, ilosc) values (" + this.pid_dokumentu + ", " + pid_towaru + ", " + m_ilosc + ")";
                }
                else if (rodzaj == 7)
                {
                    try
                    {
                        cena_zak1 = Convert.ToDouble(dataGridView1["cena_zak", i].Value);
                        cena2 = Convert.ToDouble(dataGridView1["cena", i].Value);
                        cena_zak = mag_obsluga.ConvertCommaToPoint(cena_zak1);
                        cena = mag_obsluga.ConvertCommaToPoint(cena2);
                        sSql = "insert into produkty_wz(pid_wz, pid_towaru, ilosc, cena_zak) values (" + this.pid_dokumentu + ", " + pid_towaru + ", " + m_ilosc + ", " + cena_zak + ")";

                        if (cena_zak1 != 0)
                        {
                            amgr.SqlDB.LinkToDB("update produkty set cena_zak = " + cena_zak + ",cena = " + cena + ",data_zak = '" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00' where pid= " + pid_towaru);
                        }
                    }
                    catch
                    {
                        sSql = "insert into produkty_wz(pid_wz, pid_towaru, ilosc) values (" + this.pid_dokumentu + ", " + pid_towaru + ", " + m_ilosc + ")";
                    }
                }
                amgr.SqlDB.LinkToDB(sSql);
                // pid_towaru2 stays -1 for every kind except MM.
                this.modyfikujStan(pid_towaru, pid_towaru2, m_ilosc);

                //vat sprawdzanie
                if (rodzaj == 2)
                {
                    vat2 = "SELECT vat, MAX(id) AS Expr1 FROM vat GROUP BY vat";
                    vat_tbl = DB.GetDTFromDB(vat2);
                    porownanie = false;

                    // The normalization is idempotent, so repeating it once per VAT row gives the
                    // same result as one pass. For example, "23" becomes "23%", and "zw" becomes
                    // "ZW" with no '%' appended because it contains a letter.
                    for (v = 0; v < vat_tbl.Rows.Count; v++)
                    {
                        for (j = 0; j < dataGridView1.RowCount - 1; j++)
                        {
                            vat1 = dataGridView1[12, j].Value.ToString();

                            if (System.Text.RegularExpressions.Regex.IsMatch(vat1, @"\p{L}"))
                            {
                                porownanie = true;
                                dataGridView1[12, j].Value = vat1.ToUpper();
                            }
                            if (vat1.Contains("ZW"))
                            { porownanie = true; }

                            if (vat1.Contains("%")) { }
                            else
                            {
                                if (porownanie == false)
                                {
                                    vat1 += "%";
                                    dataGridView1[12, j].Value = vat1;
                                }
                            }
                            porownanie = false;
                        }
                    }
                    string sql_id_baza = "SELECT pid_bazy FROM magazyn WHERE (id = " + this.id_mag + ")";
                    int id_baza = (int)DB.GetValueSQL(sql_id_baza);

                    string vat_sql = "SELECT DISTINCT vat.vat, vat.pid, vat.symbol FROM produkty INNER JOIN vat ON produkty.pid_vat = vat.pid WHERE vat.pid_bazy=" + id_baza;

                    DataTable vat_tabb = DB.GetDTFromDB(vat_sql);

                    for (j = 0; j < dataGridView1.RowCount - 1; j++)
                    {
                        pid_towaru = Convert.ToInt32(dataGridView1["pid_towaru", j].Value);
                        int plu2 = Convert.ToInt32(dataGridView1["plu", j].Value);

                        string vat_sql2 = "SELECT DISTINCT vat.vat, vat.pid, vat.symbol FROM produkty INNER JOIN vat ON produkty.pid_vat = vat.pid WHERE produkty.pid_bazy=" + id_baza + " AND produkty.pid = " + pid_towaru + " AND (produkty.skasowany = 0)";
                        DataTable vat_tab5 = DB.GetDTFromDB(vat_sql2);
                        int kk = 0;
                        try
                        {
                            vat3 = dataGridView1["Vat", j].Value.ToString();
                            // If no non-deleted product row is found in this warehouse's base,
                            // Rows[0] throws IndexOutOfRangeException, and the handler reports the
                            // product as missing.
                            if (vat3 != vat_tab5.Rows[0][2].ToString())
                            {
                                kk = kk + 1;
                            }

                        }
                        catch (IndexOutOfRangeException)
                        {
                            plu = DB.GetValueSQL("select plu from produkty where pid=" + pid_towaru).ToString();
                            MessageBox.Show("Produkt o pidzie " + plu + " nie istnieje już w magazynie.");
                            return false;
                        }

                        if (kk != 0)
                        {
                            vat_sql = "SELECT * FROM produkty WHERE pid = " + pid_towaru + " AND skasowany = 0";
                            this.amgr.SqlDB.LinkToDB(vat_sql);
                            ArtMgr.WriteToLogEcr("E", pid_towaru, plu2, null);
                        }
                    }

                    // Product VAT assignments are rewritten only when the form-level err flag is
                    // false.
                    if (err == false)
                    {
                        vat = "SELECT DISTINCT vat.vat, vat.id, vat.pid,vat.symbol FROM vat WHERE vat.pid_bazy = @p0";
                        DataTable vat_tab = Faktura.Tabela(vat, id_baza);
                        for (v = 0; v < vat_tab.Rows.Count; v++)
                        {
                            for (j = 0; j < dataGridView1.RowCount - 1; j++)
                            {
                                pid_towaru = Convert.ToInt32(dataGridView1["pid_towaru", j].Value);
                                // Values containing a letter, such as "ZW", must match the VAT
                                // symbol exactly. Otherwise both sides are compared as numbers
                                // after removing '%' and turning '.' into ','. For example, "8.5%"
                                // and "8,5" both give 8.5 under a comma-decimal culture.
                                if (System.Text.RegularExpressions.Regex.IsMatch(dataGridView1[12, j].Value.ToString().Replace("%", " ").Replace(".", ","), @"\p{L}") ||
                                    System.Text.RegularExpressions.Regex.IsMatch(vat_tab.Rows[v][3].ToString().Replace("%", " ").Replace(".", ","), @"\p{L}"))
                                {
                                    if (dataGridView1[12, j].Value.ToString() == vat_tab.Rows[v][3].ToString())
                                    {
                                        // id_vat and pid_vat are both taken from the same vat row,
                                        // and only non-deleted products are updated.
                                        vat3 = "update produkty set id_vat = " + vat_tab.Rows[v][1].ToString() + ", pid_vat = " + vat_tab.Rows[v][2].ToString() + " where skasowany = 0 AND pid =" + pid_towaru;
                                        DB.SQLCmd(vat3);
                                    }
                                }
                                else if (Convert.ToDecimal(dataGridView1[12, j].Value.ToString().Replace("%", "").Replace(".", ",")) ==
                                   Convert.ToDecimal(vat_tab.Rows[v][3].ToString().Replace("%", "").Replace(".", ",")))
                                {
                                    vat3 = "update produkty set id_vat = " + vat_tab.Rows[v][1].ToString() + ", pid_vat = " + vat_tab.Rows[v][2].ToString() + " where skasowany = 0 AND pid =" + pid_towaru;
                                    DB.SQLCmd(vat3);
                                }
                            }
                        }
                    }
                }
            }

            if (err == true) { return false; }
            else { return true; }
        }

        //wykonuje usunięcie stanu
        private bool usunStanDok(int rodzaj, int pid)
        {
            string q;
            DataTable dt;

            string q1;
            DataTable dt1;

            string q2;
            DataTable dt2;

            string q3;
            DataTable dt3;

            object f;
            object[] l;
            //pid do sql

            if (rodzaj == 1)
            {
                q = "SELECT produkty_bom.pid_towaru, produkty_bom.ilosc, bom.pid_mag, bom.m_save FROM bom INNER JOIN produkty_bom ON bom.pid_bom = produkty_bom.pid_bom ";
                f = q;
                l = new object[4];
                l[0] = f;
                l[1] = "WHERE (produkty_bom.pid_bom = ";
                l[2] = pid;
                l[3] = ")";
                q = String.Concat(l);
                // A null result returns false before the delete, so the item rows and stock stay
                // as they were.
                if ((dt = DB.GetDTFromDB(q)) == null) return false;
                // BOM and MM stock is reversed only for rows whose header has m_save set, matching
                // the m_save flag written from checkBox1 when the document is edited.
                foreach (DataRow row in dt.Rows)
                    if ((bool)row["m_save"]) mag_obsluga.OdejOdStanu((int)row["pid_mag"], (int)row["pid_towaru"], Convert.ToDouble(row["ilosc"]));
                q = "delete from produkty_bom where pid_bom=" + pid;
                DB.SQLCmd(q);
            }
            else if (rodzaj == 2)
            {
                q1 = "SELECT produkty_pz.pid_towaru, produkty_pz.ilosc, pz.pid_mag FROM pz INNER JOIN produkty_pz ON pz.pid_pz = produkty_pz.pid_pz ";
                f = q1;
                l = new object[4];
                l[0] = f;
                l[1] = "WHERE (produkty_pz.pid_pz = ";
                l[2] = pid;
                l[3] = ")";
                q1 = String.Concat(l);
                dt1 = DB.GetDTFromDB(q1);
                if (dt1 == null) return false;
                foreach (DataRow row in dt1.Rows)
                    mag_obsluga.OdejOdStanu((int)row["pid_mag"], (int)row["pid_towaru"], Convert.ToDouble(row["ilosc"]));
                q1 = "delete from produkty_pz where pid_pz=" + pid;
                DB.SQLCmd(q1);
            }
            else if (rodzaj == 3)
            {
                q2 = "SELECT mm.m_save, mm.pid_mag_zrod, mm.pid_mag_doc, produkty_mm.pid_towaru_w, produkty_mm.pid_towaru_p, produkty_mm.ilosc ";
                q2 += "FROM mm INNER JOIN produkty_mm ON mm.pid_mm = produkty_mm.pid_mm ";
                f = q2;
                l = new object[4];
                l[0] = f;
                l[1] = "WHERE(mm.pid_mm = ";
                l[2] = pid;
                l[3] = ")";
                q2 = String.Concat(l);
                dt2 = DB.GetDTFromDB(q2);
                if (dt2 == null) return false;
                // Reverses the transfer: subtract pid_towaru_p from the destination warehouse,
                // then add pid_towaru_w back to the source.
                foreach (DataRow row in dt2.Rows)
                    if ((bool)row["m_save"])
                {
                    mag_obsluga.OdejOdStanu((int)row["pid_mag_doc"], (int)row["pid_towaru_p"], Convert.ToDouble(row["ilosc"]));
                    mag_obsluga.DodajDoStanu((int)row["pid_mag_zrod"], (int)row["pid_towaru_w"], Convert.ToDouble(row["ilosc"]));
                }
                q2 = "delete from produkty_mm where pid_mm=" + pid;
                DB.SQLCmd(q2);
            }
            else if (rodzaj == 4)
            {
                q3 = "SELECT produkty_zwrot.pid_towaru, produkty_zwrot.ilosc, zwrot.pid_mag FROM zwrot INNER JOIN produkty_zwrot ON zwrot.pid_zwrot = produkty_zwrot.pid_zwrot ";
                f = q3;
                l = new object[4];
                l[0] = f;
                l[1] = "WHERE (produkty_zwrot.pid_zwrot = ";
                l[2] = pid;
                l[3] = ")";
                q3 = String.Concat(l);
                dt3 = DB.GetDTFromDB(q3);
                if (dt3 == null) return false;
                foreach (DataRow row in dt3.Rows)
                    mag_obsluga.DodajDoStanu((int)row["pid_mag"], (int)row["pid_towaru"], Convert.ToDouble(row["ilosc"]));
                q3 = "delete from produkty_zwrot where pid_zwrot=" + pid;
                DB.SQLCmd(q3);
            }
            else if (rodzaj == 6)
            {
                q = "SELECT produkty_rw.pid_towaru, produkty_rw.ilosc, rw.pid_mag FROM rw INNER JOIN produkty_rw ON rw.pid = produkty_rw.pid_rw ";
                f = q;
                l = new object[4];
                l[0] = f;
                l[1] = "WHERE (produkty_rw.pid_rw = ";
                l[2] = pid;
                l[3] = ")";
                q = String.Concat(l);
                if ((dt = DB.GetDTFromDB(q)) == null) return false;
                foreach (DataRow row in dt.Rows)
                    mag_obsluga.DodajDoStanu((int)row["pid_mag"], (int)row["pid_towaru"], Convert.ToDouble(row["ilosc"]));
                q = "delete from produkty_rw where pid_rw=" + pid;
                DB.SQLCmd(q);
            }
            else if (rodzaj == 7)
            {
                dt = Faktura.Tabela("SELECT produkty_wz.pid_towaru, produkty_wz.ilosc, wz.pid_mag FROM wz INNER JOIN produkty_wz ON wz.pid_wz = produkty_wz.pid_wz WHERE (produkty_wz.pid_wz = @p0)", pid);
                foreach (DataRow row in dt.Rows)
                    mag_obsluga.DodajDoStanu((int)row["pid_mag"], (int)row["pid_towaru"], Convert.ToDouble(row["ilosc"]));
                q = "delete from produkty_wz where pid_wz=" + pid;
                DB.SQLCmd(q);
            }
            return true;
        }

        /// <summary>
        /// With pid other than -1, the existing record's name, city, address and postal code are
        /// updated, and the NIP is left unchanged. With -1, a new record is inserted and its
        /// identity is returned.
        /// </summary>
        public int SeveOrUpdateKontrahent(string nip, string nazwa, string miasto, string adres, string kod, int pid)
        {
            GridSuport amgr = new GridSuport();
            //update
            if (pid != -1)
                amgr.SqlDB.LinkToDB("update kontrahenci set nazwa= '" + SqlText(nazwa) + "' , miasto ='" + SqlText(miasto) + "' ,adres ='" + SqlText(adres) + "', kod ='" + SqlText(kod) + "' where pid=" + pid);
            else
            {
                // A new counterparty with empty name, address and NIP is not inserted, and -1 is
                // returned.
                if ((nazwa == "") && (adres == "") && (nip == "")) return -1;//jak puste to nic nie zmieniaj
                amgr.SqlDB.LinkToDB("insert into kontrahenci(nazwa ,nip,miasto,adres,kod) values ('" + SqlText(nazwa) + "','" + SqlText(nip) + "','" + SqlText(miasto) + "','" + SqlText(adres) + "','" + SqlText(kod) + "' )");
                // @@identity is read straight after the insert so that pid receives the new
                // record's key.
                amgr.SqlDB.LinkToDB("select @@identity from kontrahenci", ref pid);
            }
            return pid;
        }

        

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Columns[e.ColumnIndex].Name == "usun")
            {
                try
                {
                    dataGridView1.Rows.RemoveAt(e.RowIndex);
                    // Keeps dataGridView2 aligned with dataGridView1 for MM, since edycjaDokumentu
                    // pairs the two grids by row index.
                    if (rodzaj == 3)
                        dataGridView2.Rows.RemoveAt(e.RowIndex);
                }
                catch
                {
                    DTG.Rows[e.RowIndex]["nazwa"] = "";
                    DTG.Rows[e.RowIndex]["ilosc"] = "";
                    DTG.Rows[e.RowIndex]["jmid"] = "";
                    DTG.Rows[e.RowIndex]["plu"] = "";
                    DTG.Rows[e.RowIndex]["ean"] = "";
                    DTG.Rows[e.RowIndex]["cena"] = "";
                    DTG.Rows[e.RowIndex]["cena_zak"] = "";

                }
            }
        }
        /// <summary>
        /// Returns the first plu2 linked to plu1 through wiazania for any cash register in the
        /// warehouse's product base, or -1 if none is linked.
        /// </summary>
        private int ZnajdzPowiazanyPLU(int plu1, int pidMagazynu)
        {
            string query = "SELECT DISTINCT plu2 FROM wiazania WHERE plu1=" + plu1 + " AND pid_kasy IN (SELECT k.pid FROM kasy k WHERE k.pid_bazy IN (SELECT pid_bazy FROM magazyn m WHERE m.id=" + pidMagazynu + "))";
            DataTable dt = new DataTable();
            dt = DB.GetDTFromDB(query);
            if (dt.Rows.Count < 1) return -1;
            return Convert.ToInt32(dt.Rows[0][0]);
        }
        /// <summary>
        /// Returns -1 when the PLU has no non-deleted product in the warehouse's base.
        /// </summary>
        private int ZnajdzPidProduktu(int plu1, int pidMagazynu)
        {
            string query = "SELECT p.pid FROM produkty p WHERE p.pid_bazy IN (SELECT m.pid_bazy FROM magazyn m WHERE m.id=" + pidMagazynu + ") AND p.plu=" + plu1 + " AND skasowany=0";
            DataTable dt = new DataTable();
            dt = DB.GetDTFromDB(query);
            if (dt.Rows.Count < 1) return -1;
            return Convert.ToInt32(dt.Rows[0][0]);
        }
        /// <summary>
        /// Returns null when the PLU has no non-deleted product in the warehouse's base.
        /// </summary>
        private string ZnajdzEanProduktu(int plu1, int pidMagazynu)
        {
            string query = "SELECT ean FROM produkty p WHERE p.pid_bazy IN (SELECT m.pid_bazy FROM magazyn m WHERE m.id=" + pidMagazynu + ") AND p.plu=" + plu1 + " AND skasowany=0";
            DataTable dt = new DataTable();
            dt = DB.GetDTFromDB(query);
            if (dt.Rows.Count < 1) return null;
            return Convert.ToString(dt.Rows[0][0]);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (id_mag == -1) { MessageBox.Show("Musisz wybrać magazyn.", Resources.Title); return; }
            DB db = new DB();
            object o = db.GetValueSQL("SELECT bazy.pid FROM bazy INNER JOIN  magazyn ON bazy.pid = magazyn.pid_bazy WHERE (magazyn.id = " + this.id_mag + ")");
            if (o == null) { MessageBox.Show("Wybrany magazyn nie ma przypisanej bazy towarowej.", Resources.Title); return; }

            // Reset before the dialog so that a dialog that returns no selection leaves it null,
            // and the method exits.
            dgTowary = null;
            MagTowary t = new MagTowary(rodzaj, id_mag, magazyn, this);

            t.ShowDialog();
            if (dgTowary == null) return;
            if (dgTowary.Count < 1) return;

            Cursor.Current = Cursors.WaitCursor;
            // The outer catch ensures the cursor is reset below even if adding a row fails.
            try
            {
                bool badRow;
                string pid;
                int plu1;
                foreach (DataGridViewRow row in dgTowary)
                {
                    badRow = false;
                    pid = ((DataRowView)row.DataBoundItem).Row["pid"].ToString();
                    plu1 = Convert.ToInt32(((DataRowView)row.DataBoundItem).Row["plu"]);
                    badRow = addFullRow(-1, Convert.ToInt32(pid), id_mag, 1, true);

                    if ((rodzaj != (int)(DLFMode.MM)) && (badRow)) DodajPustyWiersz();//przguzik plus jakby ktoś chciał wprowadzić wiersz ręcznie
                    // Linked products are added after each chosen product, except for BOM and MM
                    // documents.
                    if ((rodzaj != (int)(DLFMode.BOM)) && (rodzaj != (int)(DLFMode.MM)))
                    {
                        int plu2;
                        if ((plu2 = ZnajdzPowiazanyPLU(plu1, id_mag)) > 0) addFullRow(-1, ZnajdzPidProduktu(plu2, id_mag), id_mag, 1, true);//dla każdego wiersza wstaw powiązany
                    }

                    // For MM, the target row is added at the index of the row just added to
                    // dataGridView1. The EAN is passed in pid, or "-1" when the row has no ean
                    // column.
                    if ((rodzaj == (int)(DLFMode.MM)) && (badRow))
                    {
                        try
                        {
                            pid = ((DataRowView)row.DataBoundItem).Row["ean"].ToString();
                        }
                        catch
                        {
                            pid = "-1";
                        }

                        int rowNumber = dataGridView1.Rows.Count - 1;
                        string plu = ((DataRowView)row.DataBoundItem).Row["plu"].ToString();
                        try
                        {
                            addRowDocelowy(pid, plu, rowNumber);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
            Cursor.Current = Cursors.Default;
            if (dataGridView1.CurrentRow.Cells["ilosc"].Visible)
            {
                dataGridView1.CurrentCell = dataGridView1.CurrentRow.Cells["ilosc"];
                dataGridView1.BeginEdit(true);
            }
            // Leaves an empty trailing row for manual entry, the same row that edycjaDokumentu
            // skips.
            DodajPustyWiersz();
        }
    }
}
