using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MiniMag.Tests
{
    /// <summary>
    /// Zamyka okna modalne (okno licencji, komunikaty), które program otwiera w trakcie testu, i zapisuje ich tytuły
    /// </summary>
    public class Zamykacz : IDisposable
    {
        public readonly List<string> Zamkniete = new List<string>();
        readonly Timer zegar = new Timer { Interval = 200 };

        public Zamykacz(Func<Form, bool> ktore)
        {
            zegar.Tick += delegate
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                    if (ktore(f)) { Zamkniete.Add(f.Text); f.Close(); }
            };
            zegar.Start();
        }

        public void Dispose()
        {
            zegar.Dispose();
        }
    }

    static class Formy
    {
        public static IEnumerable<Form> Cast(this FormCollection formy)
        {
            foreach (Form f in formy) yield return f;
        }
    }
}
