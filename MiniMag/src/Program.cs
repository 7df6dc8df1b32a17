using System;
using System.Windows.Forms;
using System.Threading;
using System.Security.Permissions;
using MiniMag.Properties;

namespace MiniMag
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Named mutex that allows a single running copy. The initial ownership is requested,
            // so WaitOne in the first instance succeeds at once. A second instance waits 1 s and
            // then reports the program is already running.
            Mutex mutex = new Mutex(true, "MiniMag_telnelix_Soft");

            if (!mutex.WaitOne(1000))
            {
                MessageBox.Show("miniMAG jest już uruchomiony", Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                MainForm mf = new MainForm();
                if (DBSQL.ConnectionToDB != null && !mf.MakeExit) //sprawdzam czy połaczenie z BD nie jest równe null oraz czy !MakeExit 
                    Application.Run(mf);
                // Keeps the mutex reachable until the form closes. If it were collected earlier,
                // another copy could start.
                GC.KeepAlive(mutex);
            }
        }
    }
}
