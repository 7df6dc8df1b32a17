using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MiniMag.Tests
{
    /// <summary>
    /// Odpowiada po kolei na okna modalne wątku testu otwarte po jego utworzeniu (komunikaty, okna plików, formularze
    /// programu): każde nowe okno dostaje następną odpowiedź z kolejki, po jej wyczerpaniu jest zamykane; zapisuje tytuły
    /// okien. Odpowiedź biegnie poza taktem zegara (BeginInvoke), więc okna, które otwiera, też dostają odpowiedzi.
    /// </summary>
    public class Odpowiedzi : IDisposable
    {
        public readonly List<string> Okna = new List<string>();
        readonly Queue<Action<Form>> kolejka;
        readonly HashSet<Form> widziane = new HashSet<Form>(Application.OpenForms.Cast());
        readonly List<Form> odpowiedziane = new List<Form>();
        readonly Timer zegar = new Timer { Interval = 100 };
        int bezczynnie;

        public Odpowiedzi(params Action<Form>[] odpowiedzi)
        {
            kolejka = new Queue<Action<Form>>(odpowiedzi);
            zegar.Tick += delegate
            {
                // najpierw okno otwarte najpóźniej (komunikat z Load formularza pokazuje się razem z nim)
                Form f = Application.OpenForms.Cast().LastOrDefault(o => !o.InvokeRequired && o.Visible && !widziane.Contains(o));
                if (f == null)
                {
                    // okno, na które odpowiedź nie zadziałała, kończy się po 10 s zamiast wstrzymać test
                    Form stare = Application.OpenForms.Cast().LastOrDefault(o => !o.InvokeRequired && o.Visible && o.Modal);
                    if (stare != null && ++bezczynnie > 100) { Okna.Add("bez odpowiedzi: " + stare.Text); stare.DialogResult = DialogResult.Cancel; bezczynnie = 0; }
                    return;
                }
                bezczynnie = 0;
                widziane.Add(f);
                odpowiedziane.Add(f);
                Okna.Add(f.Text);
                Action<Form> odp = kolejka.Count > 0 ? kolejka.Dequeue() : Zamknij;
                f.BeginInvoke((Action)delegate
                {
                    try { odp(f); }
                    catch (Exception e) { Okna.Add("błąd: " + e.Message); f.Close(); }
                });
            };
            zegar.Start();
        }

        public static void Zamknij(Form f) { f.Close(); }

        public static void Tak(Form f) { f.DialogResult = DialogResult.Yes; }

        /// <summary>
        /// Okno wyboru pliku (Mono): nazwa pliku i przycisk Otwórz/Zapisz. Okno zaczyna w katalogu ostatniego wyboru
        /// (po poprzednim teście już usuniętym), wtedy w Pulpicie, którego świeży katalog domowy nie ma
        /// </summary>
        public static Action<Form> Plik(string sciezka)
        {
            return f =>
            {
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                f.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = sciezka;
                KatalogWczytany(f);
                ((Button)f.AcceptButton).PerformClick();
            };
        }

        /// <summary>
        /// Czeka, aż okno pliku Mono wczyta katalog: jego wątek kończy się wywołaniem okna (BeginInvoke), więc okno
        /// zamknięte wcześniej przerywa proces testów wyjątkiem
        /// </summary>
        public static void KatalogWczytany(Form f)
        {
            const BindingFlags pole = BindingFlags.NonPublic | BindingFlags.Instance;
            object vfs = typeof(FileDialog).GetField("vfs", pole).GetValue(f.GetType().GetField("owner", pole).GetValue(f));
            System.Threading.Thread watek = (System.Threading.Thread)vfs.GetType().GetField("worker", pole).GetValue(vfs);
            if (watek != null) watek.Join(60000);
        }

        public static Control Pole(Form f, string nazwa) { return f.Controls.Find(nazwa, true)[0]; }

        public static void Klik(Form f, string przycisk) { ((Button)Pole(f, przycisk)).PerformClick(); }

        /// <summary>MainForm na bazie testu, okno licencji zamknięte (początek każdego testu)</summary>
        public static MainForm Start()
        {
            using (new Zamykacz(f => f is Licencja))
                return new MainForm();
        }

        public static void Menu(MainForm mf, string pozycja)
        {
            StartTests.Pozycja(mf.MainMenuStrip.Items, pozycja).PerformClick();
        }

        /// <summary>
        /// Okna zwalniane na wątku testu, od ostatniego: zwalniane przez finalizator (okno komunikatu z właścicielem,
        /// który ma DateTimePicker) przerywają proces wyjątkiem GDI+
        /// </summary>
        public void Dispose()
        {
            zegar.Dispose();
            for (int i = odpowiedziane.Count - 1; i >= 0; i--)
                odpowiedziane[i].Dispose();
        }
    }
}
