/*
 * Imports exchange text files from the folder MainForm.m_pathINTE. Files named MM_*.txt become
 * receipt documents in table pz, and MZ_*.txt files become return documents in table zwrot.
 * findNewDok scans the MM files first, then the MZ files. Each file must pass IsMagExists and is
 * then handed to makeDok. makeDok validates the file with checkFormat, lets the user define
 * unknown products through DodawanieNowychTowarow, writes the header and line rows, adjusts stock
 * and moves the file away. The static refresh flag reports changed prices to other code, and
 * infoProgramInte keeps a second warning dialog from infoMalo from opening while one is shown.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

namespace MiniMag
{
    class INTE
    {
        /// <summary>
        /// These prefixes are used both in the search pattern and to find where the bare file name
        /// starts inside the full path, so every name-splitting step depends on them.
        /// </summary>
        public static string prefixMM = "MM";
        public static string prefixZW = "MZ";

        /// <summary>
        /// Set when makeDok overwrites a product price, so the interface can reload; nothing in
        /// this class resets it.
        /// </summary>
        public static bool refresh = false;
        /// <summary>
        /// True while the message box from infoMalo is open; SprawdzProgamInte checks it so that
        /// only one warning is shown at a time.
        /// </summary>
        public static bool infoProgramInte = false;

        /// <summary>
        /// Poszukuje nowych wymian pomiedzy magazynami w folderze pathINTE i wykonuje je
        /// </summary>
        public static void findNewDok()
        {
            // Receipts are processed before returns, so for the same product an incoming quantity
            // reaches stock before a return in the same scan subtracts from it.
            findMM();
            findZW();
        }
        //-----------------------------------------------------------------
        public static void findMM()
        {
            if (!Directory.Exists(MainForm.m_pathINTE))
                return;
            // The pattern MM_*.txt matches MM_7_15_A.txt but not ERR_MM_7_15_A.txt, and GetFiles
            // looks only at the top folder, so rejected and archived files are not picked up
            // again.
            string[] files = Directory.GetFiles(MainForm.m_pathINTE, prefixMM + "_*.txt");

            if (files.Length > 0)
            {
                for (int l = 0; l < files.Length; l++)
                {
                    // Files whose warehouse number is unknown or excluded stay in the folder and
                    // are checked again on the next scan.
                    if (IsMagExists(files[l], "pz"))
                        makeDok(files[l], "pz");
                }
            }
        }
        //-----------------------------------------------------------------
        public static void findZW()
        {
            if (!Directory.Exists(MainForm.m_pathINTE))
                return;
            // Same flow as findMM, for return files; the table name zwrot makes the helpers look
            // for the MZ prefix instead of MM.
            string[] files = Directory.GetFiles(MainForm.m_pathINTE, prefixZW + "_*.txt");

            if (files.Length > 0)
            {
                for (int l = 0; l < files.Length; l++)
                {
                    if (IsMagExists(files[l], "zwrot"))
                        makeDok(files[l], "zwrot");
                }
            }
        }
        //-----------------------------------------------------------------
        private static bool IsMagExists(string fileName, string tableName)
        {
            // The text is cut from the first occurrence of the prefix in the full path and split
            // on '_' and '.'. For example, MM_7_15_A.txt gives MM, 7, 15, A, txt, and the exchange
            // warehouse number is 7.
            int index = fileName.IndexOf(prefixMM);
            if (tableName == "zwrot")
                index = fileName.IndexOf(prefixZW);
            string txt = fileName.Substring(index, fileName.Length - index);
            string[] buf = txt.Split(new char[2] { '_', '.' });
            // A file name whose second part is not a number is skipped.
            int idMag_INTE;
            if (!int.TryParse(buf[1], out idMag_INTE))
                return false;
            // The file is accepted only if at least one local warehouse row is mapped to this
            // exchange number; a null or empty table rejects it.
            MagazynObsluga m = new MagazynObsluga();
            //Czy mamy w bazie taki magazyn Inte
            if (m.idMagazynuFromInte(idMag_INTE) != null &&
                m.idMagazynuFromInte(idMag_INTE).Rows.Count > 0)
            {
                // m_stopInte controls the import: "nie" blocks every file, an empty string lets
                // every mapped warehouse through, and any other value is a comma-separated list of
                // excluded numbers.
                if (MainForm.MForm.m_stopInte == "nie")
                    return false;
                else if (MainForm.MForm.m_stopInte == "")
                {
                    return true;
                }
                else
                {
                    // Entries are trimmed before comparison, so with m_stopInte set to "3, 7" a
                    // file for warehouse 7 is rejected and a file for warehouse 5 is accepted.
                    string[] terminWyl = MainForm.MForm.m_stopInte.Split(new char[] { ',' });
                    for (int i = 0; i < terminWyl.Length; i++)
                    {
                        if (idMag_INTE.ToString() == terminWyl[i].Trim())
                            return false;
                    }
                    return true;
                }                
            }
            return false;
        }
        //-----------------------------------------------------------------
        public static bool makeDok(string fileName, string tableName)
        {
            // If the file is absent, for example because an earlier pass already moved it, there
            // is nothing to do and the method returns false.
            if (File.Exists(fileName))
            {
                // checkFormat returns 0 for a valid file, 1 for a malformed one and 2 for a file
                // dated before the warehouse activity date; each code leads to a different
                // destination below.
                int err = checkFormat(fileName, tableName);
                if (err == 0)
                {
                    int indexOfChar = fileName.IndexOf(prefixMM);
                    if (tableName == "zwrot")
                        indexOfChar = fileName.IndexOf(prefixZW);
                    
                    string txt = fileName.Substring(indexOfChar, fileName.Length - indexOfChar);
                    string[] wyrazy = txt.Split(new char[2] { '_', '.' });

                    // IsMagExists has already parsed this part with TryParse, so the conversion
                    // succeeds for files that reach this point through findMM or findZW.
                    int idMag_INTE = Convert.ToInt32(wyrazy[1]);

                    MagazynObsluga m = new MagazynObsluga();
                    //idMag - id magazynu,pidMag -pid bazy magazynu
                    DataTable dt = m.idMagazynuFromInte(idMag_INTE);
                    // One exchange number can map to several local warehouses. Each mapped row
                    // gets its own unknown-product prompt, document and stock change from the same
                    // file.
                    foreach (DataRow dr in dt.Rows)
                    {
                            /*****Dodawanie_Nowych_Towarów*****/
                            DodawanieNowychTowarow(fileName, Convert.ToInt32(dr["id"]));
                            /*****Dodawanie_Nowych_Towarów*****/
                            string fktr = prefixMM;

                            if (tableName == "zwrot") 
                                fktr = prefixZW;

                            // Builds the related-document text from the name parts between the
                            // warehouse number and the extension: MM_7_15_A.txt gives MM/15/A,
                            // which is stored in dok_powiazany.
                            for (int i = 2; i < wyrazy.Length - 1; i++)
                            {
                                fktr += "/";
                                fktr += wyrazy[i];
                            }

                            // A row whose id is -1 ends the import of this file with false before
                            // its document is written and before the file is moved, so the file
                            // stays for the next scan.
                            if (Convert.ToInt32(dr["id"]) == -1)
                                return false;

                            int id_dok = -1;
                            //nr faktury
                            string nr_faktury = "P/0/0";
                            
                            if (tableName == "zwrot") 
                                nr_faktury = "Z/0/0";

                            // The number always starts as the placeholder, so this block always
                            // runs. m_faktura_typ 1 and 3 number by year, 2 numbers by month, and
                            // any other value keeps P/0/0 or Z/0/0.
                            if (nr_faktury == "P/0/0" || nr_faktury == "Z/0/0")
                            {
                                string sign = "P";
                                if (tableName == "zwrot") sign = "Z";
                                //Generator numerów PZ
                                NowePrzychodzace np = new NowePrzychodzace();
                                switch (MainForm.MForm.m_faktura_typ)
                                {
                                    case 1:
                                        nr_faktury = np.GenerateFakturNoByYear(DateTime.Now, sign, tableName);
                                        break;
                                    case 2:
                                        nr_faktury = np.GenerateFakturNoByMonth(DateTime.Now, sign, tableName);
                                        break;
                                    case 3:
                                        nr_faktury = np.GenerateFakturNoByYear(DateTime.Now, sign, tableName);
                                        break;
                                }
                            }

                            // The receipt header gets empty contractor fields and pid_kontrahenta
                            // -1, with the date as yyyy-MM-dd. Single quotes in the
                            // related-document text are doubled so it stays a valid SQL literal.
                            string insQuery =
                                "insert into pz(nr_dok, data_utw, pid_mag, k_nazwa, k_adres, k_miasto, k_kod, k_nip, pid_kontrahenta, dok_powiazany, inte) " +
                                "values ('" + nr_faktury + "', '" +
                                DateTime.Now.ToString("yyyy-MM-dd") + "', " +
                                dr["id"].ToString() + ", '', '', '', '', '', -1, '" + fktr.Replace("'", "''") + "', 1 )";

                            // Return headers have no contractor columns: only the number, date,
                            // warehouse, related document and the inte value.
                            if (tableName == "zwrot")
                                insQuery =
                                    "insert into zwrot(nr_dok, data_utw, pid_mag, dok_powiazany, inte) " +
                                    "values ('" + nr_faktury + "', '" +
                                    DateTime.Now.ToString("yyyy-MM-dd") + "', " +
                                    dr["id"].ToString() + ", '" + fktr.Replace("'", "''") + "', 1 )";

                            GridSuport dDB = new GridSuport();
                            dDB.SqlDB.LinkToDB(insQuery);
                            // Reads the identity of the header just inserted; if nothing comes
                            // back, id_dok stays -1 and no lines are written for this warehouse.
                            dDB.SqlDB.LinkToDB("select @@identity from " + tableName, ref id_dok);
                            if (id_dok > -1)
                            {
                                // The file is read again with the default encoding. Its first line
                                // is the header, which checkFormat required to hold two
                                // tab-separated fields with a date in the second.
                                StreamReader sr = new StreamReader(fileName);
                                string l;
                                //opisowa in pierwsza
                                l = sr.ReadLine();
                                while (!sr.EndOfStream)
                                {
                                    l = sr.ReadLine();
                                    // Columns used on each line: 1 is the PLU, 3 the quantity and
                                    // 5 the price. checkFormat has already required 12 fields,
                                    // with these three parsing as numbers.
                                    string[] buf = l.Split(new char[1] { '\t' });
                                    //sprawdzamy czy mamy ten towar pid towaru
                                    int pid = -1;
                                    // Looks up the product with this PLU among the products joined
                                    // to the warehouse; lines whose PLU is still unknown (pid
                                    // below 1) are skipped without any message.
                                    dDB.SqlDB.LinkToDB("SELECT produkty.pid FROM produkty INNER JOIN magazyn ON produkty.pid_bazy = magazyn.pid_bazy WHERE (magazyn.id = " + dr["id"].ToString() + ") AND (produkty.plu = " + Convert.ToInt32(buf[1]) + ")", ref pid);
                                    if (pid < 1)
                                        continue;

                                    // The dot is replaced by a comma and the text is parsed under
                                    // the current culture, then written back in invariant form for
                                    // SQL. Under a culture with a comma decimal separator, 2.5
                                    // becomes 2,5, then 2.5m, then the text 2.5.
                                    string ilosc = Convert.ToDecimal(buf[3].Replace('.', ',')).ToString(System.Globalization.CultureInfo.InvariantCulture);

                                    if (tableName == "pz")
                                    {
                                        string csena = "0";
                                        dDB.SqlDB.LinkToDB("SELECT cena FROM produkty WHERE (pid = " + pid + ")", out csena);
                                        // Only receipts compare prices. When the file price
                                        // differs from produkty.cena, the change is recorded
                                        // through AddRowToPrzeceny and the price is overwritten.
                                        // WriteToLogEcr is then called with "M", operacja is set
                                        // to 'M' where it was null, and refresh is raised.
                                        if (Convert.ToDouble(buf[5].Replace('.', ',')) != Convert.ToDouble(csena.Replace('.', ',')))
                                        {
                                            decimal cena = Convert.ToDecimal(buf[5].Replace('.', ','));
                                            SqlDB t = new SqlDB(dDB);
                                            t.AddRowToPrzeceny(pid, cena, false, false);
                                            dDB.SqlDB.LinkToDB("update produkty set cena =" + cena.ToString(System.Globalization.CultureInfo.InvariantCulture) + " WHERE (pid = " + pid + ")");
                                            ArticleMgr ar = new ArticleMgr(dDB);
                                            ar.WriteToLogEcr("M", pid, Convert.ToInt32(buf[1]), null);
                                            dDB.SqlDB.LinkToDB("update produkty set operacja='M' where operacja is null and pid=" + pid);
                                            refresh = true;
                                        }
                                        // The quantity text is already in invariant form, so it
                                        // goes straight into the insert; the warehouse stock is
                                        // then increased by it.
                                        insQuery = "insert into produkty_pz(pid_pz, pid_towaru, ilosc) values (" +
                                            id_dok + ", " + pid + ", " + ilosc + ")";
                                        dDB.SqlDB.LinkToDB(insQuery);
                                        m.DodajDoStanu(Convert.ToInt32(dr["id"]), pid, ilosc);
                                    }
                                    else
                                    {
                                        // Return lines are stored the same way, but no price is
                                        // compared and the quantity is subtracted from stock.
                                        insQuery = "insert into produkty_zwrot(pid_zwrot, pid_towaru, ilosc) values (" +
                                            id_dok + ", " + pid + ", " + ilosc + ")";
                                        dDB.SqlDB.LinkToDB(insQuery);
                                        m.OdejOdStanu(Convert.ToInt32(dr["id"]), pid, ilosc);
                                    }

                                }
                                sr.Close();
                            }
                        }
                        // The archive path is built from the folder part before the prefix:
                        // dir\MM_7_15_A.txt moves to dir\WczytaneMM\7\MM_7_15_A.txt, one subfolder
                        // per exchange number.
                        string newFileNameDir = "WczytaneMM\\" + wyrazy[1] + "\\";
                        
                        if (tableName == "zwrot")
                            newFileNameDir = "WczytaneZW\\" + wyrazy[1] + "\\";
                        
                        string newfileName = fileName.Substring(0, indexOfChar) + newFileNameDir +
                            fileName.Substring(indexOfChar, fileName.Length - indexOfChar);

                    //Tworzymy przenoszony folder
                    if (tableName == "zwrot")
                    {
                        // Both archive levels are created on demand before the move, because
                        // File.Move does not create missing directories.
                        if (!Directory.Exists(fileName.Substring(0, indexOfChar) + "WczytaneZW"))
                        {
                            Directory.CreateDirectory(fileName.Substring(0, indexOfChar) + "WczytaneZW");
                        }
                        if (Directory.Exists(fileName.Substring(0, indexOfChar) + "WczytaneZW"))
                        {
                            if (!Directory.Exists(fileName.Substring(0, indexOfChar) + "WczytaneZW\\" + wyrazy[1]))
                            {
                                Directory.CreateDirectory(fileName.Substring(0, indexOfChar) + "WczytaneZW\\" + wyrazy[1]);
                            }
                        }
                    }
                    else
                    {
                        if (!Directory.Exists(fileName.Substring(0, indexOfChar) + "WczytaneMM"))
                        {
                            Directory.CreateDirectory(fileName.Substring(0, indexOfChar) + "WczytaneMM");
                        }
                        if (Directory.Exists(fileName.Substring(0, indexOfChar) + "WczytaneMM"))
                        {
                            if (!Directory.Exists(fileName.Substring(0, indexOfChar) + "WczytaneMM\\" + wyrazy[1]))
                            {
                                Directory.CreateDirectory(fileName.Substring(0, indexOfChar) + "WczytaneMM\\" + wyrazy[1]);
                            }
                        }
                    }
                    // If the target name is taken, the IOException branch appends -1, -2 and so on
                    // before .txt until a free name is found. For example, the file becomes
                    // MM_7_15_A-2.txt when MM_7_15_A-1.txt already exists.
                    try
                        {
                            File.Move(fileName, newfileName);
                        }
                        catch (Exception ex)
                        {
                            if (ex.GetType().Name == "IOException")
                            {
                                int nrKopia = 1;
                                string newfileName2 = newfileName.Substring(0, newfileName.IndexOf(".txt")) + "-" + nrKopia + ".txt";
                                while (File.Exists(newfileName2))
                                {
                                    nrKopia++;
                                    newfileName2 = newfileName.Substring(0, newfileName.IndexOf(".txt")) + "-" + nrKopia + ".txt";
                                }
                                File.Move(fileName, newfileName2);
                            }
                            else
                                File.Move(fileName, newfileName);
                        }
                }
                else
                {
                    // Malformed files are renamed in place with an ERR_ prefix, which takes them
                    // out of the MM_ and MZ_ search patterns. A failed rename is ignored, and the
                    // file is then tried again on the next scan.
                    if (err == 1)
                    {
                        int indexOfChar = fileName.Length - 4;
                        if (tableName == "pz") 
                            indexOfChar = fileName.IndexOf(prefixMM);
                        else
                            indexOfChar = fileName.IndexOf(prefixZW);

                        string newfileName = fileName.Substring(0, indexOfChar) + "ERR_" +
                            fileName.Substring(indexOfChar, fileName.Length - indexOfChar);
                        try
                        {
                            File.Move(fileName, newfileName);                            
                        }
                        catch { }

                        return false;
                    }
                    else if (err == 2)
                    {
                        // Files dated before the activity date go into a PrzedTerminem folder
                        // beside them, which keeps them out of later scans; a failed move is
                        // ignored.
                        int indexOfChar = fileName.Length - 4;
                        if (tableName == "pz")
                            indexOfChar = fileName.IndexOf(prefixMM);
                        else
                            indexOfChar = fileName.IndexOf(prefixZW);

                        //Sprawdz czy folder PrzedTerminem istnieje
                        if (!Directory.Exists(fileName.Substring(0, indexOfChar) + "PrzedTerminem"))
                        {
                            Directory.CreateDirectory(fileName.Substring(0, indexOfChar) + "PrzedTerminem");
                        }

                        string newfileName = fileName.Substring(0, indexOfChar) + "PrzedTerminem\\" +
                            fileName.Substring(indexOfChar, fileName.Length - indexOfChar);
                        try
                        {
                            File.Move(fileName, newfileName);
                        }
                        catch { }
                    }
                    return false;
                }
                
            }
            return false;
        }
        //-----------------------------------------------------------------
        public static int checkFormat(string fileName, string tableName)
        {
            // Validates the whole file before anything is written: 0 means valid, 1 means
            // malformed or an unreadable date, and 2 means the file date is earlier than
            // data_aktywnosci read from magazyn. The reader is closed before each return.
            StreamReader sr = new StreamReader(fileName);
            if (sr == null)
            {
                sr.Close();
                return 1;
            }

            string l;
            string[] buf;

            l = sr.ReadLine();
            if (l == null)
            {
                sr.Close();
                return 1;
            }
            buf = l.Split(new char[1] { '\t' });
            // The header line must have exactly two tab-separated fields; the second is the
            // document date.
            if (buf.Length != 2)
            {
                sr.Close();
                return 1;
            }

            //sprawdzenie daty PZ
            try
            {
                DB db = new DB();
                DateTime pzData = Convert.ToDateTime(db.GetValueSQL("select data_aktywnosci from magazyn"));
                // The header date is parsed with the ru-RU date format. Any failure to read the
                // activity date or to parse this date counts as malformed (1), not as early.
                DateTime dataNaPliku = Convert.ToDateTime(buf[1], System.Globalization.CultureInfo.GetCultureInfo("ru-RU").DateTimeFormat);
                // Equal dates pass; only a file strictly older than the activity date returns 2.
                if (pzData > dataNaPliku)
                {
                    sr.Close();
                    return 2;
                }
            }
            catch
            {
                sr.Close();
                return 1;
            }

            while (!sr.EndOfStream)
            {
                l = sr.ReadLine();
                buf = l.Split(new char[1] { '\t' });
                // Each data line needs exactly 12 tab-separated fields. A blank line has one field
                // and rejects the whole file, while a file with only a header passes.
                if (buf.Length != 12)
                {
                    sr.Close();
                    return 1;
                }
                try
                {
                    // Only columns 0, 1, 3 and 5 are checked; the others, including the name in
                    // column 6 used for new products, are not validated.
                    Convert.ToInt32(buf[0]); //kod kreskowy
                }
                catch
                {
                    sr.Close();
                    return 1;
                }
                try
                {
                    Convert.ToInt32(buf[1]); //plu
                }
                catch
                {
                    sr.Close();
                    return 1;
                }
               
                try
                {
                    // Quantity and price are checked with the same dot-to-comma replacement that
                    // makeDok uses, so a value that passes here converts the same way there.
                    Convert.ToDecimal(buf[3].Replace('.', ',')); //ilosc
                }
                catch
                {
                    sr.Close();
                    return 1;
                }
                try
                {
                    Convert.ToDouble(buf[5].Replace('.', ',')); //cena
                }
                catch
                {
                    sr.Close();
                    return 1;
                }
                
            }
            sr.Close();
            // A header-only file also reaches this point, so makeDok imports it as a document
            // without lines.
            return 0;
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// DodawanieNowychTowarow
        /// </summary>
        /// <param name="filename">Plik txt</param>
        /// <param name="idMag">idMag</param>
        private static void DodawanieNowychTowarow(string filename, int idMag)
        {
            //Otwieranie strumienia przez StreamReader
            StreamReader txtdata = new StreamReader(filename, Encoding.GetEncoding(852));

            // "Brak pliku"
            if (txtdata == null)
            {
                txtdata.Close();
                return;
            }
            else // Odczyt danych ze zmiennej txtdata
            {
                // Runs before the document rows are written. For each PLU with no non-deleted
                // product in the warehouse's product database, it opens the Towar dialog,
                // prefilled with column 6 as the name, the PLU and the column 5 price. This pass
                // reads the file with code page 852, unlike the later passes.
                string l;
                string[] buf;

                l = txtdata.ReadLine();
                if (l == null)
                {
                    txtdata.Close();
                    return;
                }
                buf = l.Split(new char[1] { '\t' });

                GridSuport sDB = new GridSuport();
                MagazynObsluga m = new MagazynObsluga();
                // The lookup below is limited to the product database whose id pidBazyMagazynu
                // returns for this warehouse.
                int pidMag = m.pidBazyMagazynu(idMag);

                while (!txtdata.EndOfStream)
                {
                    l = txtdata.ReadLine();
                    buf = l.Split(new char[1] { '\t' });

                    //----------------------------PRODUKT
                    //sprawdzamy czy mamy ten towar pid towaru
                    int plu = -1;
                    try
                    {
                        // When the call comes from makeDok, checkFormat has already required an
                        // integer here; a PLU of 0 or below is not looked up.
                        plu = Convert.ToInt32(buf[1]);
                    }
                    catch
                    {
                        txtdata.Close();
                    }

                    if (plu > 0)
                        if (sDB.SqlDB.LinkToDB("SELECT produkty.nazwa FROM produkty WHERE (produkty.pid_bazy = " + pidMag +
                            ") AND (produkty.plu = " + plu + ") AND (produkty.skasowany = 0)") == null)
                        {
                            // If czyBazaMagIsnieje returns -1, the line is skipped without opening
                            // a dialog.
                            if (m.czyBazaMagIsnieje(idMag) == -1)
                                continue;
                            MagTowary t = new MagTowary(idMag, m.NazwaMagPoId(idMag));
                            t.LastPID = -1; //wyczyszczenie id towaru dla nowego przedmidu
                            TowarINTE o = new TowarINTE(buf[6], plu, buf[5].Replace('.', ','));
                            Towar towar = new Towar(sDB, Towary.Operation.New, pidMag, t, o);
                            // ShowDialog blocks the import until the user closes the form, once
                            // for each unknown PLU. A PLU repeated later in the file opens the
                            // dialog again only if the first dialog did not create the product.
                            towar.ShowDialog();
                        }
                }
                txtdata.Close();
            }
        }
        //-----------------------------------------------------------------
        private static void SprawdzProgamInte()
        {
            // Reads the first line of Log_edi_mmz.txt in the exchange folder to check that the
            // exporting program is running. A missing file, a file with no lines, an unparseable
            // time or a time more than 130 minutes old counts as stale. A stale result shows the
            // warning at most once per calendar day, tracked by the parametry row data_pr_inte.
            if (!Directory.Exists(MainForm.m_pathINTE))
                return;
            //Przeprowadzenie testu na programie firmy INTE
            if (!infoProgramInte)
            {
                bool wyswietl = false;
                bool zakoncz = false;

                string pathINTE_logfile = MainForm.m_pathINTE + "\\Log_edi_mmz.txt";
                if (!File.Exists(pathINTE_logfile))
                    zakoncz = true;
                else
                {

                    string txt = string.Empty;
                    StreamReader sr;

                    try
                    {
                        sr = new StreamReader(pathINTE_logfile);

                        if (sr == null)
                        {
                            sr.Close();
                            zakoncz = true;
                        }
                        txt = sr.ReadLine();
                        sr.Close();

                        if (txt == null)
                        {
                            zakoncz = true;
                        }
                    }
                    catch
                    {
                        // An exception while opening or reading the log ends the check without a
                        // warning.
                        return;
                    }

                    // An empty first line also ends the check without a warning, unlike a file
                    // with no lines at all, which counts as stale.
                    if (txt == string.Empty)
                        return;

                    if (txt != null)
                    {
                        string[] array = new string[2] { "Data :", "czas :" };
                        // The line is split at the markers "Data :" and "czas :" with empty pieces
                        // dropped. Pieces 1 and 2 are joined as date and time, so piece 0 is the
                        // text before "Data :".
                        string[] buf = txt.Split(array, StringSplitOptions.RemoveEmptyEntries);

                        try
                        {
                            DateTime now = DateTime.Now;
                            //buf[1] oraz buf[2]
                            DateTime dataPlik = Convert.ToDateTime(buf[1] + " " + buf[2], System.Globalization.CultureInfo.GetCultureInfo("ru-RU").DateTimeFormat);
                            // For example, a log time 140 minutes old exceeds 130 and marks the
                            // check as stale, while one 100 minutes old does not.
                            if ((now - dataPlik).TotalMinutes > 130.0)
                                zakoncz = true;
                            else
                                zakoncz = false;
                        }
                        catch
                        {
                            zakoncz = true;
                        }
                    }
                }
                if (zakoncz)
                {
                    DB db = new DB();
                    // data_pr_inte holds when the warning was last shown. A stored date equal to
                    // today suppresses the warning, and a missing or unparseable value shows it.
                    object data_pr = db.GetValueSQL("select wartosc from parametry where nazwa='data_pr_inte'");
                    if (data_pr != null)
                    {
                        try
                        {
                            //Ta sama data
                            DateTime now = Convert.ToDateTime(data_pr);
                            if (now.Date == DateTime.Today)
                                wyswietl = false;
                            else
                                wyswietl = true;
                        }
                        catch
                        {
                            wyswietl = true;
                        }
                    }
                    else
                    {
                        wyswietl = true;
                    }
                }
                if (wyswietl)
                {
                    // The dialog runs on its own thread, so the caller is not held up while the
                    // message box waits for the user.
                    Thread th = new Thread(new ThreadStart(infoMalo));
                    th.Start();
                }
            }
        }
        //-----------------------------------------------------------------
        public static void infoMalo()
        {
            infoProgramInte = true;
            // A 1x1 topmost form is created as the owner of the message box so the box comes to
            // the front; its position is taken from the virtual screen bounds plus 10.
            Form f0 = new Form();
            f0.Size = new Size(1, 1);
            f0.StartPosition = FormStartPosition.Manual;
            Rectangle screenSize = SystemInformation.VirtualScreen;
            f0.Location = new Point(screenSize.Bottom + 10, screenSize.Right + 10);
            f0.Show();
            f0.Focus();
            f0.BringToFront();
            f0.TopMost = true;
            GridSuport sDB = new GridSuport();
            // The display time is stored before the box is shown, so another check on the same day
            // finds today's date and stays quiet even while this box is open. The value is
            // DateTime.Now as text in the current culture, which SprawdzProgamInte parses back
            // with Convert.ToDateTime.
            DataRow data = sDB.SqlDB.LinkToDBToDR("select * from parametry where nazwa='data_pr_inte'");
            if (data != null)
            {
                sDB.SqlDB.LinkToDB("update parametry set wartosc = '" + DateTime.Now + "' where nazwa='data_pr_inte'");
            }
            else
            {
                sDB.SqlDB.LinkToDB("insert into parametry(nazwa, wartosc) values ('data_pr_inte', '" + DateTime.Now + "')");
            }
            MessageBox.Show(f0, "Sprawdź czy program firmy INTE do eksportu MM i MZ działa poprawnie.", "miniMAG", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // Cleared only after the user dismisses the box, which lets a later check open a new
            // warning.
            infoProgramInte = false;
            f0.Dispose();
        }

    }
    //---------------------------------------------------------------------
}
