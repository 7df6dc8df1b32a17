using System;
using System.Data;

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
        /// Wczytuje plik w formacie sterownika do tabeli
        /// </summary>
        public DataTable FillOutFile(string Driver, string FileName, int NrKasy, int PIDBazy)
        {
            return null;
        }

        /// <summary>
        /// Zapisuje tabelę do pliku w formacie sterownika
        /// </summary>
        public void FillInFile(DataTable DT, string Driver, string FileName, int NrKasy, char Mode)
        {
        }

        public static void write2Log(string Text, int PIDKasy)
        {
            Logger.Log("kasa " + PIDKasy + ": " + Text, Logger.Tag.INFO);
        }
    }
}
