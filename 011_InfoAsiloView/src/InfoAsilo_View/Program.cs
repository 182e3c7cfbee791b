// Le finestre di licenza condivise con InfoNido Admin stanno nel namespace InfoNido_Admin, quelle
// condivise con InfoMaterna Edu nel namespace InfoMaterna_Edu: usano Program di questo programma.
global using InfoAsilo_View;
global using InfoMaterna_Edu;
global using InfoNido_Admin;
using System;
using System.Threading;
using System.Windows.Forms;
using InfoNido;

namespace InfoAsilo_View
{
	static class Program
	{
		/// <summary>
		/// Impostato dalle finestre quando il programma deve terminare.
		/// </summary>
		public static bool exitRun = false;
		private static Mutex appMutex = null;
		private static MainForm mainForm = null;
		private static bool SingleIstance
		{
			get
			{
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
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			Application.Run(mainForm = new MainForm());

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
		/// Salva l'errore in locale e mostra la finestra Eccezione, da cui si può inviare la notifica;
		/// chiudendola il programma termina.
		/// </summary>
		private static void HandleException(Exception ex)
		{
			try
			{
				LogUtils.WriteExceptionLocal(ex);
				Eccezione hEccezione = new Eccezione();
				hEccezione.setException(ex);
				hEccezione.ShowDialog();
			}
			catch (Exception)
			{
			}

			exitRun = true;
			esci();
		}

		/// <summary>
		/// Application.Exit, or, while the main form is open, its esci (under Mono it raises the main form's FormClosing directly).
		/// </summary>
		internal static void esci()
		{
			if (mainForm != null && mainForm.IsHandleCreated) mainForm.esci();
			else Application.Exit();
		}
	}
}
