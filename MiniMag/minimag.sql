-- Struktura bazy danych minimag.sdf (plik SQLite), zakładana przy pierwszym starcie,
-- gdy pliku bazy jeszcze nie ma. Odpowiada bazie po wszystkich krokach ConverDB
-- (parametry.verDB = VerNew = 50), więc przy starcie nie wykonuje się żadna konwersja.
-- Typy kolumn jak w SQL Server CE (nvarchar, int, bit, numeric, datetime, ...),
-- kolumny IDENTITY to INTEGER PRIMARY KEY AUTOINCREMENT.
-- Każde polecenie kończy się średnikiem na końcu linii (w komentarzach nie ma go na końcu).

-- Tablice bez DDL w kodzie (były w minimag.sdf z instalatora)

CREATE TABLE sklepy (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    id int,
    nazwa nvarchar(50)
);

CREATE TABLE bazy (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    id int,
    nazwa nvarchar(50),
    id_kasy int,
    zm_slownikow bit DEFAULT 0
);

CREATE TABLE kasy (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    nazwa nvarchar(50),
    model nvarchar(50),
    opis nvarchar(100),
    nr_fiskalny nvarchar(20),
    nr_kasy int,
    gen nvarchar(5),
    ver int,
    id_kasy int,
    max_towarow int,
    max_grupy int,
    max_litery int,
    max_poz_wielokod int,
    max_cyfr_wielokod int,
    prima bit,
    czy_ean bit,
    liczniki bit,
    modul_fiskalny bit,
    wolne_rek_fiskalne int,
    pid_sklepu int,
    pid_bazy int,
    nr_com int,
    boud int,
    aktywna bit,
    inicjalizacja bit,
    data_wykrycia datetime,
    data_ost_aktual datetime,
    data_ost_rej_sprz datetime,
    nip nvarchar(20),
    mux int,
    mux2 int,
    telefon nvarchar(100),
    port int,
    haslo nvarchar(20),
    wybieranie nchar(1),
    plik_at nvarchar(20),
    timeout int,
    timeout_at int,
    timeout_modemu int,
    retransmisje int,
    auto_detect bit
);

CREATE TABLE grupy (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    id int,
    grupa nvarchar(50),
    pid_bazy int
);

CREATE TABLE jm (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    id int,
    jm nvarchar(20),
    mp int,
    pid_bazy int,
    przelicznik numeric(10,3) DEFAULT 1
);

CREATE TABLE vat (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    id int,
    vat numeric(10,2),
    symbol nvarchar(10),
    pid_bazy int
);

CREATE TABLE produkty (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    plu int,
    nazwa nvarchar(100),
    ean nvarchar(20),
    cena numeric(18,2),
    cena_zak numeric(18,2),
    data_zak datetime,
    op bit,
    bl bit,
    opis nvarchar(100),
    mp int,
    operacja nvarchar(1),
    nr_wagi int,
    STOP bit,
    skasowany bit DEFAULT 0,
    id_vat int,
    id_jm int,
    id_grupy int,
    pid_vat int,
    pid_jm int,
    pid_grupy int,
    pid_bazy int,
    pid_plu_zwiaz int,
    wyl_zrn bit,
    wpr_ceny bit,
    lista_podr bit,
    licz_starz int,
    pkwiu nvarchar(30),
    dluga_nazwa nvarchar(100),
    kontrola_marzy int DEFAULT 0,
    ilosc_jedn numeric(10,3) DEFAULT 1
);

CREATE TABLE aktualizacje (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    plu int,
    pid_kasy int,
    pid_towaru int,
    attr nvarchar(1),
    czas datetime,
    wydrukowana int DEFAULT 0
);

CREATE TABLE wiazania (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    pid_kasy int,
    plu1 int,
    plu2 int
);

-- znak = aktualizacje.attr / produkty.operacja, tekst = opis operacji
CREATE TABLE komunikaty (
    znak nvarchar(1),
    tekst nvarchar(100)
);

-- Bez nr_sklepu i nr_kasy z nieużywanego MainForm.sprzedazToolStripMenuItem_Click:
-- nr_kasy obok kasy.nr_kasy czyni ORDER BY nr_kasy w TabSales niejednoznacznym.
CREATE TABLE sprzedaz (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    nr_raportu int,
    nr_paragonu int,
    lp int,
    zwrot bit,
    plu int,
    ilosc numeric(10,3),
    wartosc numeric(10,2),
    data datetime,
    pid_kasy int,
    pid_towaru int,
    nr_platnosci int,
    nip nvarchar(15)
);

-- Ponowny odczyt tej samej sprzedaży z kasy: wiersze już zapisane są odrzucane jako
-- powtórzony klucz (HandleEcr.ReadSales liczy tylko nowe pozycje, SqlDB.CopyTable
-- nadaje zwrotom nowy nr_raportu, gdy wstawienie się nie uda).
CREATE UNIQUE INDEX wg_paragonu ON sprzedaz (pid_kasy, nr_raportu, nr_paragonu, lp);

-- Tablice czyszczone tylko przez Tools.ResetAllDB; kod nie czyta ich kolumn
CREATE TABLE filtry (
    pid INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE filtry_items (
    pid INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE konfig_raport (
    pid INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE logowanie (
    pid INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE wagi (
    pid INTEGER PRIMARY KEY AUTOINCREMENT
);

-- Tablice kopiowane w ConverDB (krok 1) z minimag_new.sdf, z kolumnami dodanymi w dalszych krokach

-- Bez kolumny nip: lista faktur (SqlDB.GetSQLFillGridCommand) bierze nip z kontrahenci.
CREATE TABLE faktura (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    nr_faktury nvarchar(30),
    data_sprzedazy datetime,
    data_wystawienia datetime,
    platnosc nvarchar(15),
    rachunek nvarchar(50),
    k_nazwa nvarchar(100),
    k_adres nvarchar(60),
    k_miasto nvarchar(60),
    k_kod nvarchar(6),
    k_nip nvarchar(15),
    zmienia_stan_mag bit DEFAULT 0,
    nr_paragonu int,
    pid_kasy int,
    nr_raportu int,
    pid_kontrahenta int,
    referencja nvarchar(25),
    platnosc2wart numeric(10,2),
    platnosc2 nvarchar(15),
    rabat_kwota numeric(10,2) DEFAULT 0,
    rabat_procent numeric(10,2) DEFAULT 0,
    b0 numeric(10,2) DEFAULT 0,
    b1 numeric(10,2) DEFAULT 0,
    b2 numeric(10,2) DEFAULT 0,
    b3 numeric(10,2) DEFAULT 0,
    b4 numeric(10,2) DEFAULT 0,
    b5 numeric(10,2) DEFAULT 0,
    b6 numeric(10,2) DEFAULT 0,
    rodzaj int DEFAULT 0,
    narzut int DEFAULT 0,
    extra_nr_paragonu nvarchar(30),
    pid_fv int,
    przyczyna_kor nvarchar(100),
    uwagi nvarchar(4000),
    pid_odbiorcy int DEFAULT 0,
    gut_1 bit DEFAULT 0,
    gut_2 bit DEFAULT 0,
    gut_3 bit DEFAULT 0,
    gut_4 bit DEFAULT 0,
    gut_5 bit DEFAULT 0,
    gut_6 bit DEFAULT 0,
    gut_7 bit DEFAULT 0,
    gut_8 bit DEFAULT 0,
    gut_9 bit DEFAULT 0,
    gut_10 bit DEFAULT 0,
    gut_11 bit DEFAULT 0,
    gut_12 bit DEFAULT 0,
    gut_13 bit DEFAULT 0,
    sw bit DEFAULT 0,
    ee bit DEFAULT 0,
    tp bit DEFAULT 0,
    tt_wnt bit DEFAULT 0,
    tt_d bit DEFAULT 0,
    mr_t bit DEFAULT 0,
    mr_uz bit DEFAULT 0,
    i_42 bit DEFAULT 0,
    i_63 bit DEFAULT 0,
    b_spv bit DEFAULT 0,
    b_spv_dostawa bit DEFAULT 0,
    b_spv_prowizja bit DEFAULT 0,
    mpp bit DEFAULT 0,
    netto numeric(10,2) DEFAULT 0,
    brutto numeric(10,2) DEFAULT 0,
    vat numeric(10,2) DEFAULT 0,
    nazwa_skrocona_faktura nvarchar(100)
);

CREATE UNIQUE INDEX wg_nr_faktura ON faktura (nr_faktury);

CREATE TABLE kontrahenci (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    nazwa nvarchar(100),
    nip nvarchar(15),
    miasto nvarchar(60),
    adres nvarchar(60),
    kod nvarchar(6),
    nazwa_skrocona nvarchar(100)
);

CREATE TABLE produkty_faktury (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    pid_faktury int,
    nazwa nvarchar(120),
    ilosc numeric(10,3),
    jm nvarchar(20),
    cena_brutto numeric(10,2),
    vat nvarchar(10),
    pkwiu nvarchar(30),
    id_magazynu int,
    pid_towaru int,
    wart_netto numeric(10,2),
    wart_vat numeric(10,2),
    wart_brutto numeric(10,2),
    rabat_kwota numeric(10,2) DEFAULT 0,
    rabat_procent numeric(10,2) DEFAULT 0,
    roznica numeric(10,3) DEFAULT 0
);

CREATE TABLE wielokody (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    plu int,
    ean nvarchar(20),
    pid_towaru int,
    pid_bazy int
);

CREATE UNIQUE INDEX wg_ean ON wielokody (ean, pid_bazy);

CREATE TABLE parametry (
    nazwa nvarchar(100),
    wartosc nvarchar(4000)
);

CREATE UNIQUE INDEX wg_nazwy ON parametry (nazwa);

-- Tablice zakładane w ConverDB (stan po kroku 50)

CREATE TABLE magazyn (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    nazwa nvarchar(50) NOT NULL,
    data_utw datetime DEFAULT (datetime('now','localtime')),
    pid_sklepu int NOT NULL,
    pid_bazy int NOT NULL,
    skasowany bit DEFAULT 0,
    id_inte int,
    data_aktywnosci datetime
);

CREATE TABLE magazyn_produkty (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    id_mag int NOT NULL,
    pid_towaru int NOT NULL,
    ilosc numeric(10,3) DEFAULT 0.000,
    ilosc_max numeric(10,3),
    ilosc_min numeric(10,3)
);

CREATE INDEX i_po_mag ON magazyn_produkty (pid_towaru, id_mag);

CREATE TABLE bom (
    pid_bom INTEGER PRIMARY KEY AUTOINCREMENT,
    nr_dok nvarchar(20) NOT NULL,
    data_utw datetime DEFAULT (datetime('now','localtime')),
    pid_mag int NOT NULL,
    data_save datetime,
    m_save bit DEFAULT 0
);

CREATE TABLE produkty_bom (
    pid_prod_bom INTEGER PRIMARY KEY AUTOINCREMENT,
    pid_bom int NOT NULL,
    pid_towaru int NOT NULL,
    ilosc numeric(10,3)
);

CREATE TABLE pz (
    pid_pz INTEGER PRIMARY KEY AUTOINCREMENT,
    nr_dok nvarchar(20) NOT NULL,
    data_utw datetime DEFAULT (datetime('now','localtime')),
    pid_mag int NOT NULL,
    k_nazwa nvarchar(100) NOT NULL,
    k_adres nvarchar(60) NOT NULL,
    k_miasto nvarchar(60) NOT NULL,
    k_kod nvarchar(6) NOT NULL,
    k_nip nvarchar(15) NOT NULL,
    pid_kontrahenta int,
    dok_powiazany nvarchar(20),
    inte bit DEFAULT 0,
    suma_wartosci_pz numeric(10,2) DEFAULT 0,
    ilosc_pozycji int DEFAULT 0
);

CREATE TABLE produkty_pz (
    pid_prod_pz INTEGER PRIMARY KEY AUTOINCREMENT,
    pid_pz int NOT NULL,
    pid_towaru int NOT NULL,
    ilosc numeric(10,3) NOT NULL,
    cena_zak numeric(18,2)
);

CREATE TABLE mm (
    pid_mm INTEGER PRIMARY KEY AUTOINCREMENT,
    nr_dok nvarchar(20) NOT NULL,
    data_utw datetime DEFAULT (datetime('now','localtime')),
    pid_mag_zrod int NOT NULL,
    pid_mag_doc int NOT NULL,
    data_save datetime,
    m_save bit DEFAULT 0
);

CREATE TABLE produkty_mm (
    pid_prod_mm INTEGER PRIMARY KEY AUTOINCREMENT,
    pid_mm int NOT NULL,
    pid_towaru_w int NOT NULL,
    pid_towaru_p int NOT NULL,
    ilosc numeric(10,3) NOT NULL
);

CREATE TABLE polaczenia_kas (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    pid_kasy int,
    auto_detect bit DEFAULT 1,
    port tinyint,
    szybkosc int,
    muxt tinyint,
    kanal tinyint,
    timeout smallint,
    timeout_at smallint,
    wybieranie nvarchar(1),
    nr_tel nvarchar(50),
    haslo nvarchar(50),
    retransmisja tinyint,
    ip nvarchar(200),
    typ_modem tinyint,
    pin_gsm smallint
);

CREATE TABLE zwrot (
    pid_zwrot INTEGER PRIMARY KEY AUTOINCREMENT,
    nr_dok nvarchar(20) NOT NULL,
    data_utw datetime DEFAULT (datetime('now','localtime')),
    pid_mag int NOT NULL,
    dok_powiazany nvarchar(20),
    inte bit DEFAULT 0
);

CREATE TABLE produkty_zwrot (
    pid_prod_zwrot INTEGER PRIMARY KEY AUTOINCREMENT,
    pid_zwrot int NOT NULL,
    pid_towaru int NOT NULL,
    ilosc numeric(10,3) NOT NULL
);

CREATE TABLE przeceny (
    id_przeceny INTEGER PRIMARY KEY AUTOINCREMENT,
    pid_tow int NOT NULL,
    data_utw datetime DEFAULT (datetime('now','localtime')),
    id_ceny int NOT NULL,
    wartosc numeric(18,2),
    zatw bit DEFAULT 0,
    aktual bit DEFAULT 1
);

CREATE TABLE harmonogramy (
    id_harm INTEGER PRIMARY KEY AUTOINCREMENT,
    nazwa nvarchar(70),
    data_utw datetime DEFAULT (datetime('now','localtime')),
    opcja int NOT NULL,
    pon bit DEFAULT 0,
    wt bit DEFAULT 0,
    sr bit DEFAULT 0,
    czw bit DEFAULT 0,
    pt bit DEFAULT 0,
    so bit DEFAULT 0,
    nd bit DEFAULT 0,
    godz nvarchar(10),
    od_godz nvarchar(10),
    do_godz nvarchar(10),
    co_ile int DEFAULT 60,
    aktywny bit DEFAULT 1
);

CREATE TABLE harmonogram_pozycje (
    id_hp INTEGER PRIMARY KEY AUTOINCREMENT,
    id_harm int NOT NULL,
    pid_kasy int NOT NULL,
    ostatni_odczyt datetime
);

CREATE TABLE spis (
    id_spisu INTEGER PRIMARY KEY AUTOINCREMENT,
    nr_dok nvarchar(70),
    data_utw datetime DEFAULT (datetime('now','localtime')),
    pid_mag int NOT NULL,
    data_save datetime,
    m_save bit DEFAULT 0,
    if_cena_zak bit DEFAULT 0
);

CREATE TABLE spis_pozycje (
    id_spoz INTEGER PRIMARY KEY AUTOINCREMENT,
    id_spisu int NOT NULL,
    pid_towaru int NOT NULL,
    stan numeric(10,3),
    stwierdzono numeric(10,3),
    cena numeric(18,2),
    uwagi nvarchar(120)
);

CREATE TABLE platnosci (
    nr int NOT NULL,
    nazwa nvarchar(100),
    STOP bit,
    pid INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE korekty (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    pid_towaru int NOT NULL,
    ilosc numeric(10,3),
    data datetime
);

CREATE TABLE rw (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    nr_dok nvarchar(20),
    data_utw datetime,
    pid_mag int
);

CREATE TABLE produkty_rw (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    pid_rw int,
    pid_towaru int,
    ilosc numeric(10,3)
);

CREATE TABLE parag_fv (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    pid_fv int,
    pid_parag int
);

CREATE TABLE vat_zakupu (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    nr_dok nvarchar(50),
    dataZakupu datetime,
    dataWplywu datetime,
    nazwa nvarchar(200),
    adres nvarchar(200),
    nip nvarchar(30),
    netto numeric(10,2),
    vat numeric(10,2),
    k_n nvarchar(10),
    k_v nvarchar(10),
    pid_pz int,
    dowod_nabycia nvarchar(10),
    mpp bit DEFAULT 0,
    imp bit DEFAULT 0
);

CREATE TABLE jpk_sprzedaz_vat (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    k_xx nvarchar(25),
    kwota numeric(10,2),
    pid_fv int,
    rodzaj int DEFAULT 0
);

CREATE TABLE jpk_xml (
    pid INTEGER PRIMARY KEY AUTOINCREMENT,
    typ nvarchar(100),
    plik nvarchar(1000),
    data datetime,
    od datetime,
    do datetime
);

CREATE TABLE wz (
    pid_wz INTEGER PRIMARY KEY AUTOINCREMENT,
    nr_dok nvarchar(20) NOT NULL,
    data_utw datetime DEFAULT (datetime('now','localtime')),
    pid_mag int NOT NULL,
    k_nazwa nvarchar(100) NOT NULL,
    k_adres nvarchar(60) NOT NULL,
    k_miasto nvarchar(60) NOT NULL,
    k_kod nvarchar(6) NOT NULL,
    k_nip nvarchar(15) NOT NULL,
    pid_kontrahenta int,
    dok_powiazany nvarchar(20)
);

CREATE TABLE produkty_wz (
    pid_prod_wz INTEGER PRIMARY KEY AUTOINCREMENT,
    pid_wz int NOT NULL,
    pid_towaru int NOT NULL,
    ilosc numeric(10,3) NOT NULL,
    cena_zak numeric(18,2)
);

-- Dane początkowe

-- Wersja bazy = ConverDB.VerNew: ConverOldToNew nie zmienia nowego pliku
INSERT INTO parametry (nazwa, wartosc) VALUES ('verDB', '50');

-- Zakładka kasy (TabKasa.load_grids) łączy aktualizacje.attr z komunikaty.znak złączeniem
-- wewnętrznym: bez tych wierszy listy zaległych aktualizacji są zawsze puste.
-- Tekst dla 'E' jak w ConverDB (krok 10).
INSERT INTO komunikaty (znak, tekst) VALUES ('N', 'Nowy towar');
INSERT INTO komunikaty (znak, tekst) VALUES ('M', 'Modyfikacja');
INSERT INTO komunikaty (znak, tekst) VALUES ('D', 'Usunięcie');
INSERT INTO komunikaty (znak, tekst) VALUES ('E', 'Modyfikacja nazwy');
