using System;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using Miritix.Backup.Core;
using NorreLix;
using GalraVex;

namespace Miritix.Backup.App
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            //-------------------------------------------------------
            //Check to make sure that multiple instances of this application are not started
            //Use named Mutex to as guard to determine the number of instances of the application
            //-------------------------------------------------------
            Mutex applicationMutex;
            bool createdNew = false;
            // The mutex name is shared by every process in the session. Only the process that
            // creates the mutex owns it; any later start finds it already held.
            applicationMutex = new Mutex(true, "Miritix Backup Mutex", out createdNew);
            // Returns before the try block, so a second instance never releases a mutex it does
            // not own.
            if (!createdNew)
            {
                string alert = "Another instance of Miritix Backup is still running.";
                MessageBox.Show(alert, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                //-------------------------------------------------------
                //Application settings (DO NOT REMOVE)
                //-------------------------------------------------------
                Application.EnableVisualStyles();
                // Must be called before any window is created, which is why it comes before
                // MainForm is constructed.
                Application.SetCompatibleTextRenderingDefault(false);

                //-------------------------------------------------------
                //MainForm Window
                //-------------------------------------------------------
                MainForm mainForm = new MainForm();

                //-------------------------------------------------------
                //Show Splash Screen
                //-------------------------------------------------------
                SplashForm.Start(new SplashFormHandler(mainForm.DoInitialProc), false);

                //-------------------------------------------------------
                //Run Application
                //-------------------------------------------------------
                try
                {
                    Application.Run(mainForm);
                }
                catch (Exception e)
                {
                    Log.Debug(e);
                    // Logs the exception and rethrows it, so the finally block still releases the
                    // mutex.
                    throw(e);
                }
            }
            finally
            {
                //-------------------------------------------------------
                //Release Mutex
                //-------------------------------------------------------
                applicationMutex.ReleaseMutex();
                // ReleaseMutex must run on the thread that owns it, which is this STA main thread.
                applicationMutex.Close();
            }
        }
    }
}
