using System;
using System.Runtime.InteropServices;

namespace API_ServerTerm
{
#if ZDUBLOWANE_TYPY
    // Druga kopia: w budowie stoi pełniejsza w API_ServerTerm.cs
    /// <summary>
    /// Typy bazy towarów
    /// </summary>
    public enum RodzajBazyTow
    {
        /// <summary>nie określony</summary>
        Brak = 0,
        /// <summary>Zwykła</summary>
        Zmienna = 1,
        /// <summary>Stała</summary>
        Kumulacyjna = 2,
        /// <summary>Baza utworzona dla kompletacji</summary>
        Kompletacja = 3
    }
#endif

    /// <summary>
    /// Obsługa bazy towarów
    /// </summary>
    [ComVisible(true),
    Guid("1F321911-1F23-4022-BACE-762A6CB93CF1")]
    public interface IBazyTow
    {

        /// <summary>
        /// Metoda wstawia nowy towar do bazy towarów obecnie ustawionej przez metodę Znajdz
        /// </summary>
        /// <param name="ean">Ean towaru</param>
        /// <param name="nazwa">Nazwa towaru</param>
        /// <param name="ilosc">Ilość</param>
        /// <param name="cena">Cena</param>
        /// <param name="pole1">Informacja uzupełnaiąca 1</param>
        /// <param name="pole2">Informacja uzupełnaiąca 2</param>
        /// <param name="pole3">Informacja uzupełnaiąca 3</param>
        /// <returns>Obiekt klasy Towar</returns>
        [DispId(1)]
        Towar DodajTowar(string ean, string nazwa, double ilosc, double cena, string pole1, string pole2, string pole3);
        
        /// <summary>
        /// ID bazy towarów
        /// </summary>
        [DispId(2)]
        int id_bazy
        {
            get;
        }

        /// <summary>
        /// Do istniejącego w bazie towaru przypisuje jego syno nimy. Konieczne jest stworzenie wstępnie towaru
        /// </summary>
        /// <param name="ean"> Istniejący w bazie towaru ean</param>
        /// <param name="ean_dod"> Synonim</param>
        [DispId(3)]
        bool DodajDodEan(string ean, string ean_dod);

        /// <summary>
        /// Ustawia kolejny rekord w bazie
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-osiągnięto koniec bazy</returns>
        [DispId(4)]
        bool Nastepny();

        /// <summary>
        /// Odświeża bazę towarów
        /// </summary>
        [DispId(5)]
        void Odswiez();

        /// <summary>
        /// Usuwa wybrany towar z bazy
        /// </summary>
        /// <returns>True-udało się usunąć,False-nie udało się usunąć(tyczy sięto,gdy baza jest pusta)</returns> 
        [DispId(6)]
        bool Usun();

        /// <summary>
        /// Tworzy nową bazę towarów
        /// </summary>
        /// <param name="id_bazy">przydzielony identyfikator bazy towarów</param>
        /// <param name="nazwa">Nazwa bazy towarów</param>
        /// <param name="rodzaj">Rodzaj bazy towarów</param>
        /// <returns>True-Pomyślnie dodano bazę towarów,False-nie udało się wstawić nowej bazy.</returns>
        [DispId(7)]
        bool Dodaj(int id_bazy, string nazwa, RodzajBazyTow rodzaj);

        /// <summary>
        /// Sprawdza czy dany Towar jest w bazie
        /// </summary>
        /// <param name="ean">Ean poszukiwanego towaru</param>
        /// <returns>Obiekt klasy Towar</returns>
        [DispId(8)]
        Towar ZnajdzTowar(string ean);

        /// <summary>
        /// Ustawia poprzedni rekord w bazie
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-osiągnięto początek bazy</returns>
        [DispId(9)]
        bool Poprzedni();

        /// <summary>
        /// Ustawia pierwszy rekord
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-lub baza jest pusta, lub wystąpił błąd</returns>
        [DispId(10)]
        bool Pierwszy();

        /// <summary>
        /// Ustawia ostatni rekord
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-lub baza jest pusta, lub wystąpił błąd</returns>
        [DispId(11)]
        bool Ostatni();

        /// <summary>
        /// Triger do zdarzenia Żądanie odczytu bazy
        /// </summary>
        [DispId(12)]
        IntPtr Event_OdswiezBazeTow
        {
            set;
            get;
        }

        /// <summary>
        /// Odczytuje z bazy zadaną bazę towaru
        /// </summary>
        /// <param name="id_bazy">Id bazy towarów</param>
        /// <returns>Prawda-znalziono,fałsz-nie znaleziono</returns>
        [DispId(13)]
        bool Znajdz(int id_bazy);

        /// <summary>
        /// Zwraca ilość towarów we wszystkich bazach towarów
        /// </summary>
        /// <returns>Zliczona ilość towarów</returns>
        [DispId(14)]
        int ZliczTowary();

        /// <summary>
        /// Usuwa wszystkie towary ze wszystkich baz
        /// </summary>
        [DispId(15)]
        void UsunWszystkieTowary();
        /// <summary>
        /// Ilość baz towarów
        /// </summary>
        [DispId(16)]
        int ile_baz
        {
            get;
        }

        /// <summary>
        /// Kind of the current base. A base of kind Kompletacja is deleted with its products when
        /// Dokumenty.Usun removes a kompletacja document that points to it.
        /// </summary>
        [DispId(17)]
        RodzajBazyTow rodzaj { get; }

        [DispId(18)]
        string nazwa { get; set; }

        [DispId(19)]
        string typ { get; set; }

        /// <summary>
        /// Late-bound COM clients call members by these numbers. Keep existing DispIds, and give
        /// new members the next free number rather than reusing one.
        /// </summary>
        [DispId(20)]
        bool Dodaj2(int id_bazy, string nazwa, RodzajBazyTow rodzaj, int id_kontrah);


        /// <summary>
        /// Do istniejącego w bazie towaru przypisuje jego syno nimy. Konieczne jest stworzenie wstępnie towaru
        /// Obsługuje ILOŚĆ !
        /// </summary>
        /// <param name="ean"> Istniejący w bazie towaru ean</param>
        /// <param name="ean_dod"> Synonim</param>
        [DispId(21)]
        bool DodajDodEan(string ean, string ean_dod, decimal ilosc);
    }

    /// <summary>
    /// Obsługa zdarzeń oczekiwania dokumentów
    /// </summary>
    [ComVisible(true),
    Guid("D3813334-504B-4ccf-8203-67A83C1F079E")]
    public interface IDokumenty
    {
        /// <summary>
        /// Ustawia poprzedni rekord w bazie dokumentów
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-osiągnięto początek bazy</returns>
        [DispId(1)]
        bool Poprzedni();

        /// <summary>
        /// Ustawia pierwszy rekord bazy dokumentów
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-lub baza jest pusta, lub wystąpił błąd</returns>
        [DispId(2)]
        bool Pierwszy();

        /// <summary>
        /// Ustawia następny rekord bazy dokumentów
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-lub baza jest pusta, lub osiągnięto koniec bazy</returns>
        [DispId(3)]
        bool Nastepny();

        /// <summary>
        /// Ustawia ostatni rekord bazy dokumentów
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-lub baza jest pusta, lub wystąpił błąd</returns>
        [DispId(4)]
        bool Ostatni();

        /// <summary>
        /// Odświeża dokumenty
        /// </summary>
        [DispId(5)]
        void Odswiez();

        /// <summary>
        /// Usuwa bieżący dokument z bazy
        /// </summary>
        [DispId(6)]
        bool Usun();

        /// <summary>
        /// Ilość dokumentów
        /// </summary>
        [DispId(7)]
        int ile_dok
        {
            // Rows still in the loaded set. Usun lowers it and Odswiez reloads it.
            get;
        }

        /// <summary>
        /// osiągnięty koniec bazy
        /// </summary>
        [DispId(8)]
        bool Koniec
        {
            // True after Ostatni, after Nastepny runs past the end, and on an empty set. Pierwszy
            // and a successful Poprzedni clear it. After Ostatni it is true while the last record
            // is still current.
            get;
        }

        /// <summary>
        /// id dokumentu
        /// </summary>
        [DispId(9)]
        int id_dok
        {
            // Dokumenty always returns 0 here; pid identifies the document.
            get;
        }

        /// <summary>
        /// Data dokumentu
        /// </summary>
        [DispId(10)]
        DateTime data_dok
        {
            // Cast straight from the data column and not reset by ClearFields.
            get;
        }

        /// <summary>
        /// Id bazy towarów związanej z dokumentem
        /// </summary>
        [DispId(11)]
        int id_bazy
        {
            // Read from the id_bazy_api column; 0 when it is missing or NULL.
            get;
        }

        /// <summary>
        /// Nazwa dokumentu
        /// </summary>
        [DispId(12)]
        string symbol_dok
        {
            // Read from the nazwa column.
            get;
        }

        /// <summary>
        /// Id typu dokumentu (1-BOM,2-PZ,3-MM,ponad 100 typ użytkownika
        /// </summary>
        [DispId(13)]
        int id_typu_dok
        {
            // Dokumenty returns 0 after every record move. Its setter is not part of this
            // interface.
            get;
        }

        /// <summary>
        /// ID kontrahenta
        /// </summary>
        [DispId(14)]
        int id_kontrahe
        {
            // The counterparty's id from kontrahenci, looked up by the pid stored on the document;
            // 0 when not found.
            get;
        }

        /// <summary>
        /// Nazwa terminala ktory przsyłał dokument
        /// </summary>
        [DispId(15)]
        string nazwa_terminala
        {
            get;
        }

        /// <summary>
        /// Kolejny unikalny numer dokumentu wysyłanego z terminala
        /// </summary>
        [DispId(16)]
        int nr_paczki
        {
            // Cast straight from the row, so a NULL throws during the record move.
            get;
        }

        /// <summary>
        /// Zwraca iterator do pozycji dokumentu
        /// </summary>
        /// <returns>Obiekt klasy PozDok</returns>
        [DispId(17)]
        Poz_Dok DajPozyDok();

        /// <summary>
        /// Triger do zdarzenia Utworzono NOWY DOKUMENT
        /// </summary>
        [DispId(18)]
        IntPtr Event_NoweDok
        {
            // The function is called from the polling timer's thread-pool thread, not the thread
            // that set it. It must stay valid for as long as the object polls.
            get;
            set;
        }

        /// <summary>
        /// Zwraca czy w aktywnym zestawie znajdują się utworzone dokumenty
        /// </summary>
        /// <returns>prawda-tak znajdują się,fałsz-nie znajdują się</returns>
        [DispId(19)]
        bool CzySaDokumenty();

        /// <summary>
        /// Typ dokumentu
        /// </summary>
        [DispId(20)]
        string typ
        {
            // Text of the typ column; empty for NULL.
            get;
        }

        /// <summary>
        /// Czy dokument jest kompletacją
        /// </summary>
        [DispId(21)]
        bool kompletacja
        {
            // A NULL column reads as false.
            get;
        }

        /// <summary>
        /// Rzeczywisty PID dokumentu
        /// </summary>
        [DispId(22)]
        int pid
        {
            // Key used to read the line items through poz_dok.id and to delete the document.
            get;
        }

        /// <summary>
        /// Zassuwa bardziej szczegółową informację o dokumencie
        /// </summary>
        /// <param name="pid">PID dokumentu</param>
        /// <returns>Prawda-znaleziono,fałsz-nie znaleziono</returns>
        [DispId(23)]
        bool ZnajdzDok(int pid);

    }

    /// <summary>
    /// Pobija kontrahenta z serwera kontrahentów
    /// </summary>
    [ComVisible(true),
    Guid("CC25A2A0-6701-7145-10A2-975EA5638837")]
    public interface IKontrahenci
    {
        /// <summary>
        /// Usuwa wszystkie dane kontrahenta
        /// </summary>
        [DispId(1)]
        void UsunWszystko();

        /// <summary>
        /// Wstawia nowego kontrahenta do bazy
        /// </summary>
        /// <param name="typ">Typ kontrahenta 'k'-krajowy ,'z'-zagraniczny</param>
        /// <param name="nazwa">Nazwa</param>
        /// <param name="id">ID</param>
        /// <returns>prawaa-sukces,fałsz-niepowodzenie</returns>
        [DispId(2)]
        bool Dodaj(string typ, string nazwa, int id);

        /// <summary>
        /// Usuwa wybranego kontrahenta
        /// </summary>
        /// <param name="nip">Identyfikator kontrahenta</param>
        [DispId(3)]
        void Usun(string nip);
    }

    /// <summary>
    /// Iteruje listę nowych towarów
    /// </summary>
    [ComVisible(true),
    Guid("B7B295E7-22B3-4938-B61E-87FD4A7E0617")]
    public interface INoweTowary
    {
        /// <summary>
        /// kod kreskowy towaru
        /// </summary>
        [DispId(1)]
        string ean
        {
            // null after the fields are cleared; a NULL column reads as empty.
            get;
        }

        /// <summary>
        /// wazwa towaru
        /// </summary>
        [DispId(2)]
        string nazwa
        {
            get;
        }

        /// <summary>
        /// cena towaru
        /// </summary>
        [DispId(3)]
        double cena
        {
            // 0 when the column is NULL.
            get;
        }

        /// <summary>
        /// ilość towarów pozostałych do przetworzenia
        /// </summary>
        [DispId(4)]
        int ile_poz
        {
            // Rows left in the loaded set. Usun lowers it.
            get;
        }

        /// <summary>
        /// Czy osiągnięto koniec
        /// </summary>
        [DispId(5)]
        bool Koniec
        {
            // Ostatni sets it while the last record stays current. Pierwszy clears it.
            get;
        }

        /// <summary>
        /// Ustawia poprzedni rekord w bazie
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-osiągnięto początek bazy</returns>
        [DispId(6)]
        bool Poprzedni();

        /// <summary>
        /// Ustawia pierwszy rekord
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-lub baza jest pusta, lub wystąpił błąd</returns>
        [DispId(7)]
        bool Pierwszy();

        /// <summary>
        /// Ustawia następny rekord
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-lub baza jest pusta, lub osiągnięto koniec bazy</returns>
        [DispId(8)]
        bool Nastepny();

        /// <summary>
        /// Ustawia ostatni rekord
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-lub baza jest pusta, lub wystąpił błąd</returns>
        [DispId(9)]
        bool Ostatni();

        /// <summary>
        /// Odświeża dokumenty
        /// </summary>
        [DispId(10)]
        void Odswiez();

        /// <summary>
        /// Usuwa ze zrealizowanego zestawu
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-błąd lub wszystkie rekordy zostały już usunięte</returns>
        [DispId(11)]
        bool Usun();


        /// <summary>
        /// Event towaru nie istniejącego w głównej bazie towarów
        /// </summary>
        [DispId(12)]
        IntPtr Event_NoweTowary
        {
            // Polled every 100 ms. Several signals between two polls give a single call.
            get;
            set;
        }

        /// <summary>
        /// Zwraca czy obecny wsiąg znajdują się towary nie istniejące w głównej bazie towarów
        /// </summary>
        /// <returns>prawda-są dane,fałsz-brak danych</returns>
        [DispId(13)]
        bool CzySaNoweTow();

        /// <summary>
        /// Id bazy do którą zostanie dodany towar
        /// </summary>
        [DispId(14)]
        int id_bazy
        {
            // The negated id column of the product row, e.g. id -7 gives 7.
            get;
        }

        /// <summary>
        /// Przechodzi do konkretnego rekordu o zadanym EAN
        /// </summary>
        /// <param name="ean">kod EAN towaru</param>
        /// <returns>Prawda-znaleziono,fałsz-nie znaleziono</returns>
        [DispId(15)]
        bool Znajdz(string ean);

        /// <summary>
        /// Informacja uzupełniająca 1
        /// </summary>
        [DispId(16)]
        string pole1
        {
            get;
        }

        /// <summary>
        /// Informacja uzupełniająca 2
        /// </summary>
        [DispId(17)]
        string pole2
        {
            get;
        }

        /// <summary>
        /// Informacja uzupełniająca 3
        /// </summary>
        [DispId(18)]
        string pole3
        {
            get;
        }

    }

   
#if ZDUBLOWANE_TYPY
    // Druga kopia: w budowie stoi pełniejsza w API_ServerTerm.cs
    /// <summary>
    /// Obsługa pozycji dokumentów
    /// </summary>
    [ComVisible(true),
    Guid("12B1B685-06BA-447a-8415-70D3A9740A9B"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPoz_Dok
    {

        /// <summary>
        /// ean towaru
        /// </summary>
        [DispId(1)]
        string ean
        {
            // null after ZnajdzPozycje finds no match.
            get;
        }

        /// <summary>
        /// Ilość towaru
        /// </summary>
        [DispId(2)]
        double ilosc
        {
            // 0 when the column is NULL.
            get;
        }

        /// <summary>
        /// Cena towaru
        /// </summary>
        [DispId(3)]
        double cena
        {
            // 0 when the column is NULL or not convertible.
            get;
        }

        /// <summary>
        /// Ilość towaru w głownej jednostce. Stosowane w transformacjach BOM->PZ lub MM
        /// </summary>
        [DispId(4)]
        double ilosc_mag
        {
            // Read from the ilosc_gm column; 0 when NULL.
            get;
        }

        /// <summary>
        /// Uwagi do pozycji
        /// </summary>
        [DispId(5)]
        string uwagi
        {
            // Read from the pole1 column. IPoz_Dok has no pole1 member.
            get;
        }

        /// <summary>
        /// Ilość pozycji w dokumencie
        /// </summary>
        [DispId(6)]
        int ile_poz
        {
            // Rows in the set loaded by the last DajPozyDok call.
            get;
        }

        /// <summary>
        /// Osiągnięto koniec dokumentu
        /// </summary>
        [DispId(7)]
        bool Koniec
        {
            // Set by Ostatni even though the last item stays current. Pierwszy clears it.
            get;
        }


        /// <summary>
        /// Druga informacja uzupełniająca
        /// </summary>
        [DispId(8)]
        string pole2
        {
            get;
        }

        /// <summary>
        /// Trzecia informacja uzupełniająca
        /// </summary>
        [DispId(9)]
        string pole3
        {
            get;
        }

        /// <summary>
        /// Nazwa towaru
        /// </summary>
        [DispId(10)]
        string nazwa
        {
            // Empty when the nazwa column is missing.
            get;
        }

        /// <summary>
        /// Znajduje towar w obecnym dokumencie. Jeżeli ean==null zostanie odczytana pierwsza pozycja w dokumencie
        /// i w tym przypadku obiekt mozna przeszukiwać instrukcjami nastepny, poprzedni,piewrszy,ostatni
        /// </summary>
        /// <param name="ean">EAN towaru. Ustaw na null jeżeli chcesz pobrać pierwszą pozycję</param>
        /// <returns>Obiekt klasy Poz_Dok</returns>
        [DispId(11)]
        Poz_Dok ZnajdzPozycje(string ean);
    }
#endif
}
