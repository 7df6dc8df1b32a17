using System;
using System.Data;
using ServerWiFi;

namespace API_Private
{
    /// <summary>
    /// Przeglądanie i usuwanie rekordów zestawu odczytanego z bazy danych
    /// </summary>
    public class ManageRecords : Trigers
    {
        /// <summary>
        /// MaxRows mirrors DT.Rows.Count: it is set on load and lowered by Usun.
        /// </summary>
        protected DataTable DT;
        protected int RowIndex;
        protected int MaxRows;
        protected bool Eof;

        private DB DB;
        private string SqlFillCmd;

        /// <summary>
        /// Konstruktor obiektu
        /// </summary>
        /// <param name="DB">Obiekt bazy danych</param>
        /// <param name="TrigerName">Nazwa zmiennej zdarzenia lub null</param>
        public ManageRecords(DB DB, string TrigerName)
            : base(TrigerName)
        {
            this.DB = DB;
        }

        /// <summary>
        /// Ustawia następny rekord
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-zestaw pusty lub osiągnięto koniec</returns>
        public bool Nastepny()
        {
            if (MaxRows == 0)
            {
                Eof = true;
                return false;
            }
            // At the end the cursor stays on the last row and re-reads it. E.g. with 3 rows at
            // index 2, the index goes to 3 and back to 2, Eof turns true and false is returned.
            RowIndex++;
            if (RowIndex > MaxRows - 1)
            {
                RowIndex = MaxRows - 1;
                SetFields();
                Eof = true;
                return false;
            }
            SetFields();
            return true;
        }

        /// <summary>
        /// Ustawia poprzedni rekord
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-zestaw pusty lub osiągnięto początek</returns>
        public bool Poprzedni()
        {
            if (MaxRows == 0) return false;
            RowIndex--;
            // At the start the cursor stays on row 0 and Eof is left unchanged.
            if (RowIndex == -1)
            {
                RowIndex = 0;
                SetFields();
                return false;
            }
            SetFields();
            Eof = false;
            return true;
        }

        /// <summary>
        /// Ustawia pierwszy rekord
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-zestaw pusty</returns>
        public bool Pierwszy()
        {
            if (MaxRows == 0)
            {
                Eof = true;
                return false;
            }
            Eof = false;
            RowIndex = 0;
            SetFields();
            return true;
        }

        /// <summary>
        /// Ustawia ostatni rekord
        /// </summary>
        /// <returns>Prawda-wszystko jest dobrze,Fałsz-zestaw pusty</returns>
        public bool Ostatni()
        {
            // Eof is set even though the last row stays current and readable.
            Eof = true;
            if (MaxRows == 0) return false;
            RowIndex = MaxRows - 1;
            SetFields();
            return true;
        }

        /// <summary>
        /// Ponownie odczytuje zestaw z bazy danych
        /// </summary>
        public void Odswiez()
        {
            DT = DB.GetDTFromDB(SqlFillCmd);
            MaxRows = DT.Rows.Count;
            // Zestaw odczytany od nowa zaczyna się od pierwszego rekordu
            RowIndex = 0;
            Eof = false;
            if (MaxRows == 0) Eof = true;
            if (MaxRows == 0)
            {
                ClearFields();
            }
            else
            {
                SetFields();
            }
        }

        /// <summary>
        /// Ustawia zapytanie wypełniające zestaw i odczytuje go z bazy danych
        /// </summary>
        /// <param name="SqlFillCmd">Zapytanie SQL</param>
        /// <param name="OnlyCOM">Kod dostępu</param>
        public void Odswiez(string SqlFillCmd, int OnlyCOM)
        {
            if (OnlyCOM != 234553)
            {
                throw new Exception("metoda tylko dla COM!");
            }
            // Stored so that the parameterless Odswiez reruns the same query.
            this.SqlFillCmd = SqlFillCmd;
            Odswiez();
        }

        /// <summary>
        /// Usuwa bieżący rekord z bazy i z zestawu
        /// </summary>
        /// <returns>Prawda-usunięto,Fałsz-zestaw pusty</returns>
        public virtual bool Usun()
        {
            if (MaxRows == 0) return false;
            // Delete from the database before removing the row, because DelFromDB reads the
            // current fields and, in Dokumenty, the row still in DT.
            DelFromDB();
            DT.Rows.RemoveAt(RowIndex);
            MaxRows--;
            if (MaxRows == 0)
            {
                RowIndex = 0;
                ClearFields();
                Eof = true;
                return true;
            }
            // The next row slides into RowIndex; after removing the last row, step back. E.g. 3
            // rows at index 2: MaxRows becomes 2 and Poprzedni moves to index 1.
            if (RowIndex < MaxRows)
            {
                SetFields();
            }
            else
            {
                Poprzedni();
            }
            return true;
        }

        /// <summary>
        /// Wypełnia zmienne danymi bieżącego rekordu
        /// </summary>
        protected virtual void SetFields()
        {
            // Subclasses must override SetFields, ClearFields and DelFromDB, because the base
            // versions throw.
            throw new Exception("zdefiniuj SetFields");
        }

        /// <summary>
        /// Czyszczenie zmiennych
        /// </summary>
        protected virtual void ClearFields()
        {
            throw new Exception("zdefiniuj ClearFields");
        }

        /// <summary>
        /// Usuwa bieżący rekord z bazy danych
        /// </summary>
        protected virtual void DelFromDB()
        {
            throw new Exception("zdefiniuj DelFromDB");
        }
    }
}
