using System;
using System.Data;
using API_Private;
using System.Runtime.InteropServices;
using ServerWiFi;

namespace API_ServerTerm
{
    /// <summary>
    /// Obsługa dokumentów
    /// </summary>
    [ComVisible(true),
    Guid("06B1ECAD-8867-45c6-BA22-B0693C979825"),
    ClassInterface(ClassInterfaceType.None)]
    public class Dokumenty : ManageRecords, IDokumenty
    {
        private int _id_dok;
        private DateTime _data_dok;
        private int _id_bazy;
        private string _symbol_dok;
        private int _id_typu_dok;
        private int _id_kontrahe;
        private string _nazwa_terminala;
        private int _nr_paczki;
        private string _typ;
        private bool _kompletacja;
        private int _pid;    

        private DB DB;
        private Poz_Dok PozDok;

        /// <summary>
        /// Dodaje delegata do zdarzenia W terminalu NOWE DOKUMENTY
        /// </summary>
        public Delegacja_NoweDok Delegate_NoweDok
        {
            get
            {
                // Each get wraps the stored handler in a new delegate of the public type. It
                // returns null when only a function pointer was registered, or nothing.
                if (D == null)
                {
                    return null;
                }
                else
                {
                    Delegacja_NoweDok Z = new Delegacja_NoweDok(D);
                    return Z;
                }
            }
            set
            {
                // Replaces any earlier delegate and starts the shared polling timer on first use.
                // When both a delegate and a pointer are set, only the delegate is called.
                API_Private.Trigers.DelNewObject Z = new API_Private.Trigers.DelNewObject(value);
                NewObject(Z);
            }
        }

        /// <summary>
        /// Dodaje uchwyt do zdarzenia W terminalu NOWE DOKUMENTY
        /// </summary>
        public IntPtr Event_NoweDok
        {
            set
            {
                NewObject(value);
            }
            get
            {
                // Returns the pointer last set, or IntPtr.Zero if none. Setting a delegate does
                // not clear it.
                return P;
            }
        }

        /// <summary>
        /// Delegat do zdarzenia W terminalu NOWE DOKUMENTY
        /// </summary>
        public delegate void Delegacja_NoweDok();

        /// <summary>
        /// Konstruktor klasy dokumentów
        /// </summary>
        /// <param name="DB">Obiekt bazy danych</param>
        public Dokumenty(DB DB)
            : base(DB, "dok_triger")
        {
            // Must be assigned before Odswiez, because Odswiez runs SetFields, which looks up the
            // counterparty through this field. Without it every id_kontrahe reads 0.
            this.DB = DB;
            // The second argument must equal the value ManageRecords.Odswiez checks, or it throws.
            // Ordering by pid fixes the order that Nastepny and Poprzedni walk.
            this.Odswiez("select * from dokumenty order by pid",234553);
            // _id_dok is 0 here, since both SetFields and ClearFields set it to 0. DajPozyDok
            // selects items by pid instead.
            PozDok = new Poz_Dok(DB, _id_dok);
        }

        /// <summary>
        /// Ilość rekordów w zestawie
        /// </summary>
        public int ile_dok
        {
            get
            {
                return this.MaxRows;
            }
        }

        /// <summary>
        /// Osiągnięty koniec zestawu
        /// </summary>
        public bool Koniec
        {
            get
            {
                return Eof;
            }
        }

        /// <summary>
        /// Id dokumentu
        /// </summary>
        public int id_dok
        {
            get
            {
                return this._id_dok;
            }
        }

        /// <summary>
        /// Data dokumentu
        /// </summary>
        public DateTime data_dok
        {
            get
            {
                return this._data_dok;
            }
        }

        /// <summary>
        /// Id bazy elementów dokumentu
        /// </summary>
        public int id_bazy
        {
            get
            {
                return this._id_bazy;
            }
        }

        /// <summary>
        /// Nazwa dokumentu
        /// </summary>
        public string symbol_dok
        {
            get
            {
                return this._symbol_dok;
            }
        }
       
        /// <summary>
        /// Id typu dokkumentu
        /// 0-dokument niezdefiniowany
        /// 1-BOM
        /// 2-PZ
        /// 3-MM
        /// powyżej 100 typ zdefiniowany przez użytkownika
        /// </summary>
        public int id_typu_dok
        {
            get
            {
                return this._id_typu_dok;
            }
            // A value set here lasts only until the next record move, as SetFields and ClearFields
            // reset it to 0.
            set
            {
                this._id_typu_dok = value;
            }
        }


        /// <summary>
        /// Id kontrahenta dokumentu
        /// </summary>
        public int id_kontrahe
        {
            get
            {
                return this._id_kontrahe;
            }
        }

        /// <summary>
        /// Nazwa terminala który przeslał dokument
        /// </summary>
        public string nazwa_terminala
        {
            get
            {
                return this._nazwa_terminala;
            }
        }

        /// <summary>
        /// Zwraca czy w aktywnym zestawie znajdują się utworzone dokumenty
        /// </summary>
        /// <returns>prawda-tak znajdują się,fałsz-nie znajdują się</returns>
        public bool CzySaDokumenty()
        {
            // Counts rows of the loaded set, which Usun shrinks. The database is not queried
            // again.
            return (DT.Rows.Count > 0);
        }

        /// <summary>
        /// Numer paczki
        /// </summary>
        public int nr_paczki
        {
            get
            {
                return this._nr_paczki;
            }
        }

        /// <summary>
        /// Typ dokumentu
        /// </summary>
        public string typ
        {
            get
            {
                return this._typ;
            }
        }

        /// <summary>
        /// Czy dokument jest kompletacją?
        /// </summary>
        public bool kompletacja
        {
            get
            {
                return this._kompletacja;
            }
        }

        /// <summary>
        /// PID dokumentu
        /// </summary>
        public int pid
        {
            get
            {
                return this._pid;
            }
        }


        /// <summary>
        /// Zwraca pozycji dokumentu
        /// </summary>
        /// <returns>Obiekt klasy Poz_Dok</returns>
        public Poz_Dok DajPozyDok()
        {
            // Items belong to the document whose pid equals poz_dok.id. The same Poz_Dok object is
            // reloaded and returned on every call, so a reference kept from an earlier call now
            // shows this document's items.
            this.PozDok.Odswiez("select * from poz_dok where id=" + this._pid + " order by pid",234553);
            // With no items, Odswiez has already cleared the fields and Koniec is true.
            return this.PozDok.ZnajdzPozycje(null);
        }

        /// <summary>
        /// Zassuwa bardziej szczegółową informację o dokumencie
        /// </summary>
        /// <param name="pid">PID dokumentu</param>
        /// <returns>Prawda-znaleziono,fałsz-nie znaleziono</returns>
        public bool ZnajdzDok(int pid)
        {
            // Searches only the loaded set. On a miss the current record and its fields stay as
            // they were.
            if (DT.Rows.Count == 0) return false;
            DataRow[] D = DT.Select("pid=" + pid);
            if (D.Length == 0) return false;
            RowIndex = DT.Rows.IndexOf(D[0]);
            SetFields();
            return true;
        }

        /// <summary>
        /// Zwalnia obiekt z pamięci. Tylko dla API SERWERA TERMINALI!!!
        /// </summary>
        public void Dispose(ServerWiFi.ApiOnlySTNotApi X)
        {
            // Only a caller holding an ApiOnlySTNotApi with the expected value may release the
            // shared variable. Any other caller gets an exception.
            if (X == null || X.OnlySTKnowIt != 564523)
            {
                throw new Exception("tylko serwer terminali moze uzyc tej metody!");
            }
            DisposeTriger();
        }



        /// <summary>
        /// Metoda usuwa dokument z bazy danych
        /// </summary>
        protected override void DelFromDB()
        {
            // A pid of 0 means the fields were cleared and there is no current record, so nothing
            // is deleted.
            if (this._pid == 0) return;
            // Line items carry the document's pid in their id column.
            DB.SqlCmd("delete from poz_dok where id=" + this._pid.ToString());
            DB.SqlCmd("delete from dokumenty where pid=" + this._pid.ToString());

            // DT still holds the deleted row here, because Usun removes it only after DelFromDB
            // returns.
            DataRow[] RWS = DT.Select("kompletacja = true AND pid=" + this._pid.ToString());
            if (RWS.Length > 0)
            {
                try
                {
                    // Reads the raw id_bazy column, not id_bazy_api, which SetFields exposes as
                    // id_bazy.
                    DataRow DR = DB.GetDR("SELECT * FROM bazy WHERE id = " + (int)RWS[0]["id_bazy"]);
                    // Only a base of kind Kompletacja is removed, together with its products. Any
                    // failure here is swallowed after the document is already gone.
                    if (((RodzajBazyTow)DR["rodzaj"]) == RodzajBazyTow.Kompletacja)
                    {
                        DB.SqlCmd("DELETE FROM produkty WHERE id = " + DR["id"]);
                        DB.SqlCmd("DELETE FROM bazy WHERE id = " + DR["id"]);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Czyszczenie zmiennych
        /// </summary>
        protected override void ClearFields()
        {
            // _data_dok is not reset, so data_dok keeps the last read date after the set empties.
            this._id_bazy = 0;
            this._id_dok = 0;
            this._symbol_dok = null;
            this._nazwa_terminala = null;
            this._nr_paczki = 0;
            this._id_typu_dok = 0;
            this._id_kontrahe = 0;
            this._pid = 0;
            this._typ = null;
            this._kompletacja = false;
        }

        /// <summary>
        /// Wypełnia dane zmiennymi
        /// </summary>
        protected override void SetFields()
        {
            try
            {
                // A missing column, a NULL or a non-int value gives 0.
                this._id_bazy = (int)DT.Rows[RowIndex]["id_bazy_api"];
            }
            catch
            {
                this._id_bazy = 0;
            }
            this._symbol_dok = DT.Rows[RowIndex]["nazwa"].ToString();
            // id_dok and id_typu_dok are always 0 after a record move, whatever the row holds.
            this._id_dok = 0;
            this._nr_paczki = (int)DT.Rows[RowIndex]["nr_paczki"];
            this._data_dok = (DateTime)DT.Rows[RowIndex]["data"];
            this._nazwa_terminala = DT.Rows[RowIndex]["nazwa_terminal"].ToString();
            this._id_typu_dok = 0;
            this._typ = DT.Rows[RowIndex]["typ"].ToString();
            // A NULL reads as false: DBNull.ToString() is empty, so the cast is skipped.
            this._kompletacja = (DT.Rows[RowIndex]["kompletacja"].ToString() != "" && (bool)DT.Rows[RowIndex]["kompletacja"]);
            try
            {
                // The row holds the counterparty's pid, which is mapped to kontrahenci.id. Any
                // failure, such as no match or a NULL, gives 0.
                int pid_kontrahenta = (int)DT.Rows[RowIndex]["id_kontrah"];
                this._id_kontrahe = (int)DB.GetValueSQL("SELECT id FROM kontrahenci WHERE pid = " + pid_kontrahenta.ToString());
            }
            catch
            {
                this._id_kontrahe = 0;
            }
            // Set last. If an earlier cast throws, the exception reaches the caller and _pid still
            // holds the previous record's pid.
            this._pid = (int)DT.Rows[RowIndex]["pid"];
        }

    }
}
