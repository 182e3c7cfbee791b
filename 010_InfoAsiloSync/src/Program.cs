using System;
using System.Windows.Forms;
using InfoNido;
using System.Threading;

namespace InfoAsilo_Sync
{
	static class Program
	{
		/// <summary>
		/// Shared count of exceptions that the Start methods will still log and mail. Each failure
		/// decrements it.
		/// </summary>
		public static int countException = 5;
		private static Mutex appMutex = null;
		private static bool SingleIstance
		{
			get
			{
				bool wasCreated;
				// Named mutex held for the process lifetime. When wasCreated is false, another
				// instance with the same name and version already owns it, and Main returns
				// without doing anything. The static field keeps the mutex referenced.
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
			if (SingleIstance)
			{
				// Add the event handler for handling UI thread exceptions to the event.
				Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

				// Add the event handler for handling non-UI thread exceptions to the event. 
				AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

				// Set the unhandled exception mode to force all Windows Forms errors to go through
				// our handler.
				Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				MainForm _main = new MainForm();
				_main.programInit();

				// Blocks until the main form closes; the handlers are removed afterwards.
				Application.Run(_main);

				// Remove the event handler for handling UI thread exceptions to the event.
				Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);

				// Remove the event handler for handling non-UI thread exceptions to the event. 
				AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			}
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
		/// Last-chance handler: logs the error, mails it, then exits the application so no error
		/// dialog blocks the program.
		/// </summary>
		private static void HandleException(Exception ex)
		{
			try
			{
				// SALVIAMO IN DB LOCALE L'ERRORE
				LogUtils.WriteExceptionLocal(ex);

				// INVIA UNA MAIL ALL'AMMINISTRATORE DI SISTEMA CON IL BUG SEGNALATO
				LogUtils.SendExceptionMail(ex);
			}
			catch (Exception)
			{
				// TUTTI GLI ERRORI VENGONO IGNORATI, IN MODO TALE DA IMPEDIRE 
				// CHE VENGANO VISUALIZZATE FINESTRE ALL'UTENTE, CHE SONO
				// BLOCCANTI ALL'ESECUZIONE DEL PROGRAMMA SENZA OFFRIRE NESSUNA INFORMAZIONE
			}

			// Exits even when logging or mailing threw.
			Application.Exit();
		}
	}
}
