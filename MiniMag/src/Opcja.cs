/*
 * Carriers of a named option value for Preferencje.SaveOption. Each subclass fixes the parameters
 * row name in its constructor, and the base keeps that name together with the value given.
 */
namespace MiniMag
{
    /// <summary>
    /// Opcja zapisywana przez Preferencje.SaveOption w tabeli parametry: nazwa wiersza i wartość.
    /// </summary>
    public abstract class Opcja
    {
        /// <summary>
        /// Name of the parameters row the value is written to.
        /// </summary>
        public readonly string Nazwa;
        public readonly object Wartosc;

        protected Opcja(string nazwa, object wartosc)
        {
            Nazwa = nazwa;
            Wartosc = wartosc;
        }
    }

    /// <summary>
    /// T only types the constructor argument; the value is kept as object, so any T is accepted.
    /// </summary>
    public class Opcja_mg246h<T> : Opcja { public Opcja_mg246h(T wartosc) : base("mg246h", wartosc) { } }
    public class Opcja_mg247h<T> : Opcja { public Opcja_mg247h(T wartosc) : base("mg247h", wartosc) { } }
    public class Opcja_mg248h<T> : Opcja { public Opcja_mg248h(T wartosc) : base("mg248h", wartosc) { } }
    public class Opcja_mg249h<T> : Opcja { public Opcja_mg249h(T wartosc) : base("mg249h", wartosc) { } }
    public class Opcja_mg250h<T> : Opcja { public Opcja_mg250h(T wartosc) : base("mg250h", wartosc) { } }
    public class Opcja_mg251h<T> : Opcja { public Opcja_mg251h(T wartosc) : base("mg251h", wartosc) { } }
    public class Opcja_mg252h<T> : Opcja { public Opcja_mg252h(T wartosc) : base("mg252h", wartosc) { } }
    public class Opcja_mg253h<T> : Opcja { public Opcja_mg253h(T wartosc) : base("mg253h", wartosc) { } }
    public class Opcja_mg254h<T> : Opcja { public Opcja_mg254h(T wartosc) : base("mg254h", wartosc) { } }
    public class Opcja_mg255h<T> : Opcja { public Opcja_mg255h(T wartosc) : base("mg255h", wartosc) { } }
    public class Opcja_minimag_lic<T> : Opcja { public Opcja_minimag_lic(T wartosc) : base("minimag_lic", wartosc) { } }

    /// <summary>Klucz licencji rocznej (Preferencje.Licencja.ak).</summary>
    public class au<T> : Opcja { public au(T wartosc) : base("ak", wartosc) { } }
    /// <summary>NIP licencji rocznej, zapisywany w tym samym miejscu co Opcja_mg250h.</summary>
    public class av<T> : Opcja { public av(T wartosc) : base("mg250h", wartosc) { } }
}
