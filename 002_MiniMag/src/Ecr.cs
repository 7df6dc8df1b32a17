using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace MiniMag
{
    /// <summary>
    /// Obsługa sterowników kas fiskalnych (pliki konfig.txt, in.txt, out.txt i program sterownika).
    /// Sterownik kasy to osobne zadanie: tu tylko wywoływane składowe; każde wywołanie sterownika
    /// kończy się błędem "Brak sterownika kasy", więc wywołujący przechodzą swoją ścieżką błędu.
    /// </summary>
    public class Ecr
    {
        const string BrakSterownika = "Brak sterownika kasy";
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

        public DataTable RunDriver(DataTable DT, string Driver, char Mode, int PIDKasy, out string errText, out int errNo, int NrCom, int Boud, int NrKasy, bool showMsg, string Model)
        {
            errText = BrakSterownika;
            errNo = NrBleduBrakSterownika;
            write2Log(Driver + ": " + errText, PIDKasy);
            return null;
        }

        /// <summary>
        /// Odczyt liczników sprzedaży z kasy
        /// </summary>
        public bool Ospopmax(int PIDKasy, bool showMsg)
        {
            write2Log("ospopmax: " + BrakSterownika, PIDKasy);
            return false;
        }

        /// <summary>
        /// Czy kasa generuje zwroty z numerem raportu 1
        /// </summary>
        public bool IfZwrot1Gen(int PIDKasy)
        {
            return false;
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

        public static void write2Log(string Text, int PIDKasy)
        {
            Logger.Log("kasa " + PIDKasy + ": " + Text, Logger.Tag.INFO);
        }
    }
}
