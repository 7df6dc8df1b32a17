using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace MiniMag.Tests
{
    /// <summary>
    /// Świeża baza minimag.sdf ze schematu, jak przy starcie programu, wskazana przez basePath.ini obok programu;
    /// kultura pl-PL jak u użytkowników programu. Katalog roboczy to podkatalog "praca": minimag.sdf w katalogu
    /// roboczym program przenosi do katalogu danych (MainForm.basePath), gdy tam bazy jeszcze nie ma
    /// </summary>
    public class Baza : IDisposable
    {
        public readonly string Katalog = Path.Combine(Path.GetTempPath(), "mm_" + Guid.NewGuid().ToString("N"));
        public readonly string Plik;
        readonly string ini = Path.Combine(Application.StartupPath, "basePath.ini");
        readonly CultureInfo kultura = Thread.CurrentThread.CurrentCulture;

        public Baza(params string[] dane)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            Directory.CreateDirectory(Katalog);
            Plik = Path.Combine(Katalog, "minimag.sdf");
            string schemat = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Baza).Assembly.Location), "minimag.sql"));
            Process p = Process.Start(new ProcessStartInfo("sqlite3", Plik) { RedirectStandardInput = true, UseShellExecute = false });
            byte[] sql = Encoding.UTF8.GetBytes(schemat + "\n" + string.Join(";\n", dane) + ";\n");
            p.StandardInput.BaseStream.Write(sql, 0, sql.Length);
            p.StandardInput.Close();
            p.WaitForExit();
            File.WriteAllText(ini, Plik + "\n");
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Katalog, "praca")).FullName);
            MainForm.m_basePath = Plik;
        }

        public void Dispose()
        {
            DBSQL.ConnectionToDB?.Close();
            File.Delete(ini);
            Directory.SetCurrentDirectory(Path.GetTempPath());
            Directory.Delete(Katalog, true);
            Thread.CurrentThread.CurrentCulture = kultura;
        }
    }
}
