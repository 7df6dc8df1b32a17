using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MiniMag.Tests
{
    /// <summary>
    /// Zamyka okna modalne (okno licencji, komunikaty), które program otwiera w trakcie testu, i zapisuje ich tytuły;
    /// każde okno raz, tylko okna wątku testu otwarte po utworzeniu zamykacza
    /// </summary>
    public class Zamykacz : IDisposable
    {
        public readonly List<string> Zamkniete = new List<string>();
        readonly HashSet<Form> obce = new HashSet<Form>();
        readonly HashSet<Form> widziane = new HashSet<Form>();
        readonly Timer zegar = new Timer { Interval = 100 };

        public Zamykacz(Func<Form, bool> ktore)
        {
            obce.UnionWith(Application.OpenForms.Cast());
            zegar.Tick += delegate
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                    if (!f.InvokeRequired && f.Visible && !obce.Contains(f) && ktore(f))
                    {
                        if (widziane.Add(f)) Zamkniete.Add(f.Text);
                        f.Close();
                    }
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
