using System;
using System.Runtime.InteropServices;
using System.Timers;
using ServerWiFi;

namespace API_Private
{
    /// <summary>
    /// Zdarzenia sygnalizowane przez serwer terminali w pamięci współdzielonej
    /// </summary>
    public class Trigers
    {
        protected DelNewObject D;
        protected IntPtr P;

        private System.Timers.Timer Timer;
        private Int32Shared N32;

        /// <summary>
        /// Delegat zdarzenia
        /// </summary>
        public delegate void DelNewObject();

        /// <summary>
        /// Konstruktor obiektu
        /// </summary>
        /// <param name="TrigerName">Nazwa zmiennej zdarzenia lub null</param>
        public Trigers(string TrigerName)
        {
            // With a null name N32 stays null and no shared variable is opened.
            if (TrigerName == null) return;
            N32 = new Int32Shared(TrigerName);
        }

        /// <summary>
        /// Ustawia delegata wywoływanego przy zdarzeniu
        /// </summary>
        public void NewObject(DelNewObject D)
        {
            this.D = D;
            CreateTimer();
        }

        /// <summary>
        /// Ustawia wskaźnik funkcji wywoływanej przy zdarzeniu
        /// </summary>
        public void NewObject(IntPtr P)
        {
            this.P = P;
            CreateTimer();
        }

        /// <summary>
        /// Sygnalizuje zdarzenie. Tylko dla API SERWERA TERMINALI!!!
        /// </summary>
        public void NewObject(ApiOnlySTNotApi X)
        {
            if (X == null || X.OnlySTKnowIt != 564523)
            {
                throw new Exception("tylko serwer terminali moze uzyc tej metody!");
            }
            // Writing 1 is the signal the poller consumes and resets to 0.
            N32.WriteVar(1);
        }

        private void NewObject(object sender, ElapsedEventArgs e)
        {
            // Disabled while handling, so a slow handler does not see overlapping ticks.
            Timer.Enabled = false;
            if (P != IntPtr.Zero || D != null)
            {
                // Reading and then resetting to 0 makes each signal fire once. Several signals
                // between polls fire a single call.
                int stan = N32.ReadVar();
                N32.WriteVar(0);
                if (stan == 0)
                {
                    Timer.Enabled = true;
                    return;
                }
                if (D != null)
                {
                    D();
                }
                else
                {
                    // The pointer must be a parameterless void function.
                    DelNewObject F = (DelNewObject)Marshal.GetDelegateForFunctionPointer(P, typeof(DelNewObject));
                    F();
                }
            }
            Timer.Enabled = true;
        }

        /// <summary>
        /// Zwalnia zmienną zdarzenia
        /// </summary>
        protected void DisposeTriger()
        {
            N32.DisposeVar();
        }

        private void CreateTimer()
        {
            if (Timer == null)
            {
                // Created once and shared by both registrations; polls every 100 ms.
                Timer = new System.Timers.Timer(100);
                Timer.Elapsed += new ElapsedEventHandler(NewObject);
                Timer.Enabled = true;
            }
        }
    }
}
