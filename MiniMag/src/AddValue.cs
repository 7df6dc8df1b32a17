/*
 * Holds a display text paired with a value that is read-only after construction, stored either as
 * a 64-bit integer or as a string, depending on the constructor used.
 */
using System;

namespace MiniMag
{
    public class AddValue
    {
        private string m_Display;
        private Int64 m_Value;
        private string m_ValueSt;

        public AddValue(string Display, Int64 Value)
        {
            m_Display = Display;
            m_Value = Value;
        }

        /// <summary>
        /// Leaves Value at 0, while the integer constructor leaves ValueSt null.
        /// </summary>
        public AddValue(string Display, string Value)
        {
            m_Display = Display;
            m_ValueSt = Value;
        }
        public string Display
        {
            get { return m_Display; }
        }

        public Int64 Value
        {
            get { return m_Value; }
        }

        public string ValueSt
        {
            get { return m_ValueSt; }
        }
    }
}
