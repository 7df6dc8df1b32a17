using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Obsługa sterowników kas fiskalnych: plik konfig.txt (połączenie, PolaczeniaKas), in.txt (numer kasy
    /// i rekordy wysyłane), uruchomienie programu sterownika z nazwą sterownika i trybem, odczyt out.txt.
    /// Kod wyjścia programu to numer błędu, pierwszy wiersz jego wyjścia to opis błędu, drugi kod błędu K10.
    /// </summary>
    public class Ecr
    {
        const string BrakSterownika = "Brak programu sterownika kasy";
        const int NrBleduBrakSterownika = 1;

        GridSuport FTD;

        /// <summary>
        /// Kod błędu kasy K10 z ostatniego wywołania (414 - wymagany raport dobowy)
        /// </summary>
        public int errK10;

        public Ecr(GridSuport FTD)
        {
            this.FTD = FTD;
        }

        public Ecr()
            : this(new GridSuport())
        {
        }

        /// <summary>
        /// Ścieżka programu sterownika: parametr "sterownik", domyślnie ECREcr.exe obok programu
        /// </summary>
        public string ProgramSterownika()
        {
            object o = FTD.DB.GetValueSQL("select wartosc from parametry where nazwa='sterownik'");
            if (o != null && o.ToString().Trim() != "") return o.ToString().Trim();
            return Path.Combine(Application.StartupPath, "ECREcr.exe");
        }

        /// <summary>
        /// Wywołanie sterownika dla kasy zapisanej w bazie (pidKasy)
        /// </summary>
        public DataTable RunDriver(DataTable DT, string Driver, char Mode, int PIDKasy, out string errText, out int errNo, bool showMsg)
        {
            return RunDriver(DT, Driver, Mode, PIDKasy, out errText, out errNo, 0, 0, 0, showMsg, "");
        }

        /// <summary>
        /// Wywołanie sterownika; pidKasy 0 - połączenie z podanego portu, prędkości i numeru kasy
        /// </summary>
        public DataTable RunDriver(DataTable DT, string Driver, char Mode, int PIDKasy, out string errText, out int errNo, int NrCom, int Boud, int NrKasy, bool showMsg)
        {
            return RunDriver(DT, Driver, Mode, PIDKasy, out errText, out errNo, NrCom, Boud, NrKasy, showMsg, "");
        }

        /// <summary>
        /// Tryby: 'O' odczyt, 'Z' zapis, 'I' zapis całej bazy, 'W' aktualizacja. Odczyt bez rekordów daje null.
        /// pidKasy różny od 0 bierze połączenie z bazy (zdefiniowane z polaczenia_kas, wykryte z kasy),
        /// 0 - z podanego portu, prędkości i numeru; model "... sigma" wybiera protokół STX.
        /// </summary>
        public DataTable RunDriver(DataTable DT, string Driver, char Mode, int PIDKasy, out string errText, out int errNo, int NrCom, int Boud, int NrKasy, bool showMsg, string Model)
        {
            errText = "";
            errNo = 0;
            errK10 = 0;
            PolaczeniaKas PK = new PolaczeniaKas();
            DataTable Kasy = PIDKasy != 0 ? Faktura.Tabela("select * from kasy where pid=@p0", PIDKasy) : null;
            DataRow Kasa = Kasy != null && Kasy.Rows.Count > 0 ? Kasy.Rows[0] : null;
            if (Kasa != null)
            {
                NrKasy = Convert.ToInt32(Kasa["nr_kasy"]);
                NrCom = Kasa["nr_com"] == DBNull.Value ? 0 : Convert.ToInt32(Kasa["nr_com"]);
                Boud = Kasa["boud"] == DBNull.Value ? 0 : Convert.ToInt32(Kasa["boud"]);
                if (Model == "") Model = Kasa["model"].ToString();
            }
            string Sprzedaz = null;
            try
            {
                // rekordy wysyłane do kasy; przy odczycie (np. lista PLU), gdy tabela niesie pola sterownika
                if (DT != null && DT.Rows.Count > 0 && (Mode != 'O' || DT.Columns.Contains(FTD.ES.GetDef(Driver, 0).Name)))
                    FillInFile(DT, Driver, "in.txt", NrKasy, Mode);
                else
                    File.WriteAllText("in.txt", "#" + NrKasy + "\r\n", Encoding.GetEncoding(852));

                if (PIDKasy != 0 && PK.zdefiniowanePolaczenie(PIDKasy))
                {
                    if (Kasa != null) PK.makeKonfigTxt(PIDKasy);
                    else PK.makeKonfigTxtSprawdzenie(PIDKasy, Driver, Model);
                }
                else
                    PK.makeKonfigTxt(NrKasy, NrCom, Boud, 0, 1, 0, 'T', "", "", 0, "", 0, 0, 0, Model);
                File.Delete("out.txt");

                ProcessStartInfo PSI = new ProcessStartInfo(ProgramSterownika(), Driver + " " + Mode + " \"" + Path.Combine(Application.StartupPath, "konfig.txt") + "\"");
                PSI.UseShellExecute = false;
                PSI.CreateNoWindow = true;
                PSI.RedirectStandardOutput = true;
                PSI.WorkingDirectory = Directory.GetCurrentDirectory();
                using (Process P = Process.Start(PSI))
                {
                    string[] Opis = P.StandardOutput.ReadToEnd().Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    P.WaitForExit();
                    errNo = P.ExitCode;
                    if (Opis.Length > 0) errText = Opis[0].Trim();
                    if (Opis.Length > 1) int.TryParse(Opis[1].Trim(), out errK10);
                }
                if (errNo != 0)
                {
                    write2Log(Driver + ": " + errNo + " - " + errText, PIDKasy);
                    return null;
                }
                if (Mode != 'O' || !File.Exists("out.txt")) return null;

                string Plik = "out.txt";
                // sprzedaż dopisywana do pliku sprzedaży kasy, który zostaje do udanego zapisu w bazie
                if (Driver.StartsWith("opspr") || Driver == "ospopmax")
                {
                    Plik = Sprzedaz = new HandleEcr().MakeSalesFileName(Driver, PIDKasy, ' ');
                    new Tools().AppendFile("out.txt", Plik);
                }
                DataTable Wynik = FillOutFile(Driver, Plik, NrKasy, 0);
                if (Wynik == null || Wynik.Rows.Count == 0) return null;
                if (Driver == "otypurz") return DoUkladuKasy(Wynik);
                if (Sprzedaz != null) UzupelnijSprzedaz(Wynik, PIDKasy);
                return Wynik;
            }
            catch (Exception ex)
            {
                if (errNo == 0)
                {
                    errNo = NrBleduBrakSterownika;
                    errText = (ex is System.ComponentModel.Win32Exception ? BrakSterownika + ": " + ProgramSterownika() : ex.Message);
                }
                write2Log(Driver + ": " + errNo + " - " + errText, PIDKasy);
                if (showMsg && ex is System.ComponentModel.Win32Exception)
                    MessageBox.Show(errText, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
        }

        /// <summary>
        /// Typ urządzenia jako wiersz w układzie tablicy kasy
        /// </summary>
        DataTable DoUkladuKasy(DataTable Wynik)
        {
            DataTable DT = FTD.ES.CreateTable("kasy");
            foreach (DataRow DR in Wynik.Rows)
            {
                DataRow NR = DT.NewRow();
                foreach (DataColumn DC in Wynik.Columns)
                    if (DT.Columns.Contains(DC.ColumnName)) NR[DC.ColumnName] = DR[DC];
                DT.Rows.Add(NR);
            }
            return DT;
        }

        /// <summary>
        /// Pozycje sprzedaży dostają kasę i towar jej bazy towarowej (po PLU)
        /// </summary>
        void UzupelnijSprzedaz(DataTable DT, int PIDKasy)
        {
            object PIDBazy = Faktura.Sql("select pid_bazy from kasy where pid=@p0", PIDKasy);
            if (!DT.Columns.Contains("pid_kasy")) DT.Columns.Add("pid_kasy", typeof(int));
            if (!DT.Columns.Contains("pid_towaru")) DT.Columns.Add("pid_towaru", typeof(int));
            foreach (DataRow DR in DT.Rows)
            {
                DR["pid_kasy"] = PIDKasy;
                object PID = Faktura.Sql("select pid from produkty where skasowany='false' and plu=@p0 and pid_bazy=@p1", DR["plu"], PIDBazy);
                DR["pid_towaru"] = PID == null ? (object)DBNull.Value : PID;
            }
        }

        /// <summary>
        /// Odczyt i kasowanie liczników sprzedaży towarów; kasa pracująca na licznikach zapisuje je jako sprzedaż
        /// </summary>
        public bool Ospopmax(int PIDKasy, bool showMsg)
        {
            string err;
            int errNr;
            DataTable DT = RunDriver(null, "ospopmax", 'O', PIDKasy, out err, out errNr, showMsg);
            HandleEcr HE = new HandleEcr();
            if (errNr > 0)
            {
                if (showMsg && errNr != 20 && errNr != 21)
                    MessageBox.Show("Błąd na kasie: " + HE.GetNameEcr(PIDKasy) + ": " + errNr + " - " + err, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            string Plik = HE.MakeSalesFileName("ospopmax", PIDKasy, ' ');
            if (DT != null && Convert.ToBoolean(Faktura.Sql("select liczniki from kasy where pid=@p0", PIDKasy)))
            {
                DT.Columns.Add("data", typeof(string));
                foreach (DataRow DR in DT.Rows) DR["data"] = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");
                if (!FTD.SqlDB.CopyTable(DT, "sprzedaz", 'A', SqlDB.ValidateKey.None, PIDKasy, null)) return false;
            }
            File.Delete(Plik);
            return true;
        }

        /// <summary>
        /// Czy kasa (I generacji) generuje zwroty z powtarzającym się numerem raportu
        /// </summary>
        public bool IfZwrot1Gen(int PIDKasy)
        {
            object Gen = Faktura.Sql("select gen from kasy where pid=@p0", PIDKasy);
            return Gen != null && Gen.ToString().Trim() == "I";
        }

        /// <summary>
        /// Wczytuje plik w formacie sterownika do tabeli o kolumnach układu sterownika (EcrStruct):
        /// każdy wiersz "$" to rekord, pola rozdzielone tabulatorem, pozostałe wiersze (#nr kasy, nagłówek)
        /// są pomijane; kodowanie 852. Plik bez rekordów daje null.
        /// </summary>
        public DataTable FillOutFile(string Driver, string FileName, int NrKasy, int PIDBazy)
        {
            DataTable DT = FTD.ES.CreateTable(Driver);
            foreach (string linia in File.ReadAllLines(FileName, Encoding.GetEncoding(852)))
            {
                if (linia.Length == 0 || linia[0] != '$') continue;
                string[] pola = linia.Substring(1).Split('\t');
                DataRow DR = DT.NewRow();
                for (int i = 0; i < pola.Length && i < DT.Columns.Count; i++)
                {
                    Type t = DT.Columns[i].DataType;
                    if (t == typeof(string)) DR[i] = pola[i];
                    else if (pola[i].Trim() == "") continue;
                    else if (t == typeof(bool)) DR[i] = pola[i].Trim() == "1" || pola[i].Trim().ToLower() == "true";
                    else if (t == typeof(decimal)) DR[i] = decimal.Parse(pola[i].Replace(',', '.'), CultureInfo.InvariantCulture);
                    else DR[i] = Convert.ToInt32(pola[i]);
                }
                DT.Rows.Add(DR);
            }
            return DT.Rows.Count == 0 ? null : DT;
        }

        /// <summary>
        /// Zapisuje tabelę do pliku w formacie sterownika (kodowanie 852, wiersze CR LF): "#nr kasy" (gdy NrKasy > 0),
        /// nagłówek "sterownik TAB tryb", potem rekordy "$pole TAB pole ..." w kolejności pól układu sterownika
        /// (kolumna tabeli o nazwie pola; bez układu - kolumny tabeli). Liczby z kropką, logiczne 1/0,
        /// daty dd-MM-yyyy HH:mm:ss, brak wartości - pole puste.
        /// </summary>
        public void FillInFile(DataTable DT, string Driver, string FileName, int NrKasy, char Mode)
        {
            List<string> pola = new List<string>();
            for (EcrStruct.Def d = FTD.ES.GetDef(Driver, 0); d.Name != ""; d = FTD.ES.GetDef(Driver, pola.Count))
                pola.Add(d.Name);
            if (pola.Count == 0 && DT != null)
                foreach (DataColumn DC in DT.Columns) pola.Add(DC.ColumnName);
            using (StreamWriter sw = new StreamWriter(FileName, false, Encoding.GetEncoding(852)))
            {
                sw.NewLine = "\r\n";
                if (NrKasy > 0) sw.WriteLine("#" + NrKasy);
                sw.WriteLine(Driver + "\t" + Mode);
                if (DT == null) return;
                foreach (DataRow DR in DT.Rows)
                {
                    StringBuilder sb = new StringBuilder("$");
                    for (int i = 0; i < pola.Count; i++)
                    {
                        if (i > 0) sb.Append('\t');
                        object v = DT.Columns.Contains(pola[i]) ? DR[pola[i]] : null;
                        if (v is bool) sb.Append((bool)v ? "1" : "0");
                        else if (v is DateTime) sb.Append(((DateTime)v).ToString("dd-MM-yyyy HH:mm:ss", CultureInfo.InvariantCulture));
                        else if (v is IFormattable) sb.Append(((IFormattable)v).ToString(null, CultureInfo.InvariantCulture));
                        else if (v != null) sb.Append(v.ToString());
                    }
                    sw.WriteLine(sb.ToString());
                }
            }
        }

        /// <summary>
        /// Dziennik pracy z kasami: plik log_kasy.txt w katalogu bieżącym (data, pid kasy, tekst)
        /// </summary>
        public static void write2Log(string Text, int PIDKasy)
        {
            Logger.Log("kasa " + PIDKasy + ": " + Text, Logger.Tag.INFO);
            try
            {
                File.AppendAllText("log_kasy.txt", DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + "\t" + PIDKasy + "\t" + Text.Replace("\n", " ") + Environment.NewLine, Encoding.GetEncoding(1250));
            }
            catch { }
        }
    }
}
