using System;
using API_Private;
using System.Data;
using System.Runtime.InteropServices;
using ServerWiFi;
#pragma warning disable 1591

namespace API_ServerTerm
{
    /// <summary>
    /// Nie używany kod
    /// </summary>
    public enum ApiTypeOfDoc
    {
        /// <summary>Wszystkie</summary>
        ALL = -1,
        /// <summary>BOM</summary>
        BOM = 1,
        /// <summary>PZ</summary>
        PZ = 2,
        /// <summary>MM</summary>
        MM = 3,
        /// <summary>ZZ</summary>
        ZZ = 4,
        NoweTowary=100,
        Wszystkie = ALL,
        Nowe_Towary = NoweTowary
    }

    /// <summary>
    /// Pozycje dokumentu
    /// </summary>
    [ComVisible(true),
    Guid("B77CA201-8406-440e-83A4-8CBDB030382D"),
    ClassInterface(ClassInterfaceType.None)]
    public class Poz_Dok : ManageRecords, IPoz_Dok
    {
        private string _ean;
        private double _ilosc;
        private double _cena;
        private double _ilosc_mag;
        private string _uwagi;
        private string _pole2;
        private string _pole3;
        private string _nazwa;
        private int _id_dok;
        private int _pid;

        private DB DB;

        /// <summary>
        /// Konstruktro obiektu
        /// </summary>
        /// <param name="DB">Baza danych</param>
        /// <param name="id_dok">id dokumentu</param>
        public Poz_Dok(DB DB, int id_dok)
            : base(DB, null)
        {
            // A null trigger name leaves the base without a shared variable, so this object has no
            // event of its own.
            this._id_dok = id_dok;
            // No fill query is set here. Dokumenty.DajPozyDok supplies one through Odswiez(sql,
            // key) before items are read.
            this.DB = DB;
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
        /// Ilość towaru
        /// </summary>
        public double ilosc
        {
            get
            {
                return this._ilosc;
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
        /// Ilość towaru w głównej jednostce
        /// </summary>
        public double ilosc_mag
        {
            get
            {
                return this._ilosc_mag;
            }
        }

        /// <summary>
        /// Uwagi
        /// </summary>
        public string uwagi
        {
            get
            {
                return this._uwagi;
            }
        }

        /// <summary>
        /// Ilość pozycji w dokumencie
        /// </summary>
        public int ile_poz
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
        /// Znajduje towar w obecnym dokumencie. Jeżeli ean==null zostanie odczytana pierwsza pozycja w dokumencie
        /// i w tym przypadku obiekt mozna przeszukiwać instrukcjami nastepny, poprzedni,piewrszy,ostatni
        /// Udostepnione dla COM
        /// </summary>
        /// <param name="ean">EAN towaru. Ustaw na null jeżeli chcesz pobrać pierwszą pozycję</param>
        /// <returns>Obiekt klasy Poz_Dok</returns>
        public Poz_Dok ZnajdzPozycje(string ean)
        {
            // Returns this same object, not a copy, in every branch.
            if (ean == null)
            {
                // On an empty set Pierwszy only sets Eof. The fields were already cleared by
                // Odswiez.
                this.Pierwszy();
                return this;
            }
            if (this.DT.Rows.Count == 0)
            {
                this.ClearFields();
                return this;
            }
            // Quotes are doubled to keep the EAN inside the filter literal, e.g. O'K becomes
            // 'O''K'. Only the first match is used.
            DataRow[] D = this.DT.Select("ean='" + ean.Replace("'", "''") + "'");
            if (D.Length == 0)
            {
                // A miss clears the fields but keeps RowIndex, so Nastepny continues from the
                // previous position. Callers can test ean for null.
                this.ClearFields();
                return this;
            }
            this.RowIndex = this.DT.Rows.IndexOf(D[0]);
            this.SetFields();

            return this;
        }

        /// <summary>
        /// Metoda usuwa pozycję dokumentu z bazy danych
        /// </summary>
        protected override void DelFromDB()
        {
            // Deletes by the item's own pid. A pid of 0 means no current item.
            if (this._pid == 0) return;
            DB.SqlCmd("delete from poz_dok where pid=" + this._pid.ToString());
        }

        /// <summary>
        /// Czyszczenie zmiennych
        /// </summary>
        protected override void ClearFields()
        {
            this._ean = null;
            this._ilosc = 0;
            this._ilosc_mag = 0;
            this._cena = 0;
            this._pid = 0;
            this._uwagi = null;
            this._pole2 = this._pole3 = this._nazwa = null;
        }

        /// <summary>
        /// Wypełnia zmienne danymi
        /// </summary>
        protected override void SetFields()
        {
            // Any failure outside the inner try blocks is swallowed, and fields after the failing
            // one keep the previous row's values.
            try
            {
                this._ean = DT.Rows[RowIndex]["ean"].ToString();
                string tmp = DT.Rows[RowIndex]["ilosc"].ToString();
                // NULL gives 0. The value goes through text in the current culture both ways, so
                // the separators match.
                this._ilosc = (tmp == "") ? 0 : Convert.ToDouble(tmp);
                tmp = DT.Rows[RowIndex]["ilosc_gm"].ToString();
                this._ilosc_mag = (tmp == "") ? 0 : Convert.ToDouble(tmp);

                try
                {
                    this._cena = Convert.ToDouble(DT.Rows[RowIndex]["cena"]);
                }
                catch
                {
                    this._cena = 0;
                }
                this._pid = (int)DT.Rows[RowIndex]["pid"];
                try
                {
                    // uwagi is read from the pole1 column.
                    this._uwagi = DT.Rows[RowIndex]["pole1"].ToString();
                }
                catch
                {
                    this._uwagi = "";
                }
                try
                {
                    this._pole2 = DT.Rows[RowIndex]["pole2"].ToString();
                }
                catch
                {
                    this._pole2 = "";
                }
                try
                {
                    this._pole3 = DT.Rows[RowIndex]["pole3"].ToString();
                }
                catch
                {
                    this._pole3 = "";
                }
                try
                {
                    this._nazwa = DT.Rows[RowIndex]["nazwa"].ToString();
                }
                catch
                {
                    this._nazwa = "";
                }
            }
            catch
            {
            }
        }
    }
}
