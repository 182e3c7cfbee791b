using System;
using System.Windows.Forms;
using System.Diagnostics;
using InfoNido;
using InfoAsiloComponents;
using System.Data;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin
{
    // RESULTS CLASS //
    public class LicenseRegModeResult
    {
        /// <summary>
        /// Stays false until a trial or licence activation finishes; both closing handlers read it
        /// to decide whether to end the program.
        /// </summary>
        public bool regOk; // registration made
    }

    public partial class LicenseRegMode : Form
    {
        /// <summary>
        /// setParent must be called before the form is shown, because FormClosing closes parent
        /// when the user confirms leaving without registering.
        /// </summary>
        private InfoNidoDB database;
        private Form parent;
        private LicenseRegModeResult formRegOk;

        /// <summary>
        /// Class contructor
        /// </summary>
        public LicenseRegMode()
        {
            // Initialize
            InitializeComponent();
            // Any close before a successful activation is treated as refusing registration.
            this.formRegOk = new LicenseRegModeResult();
            this.formRegOk.regOk = false;
        }

        /// <summary>
        /// Method for database set
        /// </summary>
        /// <param name="db">InfoNidoDB, database</param>
        public void setDatabase(InfoNidoDB db)
        {
            this.database = db;
        }

        /// <summary>
        /// Method for parent set
        /// </summary>
        /// <param name="window">Form, window</param>
        public void setParent(Form window)
        {
            this.parent = window;
        }

        /// <summary>
        /// Method for result's return
        /// </summary>
        /// <returns>LicenseRegModeResult, registration result</returns>
        public LicenseRegModeResult Result
        {
            get
            {
                return this.formRegOk;
            }
        }

        /// <summary>
        /// Chargement de la form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LicenseRegMode_Load(object sender, EventArgs e)
        {
            // Show cursor
            Cursor.Show();

            // TopMost is set only for version codes 2 and 5; any other code keeps normal window
            // order. checkVersion is called once for each comparison.
            if (SoftwareUtils.checkVersion() == 2
                || SoftwareUtils.checkVersion() == 5)
            {
                // Top form
                this.TopMost = true;
            }
        }
 
        /// <summary>
        /// Chargement de la form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LicenseRegMode_Shown(object sender, EventArgs e)
        {
            // Each %name% placeholder is filled in on Shown, which fires once. Text without the
            // placeholder is left unchanged.
            string nomeSw = SoftwareUtils.getNameVersion();
            titleLabel.Text  = titleLabel.Text.Replace("%name%", nomeSw);
            firstLabel.Text  = firstLabel.Text.Replace("%name%", nomeSw);
            secondLabel.Text = secondLabel.Text.Replace("%name%", nomeSw);

        }

        /// <summary>
        /// Triggered when the "AVVIO IN VERSIONE DI PROVA" button is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void demoButton_Click(object sender, EventArgs e)
        {
            // Tutto ok
            bool errorFound = false;
            // True when a stored database serial equals the demo serial; registrationDataSet then
            // holds that database's tables, including its counters.
            bool isRegistered = false;
            DataSet registrationDataSet = new DataSet();

            // Genero il seriale e i codici
            string serial     = CodLicenzeUtils.getDemoSerial();
            // Both codes are derived from the demo serial and are written only when no database
            // already carries that serial.
            string machineCode = CodLicenzeUtils.genCodiceMacchina(serial);
            string activationCode = CodLicenzeUtils.genCodiceAttivazione(serial, machineCode);

            // Attesa
            Attesa attForm = new Attesa();
            // Refresh paints the wait form at once, because the checks below run on the UI thread
            // and block repainting.
            attForm.Show();
            attForm.Refresh();

            // Prova a caricare il seriale salvato dal database
            DataSet[] registers = CodLicenzeUtils.getDatabaseSerialList(database);
            // A null list means no stored serial, and the trial goes ahead as a first
            // registration.
            if (registers != null)
            {
                foreach (DataSet reg in registers)
                {
                    if (reg.Tables["codici"].Rows.Count > 0)
                    {
                        // Any database whose serial has a customer code other than XX002 blocks
                        // the trial. A database with an empty codici table blocks it too.
                        if (CodLicenzeUtils.getCodCliente(reg.Tables["codici"].Rows[0]["seriale"].ToString()).CompareTo("XX002") != 0)
                        {
                            // Registrazione su cliente lecita, passo al prossimo DB
                            errorFound = true;
                        }
                        // If several databases hold the demo serial, the last one in the list
                        // supplies registrationDataSet.
                        if (reg.Tables["codici"].Rows[0]["seriale"].ToString().CompareTo(serial) == 0)
                        {
                            // Il database e' registrato con il seriale demo
                            isRegistered = true;
                            registrationDataSet = reg;
                        }
                    }
                    else
                    {
                        // Seriale mancante, dati corrotti
                        errorFound = true;
                    }
                }
            }

            // Verifico il numero di avvii
            if (!errorFound)
            {
                if (isRegistered)
                {
                    // Prelevo il numero di avvii parziali
                    int startParz = 0;
                    try
                    {
                        // A missing contatori table, a missing row or a non-integer value throws
                        // and sets errorFound. startParz then stays 0.
                        startParz = int.Parse(registrationDataSet.Tables["contatori"].Rows[0]["startParz"].ToString());
                    }
                    catch (Exception)
                    {
                        // Errore
                        errorFound = true;
                        LogUtils.WriteLocal("LICENSE REG MODE: Errore durante la verifica del numero di avvii parziali, conversione in Integer non possibile.");
                    }
                    // The allowed range is 0 to 40 inclusive, so 41 launches are rejected.
                    if (startParz < 0 || startParz > 40)
                    {
                        // Errore
                        errorFound = true;
                        LogUtils.WriteLocal("LICENSE REG MODE: Errore durante la verifica del numero di avvii parziali, numero di avvii superiore al massimo consentito per la versione demo del programma.");
                    }
                }
            }

            // Verifica finale
            if (errorFound)
            {
                // Chiudo attesa
                attForm.Close();

                // Errore nell'avvio del demo
                MessageBox.Show(Resources.licenzaDemoAutoErr, "Registrazione del software", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Demo button disabilito
                demoButton.Enabled = false;
                // After any error the trial stays disabled and the activation dialog opens
                // straight away. The handler is called with null sender and args.
                licenseButton_Click(null, null);
                return;
            }

            // Nessun errore trovato, registria il software
            errorFound = false;
            // A database that already holds the demo serial is not written again, which keeps its
            // counters; only the Windows and local copies are saved. Every save step runs even
            // after one fails, so each failure gets its own message.
            if (isRegistered)
            {
                // Registra il seriale su windows
                if (!CodLicenzeUtils.setWinRegSerial(serial))
                {
                    MessageBox.Show(Resources.licenzaAttivazioneSaveRegError, "Registrazione del software", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    errorFound = true;
                }
                // Salva in locale
                if (!CodLicenzeUtils.setLocalSerial(serial))
                {
                    MessageBox.Show(Resources.licenzaAttivazioneSaveLocalError, "Registrazione del software", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    errorFound = true;
                }
            }
            else
            {
                // Registra il seriale su windows
                if (!CodLicenzeUtils.setWinRegSerial(serial))
                {
                    MessageBox.Show(Resources.licenzaAttivazioneSaveRegError, "Registrazione del software", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    errorFound = true;
                }
                // Registra il seriale sul database
                if (!CodLicenzeUtils.setDatabaseProgrSerial(database, serial, machineCode, activationCode, "anag,cont,econ,pres"))
                {
                    MessageBox.Show(Resources.licenzaAttivazioneSaveDbError, "Registrazione del software", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    errorFound = true;
                }
                // Salva in locale
                if (!CodLicenzeUtils.setLocalSerial(serial))
                {
                    MessageBox.Show(Resources.licenzaAttivazioneSaveLocalError, "Registrazione del software", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    errorFound = true;
                }
            }
            // A failed save leaves regOk false, so a later close asks the user whether to exit.
            if (errorFound)
            {
                // Chiudo attesa
                attForm.Close();
                return;
            }

            // Avviso me stesso
            string msgMail2 = "Attivato nuovo seriale DEMO!";
            // If reading one field throws, the fields already appended are kept and the mail is
            // still sent.
            try
            {
                msgMail2 += "\r\n\r\nUsername: "      + System.Environment.UserName;
                msgMail2 += "\r\nUser Domain Name: "   + System.Environment.UserDomainName;
                msgMail2 += "\r\nTick Count: "         + System.Environment.TickCount.ToString();
                msgMail2 += "\r\nOS Version: "         + System.Environment.OSVersion.VersionString;
                msgMail2 += "\r\nProcessor ID: "       + CodLicenzeUtils.getProcessorID();
            }
            catch (Exception) { }
            // The text is wrapped in an Exception because SendExceptionMail takes one.
            Exception exception = new Exception(msgMail2);
            LogUtils.SendExceptionMail(exception);

            // Chiudo attesa
            attForm.Close();

            // Show message
            string message = Resources.licenzaRegistrazioneDemoOk;
            // Any product name without "InfoNido" gets the InfoMaterna suffix.
            if (SoftwareUtils.getNameVersion().Contains("InfoNido"))
            {
                message += " InfoNido!";
            }
            else
            {
                message += " InfoMaterna!";
            }
            MessageBox.Show(message, "Registrazione del software", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Fine licenza
            this.formRegOk.regOk = true;
            // regOk is set before Close, so FormClosing and FormClosed skip the exit path.
            this.Close();
        }

        /// <summary>
        /// Triggered when the "ATTIVA LICENZA" button is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void licenseButton_Click(object sender, EventArgs e)
        {
            // Registrazione del software
            AttivazioneLicenza attForm = new AttivazioneLicenza();
            // The result reference is taken before ShowDialog, and regOk is read from it after the
            // dialog returns.
            AttivazioneLicenzaResult attLicenzaResult = attForm.Result;
            attForm.setParent(this.parent);
            attForm.setClose(AttivazioneLicenza.close.CURRENT);
            attForm.setDatabase(this.database);
            attForm.setType(AttivazioneLicenza.type.REG);
            attForm.ShowDialog();
            // If activation did not succeed, this form stays open so another option can be chosen.
            if (attLicenzaResult.regOk == false)
            {
                // Attivazione do licenza fallita
                return;
            }

            // Fine licenza
            this.formRegOk.regOk = true;
            this.Close();
        }

        /// <summary>
        /// Triggered when the "ACQUISTA LICENZA" button is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buyButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Open the shopping url
                ProcessStartInfo psi;
                // The shop page follows the product name. Process.Start opens the URL through the
                // shell, and any failure is swallowed so the dialog stays usable.
                if (SoftwareUtils.getNameVersion().Contains("InfoNido"))
                    psi = new ProcessStartInfo("http://www.shop-one.example/ordina/");
                else
                    psi = new ProcessStartInfo("http://www.shop-two.example/ordina/");

                // Run the process
                Process.Start(psi);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Evento chiusura applicazione
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LicenseRegMode_FormClosing(object sender, FormClosingEventArgs e)
        {
           // Closing unregistered asks for confirmation. No cancels the close; Yes sets exitRun
           // and closes the parent window.
           if (formRegOk.regOk == false)
           {
                // Avviso per considerare la licenza attiva
                DialogResult result = MessageBox.Show(Resources.licenseRegModeObbligatorioExit, "Registrazione del software", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                Program.exitRun = true;
                parent.Close();
            }
            // Balances the Cursor.Show in Load. It is reached only when the close goes ahead.
            Cursor.Hide();
        }

        /// <summary>
        /// Evento di chiusura della form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LicenseRegMode_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reached unregistered only after the user confirmed leaving, since FormClosing
            // otherwise cancels the close.
            if (this.formRegOk.regOk == false)
            {
                Program.exitRun = true;
                Application.Exit();
            }
        }

    }
}
