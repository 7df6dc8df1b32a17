/*
 * Exposes a COM-visible API over a local database file, terminal_pc.sdf, and over named shared
 * integers through which a separate serverWiFi.exe process is started, stopped, polled and asked
 * for data. ServerTerm opens the database and hands the same DB object to the BazyTow, Dokumenty,
 * NoweTowary, Typy and Kontrahenci wrappers. It talks to the server by writing shared flags, and
 * its methods taking ApiOnlySTNotApi throw unless given the expected check value. BazyTow and
 * Towar manage the bazy, produkty and wielo_kody tables, with BazyTow reusing one Towar as its
 * product cursor. BazyTow also runs a 100 ms timer that answers server requests by calling a
 * registered callback and writing the result back, while WaitForGM on the server side polls for
 * that answer.
 */
using System;
using System.Windows.Forms;
using ServerWiFi;
using Microsoft.Win32;
using API_Private;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Data;

namespace API_ServerTerm
{
    /// <summary>
    /// Carries two callback slots, a document object and its type into the WiFiServer dialog;
    /// ShowDocs passes this instance to the dialog's constructor, so the dialog gets whatever the
    /// caller has set by then.
    /// </summary>
    public class FormForGM
    {

        /// <summary>
        /// The callback slots are plain public fields and stay null until the host assigns them, so
        /// anything invoking them has to check for null first.
        /// </summary>
        public delegate void DMakeDocument(int pid, object DocForm);
        public DMakeDocument MakeDokument;

        public delegate void DNewArticle(string ean);
        public DNewArticle NewArticle;

                
        public object DocForm;
        public ApiTypeOfDoc TypeDoc;

        /// <summary>
        /// Stores the document and its type before the dialog is created, so they are in place when
        /// the dialog receives this object; ShowDialog blocks until the dialog closes.
        /// </summary>
        public void ShowDocs(ApiTypeOfDoc TypeOfDoc, object DocForm)
        {
            this.DocForm = DocForm;
            TypeDoc = TypeOfDoc;
            WiFiServer Server = new WiFiServer(this);
            Server.ShowDialog();  
       }
    
    }

    /// <summary>
    /// COM entry point for the host program. One instance owns the DB connection shared by every
    /// wrapper it creates and the shared flags used with the server process; the parameterless
    /// constructor is the host-side one, the ApiOnlySTNotApi one is for the server process.
    /// </summary>
    [ComVisible(true)]
    [Guid("5AE44A5F-26EE-4e13-1BDB-FC8D6188C854")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ServerTerm : IServerTerm
    {
        /// <summary>
        /// Single connection object; every wrapper created below receives this same instance, so
        /// Zamknij closes it for all of them.
        /// </summary>
        DB DB = new DB();
        /// <summary>
        /// Last wrappers handed out, kept so CloseServer can release their shared values; each
        /// factory call replaces the stored reference.
        /// </summary>
        BazyTow BT;
        Dokumenty D;
        NoweTowary NT;
        //Zmienne dzielone
        Int32Shared is_active;
        /// <summary>
        /// Each field opens a shared integer by name; the host-side and server-side constructors
        /// open the same names, which is how the two sides exchange state.
        /// </summary>
        Int32Shared flags;
        Int32Shared is_api;
        Int32Shared s_stop_server;
        Int32Shared s_refresh_bazy;
        Int32Shared s_refresh_dok;

        /// <summary>
        /// Set by UruchomSerwer; WylaczSerwer(false) signals a stop only when this instance
        /// launched the server.
        /// </summary>
        bool ApiRunServer;
        /// <summary>
        /// Host-side setup: opens all six shared values, writes 1 to is_api so IsAPI on the server
        /// side returns true, and writes a fixed default flag set through NieWidoczne.
        /// </summary>
        public ServerTerm()
        {
            is_active = new Int32Shared("is_active");
            flags = new Int32Shared("st_flags");
            is_api = new Int32Shared("is_api");
            s_stop_server = new Int32Shared("st_stop_serv_term");
            s_refresh_bazy = new Int32Shared("s_refresh_bazy");
            s_refresh_dok = new Int32Shared("s_refresh_dok");
            is_api.WriteVar(1);
            int Flagi = 8175;
            NieWidoczne((NieWidoczny)Flagi);
        }
        /// <summary>
        /// Opens terminal_pc.sdf in the directory chosen by GetDir; passing null for Dir triggers
        /// the registry lookup, which may show a message box.
        /// </summary>
        public bool Otworz(string Dir)
        {
            return DB.OpenDB(GetDir(Dir) +"\\terminal_pc.sdf"); 
        }

        public void Zamknij()
        {
            DB.CloseDB();
        }

        /// <summary>
        /// Each call builds a fresh BazyTow over the shared DB, which reloads the bazy table, and
        /// replaces BT; an earlier instance stays usable but CloseServer no longer reaches it.
        /// </summary>
        public BazyTow BazyTow()
        {
            BT = new BazyTow(DB);
            return BT;
        }
        public Dokumenty Dokumenty()
        {
            D = new Dokumenty(DB);
            return D;
        }
        public NoweTowary NoweTowary()
        {
            NT = new NoweTowary(DB);
            return NT;
        }

       

        /// <summary>
        /// Typy and Kontrahenci are not stored, so CloseServer has nothing to release for them.
        /// </summary>
        public Typy Typy()
        {
            return new Typy(DB);
        }
        public Kontrahenci Kontrahenci()
        {
            return new Kontrahenci(DB);
        }


        /// <summary>
        /// Read-and-reset: returns the current status and sets the shared value back to 0. Example:
        /// the server writes 2, the first call returns Transfer_danych, and a second call with no
        /// new write returns Nie_aktywny. Values outside 0..3 map to Unknow.
        /// </summary>
        public StatusSerwera AktywnyServer()
        {
            
            int S = is_active.ReadVar();
            is_active.WriteVar(0);
            switch (S)
            {
                case 0: return StatusSerwera.Nie_aktywny;    
                case 1: return StatusSerwera.Aktywny;    
                case 2: return StatusSerwera.Transfer_danych;    
                case 3: return StatusSerwera.Przetwarzanie_danych;    
                default: return StatusSerwera.Unknow;    
            }
        }

        /// <summary>
        /// Writes the flag set as a plain integer to st_flags; the server process reads it back
        /// with GetFlags.
        /// </summary>
        public void NieWidoczne(NieWidoczny co)
        {
            flags.WriteVar((int)co);
        }

        /// <summary>
        /// Looks for serverWiFi.exe first in the directory from GetExeDir (Dir or the registry
        /// value DirServerWiFi), then in the host's startup path, and uses the directory where it
        /// was found as the working directory. If neither has it, a message lists both paths and no
        /// file name is set, so Start throws; any Start exception is swallowed and ApiRunServer is
        /// set either way.
        /// </summary>
        public void UruchomSerwer(string Dir)
        {
            System.Diagnostics.Process P = new System.Diagnostics.Process();
            string DirS = GetExeDir(Dir);
            if (!File.Exists(Path.Combine(DirS, "serverWiFi.exe")))
            {
                string DirS2 = Application.StartupPath ;
                if (!File.Exists(Path.Combine(DirS2, "serverWiFi.exe")))
                {
                    MessageBox.Show("Brak serwera terminali w:\n\n" + DirS + "\n\n" + DirS2 + "\n\nZainstaluj Serwer ponownie");
                }
                else
                {
                    P.StartInfo.FileName = Path.Combine(DirS2, "serverWiFi.exe");
                    P.StartInfo.WorkingDirectory = DirS2;
                }
            }
            else
            {
                P.StartInfo.FileName = Path.Combine(DirS, "serverWiFi.exe");
                P.StartInfo.WorkingDirectory = DirS;
            }
                
            try
            {
                P.Start();
            }
            catch { }
            ApiRunServer = true;
        }

        

        /// <summary>
        /// Requests a stop by writing 1 to the shared stop flag; with zawsze false nothing is
        /// written unless UruchomSerwer ran on this instance.
        /// </summary>
        public void WylaczSerwer(bool zawsze)
        {
            if (zawsze || ApiRunServer)
            {
                s_stop_server.WriteVar(1);
            }
        }
        /// <summary>
        /// Only raises the shared refresh flag to 1; nothing in this class resets it, and
        /// OdswiezEkranDok does the same for documents.
        /// </summary>
        public void OdswiezEkranBazTow()
        {
            s_refresh_bazy.WriteVar(1);
        }
        public void OdswiezEkranDok()
        {
            s_refresh_dok.WriteVar(1);
        }

        /// <summary>
        /// Runs the query through ServerWiFi.DB.db, not through this instance's DB field, and
        /// returns its single value.
        /// </summary>
        public object sql(string sqlCmd)
        {
            return ServerWiFi.DB.db.GetValueSQL(sqlCmd);
        }

        /***** Tylko dla procesu serwera terminali ****/
        public ServerTerm(ApiOnlySTNotApi X)
        {
            // Server-process constructor: the token check runs first, so a wrong token throws
            // before any shared value is opened. Only is_active, st_flags and is_api are opened
            // here; the stop and refresh fields stay null on this side.
            TestST(X);
            is_active = new Int32Shared("is_active");
            flags = new Int32Shared("st_flags");
            is_api = new Int32Shared("is_api");
        }

        /// <summary>
        /// Server-side counterpart of AktywnyServer: publishes the status that the host reads and
        /// resets there.
        /// </summary>
        public void SetActiveFlag(StatusSerwera Status, ApiOnlySTNotApi X)
        {
            TestST(X);
            is_active.WriteVar((int)Status);
        }

        /// <summary>
        /// Closes the DB, then releases the shared values and those of the last BazyTow, Dokumenty
        /// and NoweTowary handed out; an exception anywhere in the release sequence skips the
        /// remaining steps and is swallowed.
        /// </summary>
        public void CloseServer(ApiOnlySTNotApi X)
        {
            TestST(X);
            DB.CloseDB();
            try
            {
                is_active.DisposeVar();
                flags.DisposeVar();
                s_refresh_bazy.DisposeVar();
                s_stop_server.DisposeVar();
                is_api.DisposeVar();
                if (BT != null) BT.Dispose(X);
                if (D != null) D.Dispose(X);
                if (NT != null) NT.Dispose(X);
            }
            catch { }
        }
        /// <summary>
        /// Returns the flag set written by NieWidoczne on the host side.
        /// </summary>
        public NieWidoczny GetFlags(ApiOnlySTNotApi X)
        {
            TestST(X);
            return (NieWidoczny)flags.ReadVar();
        }
        /// <summary>
        /// True only when is_api holds 1, which only the host-side constructor writes.
        /// </summary>
        public bool IsAPI(ApiOnlySTNotApi X)
        {
            TestST(X);
            return (is_api.ReadVar() == 1);
        }

        /// <summary>
        /// Gate for every server-only member: a null token, or one whose OnlySTKnowIt differs from
        /// the fixed value, throws. BazyTow repeats the same test inline.
        /// </summary>
        private void TestST(ApiOnlySTNotApi X)
        {
            if (X == null || X.OnlySTKnowIt != 564523)
                throw new Exception("tylko serwer terminali moze uzyc tej metody!");
        }
        /// <summary>
        /// Resolves the database directory. An explicit dir wins; otherwise the server executable's
        /// directory is used if terminal_pc.sdf exists there, else the registry value dir, first
        /// under CurrentUser, then LocalMachine. A missing key or value throws and moves to the
        /// next source; when both fail a message is shown and the method returns whatever ss last
        /// held, which may be the placeholder text, null or empty.
        /// </summary>
        private string GetDir(string dir)
        {
            string ss = "nie ma klucza - dir w rejestrze WIN";
            if (dir != null)
            {
                
                return dir;
            }
            RegistryKey r,r2;
            // GetExeDir may itself show a message and return its placeholder text, in which case
            // the file check fails and the registry lookup follows.
            string wScieżka = GetExeDir(null);
            if (File.Exists(wScieżka +"\\terminal_pc.sdf"))
            {
                return wScieżka;
            }
                    
            try
            {
                // OpenSubKey returns null for a missing key, so the following GetValue throws and
                // control falls to the LocalMachine attempt.
                r = Registry.CurrentUser.OpenSubKey("Software\\Telnelix Soft\\Telnelix kolektor");
                ss = (string)r.GetValue("dir");
                if (ss == null)
                    throw new Exception();
            }
            catch
            {
                try
                {
                    r2 = Registry.LocalMachine.OpenSubKey("Software\\Telnelix Soft\\Telnelix kolektor");
                    ss = (string)r2.GetValue("dir");
                    // LocalMachine is stricter: an empty string also counts as missing.
                    if (string.IsNullOrEmpty(ss))
                        throw new Exception();
                }
                catch
                {
                    MessageBox.Show("Brak klucza: Software\\Telnelix Soft\\Telnelix kolektor\\n\\nZainstaluj program ponownie");
                    return ss;
                }
            }
            return ss;
        }

        /// <summary>
        /// Same two-hive lookup as GetDir but for the DirServerWiFi value and without the file
        /// check; on failure it returns the placeholder text or the null or empty value last read.
        /// </summary>
        private string GetExeDir(string dir)
        {
            const string ERR = "nie ma klucza - dir w rejestrze WIN";
            if (dir != null)
            {
                return dir;
            }
            RegistryKey r, r2;
            string scieżka = ERR;

            try
            {
                r = Registry.CurrentUser.OpenSubKey("Software\\Telnelix Soft\\Telnelix kolektor");
                scieżka = (string)r.GetValue("DirServerWiFi");
                if (scieżka == null)
                    throw new Exception();
            }
            catch
            {
                try
                {
                    r2 = Registry.LocalMachine.OpenSubKey("Software\\Telnelix Soft\\Telnelix kolektor");
                    scieżka = (string)r2.GetValue("DirServerWiFi");
                    if (string.IsNullOrEmpty(scieżka))
                        throw new Exception();
                }
                catch
                {
                    MessageBox.Show("Brak klucza: Software\\Telnelix Soft\\Telnelix kolektor\\n\\nZainstaluj program ponownie");
                    return scieżka;
                }
            }
            return scieżka;
        }
    }

    /// <summary>
    /// Cursor over the bazy table of product bases, loaded into the base class's DataTable, with
    /// the current row's columns copied into private fields. It also hosts the host-side half of a
    /// request and answer exchange with the server process through the dok_id_bazy and dok_flags
    /// shared values.
    /// </summary>
    [ComVisible(true)]
    [Guid("036813E8-B2F4-4f02-82F2-253DF484A6D7")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BazyTow : ManageRecords, IBazyTow
    {
        /// <summary>
        /// Request kinds; their integer values travel through dok_flags in both directions, so the
        /// member order is part of the exchange with the server.
        /// </summary>
        public enum CoOdswiezyc { Nic, TylkoIloscTow, BazeTow };
        /// <summary>
        /// Callback signature: receives the requested id_bazy and what to refresh, returns a result
        /// written back to dok_flags; WaitForGM treats 0 or more as a successful answer.
        /// </summary>
        public delegate int Delegate_OdswiezBazeTow(int id_bazy,CoOdswiezyc Co);
        /// <summary>
        /// Native function pointer alternative to the managed delegate; either one being set is
        /// enough for SendArtFromGM to answer requests.
        /// </summary>
        IntPtr _Event_OdswiezBazeTow;
        System.Timers.Timer Timer;

        /// <summary>
        /// Single Towar reused as the product cursor; every product method re-targets it with
        /// UpdateID(_pid) and overwrites its fields, so references returned earlier change too.
        /// </summary>
        private Towar T;
        private Delegate_OdswiezBazeTow _Delegate_OdswiezBazeTow;
        
        /// <summary>
        /// Primary key (id column) of the current bazy row; 0 means no current base and makes the
        /// product methods return an empty Towar.
        /// </summary>
        private int _pid;
        private string _nazwa;
        private string _typ;
        private int _id_bazy;
        private RodzajBazyTow _rodzaj;
        private int _id_kontrah;

        //Dla serwara terminali WiFi
        private DB DB;
        Int32Shared s_id_bazy;
        Int32Shared s_flaga;


        /// <summary>
        /// Loads all bazy rows ordered by id_bazy_api through the base class and opens the shared
        /// request values; T starts with whatever _pid holds after that load.
        /// </summary>
        public BazyTow(DB DB)
            : base(DB, null)
        {
            this.DB = DB;
            Odswiez("select * from bazy order by id_bazy_api", 234553);
            T = new Towar(DB, _pid);
            s_flaga = new Int32Shared("dok_flags");
            s_id_bazy = new Int32Shared("dok_id_bazy");
        }

        /// <summary>
        /// Row count kept by the base class; Dodaj2 increments it when it adds a DataTable row.
        /// </summary>
        public int ile_baz
        {
            get { return MaxRows; }
        }

        public int id_bazy
        {
            get { return _id_bazy; }
        }

        public string nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }

        public string typ
        {
            get { return _typ; }
            set { _typ = value; }
        }

        public int id_kontrah
        {
            get { return _id_kontrah; }
            set { _id_kontrah = value; }
        }

        public RodzajBazyTow rodzaj
        {
            get { return _rodzaj; }
        }

        /// <summary>
        /// Inserts a base, then mirrors it in the cached DataTable instead of reloading.
        /// Apostrophes in nazwa become backticks and the name passes through PolishLetter first;
        /// typ is not a parameter, so the value set through the typ property is used. SqlCmd
        /// returning 0 means success: the new key is read back as max(id), T is pointed at it and
        /// Ostatni is called. On failure _pid, name, type and contractor are cleared.
        /// </summary>
        public bool Dodaj2(int id_bazy, string nazwa, RodzajBazyTow rodzaj, int id_kontrah)
        {
            nazwa = nazwa.Replace('\'', '`');
            Import_eksport IE = new Import_eksport();
            nazwa = IE.PolishLetter(nazwa);
            
            if (DB.SqlCmd("insert into bazy (nazwa,id_bazy_api,rodzaj,typ,id_kontrah) values('" + SqlTekst.Esc(nazwa) + "'," + id_bazy + "," + (int)rodzaj + ",'" + SqlTekst.Esc(_typ) + "'," + id_kontrah + ")") == 0)
            {
                // If max(id) returns null, _pid keeps its previous value.
                object po = DB.GetValueSQL("select max(id) from bazy");
                if (po != null) _pid = Convert.ToInt32(po);
                T.UpdateID(_pid);
                _nazwa = nazwa;
                _id_bazy = id_bazy;
                _rodzaj = rodzaj;
                _id_kontrah = id_kontrah;

                MaxRows++;
                DataRow DR = DT.NewRow();
                DR["id"] = _pid;
                DR["nazwa"] = _nazwa;
                DR["id_bazy_api"] = _id_bazy;
                DR["rodzaj"] = (int)_rodzaj;
                DR["typ"] = _typ;
                DR["id_kontrah"] = _id_kontrah;

                DT.Rows.Add(DR);
                Ostatni();

                return true;
            }
            else
            {
                _pid = 0;
                _nazwa = null;
                _typ = null;
                _id_kontrah = 0;
                return false;
            }
       }
        /// <summary>
        /// Shorthand for Dodaj2 with no contractor (id_kontrah 0).
        /// </summary>
        public bool Dodaj(int id_bazy,string nazwa,RodzajBazyTow rodzaj)
        {
            return Dodaj2(id_bazy, nazwa, rodzaj, 0);
       }

        /// <summary>
        /// Searches the cached rows, not the database. If several rows share the id, the first in
        /// DataTable order becomes current; on a miss the current row and fields are left
        /// unchanged.
        /// </summary>
        public bool Znajdz(int id_bazy)
        {
            if (DT.Rows.Count == 0)
                return false;
            DataRow[] DR = DT.Select("id_bazy_api=" + id_bazy);
            if (DR.Length == 0)
                return false;
            RowIndex = DT.Rows.IndexOf(DR[0]);
            SetFields();
            T.UpdateID(_pid);
            return true;
        }

        /// <summary>
        /// Same as Znajdz(int) but matches nazwa exactly; apostrophes are doubled so the value fits
        /// the filter's string literal.
        /// </summary>
        public bool Znajdz(string nazwa)
        {
            if (DT.Rows.Count == 0)
                return false;
            DataRow[] DR = DT.Select("nazwa='" + SqlTekst.Esc(nazwa) + "'");
            if (DR.Length == 0)
                return false;
            RowIndex = DT.Rows.IndexOf(DR[0]);
            SetFields();
            T.UpdateID(_pid);
            return true;
        }

        /// <summary>
        /// Counts products of the current base; any failure, including a result that does not unbox
        /// to int, yields 0.
        /// </summary>
        public int ZliczTowary()
        {
            int k = 0;
            try
            {
                k = (int)DB.GetValueSQL("select count(pid) from produkty where id=" + _pid);
            }
            catch{}
            return k;
        }

        /// <summary>
        /// Removes extra barcodes, then products, for the current base; the bazy row itself stays.
        /// </summary>
        public void UsunWszystkieTowary()
        {
            DB.SqlCmd("delete from wielo_kody where id=" + _pid);
            DB.SqlCmd("delete from produkty where id=" + _pid);
        }

        /// <summary>
        /// Server-only: releases the two shared request values, gated by the same token test as
        /// ServerTerm.TestST.
        /// </summary>
        public void Dispose(ApiOnlySTNotApi X) 
        {           
                        if (X == null || X.OnlySTKnowIt != 564523)
                            throw new Exception("tylko serwer terminali moze uzyc tej metody!");

            s_flaga.DisposeVar();
            s_id_bazy.DisposeVar();
        }

        /// <summary>
        /// Called through the base class for the current record; does nothing without a current
        /// key, otherwise removes the bazy row and its products.
        /// </summary>
        protected override void DelFromDB()
        {
            if (_pid == 0)
                return;
            DB.SqlCmd("delete from bazy where id=" + _pid);    
            DB.SqlCmd("delete from produkty where id=" + _pid);    
        }

        /// <summary>
        /// Resets the current-row fields to their empty values, with rodzaj set to Unknown.
        /// </summary>
        protected override void ClearFields()
        {
            _pid = 0;
            _id_bazy = 0;
            _nazwa = null;
            _rodzaj = RodzajBazyTow.Unknown;
            _typ = null;
            _id_kontrah = 0;
        }

        /// <summary>
        /// Copies the row at RowIndex into the fields. id and nazwa must be present, since a DBNull
        /// id throws; id_bazy_api and rodzaj fall back to 0 and Unknown when the cast fails, while
        /// id_kontrah keeps its previous value.
        /// </summary>
        protected override void SetFields()
        {
            _pid = (int)DT.Rows[RowIndex]["id"];
            _nazwa = DT.Rows[RowIndex]["nazwa"].ToString();
            try
            {
                _id_bazy = (int)DT.Rows[RowIndex]["id_bazy_api"];
            }
            catch 
            {
                _id_bazy = 0;
            }
            try
            {
                _rodzaj = (RodzajBazyTow)DT.Rows[RowIndex]["rodzaj"];
            }
            catch
            {
                _rodzaj = RodzajBazyTow.Unknown;
            }
            _typ = DT.Rows[RowIndex]["typ"].ToString();
            try
            {
                _id_kontrah = (int)DT.Rows[RowIndex]["id_kontrah"];
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Adds a product to the current base and returns the shared Towar describing it. With no
        /// current base nothing is inserted and T comes back with db_null set. Otherwise SqlCmd
        /// returning 0 fills T with the stored values, and any other result empties it.
        /// </summary>
        public Towar DodajTowar(string ean, string nazwa, double ilosc, double cena, string pole1, string pole2, string pole3)
        {
            T.UpdateID(_pid);
            if (_pid == 0)
            {
                T.ean = null;
                T.nazwa = null;
                T.ilosc = 0;
                T.cena = 0;
                T._db_null = true;
                T.pole1 = null;
                T.pole2 = null;
                T.pole3 = null;
                return T;
            }
            Math.Round(ilosc, 3);
            Math.Round(cena, 2);
            // Numbers are formatted in the current culture and any comma becomes a dot so the SQL
            // literal parses; 12.5 formatted as 12,5 is written as 12.5.
            string i= ilosc.ToString().Replace(',', '.');
            string c= cena.ToString().Replace(',', '.');
            Import_eksport IE = new Import_eksport();
            nazwa = IE.PolishLetter(nazwa);
            nazwa = nazwa.Replace('\'', '`');
            ean = ean.Replace('\'', '`');
            int x = DB.SqlCmd("insert into produkty (ean,nazwa,ilosc,cena,id,pole1,pole2,pole3) values('" + ean + "','" + nazwa + "'," + i + "," + c + "," + _pid + ",'"+SqlTekst.Esc(pole1)+"','"+SqlTekst.Esc(pole2)+"','"+SqlTekst.Esc(pole3)+"')");

            if (x != 0)
            {
                T.ean = null;
                T.nazwa = null;
                T.ilosc = 0;
                T.cena = 0;
                T._db_null = true;
                T.pole1 = null;
                T.pole2 = null;
                T.pole3 = null;
            }
            else
            {
                T.ean = ean;
                T.nazwa = nazwa;
                T.ilosc = ilosc;
                T.cena = cena;
                T._db_null = false;
                T.pole1 = pole1;
                T.pole2 = pole2;
                T.pole3 = pole3;
            }
            return T;
        }

        /// <summary>
        /// Looks up a product by barcode within the current base only; a miss or no current base
        /// returns T with db_null set.
        /// </summary>
        public Towar ZnajdzTowar(string ean)
        {
            T.UpdateID(_pid);
            if (_pid == 0)
            {
                T.ean = null;
                T.nazwa = null;
                T.ilosc = 0;
                T.cena = 0;
                T._db_null = true;
                return T;
            }
            DataRow DR = DB.GetDR("select * from produkty where id=" + _pid + " and ean='" + SqlTekst.Esc(ean) + "'");
            if (DR == null)
            {
                T.ean = null;
                T.nazwa = null;
                T.ilosc = 0;
                T.cena = 0;
                T._db_null = true;
            }
            else
            {
                T.ean = DR["ean"].ToString();
                T.nazwa = DR["nazwa"].ToString();
                T.ilosc = Convert.ToDouble(DR["ilosc"]);
                T.cena = Convert.ToDouble(DR["cena"]);
                T._db_null = false;
                T.pole1 = DR["pole1"].ToString();
                T.pole2 = DR["pole2"].ToString();
                T.pole3 = DR["pole3"].ToString();
            }
            return T;
        }

        /// <summary>
        /// Extra barcode with a conversion factor of 1.
        /// </summary>
        public bool DodajDodEan(string ean, string ean_dod)
        {
            return DodajDodEan(ean, ean_dod, 1m);
        }

        /// <summary>
        /// Links ean_dod to ean within the current base with the given factor, using the same
        /// comma-to-dot conversion, so 2,5 is stored as 2.5. Returns false with no current base or
        /// when SqlCmd reports failure.
        /// </summary>
        public bool DodajDodEan(string ean, string ean_dod, decimal ilosc)
        {
            if (_pid == 0)
                return false;
            ean = ean.Replace('\'', '`');
            ean_dod = ean_dod.Replace('\'', '`');
            int x = DB.SqlCmd("insert into wielo_kody (ean,ean_dod,id,przelicznik) values('" + ean + "','" + ean_dod + "'," + _pid + ","+ilosc.ToString().Replace(',', '.')+")");
            return x == 0;
        }

       /// <summary>
       /// The first time either callback property is set, a 100 ms polling timer is created and
       /// started; later sets only replace the callback.
       /// </summary>
       public IntPtr Event_OdswiezBazeTow 
        {
            get {
                return _Event_OdswiezBazeTow;
            }
            set{
                _Event_OdswiezBazeTow = value;
                if (Timer == null)
                {
                    Timer = new System.Timers.Timer(100);
                    Timer.Elapsed += new System.Timers.ElapsedEventHandler(SendArtFromGM);
                    Timer.Enabled = true;
                }
            } 
        }
        
        /// <summary>
        /// Managed alternative to Event_OdswiezBazeTow; when both are set, SendArtFromGM uses this
        /// delegate.
        /// </summary>
        public Delegate_OdswiezBazeTow Delegacja_OdswiezBazeTow
        {
            get{
                return _Delegate_OdswiezBazeTow;
            }
            set{
                _Delegate_OdswiezBazeTow = value;
                if (Timer == null)
                {
                    Timer = new System.Timers.Timer(100);
                    Timer.Elapsed += new System.Timers.ElapsedEventHandler(SendArtFromGM);
                    Timer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Server side of the exchange: posts a request by writing the base id and the request
        /// kind. The host-side timer acts only on ids greater than 0, so posting id 0 is ignored.
        /// </summary>
        public void GetArticleFromGM(int id_bazy,CoOdswiezyc Order, ApiOnlySTNotApi X)
        {
            if (X == null || X.OnlySTKnowIt != 564523)
                throw new Exception("tylko serwer terminali moze uzyc tej metody!");
            s_id_bazy.WriteVar(id_bazy);
            s_flaga.WriteVar((int)Order);
        }

        /// <summary>
        /// Polls every 100 ms for the host's answer. The loop runs 35 times for Ean (about 3.5 s),
        /// 1048575 times for Multimedia and 0 times for any other order, which returns -2 at once.
        /// Results: -1 when no callback is registered, the callback's result once the id is back to
        /// 0 and the flag is 0 or more, -3 when the id is still nonzero on the fourth poll, -2 when
        /// the loop ends.
        /// </summary>
        public int WaitForGM(ApiOrderForGM Order, ApiOnlySTNotApi X)
        {
            if (X == null || X.OnlySTKnowIt != 564523)
                throw new Exception("tylko serwer terminali moze uzyc tej metody!");
            int Czas=0;
            switch(Order)
            {
                case ApiOrderForGM.Ean : Czas=35;break;
                case ApiOrderForGM.Multimedia : Czas=1048575;break;

            }
            for (int i = 0; i < Czas; i++)
            {
                int id_bazy = s_id_bazy.ReadVar();
                int flaga = s_flaga.ReadVar();
                if (id_bazy == 0 && flaga == -1) //Nie ma procedury
                    return -1;
                if (id_bazy == 0 && flaga >= 0) // Jest wszystko właściwie
                    return flaga;
                // While the host runs the callback it has already cleared the id and set the flag
                // to -2, so a long callback keeps this loop waiting instead of hitting this check.
                if (id_bazy != 0 && i > 2) // Timeout czytania
                {
                    s_id_bazy.WriteVar(0);
                    return -3;
                }
                System.Threading.Thread.Sleep(100);
            }
            return -2; // za długo czeka serwer
        }

        /// <summary>
        /// Host-side timer handler; the timer is stopped while it runs so a slow callback cannot
        /// overlap the next tick. Example: the server posts id 5 with flag 2; on the next tick the
        /// handler clears the id, sets the flag to -2, calls the callback with (5, BazeTow) and
        /// stores its return value, say 1, which WaitForGM then returns.
        /// </summary>
        private void SendArtFromGM(object sender,System.Timers.ElapsedEventArgs e)
        {
            Timer.Enabled = false;
            if (_Event_OdswiezBazeTow != System.IntPtr.Zero || _Delegate_OdswiezBazeTow!= null)
            {
                int id_bazy = s_id_bazy.ReadVar();
                int flaga = s_flaga.ReadVar();
                if (id_bazy <= 0) // Nie konieczne
                {
                    Timer.Enabled = true;
                    return;
                }
                // Clearing the id before the callback runs both claims the request and shows
                // WaitForGM that it was picked up.
                s_id_bazy.WriteVar(0);
                s_flaga.WriteVar(-2); // Czekanie na zwrotną z gm

                int wynik;
                CoOdswiezyc C =(CoOdswiezyc)flaga;
                if (_Delegate_OdswiezBazeTow != null)
                {
                    wynik = _Delegate_OdswiezBazeTow(id_bazy, C);
                }
                else
                {
                    // The native pointer is wrapped into a delegate of the Delegate_OdswiezBazeTow
                    // signature on every call.
                    Delegate_OdswiezBazeTow D = (Delegate_OdswiezBazeTow)Marshal.GetDelegateForFunctionPointer(_Event_OdswiezBazeTow, typeof(Delegate_OdswiezBazeTow));
                    wynik = D(id_bazy, C);
                }
                s_flaga.WriteVar(wynik);
            }
            else
            {
                // Reached only when both callbacks were cleared after the timer started; reports
                // -1 so WaitForGM stops waiting.
                s_id_bazy.WriteVar(0);
                s_flaga.WriteVar(-1); // Brak procedury
            }
            Timer.Enabled = true;
        }


        
    }

    /// <summary>
    /// One produkty row, identified by ean together with the base id in _id_bazy. _db_null marks
    /// that the object holds no stored row; Zmien, Usun, UsunDodEany and DodajDodEan do nothing or
    /// return false while it is set.
    /// </summary>
    [ComVisible(true)]
    [Guid("F289EEE7-2607-410a-87AB-E42A2410B1A2")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Towar : ITowar 
    {
        /// <summary>
        /// Public so BazyTow can set it directly when it fills this object.
        /// </summary>
        public bool _db_null;
        
        private int _id_bazy;
        private string _ean;
        private string _nazwa;
        private double _ilosc;
        private double _cena;
        private string _pole1;
        private string _pole2;
        private string _pole3;

        DB DB;
        public Towar(DB DB, int id_bazy)
        {
            _id_bazy = id_bazy;
            this.DB = DB;
        }

        /// <summary>
        /// Leaves DB null, so members that run SQL need an instance from the other constructor.
        /// </summary>
        public Towar(){}

        public string ean
        {
            get { return _ean; }
            set { _ean = value; }
        }

        public string nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }
        public double ilosc
        {
            get { return _ilosc; }
            set { _ilosc = value; }
        }

        public double cena
        {
            get { return _cena; }
            set { _cena = value; }
        }

        public bool db_null
        {
            get { return _db_null; }
        }

        public string pole1
        {
            get { return _pole1; }
            set { _pole1 = value; }
        }
        public string pole2
        {
            get { return _pole2; }
            set { _pole2 = value; }
        }
        public string pole3
        {
            get { return _pole3; }
            set { _pole3 = value; }
        }

        /// <summary>
        /// Writes the edited fields back to the row matching the current ean and base; those two
        /// act as the key and are not changed here.
        /// </summary>
        public void Zmien()
        {
            if (_db_null)
                return;
            string i = _ilosc.ToString().Replace(',', '.');
            string c = _cena.ToString().Replace(',', '.');
            DB.SqlCmd("update produkty set nazwa='" + SqlTekst.Esc(_nazwa) + "', ilosc=" + i + ", cena=" + c + ", pole1='"+SqlTekst.Esc(_pole1)+"',pole2='"+SqlTekst.Esc(_pole2)+"',pole3='"+SqlTekst.Esc(_pole3)+"' where ean='" + SqlTekst.Esc(_ean) + "' and id=" + _id_bazy);
        }

        /// <summary>
        /// Deletes the product and its extra barcodes, then empties the object; pole1 to pole3 keep
        /// their values.
        /// </summary>
        public void Usun()
        {
            if (!_db_null)
            {
                DB.SqlCmd("delete from produkty where ean='" + SqlTekst.Esc(_ean) + "' and id=" + _id_bazy);
                DB.SqlCmd("delete from wielo_kody where ean='" + SqlTekst.Esc(_ean) + "' and id=" + _id_bazy);
                _db_null = true;
                _ean = null;
                _nazwa = null;
                _ilosc = 0;
                _cena = 0;
            }
        }

        /// <summary>
        /// Runs even when db_null is set; a null ean escapes to null, which concatenates as an
        /// empty string literal.
        /// </summary>
        public void UsunDodEan(string ean_dod)
        {
            DB.SqlCmd("delete from wielo_kody where id=" + _id_bazy + " and ean_dod='" + SqlTekst.Esc(ean_dod) + "' and ean='"+SqlTekst.Esc(_ean)+"'");
        }

        public void UsunDodEany(){
            if (!_db_null)
            {
                 DB.SqlCmd("delete from wielo_kody where id=" + _id_bazy + " and ean='" + SqlTekst.Esc(_ean) + "'");
            }
        }

        public bool DodajDodEan(string ean_dod)
        {
            return DodajDodEan(ean_dod,1m);
        }

        public bool DodajDodEan(string ean_dod,decimal ilosc)
        {
            if (_db_null)
                return false;
            int x = DB.SqlCmd("insert into wielo_kody (ean,ean_dod,id, przelicznik) values('" + SqlTekst.Esc(_ean) + "','" + SqlTekst.Esc(ean_dod) + "'," + _id_bazy + "," + ilosc.ToString().Replace(',', '.') + ")");
            return x == 0;
        }

        /// <summary>
        /// Re-targets the object to another base without touching its fields.
        /// </summary>
        public void UpdateID(int id_bazy)
        {
            _id_bazy = id_bazy;
        }

        /// <summary>
        /// Inserts the values currently set on this object as a new product; with base 0 the object
        /// is emptied and nothing is written. Apostrophes in ean and nazwa become backticks first,
        /// and on success the stored values replace the fields; on failure the extra fields become
        /// empty strings.
        /// </summary>
        public void Dodaj()
        {
            if (_id_bazy == 0)
            {
                _ean = null;
                _nazwa = null;
                _ilosc = 0;
                _cena = 0;
                _db_null = true;
                return;
            }
            Math.Round(ilosc, 3);
            Math.Round(cena, 2);
            string i = ilosc.ToString().Replace(',', '.');
            string c = cena.ToString().Replace(',', '.');
            Import_eksport IE = new Import_eksport();
            nazwa = IE.PolishLetter(nazwa);
            nazwa = nazwa.Replace('\'', '`');
            ean = ean.Replace('\'', '`');
            int x = DB.SqlCmd("insert into produkty (ean,nazwa,ilosc,cena,id,pole1,pole2,pole3) values('" + ean + "','" + nazwa + "'," + i + "," + c + "," + _id_bazy + ",'"+SqlTekst.Esc(pole1)+"','"+SqlTekst.Esc(pole2)+"','"+SqlTekst.Esc(pole3)+"')");

            if (x != 0)
            {
                _ean = null;
                _nazwa = null;
                _ilosc = 0;
                _cena = 0;
                _db_null = true;
                _pole1 = "";
                _pole2 = "";
                _pole3 = "";
            }
            else
            {
                _ean = ean;
                _nazwa = nazwa;
                _ilosc = ilosc;
                _cena = cena;
                _db_null = false;
                _pole1 = pole1;
                _pole2 = pole2;
                _pole3 = pole3;
            }
        }
    }

    /// <summary>
    /// Thin writer for the typy table over the shared DB; Dodaj returns true when SqlCmd reports 0.
    /// </summary>
    [ComVisible(true)]
    [Guid("82891EE7-2607-410b-87AB-E42C2410B1A1")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Typy : ITypy
    {
        private DB db;
        public Typy(DB db)
        {
            this.db = db;
        }

        public void UsunWszystko()
        {
            db.SqlCmd("DELETE FROM typy");
        }

        public bool Dodaj(string typ, string nazwa)
        {
            nazwa = nazwa.Replace('\'', '`');
            typ = typ.Replace('\'', '`');
            return db.SqlCmd("INSERT INTO typy (typ,nazwa) values('" + typ + "','" + nazwa + "')") == 0;
        }
    }

    /// <summary>
    /// Thin writer for the kontrahenci table over the shared DB.
    /// </summary>
    [ComVisible(true)]
    [Guid("A2391EE7-2607-410c-87AF-E42C241081A1")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Kontrahenci : IKontrahenci
    {
        private DB db;
        public Kontrahenci(DB db)
        {
            this.db = db;
        }

        public void UsunWszystko()
        {
            db.SqlCmd("DELETE FROM kontrahenci");
        }
        /// <summary>
        /// Both texts are cut to their first 50 characters and have apostrophes removed, not
        /// escaped, before the insert; id is written as given.
        /// </summary>
        public bool Dodaj(string nazwa, string nip, int id)
        {
            if (nazwa.Length > 50)
                nazwa = nazwa.Substring(0, 50);
            if (nip.Length > 50)
                nip = nip.Substring(0, 50);
            nazwa = nazwa.Replace("'", "");
            nip = nip.Replace("'", "");
            return db.SqlCmd("INSERT INTO kontrahenci (nip,nazwa, id) values('" + nip + "','" + nazwa + "'," + id + ")") == 0;
        }

        /// <summary>
        /// Deletes every contractor row with exactly this nip.
        /// </summary>
        public void Usun(string nip)
        {
            db.SqlCmd("DELETE FROM kontrahenci WHERE nip = '" + SqlTekst.Esc(nip) + "'");
        }
    }

    /// <summary>
    /// Escapes a value for a single-quoted SQL literal by doubling apostrophes, so a'b becomes
    /// a''b. Null is passed through, and concatenated into a query it yields ''.
    /// </summary>
    internal static class SqlTekst
    {
        public static string Esc(string s)
        {
            if (s == null)
                return null;
            return s.Replace("'", "''");
        }
    }

}
