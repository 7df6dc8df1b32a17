/*
 * Holds field layouts for database tables and cash-register drivers, plus a per-instance buffer
 * with one record's values for each table. Tablica is the only way into that buffer: it maps a
 * driver name to its layout through UkladyOdczytu, copies each Def on first use and keeps the list
 * in Bufor, so GetDef, SetValue, ClearEcrStruct, CreateTable and GetFullName all share that list.
 * SetValue turns every value into text and adds fields that are not in the layout. GetTable,
 * GetDelDriver and ConverTable only turn one name into another.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace MiniMag
{
    /// <summary>
    /// Definicje pól tablic (bazy danych i sterowników kas) wraz z buforem jednego rekordu.
    /// Typy pól: S - tekst, T - tekst/data (pusty = null), B - logiczne, I - całkowite,
    /// N - liczba sprawdzana jak tekst, D - kwota, F - ilość. Definicja z pustym Name kończy listę.
    /// </summary>
    public class EcrStruct
    {
        /// <summary>
        /// One field of a layout, also used as a buffer cell. Name is the lookup key and Value
        /// holds the field's current value as text.
        /// </summary>
        public class Def
        {
            /// <summary>
            /// Key matched case-insensitively by Znajdz, and searched for inside error messages by
            /// GetFullName.
            /// </summary>
            public string Name = "";
            /// <summary>
            /// Label that GetFullName returns in place of an error message.
            /// </summary>
            public string FullName = "";
            /// <summary>
            /// Letter code from the class summary; SetValue, CreateTable and TypPola branch on it.
            /// </summary>
            public char Type;
            /// <summary>
            /// Current value as text, with a dot as decimal separator for D and F fields. Cleared
            /// to "" by ClearEcrStruct.
            /// </summary>
            public string Value = "";
            /// <summary>
            /// Min and Max are layout bounds, such as 1 and 999 for a group number; this class only
            /// stores them.
            /// </summary>
            public int Min;
            /// <summary>
            /// Upper bound; for S fields in the layouts it is the text length, such as 30 for a
            /// group name.
            /// </summary>
            public int Max;
            /// <summary>
            /// 0 or 1 in the layouts; only stored here.
            /// </summary>
            public int Lenght;
            /// <summary>
            /// Values from 40 to 250 in the layouts, and 0 for pid and driver-record fields; only
            /// stored here.
            /// </summary>
            public int WideColumn;

            /// <summary>
            /// The blank instance has Name "", which is the end-of-list marker that GetDef returns
            /// past the last field.
            /// </summary>
            public Def() { }

            /// <summary>
            /// Value starts as "", so a fresh copy of a layout reads as an empty record.
            /// </summary>
            public Def(string Name, string FullName, char Type, int Min, int Max, int Lenght, int WideColumn)
            {
                this.Name = Name;
                this.FullName = FullName;
                this.Type = Type;
                this.Min = Min;
                this.Max = Max;
                this.Lenght = Lenght;
                this.WideColumn = WideColumn;
            }

            /// <summary>
            /// Gives each instance its own cells, so SetValue never writes into the static layouts
            /// shared by every EcrStruct.
            /// </summary>
            public Def Kopia()
            {
                // A shallow copy is enough here, because every field is a string or a value type.
                return (Def)MemberwiseClone();
            }
        }

        // układy tablic; kolejność pól jest kolejnością kolumn (pid nigdy pierwszy)
        static readonly Dictionary<string, Def[]> Uklady = new Dictionary<string, Def[]>
        {
            { "jm", new Def[] {
                new Def("id", "Nr", 'I', 1, 999, 1, 40),
                new Def("jm", "Jednostka", 'S', 1, 10, 0, 100),
                new Def("przelicznik", "Przelicznik", 'D', 0, 0, 0, 80),
                new Def("mp", "Miejsca po przecinku", 'I', 0, 3, 0, 0),
                new Def("pid_bazy", "Baza", 'I', 0, 0, 0, 0) } },
            { "grupy", new Def[] {
                new Def("id", "Nr", 'I', 1, 999, 1, 40),
                new Def("grupa", "Nazwa grupy", 'S', 1, 30, 0, 200),
                new Def("pid_bazy", "Baza", 'I', 0, 0, 0, 0) } },
            { "vat", new Def[] {
                new Def("id", "Nr", 'I', 1, 7, 1, 40),
                new Def("vat", "Stawka", 'D', 0, 0, 0, 80),
                new Def("symbol", "Symbol", 'S', 1, 10, 0, 80),
                new Def("pid_bazy", "Baza", 'I', 0, 0, 0, 0) } },
            { "sklepy", new Def[] {
                new Def("id", "Nr", 'I', 1, 9999, 1, 40),
                new Def("nazwa", "Nazwa", 'S', 1, 50, 0, 200) } },
            { "bazy", new Def[] {
                new Def("id", "Nr", 'I', 0, 0, 0, 40),
                new Def("nazwa", "Nazwa", 'S', 1, 50, 0, 200),
                new Def("id_kasy", "Kasa", 'I', 0, 0, 0, 0) } },
            // pola formularza Towar; skasowany i kolumny spoza formularza poza układem (zapis ich nie zeruje);
            // data_zak jako S i ilosc_jedn jako D, bo ValidDat przepisuje z pól tekstowych tylko typy S, N, I, D
            { "produkty", new Def[] {
                new Def("plu", "PLU", 'I', 1, 500000, 1, 50),
                new Def("nazwa", "Nazwa towaru", 'S', 1, 100, 0, 250),
                new Def("ean", "Kod kreskowy", 'S', 0, 20, 0, 110),
                new Def("cena", "Cena", 'D', 0, 0, 1, 70),
                new Def("cena_zak", "Cena zakupu", 'D', 0, 0, 0, 80),
                new Def("data_zak", "Data zakupu", 'S', 0, 30, 0, 110),
                new Def("opis", "Opis", 'S', 0, 100, 0, 200),
                new Def("id_vat", "Stawka VAT", 'I', 1, 7, 1, 50),
                new Def("id_grupy", "Nr grupy", 'I', 1, 999, 1, 50),
                new Def("id_jm", "Nr jednostki", 'I', 1, 999, 1, 50),
                new Def("mp", "Miejsca po przecinku", 'I', 0, 3, 1, 50),
                new Def("nr_wagi", "Numer wagi", 'I', 0, 99, 1, 50),
                new Def("ilosc_jedn", "Ilość w jednostce", 'D', 0, 0, 0, 70),
                new Def("kontrola_marzy", "Bez kontroli marży", 'I', 0, 1, 1, 50),
                new Def("bl", "Blokada", 'B', 0, 0, 0, 50),
                new Def("op", "Opakowanie", 'B', 0, 0, 0, 70),
                new Def("wpr_ceny", "Wprowadzanie ceny", 'B', 0, 0, 0, 70),
                new Def("wyl_zrn", "Bez rabatów", 'B', 0, 0, 0, 70),
                new Def("operacja", "Operacja", 'S', 1, 1, 0, 0),
                new Def("pid", "pid", 'I', 0, 0, 0, 0),
                new Def("pid_bazy", "Baza", 'I', 0, 0, 0, 0),
                new Def("pid_vat", "VAT", 'I', 0, 0, 0, 0),
                new Def("pid_grupy", "Grupa", 'I', 0, 0, 0, 0),
                new Def("pid_jm", "Jednostka", 'I', 0, 0, 0, 0),
                new Def("pid_plu_zwiaz", "Towar powiązany", 'I', 0, 0, 0, 0) } },
            { "kontrahenci", new Def[] {
                new Def("nazwa", "Nazwa", 'S', 1, 100, 0, 250),
                new Def("nazwa_skrocona", "Nazwa skrócona", 'S', 0, 100, 0, 150),
                new Def("nip", "NIP", 'S', 0, 15, 0, 100),
                new Def("kod", "Kod pocztowy", 'S', 0, 6, 0, 60),
                new Def("miasto", "Miasto", 'S', 0, 60, 0, 120),
                new Def("adres", "Adres", 'S', 0, 60, 0, 180) } },
            // sprzedaż z kas: kolumny siatek Sprzedaży paragonowej (TabSales) i raportów (RapSales)
            { "sprzedaz", new Def[] {
                new Def("data", "Data sprzedaży", 'T', 0, 0, 0, 120),
                new Def("nr_raportu", "Nr raportu", 'I', 0, 0, 0, 60),
                new Def("nr_paragonu", "Nr paragonu", 'I', 0, 0, 0, 60),
                new Def("lp", "Lp", 'I', 0, 0, 0, 40),
                new Def("zwrot", "Zwrot", 'B', 0, 0, 0, 50),
                new Def("plu", "PLU", 'I', 0, 0, 0, 50),
                new Def("ilosc", "Ilość", 'F', 0, 0, 0, 70),
                new Def("wartosc", "Utarg [zł]", 'D', 0, 0, 0, 80),
                new Def("nip", "NIP", 'S', 0, 15, 0, 100),
                new Def("pid_kasy", "Kasa", 'I', 0, 0, 0, 0),
                new Def("pid_towaru", "Towar", 'I', 0, 0, 0, 0) } },
            { "wiazania", new Def[] {
                new Def("plu1", "PLU", 'I', 1, 500000, 1, 60),
                new Def("plu2", "PLU powiązane", 'I', 0, 500000, 1, 100),
                new Def("pid_kasy", "Kasa", 'I', 0, 0, 0, 0) } },
            { "magazyn", new Def[] {
                new Def("id", "Nr", 'I', 0, 0, 0, 40),
                new Def("nazwa", "Nazwa", 'S', 1, 50, 0, 200),
                new Def("pid_sklepu", "Sklep", 'I', 0, 0, 0, 0),
                new Def("pid_bazy", "Baza", 'I', 0, 0, 0, 0) } },
            // aliasy kolumn liczonych (... AS k1) w listach sklepów i baz, raportach i sprzedaży oraz w zakładce kas
            { "AS", new Def[] {
                new Def("k1", "Kasy", 'I', 0, 0, 0, 50),
                new Def("k2", "Towary", 'I', 0, 0, 0, 60),
                new Def("dzien", "Dzień", 'I', 0, 0, 0, 60),
                new Def("miesiac", "Miesiąc", 'I', 0, 0, 0, 60),
                new Def("rok", "Rok", 'I', 0, 0, 0, 60),
                new Def("utarg", "Utarg [zł]", 'D', 0, 0, 0, 100),
                new Def("d_koszyk", "Średni koszyk [zł]", 'D', 0, 0, 0, 120),
                new Def("m_koszyk", "Średni koszyk [zł]", 'D', 0, 0, 0, 120),
                new Def("ilosc_kup", "Ilość kupujących", 'I', 0, 0, 0, 110),
                new Def("w_zakupu", "Wartość zakupu [zł]", 'D', 0, 0, 0, 120),
                new Def("marza", "Marża [zł]", 'D', 0, 0, 0, 100),
                new Def("zysk", "Zysk [zł]", 'D', 0, 0, 0, 100),
                new Def("nazwa_plat", "Płatność", 'S', 0, 0, 0, 110),
                new Def("cena_zak", "Cena zakupu", 'D', 0, 0, 0, 80),
                new Def("n_bazy1", "Baza", 'S', 0, 0, 0, 120),
                new Def("sklepnazwa", "Sklep", 'S', 0, 0, 0, 120),
                new Def("aktywna1", "Aktywna", 'B', 0, 0, 0, 50) } },
            // tablice sterowników
            { "nrkasy", new Def[] {
                new Def("nr_kasy", "Numer kasy", 'I', 1, 99, 1, 0) } },
            { "x000034x", new Def[] {
                new Def("path", "Katalog", 'S', 1, 255, 0, 0),
                new Def("tryb", "Tryb", 'I', 0, 9, 0, 0) } },
            { "bitystx", new Def[] {
                new Def("bity", "Bity", 'S', 1, 255, 0, 0) } },
            { "bity", new Def[] {
                new Def("nr", "Numer bitu", 'I', 0, 255, 0, 0),
                new Def("bit", "Wartość", 'I', 0, 1, 0, 0) } },
            // rekordy plików sterownika (in.txt, out.txt, pliki TXT bazy) w kolejności pól rekordu
            { "zbptowar", Towar(new Def("nr_wagi", "Numer wagi", 'I', 0, 99, 0, 0), new Def("licz_starz", "Licznik starzenia", 'I', 0, 0, 0, 0)) },
            { "zbptowar2", Towar(new Def("licz_starz", "Licznik starzenia", 'I', 0, 0, 0, 0), new Def("cena_zak", "Cena zakupu", 'D', 0, 0, 0, 0)) },
            { "zgrupa", new Def[] {
                new Def("id", "Nr", 'I', 1, 999, 0, 0),
                new Def("grupa", "Grupa", 'S', 1, 50, 0, 0) } },
            { "zjednost", new Def[] {
                new Def("id", "Nr", 'I', 1, 999, 0, 0),
                new Def("jm", "Jednostka", 'S', 1, 20, 0, 0),
                new Def("mp", "Miejsca po przecinku", 'I', 0, 3, 0, 0),
                new Def("przelicznik", "Przelicznik", 'D', 0, 0, 0, 0) } },
            // stawki PTU A-G: wartość "23.00", "REZERWA" albo "ZWOLNIONA"
            { "opodatek", new Def[] {
                new Def("A", "Stawka A", 'S', 1, 10, 0, 0), new Def("B", "Stawka B", 'S', 1, 10, 0, 0),
                new Def("C", "Stawka C", 'S', 1, 10, 0, 0), new Def("D", "Stawka D", 'S', 1, 10, 0, 0),
                new Def("E", "Stawka E", 'S', 1, 10, 0, 0), new Def("F", "Stawka F", 'S', 1, 10, 0, 0),
                new Def("G", "Stawka G", 'S', 1, 10, 0, 0) } },
            { "zdbarkod", new Def[] {
                new Def("plu", "PLU", 'I', 1, 500000, 0, 0),
                new Def("ean", "Kod EAN", 'S', 1, 20, 0, 0),
                new Def("zapisz_zera", "Zapis zer", 'I', 0, 1, 0, 0) } },
            // kasy: typ urządzenia z otypurz (pola sterownika na początku) i zapis kasy w bazie
            { "kasy", new Def[] {
                new Def("nr_fiskalny", "Nr unikatowy", 'S', 1, 20, 0, 100),
                new Def("nr_kasy", "Nr kasy", 'I', 1, 99, 1, 50),
                new Def("model", "Model", 'S', 0, 50, 0, 120),
                new Def("gen", "Generacja", 'S', 0, 5, 0, 0),
                new Def("ver", "Wersja", 'I', 0, 0, 0, 0),
                new Def("id_kasy", "Id kasy", 'I', 0, 0, 0, 0),
                new Def("max_towarow", "Max PLU", 'I', 0, 0, 0, 70),
                new Def("nazwa", "Nazwa", 'S', 0, 50, 0, 150),
                new Def("opis", "Opis", 'S', 0, 100, 0, 0),
                new Def("max_grupy", "Max grup", 'I', 0, 0, 0, 0),
                new Def("max_litery", "Max liter", 'I', 0, 0, 0, 0),
                new Def("max_poz_wielokod", "Max wielokodów", 'I', 0, 0, 0, 0),
                new Def("max_cyfr_wielokod", "Max cyfr wielokodu", 'I', 0, 0, 0, 0),
                new Def("prima", "Numery wag", 'B', 0, 0, 0, 0),
                new Def("czy_ean", "Kody EAN", 'B', 0, 0, 0, 0),
                new Def("liczniki", "Liczniki", 'B', 0, 0, 0, 0),
                new Def("modul_fiskalny", "Moduł fiskalny", 'B', 0, 0, 0, 0),
                new Def("wolne_rek_fiskalne", "Wolne raporty", 'I', 0, 0, 0, 0),
                new Def("pid_sklepu", "Sklep", 'I', 0, 0, 0, 0),
                new Def("pid_bazy", "Baza", 'I', 0, 0, 0, 0),
                new Def("nr_com", "Port COM", 'I', 0, 0, 0, 0),
                new Def("boud", "Prędkość", 'I', 0, 0, 0, 0),
                new Def("aktywna", "Aktywna", 'B', 0, 0, 0, 50),
                new Def("inicjalizacja", "Inicjalizacja", 'B', 0, 0, 0, 0),
                new Def("data_wykrycia", "Data wykrycia", 'T', 0, 0, 0, 90),
                new Def("data_ost_aktual", "Ostatnia aktualizacja", 'T', 0, 0, 0, 120),
                new Def("data_ost_rej_sprz", "Ostatni odczyt sprzedaży", 'T', 0, 0, 0, 120),
                new Def("nip", "NIP", 'S', 0, 20, 0, 0) } },
            { "otypurz", new Def[] {
                new Def("nr_fiskalny", "Nr unikatowy", 'S', 1, 20, 0, 0),
                new Def("nr_kasy", "Nr kasy", 'I', 1, 99, 1, 0),
                new Def("model", "Model", 'S', 0, 50, 0, 0),
                new Def("gen", "Generacja", 'S', 0, 5, 0, 0),
                new Def("ver", "Wersja", 'I', 0, 0, 0, 0),
                new Def("id_kasy", "Id kasy", 'I', 0, 0, 0, 0),
                new Def("max_towarow", "Max PLU", 'I', 0, 0, 0, 0) } },
            // zmiany czekające na wysłanie do kasy (zakładka kasy)
            { "aktualizacje", new Def[] {
                new Def("czas", "Czas zmiany", 'T', 0, 0, 0, 120),
                new Def("attr", "Zmiana", 'S', 0, 1, 0, 50) } },
            { "komunikaty", new Def[] { new Def("tekst", "Opis zmiany", 'S', 0, 100, 0, 150) } },
            // rodzaj połączenia kasy (zakładka kas)
            { "polaczenia_kas", new Def[] { new Def("auto_detect", "Typ połączenia", 'S', 0, 0, 0, 100) } },
            { "ktowar", new Def[] { new Def("plu", "PLU", 'I', 1, 500000, 1, 0) } },
            { "owiaz", new Def[] {
                new Def("plu1", "PLU", 'I', 1, 500000, 1, 0),
                new Def("plu2", "PLU opakowania", 'I', 0, 500000, 1, 0) } },
            { "kwiaz", new Def[] { new Def("plu1", "PLU", 'I', 1, 500000, 1, 0) } },
            { "otwaga", new Def[] {
                new Def("plu", "PLU", 'I', 1, 500000, 1, 0),
                new Def("nr_wagi", "Numer wagi", 'I', 0, 99, 1, 0) } },
            { "onrparag", new Def[] { new Def("nr_par", "Nr paragonu", 'I', 0, 0, 0, 0) } },
            { "onrrekor", new Def[] { new Def("nr", "Zapisane raporty", 'I', 0, 0, 0, 0) } },
            { "ozegar", new Def[] {
                new Def("data", "Data", 'S', 0, 10, 0, 0),
                new Def("czas", "Czas", 'S', 0, 8, 0, 0) } },
            { "odaneuz", new Def[] { new Def("opis", "Dane użytkownika", 'S', 0, 100, 0, 0) } },
            { "drukrap", new Def[] { new Def("status", "Status wydruku", 'I', 0, 4, 0, 0) } },
            { "ostatus", new Def[] {
                new Def("nr", "Nr", 'I', 0, 0, 0, 0),
                new Def("wartosc", "Wartość", 'I', 0, 0, 0, 0) } },
            { "oplat", new Def[] {
                new Def("nr", "Nr", 'I', 0, 0, 0, 0),
                new Def("nazwa", "Płatność", 'S', 0, 100, 0, 0) } },
            { "zdataakt", new Def[] { new Def("data", "Data", 'T', 0, 0, 0, 0) } },
            { "ospopmax", new Def[] {
                new Def("plu", "PLU", 'I', 1, 500000, 1, 0),
                new Def("ilosc", "Ilość", 'F', 0, 0, 0, 0),
                new Def("wartosc", "Wartość", 'D', 0, 0, 0, 0) } },
            // sprzedaż: odczyt z kasy (opsprzed), zapis w bazie (sprzedaz wyżej); sprzedaz_2 z płatnością i NIP-em (opsprozx, opsproz5)
            { "opsprzed", Sprzedaz(false, false) },
            { "opsprozx", Sprzedaz(true, false) },
            { "sprzedaz_2", Sprzedaz(true, true) },
        };

        // sterownik -> układ rekordu innego sterownika (odczytu -> zapisu, zapisu -> odczytu, ten sam rekord)
        static readonly Dictionary<string, string> UkladyOdczytu = new Dictionary<string, string>
        {
            { "towarmax", "zbptowar" }, { "towarmax2", "zbptowar2" }, { "ogrupa", "zgrupa" }, { "ojednost", "zjednost" },
            { "odbarkod", "zdbarkod" },
            { "zwiaz", "owiaz" }, { "ztwaga", "otwaga" }, { "ktbarkod", "ktowar" }, { "drukrapd", "drukrap" },
            { "opsproz5", "opsprozx" }, { "obajty", "bity" }, { "zbajty", "bity" }, { "zbajtmax", "bity" },
            { "zdbajty", "bity" }, { "znrkasy", "nrkasy" }, { "zustyy", "bitystx" },
        };

        // rekord towaru sterownika; warianty różnią się dwoma polami przed STOP
        static Def[] Towar(Def Pole1, Def Pole2)
        {
            // Builds a new array on each call, with 16 fields: 13 shared ones, then Pole1 and
            // Pole2 at indexes 13 and 14, then STOP. zbptowar gets nr_wagi and licz_starz;
            // zbptowar2 gets licz_starz and cena_zak.
            return new Def[] {
                new Def("plu", "PLU", 'I', 1, 500000, 0, 0),
                new Def("nazwa", "Nazwa", 'S', 1, 100, 0, 0),
                new Def("id_vat", "Stawka VAT", 'I', 1, 7, 0, 0),
                new Def("id_grupy", "Nr grupy", 'I', 1, 999, 0, 0),
                new Def("mp", "Miejsca po przecinku", 'I', 0, 3, 0, 0),
                new Def("id_jm", "Nr jednostki", 'I', 1, 999, 0, 0),
                new Def("bl", "Blokada", 'B', 0, 0, 0, 0),
                new Def("ean", "Kod EAN", 'S', 0, 20, 0, 0),
                new Def("cena", "Cena", 'D', 0, 0, 0, 0),
                new Def("op", "Opakowanie", 'B', 0, 0, 0, 0),
                new Def("wyl_zrn", "Bez rabatów", 'B', 0, 0, 0, 0),
                new Def("wpr_ceny", "Wprowadzanie ceny", 'B', 0, 0, 0, 0),
                new Def("lista_podr", "Lista podręczna", 'B', 0, 0, 0, 0),
                Pole1,
                Pole2,
                new Def("STOP", "Stop", 'B', 0, 0, 0, 0) };
        }

        /// <summary>
        /// Builds a sales record layout from 8 base fields. opsprzed (false, false) has 8 fields,
        /// opsprozx (true, false) has 10, and sprzedaz_2 (true, true) has 12.
        /// </summary>
        static Def[] Sprzedaz(bool Platnosc, bool Baza)
        {
            // The base order runs nr_raportu to data; the optional fields are always added after
            // it.
            List<Def> defs = new List<Def> {
                new Def("nr_raportu", "Nr raportu", 'I', 0, 0, 0, 60),
                new Def("nr_paragonu", "Nr paragonu", 'I', 0, 0, 0, 60),
                new Def("lp", "Lp", 'I', 0, 0, 0, 40),
                new Def("zwrot", "Zwrot", 'B', 0, 0, 0, 50),
                new Def("plu", "PLU", 'I', 0, 0, 0, 50),
                new Def("ilosc", "Ilość", 'F', 0, 0, 0, 70),
                new Def("wartosc", "Wartość", 'D', 0, 0, 0, 70),
                new Def("data", "Data", 'T', 0, 0, 0, 120) };
            // The Baza fields are added before the payment fields, so in sprzedaz_2 pid_kasy and
            // pid_towaru sit at indexes 8 and 9, with nr_platnosci and nip at 10 and 11.
            if (Baza)
            {
                defs.Add(new Def("pid_kasy", "Kasa", 'I', 0, 0, 0, 0));
                defs.Add(new Def("pid_towaru", "Towar", 'I', 0, 0, 0, 0));
            }
            // nip has Max 15, the same as the nip field of the sprzedaz table.
            if (Platnosc)
            {
                defs.Add(new Def("nr_platnosci", "Płatność", 'I', 0, 0, 0, 50));
                defs.Add(new Def("nip", "NIP", 'S', 0, 15, 0, 90));
            }
            return defs.ToArray();
        }

        // sterownik -> tablica bazy danych
        static readonly Dictionary<string, string> Sterowniki = new Dictionary<string, string>
        {
            { "opodatek", "vat" }, { "zpodatek", "vat" },
            { "ojednost", "jm" }, { "zjednost", "jm" },
            { "ogrupa", "grupy" }, { "zgrupa", "grupy" },
            { "towarmax", "produkty" }, { "towarmax2", "produkty" }, { "zbptowar", "produkty" }, { "zbptowar2", "produkty" },
            { "odbarkod", "wielokody" }, { "zdbarkod", "wielokody" },
        };

        // bufor rekordu: tablica -> definicje z wartościami
        readonly Dictionary<string, List<Def>> Bufor = new Dictionary<string, List<Def>>();

        /// <summary>
        /// Returns the live buffer list for a name and creates it on first request; callers read
        /// and change it in place.
        /// </summary>
        List<Def> Tablica(string Table)
        {
            // A null name is stored under "", because Dictionary keys cannot be null.
            if (Table == null) Table = "";
            List<Def> defs;
            // Only the first call for a name copies the layout. Later calls return the same list,
            // with any values and extra fields it has gained.
            if (!Bufor.TryGetValue(Table, out defs))
            {
                defs = new List<Def>();
                Def[] uklad;
                string zapis;
                // The alias is tried first. For example, "ogrupa" maps to "zgrupa" and gets its id
                // and grupa fields. A name found in neither dictionary gives an empty list.
                if (Uklady.TryGetValue(UkladyOdczytu.TryGetValue(Table, out zapis) ? zapis : Table, out uklad))
                    foreach (Def d in uklad) defs.Add(d.Kopia());
                // The list is stored under the requested name, not the alias, so "ogrupa" and
                // "zgrupa" have separate buffers. An empty list for an unknown name is stored too,
                // and later SetValue calls fill it.
                Bufor[Table] = defs;
            }
            // The list returned is the same object that stays in Bufor.
            return defs;
        }

        /// <summary>
        /// Linear search through the buffer list for a name; the first case-insensitive match wins.
        /// </summary>
        Def Znajdz(string Table, string Field)
        {
            // Calling Tablica here means even a plain lookup creates and stores the buffer for the
            // table.
            foreach (Def d in Tablica(Table))
                if (string.Compare(d.Name, Field, true) == 0) return d;
            // null tells SetValue to add the field, and tells GetDef to return false.
            return null;
        }

        /// <summary>
        /// Definicja pola o numerze Index; za ostatnim polem definicja z pustym Name
        /// </summary>
        public Def GetDef(string Table, int Index)
        {
            // Index follows layout order, followed by any fields SetValue has added.
            List<Def> defs = Tablica(Table);
            // A negative or too-large index gives a new blank Def that is not stored in the
            // buffer, so writing to it changes nothing.
            if (Index < 0 || Index >= defs.Count) return new Def();
            // Returns the live cell, so changing its Value changes the buffered record.
            return defs[Index];
        }

        /// <summary>
        /// On success, Def receives the live buffer cell; on failure the caller's variable is left
        /// as it was.
        /// </summary>
        public bool GetDef(string Table, string Field, ref Def Def)
        {
            Def d = Znajdz(Table, Field);
            if (d == null) return false;
            Def = d;
            return true;
        }

        /// <summary>
        /// Checks only whether the field exists, though it still creates the table's buffer as a
        /// side effect.
        /// </summary>
        public bool GetDef(string Table, string Field)
        {
            return Znajdz(Table, Field) != null;
        }

        public void SetValue(string Table, string Field, string Value)
        {
            // Fields are matched case-insensitively, so "PLU" updates the layout field plu.
            Def d = Znajdz(Table, Field);
            // A field name missing from the layout is added rather than rejected.
            if (d == null)
            {
                // pole spoza układu (np. kopiowanie tablicy) - dopisywane jako tekst
                d = new Def(Field, Field, 'S', 0, 0, 0, 0);
                // Added at the end of the list, so GetDef and CreateTable show it after the layout
                // fields. Its type S means no comma or bool rule applies to it.
                Tablica(Table).Add(d);
            }
            // null is stored as "", just like an empty value.
            if (Value == null) Value = "";
            // Every comma becomes a dot: "12,50" becomes "12.50". Other characters are left alone.
            if (d.Type == 'D' || d.Type == 'F') Value = Value.Replace(',', '.');
            // Only an empty value for B becomes "False"; any other text is stored as given.
            if (d.Type == 'B' && Value == "") Value = "False";
            d.Value = Value;
        }

        /// <summary>
        /// Turns a typed value, such as a DataRow cell, into text, then hands it to the string
        /// overload.
        /// </summary>
        public void SetValue(string Table, string Field, object Value)
        {
            // null and DBNull both end up as "", and a B field turns that into "False".
            if (Value == null || Value == DBNull.Value)
            {
                // TypPola gives 'S' for null and DBNull, so a missing field added here is text.
                if (Znajdz(Table, Field) == null) Tablica(Table).Add(new Def(Field, Field, TypPola(Value), 0, 0, 0, 0));
                SetValue(Table, Field, "");
                return;
            }
            // A missing field takes its type from the runtime value; for example, a decimal
            // creates a D field.
            if (Znajdz(Table, Field) == null)
                Tablica(Table).Add(new Def(Field, Field, TypPola(Value), 0, 0, 0, 0));
            string s;
            // DateTime is tested first, because it is also IFormattable and would otherwise use
            // the general format.
            if (Value is DateTime) s = ((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss");
            else if (Value is IFormattable) s = ((IFormattable)Value).ToString(null, CultureInfo.InvariantCulture);
            else s = Value.ToString();
            // The string overload then applies the rules for the field's type. For a layout field
            // that is the layout's type, not the value's runtime type.
            SetValue(Table, Field, s);
        }

        /// <summary>
        /// Maps a runtime type to a field code for fields added on the fly. It never returns N or
        /// F.
        /// </summary>
        static char TypPola(object Value)
        {
            // bool is not IFormattable, so SetValue stores it as "True" or "False".
            if (Value is bool) return 'B';
            // Types not listed here, such as uint, fall through to 'S'.
            if (Value is int || Value is short || Value is long || Value is byte) return 'I';
            if (Value is decimal || Value is double || Value is float) return 'D';
            if (Value is DateTime) return 'T';
            // string, null, DBNull and every other type are treated as text.
            return 'S';
        }

        /// <summary>
        /// Czyści wartości bufora tablicy
        /// </summary>
        public void ClearEcrStruct(string Table)
        {
            // Only the values are reset. Fields added by SetValue stay in the list, and B fields
            // stay "" rather than "False".
            foreach (Def d in Tablica(Table)) d.Value = "";
        }

        /// <summary>
        /// Pusta tablica z kolumnami wg układu
        /// </summary>
        public DataTable CreateTable(string Table)
        {
            // The DataTable takes the requested name, even when the layout was found through an
            // alias.
            DataTable DT = new DataTable(Table);
            // There is one column per buffer entry, in the order of the list, including fields
            // SetValue has added.
            foreach (Def d in Tablica(Table))
            {
                // S, T and N fields become string columns, so T dates stay text.
                Type t = typeof(string);
                if (d.Type == 'I') t = typeof(int);
                // D and F both map to decimal, which matches the dot-separated text that SetValue
                // stores.
                if (d.Type == 'D' || d.Type == 'F') t = typeof(decimal);
                if (d.Type == 'B') t = typeof(bool);
                DT.Columns.Add(d.Name, t);
            }
            return DT;
        }

        /// <summary>
        /// Tablica bazy danych, do której odnosi się sterownik
        /// </summary>
        public string GetTable(string Driver)
        {
            // Reverse lookup from a driver record name to the database table it fills.
            string t;
            // For example, "zbptowar" and "towarmax2" both give "produkty". A null Driver makes
            // TryGetValue throw ArgumentNullException.
            if (Sterowniki.TryGetValue(Driver, out t)) return t;
            // A name that is not a driver is returned unchanged, so a table name passes through.
            return Driver;
        }

        /// <summary>
        /// Sterownik kasujący dla sterownika zapisu (zgrupa -> kgrupa)
        /// </summary>
        public string GetDelDriver(string Driver)
        {
            // Replaces the first character whatever it is, so "ogrupa" also gives "kgrupa". A null
            // or empty Driver throws.
            return "k" + Driver.Substring(1);
        }

        /// <summary>
        /// Nazwa tablicy w bazie dla nazwy układu (np. sprzedaz_2 -> sprzedaz)
        /// </summary>
        public string ConverTable(string Table)
        {
            // null is returned as it is.
            if (Table == null) return Table;
            // Only the text before the first underscore is compared: "sprzedaz_2" gives
            // "sprzedaz", while "produkty" and "polaczenia_kas" stay unchanged.
            return Table.Split('_')[0] == "sprzedaz" ? "sprzedaz" : Table;
        }

        /// <summary>
        /// Pełna nazwa pola tablicy, którego nazwa występuje w komunikacie błędu
        /// </summary>
        public string GetFullName(string Table, string errMsg)
        {
            // Returns the label of the first field, in list order, whose name appears anywhere in
            // the message, ignoring case. For the grupy table, a message containing "grupa" gives
            // "Nazwa grupy".
            foreach (Def d in Tablica(Table))
                if (d.Name != "" && errMsg.IndexOf(d.Name, StringComparison.OrdinalIgnoreCase) >= 0)
                    return d.FullName;
            // When no field name appears in the message, the message itself is returned.
            return errMsg;
        }
    }
}
