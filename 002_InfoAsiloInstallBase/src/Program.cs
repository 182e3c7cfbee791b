/*
 * Runs an update sequence from the command line. When the first argument is "1" it launches a
 * self-extracting package, then the database updater with two further arguments, and continues
 * only if that updater exits with zero; otherwise it waits three seconds. The remaining arguments
 * are then started one by one in the update folder, each awaited except the last. Failures go to a
 * wrap-around log file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace InfoAsilo_InstallBase
{
	class Program
	{
		private static void Main(string[] args)
		{
			if (args.Length < 2)
				return;

			// In mode "1", args 1–3 are used by the database step, so programs start at args[4];
			// otherwise they start at args[1].
			int fileIndex = 1;
			if (args[0].CompareTo("1") == 0)
			{
				fileIndex = 4;
				try
				{
					//Avvio dell'autoestraente
					ProcessStartInfo ps = new ProcessStartInfo();
					ps.FileName = args[1];
					ps.WorkingDirectory = Directory.GetCurrentDirectory() + @"\update";
					Process proc = Process.Start(ps);
					proc.WaitForInputIdle();
					proc.WaitForExit();
				}
				catch (Exception ex)
				{
					WriteLocalLog("ERRORE: Errore durante l'avvio del pacchetto autoestraente di aggiornamento del Database seguente:\r\n"+args[1]+"\r\n"+args[2]+"\r\n"+args[3]+"\r\n\r\n"+ex.Message);
					return;
				}

				try
				{
					//Avvio del programma di aggiornamento del database
					ProcessStartInfo ps = new ProcessStartInfo();
					ps.FileName = Directory.GetCurrentDirectory() + @"\update\dbInstaller.exe";
					ps.Arguments = args[2] + " " + args[3];
					ps.WorkingDirectory = Directory.GetCurrentDirectory() + @"\update";
					Process proc = Process.Start(ps);
					proc.WaitForInputIdle();
					proc.WaitForExit();
					// A nonzero exit code ends the run, so no later program is launched.
					if (proc.ExitCode != 0)
					{
						WriteLocalLog("ERRORE: Il software di aggiornamento del database ha prodotto il seguente codice di errore: "+proc.ExitCode);
						return;
					}
				}
				catch (Exception ex)
				{
					WriteLocalLog("ERRORE: Errore durante l'aggiornamento del Database seguente:\r\n" + args[1] + "\r\n" + args[2] + "\r\n" + args[3] + "\r\n\r\n" + ex.Message);
					return;
				}
			}
			else
				Thread.Sleep(3000);
			for (int i = fileIndex; i < args.Length; i++)
				try
				{
					ProcessStartInfo ps = new ProcessStartInfo();
					ps.FileName = args[i];
					ps.WorkingDirectory = Directory.GetCurrentDirectory() + @"\update";
					Process proc = Process.Start(ps);
					// The last program is started but not awaited, and this process exits
					// immediately.
					if (i != args.Length - 1)
					{
						proc.WaitForInputIdle();
						proc.WaitForExit();
					}
					else
					{
						Environment.Exit(0);
					}
				}
				catch (Exception ex)
				{
					WriteLocalLog("ERRORE: Errore durante l'aggiornamento del programma seguente: "+args[i]+"\r\nexception message: "+ex.Message);
					// One failure stops the loop, so later programs are not started.
					break;
				}
		}

		private static void WriteLocalLog(string message)
		{
			FileStream fs = null;
			try
			{
				fs = new FileStream(Assembly.GetEntryAssembly().Location + "_log.txt", FileMode.OpenOrCreate);
			}
			catch (Exception)
			{
				return;
			}

			// Reads the whole log to find the first zero byte, which marks where the previous
			// entry ended.
			byte[] data = new byte[fs.Length];
			fs.Read(data, 0, (int)fs.Length);
			int length = 0;
			for (; length < data.Length; length++)
				if (data[length] == 0)
					break;
			// With no marker, writing starts at 0; a marker at byte 320 makes the new entry
			// overwrite from byte 320.
			if (length == data.Length)
				fs.Position = 0;
			else
				fs.Position = length;


			// Past 100000 bytes, writing wraps to the start and overwrites old entries in place.
			if (fs.Position >= 100000)
				fs.Position = 0;

			try
			{
				StreamWriter log = new StreamWriter(fs);
				log.Write("****************************** " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString()+" ******************************\r\n");
				log.Write(message);
				// The trailing zero byte is the end marker that the next call searches for.
				log.Write("\r\n\r\n\r\n\0");
				log.Close();
				fs.Close();
			}
			catch (Exception)
			{
			}
		}
	}
}
