// Zastępnik programów kolektora Argox PA-20 (dlookup.exe i 232_read.exe producenta, łączność z urządzeniem przez port
// szeregowy), bez urządzenia. Pamięć kolektora to katalog "kolektor" obok podanego pliku.
//   dlookup.exe <katalog>\produkty.txt,0,1   wysyła plik towarów do kolektora (kopia do pamięci kolektora)
//   232_read.exe <katalog>\kody.txt           odbiera zeskanowane kody: kody.txt z pamięci kolektora (wiersze "ean,ilosc")
//                                             trafia do podanego pliku i znika z kolektora
using System;
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length == 0) return 1;
        string plik = args[0].Split(',')[0];
        if (Path.DirectorySeparatorChar == '/') plik = plik.Replace('\\', '/');
        string kolektor = Path.Combine(Path.GetDirectoryName(plik), "kolektor");
        Directory.CreateDirectory(kolektor);
        string wKolektorze = Path.Combine(kolektor, Path.GetFileName(plik));
        if (args[0].Contains(","))
            File.Copy(plik, wKolektorze, true);
        else if (File.Exists(wKolektorze))
        {
            File.Copy(wKolektorze, plik, true);
            File.Delete(wKolektorze);
        }
        return 0;
    }
}
