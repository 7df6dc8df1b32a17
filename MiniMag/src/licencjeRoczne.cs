using System;

namespace MiniMag
{
    /// <summary>
    /// Licencje roczne: klucz aktywacyjny (Preferencje.Licencja.ak) określa rodzaj licencji,
    /// liczbę pozostałych dni, datę ważności i NIP. W programie nie ma danych do weryfikacji
    /// klucza, dlatego żaden klucz nie jest przyjmowany: brak klucza daje Brak, a każdy
    /// niepusty klucz, którego nie da się sprawdzić, daje Uszkodzony.
    /// </summary>
    public class licencjeRoczne
    {
        public enum JakiKlucz { Brak, Demo, Pelny, Przeterminowany, Uszkodzony, Serwisowy }

        public class Licencja
        {
            public JakiKlucz jakiKlucz = JakiKlucz.Brak;
            /// <summary>Liczba dni do końca ważności.</summary>
            public int ile = 0;
            /// <summary>Data ważności.</summary>
            public string data = "";
            public string nip = "";
        }

        public Licencja JakaLicencja(string ak)
        {
            Licencja licencja = new Licencja();
            if (!String.IsNullOrEmpty(ak))
                licencja.jakiKlucz = JakiKlucz.Uszkodzony;
            return licencja;
        }

        /// <summary>
        /// true gdy zapisany klucz jest ważną licencją roczną (pełną lub serwisową).
        /// </summary>
        public bool CzyLicencjaRoczna()
        {
            Licencja licencja = JakaLicencja(Preferencje.Licencja.ak);
            return licencja.jakiKlucz == JakiKlucz.Pelny || licencja.jakiKlucz == JakiKlucz.Serwisowy;
        }

        public bool JestLicencjaLubDemo()
        {
            return JestLicencjaLubDemo(false);
        }

        /// <summary>
        /// true gdy zapisany klucz jest licencją roczną lub trwającym demo; z wlacznieZPrzeterminowana
        /// także gdy jest to sprawdzony klucz po terminie ważności.
        /// </summary>
        public bool JestLicencjaLubDemo(bool wlacznieZPrzeterminowana)
        {
            Licencja licencja = JakaLicencja(Preferencje.Licencja.ak);
            if (CzyLicencjaRoczna()) return true;
            if (licencja.jakiKlucz == JakiKlucz.Demo && licencja.ile > 0) return true;
            if (wlacznieZPrzeterminowana)
                return licencja.jakiKlucz == JakiKlucz.Demo || licencja.jakiKlucz == JakiKlucz.Przeterminowany;
            return false;
        }
    }
}
