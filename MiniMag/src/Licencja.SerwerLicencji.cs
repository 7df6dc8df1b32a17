using System.IO;
using System.Windows.Forms;

namespace MiniMag
{
    public partial class Licencja
    {
        /// <summary>
        /// Adres serwera licencji: pierwszy wiersz pliku serwerLicencji.ini obok programu,
        /// bez pliku http://127.0.0.1:10012 (ten komputer).
        /// </summary>
        public static string AdresSerweraLicencji()
        {
            string adres = "http://127.0.0.1:10012";
            string ini = Path.Combine(Application.StartupPath, "serwerLicencji.ini");
            if (File.Exists(ini))
            {
                using (StreamReader sr = new StreamReader(ini))
                {
                    string s = sr.ReadLine();
                    if (!string.IsNullOrEmpty(s) && s.Trim() != "") adres = s.Trim().TrimEnd('/');
                }
            }
            return adres;
        }
    }
}
