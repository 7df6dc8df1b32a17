/*
 * Works out where the SQL Server Compact database file lives and opens connections to it with a
 * 1024 MB size cap. basePath tries its sources in a fixed order. A per-user registry value can
 * force the bare relative file name. Otherwise a registry setting picks a machine-wide or per-user
 * data folder, and a database found in the working directory is moved there once. Finally, a
 * basePath.ini beside the executable overrides everything with its first line.
 */
using System;
using System.Linq;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace metki
{
    public class DB
    {
        public static SqlCeConnection GetConnection()
        {
            string path = basePath();
            // basePath runs on every call, so each new connection repeats the registry reads and
            // the possible file move.
            return new SqlCeConnection("Data Source = " + basePath()+ ";Max Database Size=1024");
        }

        private static string basePath()
        {
            string filename = "minimag.sdf";
            try
            {
                // CreateSubKey creates the key if it is missing. Any exception here is swallowed
                // and resolution carries on below.
                RegistryKey regM = Registry.CurrentUser.CreateSubKey("Environment\\mg248h");
                string reg = (string)regM.GetValue("mg248h");
                if (reg != null && reg.ToLower().Contains("Jan Przykladowy".ToLower()))
                {
                    return filename;
                }
            }
            catch { }
            
            string sqcePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Telnelix_Soft", "MiniMAG");

            RegistryKey regKey = Registry.LocalMachine.OpenSubKey("Software\\Telnelix Soft\\MiniMAG\\Settings", false);
            string reg2 = regKey == null ? null : (string)regKey.GetValue("Baza");

            
            // Only the exact value "0" switches to the per-user application data folder. Any other
            // value, or none, keeps the common folder.
            if (reg2 == "0")
                sqcePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Telnelix_Soft", "MiniMAG");

            string sqcePath2 = Path.Combine(sqcePath, filename);
            // The relative name resolves against the current working directory. The source is
            // deleted only after the copy is seen to exist, and an existing target is never
            // overwritten.
            if (File.Exists(filename))
            {
                if (!Directory.Exists(sqcePath)) { Directory.CreateDirectory(sqcePath); }
                if (!File.Exists(sqcePath2))
                {
                    File.Copy(filename, sqcePath2);
                    if (File.Exists(sqcePath2)) { 
                        File.Delete(filename);

                        if (reg2 == null && regKey != null) { regKey.SetValue("Baza", "1"); }
                    }
                }
            }
            
            // If no file exists at the target, filename stays the bare relative name.
            if (File.Exists(sqcePath2))
            {
                filename = sqcePath2;
            }
            string appPath = Path.Combine(Application.StartupPath, "basePath.ini");
            if (File.Exists(appPath))
            {
                StreamReader sr = new StreamReader(appPath);
                // An empty ini file makes ReadLine return null, and that null is returned.
                filename = sr.ReadLine();
                sr.Close();
            }

            return filename;
        }
    }
}
