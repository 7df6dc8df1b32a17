/*
 * Filters keystrokes so the box takes either numbers only, with an optional decimal separator,
 * leading minus and limit on decimal places, or text with letters turned to upper case. It also
 * converts its text to and from decimal. OnKeyPress decides per key, either by setting Handled or
 * by inserting the wanted text itself through SelectedText. ToDecimal reads the field whichever
 * separator was typed, and Set writes a value padded to myAfterComma places.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Pole tekstowe z kontrolą wpisywanych znaków (cyfry, przecinek, minus, miejsca po przecinku)
    /// </summary>
    public class MyTextBox : TextBox
    {
        public int myAfterComma { get; set; }
        public bool myCommaAllowed { get; set; }
        public bool myEnterNotAllowed { get; set; }
        public bool myIfCtrlV { get; set; }
        public bool myIpFormat { get; set; }
        public bool myLeftZeroAllowed { get; set; }
        public bool myNegativeAllowed { get; set; }
        public bool myNotEmptyAllowed { get; set; }
        public bool myNotZeroAllowed { get; set; }
        public bool myOnlyDigit { get; set; }
        public bool myUpper { get; set; }
        public bool sizeable { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control characters such as Backspace skip the digit filter below and are never
            // blocked here, except Enter under myEnterNotAllowed.
            char c = e.KeyChar;
            if (c == '\r' && myEnterNotAllowed)
                e.Handled = true;
            else if (myOnlyDigit && !char.IsControl(c))
            {
                string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                // This is the text as it will be once the selection is replaced, so a selected
                // separator or minus no longer counts as already present.
                string tekst = Text.Remove(SelectionStart, SelectionLength);
                if (char.IsDigit(c))
                {
                    // Liczba miejsc po przecinku
                    int poz = tekst.IndexOf(sep);
                    // Example: myAfterComma is 2 and the text is "12,34", with the separator at
                    // index 2. That gives 5-2-1=2 places already, so a third digit typed after the
                    // comma is dropped, while digits before the comma are still accepted.
                    if (myAfterComma > 0 && poz >= 0 && SelectionStart > poz && tekst.Length - poz - 1 >= myAfterComma)
                        e.Handled = true;
                }
                else if ((c == ',' || c == '.') && myCommaAllowed && !tekst.Contains(sep))
                {
                    // Both '.' and ',' are swallowed and the culture's separator is inserted in
                    // their place, replacing any selection, so the field only ever holds the
                    // current culture's separator.
                    e.Handled = true;
                    SelectedText = sep;
                }
                else if (c == '.' && myIpFormat)
                {
                }
                else if (c == '-' && myNegativeAllowed && SelectionStart == 0 && !tekst.Contains("-"))
                {
                }
                else
                    e.Handled = true;
            }
            else if (myUpper && char.IsLower(c))
            {
                e.Handled = true;
                SelectedText = char.ToUpper(c).ToString();
            }
            // Runs after the checks, so KeyPress handlers see Handled as set above.
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Wartość liczbowa pola; puste lub niepoprawne pole daje 0
        /// </summary>
        public decimal ToDecimal()
        {
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            decimal d;
            // Both ',' and '.' become the culture's separator, so "1.5" and "1,5" read alike;
            // empty or unparsable text gives 0.
            if (decimal.TryParse(Text.Trim().Replace(",", sep).Replace(".", sep), NumberStyles.Number, CultureInfo.CurrentCulture, out d))
                return d;
            return 0;
        }

        /// <summary>
        /// Wpisanie wartości z liczbą miejsc po przecinku pola
        /// </summary>
        public void Set(decimal d)
        {
            if (myAfterComma > 0)
                Text = decimal.Round(d, myAfterComma).ToString("F" + myAfterComma);
            else
                Text = d.ToString();
        }
    }
}
