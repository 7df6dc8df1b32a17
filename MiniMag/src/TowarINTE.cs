/*
 * Holds the name, PLU and price text of a product taken from an exchange file; INTE passes it to
 * the Towar dialog to prefill a new product, and its values cannot change after construction.
 */
namespace MiniMag
{
    public class TowarINTE
    {
        private string m_Nazwa;
        private int m_PLU;
        private string m_Cena;

        public TowarINTE(string Nazwa, int PLU, string Cena)
        {
            m_Nazwa = Nazwa;
            m_PLU = PLU;
            m_Cena = Cena;
        }

        /// <summary>
        /// Price-only form: empty name and PLU -1.
        /// </summary>
        public TowarINTE(string Cena)
        {
            m_Nazwa = string.Empty;
            m_PLU = -1;
            m_Cena = Cena;
        }
       
        public string Nazwa
        {
            get { return m_Nazwa; }
        }

        public int PLU
        {
            get { return m_PLU; }
        }

        public string Cena
        {
            get { return m_Cena; }
        }
    }
}
