/*
 * Runs a window whose whole client area is a WebBrowser showing pages from a local web server on a
 * fixed loopback port. Events raised by the page engine come back here to open configuration,
 * resize, print, speak, show a guide or run a card-driven registration. On Shown the server starts
 * and the start page loads, then startRoutine runs a long chain of modal steps: cleanup, launching
 * a companion executable, first-start setup, database connection, licence checks, start counters
 * and update checks, and many failures set Program.exitRun and close the form. RFID tags arrive
 * through RFIDConnection.tagRead and are passed to page script behind a timed lockout. The
 * registration flow runs on a worker thread that sends every browser call through Invoke and waits
 * on speech or on the rfidButton flag. Options are copied into IAViewEngine.opzioni by loadOpzioni
 * on Load, after startRoutine and after the configuration menu.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Microsoft.Win32;
using SpeechLib;

using InfoAsiloComponents;
using InfoAsiloStamp;
using InfoAsilo;
using InfoNido;

namespace InfoAsilo_View {
    public partial class MainForm : Form {
        /// <summary>
        /// The one port for the local web server: Init receives it, and every loopback URL the
        /// browser navigates to (start.html, index.html) is built from it, so server and navigation
        /// always use the same number.
        /// </summary>
        private static int webServerPort = 41111;

        /// <summary>
        /// Created in MainForm_Shown before startRoutine runs, and stopped in MainForm_FormClosing,
        /// which calls Stop on it directly.
        /// </summary>
        private InfoAsilo.IAWebServer webServer;
        /// <summary>
        /// Main connection, shared with the dialogs through their setDatabase calls and used by the
        /// print handler. On first start it is created in startRoutine; otherwise
        /// manageDbConnection sets it from the presentation window. The card-registration thread
        /// does not use it and opens its own connection.
        /// </summary>
        private InfoNidoDB database;
        /// <summary>
        /// Set only when the first-start marker file is found. It suppresses the demo
        /// remaining-starts dialog during that start and lets IAViewEngine_guideShow show the
        /// guide.
        /// </summary>
        private bool firstStart;
        /// <summary>
        /// Two-tick flag for browserFocusCheckStartPageTimer_Tick. A tick that still finds
        /// start.html sets it, and the next tick navigates to index.html and clears it.
        /// </summary>
        private bool checkStartPageError;
        /// <summary>
        /// Lockout after a tag is forwarded to the page. RFIDConn_tagRead sets it on the UI thread
        /// and starts rfidTempDisableTimer, whose tick clears it after the designer interval of
        /// 4000 ms, so repeated reads of one card inside that window are dropped.
        /// </summary>
        public bool rfidTempDisable;
        /// <summary>
        /// Set by the RegVeloceGenitori worker for its whole run, so RFIDConn_tagRead forwards no
        /// tags to the page. ENTER reads still set rfidButton, and that is how confirmations reach
        /// the worker.
        /// </summary>
        public bool rfidTempDisableRegVelGen;
        /// <summary>
        /// Copied from the regVeloceGenitori event arguments because the thread entry point takes
        /// no parameters. "Adulto" selects the adults table, and any other value selects the
        /// children table.
        /// </summary>
        private string regVeloceGenTipoPersona;
        private string regVeloceGenPersonaID;
        /// <summary>
        /// Phrase handed from IAViewEngine_speechMex to the speechMex thread. A new event
        /// overwrites it, whether or not the earlier thread has read it yet.
        /// </summary>
        private string speechMexPhrase;
        /// <summary>
        /// Created in the constructor. Its tagRead event drives RFIDConn_tagRead, and the reader
        /// type it reports (keyboard emulation or virtual COM) decides what connettiRFID does.
        /// </summary>
        public RFIDConnection RFIDConn;
        /// <summary>
        /// Confirmation flag polled every 500 ms by showSpeechAndTest on the worker thread. That
        /// method clears it at the start of each question, and an ENTER tag or the page's
        /// rfidButtonPressed event sets it.
        /// </summary>
        private bool rfidButton;
        /// <summary>
        /// Created by loadOpzioni only when the speech option is on. Every use is guarded by
        /// IAViewEngine.opzioni.speechActive, which loadOpzioni resets to false if creation throws,
        /// so the field can stay null while speech is off.
        /// </summary>
        private SpVoice speech;

        /// <summary>
        /// The reader connection and its tag handler are wired here, before Load. The reader is
        /// actually connected later by connettiRFID, which rfidConnTimer calls once Load enables
        /// it.
        /// </summary>
        public MainForm() {
            InitializeComponent();

            firstStart = false;
            checkStartPageError = false;

            // The title set in the designer is replaced with the name and version string;
            // MainForm_Shown appends a demo suffix later when the licence is a demo.
            this.Text = SoftwareUtils.getNameVersion();

            RFIDConn = new RFIDConnection();
            RFIDConn.tagRead += new EventHandler(RFIDConn_tagRead);       
        }

        /// <summary>
        /// Runs synchronously on the UI thread from MainForm_Shown and shows modal dialogs in a
        /// fixed order. Each step either continues, returns when the user cancels a dialog, or sets
        /// Program.exitRun and calls Close. Close reaches MainForm_FormClosing, which ends the
        /// process. From the presentation window onward every step uses database directly, so that
        /// window must have supplied a connection. A successful update launch also ends the process
        /// from inside this method.
        /// </summary>
        private void startRoutine() {
            /* Eliminazione dei files temporanei */
            TempFilesUtils.deleteTempFiles();

            /* Eliminazione della cartella di update */
            try {
                // Recursive delete of the update folder beside the executable. When the folder
                // does not exist the exception is ignored, so the step does nothing after a start
                // without updates.
                Directory.Delete(Application.StartupPath + @"\update", true);
            }
            catch (Exception) {
            }

            /* Avvio di InfoAsilo Sync se non è già in esecuzione */
            bool hInfoSyncApp;
            // The named mutex is only used as a probe. createdNew is true when no process owns
            // that name, and the companion executable is then treated as not running and launched.
            // The handle is closed at once, so this process does not keep the name.
            Mutex hsingleApp = new Mutex(true, "InfoAsilo Sync 0909198513041985", out hInfoSyncApp);
            hsingleApp.Close();
            if (hInfoSyncApp) /* InfoAsilo Sync non è in esecuzione */ {
                RegistryKey hKey;
                string hInfoSyncPercorso;
                try {
                    /* Recupero percorso di installazione di InfoAsilo Sync */
                    hKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\InfoAsilo", false);
                    // The install folder is read from a value under the local-machine key. A
                    // missing key or value throws here, and the catch below treats that like a
                    // failed launch: it logs, warns and closes the program.
                    hInfoSyncPercorso = hKey.GetValue("InfoAsilo Sync").ToString();

                    /* Avvio di info InfoAsilo Sync */
                    Process.Start(new ProcessStartInfo() {
                        FileName = Path.Combine(hInfoSyncPercorso, "InfoAsilo Sync.exe"),
                        WorkingDirectory = hInfoSyncPercorso
                    });

                    /* Chiusura della chiave di registro */
                    hKey.Close();
                }
                catch (Exception) {
                    LogUtils.WriteLocal(@"START ROUTINE: Errore durante l'avvio di InfoAsilo Sync.");
                    MessageBox.Show(InfoAsilo_View.Properties.Resources.InfoAsiloSyncError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // exitRun is set before Close so that handlers checking it, such as the guide
                    // and focus-timer handlers, stop acting. Close then runs MainForm_FormClosing,
                    // which calls Environment.Exit, so the return below is not reached in
                    // practice. Every fatal stop in this method follows the same pattern.
                    Program.exitRun = true;
                    Close();
                    return;
                }
            }

            /* Verifica di un aggiornamento appena concluso */
            if (File.Exists(Application.StartupPath + @"\uc.ias")) {
                // The uc.ias file is only a flag: its existence triggers the completion dialog. It
                // is deleted before the dialog is shown, and a failed delete is only logged, so in
                // that case the dialog appears again on the next start.
                LogUtils.WriteLocal(@"START ROUTINE: Rilavato aggiornamento appena concluso.");

                /* Eliminazione del file di notifica */
                try {
                    File.Delete(Application.StartupPath + @"\uc.ias");
                }
                catch (Exception) {
                    LogUtils.WriteLocal(@"START ROUTINE: Errore durante l'eliminazione del file di notifica aggiornamento concluso.");
                }

                /* Notifica visuale aggiornamento concluso */
                AggiornamentoComplete hAggCompForm = new AggiornamentoComplete();
                hAggCompForm.ShowDialog();
            }

            /* Verifica se è un primo avvio */
            bool hTryOpzioniFromFile = false;
            // fs.ias marks a first start. It is deleted only after configuration and registration
            // succeed, so cancelling any earlier dialog leaves it in place and the whole
            // first-start sequence runs again next time.
            if (File.Exists(Application.StartupPath + @"\fs.ias")) {
                firstStart = true;
                LogUtils.WriteLocal(@"START ROUTINE: Inizio procedura di primo avvio.");

                /* Benvenuto */
                Benvenuto hBenvenutoForm = new Benvenuto();
                hBenvenutoForm.Owner = this;
                hBenvenutoForm.ShowDialog();

                /* Messaggio suggerimenti tastiera */
                ScorciatoieTastiera hScorciatoieTastieraForm = new ScorciatoieTastiera();
                hScorciatoieTastieraForm.ShowDialog();

                /* Auto configurazione database */
                AutoConfigDB hAutoConfigDB = new AutoConfigDB();
                // The form first tries getConnection(true) without being shown. Only when that
                // returns false is the same form shown modally for manual configuration, and it is
                // disposed either way.
                bool hAutoConfigDBOk = hAutoConfigDB.getConnection(true);
                if (!hAutoConfigDBOk) /* Connessione non riuscita, è necessario configurarla manualmente */ {
                    hAutoConfigDB.ShowDialog();
                }
                hAutoConfigDB.Dispose();

                /* Connessione al database */
                this.database = new InfoNidoDB();
                // The connection is built from the options store, which the configuration form
                // above can update. If any of the four values is missing, Connect is skipped and
                // database_connect_ok stays false.
                string hHost = OpzioniUtils.getValue("database", "host");
                string hUser = OpzioniUtils.getValue("database", "user");
                string hPass = OpzioniUtils.getValue("database", "pass");
                string hSchema = OpzioniUtils.getValue("database", "schema");
                bool database_connect_ok = false;
                if (hHost != null && hUser != null && hPass != null && hSchema != null) {
                    if (database.Connect(hHost, hUser, hPass, hSchema)) {
                        database_connect_ok = true;
                    }
                }

                /* Gestione del caso in cui non sia stato possibile connettersi al database utilizzando il file opzioni.ias */
                if (!database_connect_ok && (database.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.GENERAL_ERROR)) {
                    /* Opzioni viewer, consentire connessione database fissa */
                    Opzioni hOpzioniForm = new Opzioni();
                    // The result object is taken before ShowDialog and read after it, so the
                    // dialog must fill in this same instance. A false databaseOk leaves
                    // startRoutine at this point.
                    OpzioniResult hOpzioniResult = hOpzioniForm.Result;
                    hOpzioniForm.setType(Opzioni.Type.DB_FIXED);
                    hOpzioniForm.setParent(this);
                    hOpzioniForm.setDatabase(this.database);
                    hOpzioniForm.ShowDialog();
                    if (!hOpzioniResult.databaseOk) {
                        return;
                    }
                }

                /* Registrazione/attivazione del programma */
                LicenseRegMode hLicenseRegModeForm = new LicenseRegMode();
                // Same result-object pattern as the options dialog: the registration form fills
                // regOk in the instance taken before ShowDialog, and a false value stops
                // startRoutine before the first-start marker is removed.
                LicenseRegModeResult hLicenseRegModeResult = hLicenseRegModeForm.Result;
                hLicenseRegModeForm.setDatabase(this.database);
                hLicenseRegModeForm.setParent(this);
                hLicenseRegModeForm.ShowDialog();
                if (!hLicenseRegModeResult.regOk) {
                    return;
                }

                /* Si elimina il file del primo avvio */
                try {
                    File.Delete(Application.StartupPath + @"\fs.ias");
                }
                catch (Exception) {
                    LogUtils.WriteLocal(@"START ROUTINE: Errore durante l'eliminazione del file di primo avvio.");
                }

                LogUtils.WriteLocal(@"START ROUTINE: Procedura di primo avvio terminata correttamente.");
            }
            else {
                hTryOpzioniFromFile = true;
            }

            /* Schermata di presentazione */
            PresentationForm hPresForm = new PresentationForm();
            // manageDbConnection receives the connection from this window and closes the window,
            // which ends this ShowDialog. After this line database holds whatever connection the
            // window produced.
            hPresForm.connectionDbFinish += new EventHandler(this.manageDbConnection);
            hPresForm.ShowDialog();

            /* Verifica dello stato della connessione al database */
            if (database.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.GENERAL_ERROR) {
                MessageBox.Show(InfoAsilo_View.Properties.Resources.databaseConnectionError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                /* Opzioni viewer, connessione database fissa */
                Opzioni hOpzioniForm = new Opzioni();
                OpzioniResult hOpzioniResult = hOpzioniForm.Result;
                hOpzioniForm.setType(Opzioni.Type.DB_FIXED);
                hOpzioniForm.setParent(this);
                hOpzioniForm.setDatabase(this.database);
                hOpzioniForm.ShowDialog();
                if (!hOpzioniResult.databaseOk) {
                    /* L'utente ha deciso di uscire dal programma */
                    return;
                }
            }

            /* Aggiornamento della data dei dati demo */
            if (DBUtils.shiftDemoDataDate(database)) {
                // shiftDemoDataDate reports whether it moved the demo data dates; the result is
                // only logged.
                LogUtils.WriteLocal(@"START ROUTINE: Procedura di aggiornamento delle date dei dati DEMO terminata correttamente.");
            }

            /* Messaggio suggerimenti tastiera.
               Viene mostrato se non si tratta di un primo avvio e i suggerimenti non sono stati disabilitati.
            */
            string hSugg = OpzioniUtils.getValue("infoView", "suggerimenti");
            // hTryOpzioniFromFile is true only when the first-start branch was skipped, so the
            // shortcuts dialog is not shown twice in one start. A missing option counts as
            // enabled, like "1".
            if (hTryOpzioniFromFile) {
                if (hSugg == null || hSugg.CompareTo("1") == 0) {
                    ScorciatoieTastiera hScorciatoieTastieraForm = new ScorciatoieTastiera();
                    hScorciatoieTastieraForm.ShowDialog();
                }
            }

            /*  CONTROLLI LICENZA */
            bool hLicenseControlFail = false; // Se vero, controlli locali fallimentari, quindi inutile insistere con controlli remoti
            // hLicenseControlFail covers the local checks (serial file, CPU, version digits,
            // registry), hLicenseControlFailDb the database records, and
            // hLicenseControlFailDbDemoLimit the demo start limit. Each later check runs only
            // while the first two are false, so the first failure skips every remaining check.
            bool hLicenseControlFailDb = false;
            bool hLicenseControlFailDbDemoLimit = false;

            /* Controlli licenza su disco e registro di Windows.
               Il codice cpu memorizzato insieme al seriale viene confrontato con quello effettivamente presente sulla macchina.
               Due cifre del codice seriale vengono confrontate con la versione del programma per stabilire la compatibilità della licenza.
            */
            DataTable hSerialCPU = CodLicenzeUtils.getLocalSerial();
            // getLocalSerial returns a table whose first row holds the cpu and seriale columns. A
            // null table or a missing column counts as a failed local check before any value is
            // compared.
            bool hControlResult = true;
            // Controlli locali
            if (hSerialCPU == null || !hSerialCPU.Columns.Contains("cpu")) { // Il file del seriale non esiste
                hControlResult = false;
            }
            else if (!hSerialCPU.Rows[0]["cpu"].ToString().Equals(CodLicenzeUtils.getProcessorID())) { // Il Processore attualmente attivo non è quello inserito all'interno del file del seriale
                hControlResult = false;
            }
            if (hSerialCPU == null || !hSerialCPU.Columns.Contains("seriale")) { // Il file del seriale non esiste
                hControlResult = false;
            }
            else if (!hSerialCPU.Rows[0]["seriale"].ToString().Substring(7, 2).Equals(SoftwareUtils.getMajorVersionNumber().Substring(0, 2))) { // Le cifre del seriale non sono compatibili con la versione del programma
                hControlResult = false;
            }
            if (!hControlResult) {
                hLicenseControlFail = true;
                LogUtils.WriteLocal(@"START ROUTINE: Errore durante la verifica locale della licenza.");
            }

            // Controllo del seriale presente sul registro di windows
            if (!hLicenseControlFail && !hLicenseControlFailDb) {
                try {
                    bool hInfoSyncSeriale = false;
                    // Some value under the local-machine key must be named exactly like the serial
                    // and hold this program's startup path. A matching name with another path
                    // counts as a failure, so the same serial registered for a different install
                    // folder fails here.
                    RegistryKey hKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\InfoAsilo", false);
                    foreach (string hValName in hKey.GetValueNames()) {
                        if (hValName.Equals(hSerialCPU.Rows[0]["seriale"].ToString())) {
                            hInfoSyncSeriale = true;
                            if (!hKey.GetValue(hValName).ToString().Equals(Application.StartupPath)) /* Se non corrisponde al percorso d'installazione corrente, viene considerato falso */ {
                                hInfoSyncSeriale = false;
                            }
                        }
                    }
                    if (!hInfoSyncSeriale) { // Il seriale attuale non è presente nel registro di windows
                        hLicenseControlFail = true;
                        LogUtils.WriteLocal(@"START ROUTINE: Errore durante la verifica della chiave nel registro di Windows.");
                    }
                    hKey.Close();
                }
                catch (Exception) {
                    hLicenseControlFail = true;
                    LogUtils.WriteLocal(@"START ROUTINE: Errore durante la verifica della chiave nel registro di Windows.");
                }
            }

            // Controlli su database
            if (!hLicenseControlFail && !hLicenseControlFailDb) {
                // The database checks read one field at a time through getDatabaseSerialInfo with
                // a table and column name. In order they compare the stored serial, the stored
                // CPU, the block flag and the partial-start counter, and a null result fails the
                // check.
                string hSeriale = CodLicenzeUtils.getDatabaseSerialInfo(database, hSerialCPU.Rows[0]["seriale"].ToString(), "codici", "seriale");
                if (hSeriale == null || !hSeriale.Equals(hSerialCPU.Rows[0]["seriale"].ToString())) { // Il seriale attuale non è presente nel database
                    hLicenseControlFailDb = true;
                    LogUtils.WriteLocal(@"START ROUTINE: Errore durante la verifica del codice seriale memorizzato nelle informazioni contenute nel database.");
                }
            }
            if (!hLicenseControlFail && !hLicenseControlFailDb) {
                string hCPU = CodLicenzeUtils.getDatabaseSerialInfo(database, hSerialCPU.Rows[0]["seriale"].ToString(), "codici", "cpu");
                if (hCPU == null || !hCPU.Equals(CodLicenzeUtils.getProcessorID())) { // Il codice cpu dei record del database non corrisponde a quello attivo
                    hLicenseControlFailDb = true;
                    LogUtils.WriteLocal(@"START ROUTINE: Errore durante la verifica del codice cpu memorizzato nelle informazioni contenute nel database.");
                }
            }
            if (!hLicenseControlFail && !hLicenseControlFailDb) {
                string hBlocco = CodLicenzeUtils.getDatabaseSerialInfo(database, hSerialCPU.Rows[0]["seriale"].ToString(), "stato", "blocco");
                // The licence passes only when blocco is exactly "0"; any other text, including an
                // empty value, marks it blocked.
                if (hBlocco == null || !hBlocco.Equals("0")) { // Il seriale risulta bloccato
                    hLicenseControlFailDb = true;
                    LogUtils.WriteLocal(@"START ROUTINE: Errore durante la verifica del blocco licenza, licenza bloccata.");
                }
            }
            if (!hLicenseControlFail && !hLicenseControlFailDb) {
                string hStartParz = CodLicenzeUtils.getDatabaseSerialInfo(database, hSerialCPU.Rows[0]["seriale"].ToString(), "contatori", "startParz");
                int hStartParzInt = 0;
                try {
                    // On a parse failure hStartParzInt keeps its initial 0, so the range checks
                    // below pass and only the parse failure itself is recorded.
                    hStartParzInt = Int32.Parse(hStartParz);
                }
                catch (Exception) {
                    hLicenseControlFailDb = true;
                    LogUtils.WriteLocal(@"START ROUTINE: Errore durante la verifica del numero di avvii parziali, conversione in Integer non possibile.");
                }
                // Every licence accepts 0 to 200 partial starts. A demo licence is limited further
                // to 40: a stored value of 41 on a demo sets the demo-limit flag while still
                // passing the 200 check.
                if (hStartParzInt < 0 || hStartParzInt > 200) { // Il numero di avvii parziali non risulta accettabile
                    hLicenseControlFailDb = true;
                    LogUtils.WriteLocal(@"START ROUTINE: Errore durante la verifica del numero di avvii parziali, numero di avvii superiore al massimo consentito.");
                }
                if (hStartParzInt < 0 || hStartParzInt > 40) { // Il numero di avvii parziali non risulta accettabile
                    if (CodLicenzeUtils.checkLocalDemo()) { // Licenza DEMO
                        hLicenseControlFailDbDemoLimit = true;
                        LogUtils.WriteLocal(@"START ROUTINE: Errore durante la verifica del numero di avvii parziali, numero di avvii superiore al massimo consentito per la versione demo del programma.");
                    }
                }
            }

            // Recovery order: the demo limit wins and opens the demo dialog. Otherwise a local
            // failure, or a database failure for a serial whose client code equals the one literal
            // tested, forces registration. Any other database failure opens the renewal form. Each
            // form returns from startRoutine unless it reports success.
            if (hLicenseControlFail || hLicenseControlFailDbDemoLimit || hLicenseControlFailDb) {
                if (hLicenseControlFailDbDemoLimit) {
                    /* Si è giunti al limite di avvii massimi consentiti nel pacchetto Demo */
                    MaxAvviiDemo hMaxAvviiDemoForm = new MaxAvviiDemo();
                    MaxAvviiDemoResult hMaxAvviiDemoFormResult = hMaxAvviiDemoForm.Result;
                    hMaxAvviiDemoForm.setDatabase(this.database);
                    hMaxAvviiDemoForm.ShowDialog();
                    if (!hMaxAvviiDemoFormResult.regOk) {
                        return;
                    }
                }
                else if (hLicenseControlFail || (hLicenseControlFailDb && CodLicenzeUtils.getCodCliente(hSerialCPU.Rows[0]["seriale"].ToString()).Equals("XX002"))) {
                    /* Si forza la registrazione del dispositivo */
                    MessageBox.Show(InfoAsilo_View.Properties.Resources.licenzaCheckErrorReg, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LicenseRegMode hLicenseRegModeForm = new LicenseRegMode();
                    LicenseRegModeResult hLicenseRegModeResult = hLicenseRegModeForm.Result;
                    hLicenseRegModeForm.setDatabase(this.database);
                    hLicenseRegModeForm.setParent(this);
                    hLicenseRegModeForm.ShowDialog();
                    if (!hLicenseRegModeResult.regOk) {
                        return;
                    }
                }
                else {
                    /* Licenza esaurita. Bisogna raggiungere l'attivazione/rinnovo licenza all'interno del database */
                    MessageBox.Show(InfoAsilo_View.Properties.Resources.licenzaCheckErrorRinnovo, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AttivazioneLicenza hAttivazioneLicenzaForm = new AttivazioneLicenza();
                    AttivazioneLicenzaResult hAttivazioneLicenzaFormResult = hAttivazioneLicenzaForm.Result;
                    hAttivazioneLicenzaForm.setParent(this);
                    hAttivazioneLicenzaForm.setClose(AttivazioneLicenza.close.ALL);
                    hAttivazioneLicenzaForm.setDatabase(database);
                    hAttivazioneLicenzaForm.setType(AttivazioneLicenza.type.RINNOVO);
                    hAttivazioneLicenzaForm.ShowDialog();
                    if (!hAttivazioneLicenzaFormResult.regOk) {
                        return;
                    }
                }
            }

            // Aggiornamento della versione registrata all'interno delle tabelle database
            hSerialCPU = CodLicenzeUtils.getLocalSerial();
            // The serial is read again after the dialogs above, so the version updates and
            // counters below use the serial currently on disk. The database records then receive
            // the running major version and full version.
            CodLicenzeUtils.refreshDatabaseSerial(database, hSerialCPU.Rows[0]["seriale"].ToString(), "versione", "mVer", SoftwareUtils.getMajorVersionNumber());
            CodLicenzeUtils.refreshDatabaseSerial(database, hSerialCPU.Rows[0]["seriale"].ToString(), "versione", "ver", SoftwareUtils.getVersionNumber());

            /* Aggiornamento dei contatori del database. 
               Aggiornamento degli avvii di programma parziali e totali.
               Apertura della form di visualizzazione degli avvii rimanenti in caso di demo o crediti residui. */
            object hTimeResult = null;
            // dataLastStart prefers the server clock and falls back to the local clock when there
            // is no connection or no time is returned. The text is the short date, a space and the
            // short time in the current culture.
            if (database.isConnect()) {
                hTimeResult = database.getCurrentTime();
            }
            string hDataMin = "";
            if (hTimeResult != null) {
                hDataMin = ((DateTime)hTimeResult).ToShortDateString() + " " + ((DateTime)hTimeResult).ToShortTimeString();
            }
            else {
                hDataMin = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            }
            CodLicenzeUtils.refreshDatabaseSerial(database, hSerialCPU.Rows[0]["seriale"].ToString(), "stato", "dataLastStart", hDataMin);
            try {
                string hTmpStartParz = CodLicenzeUtils.getDatabaseSerialInfo(database, hSerialCPU.Rows[0]["seriale"].ToString(), "contatori", "startParz");
                // Counters are stored as text, read, incremented and written back, so "12" becomes
                // "13". A non-numeric value skips the write, and the failure is logged.
                int hTmpStartParzInt = Int32.Parse(hTmpStartParz) + 1;
                CodLicenzeUtils.refreshDatabaseSerial(database, hSerialCPU.Rows[0]["seriale"].ToString(), "contatori", "startParz", hTmpStartParzInt.ToString());
            }
            catch (Exception) {
                hLicenseControlFailDb = true;
                LogUtils.WriteLocal(@"START ROUTINE: Errore durante l'aggiornamento del numero di avvii parziali, conversione in Integer non possibile.");
            }
            try {
                string hTmpStartTot = CodLicenzeUtils.getDatabaseSerialInfo(database, hSerialCPU.Rows[0]["seriale"].ToString(), "contatori", "startTot");
                int hTmpStartTotInt = Int32.Parse(hTmpStartTot) + 1;
                CodLicenzeUtils.refreshDatabaseSerial(database, hSerialCPU.Rows[0]["seriale"].ToString(), "contatori", "startTot", hTmpStartTotInt.ToString());
            }
            catch (Exception) {
                LogUtils.WriteLocal(@"START ROUTINE: Errore durante l'aggiornamento del numero di avvii totali, conversione in Integer non possibile.");
            }
            try {
                // The counter is re-read after the increment, so the numbers shown include this
                // start. For example, with 35 stored before this start, the value is now 36 and
                // the demo dialog shows 41 - 36 = 5 remaining starts, unless this is a first
                // start.
                string hTmpStartParz = CodLicenzeUtils.getDatabaseSerialInfo(database, hSerialCPU.Rows[0]["seriale"].ToString(), "contatori", "startParz");
                int hTmpStartParzInt = Int32.Parse(hTmpStartParz);
                if (CodLicenzeUtils.checkLocalDemo() && !firstStart) {
                    AvviiRimanentiDemo hAvviiRimanentiDemoForm = new AvviiRimanentiDemo();
                    hAvviiRimanentiDemoForm.setDatabase(database);
                    hAvviiRimanentiDemoForm.SetAvviiRimanenti(41 - hTmpStartParzInt);
                    hAvviiRimanentiDemoForm.ShowDialog();
                }
                // Above 370 partial starts, any licence also shows the starts left before 401. For
                // example, 380 shows 401 - 380 = 21.
                if (hTmpStartParzInt > 370) {
                    AvviiRimanenti hAvviiRimanentiForm = new AvviiRimanenti();
                    hAvviiRimanentiForm.setDatabase(database);
                    hAvviiRimanentiForm.SetAvviiRimanenti(401 - hTmpStartParzInt);
                    hAvviiRimanentiForm.ShowDialog();
                }
            }
            catch (Exception) {
                LogUtils.WriteLocal(@"START ROUTINE: Errore durante la verifica del numero di avvii parziali, conversione in Integer non possibile. Apertura della finestra di visualizzazione degli avvii rimanenti interrotta.");
            }

            /* Controlli aggiornamenti */
            string hDbHost = OpzioniUtils.getValue("database", "host");
            string hDbUser = OpzioniUtils.getValue("database", "user");
            string hDbPass = OpzioniUtils.getValue("database", "pass");
            string hDbSchema = OpzioniUtils.getValue("database", "schema");
            if (hDbHost == null || hDbUser == null || hDbPass == null || hDbSchema == null) /* Non ci sono le credenziali per la connessione al database */ {
                LogUtils.WriteLocal(@"START ROUTINE: Errore durante il recupero delle credenziali di connessione al database. Procedura di aggiornamento interrotta.");
                MessageBox.Show(InfoAsilo_View.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Program.exitRun = true;
                Close();
                return;
            }
            // Builds the one-row table named "database" with host, user, pass and schema columns
            // that getInstallFileList receives. The first returned DataSet has an "install" table
            // whose aggiornamentoID, nome, ver and status columns are used below.
            DataTable hDbDescrizione = new DataTable("database");
            hDbDescrizione.Columns.Add("host");
            hDbDescrizione.Columns.Add("user");
            hDbDescrizione.Columns.Add("pass");
            hDbDescrizione.Columns.Add("schema");
            hDbDescrizione.Rows.Add(new string[] { hDbHost, hDbUser, hDbPass, hDbSchema });
            DataSet[] hAggiornamentoInstallFiles = AggiornamentiUtils.getInstallFileList(hDbDescrizione, null);
            bool hAggForzato = false;

            System.Version hVerProgr = new System.Version(SoftwareUtils.getVersionNumber());
            // VERSIONMIN from the last connect marks the program as older than the database
            // accepts, which turns the program update into a forced one.
            if (database.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMIN) { // Versione del programma troppo datata
                hAggForzato = true;
                LogUtils.WriteLocal("START ROUTINE: Rilevata versione del programma troppo datata. Procedura di aggiornamento forzato attivata.");
            }

            // strVersioni[0] is the minimum and strVersioni[1] the maximum database version this
            // program accepts. A null result stops the program before any comparison.
            string[] strVersioni = AggiornamentiUtils.getCompatibility(database, "Database");
            if (strVersioni == null) /* Versioni attuali */ {
                LogUtils.WriteLocal(@"START ROUTINE: Errore durante il recupero delle compatibilità minime e massime del database. Procedura di aggiornamento interrotta.");
                MessageBox.Show(InfoAsilo_View.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Program.exitRun = true;
                Close();
                return;
            }
            MySqlCommand hDbVersionQuery = new MySqlCommand("SELECT dbVer FROM softwareInfo");
            InfoNidoResult hDbVersionResult = database.getResult(hDbVersionQuery);
            // softwareInfo must contain exactly one row. Its dbVer is the installed schema
            // version, which is compared below with the minimum and the maximum.
            if (hDbVersionResult.dataTable.Rows.Count != 1) /* Versioni attuali */ {
                LogUtils.WriteLocal(@"START ROUTINE: Errore durante il recupero dell'attuale versione del Database. Procedura di aggiornamento interrotta.");
                MessageBox.Show(InfoAsilo_View.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Program.exitRun = true;
                Close();
                return;
            }
            System.Version hVerDatabaseDatabase = new System.Version(hDbVersionResult.dataTable.Rows[0]["dbVer"].ToString());
            bool hAggFrzDb = false;

            /* Nel caso in cui la versione minima accettata dalla versione database risulti maggiore a quella attuale si rende necessario l'aggiornamento forzato */
            System.Version hVerDatabaseAG = new System.Version(strVersioni[0]);
            if (hVerDatabaseAG.CompareTo(hVerDatabaseDatabase) > 0) { // Si rilascia un messaggio che informi della necessità di effettuare l'aggiornamento forzato:
                hAggFrzDb = true;
                LogUtils.WriteLocal(@"START ROUTINE: Rilevata versione del database troppo datata. Procedura di aggiornamento forzato attivata.");
            }

            /* Si eliminano dalla lista gli aggiornamenti il cui stato non risulta OK */
            DataRow[] hAggNonOk = hAggiornamentoInstallFiles[0].Tables["install"].Select("status <> 'OK'");
            // Any update ID with at least one row whose status is not 'OK' is removed completely.
            // With rows (5, OK), (5, ERR) and (6, OK), both ID 5 rows are deleted and only ID 6
            // remains.
            string[] hAgg0eliminare = new string[hAggNonOk.Length];
            for (int hDataIndex = 0; hDataIndex < hAggNonOk.Length; hDataIndex++) {
                hAgg0eliminare[hDataIndex] = hAggNonOk[hDataIndex]["aggiornamentoID"].ToString();
            }
            int hAgg0index = 0;
            foreach (string hAggID in hAgg0eliminare) {
                hAgg0index = 0;
                // The index advances only when the row is kept. Delete on a newly added row
                // removes it and shifts the next row into the same index. On an unchanged row it
                // only marks the row Deleted, and the next pass skips that row through the
                // RowState test.
                while (hAggiornamentoInstallFiles[0].Tables["install"].Rows.Count > 0 && hAgg0index < hAggiornamentoInstallFiles[0].Tables["install"].Rows.Count) {
                    if (hAggiornamentoInstallFiles[0].Tables["install"].Rows[hAgg0index].RowState != DataRowState.Deleted && hAggiornamentoInstallFiles[0].Tables["install"].Rows[hAgg0index]["aggiornamentoID"].ToString().CompareTo(hAggID) == 0) {
                        hAggiornamentoInstallFiles[0].Tables["install"].Rows[hAgg0index].Delete();
                    }
                    else {
                        hAgg0index++;
                    }
                }
            }

            /* Ricerca dell'id più alto del db */
            int hDbID = -1;
            foreach (DataRow hDataRow in hAggiornamentoInstallFiles[0].Tables["install"].Rows) {
                // hDbID ends as the highest ID among the surviving rows, or -1 when none remain.
                // Int32.Parse expects every aggiornamentoID to be numeric.
                if (hDataRow.RowState != DataRowState.Deleted && hDbID < Int32.Parse(hDataRow["aggiornamentoID"].ToString())) {
                    hDbID = Int32.Parse(hDataRow["aggiornamentoID"].ToString());
                }
            }

            /* Ricerca dell'avviso db con id più alto */
            bool hAggiornamentoDisponibileDB = false;
            System.Version hDbDatabaseVersion = new System.Version("1.0.0.0"); // Può anche non esserci la versione, quindi si inizializza per default a 1.0.0.0
            foreach (DataRow hDataRow in hAggiornamentoInstallFiles[0].Tables["install"].Rows) {
                if (hDataRow.RowState != DataRowState.Deleted && hDataRow["aggiornamentoID"].ToString().CompareTo(hDbID.ToString()) == 0 && hDataRow["nome"].ToString().CompareTo("Database") == 0) {
                    hDbDatabaseVersion = new System.Version(hDataRow["ver"].ToString());
                }
            }
            if (hVerDatabaseDatabase.CompareTo(hDbDatabaseVersion) < 0) {
                hAggiornamentoDisponibileDB = true;
            }

            /* Ricerca dell'avviso prog con id più alto */
            bool hAggiornamentoDisponibilePROGR = false;
            System.Version hPrDatabaseVersion = new System.Version("1.0.0.0"); // Può anche non esserci la versione, quindi si inizializza per default a 1.0.0.0
            foreach (DataRow hDataRow in hAggiornamentoInstallFiles[0].Tables["install"].Rows) {
                // The program row is matched by a name equal to SoftwareUtils.getNameVersion(),
                // the same string used for the window title and the message boxes. Its version is
                // compared with the running one in the same way as the database row.
                if (hDataRow.RowState != DataRowState.Deleted && hDataRow["aggiornamentoID"].ToString().CompareTo(hDbID.ToString()) == 0 && hDataRow["nome"].ToString().CompareTo(SoftwareUtils.getNameVersion()) == 0) {
                    hPrDatabaseVersion = new System.Version(hDataRow["ver"].ToString());
                }
            }
            if (hVerProgr.CompareTo(hPrDatabaseVersion) < 0) {
                hAggiornamentoDisponibilePROGR = true;
            }

            /* In caso di aggiornamento forzato ma senza alcun riscontro da aggiornamenti lato database, il controllo non va avanti */
            if ((hAggForzato && !hAggiornamentoDisponibilePROGR) || (hAggFrzDb && !hAggiornamentoDisponibileDB)) {
                if (hAggForzato && !hAggiornamentoDisponibilePROGR) {
                    LogUtils.WriteLocal(@"START ROUTINE: Errore durante la procedura di aggiornamento. L'aggiornamento forzato del programma non ha potuto recuperare alcun aggiornamento valido dal database. Procedura di aggiornamento interrotta.");
                }
                if (hAggFrzDb && !hAggiornamentoDisponibileDB) {
                    LogUtils.WriteLocal(@"START ROUTINE: Errore durante la procedura di aggiornamento. L'aggiornamento forzato del database non ha potuto recuperare alcun aggiornamento valido dal database. Procedura di aggiornamento interrotta.");
                }
                MessageBox.Show(InfoAsilo_View.Properties.Resources.aggiornamentiForzatoNonDisp, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Program.exitRun = true;
                Close();
                return;
            }
            /* L'aggiornamento forzato del database può essere effettuato soltanto da Admin */
            if (hAggFrzDb) {
                // Reaching this line means the database is below its minimum and an update row
                // exists. This program still does not install it: it stops, and the message says
                // the step is only possible elsewhere.
                LogUtils.WriteLocal(@"START ROUTINE: Errore durante la procedura di aggiornamento. L'aggiornamento forzato del database può essere eseguito solo su Admin. Procedura di aggiornamento interrotta.");
                MessageBox.Show(InfoAsilo_View.Properties.Resources.aggiornamentiDbOnlyAdmin, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Program.exitRun = true;
                Close();
                return;
            }

            /* In presenza di un aggiornamento del database non si procede con alcun aggiornamento */
            if (hAggiornamentoDisponibileDB) {
                hAggiornamentoDisponibileDB = false;
                hAggiornamentoDisponibilePROGR = false;
            }

            // The dialog is told whether the update is forced and which parts it covers, and it
            // always receives hDbID. A false installOk returns from startRoutine, and the program
            // continues with the installed versions.
            if (hAggiornamentoDisponibilePROGR || hAggiornamentoDisponibileDB) {
                AggiornamentoView hInfoAggiornamenti = new AggiornamentoView();
                AggiornamentoViewResult hInfoAggiornamentiResult = hInfoAggiornamenti.Result;
                if (hAggForzato || hAggFrzDb) {
                    hInfoAggiornamenti.SetFormType(AggiornamentoView.FormType.FORZATO);
                }
                else {
                    hInfoAggiornamenti.SetFormType(AggiornamentoView.FormType.NON_FORZATO);
                }
                if (hAggiornamentoDisponibileDB && !hAggiornamentoDisponibilePROGR) {
                    hInfoAggiornamenti.SetAgg(AggiornamentoView.AggType.DB, hDbID);
                }
                if (hAggiornamentoDisponibilePROGR && !hAggiornamentoDisponibileDB) {
                    hInfoAggiornamenti.SetAgg(AggiornamentoView.AggType.PROGR, hDbID);
                }
                if (hAggiornamentoDisponibilePROGR) {
                    if (hAggiornamentoDisponibileDB) {
                        hInfoAggiornamenti.SetAgg(AggiornamentoView.AggType.PROGR_DB, hDbID);
                    }
                }
                hInfoAggiornamenti.setParent(this);
                hInfoAggiornamenti.ShowDialog();
                if (!hInfoAggiornamentiResult.installOk) {
                    return;
                }

                InfoNidoDB database_update;
                database_update = new InfoNidoDB();
                // A second connection to the separate update schema, with the same host and
                // credentials. Only a GENERAL_ERROR status is treated as fatal; other failure
                // statuses go on to the query.
                if (!database_update.Connect(hDbHost, hDbUser, hDbPass, "infoasilo_update")) {
                    if (database_update.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.GENERAL_ERROR) {
                        LogUtils.WriteLocal(@"START ROUTINE: Errore durante la connessione al database degli aggiornamenti per prelevare la tabella aggiornamenti aggiornata. Procedura di aggiornamento interrotta.");
                        MessageBox.Show(InfoAsilo_View.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.exitRun = true;
                        Close();
                        return;
                    }
                }
                MySqlCommand hDatabaseVersionaggiornamenti = new MySqlCommand("SELECT infoAggXML FROM aggiornamenti WHERE id=?id");
                hDatabaseVersionaggiornamenti.Parameters.AddWithValue("?id", hDbID);
                InfoNidoResult hDatabaseVersionaggiornamentiResult = database_update.getResult(hDatabaseVersionaggiornamenti);
                // The infoAggXML of the chosen update ID must exist exactly once. It is copied
                // into softwareInfo on the main database before any installer is fetched, and a
                // failed write stops the program.
                if (hDatabaseVersionaggiornamentiResult.dataTable.Rows.Count != 1) {
                    LogUtils.WriteLocal(@"START ROUTINE: Errore durante il prelievo della tabella aggiornamenti aggiornata. Procedura di aggiornamento interrotta.");
                    MessageBox.Show(InfoAsilo_View.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.exitRun = true;
                    Close();
                    return;
                }

                /* Xml degli avvisi aggiornato riscritto nel database */
                hDatabaseVersionaggiornamenti = new MySqlCommand("UPDATE softwareInfo SET infoAggXML=?infoAggXML");
                hDatabaseVersionaggiornamenti.Parameters.AddWithValue("?infoAggXML", hDatabaseVersionaggiornamentiResult.dataTable.Rows[0]["infoAggXML"].ToString());
                if (!database.update(hDatabaseVersionaggiornamenti)) {
                    LogUtils.WriteLocal(@"START ROUTINE: Errore durante l'aggiornamento della tabella aggiornamenti. Procedura di aggiornamento interrotta.");
                    MessageBox.Show(InfoAsilo_View.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.exitRun = true;
                    Close();
                    return;
                }

                // The folder is created relative to the current working directory, and the
                // installer files below are written inside it under that relative path.
                if (!Directory.Exists("update")) {
                    Directory.CreateDirectory("update");
                }
                if (hAggiornamentoDisponibilePROGR) {
                    hDatabaseVersionaggiornamenti = new MySqlCommand("SELECT exec, hash FROM install WHERE aggiornamentoID=?id AND nome=?nome");
                    hDatabaseVersionaggiornamenti.Parameters.AddWithValue("?id", hDbID);
                    hDatabaseVersionaggiornamenti.Parameters.AddWithValue("?nome", SoftwareUtils.getNameVersion());
                    // The installer query may run for up to 300 seconds. A wait window covers the
                    // blocking call, which runs on the UI thread.
                    hDatabaseVersionaggiornamenti.CommandTimeout = 300;
                    Attesa hAttesa3 = new Attesa();
                    hAttesa3.Show(true);
                    hDatabaseVersionaggiornamentiResult = database_update.getResult(hDatabaseVersionaggiornamenti);
                    hAttesa3.Close();
                    if (hDatabaseVersionaggiornamentiResult.dataTable.Rows.Count != 1 || hDatabaseVersionaggiornamentiResult.dataTable.Rows[0]["exec"] is DBNull) {
                        LogUtils.WriteLocal(@"START ROUTINE: Errore durante il prelievo dell'eseguibile di installazione dell'aggiornamento di programma dal database. Procedura di aggiornamento interrotta.");
                        MessageBox.Show(InfoAsilo_View.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.exitRun = true;
                        Close();
                        return;
                    }
                    try {
                        // The blob is written to disk, read back from the file, and its MD5 text
                        // compared exactly with the stored hash, so the check covers the file as
                        // written. A write error, a read error or a mismatch falls into the catch
                        // and stops the program.
                        FileStream fs = new FileStream("update\\prg.exe", FileMode.Create);
                        fs.Write((byte[])hDatabaseVersionaggiornamentiResult.dataTable.Rows[0]["exec"], 0, ((byte[])hDatabaseVersionaggiornamentiResult.dataTable.Rows[0]["exec"]).Length);
                        fs.Close();
                        FileStream fs2 = new FileStream("update\\prg.exe", FileMode.Open);
                        byte[] data2 = new byte[fs2.Length];
                        fs2.Read(data2, 0, (int)fs2.Length);
                        fs2.Close();
                        /* Verifica hash contro manomissioni su effettuazione aggiornamento */
                        if (hDatabaseVersionaggiornamentiResult.dataTable.Rows[0]["hash"].ToString().CompareTo(CodLicenzeUtils.getMD5(data2)) != 0) {
                            throw new Exception("Hash errato");
                        }
                    }
                    catch (Exception) {
                        LogUtils.WriteLocal(@"START ROUTINE: Errore durante il prelievo dell'eseguibile di installazione dell'aggiornamento di programma dal database. Scrittura su file locale non eseguita o hash errato. Procedura di aggiornamento interrotta.");
                        MessageBox.Show(InfoAsilo_View.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.exitRun = true;
                        Close();
                        return;
                    }
                }

                if (hAggiornamentoDisponibileDB) {
                    // Same fetch, write, read-back and hash check as the program installer, but
                    // for the row named "Database" and written as db.exe.
                    hDatabaseVersionaggiornamenti = new MySqlCommand("SELECT exec, hash FROM install WHERE aggiornamentoID=?id AND nome=?nome");
                    hDatabaseVersionaggiornamenti.Parameters.AddWithValue("?id", hDbID);
                    hDatabaseVersionaggiornamenti.Parameters.AddWithValue("?nome", "Database");
                    hDatabaseVersionaggiornamenti.CommandTimeout = 300;
                    Attesa hAttesa = new Attesa();
                    hAttesa.Show(true);
                    hDatabaseVersionaggiornamentiResult = database_update.getResult(hDatabaseVersionaggiornamenti);
                    hAttesa.Close();
                    if (hDatabaseVersionaggiornamentiResult.dataTable.Rows.Count != 1 || hDatabaseVersionaggiornamentiResult.dataTable.Rows[0]["exec"] is DBNull) {
                        LogUtils.WriteLocal(@"START ROUTINE: Errore durante il prelievo dell'eseguibile di installazione dell'aggiornamento di programma dal database. Procedura di aggiornamento interrotta.");
                        MessageBox.Show(InfoAsilo_View.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.exitRun = true;
                        Close();
                        return;
                    }
                    try {
                        FileStream fs = new FileStream("update\\db.exe", FileMode.Create);
                        fs.Write((byte[])hDatabaseVersionaggiornamentiResult.dataTable.Rows[0]["exec"], 0, ((byte[])hDatabaseVersionaggiornamentiResult.dataTable.Rows[0]["exec"]).Length);
                        fs.Close();
                        FileStream fs2 = new FileStream("update\\db.exe", FileMode.Open);
                        byte[] data2 = new byte[fs2.Length];
                        fs2.Read(data2, 0, (int)fs2.Length);
                        fs2.Close();
                        /* Verifica hash contro manomissioni su effettuazione aggiornamento */
                        if (hDatabaseVersionaggiornamentiResult.dataTable.Rows[0]["hash"].ToString().CompareTo(CodLicenzeUtils.getMD5(data2)) != 0) {
                            throw new Exception("Hash errato");
                        }
                    }
                    catch (Exception) {
                        LogUtils.WriteLocal(@"START ROUTINE: Errore durante il prelievo dell'eseguibile di installazione dell'aggiornamento di programma dal database. Scrittura su file locale non eseguita o hash errato. Procedura di aggiornamento interrotta.");
                        MessageBox.Show(InfoAsilo_View.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.exitRun = true;
                        Close();
                        return;
                    }
                }
                database_update.Disconnect();

                try {
                    string hArguments = "";
                    if (hAggiornamentoDisponibileDB) {
                        hArguments += "1 \"" + Application.StartupPath + "\\update\\db.exe\" \"" + hDbHost + "\" \"" + hDbSchema + "\" ";
                    }
                    else {
                        hArguments += "0 ";
                    }
                    if (hAggiornamentoDisponibilePROGR) {
                        hArguments += "\"" + Application.StartupPath + "\\update\\prg.exe\"";
                    }
                    ProcessStartInfo hPSI = new ProcessStartInfo();
                    hPSI.FileName = "InfoAsilo InstallBase.exe";
                    hPSI.Arguments = hArguments;
                    hPSI.WorkingDirectory = Application.StartupPath;
                    hPSI.WindowStyle = ProcessWindowStyle.Hidden;
                    if (hAggiornamentoDisponibileDB) {
                        LogUtils.WriteLocal(@"START ROUTINE: Avviata procedura di aggiornamento del database.");
                    }
                    if (hAggiornamentoDisponibilePROGR) {
                        LogUtils.WriteLocal(@"START ROUTINE: Avviata procedura di aggiornamento del programma");
                    }
                    // After the launch, esci closes the forms and Environment.Exit(0) ends the
                    // process even if esci returns. The installer is left running in a hidden
                    // window.
                    Process.Start(hPSI);
                    Program.exitRun = true;
                    esci();
                    System.Environment.Exit(0);
                }
                catch (Exception) {
                    LogUtils.WriteLocal(@"START ROUTINE: Errore durante l'avvio di InfoAsilo InstallBase. Procedura di aggiornamento interrotta.");
                    MessageBox.Show(InfoAsilo_View.Properties.Resources.aggiornamentiGeneralError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.exitRun = true;
                    Close();
                    return;
                }
                return;
            }

            /* Verifica se la versione del database non sia eccessivamente recente per la versione del programma attuale */
            System.Version hDbVersionComp = new System.Version(strVersioni[1]);
            if (hDbVersionComp.CompareTo(hVerDatabaseDatabase) < 0) { // hDbVersionComp < hVerDatabase
                LogUtils.WriteLocal("START ROUTINE: Versione database troppo recente per il sistema. Procedura di avvio del programma interrotta. Versione del database di sistema: " + hVerDatabaseDatabase.ToString() + "\nVersione massima consentita: " + hDbVersionComp.ToString());
                MessageBox.Show(InfoAsilo_View.Properties.Resources.aggiornamentiVerDbTroppoRecenteError + "\n\nVersione del database di sistema: " + hVerDatabaseDatabase.ToString() + "\nVersione massima consentita: " + hDbVersionComp.ToString(), SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Program.exitRun = true;
                Close();
                return;
            }
            else if (database.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMAX) {
                /* Il database è di per se accettabile, però il programma non è compatibile */
                LogUtils.WriteLocal(@"START ROUTINE: Versione programma troppo recente per il sistema. Procedura di avvio del programma interrotta.Versione del programma in uso: " + hVerProgr.ToString());
                // This case is reached only when the schema itself is within range; VERSIONMAX
                // from the last connect then means this program is too new for that database.
                MessageBox.Show(InfoAsilo_View.Properties.Resources.aggiornamentiVerProgrTroppoRecenteError + "\n\nVersione del programma in uso: " + hVerProgr.ToString(), SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Program.exitRun = true;
                Close();
                return;
            }
        }

        public void setDatabase(InfoNidoDB db) {
            // Replaces the shared connection used by later steps; manageDbConnection calls it with
            // the presentation window's result.
            this.database = db;
        }

        void manageDbConnection(Object sender, EventArgs e) {
            // The event argument must be a PresentationEventArgs, or the cast throws. Closing
            // hArgs.window ends the modal presentation window started in startRoutine.
            PresentationEventArgs hArgs = (PresentationEventArgs)e;
            this.setDatabase(hArgs.database);
            hArgs.window.Close();
        }

        /// <summary>
        /// Copies every option into IAViewEngine.opzioni. Missing text values become ""
        /// (keyControlPanel becomes "1234"), flags are true only for exactly "1", and margins
        /// default to 0. Each call also reloads the RFID parameters and, with speech on, creates a
        /// new SpVoice with a randomly chosen voice.
        /// </summary>
        public void loadOpzioni() {
            bool hErr = false;

            /* Database */
            IAViewEngine.opzioni.dbHost = OpzioniUtils.getValue("database", "host");
            if (IAViewEngine.opzioni.dbHost == null) {
                hErr = true;
                IAViewEngine.opzioni.dbHost = "";
            }
            IAViewEngine.opzioni.dbUser = OpzioniUtils.getValue("database", "user");
            if (IAViewEngine.opzioni.dbUser == null) {
                hErr = true;
                IAViewEngine.opzioni.dbUser = "";
            }
            IAViewEngine.opzioni.dbPass = OpzioniUtils.getValue("database", "pass");
            if (IAViewEngine.opzioni.dbPass == null) {
                hErr = true;
                IAViewEngine.opzioni.dbPass = "";
            }
            IAViewEngine.opzioni.dbSchema = OpzioniUtils.getValue("database", "schema");
            if (IAViewEngine.opzioni.dbSchema == null) {
                hErr = true;
                IAViewEngine.opzioni.dbSchema = "";
            }

            /* infoView */
            IAViewEngine.opzioni.viewID = OpzioniUtils.getValue("infoView", "viewID");
            if (IAViewEngine.opzioni.viewID == null) {
                hErr = true;
                IAViewEngine.opzioni.viewID = "";
            }
            IAViewEngine.opzioni.keyControlPanel = OpzioniUtils.getValue("infoView", "keyControlPanel");
            if (IAViewEngine.opzioni.keyControlPanel == null) {
                hErr = true;
                IAViewEngine.opzioni.keyControlPanel = "1234"; // Default
            }

            /* Impostazioni */
            // Scheda bimbo su stampa
            string hTmp20 = OpzioniUtils.getValue("impostazioni", "stampaSchedaBimbo");
            hErr = hTmp20 == null;
            IAViewEngine.opzioni.stampaSchedaBimbo = hTmp20 != null && hTmp20.CompareTo("1") == 0;
            // Tipo lettore RFID
            string hTmp24 = OpzioniUtils.getValue("RFID", "keyboard_vcom");
            hErr = hTmp24 == null;
            // keyboard_vcom equal to "1" selects the virtual COM reader; any other value, or a
            // missing one, selects keyboard emulation. The type is stored before the connection
            // reloads its parameters.
            IAViewEngine.opzioni.tipoRFID = hTmp24 != null && hTmp24.CompareTo("1") == 0 ? tipoLettoreRFID.COM_Virtuale : tipoLettoreRFID.Emul_Tastiera;
            // Parametri comunicazione RFID
            RFIDConn.caricaParametri();
            // Registrazione veloce utilizzando i Tag RFID | NB: Se abilitata sostituisce del tutto la modalità di lettura RFID tradizionale
            string hTmp21 = OpzioniUtils.getValue("impostazioni", "rfidDipRegVeloce");
            hErr = hTmp21 == null;
            IAViewEngine.opzioni.rfidDipRegVeloce = hTmp21 != null && hTmp21.CompareTo("1") == 0;
            // Registrazione de genitori tramite Tag RFID
            string hTmp26 = OpzioniUtils.getValue("impostazioni", "rfidGenRegVeloce");
            hErr = hTmp26 == null;
            IAViewEngine.opzioni.rfidGenRegVeloce = hTmp26 != null && hTmp26.CompareTo("1") == 0;
            // Voce in fase di ingresso/uscita in fase di registrazione veloce dell'accompagnatore
            string hTmp29 = OpzioniUtils.getValue("impostazioni", "speech");
            hErr = hTmp29 == null;
            IAViewEngine.opzioni.speechActive = hTmp29 != null && hTmp29.CompareTo("1") == 0;
            // The voice starts at rate 0 and volume 100, and speechChangeVoice then picks the
            // voice. Any exception shows a warning and turns speech off, so every later speech
            // call is skipped.
            if (IAViewEngine.opzioni.speechActive) {
                try {
                    speech = new SpVoice();
                    speech.Rate = 0;
                    speech.Volume = 100;
                    speechChangeVoice();
                }
                catch (Exception) {
                    MessageBox.Show(InfoAsilo_View.Properties.Resources.speechLoadError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    IAViewEngine.opzioni.speechActive = false;
                }
            }
            // Avviso anticipi o ritardi in fase di invio check in o check out
            string hTmp30 = OpzioniUtils.getValue("impostazioni", "avvisoAntRit");
            hErr = hTmp30 == null;
            IAViewEngine.opzioni.avvisoAntRit = hTmp30 != null && hTmp30.CompareTo("1") == 0;
            // Blocco ingressi/uscite in presenza di ricariche scadute
            string hTmp22 = OpzioniUtils.getValue("impostazioni", "bloccoRicariche");
            hErr = hTmp22 == null;
            IAViewEngine.opzioni.bloccoRicariche = hTmp22 != null && hTmp22.CompareTo("1") == 0;
            string hTmp23 = OpzioniUtils.getValue("impostazioni", "bloccoRicaricheMargin");
            hErr = hTmp23 == null;
            // Decimal.Parse uses the current culture, so the stored margin must use that culture's
            // decimal separator; a missing value gives a margin of 0.
            IAViewEngine.opzioni.bloccoRicaricheMargin = hTmp23 != null ? Decimal.Parse(hTmp23) : 0;
            // Avviso Credito residuo
            string hTmp15 = OpzioniUtils.getValue("impostazioni", "creditoResiduo");
            hErr = hTmp15 == null;
            IAViewEngine.opzioni.creditoResiduo = hTmp15 != null && hTmp15.CompareTo("1") == 0;
            string hTmp33 = OpzioniUtils.getValue("impostazioni", "creditoResiduoMargin");
            hErr = hTmp33 == null;
            // Same parsing rule as the recharge margin. RegVeloceGenitori compares the remaining
            // credit against this value before adding it to a confirmation.
            IAViewEngine.opzioni.creditoResiduoMargin = hTmp33 != null ? Decimal.Parse(hTmp33) : 0;
            // Errore
            if (hErr) {
                MessageBox.Show(InfoAsilo_View.Properties.Resources.opzioniGetValueError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Connessione/Disconnessione RFID
        /// </summary>
        private void connettiRFID() {
            // A keyboard-emulation reader keeps no open connection, so an open one is closed. A
            // COM reader is connected only when it is not already connected and the main database
            // is connected.
            if (RFIDConn.verificaTipoLettore() == tipoLettoreRFID.Emul_Tastiera) {
                if (RFIDConn.verificaConnessione()) {
                    RFIDConn.disconnetti(true);
                }
            }
            else {
                if (!RFIDConn.verificaConnessione() && this.database != null && database.isConnect()) {
                    RFIDConn.connetti();
                }
            }
            // Tells the page the reader state: always "1" for keyboard emulation, otherwise "1" or
            // "0" by connection. The null-conditional skips the call before a document exists.
            wBrowser.Document?.InvokeScript("RFIDConnStatus", new object[] { RFIDConn.verificaTipoLettore() == tipoLettoreRFID.Emul_Tastiera ? "1" : (RFIDConn.verificaConnessione() ? "1" : "0") });
        }

        /// <summary>
        /// Attiva/disattiva schermo intero
        /// </summary>
        /// <param name="force">1 forza lo schermo a diventare intero.
        /// 0 forza lo schermo a diventare non intero.
        /// null attiva il cambiamento dello stato schermo (viceversa).
        /// </param>
        private void maximizedOrNormal(string force) {
            // Runs through Invoke because resizeWindow comes from the web engine as well as from
            // the UI thread. "1" maximizes and "0" restores, while null toggles: a maximized
            // window is restored and any other state is maximized.
            this.Invoke((MethodInvoker)delegate {
                int hX = 0;
                int hY = 0;
                int hW = 1024;
                int hH = 768;
                if ((force == null && WindowState == FormWindowState.Maximized) || (force != null && force.CompareTo("1") != 0)) {
                    this.TopMost = false;
                    this.FormBorderStyle = FormBorderStyle.None;
                    this.WindowState = FormWindowState.Normal;

                    // Impostazioni opzioni visualizzazione
                    bool hErr = false;
                    string hX_init = OpzioniUtils.getValue("impostazioni", "visx");
                    string hY_init = OpzioniUtils.getValue("impostazioni", "visy");
                    string hW_init = OpzioniUtils.getValue("impostazioni", "visw");
                    string hH_init = OpzioniUtils.getValue("impostazioni", "vish");
                    // The saved bounds are used only when all four exist and the width and height
                    // are non-zero; otherwise the default layout below applies.
                    if (hX_init != null && hY_init != null && hW_init != null && hW_init.CompareTo("0") != 0 && hH_init != null && hH_init.CompareTo("0") != 0) {
                        try {
                            hH = Int32.Parse(hH_init);
                            hW = Int32.Parse(hW_init);
                            hX = Int32.Parse(hX_init);
                            hY = Int32.Parse(hY_init);
                            // Only the top-left corner is checked against the primary screen size,
                            // so a window saved on a monitor that is no longer to the right of or
                            // below it falls back to the default.
                            if (hX >= Screen.PrimaryScreen.Bounds.Width || hY >= Screen.PrimaryScreen.Bounds.Height) { // Nel caso il monitor sia stato spostato il programma non sarebbe più visibile
                                hErr = true;
                            }
                        }
                        catch(Exception) {
                            hErr = true;
                        }
                    }
                    else {
                        hErr = true;
                    }

                    if (hErr) /* Schermata predefinita, centrale */ {
                        // The default is 80% of the screen height at a 4:3 ratio, centred. For
                        // example, 1920x1080 gives 864 high and 1152 wide at (384, 108).
                        hH = (int)(Screen.PrimaryScreen.Bounds.Height * 0.8);
                        hW = (int)(Screen.PrimaryScreen.Bounds.Height * 0.8 * ((double)4 / 3));
                        hX = (Screen.PrimaryScreen.Bounds.Width - hW) / 2;
                        hY = (Screen.PrimaryScreen.Bounds.Height - hH) / 2;
                    }

                    this.Height = hH;
                    this.Width = hW;
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                    this.Location = new Point(hX, hY);
                }
                else {
                    // Full-screen mode is borderless, top-most and maximized. The saved bounds are
                    // not read in this mode.
                    this.TopMost = true;
                    this.FormBorderStyle = FormBorderStyle.None;
                    this.WindowState = FormWindowState.Maximized;
                }
            });
        }

        #region PRINCIPALE

        /** Eventi finestra **/
        private void MainForm_Load(object sender, EventArgs e) {
            // Options are loaded before the RFID timer starts, so the reader type and parameters
            // are known at the first connettiRFID call 5000 ms later.
            loadOpzioni();

            /* Abilitazione timer controllo connessione RFID */
            this.rfidConnTimer.Enabled = true;
        }

        private void MainForm_Shown(object sender, EventArgs e) {
            // The handlers are attached to the static IAViewEngine events before the server is
            // initialised and started. Failure of either Init or Start is fatal.
            this.webServer = new IAWebServer();

            IAViewEngine.configWindow += new EventHandler(this.webServer_configWindow);
            IAViewEngine.resizeWindow += new EventHandler(this.webServer_resizeWindow);
            IAViewEngine.exitProgram += new EventHandler(this.webServer_exitProgram);
            IAViewEngine.loginPageShown += new EventHandler(this.webServer_loginPageShown);
            IAViewEngine.stampaSchedaBimbo += new EventHandler(this.webServer_stampaSchedaBimbo);
            IAViewEngine.regVeloceGenitori += new EventHandler(this.IAViewEngine_regVeloceGenitori);
            IAViewEngine.rfidButtonPressed += new EventHandler(this.IAViewEngine_rfidButtonPressed);
            IAViewEngine.speechMex += new EventHandler(this.IAViewEngine_speechMex);
            IAViewEngine.guideShow += new EventHandler(this.IAViewEngine_guideShow);
            if (!this.webServer.Init(webServerPort, Application.StartupPath + @"\web")) {
                LogUtils.WriteLocal(@"Errore durante l'inizializzazione del server web.");
                MessageBox.Show(InfoAsilo_View.Properties.Resources.serverWebStartError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Program.exitRun = true;
                Close();
                return;
            }
            if (!this.webServer.Start()) {
                LogUtils.WriteLocal(@"Errore durante l'avvio del server web.");
                MessageBox.Show(InfoAsilo_View.Properties.Resources.serverWebStartError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Program.exitRun = true;
                Close();
                return;
            }

            // start.html stays visible while startRoutine shows its modal dialogs; index.html is
            // loaded only after those dialogs are finished.
            this.wBrowser.Navigate(@"http://127.0.0.1:" + webServerPort + @"/start.html");

            /* Routine di avvio */
            startRoutine();

            /* Visualizzazione a schermo intero o manuale */
            string hRes;
            hRes = OpzioniUtils.getValue("impostazioni", "visualizzazione");
            // Only "Maximized" selects full screen; a missing option or any other value selects
            // the saved or default window.
            if (hRes != null && hRes.CompareTo("Maximized") == 0) {
                this.maximizedOrNormal("1");
            }
            else {
                this.maximizedOrNormal("0");
            }

            /* Caricamento opzioni */
            this.loadOpzioni();

            /* Licenza demo */
            bool hDemo = CodLicenzeUtils.checkLocalDemo();
            // The demo suffix is appended to the title set in the constructor.
            if (hDemo) {
                this.Text += " - Versione DEMO";
            }

            /* Visualizzazione puntatore mouse */
            hRes = OpzioniUtils.getValue("impostazioni", "mouse");
            // Only the exact value "0" hides the cursor; a missing option keeps it visible.
            if (hRes != null && hRes.CompareTo("0") == 0) {
                Cursor.Hide();
            }

            this.wBrowser.Navigate(@"http://127.0.0.1:" + webServerPort + @"/index.html");
            this.wBrowser.Document?.Focus();
            // The focus timer starts last, so the start-page fallback only begins after index.html
            // has been requested.
            this.browserFocusCheckStartPageTimer.Enabled = true;
        }

        private void MainForm_FormClosing(Object sender, FormClosingEventArgs e) {
            // Also reached through Close on the fatal paths of startRoutine. Because
            // Environment.Exit ends the process inside this handler, a caller's Close never
            // returns. Bounds are saved only in the Normal state, so full screen keeps the last
            // windowed size.
            Program.exitRun = true;
            this.webServer.Stop();

            if (this.WindowState == FormWindowState.Normal) {
                this.FormBorderStyle = FormBorderStyle.None;
                // These four values are the ones maximizedOrNormal reads back the next time it
                // restores the window.
                OpzioniUtils.setValue("impostazioni", "visx", Location.X.ToString());
                OpzioniUtils.setValue("impostazioni", "visy", Location.Y.ToString());
                OpzioniUtils.setValue("impostazioni", "visw", this.Width.ToString());
                OpzioniUtils.setValue("impostazioni", "vish", this.Height.ToString());
            }

            // The timer is stopped before the reader is disconnected, so no tick can reconnect it
            // during shutdown.
            rfidConnTimer.Enabled = false;
            RFIDConn.disconnetti(false);

            /* Eliminazione dei files temporanei */
            TempFilesUtils.deleteTempFiles();

            /* Under Mono Environment.Exit finalizes every form left undisposed, and a closed dialog that another form owns (Owner = this,
               or a MessageBox, owned by the form of the modal loop it opens in) lays its owner out from the finalizer thread, after
               fonts and display are gone: the dialogs this form owns are disposed here */
            if (Type.GetType("Mono.Runtime") != null) foreach (Form hOwned in OwnedForms) hOwned.Dispose();

            Environment.Exit(0);
        }

        private void webServer_configWindow(Object sender, EventArgs e) {
            // Runs through Invoke because the page engine raises it. The password dialog writes
            // its result into the ctrlPasswordMenuConf object passed to setEsitoReturn, and the
            // menu opens only when esito is true. The reader is reconnected and both timers
            // re-enabled whether or not the menu was opened.
            this.Invoke((MethodInvoker)delegate {
                /* Disabilitazioni per evitare eventi erronei su webBrowser durante configurazione */
                this.rfidConnTimer.Enabled = false;
                RFIDConn.disconnetti(false);
                this.browserFocusCheckStartPageTimer.Enabled = false;

                AccessoMenuConf hAMC = new AccessoMenuConf();
                ctrlPasswordMenuConf hPassCtrl = new ctrlPasswordMenuConf();
                hAMC.setEsitoReturn(hPassCtrl);
                hAMC.Owner = this;
                hAMC.ShowDialog();
                if (hPassCtrl.esito) {
                    MenuConfigurazione hCfg = new MenuConfigurazione();
                    hCfg.setDatabase(database);
                    hCfg.setMainForm(this);
                    hCfg.Owner = this;
                    hCfg.ShowDialog();

                    /* Caricamento non reso automatico dall'evento cambiamentoOpzioni, che non c'è in questo caso */
                    this.loadOpzioni();
                }

                /* Riabilitazioni post evento per riattivare funzionalità */
                RFIDConn.connetti();
                this.rfidConnTimer.Enabled = true;
                this.browserFocusCheckStartPageTimer.Enabled = true;
                this.wBrowser.Document?.Focus();
            });
        }

        private void webServer_resizeWindow(Object sender, EventArgs e) {
            // Null makes maximizedOrNormal toggle between full screen and the saved window.
            this.maximizedOrNormal(null);
        }

        private void webServer_exitProgram(Object sender, EventArgs e) {
            this.Invoke((MethodInvoker)delegate {
                // exitRun is set first so the guide and focus handlers ignore events during
                // shutdown. Environment.Exit ends the process even if esci returns.
                Program.exitRun = true;
                esci();
                System.Environment.Exit(0);
            });
        }

        /// <summary>
        /// Application.Exit of the exits (exit route, configuration menu, required database options, error window, update). Mono's
        /// Application.Exit raises FormClosing holding its list of forms, and Environment.Exit there waits for the
        /// finalizer, which waits for that list to drop an undisposed form: under Mono FormClosing is raised directly.
        /// </summary>
        internal void esci() {
            if (Type.GetType("Mono.Runtime") != null) OnFormClosing(new FormClosingEventArgs(CloseReason.ApplicationExitCall, false));
            else Application.Exit();
        }

        private void webServer_loginPageShown(Object sender, EventArgs e) {
            this.Invoke((MethodInvoker)delegate {
                // Only moves focus back into the page after the login page appears, through
                // Invoke.
                this.wBrowser.Document?.Focus();
            });
        }

        private void webServer_stampaSchedaBimbo(Object sender, EventArgs e) {
            // The sender carries a string array: [0] is the child ID and [2] a date parsed in the
            // current culture. Exactly one template row must match the four filters, or the wait
            // window closes silently. The PDF is printed through the shell "printto" verb with a
            // wait of at most 10 seconds, and any exception is ignored.
            this.Invoke((MethodInvoker)delegate {
                Attesa hAttesa = new Attesa();
                hAttesa.Show();
                hAttesa.Refresh();

                MySqlCommand hQuery = new MySqlCommand("SELECT rtf, attributi FROM stampe WHERE categoria=?categoria AND tipo=?tipo AND nome=?nome AND asilo=?asilo");
                hQuery.Parameters.AddWithValue("?categoria", Stamp.SchedaDiario.ToString());
                hQuery.Parameters.AddWithValue("?tipo", "Stampa singola");
                hQuery.Parameters.AddWithValue("?nome", "Scheda giornaliera");
                hQuery.Parameters.AddWithValue("?asilo", "Nido");
                InfoNidoResult hRes = this.database.getResult(hQuery);
                if (hRes.dataTable.Rows.Count != 1) {
                    hAttesa.Close();
                    return;
                }

                string hRTF = hRes.dataTable.Rows[0]["rtf"].ToString();
                string hAttributi = hRes.dataTable.Rows[0]["attributi"].ToString();
                ParserRtf hPR = new ParserRtf(Stamp.SchedaDiario, hRTF, hAttributi, this.database);
                if (hPR.parserCreated) {
                    try {
                        string hPDFPathComplete = hPR.getPdf(new SchedaDiarioParam(((string[])sender)[0], DateTime.Parse(((string[])sender)[2]), null));
                        if (hPDFPathComplete != null) {
                            ProcessStartInfo hPsiSta = new ProcessStartInfo(hPDFPathComplete);
                            hPsiSta.Verb = "printto";
                            Process hAcroPRdProc = Process.Start(hPsiSta);
                            hAcroPRdProc.WaitForExit(10000);
                        }
                    }
                    catch (Exception) {
                    }
                }

                hAttesa.Close();
                this.wBrowser.Document?.Focus();
            });
        }

        private void IAViewEngine_regVeloceGenitori(Object sender, EventArgs e) {
            // The thread entry point takes no arguments, so [0] (the person type) and [1] (the ID)
            // pass through fields that the worker reads after it starts.
            this.regVeloceGenTipoPersona = ((string[])sender)[0];
            this.regVeloceGenPersonaID = ((string[])sender)[1];
            System.Threading.Thread t = new System.Threading.Thread(RegVeloceGenitori);
            t.Start();
        }

        private void IAViewEngine_speechMex(Object sender, EventArgs e) {
            // [0] equal to "1" selects a new random voice before speaking, and [1] is the phrase.
            // A separate thread is used so that waiting for earlier speech does not block the
            // caller.
            if (((string[])sender)[0].CompareTo("1") == 0) {
                speechChangeVoice();
            }
            this.speechMexPhrase = ((string[])sender)[1];
            System.Threading.Thread t = new System.Threading.Thread(speechMex);
            t.Start();
        }

        private void IAViewEngine_rfidButtonPressed(Object sender, EventArgs e) {
            // Lets the page confirm a pending showSpeechAndTest question, like an ENTER tag.
            rfidButton = true;
        }

        private void IAViewEngine_guideShow(Object sender, EventArgs e) {
            MethodInvoker mi = null;
            // The guide is shown only while the program is not exiting and only on a first start
            // or with a demo licence. Invoke runs the script call on the UI thread.
            if (!Program.exitRun) {
                if (firstStart || CodLicenzeUtils.checkLocalDemo()) {
                    if (mi == null) mi = delegate() {
                        try {
                            /* Attivazione schermata guida in dissolvenza */
                            wBrowser.Document.InvokeScript("GuideMexControl", new object[] { true, null });
                        }
                        catch (Exception) {
                            /* Eventuali errori vengono per il momento ignorati */
                        }
                    };
                    this.Invoke(mi);
                }
            }
        }

        private void RegVeloceGenitori() {
            // Runs on a worker thread: lookup, greeting, birthday, authorisation, staff presence,
            // child registration with optional confirmations, card services, then goodbye. Every
            // browser call goes through Invoke, and showSpeech and showSpeechAndTest block this
            // thread. Both exit paths hide the message, disconnect the connection and clear this
            // flag.
            rfidTempDisableRegVelGen = true; // Si disabilita la scansione delle tessere RFID durante il processo di lettura e speech
            this.Invoke((MethodInvoker)delegate {
                try {
                    /* Attivazione schermata regVeloceGen */
                    wBrowser.Document.InvokeScript("RegVeloceGenitori", new object[] { true });
                }
                catch (Exception) {
                    /* Eventuali errori vengono per il momento ignorati */
                }
            });
            // A new random voice for each card session; this does nothing while speech is off.
            this.speechChangeVoice();

            this.showSpeech(@"Attendere prego... ", null, @"clock", 1);

            InfoNidoDB hInfoNidoDB = new InfoNidoDB();
            if (!hInfoNidoDB.Connect(IAViewEngine.opzioni.dbHost, IAViewEngine.opzioni.dbUser, IAViewEngine.opzioni.dbPass, IAViewEngine.opzioni.dbSchema)) {
                // VERSIONMIN and VERSIONMAX add a sentence asking for a restart; other connect
                // failures only say the service is unavailable.
                this.showSpeech("Ci scusiamo ma il servizio al momento non è disponibile." + (hInfoNidoDB.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMIN || hInfoNidoDB.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMAX ? " Il programma deve essere riavviato." : "") , null, "warning", 4);
                if (IAViewEngine.opzioni.speechActive) {
                    speech.WaitUntilDone(30000); /* Massimo 30 secondi di attesa */
                }
                this.Invoke((MethodInvoker)delegate {
                    try {
                        /* Chiusura schermata regVeloceGen */
                        wBrowser.Document.InvokeScript("ShowMex", new object[] { null });
                    }
                    catch (Exception) {
                        /* Eventuali errori vengono per il momento ignorati */
                    }
                });
                hInfoNidoDB.Disconnect();
                rfidTempDisableRegVelGen = false; // Si riattiva la scansione delle tessere RFID
                this.Invoke((MethodInvoker)delegate {
                    try {
                        /* Disattivazione schermata regVeloceGen */
                        wBrowser.Document.InvokeScript("RegVeloceGenitori", new object[] { false });
                    }
                    catch (Exception) {
                        /* Eventuali errori vengono per il momento ignorati */
                    }
                });
                return;
            }

            MySqlCommand hPersonaQuery;
            // The table follows the person type, and NOW() comes from the server, so the greeting
            // and birthday use the server clock.
            if (this.regVeloceGenTipoPersona.CompareTo("Adulto") == 0) {
                hPersonaQuery = new MySqlCommand("SELECT NOW() AS dataOra, a.ID, a.nome, a.cognome, a.dataNascita FROM adulti a WHERE a.ID=?id");
            }
            else {
                hPersonaQuery = new MySqlCommand("SELECT NOW() AS dataOra, b.ID, b.nome, b.cognome, b.dataNascita FROM bimbi b WHERE b.ID=?id");
            }
            hPersonaQuery.Parameters.AddWithValue("?id", this.regVeloceGenPersonaID);
            InfoNidoResult hRes;
            hRes = hInfoNidoDB.getResult(hPersonaQuery);

            // The greeting text is kept, and a failed staff registration appends its error to it,
            // so the greeting is repeated before the error text.
            string hVoiceMex = ""; // Nota, su voce potrebbero essere concatenati la concatenazione di più messaggi
            string hTipoAdulto = "sconosciuto";
            string hPersonaId = "";
            string hPersonaNome = "";
            string hPersonaCognome = "";
            string hRegis = "";
            string hNom = "";
            string[] hCreditoResiduo = null;
            decimal[] hCreditoNum = new decimal[2];

            // No row means the card ID matches no one, which gives the unknown-card message and
            // skips every registration.
            if (hRes.dataTable.Rows.Count > 0) {
                hPersonaId = System.Convert.ToString(hRes.dataTable.Rows[0]["ID"]);
                hPersonaNome = hRes.dataTable.Rows[0]["nome"].ToString();
                hPersonaCognome = hRes.dataTable.Rows[0]["cognome"].ToString();
                if (this.regVeloceGenTipoPersona.CompareTo("Adulto") == 0) {
                    hTipoAdulto = AdultiUtils.getTipoAdulto(hPersonaId, hInfoNidoDB);
                }
                DateTime hDataOra = System.Convert.ToDateTime(hRes.dataTable.Rows[0]["dataOra"].ToString());

                // Before 14:00 the greeting is "Buongiorno", from 14:00 "Buonasera": 13:59 gives
                // the first and 14:00 the second. Adults are also greeted by first name.
                hVoiceMex = hDataOra.Hour < 14 ? "Buongiorno" : "Buonasera";
                if (this.regVeloceGenTipoPersona.CompareTo("Adulto") == 0) {
                    hVoiceMex += " " + hPersonaNome;
                }
                hVoiceMex += @"!";
                this.showSpeech(hVoiceMex, null, @"/virtual-view/foto" + (this.regVeloceGenTipoPersona.CompareTo("Adulto") == 0 ? "Adulto" : "Bimbo") + ".jpg?id=" + hPersonaId, 2);

                /* Compleanno */
                DateTime hDataNascita;
                if (!(hRes.dataTable.Rows[0]["dataNascita"] is DBNull)) {
                    hDataNascita = (DateTime)(hRes.dataTable.Rows[0]["dataNascita"]);
                    // Only month and day are compared, so a 29 February birthday matches only in
                    // leap years. Speech gets up to 20 seconds, and a one-second pause follows.
                    if (hDataOra.Month == hDataNascita.Month && hDataOra.Day == hDataNascita.Day) {
                        if (this.regVeloceGenTipoPersona.CompareTo("Adulto") == 0) {
                            showSpeech(@"Oggi è il giorno del tuo compleanno! Tanti auguri! ", null, @"birthday", 5);
                        }
                        else {
                            showSpeech(@"Oggi è il giorno del compleanno di " + hPersonaNome + @"! Tanti auguri! ", null, @"birthday", 5);
                        }
                        if (IAViewEngine.opzioni.speechActive) {
                            speech.WaitUntilDone(20000);
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                /* Verifica presenza Autorizzazione Esterna adulto e abilitazione ad Accompagnatore */
                if (this.regVeloceGenTipoPersona.CompareTo("Adulto") == 0) {
                    // Only the three listed types pass. Any other type, including the
                    // "sconosciuto" default, hears the denial and, matching none of the branches
                    // below, goes straight to the goodbye.
                    if (hTipoAdulto.CompareTo("accoPersonale") != 0 && hTipoAdulto.CompareTo("personale") != 0 && hTipoAdulto.CompareTo("accompagnatore") != 0) {
                        /* Autorizzazione negata */
                        showSpeech(@"Autorizzazione di accesso al sistema negata. ", null, "warning", 5);
                    }
                }

                /* Adulto personale, verifica richiesta inserimento personale */
                bool hPerResult = false;
                // An adult who is both staff and accompanier is asked first whether to register
                // their own presence; plain staff are registered without asking.
                if (hTipoAdulto.CompareTo("accoPersonale") == 0) {
                    hPerResult = this.showSpeechAndTest(@"Desideri registrare la tua presenza?", null, @"domanda", 4);
                    if (!hPerResult) { /* L'operatore non intende registrare la sua presenza */
                        this.showSpeech(@"La tua presenza non è stata registrata.", null, @"info", 3);
                    }
                }

                /* Adulto personale, presenza registrazione */
                if (hTipoAdulto.CompareTo("personale") == 0 || hPerResult) {
                    /* Verifica se la registrazione può essere in entrata o in uscita */
                    bool hRegAdulto = DBUtils.IsAdultoPres(hPersonaId, hInfoNidoDB);

                    // An adult already present is registered as leaving ("0"), otherwise as
                    // entering ("1"). The returned time has its dots replaced by colons, so
                    // "08.15" is shown and spoken as "08:15".
                    hRegis = AdultiUtils.registrazionePersonale(hPersonaId, hRegAdulto ? "0" : "1", hInfoNidoDB);
                    if (hRegis != null) {
                        hVoiceMex = (hRegAdulto ? "Uscita" : "Entrata") + " registrata alle " + hRegis.Replace(".", ":") + ". ";
                        this.showSpeech(hVoiceMex, null, @"ok", 4);
                    }
                    else {
                        hVoiceMex += @"Si è verificato un errore durante la registrazione. Riprova!";
                        this.showSpeech(hVoiceMex, null, @"warning", 4);
                    }
                }

                /* Accompagnatore o Bambino */
                if (hTipoAdulto.CompareTo("accoPersonale") == 0 || hTipoAdulto.CompareTo("accompagnatore") == 0 || this.regVeloceGenTipoPersona.CompareTo("Bambino") == 0) {
                    // An adult card lists the adult's associated children, while a child card
                    // builds a one-row list of that child. The column is added as "id" and read as
                    // "ID", which works because DataRow column lookup ignores case when there is a
                    // single match.
                    bool hBimRegTutti = false;
                    DataTable hBimbi;
                    string hBimbiIds = "";
                    if (this.regVeloceGenTipoPersona.CompareTo("Adulto") == 0) {
                        hBimbi = DBUtils.BimbiOfAdulto(hPersonaId, hInfoNidoDB); /* Si recupera l'elenco dei bambini associati a questo accompagnatore */
                    }
                    else {
                        hBimbi = new DataTable("elenco");
                        hBimbi.Columns.Add("id");
                        hBimbi.Columns.Add("nome");
                        hBimbi.Columns.Add("cognome");
                        hBimbi.Rows.Add(new String[] { hPersonaId, hPersonaNome, hPersonaCognome });
                    }
                    // Children without a current section are removed. RemoveAt(hi--) keeps the
                    // index on the row that moves into the freed position. The IDs collect as
                    // "12,15,", and the later Split with RemoveEmptyEntries drops the trailing
                    // empty part.
                    for (int hi = 0; hi < hBimbi.Rows.Count; hi++) { /* Si rimuovono dall'elenco i bambini non abilititati e si costruisce l'elenco degli ids */
                        if (BambiniUtils.getSezioneCurrent(hBimbi.Rows[hi]["ID"].ToString(), hInfoNidoDB) == null) {
                            hBimbi.Rows.RemoveAt(hi--);
                        }
                        else {
                            hBimbiIds += hBimbi.Rows[hi]["ID"].ToString() + ",";
                        }
                    }
                    // An empty list only produces the warning; the loops below then have no
                    // children to process.
                    if (hBimbi.Rows.Count <= 0) { /* Non ci sono bambini autorizzati */
                        if (this.regVeloceGenTipoPersona.CompareTo("Adulto") == 0) {
                            this.showSpeech("Non sei autorizzato ad accompagnare alcun bambino. ", null, @"warning", 4);
                        }
                        else {
                            this.showSpeech("Bambino non abilitato. ", null, @"warning", 4);
                        }
                    } 
                    DataTable hBimboGdr = BambiniUtils.GetServiziAutoErog(hInfoNidoDB, hBimbiIds.Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                    bool hBimInOutBlock = false;
                    int hBimAutoErCardCount = 0;
                    // inOutBlock "1" on any service row blocks presence registration for every
                    // child of this card. Rows with autoErog "Card" are counted because they
                    // decide whether questions are asked.
                    foreach (DataRow hBimboGdrR in hBimboGdr.Rows) {
                        if (hBimboGdrR["inOutBlock"].ToString().CompareTo("1") == 0) {
                            hBimInOutBlock = true;
                        }
                        if (hBimboGdrR["autoErog"].ToString().CompareTo("Card") == 0) {
                            hBimAutoErCardCount++;
                        }
                    }
                    // "Register all" is offered only for more than one child, with no block and no
                    // card services; confirming it skips the per-child questions.
                    if (hBimbi.Rows.Count > 1 && !hBimInOutBlock && hBimAutoErCardCount <= 0) {
                        hBimRegTutti = this.showSpeechAndTest(@"Desideri registrare le presenze di tutti i bambini?", null, @"domanda", 4);
                    }

                    /* Registrazioni presenza */
                    {
                        /* Messaggi di conferma a video */
                        string hConfMexStart = "";
                        string hConfMexCell = "";
                        string hConfMexEnd = "";
                        /* Esiti */
                        bool hBimNoRegEntrate = false;
                        bool hBimNoRegUscite = false;
                        bool hBimRegErrore = false;
                        bool hFuoriOrario = false;

                        string hBimboEr;
                        for (int hIndex = 0; hIndex < hBimbi.Rows.Count; hIndex++) {
                            DataRow hRowBimbo = hBimbi.Rows[hIndex];

                            /* Gdr veloce bimbo */
                            bool hOkReg = true;

                            /* Verifica se la registrazione può essere in entrata o in uscita */
                            bool hRegBimbo = DBUtils.IsBimboPres(hRowBimbo["ID"].ToString(), hInfoNidoDB);

                            bool hConfRegBimbo = false;
                            // Each child needs its own confirmation when there are several
                            // children, when the adult is a staff accompanier, or when card
                            // services exist, unless "all" was confirmed or registration is
                            // blocked. hConfRegBimbo records that a question was asked, which
                            // later forces questions for card services too.
                            if (hBimbi.Rows.Count > 1 || hTipoAdulto.CompareTo("accoPersonale") == 0 || hBimAutoErCardCount > 0) {
                                /* Autorizzazione di registrazione */
                                if (!hBimRegTutti && !hBimInOutBlock) {
                                    hConfRegBimbo = true;
                                    hOkReg = this.showSpeechAndTest(@"Registrare " + (hRegBimbo ? "l'uscita" : "l'entrata") + " di " + hRowBimbo["nome"].ToString() + @"?", null, @"/virtual-view/fotoBimbo.jpg?id=" + hRowBimbo["ID"].ToString(), 4);
                                    if (!hOkReg) { /* L'operatore non intende registrare la sua presenza */
                                        this.showSpeech((hRegBimbo ? "L'uscita" : "L'entrata") + " non è stata registrata.", null, @"info", 3);
                                    }
                                }
                            }

                            // A block cancels any confirmation, so with inOutBlock set no presence
                            // is registered, although the card services below are still processed.
                            hOkReg = hOkReg && !hBimInOutBlock;
                            if (hBimRegTutti || hOkReg) {
                                /* Verifica blocchi */
                                bool hDsBloccoRic;
                                // Assignment inside the condition: with the recharge block on,
                                // hDsBloccoRic becomes true when the balance is below the margin.
                                // For example, a margin of 0 and a balance of -5 skip registration
                                // and give the credit-exhausted message.
                                if (hDsBloccoRic = IAViewEngine.opzioni.bloccoRicariche) {
                                    hCreditoNum[0] = RicaricheUtils.getSaldoModulo(hRowBimbo["ID"].ToString(), false, hDataOra, hInfoNidoDB);
                                    hDsBloccoRic = hCreditoNum[0] < IAViewEngine.opzioni.bloccoRicaricheMargin;
                                }
                                string[] hBimboEr2 = null;
                                /* Registrazione gdr */
                                if (!hDsBloccoRic) {
                                    hBimboEr2 = BambiniUtils.registrazioneBimbo(hInfoNidoDB, this.regVeloceGenTipoPersona.CompareTo("Adulto") == 0 ? hPersonaId : null, hRowBimbo["ID"].ToString(), hRegBimbo ? "0" : "1");
                                }

                                // These flags record the attempted direction even when
                                // registration fails or is blocked. Two children both entering
                                // give "Entrate di …", while one entering and one leaving set both
                                // flags and give "Presenze di …".
                                if (hRegBimbo) hBimNoRegUscite = true;
                                else hBimNoRegEntrate = true;
                                if (hBimboEr2 == null) { /* Error gdr */
                                    hBimRegErrore = true;
                                    if (hDsBloccoRic) {
                                        hConfMexCell = (hRegBimbo ? "L'uscita" : "L'entrata") + @" di " + hRowBimbo["nome"].ToString() + " non può essere registrata, perché il credito è esaurito.  ";
                                    }
                                    else {
                                        hConfMexCell = (hRegBimbo ? "L'uscita" : "L'entrata") + @" di " + hRowBimbo["nome"].ToString() + @" non è stata registrata a causa di un errore.  ";
                                    }
                                }
                                else {
                                    // [0] is the registration time and [1] is "0" when the time is
                                    // within the schedule. Any other [1] marks an error, so an
                                    // "all" registration shows the per-child texts instead of the
                                    // summary, and with avvisoAntRit on it adds the
                                    // out-of-schedule note.
                                    hRegis = hBimboEr2[0];
                                    if (hBimboEr2[1].CompareTo("0") != 0) {
                                        hBimRegErrore = true;
                                    }
                                    // Builds the name list for the summary, which is used only
                                    // when there are several children. For A, B and C this gives "
                                    // A, B e C".
                                    hNom += (hIndex == hBimbi.Rows.Count - 1 ? " e " : (hIndex == 0 ? " " : ", ")) + hRowBimbo["nome"].ToString();

                                    /* Messaggio di conferma a video */
                                    hFuoriOrario = IAViewEngine.opzioni.avvisoAntRit && hBimboEr2[1].CompareTo("0") != 0;
                                    hConfMexCell = (hRegBimbo ? "Uscita" : "Entrata") + @" di " + hRowBimbo["nome"].ToString() + @" registrata " + (hFuoriOrario ? @", fuori orario," : "") + " alle " + hRegis.Replace(".", ":") + @". ";
                                    if (IAViewEngine.opzioni.creditoResiduo) {
                                        hCreditoNum = RicaricheUtils.getSaldoModulo_Array(hRowBimbo["ID"].ToString(), true, hDataOra, hInfoNidoDB);
                                        // Credit is mentioned only when the balance is below the
                                        // margin and not Decimal.MaxValue; hCreditoNum[1] supplies
                                        // the amount text.
                                        if (hCreditoNum[0] < Decimal.MaxValue && hCreditoNum[0] < IAViewEngine.opzioni.creditoResiduoMargin) {
                                            hConfMexCell += "Credito residuo Euro " + hCreditoNum[1].ToString() + ". ";
                                        }
                                    }
                                    // Each margin is passed as -1 when its option is off. [1] is
                                    // appended to this child's text and [0] collects in the
                                    // closing text used by the "all" summary.
                                    hCreditoResiduo = BambiniUtils.RefreshServiziAutoErogPres(hInfoNidoDB, hBimboGdr, hRowBimbo["ID"].ToString(), hDataOra, null,
                                        IAViewEngine.opzioni.bloccoRicariche ? IAViewEngine.opzioni.bloccoRicaricheMargin : -1,
                                        IAViewEngine.opzioni.creditoResiduo ? IAViewEngine.opzioni.creditoResiduoMargin : -1
                                    );
                                    hConfMexCell += hCreditoResiduo[1];
                                    hConfMexEnd += hCreditoResiduo[0];
                                }
                                if (!hBimRegTutti) {
                                    // Without "all", each child's result is spoken with hyphens
                                    // read as "meno ". The icon is a warning for a failure or an
                                    // out-of-schedule time, "ok" for several children, and
                                    // otherwise the child's photo.
                                    this.showSpeech(hConfMexCell.Replace("-", "meno "), hConfMexCell, hBimboEr2 == null || hFuoriOrario ? @"warning" : (hBimbi.Rows.Count > 1 ? @"ok" : @"/virtual-view/fotoBimbo.jpg?id=" + hRowBimbo["ID"].ToString()), 4);
                                }
                                else {
                                    // With "all", the per-child texts are collected and shown only
                                    // if any registration failed.
                                    hConfMexStart += hConfMexCell;
                                }
                            }

                            /* Autorizzazione e registrazione servizi/card per il bambino corrente */
                            foreach (DataRow hBimboGdrR in hBimboGdr.Rows) {
                                // Card services run for each listed child whether or not the
                                // presence was registered. A question is asked when there is more
                                // than one card service in total or the child was already asked;
                                // otherwise the service is delivered directly.
                                if (hBimboGdrR["autoErog"].ToString().CompareTo("Card") == 0 && hBimboGdrR["bimboId"].ToString().CompareTo(hRowBimbo["ID"].ToString()) == 0) {
                                    bool hConfRegBimboCard = true;
                                    if (hBimAutoErCardCount > 1 || hConfRegBimbo) {
                                        /* Autorizzazione di registrazione */
                                        hConfRegBimboCard = this.showSpeechAndTest(@"Erogare il servizio " + hBimboGdrR["nome"].ToString() + @" di " + hRowBimbo["nome"].ToString() + @"?", null, @"domanda", 4);
                                        if (!hConfRegBimboCard) { /* L'operatore non intende registrare la sua presenza */
                                            this.showSpeech(@"Il servizio non è stato erogato.", null, @"info", 3);
                                        }
                                    }
                                    if (hConfRegBimboCard) {
                                        /* Registrazione */
                                        hBimboEr = BambiniUtils.InsertServiziAutoErogCard(hInfoNidoDB, hBimboGdr, hRowBimbo["ID"].ToString(), hBimboGdrR["id"].ToString(),
                                            IAViewEngine.opzioni.bloccoRicariche ? IAViewEngine.opzioni.bloccoRicaricheMargin : -1,
                                            IAViewEngine.opzioni.creditoResiduo ? IAViewEngine.opzioni.creditoResiduoMargin : -1
                                        );
                                        this.showSpeech(hBimboEr.Replace("-", "meno "), hBimboEr, @"info", 4);
                                    }
                                }
                            }
                        }

                        if (hBimRegTutti) {
                            // With "all", the summary uses the last registration time held in
                            // hRegis. The heading depends on whether the attempted directions were
                            // all entries, all exits or mixed.
                            if (hBimNoRegEntrate != hBimNoRegUscite) {
                                hConfMexCell = (hBimNoRegEntrate ? "Entrate" : "Uscite") + " di " + hNom + " registrate alle " + hRegis.Replace(".", ":") + @". ";
                            }
                            else {
                                hConfMexCell = @"Presenze di " + hNom + " registrate alle " + hRegis.Replace(".", ":") + @". ";
                            }
                            // Any error shows the collected per-child texts; otherwise the summary
                            // plus the closing credit texts is shown. On screen, double spaces
                            // become <br /> line breaks.
                            hConfMexCell = hBimRegErrore ? hConfMexStart : hConfMexCell + hConfMexEnd;
                            this.showSpeech(hConfMexCell.Replace("-", "meno "), hConfMexCell.Replace("  ", @"<br />"), hBimRegErrore ? @"warning" : @"ok", 6);
                        }
                    }
                }

                // Every recognised card ends with this goodbye, including denied adults and lists
                // with no authorised children.
                this.showSpeech("Arrivederci!", null, "comic", 3);
            }
            else {
                this.showSpeech(@"Questa tessera non è associata ad alcuna persona.", null, "rfid", 4);
            }

            if (IAViewEngine.opzioni.speechActive) {
                // Waits up to 30 seconds so the last message is spoken in full before the overlay
                // closes.
                speech.WaitUntilDone(30000); // Massimo 30 secondi di attesa
            }
            this.Invoke((MethodInvoker)delegate {
                try {
                    /* Chiusura schermata regVeloceGen */
                    wBrowser.Document.InvokeScript("ShowMex", new object[] { null });
                }
                catch (Exception) {
                    /* Eventuali errori vengono per il momento ignorati */
                }
            });
            hInfoNidoDB.Disconnect();
            // The card lockout is lifted before the registration screen is switched off, so tags
            // can reach the page again as soon as the overlay closes.
            rfidTempDisableRegVelGen = false; // Si esce dalla procedura di lettura veloce della tessera, quindi si riattiva la scansione delle tessere RFID
            this.Invoke((MethodInvoker)delegate {
                try {
                    /* Disattivazione schermata regVeloceGen */
                    wBrowser.Document.InvokeScript("RegVeloceGenitori", new object[] { false });
                }
                catch (Exception) {
                    /* Eventuali errori vengono per il momento ignorati */
                }
            });
        }

        private void speechMex() {
            if (IAViewEngine.opzioni.speechActive) {
                // Waits up to 20 seconds for earlier speech. A vowel followed by an apostrophe
                // becomes the accented vowel, so "citta'" is spoken as "città", and the phrase
                // then plays asynchronously.
                speech.WaitUntilDone(20000);
                speechMexPhrase = speechMexPhrase.Replace("a'", "à");
                speechMexPhrase = speechMexPhrase.Replace("e'", "è");
                speechMexPhrase = speechMexPhrase.Replace("i'", "ì");
                speechMexPhrase = speechMexPhrase.Replace("o'", "ò");
                speechMexPhrase = speechMexPhrase.Replace("u'", "ù");
                speech.Speak(speechMexPhrase + ". ", SpeechVoiceSpeakFlags.SVSFlagsAsync);
            }
        }

        /// <summary>
        /// Procedura di avvio a video
        /// </summary>
        /// <param name="voiceMex">Messaggio da riprodurre mediante speech</param>
        /// <param name="videoMex">Messaggio da riprodurre a video</param>
        /// <param name="videoMexIcon">Icona messaggio in <i>/virtual-view/icons/<i></param>
        /// <param name="videoNoSpeechSecondi">Secondi di pausa tra la rimozione del messaggio video e l'avvio del nuovo se non si utilizza la modalità speech</param>
        private void showSpeech(string voiceMex, string videoMex, string videoMexIcon, int videoNoSpeechSecondi) {
            /* Attesa termine speech precedente */
            if (IAViewEngine.opzioni.speechActive) {
                // Waits up to 20 seconds for earlier speech, then shows the message; a null
                // videoMex shows the voice text. Without speech the call sleeps
                // videoNoSpeechSecondi seconds, for example 4 gives 4000 ms. With speech it starts
                // playback and returns at once, and the next call's wait keeps the messages in
                // order.
                speech.WaitUntilDone(20000);
            }

            this.Invoke((MethodInvoker)delegate {
                try {
                    /* Inserimento informazioni video utente */
                    wBrowser.Document.InvokeScript("ShowMex", new object[] { videoMex == null ? voiceMex : videoMex, videoMexIcon, null, null, true } );
                }
                catch (Exception) {
                    /* Eventuali errori vengono per il momento ignorati */
                }
            });

            /* Interruzione tra visualizzazioni messaggi video nel caso non si stia utilizzando la voce */
            if (!IAViewEngine.opzioni.speechActive) {
                System.Threading.Thread.Sleep(videoNoSpeechSecondi * 1000);
            }

            /* Riproduzione messaggio vocale */
            if (IAViewEngine.opzioni.speechActive) { 
                speech.Speak(voiceMex, SpeechVoiceSpeakFlags.SVSFlagsAsync);
            }
        }

        /// <summary>
        /// Visualizzazione Messaggio a schermo e riproduzione messaggio vocale con possibiltà di conferma RFID durante la riproduzione completa vocale o per <i>videoMexSec</i> secondi a schermo
        /// </summary>
        /// <param name="voiceMex">Messaggio da riprodurre mediante speech</param>
        /// <param name="videoMex">Messaggio da riprodurre a video</param>
        /// <param name="videoMexIcon">Icona messaggio in <i>/virtual-view/icons/<i></param>
        /// <param name="secondi">Numero di secondi di visualizzazione a schermo nel caso non si stia utilizzando la modalità speech</param>
        /// <returns>True se durante la riproduzione è stata ricevuto la conferma da RFID</returns>
        private bool showSpeechAndTest(string voiceMex, string videoMex, string videoMexIcon, int secondi) {
            /* Attesa termine speech precedente */
            if (IAViewEngine.opzioni.speechActive) {
                // Without speech the wait is up to 2.5 seconds, then up to secondi more seconds,
                // so secondi = 4 allows about 6.5 seconds. With speech the wait lasts until
                // playback ends or a confirmation arrives, plus the same secondi window. The
                // method returns true as soon as rfidButton is seen.
                speech.WaitUntilDone(20000);
            }

            /* Gestione RFID per ricezione confirm */
            rfidButton = false; // Si esclude eventuali precedenti premute del pulsante

            videoMex = videoMex == null ? voiceMex : videoMex;
            // The displayed text always gets a small hint paragraph added below it; the spoken
            // text stays unchanged.
            videoMex += @"<p style=""margin-top:0.5em;font-size:65%;color:#aaa;"">Conferma entro 5 secondi</p>";
            this.Invoke((MethodInvoker)delegate {
                try {
                    /* Inserimento informazioni video utente */
                    wBrowser.Document.InvokeScript("ShowMex", new object[] { videoMex, videoMexIcon, null, null, true });
                }
                catch (Exception) {
                    /* Eventuali errori vengono per il momento ignorati */
                }
            });

            if (!IAViewEngine.opzioni.speechActive) {
                // Up to 5 polls of 500 ms, 2.5 seconds in all, ending early on a confirmation.
                for (int thi = 0; thi < 5 && !rfidButton; thi++) { // Attesa a schermo
                    Thread.Sleep(500);
                }
            }

            /* Riproduzione messaggio vocale in contemporanea con la lettura RFID di conferma */
            if (IAViewEngine.opzioni.speechActive) { 
                speech.Speak(voiceMex, SpeechVoiceSpeakFlags.SVSFlagsAsync);

                /* Verifica fine lettura. Nel caso di RFID_ENTER lettura rapida */
                while (speech.Status.RunningState != SpeechRunState.SRSEDone && !rfidButton) {
                    System.Threading.Thread.Sleep(500);
                }
                if (speech.Status.RunningState != SpeechRunState.SRSEDone) {
                    /* Il Thread speech è ancora attivo. Si passa alla frase successiva */
                    speech.Skip("Sentence", 1);
                }
            }

            if (rfidButton) {
                return true;
            }
            // A further secondi × 2 polls of 500 ms, that is secondi seconds; for example, 4 gives
            // 8 polls.
            for (int thi = 0; thi < secondi*2 && !rfidButton; thi++) { // Attesa n secondi a schermo
                Thread.Sleep(500);
            }
            return rfidButton;
        }

        /// <summary>
        /// Cambiamento dinamico della voce speech seelzionata
        /// </summary>
        private void speechChangeVoice() {
            // Collects the indices of installed voices whose lower-cased description contains
            // either of the two names tested, and falls back to index 0 when none match. The
            // Random is seeded with the current millisecond (0 to 999) and picks one collected
            // index.
            if (speech != null) {
                ArrayList lv = new ArrayList();
                int i = 0;
                foreach (ISpeechObjectToken hVoice in speech.GetVoices(string.Empty, string.Empty)) {
                    if (hVoice.GetDescription(49).ToLower().Contains("silvia")) {
                        lv.Add(i);
                    }
                    else if (hVoice.GetDescription(49).ToLower().Contains("paolo")) {
                        lv.Add(i);
                    }
                    i++;
                }
                if (lv.Count == 0) {
                    lv.Add(0);
                }
                Random hR = new Random(DateTime.Now.Millisecond);
                int hRi = hR.Next(lv.Count);
                int hIndiceVoce = (int)lv[hRi];
                speech.Voice = speech.GetVoices(string.Empty, string.Empty).Item(hIndiceVoce);
            }
        }

        #endregion

        #region RFID

        /// <summary>
        /// Lettura tag RFID
        /// </summary>
        /// <remarks>
        /// Ogni attivazione di questa funzione comporta la disattivazione a tempo dell'abilitazione ricezione tag.
        /// </remarks>
        private void RFIDConn_tagRead(Object sender, EventArgs e) {
            MethodInvoker mi = null;

            // The sender is the tag text as a string. ENTER always sets rfidButton, even during a
            // lockout, so it can confirm questions while the registration thread runs.
            if (((string)sender).CompareTo("ENTER") == 0) {
                this.rfidButton = true;
            }

            // Blocco per evitare le ripetizioni di enter, lasciate dalle schede rfid
            if (this.rfidTempDisable == false && rfidTempDisableRegVelGen == false && ((string)sender).CompareTo("ENTER") != 0) {
                if (mi == null) mi = delegate() {
                    this.rfidTempDisable = true;
                    this.rfidTempDisableTimer.Enabled = true;

                    try {
                        wBrowser.Document.InvokeScript("RFIDTagReaded", new object[] { sender.ToString() });
                    }
                    catch (Exception) {
                        /* Eventuali errori vengono per il momento ignorati */
                    }
                };
                this.Invoke(mi);
            }
        }

        /// <summary>
        /// Tentativo di riconnessione lettore RFID
        /// </summary>
        /// <remarks>
        /// Questa funzione serve, nel caso il lettore non si stia connettendo, a provare a connetterlo
        /// e trasmettere lo stato all'interfaccia grafica per puntatori mouse e simili.
        /// </remarks>
        private void rfidConnTimer_Tick(object sender, EventArgs e) {
            // The first tick comes after the designer interval of 5000 ms; from then on the check
            // repeats every 10000 ms.
            rfidConnTimer.Interval = 10000; // Da 5 secondi iniziali si imposta a 10 secondi di verifica connessione
            connettiRFID();
        }

        /// <summary>
        /// Riattivazione lettura RFID
        /// </summary>
        private void rfidTempDisableTimer_Tick(object sender, EventArgs e) {
            // One-shot: the timer stops on its first tick and rfidTempDisable is cleared, ending
            // the 4000 ms lockout.
            this.rfidTempDisableTimer.Stop();
            this.rfidTempDisableTimer.Enabled = false;
            this.rfidTempDisable = false;
        }

        /// <summary>
        /// Soluzione per il webbrowser che per qualche motivo perde il focus dopo che il cursore è uscito dalla sua area.
        /// Se la pagina di start rimane visualizzata viene caricata la pagina di index.
        /// </summary>
        private void browserFocusCheckStartPageTimer_Tick(object sender, EventArgs e) {
            if (!Program.exitRun) {
                // Every 5000 ms focus returns to the page unless the program is exiting.
                this.wBrowser.Document?.Focus();
            }

            if (this.checkStartPageError) {
                // A page seen on start.html at one tick is replaced by index.html at the next
                // tick, whatever page is shown then, so a stuck start page is left within 5 to 10
                // seconds.
                this.wBrowser.Navigate(@"http://127.0.0.1:" + webServerPort + @"/index.html");
                this.checkStartPageError = false;
            }
            else if (this.wBrowser.Url != null && this.wBrowser.Url.ToString().Contains("/start.html")) {
                this.checkStartPageError = true;
            }
        }

        #endregion
    }
}
