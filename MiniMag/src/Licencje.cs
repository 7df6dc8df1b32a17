/*
 * Keeps licence state as Base64-encoded UTF-16 strings in the Preferencje.Licencja fields mg246h
 * to mg255h and in HKCU\Environment registry subkeys of the same names, and turns that state into
 * module permissions. The constructor decodes the licence name in mg246h (such as "trail30n" or
 * "trailn-mag-pol5") into flags for timed use, NIP, warehouse and connection count. The is* and
 * IlePolaczenZdef queries let the MainForm edition flags and a yearly licence or demo from
 * licencjeRoczne override those flags. Both setLicencja overloads install a licence and rewrite
 * mg246h and related values, while getTimeLeft and setModulPermissions compare stored dates with
 * today and may switch flags off or rewrite stored values. Apart from p_komunikacja, the flags are
 * read only in the constructor, so a licence name changed later is seen only by a new Licencje.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text;
using System.Drawing.Printing;
using Microsoft.Win32;

namespace MiniMag
{
    public class Licencje
    {
        /// <summary>
        /// Set by the constructor for the licence names with a day limit (trail14, trail30d,
        /// trail30n, trail180, trail30); when true, getTimeLeft counts down from the timestamp in
        /// mg247h.
        /// </summary>
        private bool m_isTimed;
        /// <summary>
        /// Length in days of a timed licence; the untimed names set -1, and "ok" or an unrecognised
        /// name leaves it at 0.
        /// </summary>
        private int m_days;
        private bool m_isLimit;
        //Moduły
        private bool m_isNIP;
        /// <summary>
        /// Returned unchanged by isReg; trail30, "ok" and unrecognised names leave it false.
        /// </summary>
        private bool m_isReg;
        /// <summary>
        /// Read by hasPremision for "P_KOMUNIKACJA"; getTimeLeft clears it once the timed period
        /// has run out, and the file-based setLicencja sets it back to true.
        /// </summary>
        private bool p_komunikacja;
        /// <summary>
        /// Warehouse flag from the "-mag" part of the licence name; getTimeLeft and
        /// setModulPermissions can switch it off, or on inside the module trial window, in memory
        /// only.
        /// </summary>
        private bool m_magazyn;
        private bool m_etykiety;
        private bool m_marza;
        /// <summary>
        /// Defined-connection count from the licence name: 5 for "-pol5", 10 for "-pol10", -1 for
        /// "-polw", otherwise 0; setModulPermissions treats -1 like a positive count when checking
        /// the expiry date.
        /// </summary>
        private int m_polaczenia;
        /// <summary>
        /// Length in days of the window, counted from the mg247h timestamp, in which
        /// setModulPermissions turns the warehouse and connection modules on even without a licence
        /// for them.
        /// </summary>
        private int dniTestowaniaModulow = 14;

        public String InfoPolaczeniaZdef = "Twoja licencja nie obejmuje modułu Połączeń zdefiniowanych. \nAby wykupić licencję na moduł skontaktuj się z dostawcą oprogramowania.";


        /// <summary>
        /// Copies licence values from the registry only when Preferencje has no licence name but
        /// the registry holds one that decodes as Base64. Each value mg246h through mg255h is read
        /// from HKCU\Environment\&lt;name&gt;, value &lt;name&gt;, and copied in its stored encoded
        /// form. Empty or missing values are skipped, so matching Preferencje values stay as they
        /// were. CreateSubKey opens each key and creates it when absent.
        /// </summary>
        public static void PrzepiszLicZrejestruDoBazy() // jeśli włączyli magazyn z licencji z rejestru, ale w bazie nie ma licencji to przepisz z rejestru wszystklie wartości związane z licencją
        {
            RegistryKey k = Registry.CurrentUser.CreateSubKey(@"Environment\mg246h");
            String l = "";
            try
            {
                // The decoded text only tests that the registry value exists and is valid Base64;
                // a missing value or bad Base64 is swallowed and leaves l empty, so nothing is
                // copied.
                l = Encoding.Unicode.GetString(Convert.FromBase64String((String)k.GetValue("mg246h")));
            }
            catch { }

            if (String.IsNullOrEmpty(Preferencje.Licencja.mg246h) && !String.IsNullOrEmpty(l))
            {
                // The value a is copied as read, still encoded, and each SaveOption persists the
                // field that was just set.
                k = Registry.CurrentUser.CreateSubKey(@"Environment\mg246h"); String a = (String)k.GetValue("mg246h");
                if (!String.IsNullOrEmpty(a)) { Preferencje.Licencja.mg246h = a; Preferencje.SaveOption(new Opcja_mg246h<string>(Preferencje.Licencja.mg246h)); }
                k = Registry.CurrentUser.CreateSubKey(@"Environment\mg247h"); a = (String)k.GetValue("mg247h");
                if (!String.IsNullOrEmpty(a)) { Preferencje.Licencja.mg247h = a; Preferencje.SaveOption(new Opcja_mg247h<string>(Preferencje.Licencja.mg247h)); }
                k = Registry.CurrentUser.CreateSubKey(@"Environment\mg248h"); a = (String)k.GetValue("mg248h");
                if (!String.IsNullOrEmpty(a)) { Preferencje.Licencja.mg248h = a; Preferencje.SaveOption(new Opcja_mg248h<string>(Preferencje.Licencja.mg248h)); }
                k = Registry.CurrentUser.CreateSubKey(@"Environment\mg249h"); a = (String)k.GetValue("mg249h");
                if (!String.IsNullOrEmpty(a)) { Preferencje.Licencja.mg249h = a; Preferencje.SaveOption(new Opcja_mg249h<string>(Preferencje.Licencja.mg249h)); }
                k = Registry.CurrentUser.CreateSubKey(@"Environment\mg250h"); a = (String)k.GetValue("mg250h");
                if (!String.IsNullOrEmpty(a)) { Preferencje.Licencja.mg250h = a; Preferencje.SaveOption(new Opcja_mg250h<string>(Preferencje.Licencja.mg250h)); }
                k = Registry.CurrentUser.CreateSubKey(@"Environment\mg251h"); a = (String)k.GetValue("mg251h");
                if (!String.IsNullOrEmpty(a)) { Preferencje.Licencja.mg251h = a; Preferencje.SaveOption(new Opcja_mg251h<string>(Preferencje.Licencja.mg251h)); }
                k = Registry.CurrentUser.CreateSubKey(@"Environment\mg252h"); a = (String)k.GetValue("mg252h");
                if (!String.IsNullOrEmpty(a)) { Preferencje.Licencja.mg252h = a; Preferencje.SaveOption(new Opcja_mg252h<string>(Preferencje.Licencja.mg252h)); }
                k = Registry.CurrentUser.CreateSubKey(@"Environment\mg253h"); a = (String)k.GetValue("mg253h");
                if (!String.IsNullOrEmpty(a)) { Preferencje.Licencja.mg253h = a; Preferencje.SaveOption(new Opcja_mg253h<string>(Preferencje.Licencja.mg253h)); }
                k = Registry.CurrentUser.CreateSubKey(@"Environment\mg254h"); a = (String)k.GetValue("mg254h");
                if (!String.IsNullOrEmpty(a)) { Preferencje.Licencja.mg254h = a; Preferencje.SaveOption(new Opcja_mg254h<string>(Preferencje.Licencja.mg254h)); }
                k = Registry.CurrentUser.CreateSubKey(@"Environment\mg255h"); a = (String)k.GetValue("mg255h");
                if (!String.IsNullOrEmpty(a)) { Preferencje.Licencja.mg255h = a; Preferencje.SaveOption(new Opcja_mg255h<string>(Preferencje.Licencja.mg255h)); }
            }
        }
 

        /// <summary>
        /// Sets the module flags from a fixed table keyed by the decoded licence name. "ok" and any
        /// unlisted name leave every field at its default (false or 0), so only the etykiety and
        /// marza flags can be on. Example: "trailn-mag-pol5" gives an untimed licence with NIP,
        /// warehouse and 5 connections.
        /// </summary>
        public Licencje() //przypisanie modułów wg. klucza
        {
            // The stored name is Base64 of UTF-16 text, the encoding every setter here uses, so a
            // value written any other way matches no case.
            switch (Encoding.Unicode.GetString(Convert.FromBase64String(Preferencje.Licencja.mg246h)))
            {
                case "ok": break;
                case "trail14":
                    { m_isTimed = true; m_days = 14; m_isNIP = false; p_komunikacja = true; m_isReg = true; m_isLimit = false; m_magazyn = false; m_polaczenia = 0; break; }
                case "trail30d":
                    { m_isTimed = true; m_days = 30; m_isNIP = false; p_komunikacja = true; m_isReg = true; m_isLimit = false; m_magazyn = false; m_polaczenia = 0; break; }
                case "trail30n":
                    { m_isTimed = true; m_days = 30; m_isNIP = true; p_komunikacja = true; m_isReg = true; m_isLimit = false; m_magazyn = false; m_polaczenia = 0; break; }
                case "trailn":
                    { m_isTimed = false; m_days = -1; m_isNIP = true; p_komunikacja = true; m_isReg = true; m_isLimit = false; m_magazyn = false; m_polaczenia = 0; break; }
                case "traild":
                    { m_isTimed = false; m_days = -1; m_isNIP = false; p_komunikacja = true; m_isReg = true; m_isLimit = false; m_magazyn = false; m_polaczenia = 0; break; }
                case "trail180":
                    { m_isTimed = true; m_days = 180; m_isNIP = false; p_komunikacja = true; m_isReg = true; m_isLimit = false; m_magazyn = false; m_polaczenia = 0; break; }
                // trail30 differs from trail30d only in m_isReg being false.
                case "trail30":
                    { m_isTimed = true; m_days = 30; m_isNIP = false; p_komunikacja = true; m_isReg = false; m_isLimit = false; m_magazyn = false; m_polaczenia = 0; break; }
                case "trailn-mag":
                    { m_isTimed = false; m_days = -1; m_isNIP = true; p_komunikacja = true; m_isReg = true; m_isLimit = false; m_magazyn = true; m_polaczenia = 0; break; }
                case "trailn-pol5":
                    { m_isTimed = false; m_days = -1; m_isNIP = true; p_komunikacja = true; m_isReg = true; m_isLimit = false; m_magazyn = false; m_polaczenia = 5; break; }
                case "trailn-mag-pol5":
                    { m_isTimed = false; m_days = -1; m_isNIP = true; p_komunikacja = true; m_isReg = true; m_isLimit = false; m_magazyn = true; m_polaczenia = 5; break; }
                case "trailn-polw":
                    { m_isTimed = false; m_days = -1; m_isNIP = true; p_komunikacja = true; m_isReg = true; m_isLimit = false; m_magazyn = false; m_polaczenia = -1; break; }
                case "trailn-mag-polw":
                    { m_isTimed = false; m_days = -1; m_isNIP = true; p_komunikacja = true; m_isReg = true; m_isLimit = false; m_magazyn = true; m_polaczenia = -1; break; }
                case "trailn-mag-pol10":
                    { m_isTimed = false; m_days = -1; m_isNIP = true; p_komunikacja = true; m_isReg = true; m_isLimit = false; m_magazyn = true; m_polaczenia = 10; break; }
                case "trailn-pol10":
                    { m_isTimed = false; m_days = -1; m_isNIP = true; p_komunikacja = true; m_isReg = true; m_isLimit = false; m_magazyn = false; m_polaczenia = 10; break; }
            }


            // These two flags come from mg254h and not from the licence name, so they are computed
            // for every name, including "ok".
            m_etykiety = checkEtykiety();
            m_marza = checkMarza();
        }

        public bool isReg()
        {
            return m_isReg;
        }
        /// <summary>
        /// Precedence: a _PRO_ edition answers false even with a yearly licence, then _BAS_ answers
        /// true, then a yearly licence or demo (checked with argument true), and only then the
        /// constructor flag.
        /// </summary>
        public bool isNIP()
        {
            if (MainForm.MForm._PRO_) return false;
            else if (MainForm.MForm._BAS_) return true;
            else if (new licencjeRoczne().JestLicencjaLubDemo(true)) return true;
            else return m_isNIP;
        }
        /// <summary>
        /// A yearly licence or demo overrides the constructor flag with false.
        /// </summary>
        public bool isLimit()
        {
            if (new licencjeRoczne().JestLicencjaLubDemo()) return false;
            else return m_isLimit;
        }
        /// <summary>
        /// The _PRO_ edition is checked first, then a yearly licence or demo, then m_magazyn, which
        /// getTimeLeft or setModulPermissions may have changed since construction.
        /// </summary>
        public bool isMagazyn()
        {
            if (MainForm.MForm._PRO_)
            {
                return true;
            }
            else
            {
                if (new licencjeRoczne().JestLicencjaLubDemo()) return true;
                else return m_magazyn;
            }
        }
        /// <summary>
        /// Unlike isMagazyn and isEtykiety, the edition flag checked first here is _DEV_.
        /// </summary>
        public bool isMarza()
        {
            if (MainForm.MForm._DEV_)
            {
                return true;
            }
            else if (new licencjeRoczne().JestLicencjaLubDemo()) return true;
            else return m_marza;
        }
        public bool isEtykiety()
        {
            if (MainForm.MForm._PRO_)
            {
                return true;
            }
            else
            {
                if (new licencjeRoczne().JestLicencjaLubDemo()) return true;
                else return m_etykiety;
            }
        }
        /// <summary>
        /// JPK is the one module whose right comes only from the stored expiry date in mg255h and
        /// not from a constructor flag.
        /// </summary>
        public bool isJPK()
        {
            if (MainForm.MForm._PRO_)
            {
                return true;
            }
            else
            {
                // An empty or undecodable mg255h gives "", so the module is off when there is no
                // date.
                if (new licencjeRoczne().JestLicencjaLubDemo()) return true;
                else if (getJPKDate() == "") return false;
                else
                {
                    // The date is parsed with the current culture and compared with today's date,
                    // so the module stays on through the expiry day itself: an expiry of today
                    // passes, one of yesterday fails.
                    if (Convert.ToDateTime(getJPKDate()) >= System.DateTime.Today)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
        /// <summary>
        /// Returns 100 for _PRO_ or for a yearly licence or demo. Otherwise it returns the licence
        /// count, which can be 0, 5, 10 or -1, or the 5 granted by setModulPermissions inside the
        /// trial window.
        /// </summary>
        public int IlePolaczenZdef()
        {
            if (MainForm.MForm._PRO_)
            {
                return 100;
            }
            else
            {
                if (new licencjeRoczne().JestLicencjaLubDemo()) return 100;
                else return m_polaczenia;
            }
        }

        /// <summary>
        /// Returns the days left on a timed licence, or 1 when the licence is neither timed nor
        /// yearly. The count is m_days minus the whole days since the start stored in mg247h: with
        /// m_days 30 and a start 12 days 5 hours ago, td.Days is 12 and the result is 18. At 0 or
        /// below it returns 0 and turns off communication and warehouse on this instance only,
        /// without persisting anything.
        /// </summary>
        public int getTimeLeft()
        {
            int timeLeft = 1;
            // The countdown also runs when a yearly licence is present, using m_days as set from
            // the licence name.
            if (m_isTimed || new licencjeRoczne().CzyLicencjaRoczna())
            {
                string s = Encoding.Unicode.GetString(Convert.FromBase64String(Preferencje.Licencja.mg247h));
                CultureInfo ci = new CultureInfo("pl-PL");
                DateTime dis = System.DateTime.Now.AddYears(-1);
                try
                {
                    // The first parse uses Polish culture rules; on failure the catch retries with
                    // a dash-separated dd-MM-yyyy pattern.
                    dis = Convert.ToDateTime(s, ci);
                }
                catch
                {
                    DateTimeFormatInfo dfi = new DateTimeFormatInfo();
                    dfi.ShortDatePattern = "dd-MM-yyyy";
                    dfi.LongDatePattern = "dd-MM-yyyy HH:mm:ss";
                    dfi.DateSeparator = "-";
                    dis = Convert.ToDateTime(s, dfi);
                    // After a successful fallback parse the stored start is rewritten as the
                    // current time in yyyy-MM-dd HH:mm:ss. The elapsed days below still use the
                    // parsed start, so the rewrite only affects later calls. A failing save is
                    // ignored.
                    try
                    {
                        string data = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Preferencje.Licencja.mg247h = Convert.ToBase64String(Encoding.Unicode.GetBytes(data));
                        Preferencje.SaveOption(new Opcja_mg247h<string>(Preferencje.Licencja.mg247h));
                    }
                    catch { }
                }
                TimeSpan td = DateTime.Now.Subtract(dis);
                // td.Days counts whole days and truncates, so a partial day is not counted.
                timeLeft = m_days - td.Days;
                if (timeLeft <= 0)
                {
                    timeLeft = 0;
                    p_komunikacja = false;
                    m_magazyn = false;
                }
            }
            return timeLeft;
        }

        /// <summary>
        /// Works on the HKCU\Environment registry values directly, not on Preferencje. Values are
        /// read and compared as stored, without Base64 decoding, while every value written is
        /// Base64 of UTF-16. Without a licence name it writes trail14, or trail30 when an existing
        /// timestamp parses as a date. With "ok" it writes trail180 when mg248h is empty and traild
        /// otherwise, re-saving the timestamp encoded in either case.
        /// </summary>
        public static void UpgradeReg()
        {
            String lickey = getKeyReg("mg246h");
            String timestamp = getKeyReg("mg247h");
            string register;
            if (lickey == "" || lickey == null)
            {
                setKeyReg("mg246h", Convert.ToBase64String(Encoding.Unicode.GetBytes("trail14")));
                // A missing timestamp is set 14 days in the past, equal to the trail14 length, so
                // once it reaches getTimeLeft the count is 14 minus 14, which is 0 days left.
                if (timestamp == null || timestamp == "") { setKeyReg("mg247h", Convert.ToBase64String(Encoding.Unicode.GetBytes(DateTime.Now.AddDays(-14).ToString()))); }
                else
                {
                    try
                    {
                        // Serves only as a test: if the stored timestamp does not parse, the
                        // exception skips both writes and trail14 stays with the old timestamp.
                        Convert.ToDateTime(timestamp);
                        setKeyReg("mg246h", Convert.ToBase64String(Encoding.Unicode.GetBytes("trail30")));
                        setKeyReg("mg247h", Convert.ToBase64String(Encoding.Unicode.GetBytes(timestamp)));
                    }
                    catch { }
                }
            }
            else
                if (lickey == "ok")
                {

                    register = getKeyReg("mg248h");
                    // Both branches keep the original timestamp text, now Base64-encoded.
                    if (register == null || register == "") { setKeyReg("mg246h", Convert.ToBase64String(Encoding.Unicode.GetBytes("trail180"))); setKeyReg("mg247h", Convert.ToBase64String(Encoding.Unicode.GetBytes(timestamp))); }
                    else
                    {
                        setKeyReg("mg246h", Convert.ToBase64String(Encoding.Unicode.GetBytes("traild"))); setKeyReg("mg247h", Convert.ToBase64String(Encoding.Unicode.GetBytes(timestamp)));
                    }
                }
        }

        /// <summary>
        /// _DEV_ or a yearly licence grants everything. Otherwise only "P_KOMUNIKACJA" is
        /// restricted, following p_komunikacja, and every other name, including unknown ones, is
        /// granted.
        /// </summary>
        public bool hasPremision(string priv)
        {
            if (MainForm.MForm._DEV_)
            {
                return true;
            }
            else if (new licencjeRoczne().CzyLicencjaRoczna())
                return true;
            else
                switch (priv)
                {
                    case "P_KOMUNIKACJA": { return p_komunikacja; }
                    default: { return true; }
                }
        }

        /// <summary>
        /// Reads seven lines in a fixed order: company (mg248h), NIP (mg250h), key (mg249h), then
        /// the warehouse, connections and JPK expiry dates, and a last value saved into mg254h.
        /// ReadLine returns null past the end of the file, so a short file gives null for the
        /// missing lines. Returns false when the key fails isKeyValid, otherwise true.
        /// </summary>
        public bool setLicencja(string licPath)
        {
            StreamReader str = new StreamReader(licPath);
            string reg1 = str.ReadLine();
            string reg2 = str.ReadLine();
            string key = str.ReadLine();
            string dataMag = str.ReadLine();
            string dataPol = str.ReadLine();
            string dataJPK = str.ReadLine();
            string kto = str.ReadLine();
            try
            {
                // The key in the file is Base64; its decoded text is what isKeyValid, LicName and
                // setDatyWaznosci test character by character.
                if (isKeyValid(key))
                {
                    Preferencje.Licencja.mg248h = reg1;
                    Preferencje.Licencja.mg250h = reg2;
                    Preferencje.Licencja.mg249h = key;
                    
                    Preferencje.SaveOption(new Opcja_mg248h<string>(Preferencje.Licencja.mg248h));
                    Preferencje.SaveOption(new Opcja_mg250h<string>(Preferencje.Licencja.mg250h));
                    Preferencje.SaveOption(new Opcja_mg249h<string>(Preferencje.Licencja.mg249h));

                    // LicName returns the name already Base64-encoded and ready for mg246h; an
                    // unrecognised key ending gives "", which then matches no case in the
                    // constructor.
                    string Lic = LicName(Encoding.Unicode.GetString(Convert.FromBase64String(key)));
                    Preferencje.Licencja.mg246h = Lic;
                    Preferencje.SaveOption(new Opcja_mg246h<string>(Preferencje.Licencja.mg246h));
                    // Expiry dates are written only in this path, with the decoded key deciding
                    // which of them apply.
                    setDatyWaznosci(Encoding.Unicode.GetString(Convert.FromBase64String(key)), dataMag, dataPol, dataJPK);
                    p_komunikacja = true;
                    // reg2 is decoded here; if it is not valid Base64, the exception jumps to the
                    // catch below after the earlier values have already been saved.
                    Preferencje.Licencja.minimag_lic = "licencja dla " + Encoding.Unicode.GetString(Convert.FromBase64String(reg2));
                    Preferencje.SaveOption(new Opcja_minimag_lic<string>(Preferencje.Licencja.minimag_lic));
                    DB m = new DB();
                    // Deleting these parametry rows lets setModulPermissions show its 30-day
                    // expiry reminders again, because it shows them only while the row is absent.
                    m.SQLCmd("delete from parametry where nazwa = 'info_mag'");
                    m.SQLCmd("delete from parametry where nazwa = 'info_pol'");
                    // A file without a seventh line stores an empty string rather than null.
                    if (kto == null) { kto = ""; }
                    Preferencje.Licencja.mg254h = kto;
                    Preferencje.SaveOption(new Opcja_mg254h<string>(Preferencje.Licencja.mg254h));
                }
                else return false;
            }
            catch
            {
                // Fallback when any step above throws: the key is tested again and, if valid, the
                // three raw values are saved with the licence name forced to traild, without dates
                // or mg254h.
                if (isKeyValid(key))
                {
                    Preferencje.Licencja.mg248h = reg1;
                    Preferencje.SaveOption(new Opcja_mg248h<string>(Preferencje.Licencja.mg248h));
                    Preferencje.Licencja.mg250h = reg2;
                    Preferencje.SaveOption(new Opcja_mg250h<string>(Preferencje.Licencja.mg250h));
                    Preferencje.Licencja.mg249h = key;
                    Preferencje.SaveOption(new Opcja_mg249h<string>(Preferencje.Licencja.mg249h));
                    Preferencje.Licencja.mg246h = Convert.ToBase64String(Encoding.Unicode.GetBytes("traild"));  
                    Preferencje.SaveOption(new Opcja_mg246h<string>(Preferencje.Licencja.mg246h));
                    p_komunikacja = true;
                }
                else return false;
            }
            str.Close();
            return true;
        }
        /// <summary>
        /// Decides which expiry dates from the file to keep, using the decoded key's last, third
        /// and fifth characters with the same rules LicName uses for the name. When all three date
        /// lines are missing, all three dates are cleared; a single null date is skipped and the
        /// earlier stored value stays. isKeyValid has already required at least 12 characters, so
        /// the index reads cannot fail.
        /// </summary>
        private void setDatyWaznosci(String klucz, String dataMag, String dataPol, String dataJPK)
        {
            if (dataPol == null && dataMag == null && dataJPK == null)
            {
                Preferencje.Licencja.mg251h = "";
                Preferencje.Licencja.mg252h = "";
                Preferencje.Licencja.mg255h = "";
                Preferencje.SaveOption(new Opcja_mg251h<string>(Preferencje.Licencja.mg251h));
                Preferencje.SaveOption(new Opcja_mg252h<string>(Preferencje.Licencja.mg252h));
                Preferencje.SaveOption(new Opcja_mg255h<string>(Preferencje.Licencja.mg255h));
            }
            else
            {
                char last = klucz[klucz.Length - 1];
                char el3 = klucz[2];
                char el5 = klucz[4];
                // 'B' matches trailn-mag in LicName, so only the warehouse date applies and the
                // connections date keeps its previous value.
                if (last == 'B')
                {
                    if (dataMag != null)
                    {
                        Preferencje.Licencja.mg251h = dataMag;
                        Preferencje.SaveOption(new Opcja_mg251h<string>(Preferencje.Licencja.mg251h));
                    }
                }
                else
                    if (last == 'K' || last == 'A')
                    {
                        // For 'K' and 'A' the connections date is kept, plus the warehouse date
                        // when the third character is 'w', matching the "-mag-pol5" and
                        // "-mag-polw" names.
                        if (dataPol != null)
                        {
                            Preferencje.Licencja.mg252h = dataPol;
                            Preferencje.SaveOption(new Opcja_mg252h<string>(Preferencje.Licencja.mg252h));
                        }
                        if (el3 == 'w')
                        {
                            if (dataMag != null)
                            {
                                Preferencje.Licencja.mg251h = dataMag;
                                Preferencje.SaveOption(new Opcja_mg251h<string>(Preferencje.Licencja.mg251h));
                            }
                        }
                    }
                    else
                        if (last == 'z')
                        {
                            if (dataPol != null)
                            {
                                Preferencje.Licencja.mg252h = dataPol;
                                Preferencje.SaveOption(new Opcja_mg252h<string>(Preferencje.Licencja.mg252h));
                            }
                            // For 'z' a third character of 'J' adds the warehouse date, matching
                            // "trailn-mag-pol10" in LicName.
                            if (el3 == 'J')
                            {
                                if (dataMag != null)
                                {
                                    Preferencje.Licencja.mg251h = dataMag;
                                    Preferencje.SaveOption(new Opcja_mg251h<string>(Preferencje.Licencja.mg251h));
                                }
                            }
                        }
                        else
                        {
                            // Any other ending clears both dates, as the resulting licence name
                            // carries neither module.
                            Preferencje.Licencja.mg251h = "";
                            Preferencje.SaveOption(new Opcja_mg251h<string>(Preferencje.Licencja.mg251h));
                            Preferencje.Licencja.mg252h = "";
                            Preferencje.SaveOption(new Opcja_mg252h<string>(Preferencje.Licencja.mg252h));
                        }

                // The JPK date does not depend on the ending: a fifth character of 'q', 'G' or 'j'
                // keeps it, and anything else clears it, which turns isJPK off.
                if (el5 == 'q' || el5 == 'G' || el5 == 'j')
                {
                    if (dataJPK != null)
                    {
                        Preferencje.Licencja.mg255h = dataJPK;
                        Preferencje.SaveOption(new Opcja_mg255h<string>(Preferencje.Licencja.mg255h));
                    }
                }
                else {
                    Preferencje.Licencja.mg255h = "";
                    Preferencje.SaveOption(new Opcja_mg255h<string>(Preferencje.Licencja.mg255h));
                }
            }
        }

        /// <summary>
        /// Checks only two positions of the decoded key: the fourth character must be 'x', 'y' or
        /// 'z' and the twelfth 't', '7' or 'r'. Bad Base64, or text too short for either index,
        /// throws and is caught as false.
        /// </summary>
        private bool isKeyValid(String key)
        {
            try
            {
                String str = Encoding.Unicode.GetString(Convert.FromBase64String(key));
                if (str[3] == 'x' | str[3] == 'y' | str[3] == 'z')
                {
                    if (str[11] == 't' | str[11] == '7' | str[11] == 'r')
                    {
                        return true;
                    }
                }
            }
            catch { return false; }
            return false;
        }
        /// <summary>
        /// Maps the decoded key to a Base64-encoded licence name using its last character and, for
        /// the connection variants, its third. Example: a key ending in 'K' with third character
        /// 'w' gives "trailn-mag-pol5". Endings or third characters not listed give an empty
        /// string.
        /// </summary>
        private String LicName(String str)
        {
            char last = str[str.Length - 1];
            char el3 = str[2];
            string s = "";
            if (last == 's' || last == 'm' || last == 'p') s = Convert.ToBase64String(Encoding.Unicode.GetBytes("trailn"));
            else if (last == 'F' || last == 'w' || last == 'c') s = Convert.ToBase64String(Encoding.Unicode.GetBytes("traild"));
                else if (last == 'B') s = Convert.ToBase64String(Encoding.Unicode.GetBytes("trailn-mag"));
                    else if (last == 'K')
                    {
                        if (el3 == 'p') s = Convert.ToBase64String(Encoding.Unicode.GetBytes("trailn-pol5"));
                        else if (el3 == 'w') s = Convert.ToBase64String(Encoding.Unicode.GetBytes("trailn-mag-pol5"));
                    }
                    else
                        if (last == 'A')
                        {
                            if (el3 == 'p') s = Convert.ToBase64String(Encoding.Unicode.GetBytes("trailn-polw"));
                            else if (el3 == 'w') s = Convert.ToBase64String(Encoding.Unicode.GetBytes("trailn-mag-polw"));
                        }
                        else
                            if(last == 'z')
                            {
                                if (el3 == 't') s = Convert.ToBase64String(Encoding.Unicode.GetBytes("trailn-pol10"));
                                else if (el3 == 'J') s = Convert.ToBase64String(Encoding.Unicode.GetBytes("trailn-mag-pol10"));
                            }
            return s;
        }

        /// <summary>
        /// Activates a licence from a NIP and a typed key. All but the last character of the
        /// trimmed key must equal the code that isKey, or failing that isKeyNew, derives from the
        /// NIP, and the last character picks the licence name through RejName. Example: a matching
        /// key ending in 'T' gives trail30n, a 30-day licence with NIP. Both paths save the same
        /// values.
        /// </summary>
        public bool setLicencja(string nip, string key)
        {
            // Empty inputs are refused before any trimming.
            if (key.Length == 0 || nip.Length == 0) return false;
            // The trimmed key is split into the code to verify (all but the last character) and
            // the licence selector (the last character).
            string licencjsStr = key.Trim().Substring(0, key.Trim().Length - 1);
            char aByte = key.Trim()[key.Trim().Length - 1];

            if (isKey(nip.Trim(), licencjsStr))
            {
                // Moving from trail14 or trail30 restarts the timestamp at the current time, so
                // the new 30-day period counts from activation; any other current licence keeps
                // its start.
                if (getLicName() == "trail14" || getLicName() == "trail30")
                {
                    Preferencje.Licencja.mg247h = Convert.ToBase64String(Encoding.Unicode.GetBytes(System.DateTime.Now.ToString()));
                    Preferencje.SaveOption(new Opcja_mg247h<string>(Preferencje.Licencja.mg247h));
                }
                // The NIP is saved as typed, untrimmed and with any dashes; getNIP strips dashes
                // and spaces when reading it.
                Preferencje.Licencja.mg250h = Convert.ToBase64String(Encoding.Unicode.GetBytes(nip));
                Preferencje.SaveOption(new Opcja_mg250h<string>(Preferencje.Licencja.mg250h));
                // An unlisted last character makes RejName return "", which leaves no matching
                // licence name.
                string Lic = RejName(aByte);
                Preferencje.Licencja.mg246h = Lic;
                Preferencje.SaveOption(new Opcja_mg246h<string>(Preferencje.Licencja.mg246h));
                return true;
            }
            else if (isKeyNew(nip.Trim(), licencjsStr))
                {
                    if (getLicName() == "trail14" || getLicName() == "trail30")
                    {
                        Preferencje.Licencja.mg247h = Convert.ToBase64String(Encoding.Unicode.GetBytes(System.DateTime.Now.ToString()));
                        Preferencje.SaveOption(new Opcja_mg247h<string>(Preferencje.Licencja.mg247h));
                    }
                    Preferencje.Licencja.mg250h = Convert.ToBase64String(Encoding.Unicode.GetBytes(nip));
                    Preferencje.SaveOption(new Opcja_mg250h<string>(Preferencje.Licencja.mg250h));
                    string Lic = RejName(aByte);
                    Preferencje.Licencja.mg246h = Lic;
                    Preferencje.SaveOption(new Opcja_mg246h<string>(Preferencje.Licencja.mg246h));
                    return true;
                }
                else return false;
        }

        /// <summary>
        /// 'T', 'U' or 'K' gives trail30n and 'J', 'R' or 'A' gives trail30d, both Base64-encoded;
        /// any other character gives "".
        /// </summary>
        private String RejName(char st)
        {
            String s = "";
            if (st == 'T' || st == 'U' || st == 'K') s = Convert.ToBase64String(Encoding.Unicode.GetBytes("trail30n"));
            else if (st == 'J' || st == 'R' || st =='A') s = Convert.ToBase64String(Encoding.Unicode.GetBytes("trail30d"));
            return s;
        }


        /// <summary>
        /// Builds the expected code from the NIP with dashes removed. A running sum starting at 1
        /// is updated with each character's code, and after each character the table entry at index
        /// sum mod 22 is appended. Example: NIP "1" has code 49, and 49 mod 3 = 1, so the sum
        /// becomes 1 + 147 = 148, and 148 mod 22 = 16 gives tab[16] as the whole code.
        /// </summary>
        private bool isKey(String nip, String key)
        {
            String byte_s = "";
            String nipDuzego = nip.Replace("-", "");
            String[] tab = new String[] { "GTR", "4P", "M3A", "AL", "A", "UYA",
            "O", "U", "QAG", "TR", "KDT", "R", "W2", "OK", "AU", "R", "RQ",
            "XZ", "XT", "5J", "2B", "J7K", "2B3" };
            int suma = 1;
            for (int i = 0; i < nipDuzego.Length; i++)
            {
                // num is the UTF-16 code of the character, so the digits '0' to '9' count as 48 to
                // 57, not as their digit values.
                int num = nipDuzego[i];

                // For digits the code class decides the step: code mod 3 = 0 adds the code, 1 adds
                // three times the code, 2 multiplies the sum by it; non-digits add their code plus
                // 4.
                if (char.IsDigit(nipDuzego[i]))
                {
                    if (num % 3 == 0) suma += num;
                    else
                        if (num % 3 == 1)
                            suma += num * 3;
                        else
                            suma *= num;
                }
                else suma += num + 4;

                // tab.Length - 1 is 22, so indexes run from 0 to 21. Repeated multiplication can
                // overflow int and wrap negative; a negative sum gives a negative index, the
                // exception is swallowed, and that character adds nothing to the code.
                try { byte_s += tab[suma % (tab.Length - 1)].ToString(); }
                catch { }
            }
            // The comparison is exact and case-sensitive, so the typed code must match in full.
            if (byte_s == key) return true; else return false;
        }

        /// <summary>
        /// Works like isKey except that a digit whose code mod 3 is 2 adds five times its code
        /// instead of multiplying. For NIP "2", code 50: isKey gives 1 × 50 = 50 and index 6, while
        /// isKeyNew gives 1 + 250 = 251 and index 9.
        /// </summary>
        private bool isKeyNew(String nip, String key)
        {
            String byte_s = "";
            String nipDuzego = nip.Replace("-", "");
            String[] tab = new String[] { "GTR", "4P", "M3A", "AL", "A", "UYA",
            "O", "U", "QAG", "TR", "KDT", "R", "W2", "OK", "AU", "R", "RQ",
            "XZ", "XT", "5J", "2B", "J7K", "2B3" };
            int suma = 1;
            for (int i = 0; i < nipDuzego.Length; i++)
            {
                int num = nipDuzego[i];

                if (char.IsDigit(nipDuzego[i]))
                {
                    if (num % 3 == 0) suma += num;
                    else
                        if (num % 3 == 1)
                            suma += num * 3;
                        else
                            suma += num * 5;
                }
                else suma += num + 4;

                try { byte_s += tab[suma % (tab.Length - 1)].ToString(); }
                catch { }
            }
            if (byte_s == key) return true; else return false;
        }

        /// <summary>
        /// CreateSubKey opens HKCU\Environment\&lt;name&gt;, creating it if absent, and the value
        /// of the same name is read; a missing value yields null, which UpgradeReg tests for.
        /// </summary>
        private static String getKeyReg(String key_name)
        {
            RegistryKey MyReg = Registry.CurrentUser.CreateSubKey(@"Environment\" + key_name);
            String r = (String)MyReg.GetValue(key_name);
            return r;
        }

        /// <summary>
        /// Order of sources: _DEV_ gives a fixed number, then the NIP of the yearly licence for key
        /// ak, then the decoded mg250h. Dashes and spaces are removed, so "111-111-11-11" becomes
        /// "1111111111".
        /// </summary>
        public String getNIP()
        {
            String reg2 = Preferencje.Licencja.mg250h;
            String returnNIP = "";
            if (MainForm.MForm._DEV_)
            {
                returnNIP = "111-111-11-11";
            }
            else
            {
                returnNIP = new licencjeRoczne().JakaLicencja(Preferencje.Licencja.ak).nip;
                if (String.IsNullOrEmpty(returnNIP))
                {
                    try { returnNIP = Encoding.Unicode.GetString(Convert.FromBase64String(reg2)); }
                    catch { }
                }
            }
            returnNIP = returnNIP.Replace("-", "");
            returnNIP = returnNIP.Replace(" ", "");
            return returnNIP;
        }

        /// <summary>
        /// Works like getNIP but reads only mg250h, ignoring the edition and any yearly licence;
        /// returns "" when the value is missing or not Base64.
        /// </summary>
        public String GetNipZmg250h()
        {
            String reg2 = Preferencje.Licencja.mg250h;
            String returnNIP = "";

            try { returnNIP = Encoding.Unicode.GetString(Convert.FromBase64String(reg2)); }
            catch { }

            returnNIP = returnNIP.Replace("-", "");
            returnNIP = returnNIP.Replace(" ", "");
            return returnNIP;
        }
        
        /// <summary>
        /// Decodes mg248h, which the file-based setLicencja writes; any decoding failure gives "".
        /// </summary>
        public String getCompanyName()
        {
            String reg1 = Preferencje.Licencja.mg248h;
            String company = "";
            try { company = Encoding.Unicode.GetString(Convert.FromBase64String(reg1)); }
            catch { }
            return company;
        }
        /// <summary>
        /// This getter and the next two decode mg251h (warehouse), mg255h (JPK) and mg252h
        /// (connections) the same way and return "" on failure; isJPK and setModulPermissions parse
        /// the result as a date.
        /// </summary>
        public String getMagazynDate()
        {
            string reg1 = Preferencje.Licencja.mg251h;
            String sdate = "";
            try { sdate = Encoding.Unicode.GetString(Convert.FromBase64String(reg1)); }
            catch { }
            return sdate;
        }
        public String getJPKDate()
        {
            string reg1 = Preferencje.Licencja.mg255h;
            String sdate = "";
            try { sdate = Encoding.Unicode.GetString(Convert.FromBase64String(reg1)); }
            catch { }
            return sdate;
        }
        public String getPolaczeniaDate()
        {
            string reg1 = Preferencje.Licencja.mg252h;
            String sdate = "";
            try { sdate = Encoding.Unicode.GetString(Convert.FromBase64String(reg1)); }
            catch { }
            return sdate;
        }
        /// <summary>
        /// Builds the title text. With a yearly licence and a key in ak it also sets the main
        /// form's title, appending a marker for a service key, and returns that title. Otherwise it
        /// only returns text for the licence name in mg246h: remaining days for the timed names and
        /// the company name for the rest, including unlisted names.
        /// </summary>
        public String getLicFullName()
        {
            licencjeRoczne licRoczna = new licencjeRoczne();
            if (licRoczna.CzyLicencjaRoczna() && !string.IsNullOrEmpty(Preferencje.Licencja.ak))
            {
                licencjeRoczne.Licencja licencja = licRoczna.JakaLicencja(Preferencje.Licencja.ak);
                string ile = "";
                // One day uses the singular wording; any other count, including 0, uses the plural
                // wording with the number.
                if (licencja.ile == 1) ile = "(pozostał jeden dzień)"; else ile = "(pozostało " + licencja.ile + " dni)";                
                MainForm.MForm.Text = "miniMAG - Licencja roczna " + ile;
                if (licencja.jakiKlucz == licencjeRoczne.JakiKlucz.Serwisowy) MainForm.MForm.Text += " !!!(WERSJA SERWISOWA | WERSJA SERWISOWA | WERSJA SERWISOWA | WERSJA SERWISOWA | WERSJA SERWISOWA)!!!";
                return MainForm.MForm.Text;
            }
            else
            {   
                String lickey =  Encoding.Unicode.GetString(Convert.FromBase64String(Preferencje.Licencja.mg246h));
                string ile = "";
                // getTimeLeft runs for every name here, so a timed licence that has run out turns
                // off communication and warehouse on this instance as a side effect.
                if (getTimeLeft() == 1) ile = "(pozostał jeden dzień)"; else ile = "(pozostało " + getTimeLeft() + " dni)";
                switch (lickey)
                {
                    case "trail14": return "miniMAG - Licencja 14 dniowa " + ile;
                    case "trail30n": return "miniMAG - Licencja 30 dniowa na jeden NIP " + ile;
                    case "trail30d": return "miniMAG - Licencja 30 dniowa " + ile;
                    case "trailn": return "miniMAG " + getCompanyName();
                    case "traild": return "miniMAG " + getCompanyName();
                    case "trail180": return "miniMAG Wersja testowa 180 dniowa " + ile;
                    case "trail30": return "miniMAG Wersja testowa 30 dniowa " + ile;
                    case "trailn-mag": return "miniMAG " + getCompanyName();
                    default: return "miniMAG " + getCompanyName();
                }
            }
        }
        /// <summary>
        /// Returns the decoded licence name, such as "trail30n"; setLicencja(nip, key) compares it
        /// to decide whether to restart the timestamp.
        /// </summary>
        public String getLicName()
        {
            String lickey = Encoding.Unicode.GetString(Convert.FromBase64String(Preferencje.Licencja.mg246h));
            return lickey;
        }

        /// <summary>
        /// Applies the expiry dates to the module flags. Warehouse and connections are checked
        /// against their stored dates, and an expired module is removed from the stored licence
        /// name and its date cleared. Finally, within 14 days of the mg247h timestamp, both modules
        /// are turned on again in memory. A reminder dialog appears for a module expiring within 30
        /// days, unless a yearly licence exists or the matching parametry row is present.
        /// </summary>
        public void setModulPermissions()
        {
            bool jestLicencja = new licencjeRoczne().CzyLicencjaRoczna();
            bool polReset = false;
            bool magReset = false;
            if (m_magazyn)
            {
                try
                {
                    int DaysLeft = 0;
                    try
                    {
                        // Parsing tries the current culture first, then pl-PL. TimeSpan.Days
                        // truncates, so an expiry 10.5 days away counts as 10 and one less than a
                        // day away counts as 0, which resets the module.
                        DateTime magDate = Convert.ToDateTime(getMagazynDate()); DaysLeft = ((TimeSpan)(magDate - System.DateTime.Now)).Days;
                    }                    
                    catch
                    {
                        CultureInfo ci = new CultureInfo("pl-PL");
                        DateTime magDate = Convert.ToDateTime(getMagazynDate(), ci); DaysLeft = ((TimeSpan)(magDate - System.DateTime.Now)).Days;
                    }
                    if (DaysLeft <= 0)
                    {
                        magReset = true;
                    }
                    else if (DaysLeft > 0 && DaysLeft <= 30)
                    {
                        if (!jestLicencja)
                        {
                            DB db = new DB();
                            // The dialog is shown only while no info_mag row exists in parametry;
                            // the file-based setLicencja deletes that row.
                            Object tst = db.GetValueSQL("select nazwa from parametry where nazwa='info_mag'");
                            if (tst == null)
                            {
                                ZakresPLU zpm = new ZakresPLU("Magazyn wygaśnie za " + DaysLeft + " dni. " + "\nAby wykupić kontynuację licencji na moduł skontaktuj się z dostawcą oprogramowania.", "mag");
                                zpm.ShowDialog();
                            }
                        }
                    }
                }
                catch
                {
                    // An empty or unparseable date lands here and drops the warehouse, except when
                    // the licence name is trail14.
                    if (Encoding.Unicode.GetString(Convert.FromBase64String(Preferencje.Licencja.mg246h)) != "trail14") m_magazyn = false;
                    // jeżeli mg251h nie ma oflagowane jest jako -mag, więc trzeba wyzerować
                }
                // This JPK reminder sits inside the warehouse block, so it runs only while
                // m_magazyn is true; it warns when the JPK date is fewer than 8 days away, and a
                // bad date is ignored.
                if (isJPK())
                {
                    if (!new licencjeRoczne().CzyLicencjaRoczna())
                    {
                        try
                        {
                            if ((Convert.ToDateTime(getJPKDate()) - System.DateTime.Today).Days < 8)
                                MessageBox.Show("Licencja na moduł JPK wygasa w dniu: " + getJPKDate());
                        }
                        catch
                        { }
                    }
                }
            }
            // -1 counts as having the module, so "-polw" licences also get their date checked.
            if (m_polaczenia > 0 || m_polaczenia == -1)
            {
                try
                {
                    int DaysLeft = 0;
                    try
                    {
                        DateTime magDate = Convert.ToDateTime(getPolaczeniaDate());
                        TimeSpan rozne = magDate - System.DateTime.Now;
                        DaysLeft = rozne.Days;
                    }
                    catch
                    {
                        CultureInfo ci = new CultureInfo("pl-PL");
                        DateTime magDate = Convert.ToDateTime(getPolaczeniaDate(), ci);
                        TimeSpan rozne = magDate - System.DateTime.Now;
                        DaysLeft = rozne.Days;
                    }
                    if (DaysLeft <= 0)
                    {
                        polReset = true; 
                    }
                    else if (DaysLeft > 0 && DaysLeft <= 30)
                    {
                        if (!jestLicencja)
                        {
                            DB db = new DB();
                            Object tst = db.GetValueSQL("select nazwa from parametry where nazwa='info_pol'");
                            if (tst == null)
                            {
                                ZakresPLU zpm = new ZakresPLU("Połączeń zdefiniowanych wygaśnie za " + DaysLeft + " dni. " + "\nAby wykupić kontynuację licencji na moduł skontaktuj się z dostawcą oprogramowania.", "pol");
                                zpm.ShowDialog();
                            }
                       }
                    }
                }
                catch
                {
                    // Same fallback as for the warehouse: an unreadable connections date sets the
                    // count to zero unless the name is trail14.
                    if (Encoding.Unicode.GetString(Convert.FromBase64String(Preferencje.Licencja.mg246h)) != "trail14") m_polaczenia = 0;
                }
            }
            if(magReset || polReset)
            {
                string lickey = Encoding.Unicode.GetString(Convert.FromBase64String(Preferencje.Licencja.mg246h));
                if (polReset)
                {
                    m_polaczenia = 0;
                    Preferencje.Licencja.mg252h = ""; Preferencje.SaveOption(new Opcja_mg252h<string>(Preferencje.Licencja.mg252h));
                    // Stripping parts of the name makes the loss persistent: "trailn-mag-polw"
                    // with expired connections becomes "trailn-mag", and with both modules expired
                    // it becomes "trailn".
                    lickey = lickey.Replace("-pol5", ""); lickey = lickey.Replace("-polw", "");
                }
                if (magReset)
                {
                    m_magazyn = false;
                    Preferencje.Licencja.mg251h = ""; Preferencje.SaveOption(new Opcja_mg251h<string>(Preferencje.Licencja.mg251h));
                    lickey = lickey.Replace("-mag", "");
                }
                // The name is re-encoded the same way as elsewhere, so the constructor can match
                // the shortened name next time.
                Preferencje.Licencja.mg246h = Convert.ToBase64String(Encoding.Unicode.GetBytes(lickey)); Preferencje.SaveOption(new Opcja_mg246h<string>(Preferencje.Licencja.mg246h));
            }            
            // Runs when either module is off, including one reset just above, so inside the window
            // a reset module comes back in memory for this instance.
            if (!m_magazyn || m_polaczenia == 0)
            {
                try
                {
                    String sdate = Encoding.Unicode.GetString(Convert.FromBase64String(Preferencje.Licencja.mg247h));
                    CultureInfo ci = new CultureInfo("pl-PL");
                    // The timestamp is parsed with pl-PL only; a parse failure skips the grant.
                    DateTime dis = Convert.ToDateTime(sdate, ci);
                    TimeSpan td = System.DateTime.Now - dis;
                    // Example: a start 10 days ago gives 14 - 10 = 4 and the modules are granted,
                    // while a start 15 days ago gives -1 and nothing changes; day 14 still counts,
                    // because 0 passes.
                    int daysleft = dniTestowaniaModulow - td.Days;
                    if (daysleft >= 0) {
                        // The warehouse is granted outright, but a connection count is only raised
                        // from 0 to 5 and never lowered.
                        if (m_polaczenia == 0) m_polaczenia = 5;
                        m_magazyn = true;
                    }
                   
                }
                catch { }
            }
        }

        /// <summary>
        /// Decodes mg254h, the last line of a licence file, and grants labels when its third
        /// character is '9', 'J' or 'g'; missing, non-Base64 or too-short values give false.
        /// </summary>
        private bool checkEtykiety()
        {
            bool r = false;
            try
            {
                string s = Encoding.Unicode.GetString(Convert.FromBase64String(Preferencje.Licencja.mg254h));
                if (s[2] == '9' | s[2] == 'J' | s[2] == 'g')
                {
                    r = true;
                }
            }
            catch { r = false; }
            return r;
        }

        /// <summary>
        /// Uses the same source and tests the sixth character for 'U', 'b' or '7'; any failure,
        /// including a value too short for index 5, gives false.
        /// </summary>
        private bool checkMarza()
        {
            bool r = false;
            try
            {
                string s = Encoding.Unicode.GetString(Convert.FromBase64String(Preferencje.Licencja.mg254h));
                if (s.Length > 4)
                {
                    if (s[5] == 'U' | s[5] == 'b' | s[5] == '7')
                    {
                        r = true;
                    }
                }
            }
            catch { r = false; }
            return r;
        }

        /// <summary>
        /// Writes the value under HKCU\Environment\&lt;name&gt;, creating the subkey if needed;
        /// returns true whenever SetValue does not throw.
        /// </summary>
        private static bool setKeyReg(String key_name, String value)
        {
            RegistryKey MyReg = Registry.CurrentUser.CreateSubKey(@"Environment\" + key_name);
            MyReg.SetValue(key_name, value);
            return true;
        }
    }
}
