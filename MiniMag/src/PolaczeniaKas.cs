/*
 * Stores cash-register connection profiles in the polaczenia_kas table and turns a saved profile
 * into the konfig.txt file, plus modkonf.txt for muxt 2, which the driver reads from the
 * application start-up folder. zapisPolaczeniaKasy is the central write path. It rejects a profile
 * whose connection parameters already belong to another defined register, then updates or inserts
 * the row; przepiszPolaczenie and zdetekowanaNaZdefiniowana both go through it. The makeKonfigTxt
 * methods read a row and format one tab-separated line, while makeKonfigTxtSprawdzenie takes the
 * register number from the driver's in.txt or out.txt and keeps it in the static nrKasy.
 * checkActiveEcr and rozlaczPolaczenie run the Ecr driver, and the 'modem' entry in parametry
 * records which phone number is connected between those calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace MiniMag
{
    class PolaczeniaKas
    {
        /// <summary>
        /// Instance database helper used by every non-static method here; the static
        /// wpiszNrModemuDoParametrow creates its own DB instead.
        /// </summary>
        private DB DB = new DB();
        /// <summary>
        /// Taken once per instance; konfig.txt and modkonf.txt are written and checked under this
        /// folder, whereas in.txt and out.txt are opened by relative path, i.e. against the
        /// process's current directory.
        /// </summary>
        private string PathForDriver = Application.StartupPath;
        /// <summary>
        /// Shared by all instances and kept between calls: makeKonfigTxtSprawdzenie overwrites it
        /// only when it parses a number, so a failed parse reuses the last value read, or 1 if none
        /// has been read yet.
        /// </summary>
        public static int nrKasy = 1;
        
        public PolaczeniaKas()
        {
        }

        /// <summary>
        /// Doubles every single quote so the value can be placed inside a quoted SQL literal, e.g.
        /// a'b becomes a''b; null comes back as null, which string concatenation then renders as
        /// nothing.
        /// </summary>
        private static string sqlText(string value)
        {
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Saves one register's profile. Note the argument order (szybkosc, muxt, kanal, port,
        /// ...), which callers must match positionally. The method returns false after showing a
        /// message when the parameters clash with another register, and otherwise returns the
        /// result of DB.SQLCmd for the update or insert.
        /// </summary>
        public bool zapisPolaczeniaKasy(int pidKasy, bool autoDetect, int szybkosc, int muxt, int kanal, int port, string haslo, string m_nrTel, char m_wybieranie, int m_timeoutAt, int m_typModemu, int m_pin, int timeout, int retransmisje, string ip)
        {
            DataTable DT;
            string cmd = "";
            // The dialing character is turned into a one-character string, escaped, and written
            // into the quoted wybieranie column.
            string wybieranie = sqlText(m_wybieranie.ToString());
            //sprawdzenie pory polaczenia
            if (pidKasy > -10)
            {
                //rozne sprawdzenia dla roznych rodzajow polaczen
                cmd = "select pid_kasy, nr_tel, ip from polaczenia_kas where (auto_detect = 0) AND muxt=" + muxt.ToString() + " AND pid_kasy>0 AND pid_kasy<>" + pidKasy.ToString();
                // The base query only looks at other rows with pid_kasy above 0, auto_detect 0 and
                // the same muxt, and the whole check is skipped when pidKasy is -10 or lower. A
                // muxt value with no branch below, such as 6, adds no clause, so any defined row
                // with that muxt counts as a clash.
                if (muxt == 0)
                {
                    // For muxt 0 only port and speed are compared; a different kanal does not
                    // avoid a clash.
                    cmd += " AND port=" + port + " AND szybkosc=" + szybkosc;
                }
                else if (muxt == 1 || muxt == 3 || muxt == 4 || muxt == 2)
                {
                    //sprawdzanie zajetosci parametrow polaczenia dla rs485 tzw 1
                    //sprawdzanie zajetosci parametrow polaczenia dla rs232 tzw 4
                    //sprawdzanie zajetosci parametrow polaczenia dla usb tzw 3
                    //sprawdzanie zajetosci parametrow polaczenia dla modem tzw 2

                    cmd += " AND port=" + port + " AND szybkosc=" + szybkosc + " AND kanal=" + kanal;
                    // For muxt 2, a row only becomes a candidate when it also has the same modem
                    // type; the phone numbers are compared afterwards.
                    if (muxt == 2)
                        cmd += " AND typ_modem=" + m_typModemu;
                }
                else if (muxt == 5)
                {
                    //sprawdzanie zajetosci parametrow polaczenia dla tcp - tzw 5 (ip)

                    cmd += " AND szybkosc=" + szybkosc + " AND kanal=" + kanal + " AND ip='" + sqlText(ip) + "'"; 
                }

                //sprawdzanie czy kasa ktora zapisuje posiada ten sam prof polaczenia co wczesniej z ktsmw
                DT = DB.GetDTFromDB(cmd);

                // A null table (failed query) skips the clash check entirely and the save goes
                // ahead.
                if (DT != null)
                {
                    if (DT.Rows.Count > 0)
                    {
                        //zostanie tyko modem
                        if (muxt == 2)
                        {
                            // For muxt 2, a row with the same port, speed, channel and modem type
                            // is a clash only when both phone numbers reduce to the same digits.
                            // For example, "(22) 123-45" and "2212345" both become "2212345" and
                            // are rejected.
                            for (int i = 0; i<DT.Rows.Count; i++)
                            {
                                string m_wartPamiec = nrTelefonu(m_nrTel);
                                string wartTelBaza = nrTelefonu(Convert.ToString(DT.Rows[i]["nr_tel"]));

                                if (m_wartPamiec == wartTelBaza)
                                {
                                    MessageBox.Show("Zadane parametry połączenia są już przypisane do jednej z kas.", Properties.Resources.Title);
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // For every transport except muxt 2, any returned row is enough to
                            // reject the save.
                            MessageBox.Show("Zadane parametry połączenia są już przypisane do jednej z kas.",Properties.Resources.Title);
                            return false;
                        }
                    }
                }
            }

            //szukanie w bazie danych wartosci pid kasy o zadanym numerze

            DT = DB.GetDTFromDB("select auto_detect from polaczenia_kas where pid_kasy=" + pidKasy);
            // Whether a row for this pid_kasy exists decides between update and insert; a failed
            // lookup (null table) is treated as no row, so an insert is attempted.
            bool wartoscjestbaza = false;
            if (DT != null)
            {
                if (DT.Rows.Count > 0)
                    wartoscjestbaza = true;
            }

            cmd = "";
            // Both update branches write the same columns and differ only in the auto_detect
            // literal, so switching to auto-detect still overwrites and keeps the manual
            // parameters.
            if (wartoscjestbaza)
            {
                if (autoDetect)
                {
                    cmd = "update polaczenia_kas set auto_detect=1, port=" + port + ", szybkosc=" + szybkosc + ", muxt=" + muxt; ;
                    cmd += ", kanal=" + kanal + ", timeout=" + timeout +", timeout_at=" + m_timeoutAt + ", wybieranie='" + wybieranie +"'";
                    cmd += ", nr_tel='" + sqlText(m_nrTel) + "', haslo ='" + sqlText(haslo) + "', retransmisja=" + retransmisje + ", ip='" + sqlText(ip) + "'";
                    cmd += ", typ_modem=" + m_typModemu + ", pin_gsm=" + m_pin + " where pid_kasy =" + pidKasy;

                }
                else 
                {
                    cmd = "update polaczenia_kas set auto_detect=0, port=" + port + ", szybkosc=" + szybkosc + ", muxt=" + muxt;
                    cmd += ", kanal=" + kanal + ", timeout=" + timeout + ", timeout_at=" + m_timeoutAt + ", wybieranie='" + wybieranie+"'";
                    cmd += ", nr_tel='" + sqlText(m_nrTel) + "', haslo ='" + sqlText(haslo) + "', retransmisja=" + retransmisje + ", ip='" + sqlText(ip) + "'";
                    cmd += ", typ_modem=" + m_typModemu + ", pin_gsm=" + m_pin + " where pid_kasy =" + pidKasy;
                }
            }
            else
            {
                // The insert writes all fifteen columns in the order listed in the column list;
                // the values must stay in that same order.
                if (autoDetect == true)
                {
                    cmd = "insert into polaczenia_kas(pid_kasy, auto_detect,port,szybkosc,muxt,kanal,timeout,timeout_at,wybieranie,nr_tel,haslo,retransmisja,ip,typ_modem,pin_gsm)";
                    cmd += " values(" + pidKasy + ", 1, " + port + ", " + szybkosc + ", " + muxt + ", " + kanal +", " + timeout + ", " + m_timeoutAt + ", '"+wybieranie+"', '" + sqlText(m_nrTel) + "', '" + sqlText(haslo) + "', " + retransmisje + ", '" + sqlText(ip) + "', " + m_typModemu + ", " + m_pin + ")";
                }
                else
                {
                    cmd = "insert into polaczenia_kas(pid_kasy, auto_detect,port,szybkosc,muxt,kanal,timeout,timeout_at,wybieranie,nr_tel,haslo,retransmisja,ip,typ_modem,pin_gsm)";
                    cmd += " values(" + pidKasy + ", 0, " + port + ", " + szybkosc + ", " + muxt + ", " + kanal +", " + timeout + ", " + m_timeoutAt + ", '" + wybieranie + "', '" + sqlText(m_nrTel) + "', '" + sqlText(haslo) + "', " + retransmisje + ", '" + sqlText(ip) + "', " + m_typModemu + ", " + m_pin + ")";
                }
            }
            // One of the four branches above always sets cmd, so a statement is always sent here.
            if (DB.SQLCmd(cmd)==true)
                    return true;
            return false;
        }

        /// <summary>
        /// Changes only the auto_detect flag of an existing row. When switching to auto-detect and
        /// no row exists, cmd stays empty and that empty string is what DB.SQLCmd receives. When
        /// switching to a defined connection, a missing row returns false at once.
        /// </summary>
        public bool zmianaPolaczeniaKasy(int pidKasy, bool autodetect)
        {
            //szukanie w bazie danych wartosci pid kasy o zadanym numerze

            DataTable DT = DB.GetDTFromDB("select muxt from polaczenia_kas where pid_kasy=" + pidKasy);
            bool wartoscjestbaza = false;
            if (DT != null)
            {
                if (DT.Rows.Count > 0)
                    wartoscjestbaza = true;
            }

            string cmd = "";
            if (autodetect)
            {
                if (wartoscjestbaza)
                {
                    cmd = "update polaczenia_kas set auto_detect=1 where pid_kasy =" + pidKasy;
                }
            }
            else // zmiana na zdefiniowane polaczenie
            {
                if (wartoscjestbaza)
                {
                    try
                    {
                        // muxt is read only as a check that the row holds a convertible value; if
                        // the conversion throws (for example on DBNull), false is returned and
                        // nothing is updated.
                        int muxt = Convert.ToInt32(DT.Rows[0]["muxt"]);
                        cmd = "update polaczenia_kas set auto_detect=0 where pid_kasy =" + pidKasy;
                    }
                    catch
                    {
                        return false;
                    }
                    
                }
                else //dla bezpieczenstwa wychodzimy z funkcji
                {
                    return false;
                }
            }
            if (DB.SQLCmd(cmd) == true)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true only when a row exists and its auto_detect is false. A missing row or a
        /// failed query gives false, and the cast requires the column to come back as a boolean.
        /// </summary>
        public bool zdefiniowanePolaczenie(int pidKasy)
        {
            DataTable DT = DB.GetDTFromDB("select auto_detect from polaczenia_kas where pid_kasy=" + pidKasy);
            if (DT != null)
            {
                if (DT.Rows.Count > 0)
                {
                    if ((bool)DT.Rows[0]["auto_detect"]) return false;
                    return true;
                }
                return false;
            }
            return false; ;
        }

        /// <summary>
        /// Builds konfig.txt from the saved profile. The inner join with kasy means a connection
        /// row without a matching kasy row yields no rows and false, and an auto-detected register
        /// returns false without writing anything.
        /// </summary>
        public bool makeKonfigTxt(int pidKasy) //zwraca true, jesli plik jesttworzony, w przeciwnym wypadku false
        {
            string cmd = "SELECT kasy.nr_kasy, polaczenia_kas.auto_detect, polaczenia_kas.port, polaczenia_kas.szybkosc, polaczenia_kas.muxt, polaczenia_kas.kanal, polaczenia_kas.timeout, ";
            cmd += "polaczenia_kas.timeout_at, polaczenia_kas.wybieranie, polaczenia_kas.nr_tel, polaczenia_kas.haslo, polaczenia_kas.retransmisja, polaczenia_kas.ip, ";
            cmd += "polaczenia_kas.typ_modem, polaczenia_kas.pin_gsm, kasy.model FROM polaczenia_kas INNER JOIN kasy ON polaczenia_kas.pid_kasy = kasy.pid ";
            cmd += "WHERE (polaczenia_kas.pid_kasy = " + pidKasy + ")" ;
            DataTable DT = DB.GetDTFromDB(cmd);

            //brak rekordu w bazie danyhc lub wystapenie bledu
            if (DT == null)
                return false;

            //automatycznie wykrywana kasa
            if (DT.Rows.Count == 0)//bezpieczenstwo
                return false;

            if ((bool)DT.Rows[0]["auto_detect"])
                return false;//auto detect

            // The register's nr_kasy, not its pid, becomes the first field of the line, and the
            // model from kasy steers the mux 0 and mux 5 formatting.
            if (!makeKonfigTxt(Convert.ToInt32(DT.Rows[0]["nr_kasy"]), Convert.ToInt32(DT.Rows[0]["port"]), Convert.ToInt32(DT.Rows[0]["szybkosc"]), Convert.ToInt32(DT.Rows[0]["muxt"]), Convert.ToInt32(DT.Rows[0]["kanal"]), Convert.ToInt32(DT.Rows[0]["timeout"]), Convert.ToChar(DT.Rows[0]["wybieranie"]), Convert.ToString(DT.Rows[0]["nr_tel"]), Convert.ToString(DT.Rows[0]["haslo"]), Convert.ToInt32(DT.Rows[0]["timeout_at"]), Convert.ToString(DT.Rows[0]["ip"]), Convert.ToInt32(DT.Rows[0]["retransmisja"]), Convert.ToInt32(DT.Rows[0]["typ_modem"]), Convert.ToInt32(DT.Rows[0]["pin_gsm"]), DT.Rows[0]["model"].ToString()))
            {
                return false;
            }
            
            if (System.IO.File.Exists(PathForDriver + "/konfig.txt"))
                return true;
            return false;
        }

        /// <summary>
        /// Like makeKonfigTxt(int), but the model comes from the argument through an empty
        /// placeholder column, the register number comes from the driver's files, and auto_detect
        /// is never checked, so this also works for auto-detected registers.
        /// </summary>
        public bool makeKonfigTxtSprawdzenie(int pidKasy, string driver, string model)
        {
            string cmd = "SELECT polaczenia_kas.auto_detect, polaczenia_kas.port, polaczenia_kas.szybkosc, polaczenia_kas.muxt, polaczenia_kas.kanal, polaczenia_kas.timeout, ";
            cmd += "polaczenia_kas.timeout_at, polaczenia_kas.wybieranie, polaczenia_kas.nr_tel, polaczenia_kas.haslo, polaczenia_kas.retransmisja, polaczenia_kas.ip, ";
            cmd += "polaczenia_kas.typ_modem, polaczenia_kas.pin_gsm, ''  AS model FROM polaczenia_kas ";
            cmd += "WHERE (polaczenia_kas.pid_kasy = " + pidKasy + ")";
            DataTable DT = DB.GetDTFromDB(cmd);
            try
            {
                // Writes the caller's model into the placeholder column; the empty catch swallows
                // the exception when there is no row or no table, and the checks below then return
                // false.
                DT.Rows[0]["model"] = model;
            }
            catch { }

            //brak rekordu w bazie danyhc lub wystapenie bledu
            if (DT == null)
                return false;

            //automatycznie wykrywana kasa
            if (DT.Rows.Count == 0)//bezpieczenstwo
                return false;

            // Before these three driver commands, the number is taken from the argument file
            // in.txt; for any other driver name it is taken from the result file out.txt.
            if (driver == "modstop" || driver == "modstart" || driver == "otypurz") //odczyt arg
            {
                if (File.Exists("in.txt"))
                {
                    // in.txt and out.txt are read here as code page 1250; the same code page is
                    // used for both files in this method.
                    using (StreamReader sr = new StreamReader("in.txt", Encoding.GetEncoding(1250)))
                    {
                        string nextLine = sr.ReadLine();
                        // Only the first line is read, and it must look like "#3"; removing the
                        // '#' and converting gives nrKasy = 3. A non-numeric rest leaves nrKasy
                        // unchanged.
                        if (!string.IsNullOrEmpty(nextLine) && nextLine[0] == '#') //wszystko na pierwszej lini argumenty
                        {
                            nextLine = nextLine.Remove(0, 1); //usunięcie znaku #
                            try
                            {
                                nrKasy = Convert.ToInt32(nextLine);
                            }
                            catch { }
                        }
                        sr.Close();
                    }
                }
            }
            else // odczyt wynik
            {
                if (File.Exists("out.txt"))
                {
                    using (StreamReader sr = new StreamReader("out.txt", Encoding.GetEncoding(1250)))
                    {
                        string nextLine = sr.ReadLine();
                        if (nextLine != null)
                        {
                            // The first line must contain "OTypUrz". After that, the first line
                            // starting with '$' is split on tabs and its second field is the
                            // number: "$ABC\t7\t..." gives 7.
                            if (nextLine.Contains("OTypUrz"))
                            {
                                while ((nextLine = sr.ReadLine()) != null)
                                {
                                    if (nextLine.Length == 0 || nextLine[0] != '$')
                                        continue; //nie interesuje nas dalsza czesc pliku

                                    nextLine = nextLine.Remove(0, 1); //usunięcie dolara

                                    string[] split = nextLine.Split('\t');

                                    if (split.Length > 1)
                                    {
                                        try
                                        {
                                            nrKasy = Convert.ToInt32(split[1]);
                                        }
                                        catch { }
                                    }

                                    // Reading stops at the first '$' line whether or not the
                                    // number parsed, so later '$' lines are never consulted.
                                    break;
                                }
                            }
                        }

                        sr.Close();
                    }
                }
            }


            // nrKasy, possibly left over from an earlier call, becomes the first field of the
            // konfig line instead of the kasy.nr_kasy value used by the other overload.
            if (!makeKonfigTxt(nrKasy, Convert.ToInt32(DT.Rows[0]["port"]), Convert.ToInt32(DT.Rows[0]["szybkosc"]), Convert.ToInt32(DT.Rows[0]["muxt"]), Convert.ToInt32(DT.Rows[0]["kanal"]), Convert.ToInt32(DT.Rows[0]["timeout"]), Convert.ToChar(DT.Rows[0]["wybieranie"]), Convert.ToString(DT.Rows[0]["nr_tel"]), Convert.ToString(DT.Rows[0]["haslo"]), Convert.ToInt32(DT.Rows[0]["timeout_at"]), Convert.ToString(DT.Rows[0]["ip"]), Convert.ToInt32(DT.Rows[0]["retransmisja"]), Convert.ToInt32(DT.Rows[0]["typ_modem"]), Convert.ToInt32(DT.Rows[0]["pin_gsm"]),DT.Rows[0]["model"].ToString()))
            {
                return false;
            }

            if (System.IO.File.Exists(PathForDriver + "/konfig.txt"))
                return true;
            return false;
        }

        /// <summary>
        /// Formats one '$'-prefixed, tab-separated line into konfig.txt, replacing any previous
        /// file. The layout depends on mux: 2 and 5 carry the dialing or network details, 0 is the
        /// serial form, and every other value uses a short MUX form. It returns true when
        /// konfig.txt exists afterwards.
        /// </summary>
        public bool makeKonfigTxt(int NoEcr, int NoCOM, int Boud, int mux, int kanal, int timeout, char wybieranie, string nrTel, string haslo, int timeout_at, string ip, int retransmisja, int typModem, int pin,string model)
        { 
            // Lowercased once so the model comparisons below are case-insensitive.
            model = model.ToLower();

            string cmd;
            if (mux == 2)
            {
                using (StreamWriter sw = new StreamWriter(PathForDriver + "/konfig.txt"))
                {
                    // The modem line appends the dialing character directly before the number,
                    // then password, timeout_at, timeout and retransmissions separated by colons,
                    // e.g. 'T' and "123" give "T123:...".
                    cmd = "$" + NoEcr + "\tCOM" + NoCOM + ":" + Boud + ":MUX" + mux + ":" + kanal + "\t5\tElzab\t" + wybieranie + nrTel + ":" + haslo + ":" + timeout_at + ":" + timeout + ":" + retransmisja;
                    sw.WriteLine(cmd);
                    sw.Close();
                }

                // modkonf.txt is written after konfig.txt, and its return value is ignored, so the
                // result reflects konfig.txt only.
                makeModkonf(typModem, pin);
            }
            else if (mux == 5)
            {
                using (StreamWriter sw = new StreamWriter(PathForDriver + "/konfig.txt"))
                {
                    if (!ip.Contains(':'))
                        ip += ":1001";

                    string mux_str = "MUX", mux_int = "3"; //domylsne wartsoci dla komuinikacji tcp

                    //ECREcr.exe ustawia tryb stx dla trybu mux=5, hasła odpowiadającego danemu modelowi i portu 3001, natomiast w trybie mux=6 pozwala sobie tych parametrów narzucić
                    if (haslo.Trim() == "" || model == "telnelix sigma" || model.Contains("online") || model.Contains("sklep"))
                    {
                        // A blank password or one of the listed model names switches the line to
                        // "STX6" with field "5" and replaces the password with a fixed one;
                        // otherwise the line reads "MUX5" with field "3".
                        mux_str = "STX";
                        mux_int = "5";
                        mux = 6;
                        haslo = "ELZABMUX";
                    }

                    // The network line always puts the fixed tokens AnyString:3001 before the
                    // address, followed by the password, timeout and retransmissions.
                    cmd = "$" + NoEcr + "\tCOM" + NoCOM + ":" + Boud + ":" + mux_str + mux + ":" + kanal + "\t" + mux_int + "\tElzab\tAnyString:3001:" + ip + ":" + haslo + ":" + timeout + ":" + retransmisja;
                    sw.WriteLine(cmd);
                    sw.Close();
                }
            }
            else if (mux == 0)
            {
                using (StreamWriter sw = new StreamWriter(PathForDriver + "/konfig.txt"))
                {
                    // For mux 0 the kanal, dialing and network arguments are ignored; the channel
                    // is always written as 1.
                    string mux_str = "MUX", mux_int = "3"; //domylsne wartsoci dla komuinikacji rs232

                    //ECREcr.exe ustawia tryb stx dla szybkości 115200 b/s bądź urządzeń typu telnelix sigma, dodatkowo linie rts i dtr ustawiane w stan niski natomiast w trybie mux=0 linie rst i dtr niezmienione
                    if (Boud == 115200 || model == "telnelix sigma" || model.Contains("online") || model.Contains("sklep"))
                    {
                        mux_str = "STX";
                        mux_int = "5";
                    }

                    // Example: NoEcr 4, COM 2 at 115200 gives "$4\tCOM2:115200:STX0:1\t5", while
                    // at 9600 with a model not in the list it gives "$4\tCOM2:9600:MUX0:1\t3".
                    cmd = "$" + NoEcr + "\tCOM" + NoCOM + ":" + Boud + ":" + mux_str + mux + ":1\t" + mux_int;
                    sw.WriteLine(cmd);
                    sw.Close();
                }
            }
            else
            {
                using (StreamWriter sw = new StreamWriter(PathForDriver + "/konfig.txt"))
                {
                    // Any other mux value, e.g. 1 with kanal 2 on COM3 at 9600, gives
                    // "$n\tCOM3:9600:MUX1:2\t3".
                    cmd = "$" + NoEcr + "\tCOM" + NoCOM + ":" + Boud + ":MUX" + mux + ":" + kanal + "\t3";
                    sw.WriteLine(cmd);
                    sw.Close();
                }
            }

            if (System.IO.File.Exists(PathForDriver + "/konfig.txt"))
                return true;
            return false;
        }

        /// <summary>
        /// Writes an AT command script for modem type 1 or 2. Lines starting with ';' are headers
        /// that include the current time, and lines starting with '$' are commands. Any other type
        /// writes nothing, so the result then only shows whether a modkonf.txt is already present.
        /// </summary>
        private bool makeModkonf(int typModemu, int pin)
        {
            if (typModemu == 1)
            {
                using (StreamWriter sw = new StreamWriter(PathForDriver + "/modkonf.txt"))
                {
                    // DateTime.Now.ToString() uses the current culture, so the header timestamp
                    // format follows the machine's settings.
                    string cmd = ";plik stworzony automatycznie przez program miniMAG (" + DateTime.Now.ToString() + ")";
                    sw.WriteLine(cmd);

                    cmd = ";plik konfiguracji dla modemu Prolink/ActionTec/GVC400";
                    sw.WriteLine(cmd);

                    cmd = "$AT&F0";
                    sw.WriteLine(cmd);

                    cmd = "$AT+GCI=8A";
                    sw.WriteLine(cmd);

                    cmd = "$ATS0=0";
                    sw.WriteLine(cmd);

                    cmd = "$ATS12=0";
                    sw.WriteLine(cmd);

                    cmd = "$ATL1";
                    sw.WriteLine(cmd);

                    cmd = "$ATN1";
                    sw.WriteLine(cmd);

                    cmd = "$ATM1";
                    sw.WriteLine(cmd);

                    cmd = "$ATX4";
                    sw.WriteLine(cmd);

                    cmd = "$AT&Q5";
                    sw.WriteLine(cmd);

                    cmd = "$AT&R1";
                    sw.WriteLine(cmd);

                    cmd = "$AT&S0";
                    sw.WriteLine(cmd);

                    cmd = "$ATQ0";
                    sw.WriteLine(cmd);

                    cmd = "$ATE1";
                    sw.WriteLine(cmd);

                    cmd = "$ATV1";
                    sw.WriteLine(cmd);

                    cmd = "$AT&K3";
                    sw.WriteLine(cmd);

                    cmd = "$AT&D0";
                    sw.WriteLine(cmd);

                    cmd = "$AT&C1";
                    sw.WriteLine(cmd);

                    sw.Close();
                }
            }
            else if (typModemu == 2)
            {
                using (StreamWriter sw = new StreamWriter(PathForDriver + "/modkonf.txt"))
                {
                    string cmd = ";plik stworzony automatycznie przez program miniMAG (" + DateTime.Now.ToString() + ")";
                    sw.WriteLine(cmd);

                    cmd = ";konfiguracja dla SIEMENS TC35iTerminal";
                    sw.WriteLine(cmd);

                    cmd = "$AT&F0";
                    sw.WriteLine(cmd);

                    // The PIN is written with int.ToString(), i.e. as a plain decimal number.
                    cmd = "$AT+CPIN=" + pin.ToString();
                    sw.WriteLine(cmd);

                    cmd = "$ATQ0";
                    sw.WriteLine(cmd);

                    cmd = "$ATE1";
                    sw.WriteLine(cmd);

                    // The C# escape "\\" writes a single backslash, so the file line is $AT\Q3.
                    cmd = "$AT\\Q3";
                    sw.WriteLine(cmd);

                    cmd = "$AT+CBST=0,0,1";
                    sw.WriteLine(cmd);

                    cmd = "$AT&D0";
                    sw.WriteLine(cmd);

                    cmd = "$AT&C1";
                    sw.WriteLine(cmd);


                    sw.Close();
                }
            }

            if (System.IO.File.Exists(PathForDriver + "/modkonf.txt"))
                return true;
            return false;
        }

        /// <summary>
        /// For a modem connection it runs modstart, then otypurz only when modstart returned 0; a
        /// non-zero modstart code is returned directly and DTret is left untouched. The otypurz
        /// code is returned even after a later modstop. Other connections run only otypurz, passing
        /// a model hint when sigma is true.
        /// </summary>
        public int checkActiveEcr(int pidKasy, bool polModemowe, ref DataTable DTret, bool OnlyCheck, bool sigma)
        {
            string message;
            int returnValue = 0;
            DataTable DT = null;
            // A fresh GridSuport and Ecr are created on every call; nothing is cached between
            // checks.
            GridSuport grids = new GridSuport();
            Ecr ecr = new Ecr(grids);
            if (polModemowe)
            {
                DT = ecr.RunDriver(DT, "modstart", 'O', pidKasy, out message, out returnValue, 0, 9600, 1, true);
                if (returnValue == 0)
                {
                    DTret = ecr.RunDriver(DT, "otypurz", 'O', pidKasy, out message, out returnValue, 0, 9600, 1, true);
                    int returnWart = returnValue;
                    // The line is hung up when detection failed or when only a check was asked
                    // for. Otherwise the modem stays connected for the caller, and its number is
                    // kept in parametry 'modem' until Rozłącz.
                    if (returnValue != 0 || OnlyCheck)
                    {
                        DT = ecr.RunDriver(DT, "modstop", 'O', pidKasy, out message, out returnValue, 0, 9600, 1, true);
                    }
                    else
                        wpiszNrModemuDoParametrow(pidKasy, true);
                    // The detection code is saved before modstop reuses returnValue, so the caller
                    // gets the otypurz result, not the hang-up result.
                    return returnWart;
                }
                else
                    return returnValue;
            }
            else
            {
                DTret = ecr.RunDriver(DT, "otypurz", 'O', pidKasy, out message, out returnValue, 0, 9600, 1, true, sigma ? "telnelix sigma" : "");
                return returnValue;
            }
        }

        /// <summary>
        /// Reads out.txt as code page 852 and takes the first tab field of the first '$' line, then
        /// compares it with kasy.nr_fiskalny. There is no existence check here, so a missing
        /// out.txt throws from the StreamReader constructor.
        /// </summary>
        public bool porownajNrUnikatowe(int pidKasy)
        {
            // "?" stays when no '$' line is found, and "" stays when the database read fails, so
            // either case normally compares unequal.
            string nrUnPlik = "?";
            string nrUnBaza = "";
            
            using (StreamReader sr = new StreamReader("out.txt", Encoding.GetEncoding(852)))
            {
                string nextLine;
                while ((nextLine = sr.ReadLine()) != null)
                {
                    if (nextLine.Length == 0 || nextLine[0] != '$') continue; //nie interesuje nas dalsza czesc pliku

                    nextLine = nextLine.Remove(0, 1); //usunięcie dolara

                    string[] split = nextLine.Split('\t');

                    if (split.Length > 0)
                        nrUnPlik = split[0];

                    break;
                }
                sr.Close();
            }

            try
            {
                nrUnBaza = Convert.ToString(DB.GetValueSQL("select nr_fiskalny from kasy where pid=" + pidKasy));
            }
            catch { }
            if (nrUnBaza == nrUnPlik)
                return true;
            return false;
           
        }

        /// <summary>
        /// Copies the source register's saved parameters onto the target through
        /// zapisPolaczeniaKasy, so the clash check applies. That check excludes only the target
        /// pid, so a source row with pid_kasy above 0 and auto_detect 0 is itself found as a match,
        /// and the copy is refused.
        /// </summary>
        public bool przepiszPolaczenie(int pidKasyZ, int pidKasyNa)
        {
            string cmd = "SELECT kasy.nr_kasy, polaczenia_kas.auto_detect, polaczenia_kas.port, polaczenia_kas.szybkosc, polaczenia_kas.muxt, polaczenia_kas.kanal, polaczenia_kas.timeout, ";
            cmd += "polaczenia_kas.timeout_at, polaczenia_kas.wybieranie, polaczenia_kas.nr_tel, polaczenia_kas.haslo, polaczenia_kas.retransmisja, polaczenia_kas.ip, ";
            cmd += "polaczenia_kas.typ_modem, polaczenia_kas.pin_gsm FROM polaczenia_kas LEFT JOIN kasy ON polaczenia_kas.pid_kasy = kasy.pid ";
            cmd += "WHERE (polaczenia_kas.pid_kasy = " + pidKasyZ + ")";
            DataTable DT = DB.GetDTFromDB(cmd);

            //brak rekordu w bazie danyhc lub wystapenie bledu
            if (DT == null)
                return false;

            //automatycznie wykrywana kasa
            if (DT.Rows.Count == 0)//bezpieczenstwo
                return false;

            // Arguments are passed positionally in zapisPolaczeniaKasy's order (speed before muxt,
            // port after kanal); the selected nr_kasy column is not used.
            if (zapisPolaczeniaKasy(pidKasyNa, Convert.ToBoolean(DT.Rows[0]["auto_detect"]), Convert.ToInt32(DT.Rows[0]["szybkosc"]), Convert.ToInt32(DT.Rows[0]["muxt"]), Convert.ToInt32(DT.Rows[0]["kanal"]), Convert.ToInt32(DT.Rows[0]["port"]), Convert.ToString(DT.Rows[0]["haslo"]), Convert.ToString(DT.Rows[0]["nr_tel"]), Convert.ToChar(DT.Rows[0]["wybieranie"]), Convert.ToInt32(DT.Rows[0]["timeout_at"]), Convert.ToInt32(DT.Rows[0]["typ_modem"]), Convert.ToInt32(DT.Rows[0]["pin_gsm"]), Convert.ToInt32(DT.Rows[0]["timeout"]), Convert.ToInt32(DT.Rows[0]["retransmisja"]), Convert.ToString(DT.Rows[0]["ip"])))
                return true;
            return false;

        }

        /// <summary>
        /// Keeps only characters strictly between '/' and ':', which in ASCII are exactly '0' to
        /// '9'; e.g. "+1 (555) 010-0" gives "15550100". The loop reads nrTel.Length, so a null
        /// argument throws.
        /// </summary>
        private string nrTelefonu(string nrTel)
        {
            string temp = "";
            char chartemp;
            string s = nrTel;
            for (int i = 0; i < s.Length; i++)
            {
                chartemp = s[i];
                if (chartemp > '/' && chartemp < ':')
                {
                    temp += chartemp;
                }
            }
            return temp;
        
        }

        /// <summary>
        /// Records the connected modem in parametry under 'modem'. start=true stores the register's
        /// nr_tel, and start=false stores "-1" to mean no connection. A failed lookup also leaves
        /// "-1", and the method returns whatever UpdateOrInsertParametry reports.
        /// </summary>
        public static bool wpiszNrModemuDoParametrow(int pidKas, bool start)
        {
            string nrTel = "-1";
            
            DB db = new DB();

            if (start)
            {
                try
                {
                    nrTel = Convert.ToString(db.GetValueSQL("select nr_tel from polaczenia_kas where pid_kasy =" + pidKas));
                }
                catch
                { }
            }

            if (db.UpdateOrInsertParametry("modem", nrTel))
                return true;
            return false;
        }

        /// <summary>
        /// Returns the stored 'modem' value, mapping errors and empty text to "-1";
        /// Convert.ToString of a null object gives an empty string, so a missing value also becomes
        /// "-1".
        /// </summary>
        public string nrTelParametry()
        {
            string nrTel = "-1";
            try
            {
                nrTel = Convert.ToString(DB.GetValueSQL("select wartosc from parametry where nazwa='modem'"));
            }
            catch
            {
                nrTel = "-1";
            }
            if (nrTel == String.Empty )
                nrTel = "-1";
            return nrTel;
        }

        /// <summary>
        /// Finds the defined register whose nr_tel exactly equals the stored 'modem' value, with no
        /// digits-only reduction, and runs modstop for it. A lookup failure returns false without
        /// calling the driver, and success means modstop returned 0.
        /// </summary>
        public bool rozlaczPolaczenie()
        {
            string message;
            int returnValue = 0;
            DataTable DT = null;
            GridSuport grids = new GridSuport();
            Ecr ecr = new Ecr(grids);

            int pidKasy = -1;


            try
            {
                pidKasy = Convert.ToInt32(grids.SqlDB.LinkToDB("select pid_kasy from polaczenia_kas where nr_tel='" + sqlText(nrTelParametry()) + "'  AND (auto_detect = 0)"));
            }
            catch
            {
                pidKasy = -1;
            }
            if (pidKasy == -1)
            {
                return false;
            }
            DT = ecr.RunDriver(DT, "modstop", 'O', pidKasy, out message, out returnValue, 0, 9600, 1, true);
            if (returnValue == 0)
                return true;
            return false;
        }

        //return false jesll nie mozna już definoiwac nwych kas
        //return true jesli mozna definiowac nowe kasy
        public bool CanDefNewConnEcr()
        {
            //bezlimitowa licencja
            if (MainForm.MForm.m_licencja.IlePolaczenZdef() == -1)
                return true;
            //brak licencji
            else if (MainForm.MForm.m_licencja.IlePolaczenZdef() == 0)
                return false;
            else
            {
                // A limit of -1 means unlimited and 0 means none; otherwise defined connections
                // are counted against it. For example, with a limit of 3, two rows allow another
                // and three do not. A null table is treated as no defined registers.
                DataTable DT = DB.GetDTFromDB("select pid_kasy from polaczenia_kas where auto_detect=0 and pid_kasy>0");
                if (DT == null) //brak takowych kas, mozna dodac
                    return true;
                else if (DT.Rows.Count < MainForm.MForm.m_licencja.IlePolaczenZdef())
                    return true;
                else
                    return false;
            }
        
        }

        public int IleKasZdef()
        {
            // Counts the same rows that CanDefNewConnEcr compares with the licence limit; a failed
            // query reports 0.
            DataTable DT = DB.GetDTFromDB("select pid_kasy from polaczenia_kas where auto_detect=0 and pid_kasy>0");
            if (DT == null) 
                return 0;
            else
                return DT.Rows.Count;
        }

        /// <summary>
        /// Turns an auto-detected register into a defined serial one with muxt 0, kanal 1, the
        /// given COM port and speed, and fixed defaults for the other fields. It goes through
        /// zapisPolaczeniaKasy, so it fails when another defined muxt 0 register already uses the
        /// same port and speed.
        /// </summary>
        public bool zdetekowanaNaZdefiniowana(int pidKasy, int com, int boud)
        {
            //szukanie w bazie danych wartosci pid kasy o zadanym numerze
            if (zapisPolaczeniaKasy(pidKasy, false, boud, 0, 1, com, "ELZABMOD", "", 'T', 50, 1, 4321, 10, 3,""))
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
