using System;
using System.IO;
using System.Windows.Forms;

namespace InfoNido
{
    public static class TempFilesUtils
    {
        private static string tempDir = "InfoNido";

        /// <summary>
        /// Files that cannot be deleted, for instance still open, are skipped silently; the folder
        /// is kept.
        /// </summary>
        public static void deleteTempFiles()
        {
            if (Directory.Exists(Path.GetTempPath() + tempDir))
            {
                String[] files = Directory.GetFiles(Path.GetTempPath() + tempDir);

                foreach (String file in files)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception exc)
                    {

                    }
                }
            }
        }

        public static String getTempFile(String seed, String extension)
        {
            if (!Directory.Exists(Path.GetTempPath() + tempDir))
            {
                Directory.CreateDirectory(Path.GetTempPath() + tempDir);
            }

            String path = "";
            // Ticks plus a counter make the name; the loop only moves on when the file already
            // exists, and never ends otherwise.
            for (int i = 0; ; i++)
            {
                //Nome del file particolarmente univoco (di 0-15 file contemporaneamente, è più che sufficente)
                path = Path.Combine(Path.GetTempPath(), tempDir, seed + DateTime.UtcNow.Ticks + i + "." + extension);

                //Nel caso il file esiste già cambiare nome
                if (!File.Exists(path))
                {
                    //Creato il file vuoto (attenzione a non passare FileMode.Truncate
                    //a un costruttore di SharePrintDocument!!
                    FileStream fileStream = File.Create(path);
                    // The empty file is created now so the name is reserved before returning it.
                    fileStream.Close();
                    return path;
                }
            }
        }
    }
}
