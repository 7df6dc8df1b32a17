/*
 * Turns a currency amount typed as text into words, in two independent forms. Change reads the
 * whole-number part as an integer and spells it in Polish, one three-digit group at a time. It
 * ends with "zł" and the fractional digits written as a fraction over 100. Change2 instead names
 * every digit one by one, joins the digits of one part with "*" and closes each part with its
 * unit. Both treat a comma and a period alike as the decimal separator.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Microsoft.Win32;
using System.Windows.Forms;

namespace MiniMag
{
    static class DoubleToWorld
    {
        /// <summary>
        /// Keeps digits and drops spaces until the first separator, so "1 234,5" gives s = "1234".
        /// Any other character reaches Convert.ToInt32 and throws, as does an empty integer part.
        /// </summary>
        public static string Change(string text)
        {
            string s = "";
            string gr = "";
            int ostap;
            int jak = 0;
            int zl;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == ',' || text[i] == '.')
                {
                    // The fraction comes from the last two characters of text, not from the
                    // characters after the separator. With one digit after it, "5" becomes "50".
                    // The break then ends the scan, so only the first separator counts.
                    if (text[text.Length - 2] == ',' || text[text.Length - 2] == '.')
                    {
                        gr += text[text.Length - 1];
                        gr += "0";

                        break;
                    }
                    else
                    {
                        gr += text[text.Length - 2];
                        gr += text[text.Length - 1];
                        break;
                    }
                }
                else if (text[i] == ' ')
                {
                }
                else
                    s += text[i];


            }

            // calosc keeps the whole amount because zl is overwritten by each group in the loop
            // below.
            zl = Convert.ToInt32(s);
            int calosc = zl;
            s = "";
            // For exactly 1000000, passes 1 and 2 see groups of 000 and add nothing, so this line
            // supplies the only word.
            if (zl == 1000000)
            {
                s += "milion ";
            }
            // Amounts below 1000 run only pass 2. Amounts above 1000000 start with pass 0 for the
            // millions group (calosc / 1000000). Pass 1 handles the thousands group
            // (calosc / 1000), then pass 2 the last three digits, using % 1000.
            if (zl < 1000)
            {
                jak = 2;
            }

            else if (zl <= 1000000) jak = 1;
            else jak = 0;

            // Each pass appends its group's words and then its suffix to the same s, so groups
            // come out from highest to lowest.
            for (ostap = jak; ostap <= 2; ostap++)
            {
                if (ostap == 0)
                {
                    zl = calosc / 1000000;
                }
                else if (ostap == 1)
                {
                    zl = calosc / 1000;
                }
                else
                    zl = calosc;


                // Only zl % 1000 is tested because calosc / 1000 can exceed 999; for 1234567 it is
                // 1234, trimmed to the group 234. At most one hundreds word matches.
                if (zl % 1000 >= 100 && zl % 1000 < 200)
                    s += "sto ";
                if (zl % 1000 >= 200 && zl % 1000 < 300)
                    s += "dwieście ";
                if (zl % 1000 >= 300 && zl % 1000 < 400)
                    s += "trzysta ";
                if (zl % 1000 >= 400 && zl % 1000 < 500)
                    s += "czterysta ";
                if (zl % 1000 >= 500 && zl % 1000 < 600)
                    s += "pięćset ";
                if (zl % 1000 >= 600 && zl % 1000 < 700)
                    s += "sześćset ";
                if (zl % 1000 >= 700 && zl % 1000 < 800)
                    s += "siedemset ";
                if (zl % 1000 >= 800 && zl % 1000 < 900)
                    s += "osiemset ";
                if (zl % 1000 >= 900 && zl % 1000 < 1000)
                    s += "dziewięćset ";
            
            // Tens words come from zl % 100. The value 10 has its own word and 11 to 19 are
            // spelled below as single words, which is why the ones words further down exclude
            // them.
            if (zl%100==10)
                s += "dzięsieć ";
            if (zl % 100 >= 20 && zl % 100 < 30)
                s += "dwadzieścia ";
            if(zl%100>=30 && zl % 100 < 40)
                s += "trzydzieści ";
            if (zl % 100>= 40 && zl % 100 < 50)
                s += "czterdzieści ";
            if (zl % 100>=50 && zl % 100 < 60)
                s += "pięćdziesiąt ";
            if (zl %100>=60 && zl % 100 < 70)
                s += "sześćdziesiąt ";
            if (zl %100>= 70 && zl % 100 < 80)
                s += "siedemdziesiąt ";
            if (zl % 100>= 80 && zl % 100 < 90)
                s += "osiemdziesiąt ";
            if (zl % 100 >= 90 && zl % 100 <100)
                s += "dziewięćdziesiąt ";
            if(zl%100==11)
            {
            s+="jedenaście ";
            }
            if (zl % 100 == 12)
            {
                s += "dwanaście ";
            }
            if (zl % 100 == 13)
            {
                s += "trzynaście ";
            }
            if (zl % 100 == 14)
            {
                s += "czternaście ";
            }
            if (zl % 100 == 15)
            {
                s += "piętnaście ";
            }
            if (zl % 100 == 16)
            {
                s += "szesnaście ";
            }
            if (zl % 100 == 17)
            {
                s += "siedemnaście ";
            }
            if (zl % 100 == 18)
            {
                s += "osiemnaście ";
            }
            if (zl % 100 == 19)
            {
                s += "dziewiętnaście ";
            }

            // The word for a ones digit of 1 is added in pass 2, and in passes 0 and 1 unless the
            // group is exactly 1, where the suffix ("milion", "jeden tysiąc") is written alone.
            if (ostap == 2 || zl % 1000 != 1)
            {
                if (zl % 10 == 1 && zl % 100 != 11)
                    s += "jeden ";
            }
                if (zl % 10 == 2 && zl % 100 != 12)
                    s += "dwa ";
                if (zl % 10 == 3 && zl % 100 != 13)
                    s += "trzy ";
                if (zl % 10 == 4 && zl % 100 != 14)
                    s += "cztery ";
                if (zl % 10 == 5 && zl % 100 != 15)
                    s += "pięć ";
                if (zl % 10 == 6 && zl % 100 != 16)
                    s += "sześć ";
                if (zl % 10 == 7 && zl % 100 != 17)
                    s += "siedem ";
                if (zl % 10 == 8 && zl % 100 != 18)
                    s += "osiem ";
                if (zl % 10 == 9 && zl % 100 != 19)
                    s += "dzięwieć ";

            // The millions suffix follows the group's ending. A group of 1 gives "milion", endings
            // 2 to 4 outside 12 to 14 give "miliony" (22 gives "miliony"), and anything else gives
            // "milionów" (5 gives "milionów").
            if (ostap == 0)
            {
                if (zl % 1000 == 1)
                {
                    s += "milion ";
                }
                else if ((zl % 10 == 2 || zl % 10 == 3 || zl % 10 == 4) && (zl % 100 < 12 || zl % 100 > 14))
                {
                    s += "miliony ";
                }
                else
                {
                    s += "milionów ";
                }
            }

            // A thousands group of 000 adds no suffix, so 1000500 reads "milion pięćset". A group
            // of exactly 1 gets "jeden tysiąc" here because its ones word was skipped above.
            if (ostap == 1 && zl % 1000 != 0)
            {
                if ((zl % 10 == 2 || zl % 10 == 3 || zl % 10 == 4) && (zl % 100 < 12 || zl % 100 > 14))
                {
                    s += "tysiące ";
                }
                else if (zl % 1000 == 1)
                {
                    s += "jeden tysiąc ";
                }
                else
                {
                    s += "tysięcy ";

                }

            }

            }
            // Tracing "1 234,5": pass 1 yields "jeden tysiąc ", pass 2 adds "dwieście trzydzieści
            // cztery ", and the result is "jeden tysiąc dwieście trzydzieści cztery zł 50/100".
            // With no separator, gr stays empty and "00/100" is written.
            s +="zł ";
            return s + gr + ((gr == "") ? "00/100" : "/100");
        }

        /// <summary>
        /// Spells each digit with lista, indexed by the digit's value. Any character other than a
        /// digit, comma or period throws in Convert.ToInt32.
        /// </summary>
        public static string Change2(string val)
        {
            string wynik = "";
            List<string> lista = new List<string>();
            lista.Add("zero");
            lista.Add("jeden");
            lista.Add("dwa");
            lista.Add("trzy");
            lista.Add("cztery");
            lista.Add("pięć");
            lista.Add("sześć");
            lista.Add("siedem");
            lista.Add("osiem");
            lista.Add("dziewięć");
            int temp;
            string jednostka = " zł ";
            for (int i = 0; i < val.Length; i++)
            {
                // Each separator closes the current part with jednostka and switches it to " gr ".
                // A second separator would close with " gr " again.
                if (val[i] == ',' || val[i] == '.')
                {
                    wynik += jednostka;
                    jednostka = " gr ";
                }
                else
                {
                    if (i == 0)
                    {

                        temp = Convert.ToInt32(val[i].ToString());
                        wynik += lista[temp].ToString();
                    }
                    else
                    {
                        // The first digit of the text and the first digit after a separator start
                        // a part and get no prefix; every later digit is joined with "*".
                        if (i > 0 && (val[i - 1] == ',' || val[i - 1] == '.'))
                        {
                            temp = Convert.ToInt32(val[i].ToString());
                            wynik += lista[temp].ToString();
                        }
                        else
                        {
                            temp = Convert.ToInt32(val[i].ToString());
                            wynik = wynik + "*" + lista[temp].ToString();
                        }
                    }
                }
            }
            // Closes the last part, so "12,5" becomes "jeden*dwa zł pięć gr " and "7" becomes
            // "siedem zł ".
            wynik += jednostka;
            return wynik;
        }
    }
}
