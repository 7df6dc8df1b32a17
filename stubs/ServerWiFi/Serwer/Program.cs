// Zastępnik programu serwera terminali serverWiFi.exe (program, który obsługuje terminale WiFi; nie ma go w projekcie).
// Bez terminali: otwiera terminal_pc.sdf z katalogu z rejestru (Software\Telnelix Soft\Telnelix kolektor, wartość dir),
// co 100 ms zgłasza w znaczniku is_active, że jest aktywny, i kończy się, gdy program ustawi st_stop_serv_term
// (ServerTerm.WylaczSerwer). Uruchomiony z plikiem (serverWiFi.exe skan.txt) przyjmuje z niego to, co "zeskanowano
// na terminalu", zapisuje w terminal_pc.sdf, daje znać programowi (dok_triger, nowe_tow_triger) i kończy się.
// Plik (UTF-8), pola rozdzielone średnikami:
//   DOK;typ;nazwa;id_bazy[;nip kontrahenta]  nowy dokument (typ: PZ, ZZ, BO, MM, FV, INW, KODY; id_bazy: id magazynu)
//   ean;ilosc[;cena[;nazwa]]                 pozycja ostatniego dokumentu
//   NOWY;id_bazy;ean;nazwa;cena              towar, którego terminal nie znalazł w bazie
using System;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Threading;
using API_Private;
using API_ServerTerm;

namespace ServerWiFi
{
    static class Program
    {
        static readonly ApiOnlySTNotApi X = new ApiOnlySTNotApi { OnlySTKnowIt = 564523 };

        static int Main(string[] args)
        {
            ServerTerm st = new ServerTerm(X);
            if (!st.Otworz(null))
            {
                Console.WriteLine("Nie można otworzyć bazy terminal_pc.sdf");
                return 1;
            }
            if (args.Length > 0)
            {
                Przyjmij(args[0]);
                st.Zamknij();
                return 0;
            }
            Int32Shared stop = new Int32Shared("st_stop_serv_term");
            stop.WriteVar(0);
            Console.WriteLine("Serwer terminali aktywny, baza: " + DB.sciezka);
            while (stop.ReadVar() == 0)
            {
                // program czyta stan i zeruje go (AktywnyServer), więc serwer zgłasza go stale
                st.SetActiveFlag(StatusSerwera.Aktywny, X);
                Thread.Sleep(100);
            }
            stop.WriteVar(0);
            st.CloseServer(X);
            Console.WriteLine("Serwer terminali zatrzymany");
            return 0;
        }

        static void Przyjmij(string plik)
        {
            int dok = 0, nowe = 0, pid = 0;
            using (SqlCeConnection conn = new SqlCeConnection("Data Source=" + DB.sciezka))
            {
                conn.Open();
                foreach (string linia in File.ReadAllLines(plik))
                {
                    string[] p = linia.Split(';');
                    if (p[0] == "DOK" && p.Length >= 4)
                    {
                        object kontrah = p.Length > 4 ? Sql(conn, "select pid from kontrahenci where nip = @p0", p[4]) : null;
                        Sql(conn, "insert into dokumenty (nazwa, nr_paczki, data, nazwa_terminal, typ, kompletacja, id_kontrah, id_bazy, id_bazy_api) values(@p0, 1, @p1, 'T1', @p2, 0, @p3, 0, @p4)",
                            p[2], DateTime.Now, p[1], kontrah ?? 0, int.Parse(p[3]));
                        pid = Convert.ToInt32(Sql(conn, "select max(pid) from dokumenty"));
                        dok++;
                    }
                    else if (p[0] == "NOWY" && p.Length >= 5)
                    {
                        // nowy towar: id = -id bazy, do której ma trafić (API_ServerTerm.NoweTowary)
                        Sql(conn, "insert into produkty (id, ean, nazwa, ilosc, cena) values(@p0, @p1, @p2, 0, @p3)",
                            -int.Parse(p[1]), p[2], p[3], Liczba(p[4]));
                        nowe++;
                    }
                    else if (p.Length >= 2 && pid > 0)
                        Sql(conn, "insert into poz_dok (id, ean, ilosc, ilosc_gm, cena, nazwa) values(@p0, @p1, @p2, 0, @p3, @p4)",
                            pid, p[0], Liczba(p[1]), p.Length > 2 ? Liczba(p[2]) : 0, p.Length > 3 ? p[3] : "");
                }
            }
            if (dok > 0) new Trigers("dok_triger").NewObject(X);
            if (nowe > 0) new Trigers("nowe_tow_triger").NewObject(X);
            Console.WriteLine("Przyjęto dokumentów: " + dok + ", nowych towarów: " + nowe);
        }

        static double Liczba(string s)
        {
            return double.Parse(s.Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        static object Sql(SqlCeConnection conn, string sql, params object[] wartosci)
        {
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            for (int i = 0; i < wartosci.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, wartosci[i]);
            return cmd.ExecuteScalar();
        }
    }
}
