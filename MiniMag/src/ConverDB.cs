/*
 * Brings the working MiniMag SQL Server CE database up to schema version VerNew, keeps a backup
 * copy of it, and records the new version in the parametry table. ConverOldToNew reads the stored
 * verDB value and runs every numbered step whose number is above it, in ascending order. Each step
 * sends DDL or data updates through FTD.DB. Step 1 also rebuilds tables from the column
 * definitions of the template file minimag_new.sdf, read through ConnectionToDB. If that copy is
 * cancelled or fails, the working file is restored from the backup named by GetBackUpFileName;
 * otherwise WriteVersionDBToDB stores VerNew.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Threading;

namespace MiniMag
{
    /// <summary>
    /// Recovery in ConverOldToNew restores the file that MakeBackUp writes, and both use
    /// GetBackUpFileName, so a backup has to exist before a conversion for that path to have
    /// anything to restore. The class keeps per-instance state: the template connection, the
    /// adapter and the helper object.
    /// </summary>
    class ConverDB
    {
        /// <summary>
        /// Connection to the template file minimag_new.sdf. It is created inside ConverOldToNew and
        /// used only by GetDTFromDB to read column schemas, so GetDTFromDB must not be called
        /// before ConverOldToNew assigns it.
        /// </summary>
        private System.Data.SqlServerCe.SqlCeConnection ConnectionToDB;
        /// <summary>
        /// Holds the background thread started by step 13, which fills the przeceny table. Nothing
        /// in this class waits for the thread, so the remaining steps and the version write run
        /// while it is still working.
        /// </summary>
        private Thread trd;
        /// <summary>
        /// Every command against the converted database, and every version read or write, goes
        /// through this one helper instance.
        /// </summary>
        private GridSuport FTD = new GridSuport();
        /// <summary>
        /// A single adapter is reused by every GetDTFromDB call; each call replaces its
        /// SelectCommand before filling.
        /// </summary>
        private System.Data.SqlServerCe.SqlCeDataAdapter SQA = new System.Data.SqlServerCe.SqlCeDataAdapter();
        /// <summary>
        /// Target schema version and the upper bound of the step chain in ConverOldToNew. A new
        /// step needs this value raised and a matching "VerOld &lt; N" block. GetBackUpFileName
        /// also derives from this value, so raising it changes the backup file name.
        /// </summary>
        private int VerNew = 50;

        /// <summary>
        /// Procedura zapisu verDB do bazy danych
        /// </summary>
        public void WriteVersionDBToDB()
        {
            // The update runs first and the select afterwards. When a verDB row already exists,
            // the update sets it and the select returns a value, so no second row is inserted.
            FTD.SqlDB.LinkToDB("update parametry set wartosc='" + VerNew + "' where nazwa='verDB'");
            object dbver = FTD.SqlDB.LinkToDB("select wartosc from parametry where nazwa='verDB'");
            // A null result means there was no verDB row for the update to change, so the row is
            // inserted with VerNew. The unique index wg_nazwy on parametry.nazwa, built in step 1,
            // would also reject a duplicate.
            if (dbver == null)
            {
                FTD.SqlDB.LinkToDB("insert into parametry (nazwa,wartosc) values('verDB','" + VerNew + "')");
            }
        }

        /// <summary>
        /// Metoda backup'owania lini minimag.sdf
        /// </summary>
        public bool MakeBackUp()
        {
            // Sprawdza czy plik kopii zapasowej juz istnieje
            string fileName = GetBackUpFileName();
            // A backup that already exists is kept as is and counts as success. The file from the
            // first attempt therefore survives later runs, and a retried conversion still restores
            // the state from before the first attempt.
            if (File.Exists(fileName))
            {
                return true;
            }

            // Kopiuje plik bazy danych do backupu
            File.Copy(MainForm.m_basePath, fileName, true);
            // File.Copy overwrites a target of the same name. The existence check afterwards turns
            // a missing copy into a false result after an error message, and the caller sees that
            // result.
            if (!File.Exists(fileName))
            {
                MessageBox.Show("Błąd kopiowania pliku minimag.sdf -> " + fileName, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Metoda konwersji bazy danych do nowej wersji
        /// </summary>
        public bool ConverOldToNew()
        {
            // Inicjacja zmiennych
            Int32 VerOld = 0;
            // Reading verDB is the first database access. Any exception is treated as the file
            // being locked by another process, and the method returns false without changing
            // anything.
            try
            {
                object dbver = FTD.SqlDB.LinkToDB("select wartosc from parametry where nazwa='verDB'");
                // When no verDB row exists, VerOld stays 0, so every step from 1 to VerNew runs. A
                // stored value above VerNew fails every "VerOld < N" test, so no step runs at all.
                if (dbver != null) VerOld = Convert.ToInt32(dbver.ToString());

            }
            catch
            {
                // False here tells the caller not to continue starting the program. No backup or
                // schema change has happened at this point.
                MessageBox.Show("Baza danych jest używana przez inny program. \nProgram miniMAG nie zostanie uruchomiony.", 
                    MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Sprawdza czy wersja bazy danych jest aktualna. Jezeli jest zatrzymuje procedure.
            if (VerNew == VerOld) return true;

            // Sprawdza czy istnieje baza danych z nowymi tablicami
            if (File.Exists("minimag_new.sdf") == false)
            {
                // The file is looked up by a relative name, so it resolves against the process's
                // current directory. The schema copy in step 1 needs this template, so the method
                // stops with false before any step runs.
                MessageBox.Show("Brak bazy danych MINIMAG_NEW.SDF\nKonwersja bazy niemożliwa!\nPowtórz instalację.", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }    

            // Ustawia baze do konwersji
            this.ConnectionToDB = new System.Data.SqlServerCe.SqlCeConnection("Data Source=Minimag_new.sdf;Max Database Size=1024");
            // ConnectionToDB is created here but never opened explicitly. SqlCeDataAdapter.Fill in
            // GetDTFromDB opens a closed connection for the duration of the fill and then closes
            // it again.
            System.Threading.Thread.Sleep(1000);

            // Zmienna zarzadza tworzeniem nowej tablicy jezeli w tablicy jest juz jakas zawartosc
            bool isCreateTable = true;

            // Zmiany strukur
            if (VerOld < 1)
            {
                // Step 1 rebuilds five tables from the template's definitions. Each call runs only
                // while the previous one returned true, so one Cancel answer or one failed create
                // skips every later table and index in this step. isCreateTable then stays false
                // and leads to the restore at the end.
                isCreateTable = CreateTableFromDT("faktura");
                // The unique index is built right after its table and only when the table step
                // succeeded. That includes the case where the user chose to keep an existing
                // non-empty faktura table.
                if (isCreateTable) FTD.DB.SQLCmd("CREATE UNIQUE INDEX wg_nr_faktura ON faktura (nr_faktury)", null, SqlDB.ValidateKey.None);
                if (isCreateTable) isCreateTable = CreateTableFromDT("kontrahenci");
                if (isCreateTable) isCreateTable = CreateTableFromDT("produkty_faktury");
                if (isCreateTable) isCreateTable = CreateTableFromDT("wielokody");
                if (isCreateTable) FTD.DB.SQLCmd("CREATE UNIQUE INDEX wg_ean ON wielokody (ean,pid_bazy)", null, SqlDB.ValidateKey.None);
                if (isCreateTable) isCreateTable = CreateTableFromDT("parametry");
                // The unique index on parametry.nazwa makes verDB and every other parameter name
                // single-row, which the reads in WriteVersionDBToDB and licz_vat depend on.
                if (isCreateTable) FTD.DB.SQLCmd("CREATE UNIQUE INDEX wg_nazwy ON parametry (nazwa)", null, SqlDB.ValidateKey.None);
            }

            // The steps are cumulative and ordered. A database at version 47 runs only the blocks
            // for 48, 49 and 50, and one at 0 runs all of them. Later blocks depend on columns and
            // tables added by earlier ones, such as faktura.b0..b6 from step 22 used in step 44,
            // so blocks must not be reordered. Apart from step 1, none of them checks
            // isCreateTable.
            if (VerOld < 2)
            {
                FTD.DB.SQLCmd("ALTER TABLE produkty_faktury ALTER COLUMN nazwa nvarchar(60)");
            }

            if (VerOld < 3)
            {
                // Individual SQLCmd results are not checked in these steps. A column that already
                // exists, or a failed statement, does not stop the chain, and the version is still
                // written at the end.
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN platnosc nvarchar(15)");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN rachunek nvarchar(50)");
            }

            if (VerOld < 4)
            {
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN k_nazwa nvarchar(100)");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN k_adres nvarchar(60)");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN k_miasto nvarchar(60)");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN k_kod nvarchar(6)");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN k_nip nvarchar(15)");
                FTD.DB.SQLCmd("ALTER TABLE kasy ADD COLUMN nip nvarchar(20)");
                FTD.DB.SQLCmd("ALTER TABLE kasy ADD COLUMN mux int");
                FTD.DB.SQLCmd("ALTER TABLE kasy ADD COLUMN mux2 int");
                FTD.DB.SQLCmd("ALTER TABLE kasy ADD COLUMN telefon nvarchar(100)");
                FTD.DB.SQLCmd("ALTER TABLE kasy ADD COLUMN port int");
                FTD.DB.SQLCmd("ALTER TABLE kasy ADD COLUMN haslo nvarchar(20)");
                FTD.DB.SQLCmd("ALTER TABLE kasy ADD COLUMN wybieranie nchar(1)");
                FTD.DB.SQLCmd("ALTER TABLE kasy ADD COLUMN plik_at nvarchar(20)");
                FTD.DB.SQLCmd("ALTER TABLE kasy ADD COLUMN timeout int");
                FTD.DB.SQLCmd("ALTER TABLE kasy ADD COLUMN timeout_at int");
                FTD.DB.SQLCmd("ALTER TABLE kasy ADD COLUMN timeout_modemu int");
                FTD.DB.SQLCmd("ALTER TABLE kasy ADD COLUMN retransmisje int");
                FTD.DB.SQLCmd("ALTER TABLE kasy ADD COLUMN auto_detect bit");
            }

            if (VerOld < 5)
            {
                // Adding the column, setting a default, and then updating every row are three
                // separate steps, because the default applies only to rows inserted later.
                // Existing bazy rows would keep null without the explicit update. The same pattern
                // recurs in steps 7, 13, 17 and 34.
                FTD.DB.SQLCmd("ALTER TABLE bazy ADD COLUMN zm_slownikow BIT");
                FTD.DB.SQLCmd("ALTER TABLE bazy ALTER COLUMN zm_slownikow SET DEFAULT 0");
                FTD.DB.SQLCmd("update bazy set zm_slownikow=0");
            }

            if (VerOld < 6)
            {
                // First form of magazyn. Step 7 drops it and recreates it with a skasowany column,
                // so a database coming from version 5 or lower passes through both forms in one
                // run.
                string commandText = "CREATE TABLE magazyn ( ";
                commandText += "id INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "nazwa nvarchar(50) NOT NULL, ";
                commandText += "data_utw datetime DEFAULT getdate(), ";
                commandText += "pid_sklepu INT NOT NULL, ";
                commandText += "pid_bazy INT NOT NULL ";
                commandText += ");";

                // Each CREATE TABLE is a separate command sent as soon as its text is complete. An
                // error in one table does not prevent the next one from being attempted.
                FTD.DB.SQLCmd(commandText);

                commandText = "CREATE TABLE magazyn_produkty ( ";
                commandText += "pid INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "id_mag INT NOT NULL, ";
                commandText += "pid_towaru INT NOT NULL, ";
                commandText += "ilosc INT DEFAULT 0, ";
                commandText += "ilosc_max INT,";
                commandText += "ilosc_min INT ";
                commandText += ");";

                FTD.DB.SQLCmd(commandText);

                commandText = "";
                // This composite index covers lookups of one product's stock across warehouses. It
                // is dropped along with magazyn_produkty in step 7 and is not rebuilt there.
                commandText = "CREATE INDEX i_po_mag ON magazyn_produkty(pid_towaru, id_mag)";
                FTD.DB.SQLCmd(commandText);

                FTD.DB.SQLCmd("ALTER TABLE produkty ADD COLUMN wyl_zrn bit");
                FTD.DB.SQLCmd("ALTER TABLE produkty ADD COLUMN wpr_ceny bit");
                FTD.DB.SQLCmd("ALTER TABLE produkty ADD COLUMN lista_podr bit");
                FTD.DB.SQLCmd("ALTER TABLE produkty ADD COLUMN licz_starz int");
            }

            if (VerOld < 7)
            {
                string commandText = "CREATE TABLE bom ( ";
                commandText += "pid_bom INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "nr_dok nvarchar(20) NOT NULL, ";
                commandText += "data_utw datetime DEFAULT getdate(), ";
                commandText += "pid_mag INT NOT NULL, ";
                commandText += "data_save datetime, ";
                commandText += "m_save BIT DEFAULT 0 ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);

                commandText = "CREATE TABLE produkty_bom ( ";
                commandText += "pid_prod_bom INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "pid_bom INT NOT NULL, ";
                commandText += "pid_towaru INT NOT NULL, ";
                commandText += "ilosc NUMERIC(10,3) ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);


                commandText = "CREATE TABLE pz ( ";
                commandText += "pid_pz INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "nr_dok nvarchar(20) NOT NULL, ";
                commandText += "data_utw datetime DEFAULT getdate(), ";
                commandText += "pid_mag INT NOT NULL, ";
                commandText += "k_nazwa nvarchar(100) NOT NULL, ";
                commandText += "k_adres nvarchar(60) NOT NULL, ";
                commandText += "k_miasto nvarchar(60) NOT NULL, ";
                commandText += "k_kod nvarchar(6) NOT NULL, ";
                commandText += "k_nip nvarchar(15) NOT NULL, ";
                commandText += "pid_kontrahenta INT, ";
                commandText += "dok_powiazany nvarchar(20) ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);

                commandText = "CREATE TABLE produkty_pz ( ";
                commandText += "pid_prod_pz INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "pid_pz INT NOT NULL, ";
                commandText += "pid_towaru INT NOT NULL, ";
                commandText += "ilosc NUMERIC(10,3) NOT NULL ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);

                commandText = "CREATE TABLE mm ( ";
                commandText += "pid_mm INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "nr_dok nvarchar(20) NOT NULL, ";
                commandText += "data_utw datetime DEFAULT getdate(), ";
                commandText += "pid_mag_zrod INT NOT NULL, ";
                commandText += "pid_mag_doc INT NOT NULL, ";
                commandText += "data_save datetime, ";
                commandText += "m_save BIT DEFAULT 0 ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);

                commandText = "CREATE TABLE produkty_mm ( ";
                commandText += "pid_prod_mm INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "pid_mm INT NOT NULL, ";
                commandText += "pid_towaru_w INT NOT NULL, ";
                commandText += "pid_towaru_p INT NOT NULL, ";
                commandText += "ilosc NUMERIC(10,3) NOT NULL ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);

                // Dropping and recreating magazyn and magazyn_produkty in step 7 carries none of
                // their rows over. A database already at version 6 loses its warehouse and stock
                // rows at this point, and the stock quantities become NUMERIC(10,3) instead of
                // INT.
                FTD.DB.SQLCmd("drop table magazyn");

                commandText = "CREATE TABLE magazyn ( ";
                commandText += "id INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "nazwa nvarchar(50) NOT NULL, ";
                commandText += "data_utw datetime DEFAULT getdate(), ";
                commandText += "pid_sklepu INT NOT NULL, ";
                commandText += "pid_bazy INT NOT NULL, ";
                commandText += "skasowany BIT DEFAULT 0 ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);

                FTD.DB.SQLCmd("drop table magazyn_produkty");

                commandText = "CREATE TABLE magazyn_produkty ( ";
                commandText += "pid INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "id_mag INT NOT NULL, ";
                commandText += "pid_towaru INT NOT NULL, ";
                commandText += "ilosc NUMERIC(10,3) DEFAULT 0.000, ";
                commandText += "ilosc_max NUMERIC(10,3),";
                commandText += "ilosc_min NUMERIC(10,3) ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);

                // Existing invoices are set to 0 right after the column and its default are added,
                // so only the later-added rows rely on the default.
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN zmienia_stan_mag BIT");
                FTD.DB.SQLCmd("ALTER TABLE faktura ALTER COLUMN zmienia_stan_mag SET DEFAULT 0");
                FTD.DB.SQLCmd("update faktura set zmienia_stan_mag=0");


                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN nr_paragonu INT");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN pid_kasy INT");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN nr_raportu INT");

                FTD.DB.SQLCmd("ALTER TABLE produkty_faktury ADD COLUMN id_magazynu INT");
                FTD.DB.SQLCmd("ALTER TABLE produkty_faktury ADD COLUMN pid_towaru INT");
            }

            if (VerOld < 8)
            {
                FTD.DB.SQLCmd("ALTER TABLE produkty alter column nazwa nvarchar(40)");
            }

            if (VerOld < 9)
            {
                string commandText = "CREATE TABLE polaczenia_kas ( ";
                commandText += "pid INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "pid_kasy INT, ";
                commandText += "auto_detect BIT DEFAULT 1,";
                commandText += "port TINYINT, ";
                commandText += "szybkosc INT, ";
                commandText += "muxt TINYINT, ";
                commandText += "kanal TINYINT, ";
                commandText += "timeout SMALLINT, ";
                commandText += "timeout_at SMALLINT, ";
                commandText += "wybieranie nvarchar(1), ";
                commandText += "nr_tel nvarchar(50), ";
                commandText += "haslo nvarchar(50), ";
                commandText += "retransmisja TINYINT, ";
                commandText += "ip nvarchar(200), ";
                commandText += "typ_modem TINYINT, ";
                commandText += "pin_gsm SMALLINT ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);
            }

            if (VerOld < 10)
            {
                FTD.DB.SQLCmd("ALTER TABLE produkty ADD COLUMN pkwiu nvarchar(30)");
                // Renaming the table, adding the new column, copying values, and dropping the old
                // column have to run in this order. If the drop ran before the copy, every
                // invoice's contractor reference would be lost.
                FTD.DB.SQLCmd("sp_rename 'kontrachenci', 'kontrahenci'");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN pid_kontrahenta INT");
                FTD.DB.SQLCmd("update faktura set pid_kontrahenta = pid_kontrachenta");
                FTD.DB.SQLCmd("ALTER TABLE faktura drop column pid_kontrachenta");
                // Besides changing the schema, step 10 inserts a single row into komunikaty with
                // znak 'E'.
                FTD.DB.SQLCmd("Insert into komunikaty(znak, tekst) values ('E', 'Modyfikacja nazwy')");            }

            if (VerOld < 11)
            {
                FTD.DB.SQLCmd("ALTER TABLE produkty_pz ADD COLUMN cena_zak NUMERIC(18,2)");
            }

            if (VerOld < 12)
            {
                // Step 16 drops this same index again, so a database converted from below 12 in
                // one run creates it and then removes it.
                FTD.DB.SQLCmd("CREATE INDEX wg_skas ON produkty (skasowany)");
            }

            if (VerOld < 13)
            {
                string commandText = "";

                commandText = "CREATE TABLE zwrot ( ";
                commandText += "pid_zwrot INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "nr_dok nvarchar(20) NOT NULL, ";
                commandText += "data_utw datetime DEFAULT getdate(), ";
                commandText += "pid_mag INT NOT NULL, ";
                commandText += "dok_powiazany nvarchar(20), ";
                commandText += "inte BIT DEFAULT 0 ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);

                commandText = "CREATE TABLE produkty_zwrot ( ";
                commandText += "pid_prod_zwrot INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "pid_zwrot INT NOT NULL, ";
                commandText += "pid_towaru INT NOT NULL, ";
                commandText += "ilosc NUMERIC(10,3) NOT NULL ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);

                FTD.DB.SQLCmd("ALTER TABLE pz ADD COLUMN inte BIT");
                FTD.DB.SQLCmd("ALTER TABLE pz ALTER COLUMN inte SET DEFAULT 0");
                FTD.DB.SQLCmd("update pz set inte=0");

                FTD.DB.SQLCmd("ALTER TABLE magazyn ADD COLUMN id_inte INT");

                commandText = "CREATE TABLE przeceny ( ";
                commandText += "id_przeceny INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "pid_tow INT NOT NULL, ";
                commandText += "data_utw datetime DEFAULT getdate(), ";
                commandText += "id_ceny INT NOT NULL, ";
                commandText += "wartosc NUMERIC(18,2), ";
                commandText += "zatw BIT DEFAULT 0, ";
                commandText += "aktual BIT DEFAULT 1 ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);

                // The przeceny fill runs on its own single-threaded-apartment thread and is not
                // joined. ConverOldToNew goes on to later steps, closes the template connection,
                // and may return before the insert finishes, while both threads send commands
                // through the same FTD helper.
                trd = new Thread(UzupelnienieTabeliPrzeceny);
                trd.SetApartmentState(ApartmentState.STA);
                trd.Start();
            }

            if (VerOld < 14)
            {
                FTD.DB.SQLCmd("ALTER TABLE magazyn ADD COLUMN data_aktywnosci datetime");
                // Existing warehouses get their creation time as their first activity date, so the
                // new column is not left null for old rows.
                FTD.DB.SQLCmd("update magazyn set data_aktywnosci= data_utw");

                string commandText = "";
                commandText = "CREATE TABLE harmonogramy ( ";
                commandText += "id_harm INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "nazwa nvarchar(70), ";
                commandText += "data_utw datetime DEFAULT getdate(), ";
                commandText += "opcja INT NOT NULL, ";
                commandText += "pon BIT DEFAULT 0, ";
                commandText += "wt BIT DEFAULT 0, ";
                commandText += "sr BIT DEFAULT 0, ";
                commandText += "czw BIT DEFAULT 0, ";
                commandText += "pt BIT DEFAULT 0, ";
                commandText += "so BIT DEFAULT 0, ";
                commandText += "nd BIT DEFAULT 0, ";
                commandText += "godz nvarchar(10), ";
                commandText += "od_godz nvarchar(10), ";
                commandText += "do_godz nvarchar(10), ";
                commandText += "co_ile INT DEFAULT 60, ";
                commandText += "aktywny BIT DEFAULT 1 ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);

                commandText = "CREATE TABLE harmonogram_pozycje ( ";
                commandText += "id_hp INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "id_harm INT NOT NULL, ";
                commandText += "pid_kasy INT NOT NULL, ";
                commandText += "ostatni_odczyt datetime";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);
            }

            if (VerOld < 15)
            {
                string commandText = "";
                commandText = "CREATE TABLE spis ( ";
                commandText += "id_spisu INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "nr_dok nvarchar(70), ";
                commandText += "data_utw datetime DEFAULT getdate(), ";
                commandText += "pid_mag INT NOT NULL, ";
                commandText += "data_save datetime, ";
                commandText += "m_save BIT DEFAULT 0 ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);

                commandText = "CREATE TABLE spis_pozycje ( ";
                commandText += "id_spoz INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "id_spisu INT NOT NULL, ";
                commandText += "pid_towaru INT NOT NULL, ";
                commandText += "stan NUMERIC(10,3), ";
                commandText += "stwierdzono NUMERIC(10,3), ";
                commandText += "cena NUMERIC(18,2), ";
                commandText += "uwagi nvarchar(120) ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);
            }

            if (VerOld < 16)
            {
                string commandText = "";
                commandText = "DROP INDEX produkty.wg_skas;";
                FTD.DB.SQLCmd(commandText);
            }

            if (VerOld < 17)
            {
                // Existing spis rows are explicitly set to 0, because the default set on the line
                // below only affects inserts made after it.
                FTD.DB.SQLCmd("ALTER TABLE spis ADD COLUMN if_cena_zak BIT");
                FTD.DB.SQLCmd("ALTER TABLE spis ALTER COLUMN if_cena_zak SET DEFAULT 0");
                FTD.DB.SQLCmd("update spis set if_cena_zak=0");
            }

            if (VerOld < 18)
            {
                FTD.DB.SQLCmd("ALTER TABLE produkty ADD COLUMN dluga_nazwa nvarchar(100)");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN referencja nvarchar(25)");
            }

            if (VerOld < 19)
            {
                // The sprzedaz table and the new platnosci table are not linked by any constraint.
                // Only the column names tie nr_platnosci to platnosci.nr.
                FTD.DB.SQLCmd("ALTER TABLE sprzedaz ADD COLUMN nr_platnosci INT");

                string commandText = "";
                commandText = "CREATE TABLE platnosci ( ";
                commandText += "nr INT NOT NULL, ";
                commandText += "nazwa nvarchar(100), ";
                commandText += "STOP BIT, ";
                commandText += "pid INT IDENTITY (1,1) PRIMARY KEY";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);
            }

            if (VerOld < 20)
            {
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN platnosc2wart NUMERIC(10,2)");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN platnosc2 nvarchar(15)");
            }

            if (VerOld < 21)
            {
                FTD.DB.SQLCmd("ALTER TABLE produkty_faktury ADD COLUMN wart_netto NUMERIC(10,2)");
                FTD.DB.SQLCmd("ALTER TABLE produkty_faktury ADD COLUMN wart_vat NUMERIC(10,2)");
                FTD.DB.SQLCmd("ALTER TABLE produkty_faktury ADD COLUMN wart_brutto NUMERIC(10,2)");
            }

            if (VerOld < 22)
            {
                FTD.DB.SQLCmd("ALTER TABLE produkty_faktury ADD COLUMN rabat_kwota NUMERIC(10,2) DEFAULT 0");
                FTD.DB.SQLCmd("ALTER TABLE produkty_faktury ADD COLUMN rabat_procent NUMERIC(10,2) DEFAULT 0");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN rabat_kwota NUMERIC(10,2) DEFAULT 0");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN rabat_procent NUMERIC(10,2) DEFAULT 0");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN b0 NUMERIC(10,2) DEFAULT 0");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN b1 NUMERIC(10,2) DEFAULT 0");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN b2 NUMERIC(10,2) DEFAULT 0");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN b3 NUMERIC(10,2) DEFAULT 0");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN b4 NUMERIC(10,2) DEFAULT 0");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN b5 NUMERIC(10,2) DEFAULT 0");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN b6 NUMERIC(10,2) DEFAULT 0");
            }

            if (VerOld < 23)
            {
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN rodzaj INT DEFAULT 0");
            }

            if (VerOld < 24)
            {
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN narzut INT DEFAULT 0");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN extra_nr_paragonu nvarchar(30)");
            }

            if (VerOld < 25)
            {
                string commandText = "CREATE TABLE korekty ( ";
                commandText += "pid INT IDENTITY (1,1) PRIMARY KEY,";
                commandText += "pid_towaru INT NOT NULL, ";
                commandText += "ilosc NUMERIC(10,3),";
                commandText += "data datetime";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);
            }

            if (VerOld < 26)
            {
                FTD.DB.SQLCmd("ALTER TABLE produkty ADD COLUMN kontrola_marzy INT DEFAULT 0");
            }

            if (VerOld < 27)
            {
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN pid_fv INT");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN przyczyna_kor nvarchar(100)");

                FTD.DB.SQLCmd("ALTER TABLE produkty_faktury ADD COLUMN roznica NUMERIC(10,3) DEFAULT 0");
            }

            if (VerOld < 28)
            {
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN uwagi nvarchar(300)");
                FTD.DB.SQLCmd("ALTER TABLE produkty ADD COLUMN ilosc_jedn NUMERIC(10,3) DEFAULT 1");
            }

            if (VerOld < 29)
            {
                FTD.DB.SQLCmd("ALTER TABLE aktualizacje ADD COLUMN wydrukowana INT DEFAULT 0");
            }

            if (VerOld < 30)
            {
                string commencText = "CREATE TABLE rw ( ";
                commencText += "pid INT IDENTITY (1,1) PRIMARY KEY,";
                commencText += "nr_dok nvarchar(20), ";
                commencText += "data_utw datetime,";
                commencText += "pid_mag INT";
                commencText += ");";
                FTD.DB.SQLCmd(commencText);
                
                commencText = "CREATE TABLE produkty_rw ( ";
                commencText += "pid INT IDENTITY (1,1) PRIMARY KEY,";
                commencText += "pid_rw INT, ";
                commencText += "pid_towaru INT,";
                commencText += "ilosc  NUMERIC(10,3)";
                commencText += ");";
                FTD.DB.SQLCmd(commencText);
            }

            if (VerOld < 31)
            {
                FTD.DB.SQLCmd("ALTER TABLE produkty_faktury ALTER COLUMN nazwa nvarchar(120)");
            }

            if (VerOld < 32)
            {
                string commandText = "CREATE TABLE parag_fv ( ";
                commandText += "pid INT IDENTITY (1,1) PRIMARY KEY,";
                commandText += "pid_fv INT,";
                commandText += "pid_parag INT";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);
            }

            if (VerOld < 33)
            {
                FTD.DB.SQLCmd("ALTER TABLE jm ADD COLUMN przelicznik  NUMERIC(10,3) DEFAULT 1");
            }

            if (VerOld < 34)
            {
                // This step uses the same add, set default, and update sequence as step 5, so
                // every existing invoice ends up with pid_odbiorcy 0 rather than null.
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN pid_odbiorcy INT;");
                FTD.DB.SQLCmd("ALTER TABLE faktura ALTER COLUMN pid_odbiorcy SET DEFAULT 0;");
                FTD.DB.SQLCmd("UPDATE faktura SET pid_odbiorcy = 0;");
            }

            if (VerOld < 35)
            {
                string commandText = "CREATE TABLE vat_zakupu ( ";
                commandText += "pid INT IDENTITY (1,1) PRIMARY KEY,";
                commandText += "nr_dok nvarchar(50), ";
                commandText += "dataZakupu datetime,";
                commandText += "dataWplywu datetime,";
                commandText += "nazwa nvarchar(200), ";
                commandText += "adres nvarchar(200), ";
                commandText += "nip nvarchar(30), ";
                commandText += "netto numeric(10,2), ";
                commandText += "vat numeric(10,2), ";
                commandText += "k_n nvarchar(10), ";
                commandText += "k_v nvarchar(10), ";
                commandText += "pid_pz INT ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);

            }

            if (VerOld < 36)
            {
                string commandText = "CREATE TABLE jpk_sprzedaz_vat ( ";
                commandText += "pid INT IDENTITY (1,1) PRIMARY KEY,";
                commandText += "k_xx nvarchar(10), ";
                commandText += "kwota numeric(10,2), ";
                commandText += "pid_fv INT ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);
            }

            if (VerOld < 37)
            {
                string commandText = "CREATE TABLE jpk_xml ( ";
                commandText += "pid INT IDENTITY (1,1) PRIMARY KEY,";
                commandText += "typ nvarchar(100), ";
                commandText += "plik nvarchar(1000), ";
                commandText += "data datetime, ";
                commandText += "od datetime, ";
                commandText += "do datetime ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);
            }

            if (VerOld < 38)
            {
                FTD.DB.SQLCmd("ALTER TABLE kontrahenci ADD COLUMN nazwa_skrocona nvarchar(100)");
            }

            if (VerOld < 39)
            {
                FTD.DB.SQLCmd("ALTER TABLE produkty alter column nazwa nvarchar(100)");
            }

            if (VerOld < 40)
            {
                FTD.DB.SQLCmd("ALTER TABLE sprzedaz add column nip nvarchar(15)");
            }

            if (VerOld < 41)
            {
                System.Threading.Thread.Sleep(1000);
                // The bit columns take their default from the string 'false'. Both step 41 and
                // step 43 wait one second before their first two ALTERs and then run the rest
                // without pauses.
                FTD.DB.SQLCmd("ALTER TABLE faktura add column gut_1 bit DEFAULT 'false'");
                System.Threading.Thread.Sleep(1000);
                FTD.DB.SQLCmd("ALTER TABLE faktura add column gut_2 bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column gut_3 bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column gut_4 bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column gut_5 bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column gut_6 bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column gut_7 bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column gut_8 bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column gut_9 bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column gut_10 bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column gut_11 bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column gut_12 bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column gut_13 bit DEFAULT 'false'");
            }

            if (VerOld < 42)
            {
                FTD.DB.SQLCmd("ALTER TABLE jpk_sprzedaz_vat add column rodzaj INT DEFAULT 0");
            }

            if (VerOld < 43)
            {
                System.Threading.Thread.Sleep(1000);
                
                FTD.DB.SQLCmd("ALTER TABLE faktura add column sw bit DEFAULT 'false'");
                System.Threading.Thread.Sleep(1000);
                FTD.DB.SQLCmd("ALTER TABLE faktura add column ee bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column tp bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column tt_wnt bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column tt_d bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column mr_t bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column mr_uz bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column i_42 bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column i_63 bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column b_spv bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column b_spv_dostawa bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column b_spv_prowizja bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE faktura add column mpp bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE jpk_sprzedaz_vat alter column k_xx nvarchar(25)");
                FTD.DB.SQLCmd("ALTER TABLE vat_zakupu add column dowod_nabycia nvarchar(10)");
                FTD.DB.SQLCmd("ALTER TABLE vat_zakupu add column mpp bit DEFAULT 'false'");
                FTD.DB.SQLCmd("ALTER TABLE vat_zakupu add column imp bit DEFAULT 'false'");
            }

            if (VerOld < 44)
            {
                // The three total columns are added with default 0 and then filled for every
                // invoice by the three calls below.
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN netto NUMERIC(10,2) DEFAULT '0'");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN brutto NUMERIC(10,2) DEFAULT '0'");
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN vat NUMERIC(10,2) DEFAULT '0'");

                // The order matters: licz_netto subtracts vat from brutto, so it must run after
                // both of them. For example, with b0 = 100 and b1 = 23 and the other buckets at 0,
                // brutto becomes 123 before vat is computed.
                licz_brutto();
                licz_vat();
                licz_netto();

            }

            if (VerOld < 45)
            {
                // skrot fills this column from kontrahenci.nazwa_skrocona, which step 38 adds, so
                // this step has to stay after step 38 in the chain.
                FTD.DB.SQLCmd("ALTER TABLE faktura ADD COLUMN nazwa_skrocona_faktura  nvarchar(100)");

                skrot();

            }

            if (VerOld < 46)
            {
                FTD.DB.SQLCmd("ALTER TABLE faktura ALTER COLUMN uwagi nvarchar(4000)");
            }

            if (VerOld < 47)
            {
                string commandText = "CREATE TABLE wz ( ";
                commandText += "pid_wz INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "nr_dok nvarchar(20) NOT NULL, ";
                commandText += "data_utw datetime DEFAULT getdate(), ";
                commandText += "pid_mag INT NOT NULL, ";
                commandText += "k_nazwa nvarchar(100) NOT NULL, ";
                commandText += "k_adres nvarchar(60) NOT NULL, ";
                commandText += "k_miasto nvarchar(60) NOT NULL, ";
                commandText += "k_kod nvarchar(6) NOT NULL, ";
                commandText += "k_nip nvarchar(15) NOT NULL, ";
                commandText += "pid_kontrahenta INT, ";
                commandText += "dok_powiazany nvarchar(20) ";
                commandText += ");";
                FTD.DB.SQLCmd(commandText);

                commandText = "CREATE TABLE produkty_wz ( ";
                commandText += "pid_prod_wz INT IDENTITY (1,1) PRIMARY KEY, ";
                commandText += "pid_wz INT NOT NULL, ";
                commandText += "pid_towaru INT NOT NULL, ";
                commandText += "ilosc NUMERIC(10,3) NOT NULL, ";
                commandText += "cena_zak NUMERIC(18,2))";
                FTD.DB.SQLCmd(commandText);
            }
            if (VerOld < 48)
            {
                string commandText;
                // Each PZ document gets a stored total. The loop below computes it from its
                // positions, rounding each line to two decimals before summing.
                commandText = "ALTER TABLE pz ADD COLUMN suma_wartosci_pz NUMERIC(10,2) DEFAULT '0'";
                FTD.DB.SQLCmd(commandText);

                string command;
                DataTable DT;
                // The inner join means only PZ documents that have positions get a row here, and
                // only those are updated by the loop.
                command = "SELECT produkty_pz.pid_pz, SUM(ROUND(produkty_pz.ilosc * produkty_pz.cena_zak, 2)) AS Expr1 " + "FROM produkty_pz INNER JOIN pz ON pz.pid_pz = produkty_pz.pid_pz GROUP BY produkty_pz.pid_pz";

                DT = FTD.DB.GetDTFromDB(command);
                for (int c = 0; c < DT.Rows.Count; c++)
                {

                    // A document whose positions all have a null cena_zak gets a null SUM. DBNull
                    // converts to an empty string, so the value is replaced with "0" before the
                    // UPDATE is built.
                    if (DT.Rows[c][1].ToString() == null || DT.Rows[c][1].ToString() == "")
                    {
                        DT.Rows[c][1] = "0";
                    }

                    // DataRow values are converted to text with the current culture, which can use
                    // a decimal comma. Replacing it with a dot keeps the SQL literal numeric:
                    // 12,50 becomes 12.50 rather than two separate tokens.
                    commandText = "UPDATE pz SET suma_wartosci_pz = " + DT.Rows[c][1].ToString().Replace(",", ".") + " WHERE pid_pz= " + DT.Rows[c][0];
                    FTD.DB.SQLCmd(commandText);
                }
            }

            if (VerOld < 49)
            {
                FTD.DB.SQLCmd("UPDATE faktura SET zmienia_stan_mag = 'False' WHERE rodzaj = 5");
            }

            if (VerOld < 50)
            {
                string comText;
                // The ShutUp flag is passed only for this ALTER. The item counts computed below
                // are then written into the new column.
                comText = "ALTER TABLE pz ADD COLUMN ilosc_pozycji INT DEFAULT '0'";
                FTD.DB.SQLCmd(comText, "", SqlDB.ValidateKey.ShutUp);
                string qsql;
                qsql = "SELECT pz.nr_dok, pz.pid_pz AS pid, " +
                    "COUNT(produkty_pz.pid_prod_pz) AS ilosc FROM pz " +
                    "LEFT OUTER JOIN produkty_pz ON pz.pid_pz = produkty_pz.pid_pz " +
                    "INNER JOIN magazyn ON pz.pid_mag = magazyn.id " +
                    "GROUP BY pz.nr_dok, pz.data_utw, pz.k_nip, magazyn.id, magazyn.nazwa, " +
                    "pz.pid_pz, pz.dok_powiazany ORDER BY pz.data_utw, pid ";

                // lp stays 0 when the count query throws, so the wait notice is skipped and the
                // update still proceeds.
                int lp = 0;
                try
                {
                    lp = (int)FTD.DB.GetValueSQL("SELECT COUNT(pid_pz) FROM pz"); 
                }
                catch
                {
                }
                // The notice is modal, so the per-document updates start only after the user
                // closes it. It appears only when there are more than 50 PZ documents.
                if (lp > 50)
                    MessageBox.Show("Program MiniMag aktualizuje bazę danych prosze czekać",
                        "Aktualizacja",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                DataTable dt;
                dt = FTD.DB.GetDTFromDB(qsql);
                for (int c = 0; c < dt.Rows.Count; c++)
                {

                    // Column 2 is the position count and column 1 is pid_pz. The left outer join
                    // gives a document without positions a count of 0, while the inner join on
                    // magazyn skips documents whose pid_mag has no matching warehouse.
                    comText = "UPDATE pz SET ilosc_pozycji = " + dt.Rows[c][2].ToString() + " WHERE pid_pz = " + dt.Rows[c][1];
                    FTD.DB.SQLCmd(comText);
                }
            }

            // Zamknienie polaczenia z baza danych
            ConnectionToDB.Close();

            // Only a cancelled or failed table copy leads here. The working database is replaced
            // by the backup, and the version is not written, so the next start tries the
            // conversion again.
            if (!isCreateTable)
            {
                // By the time this runs, every later step has already been applied to the
                // database. RecoverSdfDB is given the backup name, and the method returns false on
                // either outcome without writing a new version.
                Tools Tool = new Tools();
                if (Tool.RecoverSdfDB(GetBackUpFileName()))
                {
                    MessageBox.Show("Konwersja została przerwana.\nProgram wycofał wszelkie zmiany na obecnej bazie danych\nDalsza praca tej wersji programu na obecnej bazie jest niemożliwa!\nWróć do poprzedniej wersji programu lub powtórz instalację na nowo.", 
                        MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                else
                {
                    MessageBox.Show("Konwersja została przerwana.\nProgram nie odzyskał poprzedniej struktury bazy danych\nSpróbuj zainstalować program ponownie.",
                        MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            else
            {
                // The version is written only on the success path. A new schema change must
                // therefore be placed in a step above, with VerNew raised, so that this write
                // marks it as done.
                WriteVersionDBToDB();
            }


            return true;
        }

        /// <summary>
        /// Uzupelnianie tablicy przeceny
        /// </summary>
        private void UzupelnienieTabeliPrzeceny()
        {
            string commendText;
            // Every product with skasowany = 0 gets one przeceny row with id_ceny 2 and its
            // current cena as the value. zatw is 0 when the product's base has no cash register.
            // When the base has registers, zatw is 1 unless the product appears in aktualizacje,
            // in which case it is 0.
            commendText = "insert into przeceny (pid_tow, wartosc, id_ceny, zatw) SELECT pid, cena, 2 AS id_ceny, CASE WHEN EXISTS" +
                " (SELECT 1 FROM kasy WHERE kasy.pid_bazy = produkty.pid_bazy) THEN " +
                "CASE WHEN pid IN (SELECT produkty.pid FROM kasy INNER JOIN produkty ON kasy.pid_bazy = produkty.pid_bazy INNER JOIN" +
                " aktualizacje ON aktualizacje.pid_towaru = produkty.pid) " +
                "THEN 0 ELSE 1 END ELSE 0 END AS zat FROM produkty " +
                "where skasowany =0";

            // The result of the insert is not acted on. The thread ends after this single
            // statement whether it succeeded or failed.
            if (!FTD.DB.SQLCmd(commendText))
            {
            }
        }

        /// <summary>
        /// Funkcja kopiuje SQL na podstawie tablicy Table
        /// </summary>
        bool CreateTableFromDT(string Table)
        {
            // x stays 0 when the probe select fails, for example because the table does not yet
            // exist. The method then goes straight to the drop-and-create path without asking.
            int x=0;
            if(FTD.DB.SQLCmd("select * from " + Table, null, SqlDB.ValidateKey.ShutUp))
            {
                FTD.SqlDB.LinkToDB("select count(*) from " + Table, ref x);
            }

            // Pytajnik w przypadku gdy tablica nie jest pusta
            DialogResult dr = DialogResult.No;
            // parametry is never offered the keep option. With rows present, dr stays No and the
            // table is dropped and rebuilt. An empty table of any name is also rebuilt without a
            // prompt.
            if (x>0 && Table!="parametry") 
            {
                dr=MessageBox.Show("UWAGA: program wykrył że tablica: " + Table.ToUpper() + " posiada już jakieś pozycje!\n" +
                    "Prawdopodobnie poprzednia konwersja bazy danych została przerwana\nCzy pozostawić tą tablicę [TAK], " + 
                    "Skasować ją i założyć na nowo [NIE], Wycofać się z konwersji baz [ANULUJ]?",
                    MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
            }

            // Wyjscie z programu
            if (dr == DialogResult.Cancel) return false;
            // Yes keeps the existing table and its rows untouched and counts as success. Cancel
            // returns false, which stops the remaining tables of step 1 and triggers the restore
            // at the end of ConverOldToNew.
            if (dr == DialogResult.Yes) return true;

            // Kasowanie tablicy i kopiowanie na nowo
            FTD.DB.SQLCmd("drop table " + Table, null, SqlDB.ValidateKey.ShutUp);

            // The drop runs through FTD.DB, while the column definitions are read from the
            // template file through ConnectionToDB. The rebuilt table therefore has the template's
            // structure and starts empty, because no rows are copied back.
            DataTable DT = GetDTFromDB("SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='" + Table + "' ORDER BY ORDINAL_POSITION");
            string SQLCmd = "create table " + Table + " (";

            for (int lp = 0; lp < DT.Rows.Count; lp++)
            {
                if (lp > 0) SQLCmd += ",";

                // Only the column name, data type, character length, numeric precision and scale,
                // nullability, and the identity key on a column named pid are carried over. For
                // example, an nvarchar(60) column nazwa becomes "nazwa nvarchar (60)".
                SQLCmd += DT.Rows[lp]["COLUMN_NAME"];
                SQLCmd += " " + DT.Rows[lp]["DATA_TYPE"];
                if (DT.Rows[lp]["CHARACTER_MAXIMUM_LENGTH"] != System.DBNull.Value) SQLCmd += " (" + DT.Rows[lp]["CHARACTER_MAXIMUM_LENGTH"] + ")";

                if (DT.Rows[lp]["DATA_TYPE"].ToString().ToLower() == "numeric")
                {
                    SQLCmd += " (" + DT.Rows[lp]["NUMERIC_PRECISION"] + "," + DT.Rows[lp]["NUMERIC_SCALE"] + ")";
                }

                // A column named exactly pid becomes the identity primary key. In a table without
                // such a column, the rebuilt copy has no primary key.
                if (DT.Rows[lp]["COLUMN_NAME"].ToString() == "pid") SQLCmd += " IDENTITY (1,1) PRIMARY KEY";
                // A non-nullable pid column produces "pid int IDENTITY (1,1) PRIMARY KEY not
                // null", because both suffixes are appended in this order.
                if (DT.Rows[lp]["IS_NULLABLE"].ToString().ToUpper() == "NO") SQLCmd += " not null";
            }

            SQLCmd += ")";
            // After a failed create, a message is shown and the method returns false, so the
            // conversion stops as it does after a Cancel answer.
            if (FTD.DB.SQLCmd(SQLCmd) == false)
            {
                MessageBox.Show("Błąd zakładania tablicy: " + Table.ToUpper() + "\nKonwersja bazy niemożliwa!",
                    MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Pobiera z ConnectionToDB (lokalna baza danych) tabele DataTable
        /// </summary>
        private DataTable GetDTFromDB(string SQLCommand)
        {
            // Each call returns a new table built from the template connection. It is not shared
            // between calls, although the adapter is.
            DataTable DT = new DataTable();
            SQA.SelectCommand = new System.Data.SqlServerCe.SqlCeCommand(SQLCommand, ConnectionToDB);
            SQA.Fill(DT);

            return DT;
        }

        /// <summary>
        /// Metoda zwraca nazwe pliku kopii zapasowej
        /// </summary>
        private string GetBackUpFileName()
        {
            // With VerNew at 50, the name is conver_bak_ver_49.sdf, in the current directory. The
            // name depends only on VerNew and not on the stored version, so each target version
            // has its own backup file.
            return "conver_bak_ver_" + (VerNew - 1) + ".sdf";
        }
        #region Przeliczenia faktur
        private void licz_brutto()
        {
            // The condition pid = pid holds for every row with a non-null pid, so every invoice's
            // brutto is set to the sum of its seven amount columns b0 to b6.
            FTD.DB.SQLCmd("UPDATE faktura SET brutto = b0+b1+b2+b3+b4+b5+b6 WHERE (pid = pid)");
        }

        private void licz_vat()
        {
            // The rate values are read by position from this result, which has no ORDER BY. The
            // first seven rows whose names start with vat supply b0 to b6.
            string sql = "SELECT nazwa, wartosc FROM parametry WHERE (nazwa LIKE 'vat%')";
            DataTable dt = FTD.DB.GetDTFromDB(sql);

            // Fewer than seven matching parameter rows makes one of these indexers throw, and
            // nothing in this method catches it.
            string b0 = dt.Rows[0][1].ToString();
            string b1 = dt.Rows[1][1].ToString();
            string b2 = dt.Rows[2][1].ToString();
            string b3 = dt.Rows[3][1].ToString();
            string b4 = dt.Rows[4][1].ToString();
            string b5 = dt.Rows[5][1].ToString();
            string b6 = dt.Rows[6][1].ToString();

            // An empty rate or the text ZW becomes 0. That term then adds nothing to the VAT
            // total, and its divisor becomes 100.
            if (String.IsNullOrEmpty(b0) || b0 == "ZW")
            {
                b0 = "0";
            }

            if (String.IsNullOrEmpty(b1) || b1 == "ZW")
            {
                b1 = "0";
            }

            if (String.IsNullOrEmpty(b2) || b2 == "ZW")
            {
                b2 = "0";
            }

            if (String.IsNullOrEmpty(b3) || b3 == "ZW")
            {
                b3 = "0";
            }

            if (String.IsNullOrEmpty(b4) || b4 == "ZW")
            {
                b4 = "0";
            }


            if (String.IsNullOrEmpty(b5) || b5 == "ZW")
            {
                b5 = "0";
            }


            if (String.IsNullOrEmpty(b6) || b6 == "ZW")
            {
                b6 = "0";
            }

            // Each term takes a gross amount times a rate over 100 plus that rate, rounded to two
            // decimals, and the terms are summed. For example, 123 with a rate of 23 gives
            // 123*23/123 = 23. The rates are pasted into the SQL as text.
            FTD.DB.SQLCmd("UPDATE faktura SET vat = ROUND(b0 * " + b1 + "/ (100+" + b1 + "), 2) + ROUND(b1*" + b2 + "/ (100+" + b2 + "), 2) + ROUND(b2*" + b3 + "/(100+" + b3 + "), 2) + ROUND(b3*" + b5 + "/(100+" + b5 + "), 2) + ROUND(b4*" + b4 + "/(100+" + b4 + "), 2) + ROUND(b5*" + b0 + "/(100+" + b0 + "), 2) + ROUND(b6*" + b6 + "/ (100+" + b6 + "), 2) WHERE (pid = pid)");
        }

        private void licz_netto()
        {
            // Runs last in step 44, after brutto and vat are set. Continuing the example, 123 - 23
            // gives netto 100.
            FTD.DB.SQLCmd("UPDATE faktura SET netto = brutto-vat WHERE (pid = pid)");
        }

        private void skrot()
        {
            // Only contractors with a non-empty short name are returned, matched to invoices by
            // the full name stored in k_nazwa. One row comes back per matching invoice, so a
            // contractor can appear several times.
            string select = "SELECT kontrahenci.nazwa_skrocona, " + "kontrahenci.nazwa " + "FROM faktura INNER JOIN kontrahenci ON faktura.k_nazwa = kontrahenci.nazwa " + "WHERE (kontrahenci.nazwa_skrocona IS NOT NULL) AND (LEN(kontrahenci.nazwa_skrocona) > 0)";
            DataTable dt = FTD.DB.GetDTFromDB(select);

            int count = dt.Rows.Count;

            for (int x = 0; x < count; x++)
            {
                string skrot = dt.Rows[x][0].ToString();
                string nazwa = dt.Rows[x][1].ToString();

                // Apostrophes are doubled so that names such as O'Neil stay inside the SQL string
                // literals. Repeated rows for the same contractor simply set the same value again.
                string skrot_fakt = "UPDATE faktura SET nazwa_skrocona_faktura = '" + skrot.Replace("'", "''") + "' WHERE k_nazwa = '" + nazwa.Replace("'", "''") + "'";

                FTD.DB.SQLCmd(skrot_fakt);
            }
        }
        #endregion
    }
}
