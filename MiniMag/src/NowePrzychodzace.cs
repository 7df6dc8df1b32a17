/*
 * Saves a warehouse document of type r (1 bom, 2 pz, 3 mm, 4 zwrot, 6 rw, 7 wz) from the form's
 * grids into SQL Server CE. The header row is inserted first and its new id is read back, then
 * each grid row becomes a position row linked to that id and modyfikujStan is called for it. For
 * pz and wz the product's stored purchase and sale prices are also updated per row. For pz only, a
 * final pass normalises the grid's VAT column and copies the matching VAT ids onto the products.
 * The form's err field decides whether saved and pid_dokumentu are set.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MiniMag {
    public partial class NowePrzychodzace : Form
    {
        /// <summary>
        /// Doubles single quotes so text can sit inside a quoted SQL literal, e.g. a'b becomes
        /// a''b. Null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Returns true only when the header id was read back and err is still false. Any other
        /// type number leaves linkToDB empty.
        /// </summary>
        private bool zapisDokumentu(int r)
        {
            // The local amgr runs all the inserts and the identity reads. sqltools and tools are
            // used only for the price-change log and the repricing rows.
            GridSuport amgr = new GridSuport();
            Tools tools = new Tools();
            SqlDB sqltools = new SqlDB(amgr);
           
            string linkToDB = "";
            int id_w = -1;
            // The issue date is written as the DateTimePicker's culture-dependent ToString text,
            // inside quotes.
            String data = data_wystawienie.Value.ToString();

            // Quantities are checked for every document type before anything is written.
            if (r == 1 || r == 2 || r == 3 || r == 4 || r == 6 || r == 7)
            {
                // Every loop over dataGridView1 here stops one row before RowCount, so the grid's
                // last row is never read.
                for (int i = 0; i < dataGridView1.RowCount - 1; i++)
                {
                    if (String.IsNullOrEmpty(dataGridView1["ilosc", i].Value.ToString()))
                    {
                        MessageBox.Show("ilość nie może być pusta");
                        return false;
                    }
                }
            }

            switch (r)
            {
                case 1:
                    // When checkBox1 is ticked the header is stored with m_save = 1 and data_save
                    // equal to the issue date.
                    if (checkBox1.Checked)
                        linkToDB = "insert into bom(nr_dok, data_utw, pid_mag, m_save,data_save) values ('" + SqlText(nr_dok.Text) + "', '" + data + "', " + id_mag + ", " + 1 + ",'" + data + "')";
                    else
                        linkToDB = "insert into bom(nr_dok, data_utw, pid_mag) values ('" + SqlText(nr_dok.Text) + "', '" + data + "', " + id_mag + ")";
                    break;
                case 2:
                    // Switch sections share one scope, so case 7 reuses this variable. If no
                    // contractor is saved it stays -1 and is written as pid_kontrahenta.
                    int i = -1;
                    if (Doc == null)
                    {
                        // A contractor is saved or updated only for a new document (Doc null)
                        // whose NIP and name are both non-blank. The returned id then links the
                        // document.
                        if (konNip.Text.Trim() != "" && konNazwa.Text.Trim() != "")
                            i = SeveOrUpdateKontrahent(konNip.Text, konNazwa.Text, konMiasto.Text, konAdres.Text, komKod.Text, pid_k);
                    }

                    linkToDB = "insert into pz(nr_dok, data_utw, pid_mag, k_nazwa, k_adres, k_miasto, k_kod, k_nip, pid_kontrahenta,dok_powiazany,suma_wartosci_pz,ilosc_pozycji) ";
                    // The total from textBoxRazem has its comma changed to a point. The position
                    // count is the grid's row count minus one, and both are written as quoted
                    // text.
                    linkToDB += "values ('" + SqlText(nr_dok.Text) + "', '" + data + "', " + id_mag + ", '" + SqlText(konNazwa.Text) + "', '" + SqlText(konAdres.Text) + "', '" + SqlText(konMiasto.Text) + "',  '" + SqlText(komKod.Text) + "',  '" + SqlText(konNip.Text) + "',   " + i + ",'" + SqlText(textBox2.Text.Trim()) + "','" + SqlText(textBoxRazem.Text.Replace(",", ".")) + "','" + (dataGridView1.Rows.Count - 1) + "' )";
                    break;
                case 3:
                    // The same m_save choice as for bom applies here, but the unticked form stores
                    // m_save = 0 explicitly. id_mag is the source warehouse and id_mag_doc the
                    // target.
                    if (checkBox1.Checked)
                        linkToDB = "insert into mm(nr_dok, data_utw, pid_mag_zrod, pid_mag_doc, m_save,data_save) values ('" + SqlText(nr_dok.Text) + "', '" + data + "', " + id_mag + "," + id_mag_doc + ", " + 1 + ",'" + data + "')";
                    else
                        linkToDB = "insert into mm(nr_dok, data_utw, pid_mag_zrod, pid_mag_doc,m_save) values ('" + SqlText(nr_dok.Text) + "', '" + data + "', " + id_mag + "," + id_mag_doc + ", " + 0 + ")";
                    break;
                case 4:
                    linkToDB = "insert into zwrot(nr_dok, data_utw, pid_mag,dok_powiazany) ";
                    linkToDB += "values ('" + SqlText(nr_dok.Text) + "', '" + data + "', " + id_mag + ",'" + SqlText(textBox2.Text.Trim()) + "' )";
                    break;
                case 6:
                    linkToDB = "insert into rw(nr_dok, data_utw, pid_mag) ";
                    linkToDB += "values ('" + SqlText(nr_dok.Text) + "', '" + data + "', " + id_mag + ")";
                    break;
                case 7:
                     i = -1;
                    if (Doc == null)
                    {
                        if (konNip.Text.Trim() != "" && konNazwa.Text.Trim() != "")
                            i = SeveOrUpdateKontrahent(konNip.Text, konNazwa.Text, konMiasto.Text, konAdres.Text, komKod.Text, pid_k);
                    }


                    linkToDB = "insert into wz(nr_dok, data_utw, pid_mag, k_nazwa, k_adres, k_miasto, k_kod, k_nip, pid_kontrahenta,dok_powiazany) ";
                    linkToDB += "values ('" + SqlText(nr_dok.Text) + "', '" + data + "', " + id_mag + ", '" + SqlText(konNazwa.Text) + "', '" + SqlText(konAdres.Text) + "', '" + SqlText(konMiasto.Text) + "',  '" + SqlText(komKod.Text) + "',  '" + SqlText(konNip.Text) + "',   " + i + ",'" + SqlText(textBox2.Text.Trim()) + "' )";
                    break;
            }

            // The header must be inserted before the identity read below, which returns the id it
            // was just given.
            amgr.SqlDB.LinkToDB(linkToDB);
            // id_w stays -1 unless the read fills it. In that case no positions are written and
            // the method returns false.
            if (r == 1) amgr.SqlDB.LinkToDB("select @@identity from bom", ref id_w);
            else if (r == 2) amgr.SqlDB.LinkToDB("select @@identity from pz", ref id_w);
            else if (r == 3) amgr.SqlDB.LinkToDB("select @@identity from mm", ref id_w);
            else if (r == 4) amgr.SqlDB.LinkToDB("select @@identity from zwrot", ref id_w);
            else if (r == 6) amgr.SqlDB.LinkToDB("select @@identity from rw", ref id_w);
            else if (r == 7) amgr.SqlDB.LinkToDB("select @@identity from wz", ref id_w);

            if (id_w > -1)
            {
                int pid;
                int pid2 = -1;
                string linkToDB2, astr;

                // pid2 is reset to -1 on every row, so modyfikujStan receives -1 as the second
                // product for every type except mm.
                for (int i = 0; i < dataGridView1.RowCount - 1; i++, pid2 = -1)
                {
                    if (String.IsNullOrEmpty(dataGridView1["ilosc", i].Value.ToString()))
                    {
                        MessageBox.Show("ilość nie może być pusta");
                        return false;
                    }

                    double dblIlosc = Convert.ToDouble(dataGridView1["ilosc", i].Value);
                    pid = Convert.ToInt32(dataGridView1["pid_towaru", i].Value);

                    // The quantity goes straight into the SQL text unquoted, so it is converted to
                    // a point-decimal string.
                    string ilosc = mag_obsluga.ConvertCommaToPoint(dblIlosc);

                    if (r == 1)
                        linkToDB = "insert into produkty_bom(pid_bom, pid_towaru, ilosc) values (" + id_w + ", " + pid + ", " + ilosc + ")";
                    else if (r == 2)
                    {
                        try
                        {
                            // If cena_zak cannot be converted, the catch below inserts the
                            // position without a purchase price.
                            double cenaZakupu = Convert.ToDouble(dataGridView1["cena_zak", i].Value);
                            astr = mag_obsluga.ConvertCommaToPoint(cenaZakupu);
                            linkToDB = "insert into produkty_pz(pid_pz, pid_towaru, ilosc, cena_zak) values (" + id_w + ", " + pid + ", " + ilosc + ", " + astr + ")";
                            // A non-zero purchase price also becomes the product's current
                            // cena_zak, stamped with the current time. This runs before the
                            // position insert itself.
                            if (cenaZakupu != 0)
                            {
                                amgr.SqlDB.LinkToDB("update produkty set cena_zak = " + astr + ", data_zak = '" + DateTime.Now.ToString() + "' where pid= " + pid);
                            }
                        }
                        catch
                        {
                            linkToDB = "insert into produkty_pz(pid_pz, pid_towaru, ilosc) values (" + id_w + ", " + pid + ", " + ilosc + ")";
                        }
                        try
                        {
                            double cenaSprzedazy = Convert.ToDouble(dataGridView1["cena", i].Value);

                            // Only a positive sale price that differs from the stored one is
                            // applied. The change is logged as "M" and added to the repricing
                            // list.
                            if (cenaSprzedazy > 0)
                            {
                                try
                                {
                                    double cenaStaraSprzedazy = Convert.ToDouble(amgr.SqlDB.LinkToDB("select cena from produkty where pid = " + pid));

                                    if (cenaSprzedazy != cenaStaraSprzedazy)
                                    {
                                        amgr.SqlDB.LinkToDB("update produkty set cena = " + cenaSprzedazy.ToString().Replace(',', '.') + " where pid= " + pid);
                                        tools.ToLog("M", pid);
                                        sqltools.AddRowToPrzeceny(pid, 0, false, true);
                                    }
                                }
                                catch { }
                            }
                        }
                        catch { }
                    }
                    else if (r == 3) //mm
                    {
                        // The mm grids are paired by row index: row i of dataGridView2 gives the
                        // product that row i of dataGridView1 is moved into.
                        pid2 = Convert.ToInt32(dataGridView2["pid_towaru2", i].Value);
                        linkToDB = "insert into produkty_mm(pid_mm, pid_towaru_w, pid_towaru_p, ilosc) values (" + id_w + ", " + pid + ", " + pid2 + ", " + ilosc + ")";
                    }
                    else if (r == 4)
                        linkToDB = "insert into produkty_zwrot(pid_zwrot, pid_towaru, ilosc) values (" + id_w + ", " + pid + ", " + ilosc + ")";
                    else if (r == 6)
                        linkToDB = "insert into produkty_rw(pid_rw, pid_towaru, ilosc) values (" + id_w + ", " + pid + ", " + ilosc + ")";
                    else if (r == 7)
                    {
                        // This is the same price handling as for pz, applied to wz positions.
                        try
                        {
                            double cenaZakupu = Convert.ToDouble(dataGridView1["cena_zak", i].Value);
                            astr = mag_obsluga.ConvertCommaToPoint(cenaZakupu);
                            linkToDB = "insert into produkty_wz(pid_wz, pid_towaru, ilosc, cena_zak) values (" + id_w + ", " + pid + ", " + ilosc + ", " + astr + ")";
                            if (cenaZakupu != 0)
                            {
                                amgr.SqlDB.LinkToDB("update produkty set cena_zak = " + astr + ", data_zak = '" + DateTime.Now.ToString() + "' where pid= " + pid);
                            }
                        }
                        catch
                        {
                            linkToDB = "insert into produkty_wz(pid_wz, pid_towaru, ilosc) values (" + id_w + ", " + pid + ", " + ilosc + ")";
                        }
                        try
                        {
                            double cenaSprzedazy = Convert.ToDouble(dataGridView1["cena", i].Value);

                            if (cenaSprzedazy > 0)
                            {
                                try
                                {
                                    double cenaStaraSprzedazy = Convert.ToDouble(amgr.SqlDB.LinkToDB("select cena from produkty where pid = " + pid));

                                    if (cenaSprzedazy != cenaStaraSprzedazy)
                                    {
                                        amgr.SqlDB.LinkToDB("update produkty set cena = " + cenaSprzedazy.ToString().Replace(',', '.') + " where pid= " + pid);
                                        tools.ToLog("M", pid);
                                        sqltools.AddRowToPrzeceny(pid, 0, false, true);
                                    }
                                }
                                catch { }
                            }
                        }
                        catch { }
                    }
                    // Each position is inserted only after the per-type price updates for that
                    // row.
                    amgr.SqlDB.LinkToDB(linkToDB);

                    // The stock change is applied row by row, right after that row's position is
                    // stored.
                    modyfikujStan(pid, pid2, ilosc);
                }
            }
            else
                return false;

            if (r == 2)
            {

                String vat = "SELECT vat, MAX(id) AS Expr1 FROM vat GROUP BY vat";
                // The table holds one row per distinct VAT value. If it is empty, the normalising
                // pass below never runs.
                DataTable dataTableVat = DB.GetDTFromDB(vat);

                int z = 1;
                bool a = false;

                for(int k =0; k < dataTableVat.Rows.Count; k++)
                {
                    for (int j = 0; j < dataGridView1.RowCount - 1; j++)
                    {

                        // Column 12 holds the VAT text. For example 23 becomes 23%, zw becomes ZW
                        // with no % added, and 8% is left as is. A second pass over the same row
                        // changes nothing, because every value then has % or is upper-case.
                        var vat1 = dataGridView1[12, j].Value.ToString();

                        if (Regex.IsMatch(vat1, @"\p{L}"))
                        {
                            a = true;
                            dataGridView1[12, j].Value = vat1.ToUpper();
                        }

                        if (vat1.Contains("ZW"))
                        {
                            a = true;
                        }

                        if (vat1.Contains("%"))
                        {
                        }
                        else
                        {
                            if (a == false)
                            {
                                vat1 = vat1 + "%";
                                dataGridView1[12, j].Value = vat1;
                            }
                        }
                      
                        a = false;
                    }
                }

                String sql_id_baza = "SELECT pid_bazy FROM magazyn WHERE (id = " + id_mag + ")";
                // This is the base id of the current warehouse. It limits the VAT rates and
                // products looked up below.
                int pid_bazy = (int)DB.GetValueSQL(sql_id_baza);

                String sql = "SELECT DISTINCT vat.vat, vat.pid, vat.symbol " +
                     "FROM produkty INNER JOIN vat ON produkty.pid_vat = vat.pid " +
                     "WHERE vat.pid_bazy=" + pid_bazy;

                DataTable dataTable = DB.GetDTFromDB(sql);

                // z starts at 1 and grows once for each grid row whose VAT text equals the symbol
                // of a rate used by products in this base.
                for (int k = 0; k < dataTable.Rows.Count; k++)
                {
                        
                    for (int j = 0; j < dataGridView1.RowCount - 1; j++)
                    {
                        if (dataGridView1[12, j].Value.ToString() == dataTable.Rows[k][2].ToString())
                        {
                            z++;
                        }
                    }
                }

                for (int j = 0; j < dataGridView1.RowCount - 1; j++)
                {
                    int pid = Convert.ToInt32(dataGridView1["pid_towaru", j].Value);
                    int pluTowaru = Convert.ToInt32(dataGridView1["plu", j].Value);

                    String text1 = "SELECT DISTINCT vat.vat, vat.pid, vat.symbol " +
                           "FROM produkty INNER JOIN vat ON produkty.pid_vat = vat.pid " +
                           "WHERE produkty.pid_bazy=" + pid_bazy +" AND produkty.pid = " + pid + " AND (produkty.skasowany = 0)";

                    DataTable dataTable1 = DB.GetDTFromDB(text1);

                    int temp = 0;

                    // If a row's Vat cell differs from the symbol of the product's current VAT
                    // rate, the product is written to the ECR log as "E" together with its PLU.
                    if(dataGridView1["Vat", j].Value.ToString() != dataTable1.Rows[0][2].ToString())
                    {
                        temp++;
                    }
                    
                    if(temp != 0)
                    {

                        String linkToDBVat = "SELECT * FROM produkty WHERE pid = " + pid + " AND skasowany = 0";
                        // this.amgr is the form's field, not the local GridSuport created at the
                        // top of the method.
                        this.amgr.SqlDB.LinkToDB(linkToDBVat);
                        ArtMgr.WriteToLogEcr("E", pid, pluTowaru, null);
                    }
                }

                // err is a form field not set here. When it is true, VAT ids are not copied and
                // the method returns false.
                if (!err)
                {
                    string ss = "SELECT DISTINCT vat.vat, vat.id, vat.pid,vat.symbol" +
     " FROM vat WHERE vat.pid_bazy = " + pid_bazy;

                    DataTable dataTable22 = DB.GetDTFromDB(ss);

                    for (int k = 0; k < dataTable22.Rows.Count; k++)
                    {
                        for (int j = 0; j < dataGridView1.RowCount - 1; j++)
                        {
                            int pid = Convert.ToInt32(dataGridView1["pid_towaru", j].Value);

                            // If either the grid value or the rate symbol contains a letter (such
                            // as ZW), they must match as exact strings. Otherwise both are
                            // compared as numbers.
                            if (((Regex.IsMatch(dataGridView1[12, j].Value.ToString().Replace("%", " ").Replace(".", ","), @"\p{L}")) ||
                            (Regex.IsMatch(dataTable22.Rows[k][3].ToString().Replace("%", " ").Replace(".", ","), @"\p{L}"))))
                            {
                                if (dataGridView1[12, j].Value.ToString() == dataTable22.Rows[k][3].ToString())
                                {
                                    DB.SQLCmd("update produkty set id_vat = " + dataTable22.Rows[k][1].ToString() + ", pid_vat = " + dataTable22.Rows[k][2].ToString() + " where skasowany = 0 AND pid =" + pid);
                                }
                            }

                            else if (Convert.ToDecimal(dataGridView1[12, j].Value.ToString().Replace("%", "").Replace(".", ",")) == Convert.ToDecimal(dataTable22.Rows[k][3].ToString().Replace("%", "").Replace(".", ",")))
                            {
                                // The product takes both the id and the pid of the matched VAT
                                // rate. Deleted products (skasowany not 0) are left unchanged.
                                DB.SQLCmd("update produkty set id_vat = " + dataTable22.Rows[k][1].ToString() + ", pid_vat = " + dataTable22.Rows[k][2].ToString() + " where skasowany = 0 AND pid =" + pid);
                            }
                        }
                    }
                }
            }

            if (!err)
            {
                // The new header id is kept in pid_dokumentu and saved is set, both only on
                // success.
                saved = true;
                pid_dokumentu = id_w;
                return true;
            }
            return false;
        }
    }
}
