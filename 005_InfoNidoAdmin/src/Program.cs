/*
 * Starts the admin program once per name and version: a named mutex is claimed first, and a second
 * launch shows a message and returns. Main then sends unhandled exceptions from the UI thread and
 * from other threads to one handler, runs MainForm until it closes, and detaches both handlers.
 * The handler logs the exception locally, mails it, tells the user, then sets exitRun and exits
 * the application.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using InfoNido;

namespace InfoNido_Admin
{
    static class Program
    {
        /// <summary>
        /// Impostato dalle finestre quando il programma deve terminare.
        /// </summary>
        public static bool exitRun = false;

        /// <summary>
        /// Held in a static field so the owned mutex stays reachable for as long as the program
        /// runs.
        /// </summary>
        private static Mutex appMutex = null;
        private static bool SingleIstance
        {
            get
            {
                // wasCreated is true only if no mutex with this name already existed. Every read
                // of the property creates a new Mutex and overwrites appMutex, so Main reads it
                // only once.
                bool wasCreated;
                appMutex = new Mutex(true, SoftwareUtils.getNameVersion() + " 0909198513041985", out wasCreated);
                return wasCreated;
            }
        }

        /// <summary>
        /// Il punto di ingresso principale dell'applicazione.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (!SingleIstance)
            {
                MessageBox.Show(Properties.Resources.singleIstanceError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            // CatchException sends UI-thread exceptions to ThreadException instead of the default
            // dialog. It must be set before any form is created, which is why it comes before
            // Application.Run.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new MainForm());

            // The new delegates equal the ones added earlier, because they have the same static
            // method, so the removal works.
            Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleException((Exception)e.ExceptionObject);
        }

        /// <summary>
        /// Salva l'errore in locale, lo invia per mail e avvisa l'utente prima di chiudere.
        /// </summary>
        private static void HandleException(Exception ex)
        {
            // A failure while logging, mailing or showing the message is swallowed, so the exit
            // below still runs.
            try
            {
                LogUtils.WriteExceptionLocal(ex);
                LogUtils.SendExceptionMail(ex);
                MessageBox.Show(Properties.Resources.logMailSend, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception)
            {
            }

            exitRun = true;
            Application.Exit();
        }
    }
}
