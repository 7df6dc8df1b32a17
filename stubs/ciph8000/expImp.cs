// Zastępnik biblioteki producenta kolektora danych Zebex Z-9000 (ciph8000), bez urządzenia.
// Pamięć kolektora to folder: zmienna środowiskowa CIPH8000_KOLEKTOR, a bez niej
// currDir\kolektor (lub %TEMP%\kolektor, gdy currDir nie ustawiono). Port COM i prędkość
// z argumentów są pomijane.
// Export kopiuje pliki podanego folderu (produkty.txt) do pamięci kolektora.
// Dokumenty zeskanowane na kolektorze to pliki <nazwa>.txt w podfolderze "dokumenty" pamięci
// kolektora, wiersz "ean<TAB>ilosc" (lub "ean,ilosc" jak kody.txt); Import przenosi je do
// folder\dokumenty i wczytuje do tabel dokumenty (nazwa) i pozycje (nazwa, ean, ilosc).
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ciph8000
{
    public class expImp
    {
        public static string currDir;

        public DataTable dokumenty;
        public DataTable pozycje;

        // folder, z którego wczytano dokumenty (ostatni Import lub RefreshDocs)
        private string folderDok;

        static readonly Encoding kodowanie = Encoding.GetEncoding("Windows-1250");

        public expImp()
        {
            dokumenty = new DataTable("dokumenty");
            dokumenty.Columns.Add("nazwa", typeof(string));

            pozycje = new DataTable("pozycje");
            pozycje.Columns.Add("nazwa", typeof(string));
            pozycje.Columns.Add("ean", typeof(string));
            pozycje.Columns.Add("ilosc", typeof(decimal));
        }

        private static string FolderKolektora()
        {
            string f = Environment.GetEnvironmentVariable("CIPH8000_KOLEKTOR");
            if (string.IsNullOrEmpty(f))
                f = Path.Combine(string.IsNullOrEmpty(currDir) ? Path.GetTempPath() : currDir, "kolektor");
            return f;
        }

        // argumenty: "/e" lub "/i", "/<COM>", "/<prędkość>", folder
        private static string Folder(string[] args)
        {
            if (args != null && args.Length > 3 && !string.IsNullOrEmpty(args[3]))
                return args[3];
            return currDir;
        }

        private static string FolderDokumentow(string folder)
        {
            return Path.Combine(folder, "dokumenty");
        }

        /// <summary>
        /// Wysłanie plików z folderu (produkty.txt) do kolektora.
        /// </summary>
        public bool Export(string[] args)
        {
            try
            {
                string folder = Folder(args);
                string kolektor = FolderKolektora();
                Directory.CreateDirectory(kolektor);
                foreach (string plik in Directory.GetFiles(folder))
                    File.Copy(plik, Path.Combine(kolektor, Path.GetFileName(plik)), true);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Błąd wysyłania na kolektor: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Pobranie dokumentów z kolektora do folder\dokumenty i odświeżenie tabel.
        /// </summary>
        public bool Import(string[] args)
        {
            try
            {
                string folder = Folder(args);
                string zrodlo = FolderDokumentow(FolderKolektora());
                string cel = FolderDokumentow(folder);
                Directory.CreateDirectory(cel);
                if (Directory.Exists(zrodlo))
                {
                    foreach (string plik in Directory.GetFiles(zrodlo, "*.txt"))
                    {
                        string docel = Path.Combine(cel, Path.GetFileName(plik));
                        File.Copy(plik, docel, true);
                        File.Delete(plik);
                    }
                }
                Wczytaj(folder);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Błąd pobierania z kolektora: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Wczytanie pobranych dokumentów z currDir\dokumenty do tabel dokumenty i pozycje.
        /// </summary>
        public void RefreshDocs()
        {
            Wczytaj(currDir);
        }

        private void Wczytaj(string folder)
        {
            folderDok = folder;
            dokumenty.Clear();
            pozycje.Clear();
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(FolderDokumentow(folder)))
                return;

            string[] pliki = Directory.GetFiles(FolderDokumentow(folder), "*.txt");
            Array.Sort(pliki, StringComparer.OrdinalIgnoreCase);
            foreach (string plik in pliki)
            {
                string nazwa = Path.GetFileNameWithoutExtension(plik);
                dokumenty.Rows.Add(nazwa);
                foreach (string linia in File.ReadAllLines(plik, kodowanie))
                {
                    string[] pola = linia.Split(linia.IndexOf('\t') >= 0 ? '\t' : ',');
                    decimal ilosc;
                    if (pola.Length < 2 || pola[0].Trim() == "" ||
                        !decimal.TryParse(pola[1].Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out ilosc))
                        continue;
                    pozycje.Rows.Add(nazwa, pola[0].Trim(), ilosc);
                }
            }
        }

        /// <summary>
        /// Usunięcie pobranego dokumentu (pliku i jego pozycji). Wiersz tabeli dokumenty usuwa
        /// wywołujący razem z wierszem siatki, która jest do niej podpięta.
        /// </summary>
        public void DeleteDoc(string nazwa)
        {
            if (!string.IsNullOrEmpty(folderDok))
            {
                string plik = Path.Combine(FolderDokumentow(folderDok), nazwa + ".txt");
                if (File.Exists(plik))
                    File.Delete(plik);
            }
            foreach (DataRow dr in pozycje.Select("nazwa = '" + nazwa.Replace("'", "''") + "'"))
                pozycje.Rows.Remove(dr);
        }
    }
}
