// STAND-IN: replaces the Adobe Reader ActiveX control AxAcroPDFLib.AxAcroPDF (Windows-only COM
// interop), which cannot run here. It holds only the members 004 Stampe calls. LoadFile shows
// the file name in the tab and hands the PDF to the system's viewer (xdg-open, or the file
// association on Windows); Print hands it to the system's print command (lp).
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace AxAcroPDFLib
{
    public class AxAcroPDF : Control, ISupportInitialize
    {
        private string fileName;
        private Label fileLabel = new Label();
        private Button apriButton = new Button();

        public AxAcroPDF()
        {
            fileLabel.Dock = DockStyle.Top;
            fileLabel.Height = 40;
            fileLabel.TextAlign = ContentAlignment.MiddleLeft;
            apriButton.Text = "Apri con il visualizzatore PDF";
            apriButton.AutoSize = true;
            apriButton.Location = new Point(8, 48);
            apriButton.Click += delegate { avvia(IsUnix ? "xdg-open" : null, fileName); };
            Controls.Add(apriButton);
            Controls.Add(fileLabel);
        }

        /// <summary>Saved ActiveX state of the designer: kept, nothing to apply.</summary>
        public AxHost.State OcxState { get; set; }

        /// <summary>The file shown by the control.</summary>
        public string FileName
        {
            get { return fileName; }
        }

        public void BeginInit() { }

        public void EndInit() { }

        public bool LoadFile(string file)
        {
            fileName = file;
            fileLabel.Text = "Documento: " + file;
            return avvia(IsUnix ? "xdg-open" : null, file);
        }

        public void Print()
        {
            if (fileName != null)
                avvia(IsUnix ? "lp" : null, fileName);
        }

        private static bool IsUnix
        {
            get { return Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX; }
        }

        /// <summary>Starts the command on the file (or the file itself); false if it cannot start.</summary>
        private static bool avvia(string comando, string file)
        {
            if (file == null)
                return false;
            try
            {
                ProcessStartInfo psi = comando == null ? new ProcessStartInfo(file) : new ProcessStartInfo(comando, "\"" + file + "\"");
                psi.UseShellExecute = comando == null;
                using (Process.Start(psi)) { }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
