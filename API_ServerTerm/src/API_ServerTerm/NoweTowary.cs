using System;
using System.Data;
using ServerWiFi;
using API_Private;
using System.Runtime.InteropServices;

namespace API_ServerTerm
{
    /// <summary>
    /// Lista nowych towarów
    /// </summary>
    [ComVisible(true),
    Guid("127C921D-D409-4626-B988-A5FD4CDEA18B"),
    ClassInterface(ClassInterfaceType.None)]
    public class NoweTowary : ManageRecords, INoweTowary
    {
        private string _ean;
        private string _nazwa;
        private double _cena;
        private string _pole1;
        private string _pole2;
        private string _pole3;
        private int _id_bazy;
        private int _pid;

        private DB DB;

        /// <summary>
        /// Konstruktor obiektu
        /// </summary>
        /// <param name="DB">Obiekt bazy danych</param>
        public NoweTowary(DB DB)
            : base(DB, "nowe_tow_triger")
        {
            this.DB = DB;
            // A new product is a row with id <= 0, where id holds the target base negated; see
            // SetFields. The second argument must match the value Odswiez checks.
            this.Odswiez("select * from produkty where id <= 0 order by pid",234553);
        }

        /// <summary>
        /// Id bazy, do której zostanie dodany towar
        /// </summary>
        public int id_bazy
        {
            get
            {
                return this._id_bazy;
            }
        }

        /// <summary>
        /// EAN towaru
        /// </summary>
        public string ean
        {
            get
            {
                return this._ean;
            }
        }

        /// <summary>
        /// Nazwa towaru
        /// </summary>
        public string nazwa
        {
            get
            {
                return this._nazwa;
            }
        }

        /// <summary>
        /// Cena towaru
        /// </summary>
        public double cena
        {
            get
            {
                return this._cena;
            }
        }

        /// <summary>
        /// Ilość towaru
        /// </summary>
        public int ile_poz
        {
            get
            {
                // Counts rows left in the set, not a quantity of goods. Usun lowers it.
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
        /// Dodatkowe informacje w polu 1
        /// </summary>
        public string pole1
        {
            get
            {
                return this._pole1;
            }
        }

        /// <summary>
        /// Dodatkowe informacje w polu 2
        /// </summary>
        public string pole2
        {
            get
            {
                return this._pole2;
            }
        }

        /// <summary>
        /// Dodatkowe informacje w polu 3
        /// </summary>
        public string pole3
        {
            get
            {
                return this._pole3;
            }
        }


        /// <summary>
        /// Wyszukuje nowy towar w bazie
        /// </summary>
        /// <param name="ean">EAN towaru</param>
        /// <returns>Prawda-znaleziono,fałsz-nie znaleziono</returns>
        public bool Znajdz(string ean)
        {
            // A null EAN is searched as an empty string, and quotes are doubled for the filter
            // literal. On a miss the current record is left unchanged.
            if (DT.Rows.Count == 0) return false;
            DataRow[] D = DT.Select("ean='" + (ean ?? "").Replace("'", "''") + "'");
            if (D.Length == 0) return false;
            RowIndex = DT.Rows.IndexOf(D[0]);
            SetFields();
            return true;
        }

        /// <summary>
        /// Delegaty Zdarzenia NOWEGO TOWARU
        /// </summary>
        public Delegacja_NoweTowary Delegate_NoweTowary
        {
            get
            {
                // Returns a new wrapper around the stored handler, or null when none is
                // registered.
                if (D == null)
                {
                    return null;
                }
                else
                {
                    Delegacja_NoweTowary Z = new Delegacja_NoweTowary(D);
                    return Z;
                }
            }
            set
            {
                API_Private.Trigers.DelNewObject Z = new API_Private.Trigers.DelNewObject(value);
                NewObject(Z);
            }
        }

        /// <summary>
        /// Uchwyt do zdarzenia NOWEGO TOWARU
        /// </summary>
        public IntPtr Event_NoweTowary
        {
            set
            {
                // The timer calls this pointer only while no delegate is registered.
                NewObject(value);
            }
            get
            {
                return P;
            }
        }

        /// <summary>
        /// Delegat do zdarzenia NOWEGO TOWARU
        /// </summary>
        public delegate void Delegacja_NoweTowary();

        /// <summary>
        /// Zwraca czy w aktywnym zestawie znajdują się nowe towary
        /// </summary>
        /// <returns>prawda-tak znajdują się,fałsz-nie znajdują się</returns>
        public bool CzySaNoweTow()
        {
            return (DT.Rows.Count > 0);
        }

        /// <summary>
        /// Zwalnia obiekt z pamięci. Tylko dla API SERWERA TERMINALI!!!
        /// </summary>
        public void Dispose(ServerWiFi.ApiOnlySTNotApi X)
        {
            // Only a caller holding an ApiOnlySTNotApi with the expected value may release the
            // shared variable.
            if (X == null || X.OnlySTKnowIt != 564523)
            {
                throw new Exception("tylko serwer terminali moze uzyc tej metody!");
            }
            DisposeTriger();
        }

        /// <summary>
        /// Metoda usuwa nowy towar z bazy danych
        /// </summary>
        protected override void DelFromDB()
        {
            if (this._pid == 0) return;
            // Removes the product by its own pid. A pid of 0 means no current record.
            DB.SqlCmd("delete from produkty where pid=" + this._pid.ToString());
        }

        /// <summary>
        /// Czyszczenie zmiennych
        /// </summary>
        protected override void ClearFields()
        {
            // _id_bazy is not reset, so id_bazy keeps the last value after the set empties.
            this._ean = null;
            this._nazwa = null;
            this._cena = 0;
            this._pid = 0;
            this._pole3 = this._pole2 = this._pole1 = null;
        }

        /// <summary>
        /// Wypełnia dane zmiennymi
        /// </summary>
        protected override void SetFields()
        {
            _ean = DT.Rows[RowIndex]["ean"].ToString();
            _nazwa = DT.Rows[RowIndex]["nazwa"].ToString();
            // NULL gives 0 instead of a cast error.
            _cena = (DT.Rows[RowIndex]["cena"].ToString() == "") ? 0 : Convert.ToDouble(DT.Rows[RowIndex]["cena"]);
            _pid = (int)DT.Rows[RowIndex]["pid"];
            // The id column holds the target base negated, e.g. id -7 gives id_bazy 7 and id 0
            // gives 0.
            _id_bazy = -(int)DT.Rows[RowIndex]["id"];
            try
            {
                _pole1 = DT.Rows[RowIndex]["pole1"].ToString();
            }
            catch
            {
                _pole1 = "";
            }
            try
            {
                _pole2 = DT.Rows[RowIndex]["pole2"].ToString();
            }
            catch
            {
                _pole2 = "";
            }
            try
            {
                _pole3 = DT.Rows[RowIndex]["pole3"].ToString();
            }
            catch
            {
                _pole3 = "";
            }
        }
    }
}
