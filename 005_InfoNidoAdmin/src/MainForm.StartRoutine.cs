/*
 * Runs the admin program's startup sequence as one long method on the main form. It clears
 * temporary files and the update folder and starts the companion sync process if a named mutex
 * shows it is not running. It handles marker files left in the startup folder by a finished update
 * or a fresh install, opens the database through the presentation dialog, logs the user in when
 * login is enabled, and enables modules. It then checks the license against a local serial, the
 * Windows registry and database records, shows a registration, renewal or demo dialog on failure,
 * and updates the stored start counters. Finally it compares program and database versions with
 * the install list and either launches the external installer and exits, or stops on a version
 * error, or lets startup finish.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;
using InfoNido;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Stages run in a fixed order and later ones depend on earlier ones: the license checks
        /// use the database field left by the connection stage, and the version stage reuses
        /// localSerial and the last connection status. Error paths that must stop the program set
        /// Program.exitRun before closing the form, while the returns after a cancelled dialog
        /// leave that flag untouched.
        /// </summary>
        private void startRoutine()
        {
            //Variabili performance
            bool performance = false;
            // perfTime marks the start of the current stage. Each timing block appends the elapsed
            // TimeSpan and a stage label to perfText, then restarts perfTime. With performance set
            // to false here, none of those blocks run and the summary at the end is never shown.
            TimeSpan perfTime = DateTime.Now.TimeOfDay;
            string perfText = "";
            InfoNido.TempFilesUtils.deleteTempFiles();

            //Rimozione cartella di aggiornamento
            try
            {
                // Recursively removes the update folder under the startup path, which has the same
                // name as the folder later used for downloaded installers. Any exception is
                // swallowed, including the one thrown when the folder does not exist, so startup
                // always continues.
                System.IO.Directory.Delete(Application.StartupPath + "\\update", true);
            }
            catch (Exception)
            {
            }
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Eliminazione file temporanei";
                perfTime = DateTime.Now.TimeOfDay;
            }

            //Verifica che InfoAsilo Sync sia stato avviato
            bool syncNotRunning = false;
            // With initial ownership requested, the out flag reports whether this call created the
            // named mutex. True means no other process holds a mutex of that name, and the sync
            // process is then treated as not running. The handle is closed at once, so the check
            // leaves nothing held by this process.
            Mutex mutex = new Mutex(true, "InfoAsilo Sync 0909198513041985", out syncNotRunning);
            mutex.Close();
            if (syncNotRunning)
            {
                try
                {
                    // The sync executable's folder is read from a value of the SOFTWARE subkey,
                    // which is opened read-only under LocalMachine. The process is started with
                    // that folder as its working directory. A missing key or value throws inside
                    // the try. The catch then shows the sync error, sets Program.exitRun and
                    // closes the form.
                    Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\InfoAsilo", false);
                    string syncPath = registryKey.GetValue("InfoAsilo Sync").ToString();
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = Path.Combine(syncPath, "InfoAsilo Sync.exe"),
                        WorkingDirectory = syncPath
                    });
                    registryKey.Close();
                }
                catch (Exception)
                {
                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante l'avvio di InfoAsilo Sync.");
                    MessageBox.Show(global::InfoNido_Admin.Properties.Resources.InfoAsiloSyncError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Program.exitRun = true;
                    base.Close();
                    return;
                }
            }
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Controllo esecuzione InfoAsilo Sync";
                perfTime = DateTime.Now.TimeOfDay;
            }

            //Aggiornamento completato
            if (File.Exists(Application.StartupPath + "\\" + "uc.ias"))
            {
                // A uc.ias marker in the startup folder announces a just-finished update. The
                // marker is deleted before the modal notice so the notice appears on one start
                // only. If the delete fails it is only logged, and the notice will appear again on
                // the next start.
                InfoNido.LogUtils.WriteLocal("START ROUTINE: Rilavato aggiornamento appena concluso.");
                try
                {
                    File.Delete(Application.StartupPath + "\\uc.ias");
                }
                catch (Exception)
                {
                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante l'eliminazione del file di notifica aggiornamento concluso.");
                }
                AggiornamentoComplete aggiornamentoComplete = new AggiornamentoComplete();
                aggiornamentoComplete.ShowDialog();
            }
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Controllo aggiornamento completato";
                perfTime = DateTime.Now.TimeOfDay;
            }

            //Controllo primo avvio software
            if (File.Exists(Application.StartupPath + "\\" + "fs.ias"))
            {
                // An fs.ias marker triggers first-start setup: a welcome dialog, database
                // auto-configuration, a connection attempt and license registration. firstStart
                // stays set on the form, so the demo remaining-starts dialog near the end is
                // skipped on this run.
                firstStart = true;
                InfoNido.LogUtils.WriteLocal("START ROUTINE: Inizio procedura di primo avvio.");
                Benvenuto benvenuto = new Benvenuto();
                // The welcome dialog's result is ignored, so setup continues however it is closed.
                benvenuto.ShowDialog();
                InfoAsiloComponents.AutoConfigDB autoConfigDB = new InfoAsiloComponents.AutoConfigDB();
                // getConnection(true) is tried first, and the auto-configuration dialog opens only
                // when it returns false.
                if (!autoConfigDB.getConnection(true))
                {
                    autoConfigDB.ShowDialog();
                }

                //Connessione database
                database = new InfoNido.InfoNidoDB();
                // The four connection settings are read back from the options. Connect is
                // attempted only when all four are non-null, so a missing setting leaves connected
                // false without any attempt.
                string dbHost = InfoNido.OpzioniUtils.getValue("database", "host");
                string dbUser = InfoNido.OpzioniUtils.getValue("database", "user");
                string dbPass = InfoNido.OpzioniUtils.getValue("database", "pass");
                string dbSchema = InfoNido.OpzioniUtils.getValue("database", "schema");
                bool connected = false;
                if (dbHost != null && dbUser != null && dbPass != null && dbSchema != null && database.Connect(dbHost, dbUser, dbPass, dbSchema))
                {
                    connected = true;
                }
                // Only a GENERAL_ERROR status opens the options dialog in fixed-database mode, and
                // other failing statuses go straight on to registration. The result object is
                // taken before the dialog opens and its databaseOk flag is read after it closes.
                // False ends the routine here.
                if (!connected && (database.LastConnectResultStatus == InfoNido.InfoNidoDB.ConnectResultStatus.GENERAL_ERROR))
                {
                    Opzioni opzioni = new Opzioni();
                    OpzioniResult opzioniResult = opzioni.Result;
                    opzioni.setType(Opzioni.Type.DB_FIXED);
                    opzioni.setParent(this);
                    opzioni.setDatabase(database);
                    opzioni.ShowDialog();
                    if (!opzioniResult.databaseOk)
                    {
                        return;
                    }
                }
                //Primo avvio
                LicenseRegMode licenseRegMode = new LicenseRegMode();
                LicenseRegModeResult licenseRegModeResult = licenseRegMode.Result;
                licenseRegMode.setDatabase(database);
                licenseRegMode.setParent(this);
                licenseRegMode.ShowDialog();
                // Registration must report regOk before the fs.ias marker is deleted. Cancelling
                // returns early and leaves the marker in place, so the whole first-start procedure
                // runs again on the next start.
                if (!licenseRegModeResult.regOk)
                {
                    return;
                }
                try
                {
                    File.Delete(Application.StartupPath + "\\" + "fs.ias");
                }
                catch (Exception)
                {
                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante l'eliminazione del file di primo avvio.");
                }
                InfoNido.LogUtils.WriteLocal("START ROUTINE: Procedura di primo avvio terminata correttamente.");
            }
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Controllo primo avvio programma";
                perfTime = DateTime.Now.TimeOfDay;
            }

            //Aggiornamento 18
            if (File.Exists(Application.StartupPath + "\\" + "agg18.ias"))
            {
                // The agg18.ias marker is only deleted here and nothing else in this routine
                // depends on it. A failed delete is logged.
                try
                {
                    File.Delete(Application.StartupPath + "\\" + "agg18.ias");
                }
                catch (Exception)
                {
                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante l'eliminazione del file di notifica aggiornamento 18 concluso.");
                }
            }
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Agg. 18";
                perfTime = DateTime.Now.TimeOfDay;
            }

            //Richiesta connessione al DB
            PresentationForm presentationForm = new PresentationForm();
            // manageDbConnection is attached to connectionDbFinish before the modal dialog opens,
            // so it is in place whenever the dialog raises the event. Once the dialog closes, a
            // GENERAL_ERROR status shows the connection error and the fixed-database options
            // dialog. A false databaseOk from that dialog stops the routine.
            presentationForm.connectionDbFinish += new EventHandler(manageDbConnection);
            presentationForm.ShowDialog();
            if (database.LastConnectResultStatus == InfoNido.InfoNidoDB.ConnectResultStatus.GENERAL_ERROR)
            {
                MessageBox.Show(global::InfoNido_Admin.Properties.Resources.databaseConnectionError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Opzioni opzioni = new Opzioni();
                OpzioniResult opzioniResult = opzioni.Result;
                opzioni.setType(Opzioni.Type.DB_FIXED);
                opzioni.setParent(this);
                opzioni.setDatabase(database);
                opzioni.ShowDialog();
                if (!opzioniResult.databaseOk)
                {
                    return;
                }
            }
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Connessione al DB";
                perfTime = DateTime.Now.TimeOfDay;
            }
            //Verifica ed aggiornamento data demo
            if (DBUtils.shiftDemoDataDate(database))
            {
                // shiftDemoDataDate returns a flag, and only the true case is logged.
                InfoNido.LogUtils.WriteLocal("START ROUTINE: Procedura di aggiornamento delle date dei dati DEMO terminata correttamente.");
            }
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Shift date demo";
                perfTime = DateTime.Now.TimeOfDay;
            }
            // The login dialog appears only when login is enabled in the database. A Retry result
            // sets Program.exitRun and closes the form, and any other result lets startup go on to
            // the module setup.
            if (InfoNido.LoginUtils.getLoginEnable(database))
            {
                InfoAsiloComponents.Login login = new InfoAsiloComponents.Login();
                login.setDatabase(database);
                if (login.ShowDialog() == DialogResult.Retry)
                {
                    Program.exitRun = true;
                    base.Close();
                }
            }
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Login utenti";
                perfTime = DateTime.Now.TimeOfDay;
            }
            // Modules are enabled and the login-dependent content refreshed before the license
            // checks. Both calls are repeated after a successful registration, renewal or demo
            // extension.
            attivazioneModuli();
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Funzione \"attivazioneModuli\"";
                perfTime = DateTime.Now.TimeOfDay;
            }
            refreshLoginModuleContent();
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Funzione \"refreshLoginModuleContent\"";
                perfTime = DateTime.Now.TimeOfDay;
            }

            //Registrazione
            bool localLicenseError = false;
            bool dbLicenseError = false;
            bool demoLimitReached = false;
            demoLimitReached = false;
            // The local check needs a serial table with a cpu column whose first row equals this
            // machine's processor ID. It also needs a seriale column whose characters at indexes 7
            // and 8 equal the first two characters of the major version string. For example, a
            // major version beginning 12 needs 12 as the serial's eighth and ninth characters. The
            // two tests are independent, and either one alone clears localSerialOk.
            DataTable localSerial = CodLicenzeUtils.getLocalSerial();
            bool localSerialOk = true;
            if (localSerial == null || !localSerial.Columns.Contains("cpu"))
            {
                localSerialOk = false;
            }
            else if (localSerial.Rows[0]["cpu"].ToString().CompareTo(CodLicenzeUtils.getProcessorID()) != 0)
            {
                localSerialOk = false;
            }
            if (localSerial == null || !localSerial.Columns.Contains("seriale"))
            {
                localSerialOk = false;
            }
            else if (localSerial.Rows[0]["seriale"].ToString().Substring(7, 2).CompareTo(SoftwareUtils.getMajorVersionNumber().Substring(0, 2)) != 0)
            {
                localSerialOk = false;
            }
            if (!localSerialOk)
            {
                localLicenseError = true;
                InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante la verifica locale della licenza.");
            }
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Controllo validità licenza: file locale";
                perfTime = DateTime.Now.TimeOfDay;
            }
            // The checks below form a chain: each one runs only while both error flags are clear,
            // so the first failure skips everything after it until the recovery dialogs.
            if (!localLicenseError && !dbLicenseError)
            {
                //Controllo chiave di registro
                try
                {
                    // The read-only SOFTWARE subkey must hold a value whose name equals the serial
                    // and whose data equals Application.StartupPath. Because string.CompareTo uses
                    // current-culture comparison, both matches follow that culture's rules. An
                    // install run from a different folder fails this check. A missing key throws
                    // and is counted as a local error.
                    bool registryKeyOk = false;
                    Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\InfoAsilo", false);
                    string[] valueNames = registryKey.GetValueNames();
                    foreach (string name in valueNames)
                    {
                        if (name.CompareTo(localSerial.Rows[0]["seriale"].ToString()) == 0)
                        {
                            registryKeyOk = true;
                            if (registryKey.GetValue(name).ToString().CompareTo(Application.StartupPath) != 0)
                            {
                                registryKeyOk = false;
                            }
                        }
                    }
                    if (!registryKeyOk)
                    {
                        localLicenseError = true;
                        InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante la verifica della chiave nel registro di Windows.");
                    }
                    registryKey.Close();
                }
                catch (Exception)
                {
                    localLicenseError = true;
                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante la verifica della chiave nel registro di Windows.");
                }
            }
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Controllo validità licenza: registro di sistema";
                perfTime = DateTime.Now.TimeOfDay;
            }
            if (!localLicenseError && !dbLicenseError)
            {
                // The database record for this serial is read field by field, addressed by table
                // and column. codici.seriale must equal the serial itself, and a null result
                // counts as a failure.
                string databaseSerialInfo = CodLicenzeUtils.getDatabaseSerialInfo(database, localSerial.Rows[0]["seriale"].ToString(), "codici", "seriale");
                if (databaseSerialInfo == null || databaseSerialInfo.CompareTo(localSerial.Rows[0]["seriale"].ToString()) != 0)
                {
                    dbLicenseError = true;
                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante la verifica del codice seriale memorizzato nelle informazioni contenute nel database.");
                }
            }
            if (!localLicenseError && !dbLicenseError)
            {
                // codici.cpu must equal the processor ID of the machine running this start.
                string databaseSerialInfo = CodLicenzeUtils.getDatabaseSerialInfo(database, localSerial.Rows[0]["seriale"].ToString(), "codici", "cpu");
                if (databaseSerialInfo == null || databaseSerialInfo.CompareTo(CodLicenzeUtils.getProcessorID()) != 0)
                {
                    dbLicenseError = true;
                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante la verifica del codice cpu memorizzato nelle informazioni contenute nel database.");
                }
            }
            if (!localLicenseError && !dbLicenseError)
            {
                // stato.blocco must be exactly the string "0". Any other value, or null, sets
                // dbLicenseError.
                string databaseSerialInfo = CodLicenzeUtils.getDatabaseSerialInfo(database, localSerial.Rows[0]["seriale"].ToString(), "stato", "blocco");
                if (databaseSerialInfo == null || databaseSerialInfo.CompareTo("0") != 0)
                {
                    dbLicenseError = true;
                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante la verifica del blocco licenza, licenza bloccata.");
                }
            }
            if (!localLicenseError && !dbLicenseError)
            {
                // startParz holds the partial start counter. If it cannot be parsed, the catch
                // sets dbLicenseError and startParz stays 0, so the range tests below add nothing
                // more.
                string databaseSerialInfo = CodLicenzeUtils.getDatabaseSerialInfo(database, localSerial.Rows[0]["seriale"].ToString(), "contatori", "startParz");
                int startParz = 0;
                try
                {
                    startParz = int.Parse(databaseSerialInfo);
                }
                catch (Exception)
                {
                    dbLicenseError = true;
                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante la verifica del numero di avvii parziali, conversione in Integer non possibile.");
                }
                // The accepted range is 0 to 100 inclusive. For example, 120 sets dbLicenseError.
                if (startParz < 0 || startParz > 100)
                {
                    dbLicenseError = true;
                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante la verifica del numero di avvii parziali, numero di avvii superiore al massimo consentito.");
                }
                // Outside 0..40, a demo install also sets demoLimitReached. For example, 55 on a
                // demo sets only demoLimitReached, while 120 on a demo sets both flags, and the
                // demo dialog then takes priority.
                if (startParz < 0 || startParz > 40)
                {
                    if (CodLicenzeUtils.checkLocalDemo())
                    {
                        demoLimitReached = true;
                        InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante la verifica del numero di avvii parziali, numero di avvii superiore al massimo consentito per la versione demo del programma.");
                    }
                }
            }
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Controllo validità licenza: verifica registrazione nel database";
                perfTime = DateTime.Now.TimeOfDay;
            }
            // Only one recovery dialog is shown. The demo limit takes priority and opens the
            // max-starts dialog. A local error, or a database error for a serial whose customer
            // code is XX002, shows the registration error and the registration-mode dialog. Any
            // other database error shows the renewal message and the renewal activation dialog. In
            // each case a false regOk ends the routine.
            if (localLicenseError || demoLimitReached || dbLicenseError)
            {
                if (demoLimitReached)
                {
                    MaxAvviiDemo maxAvviiDemo = new MaxAvviiDemo();
                    MaxAvviiDemoResult maxAvviiDemoResult = maxAvviiDemo.Result;
                    maxAvviiDemo.setDatabase(database);
                    maxAvviiDemo.ShowDialog();
                    if (!maxAvviiDemoResult.regOk)
                    {
                        return;
                    }
                }
                else if (localLicenseError || (dbLicenseError && CodLicenzeUtils.getCodCliente(localSerial.Rows[0]["seriale"].ToString()).CompareTo("XX002") == 0))
                {
                    MessageBox.Show(global::InfoNido_Admin.Properties.Resources.licenzaCheckErrorReg, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    LicenseRegMode licenseRegMode = new LicenseRegMode();
                    LicenseRegModeResult licenseRegModeResult = licenseRegMode.Result;
                    licenseRegMode.setDatabase(database);
                    licenseRegMode.setParent(this);
                    licenseRegMode.ShowDialog();
                    if (!licenseRegModeResult.regOk)
                    {
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(global::InfoNido_Admin.Properties.Resources.licenzaCheckErrorRinnovo, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    AttivazioneLicenza attivazioneLicenza = new AttivazioneLicenza();
                    AttivazioneLicenzaResult attivazioneLicenzaResult = attivazioneLicenza.Result;
                    attivazioneLicenza.setParent(this);
                    attivazioneLicenza.setClose(AttivazioneLicenza.close.ALL);
                    attivazioneLicenza.setDatabase(database);
                    attivazioneLicenza.setType(AttivazioneLicenza.type.RINNOVO);
                    attivazioneLicenza.ShowDialog();
                    if (!attivazioneLicenzaResult.regOk)
                    {
                        return;
                    }
                }
                //Moduli della licenza appena registrata
                attivazioneModuli();
                refreshLoginModuleContent();
            }
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Registrazione/Rinnovo";
                perfTime = DateTime.Now.TimeOfDay;
            }
            // The serial is re-read so the writes below use whatever serial is stored after any
            // registration or renewal above. The stored major and full version numbers are then
            // refreshed for that serial.
            localSerial = CodLicenzeUtils.getLocalSerial();
            CodLicenzeUtils.refreshDatabaseSerial(database, localSerial.Rows[0]["seriale"].ToString(), "versione", "mVer", SoftwareUtils.getMajorVersionNumber());
            CodLicenzeUtils.refreshDatabaseSerial(database, localSerial.Rows[0]["seriale"].ToString(), "versione", "ver", SoftwareUtils.getVersionNumber());
            // The last-start stamp uses the database server's current time when connected and
            // falls back to the local clock otherwise. Either way it is formatted as the current
            // culture's short date and short time, joined by a space.
            object currentTime = null;
            if (database.isConnect())
            {
                currentTime = database.getCurrentTime();
            }
            string lastStartDate = "";
            if (currentTime != null)
            {
                lastStartDate = ((DateTime)currentTime).ToShortDateString() + " " + ((DateTime)currentTime).ToShortTimeString();
            }
            else
            {
                lastStartDate = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            }
            CodLicenzeUtils.refreshDatabaseSerial(database, localSerial.Rows[0]["seriale"].ToString(), "stato", "dataLastStart", lastStartDate);
            // Each start counter is read, incremented by one and written back. A value that cannot
            // be parsed skips that counter's write and is only logged. This runs on every start
            // that reaches this point, including the first.
            try
            {
                string databaseSerialInfo = CodLicenzeUtils.getDatabaseSerialInfo(database, localSerial.Rows[0]["seriale"].ToString(), "contatori", "startParz");
                int newStartParz = int.Parse(databaseSerialInfo) + 1;
                CodLicenzeUtils.refreshDatabaseSerial(database, localSerial.Rows[0]["seriale"].ToString(), "contatori", "startParz", newStartParz.ToString());
            }
            catch (Exception)
            {
                dbLicenseError = true;
                InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante l'aggiornamento del numero di avvii parziali, conversione in Integer non possibile.");
            }
            try
            {
                string databaseSerialInfo = CodLicenzeUtils.getDatabaseSerialInfo(database, localSerial.Rows[0]["seriale"].ToString(), "contatori", "startTot");
                int newStartTot = int.Parse(databaseSerialInfo) + 1;
                CodLicenzeUtils.refreshDatabaseSerial(database, localSerial.Rows[0]["seriale"].ToString(), "contatori", "startTot", newStartTot.ToString());
            }
            catch (Exception)
            {
                InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante l'aggiornamento del numero di avvii totali, conversione in Integer non possibile.");
            }
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Aggiornamento dati licenza nel DB";
                perfTime = DateTime.Now.TimeOfDay;
            }
            //Visualizzazione avvii rimanenti
            try
            {
                // The counter is read after the increment, so it is one higher than during the
                // license check. On a demo install other than the first start, the dialog receives
                // 41 minus the counter, so 30 gives 11. Any install past 370 receives 401 minus
                // the counter, so 390 gives 11. Both dialogs can appear in the same start.
                string databaseSerialInfo = CodLicenzeUtils.getDatabaseSerialInfo(database, localSerial.Rows[0]["seriale"].ToString(), "contatori", "startParz");
                int avviiParziali = int.Parse(databaseSerialInfo);
                if (CodLicenzeUtils.checkLocalDemo() && !firstStart)
                {
                    AvviiRimanentiDemo avviiRimanentiDemo = new AvviiRimanentiDemo();
                    avviiRimanentiDemo.setDatabase(database);
                    avviiRimanentiDemo.SetAvviiRimanenti(41 - avviiParziali);
                    avviiRimanentiDemo.ShowDialog();
                }
                if (avviiParziali > 370)
                {
                    AvviiRimanenti avviiRimanenti = new AvviiRimanenti();
                    avviiRimanenti.setDatabase(database);
                    avviiRimanenti.SetAvviiRimanenti(401 - avviiParziali);
                    avviiRimanenti.ShowDialog();
                }
            }
            catch (Exception)
            {
                InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante la verifica del numero di avvii parziali, conversione in Integer non possibile. Apertura della finestra di visualizzazione degli avvii rimanenti interrotta.");
            }
            if (performance)
            {
                perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Controllo avvii rimanenti";
                perfTime = DateTime.Now.TimeOfDay;
            }
            //Aggiornamento database e programma

            string host = InfoNido.OpzioniUtils.getValue("database", "host");
            string user = InfoNido.OpzioniUtils.getValue("database", "user");
            string pass = InfoNido.OpzioniUtils.getValue("database", "pass");
            string schema = InfoNido.OpzioniUtils.getValue("database", "schema");
            if (host == null || user == null || pass == null || schema == null)
            {
                InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante il recupero delle credenziali di connessione al database. Procedura di aggiornamento interrotta.");
                MessageBox.Show(global::InfoNido_Admin.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Program.exitRun = true;
                base.Close();
            }
            else
            {
                // The credentials are packed into a one-row table named database and passed to
                // getInstallFileList with null as the second argument. Only the install table of
                // the first returned DataSet is used below.
                DataTable dataTable = new DataTable("database");
                dataTable.Columns.Add("host");
                dataTable.Columns.Add("user");
                dataTable.Columns.Add("pass");
                dataTable.Columns.Add("schema");
                dataTable.Rows.Add(new string[]
                    {
                        host,
                        user,
                        pass,
                        schema
                    });
                DataSet[] installFileList = InfoNido.AggiornamentiUtils.getInstallFileList(dataTable, null);
                bool programTooOld = false;
                // All version strings here are parsed with System.Version, so each must have two
                // to four numeric parts.
                Version programVersion = new Version(SoftwareUtils.getVersionNumber());
                // A VERSIONMIN status from the last connect marks this program as below the
                // accepted minimum, which makes any update offered below forced.
                if (database.LastConnectResultStatus == InfoNido.InfoNidoDB.ConnectResultStatus.VERSIONMIN)
                {
                    programTooOld = true;
                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Rilevata versione del programma troppo datata. Procedura di aggiornamento forzato attivata.");
                }
                // The compatibility array gives the database's accepted range: index 0 is the
                // minimum, used just below, and index 1 is the maximum, checked after the update
                // section. Null aborts startup.
                string[] compatibility = InfoNido.AggiornamentiUtils.getCompatibility(database, "Database");
                if (compatibility == null)
                {
                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante il recupero delle compatibilità minime e massime del database. Procedura di aggiornamento interrotta.");
                    MessageBox.Show(global::InfoNido_Admin.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.exitRun = true;
                    base.Close();
                    return;
                }
                // softwareInfo must return exactly one row, whose dbVer is the current database
                // version. Any other row count closes the form.
                MySqlCommand mySqlCommand = new MySqlCommand("SELECT dbVer FROM softwareInfo");
                InfoNido.InfoNidoResult queryResult = database.getResult(mySqlCommand);
                if (queryResult.dataTable.Rows.Count != 1)
                {
                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante il recupero dell'attuale versione del Database. Procedura di aggiornamento interrotta.");
                    MessageBox.Show(global::InfoNido_Admin.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.exitRun = true;
                    base.Close();
                }
                else
                {
                    Version dbVersion = new Version(queryResult.dataTable.Rows[0]["dbVer"].ToString());
                    bool dbTooOld = false;
                    Version minDbVersion = new Version(compatibility[0]);
                    if (minDbVersion.CompareTo(dbVersion) > 0)
                    {
                        dbTooOld = true;
                        InfoNido.LogUtils.WriteLocal("START ROUTINE: Rilevata versione del database troppo datata. Procedura di aggiornamento forzato attivata.");
                    }
                    // An update with even one install row whose status is not OK is dropped
                    // entirely: its ID is collected first, then every row carrying that ID is
                    // deleted. For example, rows with IDs 7, 7 and 8, where one of the 7 rows
                    // fails, leave only the 8 row.
                    DataRow[] notOkRows = installFileList[0].Tables["install"].Select("status <> 'OK'");
                    string[] notOkIds = new string[notOkRows.Length];
                    for (int k = 0; k < notOkRows.Length; k++)
                    {
                        notOkIds[k] = notOkRows[k]["aggiornamentoID"].ToString();
                    }
                    int rowIndex = 0;
                    foreach (string aggiornamentoID in notOkIds)
                    {
                        rowIndex = 0;
                        // The index advances only when the current row is kept. Delete removes a
                        // newly added row from the collection at once, so the same index then
                        // holds the next row. A row that is only marked Deleted stays in place and
                        // is passed over by the RowState test on the next pass.
                        while (installFileList[0].Tables["install"].Rows.Count > 0 && rowIndex < installFileList[0].Tables["install"].Rows.Count)
                        {
                            if (installFileList[0].Tables["install"].Rows[rowIndex].RowState != DataRowState.Deleted && installFileList[0].Tables["install"].Rows[rowIndex]["aggiornamentoID"].ToString().CompareTo(aggiornamentoID) == 0)
                            {
                                installFileList[0].Tables["install"].Rows[rowIndex].Delete();
                            }
                            else
                            {
                                rowIndex++;
                            }
                        }
                    }
                    // lastUpdateId becomes the highest surviving aggiornamentoID, or stays -1 when
                    // no row survives. Both version lookups below consider only rows of that
                    // update.
                    int lastUpdateId = -1;
                    foreach (DataRow row in installFileList[0].Tables["install"].Rows)
                    {
                        if (row.RowState != DataRowState.Deleted && lastUpdateId < int.Parse(row["aggiornamentoID"].ToString()))
                        {
                            lastUpdateId = int.Parse(row["aggiornamentoID"].ToString());
                        }
                    }
                    bool programUpdate = false;
                    Version availableProgramVersion = new Version("1.0.0.0");
                    foreach (DataRow row in installFileList[0].Tables["install"].Rows)
                    {
                        if (row.RowState != DataRowState.Deleted && row["aggiornamentoID"].ToString().CompareTo(lastUpdateId.ToString()) == 0 && row["nome"].ToString().CompareTo(SoftwareUtils.getNameVersion()) == 0)
                        {
                            availableProgramVersion = new Version(row["ver"].ToString());
                        }
                    }
                    if (programVersion.CompareTo(availableProgramVersion) < 0)
                    {
                        programUpdate = true;
                    }
                    bool dbUpdate = false;
                    Version availableDbVersion = new Version("1.0.0.0");
                    foreach (DataRow row in installFileList[0].Tables["install"].Rows)
                    {
                        if (row.RowState != DataRowState.Deleted && row["aggiornamentoID"].ToString().CompareTo(lastUpdateId.ToString()) == 0 && row["nome"].ToString().CompareTo("Database") == 0)
                        {
                            availableDbVersion = new Version(row["ver"].ToString());
                        }
                    }
                    if (dbVersion.CompareTo(availableDbVersion) < 0)
                    {
                        dbUpdate = true;
                    }
                    // A forced case with nothing to install cannot be resolved. If the program or
                    // the database is below its minimum but the latest update offers no newer
                    // version for it, each side's problem is logged separately and the program
                    // exits.
                    if ((programTooOld && !programUpdate) || (dbTooOld && !dbUpdate))
                    {
                        if (programTooOld && !programUpdate)
                        {
                            InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante la procedura di aggiornamento. L'aggiornamento forzato del programma non ha potuto recuperare alcun aggiornamento valido dal database. Procedura di aggiornamento interrotta.");
                        }
                        if (dbTooOld && !dbUpdate)
                        {
                            InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante la procedura di aggiornamento. L'aggiornamento forzato del database non ha potuto recuperare alcun aggiornamento valido dal database. Procedura di aggiornamento interrotta.");
                        }
                        MessageBox.Show(global::InfoNido_Admin.Properties.Resources.aggiornamentiForzatoNonDisp, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Program.exitRun = true;
                        base.Close();
                    }
                    else
                    {
                        // isAdmin is true when login is disabled or the logged-in user is an
                        // administrator. A non-admin cannot continue at all when the database is
                        // too old.
                        bool isAdmin = !InfoNido.LoginUtils.getLoginEnable(database) || InfoNido.LoginUtils.checkCurrAdmin();
                        if (!isAdmin && dbTooOld)
                        {
                            InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante la procedura di aggiornamento. L'aggiornamento forzato del database non può essere eseguito da utenti non amministratori. Procedura di aggiornamento interrotta.");
                            MessageBox.Show(global::InfoNido_Admin.Properties.Resources.aggiornamentiLoggedUserNotAdmin, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            Program.exitRun = true;
                            base.Close();
                        }
                        else
                        {
                            // For a non-forced database update by a non-admin, both flags are
                            // cleared. Any program update in the same package is skipped too, and
                            // startup continues.
                            if (!isAdmin && dbUpdate)
                            {
                                dbUpdate = false;
                                programUpdate = false;
                            }
                            if (programUpdate || dbUpdate)
                            {
                                AggiornamentoView aggiornamentoView = new AggiornamentoView();
                                AggiornamentoViewResult aggiornamentoViewResult = aggiornamentoView.Result;
                                // The view is forced when either side is below its minimum. The
                                // AggType reflects which parts have a newer version, and exactly
                                // one of the three calls runs because reaching here needs at least
                                // one flag set.
                                if (programTooOld || dbTooOld)
                                {
                                    aggiornamentoView.SetFormType(AggiornamentoView.FormType.FORZATO);
                                }
                                else
                                {
                                    aggiornamentoView.SetFormType(AggiornamentoView.FormType.NON_FORZATO);
                                }
                                if (dbUpdate && !programUpdate)
                                {
                                    aggiornamentoView.SetAgg(AggiornamentoView.AggType.DB, lastUpdateId);
                                }
                                if (programUpdate && !dbUpdate)
                                {
                                    aggiornamentoView.SetAgg(AggiornamentoView.AggType.PROGR, lastUpdateId);
                                }
                                if (programUpdate && dbUpdate)
                                {
                                    aggiornamentoView.SetAgg(AggiornamentoView.AggType.PROGR_DB, lastUpdateId);
                                }
                                aggiornamentoView.setParent(this);
                                aggiornamentoView.ShowDialog();
                                // A false installOk returns here, skipping the download and the
                                // installer launch.
                                if (!aggiornamentoViewResult.installOk)
                                {
                                    return;
                                }
                                // Downloaded installers are written to a relative update folder,
                                // which is created when absent.
                                if (!Directory.Exists("update"))
                                {
                                    Directory.CreateDirectory("update");
                                }
                                InfoNido.InfoNidoDB updateDb = new InfoNido.InfoNidoDB();
                                // A separate connection to the update schema, using the same host
                                // and credentials, supplies the update payloads. Only a failed
                                // connect that reports GENERAL_ERROR stops here.
                                if (!updateDb.Connect(host, user, pass, "infoasilo_update") && (updateDb.LastConnectResultStatus == InfoNido.InfoNidoDB.ConnectResultStatus.GENERAL_ERROR))
                                {
                                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante la connessione al database degli aggiornamenti per prelevare la tabella aggiornamenti aggiornata. Procedura di aggiornamento interrotta.");
                                    MessageBox.Show(global::InfoNido_Admin.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    Program.exitRun = true;
                                    base.Close();
                                }
                                else
                                {
                                    mySqlCommand = new MySqlCommand("SELECT infoAggXML FROM softwareInfo LIMIT 1");
                                    queryResult = database.getResult(mySqlCommand);
                                    string currentInfoAggXml = (queryResult.dataTable.Rows.Count <= 0) ? null : queryResult.dataTable.Rows[0]["infoAggXML"].ToString();
                                    if (currentInfoAggXml != null)
                                    {
                                        try
                                        {
                                            File.WriteAllText("update\\infoAggXMLAtt.xml", queryResult.dataTable.Rows[0]["infoAggXML"].ToString());
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    // The infoAggXML of the chosen update is copied from the
                                    // update schema into softwareInfo. The UPDATE has no WHERE
                                    // clause, so it sets every softwareInfo row, and the earlier
                                    // dbVer query found exactly one.
                                    mySqlCommand = new MySqlCommand("SELECT infoAggXML FROM aggiornamenti WHERE id=?id");
                                    mySqlCommand.Parameters.AddWithValue("?id", lastUpdateId);
                                    queryResult = updateDb.getResult(mySqlCommand);
                                    if (queryResult.dataTable.Rows.Count != 1)
                                    {
                                        InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante il prelievo della tabella aggiornamenti aggiornata. Procedura di aggiornamento interrotta.");
                                        MessageBox.Show(global::InfoNido_Admin.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        Program.exitRun = true;
                                        base.Close();
                                    }
                                    else
                                    {
                                        mySqlCommand = new MySqlCommand("UPDATE softwareInfo SET infoAggXML=?infoAggXML");
                                        mySqlCommand.Parameters.AddWithValue("?infoAggXML", queryResult.dataTable.Rows[0]["infoAggXML"].ToString());
                                        if (!database.update(mySqlCommand))
                                        {
                                            InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante l'aggiornamento della tabella aggiornamenti. Procedura di aggiornamento interrotta.");
                                            MessageBox.Show(global::InfoNido_Admin.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            Program.exitRun = true;
                                            base.Close();
                                        }
                                        else
                                        {
                                            if (programUpdate)
                                            {
                                                // The program installer blob and its hash are
                                                // fetched by update ID and this program's
                                                // name-and-version string. The query runs behind a
                                                // waiting window with a command timeout of 3000
                                                // seconds. Exactly one row with a non-null exec is
                                                // required.
                                                mySqlCommand = new MySqlCommand("SELECT exec, hash FROM install WHERE aggiornamentoID=?id AND nome=?nome");
                                                mySqlCommand.Parameters.AddWithValue("?id", lastUpdateId);
                                                mySqlCommand.Parameters.AddWithValue("?nome", SoftwareUtils.getNameVersion());
                                                mySqlCommand.CommandTimeout = 3000;
                                                global::InfoAsiloComponents.Attesa attesa = new global::InfoAsiloComponents.Attesa();
                                                attesa.Show(true);
                                                queryResult = updateDb.getResult(mySqlCommand);
                                                attesa.Close();
                                                if (queryResult.dataTable.Rows.Count != 1 || queryResult.dataTable.Rows[0]["exec"] is DBNull)
                                                {
                                                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante il prelievo dell'eseguibile di installazione dell'aggiornamento di programma dal database. Procedura di aggiornamento interrotta.");
                                                    MessageBox.Show(global::InfoNido_Admin.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    Program.exitRun = true;
                                                    base.Close();
                                                    return;
                                                }
                                                try
                                                {
                                                    // The blob is written to update\prg.exe and then
                                                    // read back from disk, so the MD5 compared with the
                                                    // stored hash covers the bytes actually saved. A
                                                    // mismatch throws into the shared catch, which
                                                    // reports it the same way as a failed write.
                                                    FileStream programOut = new FileStream("update\\prg.exe", FileMode.Create);
                                                    programOut.Write((byte[])queryResult.dataTable.Rows[0]["exec"], 0, ((byte[])queryResult.dataTable.Rows[0]["exec"]).Length);
                                                    programOut.Close();
                                                    FileStream programIn = new FileStream("update\\prg.exe", FileMode.Open);
                                                    byte[] programBytes = new byte[programIn.Length];
                                                    programIn.Read(programBytes, 0, (int)programIn.Length);
                                                    programIn.Close();
                                                    if (queryResult.dataTable.Rows[0]["hash"].ToString().CompareTo(CodLicenzeUtils.getMD5(programBytes)) != 0)
                                                    {
                                                        throw new Exception("Hash errato");
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante il prelievo dell'eseguibile di installazione dell'aggiornamento di programma dal database. Scrittura su file locale non eseguita o hash errato. Procedura di aggiornamento interrotta.");
                                                    MessageBox.Show(global::InfoNido_Admin.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    Program.exitRun = true;
                                                    base.Close();
                                                    return;
                                                }
                                            }
                                            if (dbUpdate)
                                            {
                                                // The same download and verification runs for the
                                                // database installer, selected by the name Database
                                                // and saved as update\db.exe.
                                                mySqlCommand = new MySqlCommand("SELECT exec, hash FROM install WHERE aggiornamentoID=?id AND nome=?nome");
                                                mySqlCommand.Parameters.AddWithValue("?id", lastUpdateId);
                                                mySqlCommand.Parameters.AddWithValue("?nome", "Database");
                                                mySqlCommand.CommandTimeout = 3000;
                                                global::InfoAsiloComponents.Attesa dbAttesa = new global::InfoAsiloComponents.Attesa();
                                                dbAttesa.Show(true);
                                                queryResult = updateDb.getResult(mySqlCommand);
                                                dbAttesa.Close();
                                                if (queryResult.dataTable.Rows.Count != 1 || queryResult.dataTable.Rows[0]["exec"] is DBNull)
                                                {
                                                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante il prelievo dell'eseguibile di installazione dell'aggiornamento di programma dal database. Procedura di aggiornamento interrotta.");
                                                    MessageBox.Show(global::InfoNido_Admin.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    Program.exitRun = true;
                                                    base.Close();
                                                    return;
                                                }
                                                try
                                                {
                                                    FileStream dbOut = new FileStream("update\\db.exe", FileMode.Create);
                                                    dbOut.Write((byte[])queryResult.dataTable.Rows[0]["exec"], 0, ((byte[])queryResult.dataTable.Rows[0]["exec"]).Length);
                                                    dbOut.Close();
                                                    FileStream dbIn = new FileStream("update\\db.exe", FileMode.Open);
                                                    byte[] dbBytes = new byte[dbIn.Length];
                                                    dbIn.Read(dbBytes, 0, (int)dbIn.Length);
                                                    dbIn.Close();
                                                    if (queryResult.dataTable.Rows[0]["hash"].ToString().CompareTo(CodLicenzeUtils.getMD5(dbBytes)) != 0)
                                                    {
                                                        throw new Exception("Hash errato");
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante il prelievo dell'eseguibile di installazione dell'aggiornamento di programma dal database. Scrittura su file locale non eseguita o hash errato. Procedura di aggiornamento interrotta.");
                                                    MessageBox.Show(global::InfoNido_Admin.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    Program.exitRun = true;
                                                    base.Close();
                                                    return;
                                                }
                                            }
                                            // The update-schema connection is closed before the
                                            // installer starts.
                                            updateDb.Disconnect();
                                            try
                                            {
                                                string arguments = "";
                                                if (dbUpdate)
                                                {
                                                    arguments += "1 \"";
                                                    arguments = string.Concat(new string[]
                                                        {
                                                            arguments,
                                                            Application.StartupPath,
                                                            "\\update\\db.exe\" ",
                                                            host,
                                                            " ",
                                                            schema,
                                                            " "
                                                        });
                                                }
                                                else
                                                {
                                                    arguments += "0 ";
                                                }
                                                if (programUpdate)
                                                {
                                                    arguments = arguments + "\"" + Application.StartupPath + "\\update\\prg.exe\"";
                                                }
                                                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                                                // The installer executable is started by relative
                                                // file name from the startup folder, with a hidden
                                                // window. A failure to start it is caught, logged
                                                // and reported, and the form closes.
                                                processStartInfo.FileName = "InfoAsilo InstallBase.exe";
                                                processStartInfo.Arguments = arguments;
                                                processStartInfo.WorkingDirectory = Application.StartupPath;
                                                processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                                if (dbUpdate)
                                                {
                                                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Avviata procedura di aggiornamento del database.");
                                                }
                                                if (programUpdate)
                                                {
                                                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Avviata procedura di aggiornamento del programma");
                                                }
                                                // Environment.Exit(0) ends the process right after
                                                // Application.Exit, so nothing later in startup runs
                                                // while the installer works.
                                                Process.Start(processStartInfo);
                                                Program.exitRun = true;
                                                Application.Exit();
                                                Environment.Exit(0);
                                                return;
                                            }
                                            catch (Exception)
                                            {
                                                InfoNido.LogUtils.WriteLocal("START ROUTINE: Errore durante l'avvio di InfoAsilo InstallBase. Procedura di aggiornamento interrotta.");
                                                MessageBox.Show(global::InfoNido_Admin.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                Program.exitRun = true;
                                                base.Close();
                                                return;
                                            }
                                        }
                                    }
                                }
                                // Once any update was offered, every path ends here or earlier.
                                // The maximum-version checks below therefore run only when no
                                // update applies.
                                return;
                            }
                            Version maxDbVersion = new Version(compatibility[1]);
                            if (maxDbVersion.CompareTo(dbVersion) < 0)
                            {
                                InfoNido.LogUtils.WriteLocal("START ROUTINE: Versione database troppo recente per il sistema. Procedura di avvio del programma interrotta. Versione del database di sistema: " + dbVersion.ToString() + "\nVersione massima consentita: " + maxDbVersion.ToString());
                                MessageBox.Show(global::InfoNido_Admin.Properties.Resources.aggiornamentiVerDbTroppoRecenteError + "\n\nVersione del database di sistema: " + dbVersion.ToString() + "\nVersione massima consentita: " + maxDbVersion.ToString(), SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                Program.exitRun = true;
                                base.Close();
                            }
                            else
                            {
                                if (performance)
                                {
                                    perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Aggiornamenti programma";
                                    perfTime = DateTime.Now.TimeOfDay;
                                }
                                // A VERSIONMAX status from the last connect also stops startup,
                                // and the message shows the running program version.
                                if (database.LastConnectResultStatus == InfoNido.InfoNidoDB.ConnectResultStatus.VERSIONMAX)
                                {
                                    InfoNido.LogUtils.WriteLocal("START ROUTINE: Versione programma troppo recente per il sistema. Procedura di avvio del programma interrotta.Versione del programma in uso: " + programVersion.ToString());
                                    MessageBox.Show(global::InfoNido_Admin.Properties.Resources.aggiornamentiVerProgrTroppoRecenteError + "\n\nVersione del programma in uso: " + programVersion.ToString(), SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    Program.exitRun = true;
                                    base.Close();
                                }
                                else
                                {
                                    if (performance)
                                    {
                                        perfText += "\n" + (DateTime.Now.TimeOfDay - perfTime) + ": Verifica versione massima del programma";
                                        perfTime = DateTime.Now.TimeOfDay;
                                    }
                                    // The summary shows one line per completed stage, each with
                                    // the time spent since the previous stage and the stage label.
                                    if (performance)
                                    {
                                        MessageBox.Show(perfText);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
