/*
 * Connects the app to a handheld barcode collector through files in a per-collector folder under
 * the common application data directory. The constructor picks the collector by which folder
 * exists and stores it in kolektor and tmpPath, which every other method depends on. SendToTXT
 * writes stock to produkty.txt through OpenStream, SendRow and CloseStream, and WyslijDooKolektor
 * then pushes that file to the device. PobierzZeKolektor reads scanned codes from kody.txt into a
 * table. ZrobDokument opens a document form filled with those rows and, once the form is saved,
 * removes the source so it is not imported twice.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Data.SqlServerCe;
using System.Diagnostics;

namespace MiniMag
{
    class kolektory
    {
        /// <summary>
        /// Folder of the detected collector; stays null when none is found, so file methods should
        /// only be used when ok is true.
        /// </summary>
        public string tmpPath;

        public enum Kolektory { Zebex, ArgoxPA20, Unknown };

        // C:\ProgramData\telnelix_soft\minimag\... pod Windows; pod Mono katalog wspólnych danych to /usr/share
        static readonly string pathZebex = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "telnelix_soft", "minimag", "ekp");
        static readonly string pathPA20 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "telnelix_soft", "minimag", "pa20");

        private Kolektory kolektor;

        private DB db = new DB();
        public bool ok;

        /// <summary>
        /// Konstruktor wykrywający kolektor
        /// </summary>
        /// <param name="message">Czy wyświetlać komunikat</param>
        public kolektory(bool message)
        {
            // The ArgoxPA20 check runs second, so if both folders exist the Argox collector and
            // its path win.
            kolektor = Kolektory.Unknown;

            // sprawdzam obecnosc kolektora Zebex
            if (Directory.Exists(pathZebex))
            {
                kolektor = Kolektory.Zebex;
                tmpPath = pathZebex;
            }

            // sprawdzam obecność kolektora ArgoxPA20
            if (Directory.Exists(pathPA20))
            {
                
                kolektor = Kolektory.ArgoxPA20;
                tmpPath = pathPA20;
            }

            if (kolektor == Kolektory.Unknown)
            {
                if (message)
                    MessageBox.Show("Brak zainstalowanego kolektora\n\nZainstaluj kolektor Zebex lub ArgoxPA20");                
            }
            else
            {
                // ok is set only here; with no collector it keeps its default of false.
                ok = true;
            }
        }

        /// <summary>
        /// Funkcja do eksportu produktów towarów do plików produkty.txt
        /// </summary>
        public void SendToTXT(int pidMagazyn)
        {            
            // Products with an empty or null ean get their plu copied in, so each exported line
            // carries a code the collector can match.
            db.SQLCmd("UPDATE produkty SET ean = plu WHERE ean IS NULL OR ean = ''");

            DataTable prod = db.GetDTFromDB(
                "SELECT produkty.ean, produkty.nazwa, magazyn_produkty.ilosc, produkty.cena " +
                " FROM magazyn_produkty INNER JOIN produkty ON magazyn_produkty.pid_towaru = produkty.pid LEFT JOIN grupy ON produkty.pid_grupy = grupy.pid " +
                " WHERE (produkty.skasowany = 'false') AND (magazyn_produkty.id_mag = "+pidMagazyn+")");
            
            // OpenStream must come before SendRow, because SendRow writes through the sw field it
            // creates.
            OpenStream();

            for (int i = 0; i < prod.Rows.Count; i++)
            {
                // Values go out as strings; SendRow converts decimal commas and picks the line
                // layout for the collector type.
                SendRow(prod.Rows[i]["ean"].ToString(), prod.Rows[i]["nazwa"].ToString(), prod.Rows[i]["ilosc"].ToString(), prod.Rows[i]["cena"].ToString());
            }

            CloseStream();

            return;
        }

        /// <summary>
        /// tymcz funkcja kasująca pliki kody.txt
        /// </summary>
        public void DeleteKody()
        {
            // Any error is swallowed; deleting makes the next PobierzZeKolektor call read from the
            // device again instead of reusing the file.
            try { File.Delete(tmpPath + "\\kody.txt"); }
            catch { }
        }

        /// <summary>
        /// tymcz funkcja sprawdzająca czy są pliki pliki kody.txt
        /// </summary>
        public bool SaKody()
        {
            return File.Exists(tmpPath + "\\kody.txt");
        }

        /// <summary>
        /// funkcja do załadowania do kolektora pliku z produktami
        /// </summary>
        public void WyslijDooKolektor()
        {
            // Zebex
            if (kolektor == Kolektory.Zebex)
            {
                // Only the Zebex branch uses this export object; it receives the folder path
                // rather than a file name.
                ciph8000.expImp ei = new ciph8000.expImp();

                GridSuport gs = new GridSuport();

                // The port number comes from the parametry row named zebexCOM; without that row
                // "1" is used, giving "/1" as the second argument.
                DataRow drc = gs.SqlDB.LinkToDBToDR("select * from parametry where nazwa='zebexCOM'");
                ei.Export(new string[] { "/e", "/" + (drc == null ? "1" : drc["wartosc"]), "/115200", tmpPath });
            }

            // ArgoxPA20
            if (kolektor == Kolektory.ArgoxPA20)
            {
                try
                {
                    // The launched program gets produkty.txt followed by ",0,1" as one argument
                    // string; Start does not wait for it to finish.
                    Process.Start(tmpPath + "\\dlookup.exe", tmpPath + "\\produkty.txt,0,1");
                }
                catch (Exception e)
                {
                    MessageBox.Show("Błąd wysyłania na kolektor Argox-PA20: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Funkcja do wyciągania z kolektora pliku z kodami kreskowymi
        /// </summary>
        /// <returns>Zwraca datatable z zeskanowanymi produktami</returns>
        public DataTable PobierzZeKolektor()
        {
            // skanuję kolektorem
            if (!SaKody())
            {
                // An existing kody.txt is reused as is; the reader program runs only when the file
                // is missing.
                try
                {
                    // In _DEV_ mode the reader is skipped, so kody.txt must already exist or the
                    // StreamReader below throws out of this method.
                    if(!MainForm.MForm._DEV_)
                    {
                        Process p = new Process();
                        p.StartInfo.FileName = tmpPath + "\\232_read.exe";
                        p.StartInfo.Arguments = tmpPath + "\\kody.txt";
                        p.Start();
                        // Waiting for exit ensures kody.txt is fully written before it is opened.
                        p.WaitForExit();
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Błąd wysyłania na kolektor Argox-PA20: " + e.Message);
                    // Null, not an empty table, tells the caller that reading failed.
                    return null;
                }
            }

            DataTable ret = new DataTable();
            ret.Columns.Add("ean", typeof(string));
            ret.Columns.Add("ilosc", typeof(decimal));

            // wczytuję z pliku
            using (StreamReader sr = new StreamReader(tmpPath + "\\kody.txt"))
            {
                while (true)
                {
                    string linia = sr.ReadLine();

                    if (linia == null) break;

                    try
                    {
                        // Each line is expected as "ean,quantity"; the dot becomes a comma before
                        // the culture-dependent conversion, so "5901234,2.5" loads ean 5901234
                        // with quantity 2.5 under a comma-decimal culture. Lines without a comma
                        // or with a bad number are skipped.
                        ret.LoadDataRow(new object[2] { linia.Split(',')[0], Convert.ToDecimal(linia.Split(',')[1].Replace('.', ',')) }, true);
                    }
                    catch
                    {
                    }
                }

                sr.Close();
            }

            return ret;
        }

        /// <summary>
        /// Funkcja do wypełniania comboboxa magazynami
        /// </summary>
        /// <param name="cb">Combobox</param>
        public void WypelnijMagazyny(ComboBox cb)
        {
            // Binding sets DataSource before the members; SelectedValue then returns the id of the
            // chosen magazyn.
            cb.DataSource = db.GetDTFromDB("SELECT nazwa,id FROM magazyn");
            cb.DisplayMember = "nazwa";
            cb.ValueMember = "id";
        }

        /// <summary>
        /// Funkcja zwracająca używany aktulanie przez aplikację kolektor
        /// </summary>
        /// <returns>Kolektor</returns>
        public Kolektory JakiKolektor()
        {
            return kolektor; 
        }

        /// <summary>
        /// Funkcja tworzenia dokumentu wedle typu i załadowanych produktów
        /// </summary>
        /// <param name="typ">Rodzaj dokumentu</param>
        public void ZrobDokument(int typ, DataTable dt)
        {
            // Without a device object or grid, the rows of dt are used and kody.txt is deleted
            // after a save.
            ZrobDokument(typ, null, null, dt);
        }

        /// <summary>
        /// Funkcja tworzenia dokumentu wedle typu i załadowanych produktów
        /// </summary>
        /// <param name="typ">Rodzaj dokumentu</param>
        public void ZrobDokument(int typ, ciph8000.expImp ei, DataGridView dg, DataTable dt)
        {
            // Any exception in this block, not only the one for typ 0, ends with the same "choose
            // document type" message.
            try
            {
                if (typ == 0)
                    throw new Exception();

                // The document is always assigned to the first row returned from magazyn; an empty
                // table throws here and lands in the catch.
                DataRow dr = db.GetDTFromDB("SELECT TOP(1) * FROM magazyn").Rows[0];
                int id_mag = (int)dr["id"];
                string nazwa_mag = dr["nazwa"].ToString();
                string nazwa_dok = "";
                // wiersz tabeli dokumentów, do której podpięta jest lista: usunięty z tabeli znika z listy
                // (pod Mono usunięcie wiersza siatki zostawia tabelę i lista pokazuje jej pierwsze wiersze)
                DataRowView wiersz = null;

                // nazwa_dok and wiersz are set only when a grid is passed, and the ei branches
                // below rely on both.
                if (dg != null)
                {
                    // dokument z MinimagaD
                    wiersz = (DataRowView)dg.CurrentRow.DataBoundItem;
                    nazwa_dok = dg.CurrentRow.Cells["nazwa"].Value.ToString();
                }

                // pz, w, rw, zw
                if (typ == 1 || typ == 2 || typ == 3 || typ == 4)
                {
                    int wm = 0;
                    // Maps the document type to the form mode: 1 gives 2, 2 gives 4, 3 gives 3, 4
                    // gives 1.
                    switch (typ)
                    {
                        case 1:
                            wm = 2;
                            break;
                        case 2:
                            wm = 4;
                            break;
                        case 3:
                            wm = 3;
                            break;
                        case 4:
                            wm = 1;
                            break;
                    }
                    NowePrzychodzace p = new NowePrzychodzace(wm);
                    p.id_mag = id_mag;
                    p.mag_textBox.Text = nazwa_mag;

                    if (ei != null)
                    {
                        // Quotes in the name are doubled so the DataTable filter expression stays
                        // valid, e.g. O'Neil becomes 'O''Neil'.
                        p.FillItems(ei.pozycje.Select("nazwa = '" + nazwa_dok.Replace("'", "''") + "'"));
                    }
                    else
                    {
                        p.FillItems(dt.Select());
                    }
                    // The dialog is modal, so saved is read only after the user closes the form.
                    p.ShowDialog();

                    if (p.saved)
                    {
                        if (ei != null)
                        {
                            ei.DeleteDoc(nazwa_dok);
                            // Deleting the bound row removes the saved document from the grid
                            // list.
                            wiersz.Delete();
                        }
                        else
                            DeleteKody();
                    }
                }


                // inwentaryzacja
                if (typ == 5)
                {
                    SpisZnatury p = new SpisZnatury();
                    p.idMag =  id_mag;
                    p.textMagazyn.Text = nazwa_mag;

                    if (ei != null)
                    {
                        p.FillPoz(null, ei.pozycje.Select("nazwa = '" + nazwa_dok.Replace("'", "''") + "'"));
                    }
                    else
                    {
                        p.FillPoz(null, dt.Select());
                    }
                    p.ShowDialog();

                    if (p.saved)
                    {
                        if (ei != null)
                        {
                            ei.DeleteDoc(nazwa_dok);
                            wiersz.Delete();
                        }
                        else
                            DeleteKody();
                    }
                }

                // sprzedaż
                if (typ == 6)
                {
                    FakturaVAT p = new FakturaVAT(0);
                    // Unlike the other forms, this one is shown non-modally and filled after it
                    // appears.
                    p.Show();

                    if (ei != null)
                    {
                        p.FillFV(null, ei.pozycje.Select("nazwa = '" + nazwa_dok.Replace("'", "''") + "'"));
                    }
                    else
                    {
                        p.FillFV(null, dt.Select());
                    }
                    while (!p.end) Application.DoEvents();

                    if (p.saved)
                    {
                        if (ei != null)
                        {
                            ei.DeleteDoc(nazwa_dok);
                            wiersz.Delete();
                        }
                        else
                            DeleteKody();
                    }
                }

            }
            catch
            {
                MessageBox.Show("Wybierz typ dokumentu");
            }
        }

        /// <summary>
        /// dodanie pojedynczego produktu do pliku produkty.txt
        /// </summary>
        /// <param name="ean"></param>
        /// <param name="nazwa"></param>
        /// <param name="ilosc"></param>
        /// <param name="cena"></param>
        public void SendRow(string ean, string nazwa, string ilosc, string cena)
        {
            if (kolektor == Kolektory.Zebex)
                sw.WriteLine(ean + "\t" + nazwa + "\t" + ilosc.Replace(',', '.') + "\t" + cena.Replace(',', '.'));

            if (kolektor == Kolektory.ArgoxPA20)
            {
                // Names are cut to 40 characters for the Argox file, e.g. a 52-character name
                // keeps its first 40.
                if (nazwa.Length > 40) nazwa = nazwa.Substring(0, 40);
                // Argox line layout: name, ean, quantity, a literal 0, price, separated by commas,
                // with commas in numbers turned into dots.
                sw.WriteLine(nazwa + "," + ean + "," + ilosc.Replace(',', '.') + ",0," + cena.Replace(',', '.'));
            }
        }

        private StreamWriter sw;
        public void OpenStream()
        {
            // The file is overwritten each time and encoded as Windows-1250, so Polish letters are
            // written as single bytes.
            sw = new StreamWriter(tmpPath + "\\produkty.txt", false, Encoding.GetEncoding("Windows-1250"));
        }
        public void CloseStream()
        {
            // Closing flushes the buffered lines; without it produkty.txt may be incomplete when
            // sent to the device.
            sw.Close();
        }
    }
}
