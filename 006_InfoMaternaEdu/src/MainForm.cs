/*
 * Runs the main window of the educators' program and its whole startup sequence. programInit runs
 * before the message loop and calls startRoutine first. That routine clears temporary and update
 * files, handles a first start or a just-finished update, connects to the database, checks the
 * licence and trial counters, and may launch an update. Login and the access permission check come
 * next, and caricaSezioni then fills the section/group combo before the GestSchede pages receive
 * the database and options. Any failing step sets Program.exitRun and returns, so no later step
 * runs without a connection. The static sezID and date are the shared selection the pages read;
 * they are changed only after gestSchede.closeScheda has run under the previous values, then
 * gestSchede.setDate reloads the pages.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;
using InfoNido;

namespace InfoMaterna_Edu
{
    /// <summary>
    /// Finestra principale: avvio (primo avvio, connessione, licenza, aggiornamenti), accesso,
    /// scelta della sezione/gruppo e del giorno, schede giornaliere (GestSchede).
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Sezione/gruppo scelto, giorno scelto e tipo di asilo, letti dalle schede.
        /// </summary>
        public static string sezID = null;
        /// <summary>
        /// Static values computed once, when the class is first used; tipoAsilo is Nido only when
        /// asiloString is exactly "Nido", and Materna for any other string.
        /// </summary>
        public static string asiloString = LoginUtils.getAsiloVersionString();
        public static DateTime date = DateTime.Today;
        public static TipoAsilo tipoAsilo = asiloString == "Nido" ? TipoAsilo.Nido : TipoAsilo.Materna;
        public static string nomeSuite = SoftwareUtils.getNameVersion();

        /// <summary>
        /// Null until connetti runs; each call to connetti replaces it with a new instance.
        /// </summary>
        private InfoNidoDB database;
        /// <summary>
        /// Set only by the first-start branch of startRoutine; it suppresses the trial's
        /// remaining-starts dialog on that run.
        /// </summary>
        private bool firstStart = false;
        /// <summary>
        /// True while caricaSezioni rebuilds the combo, so that
        /// sezioneComboBox_SelectedIndexChanged ignores the events the rebuild raises and does not
        /// close and reload the pages.
        /// </summary>
        private bool aggiornaSezioni = false;

        private ToolStrip mainToolStrip;
        private ToolStripComboBox sezioneComboBox;
        private ToolStripButton giornoPrecButton;
        private ToolStripLabel dataLabel;
        private ToolStripButton giornoSuccButton;
        private ToolStripButton oggiButton;
        private ToolStripButton noteButton;
        private ToolStripButton opzioniButton;
        private ToolStripButton registrazioneButton;
        private ToolStripButton esciButton;
        private GestSchede gestSchede;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Avvio del programma prima di Application.Run: se termina con Program.exitRun il
        /// programma non parte.
        /// </summary>
        public void programInit()
        {
            // startRoutine can return early with database still null or not connected, without
            // setting exitRun, so all three conditions are checked here.
            startRoutine();
            if (Program.exitRun || database == null || !database.isConnect())
            {
                Program.exitRun = true;
                return;
            }

            // Accesso
            if (LoginUtils.getLoginEnable(database))
            {
                // The login dialog appears only when login is enabled in the database; cancelling
                // it ends the program, and a successful login still needs the Accesso permission.
                Login login = new Login();
                login.setDatabase(database);
                if (login.ShowDialog() != DialogResult.OK)
                {
                    Program.exitRun = true;
                    return;
                }
                if (!LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiEdu.Accesso))
                {
                    MessageBox.Show(Properties.Resources.loginError, nomeSuite, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.exitRun = true;
                    return;
                }
            }

            // Scelta della sezione/gruppo del giorno
            if (!caricaSezioni())
            {
                MessageBox.Show(Properties.Resources.accediSezNoSelError, nomeSuite, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Program.exitRun = true;
                return;
            }

            // The pages are wired only once a section is chosen; sezID and date are already set
            // when Presenze opens.
            gestSchede.setDatabase(database);
            gestSchede.loadOpzioni();
            gestSchede.selScheda(GestSchede.Page.Presenze);
        }

        /// <summary>
        /// Sezioni/gruppi dell'educatore collegato nel giorno scelto (tutte quelle dell'asilo se
        /// l'utente non è un educatore), con i bambini presenti sul totale. Mantiene la sezione
        /// scelta se c'è ancora; restituisce false se non ce n'è nessuna.
        /// </summary>
        private bool caricaSezioni()
        {
            DataTable sezioni;
            // A null adult ID means the logged-in user is not an educator, so every section of
            // this asilo valid on the chosen day is listed.
            string adultoID = LoginUtils.getCurrentAdultoID();
            if (adultoID != null)
                sezioni = DBUtils.SezGruppiOfEdu(adultoID, asiloString, date, database);
            else
            {
                // A section is valid when dataInizio <= date <= dataFine, with both ends
                // inclusive; rows come sorted by name.
                MySqlCommand cmd = new MySqlCommand("SELECT s.* FROM sezioni AS s WHERE s.asilo=?asilo AND s.dataFine>=?data AND ?data>=s.dataInizio ORDER BY s.nome");
                cmd.Parameters.AddWithValue("?asilo", asiloString);
                cmd.Parameters.AddWithValue("?data", date.Date);
                sezioni = database.getResult(cmd).dataTable;
            }

            // When the presRealTime option is missing, present children are counted with realTime
            // false.
            string presRealTime = OpzioniUtils.getValue("personalizzazioni", "presRealTime");
            bool realTime = presRealTime != null && Convert.ToBoolean(presRealTime);

            // The flag is raised before Clear because clearing the items and setting SelectedIndex
            // both raise SelectedIndexChanged.
            aggiornaSezioni = true;
            sezioneComboBox.Items.Clear();
            int sel = -1;
            foreach (DataRow dr in sezioni.Rows)
            {
                string id = dr["ID"].ToString();
                // Each entry shows name, present children and total children, for example "Blu
                // (12/18)", and carries the section ID for later lookup.
                int i = sezioneComboBox.Items.Add(new objItem(dr["nome"].ToString() + " ("
                    + DBUtils.NumBimbiPresOfSezGruppo(id, asiloString, date, realTime, database) + "/"
                    + DBUtils.NumBimbiOfSezGruppo(id, asiloString, date, database) + ")", id, "MainForm"));
                // The previously chosen section stays selected if it is still listed for the new
                // day; otherwise the first entry is taken, and -1 when the list is empty.
                if (id == sezID)
                    sel = i;
            }
            if (sel < 0 && sezioneComboBox.Items.Count > 0)
                sel = 0;
            sezioneComboBox.SelectedIndex = sel;
            aggiornaSezioni = false;

            if (sel < 0)
                return false;
            // sezID changes only when a section exists; when the method returns false it keeps the
            // old value.
            sezID = ((objItem)sezioneComboBox.Items[sel]).ID;
            return true;
        }

        /// <summary>
        /// Cambio di giorno: la pagina corrente viene salvata con il giorno vecchio, poi le schede
        /// vengono ricaricate per il nuovo. Un giorno senza sezioni/gruppi non si apre: resta il
        /// giorno vecchio, con le sue schede.
        /// </summary>
        private void setData(DateTime nuovaData)
        {
            // The current page is closed while date still holds the old day, so its data is stored
            // under that day.
            gestSchede.closeScheda();
            DateTime vecchiaData = date;
            date = nuovaData.Date;
            if (!caricaSezioni())
            {
                MessageBox.Show(Properties.Resources.accediSezNoSelError, nomeSuite, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // The old day is restored and the combo is rebuilt for it; dataLabel and the pages
                // were never changed, so they still match.
                date = vecchiaData;
                caricaSezioni();
                return;
            }
            // The label and the pages are updated only after the new day has at least one section.
            dataLabel.Text = date.ToLongDateString();
            gestSchede.setDate();
        }

        private void sezioneComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Events raised during a rebuild, or with no selection, are ignored.
            if (aggiornaSezioni || sezioneComboBox.SelectedIndex < 0)
                return;
            // The page is closed while sezID still holds the old section, then reloaded for the
            // new one.
            gestSchede.closeScheda();
            sezID = ((objItem)sezioneComboBox.SelectedItem).ID;
            gestSchede.setDate();
        }

        private void giornoPrecButton_Click(object sender, EventArgs e)
        {
            // All three buttons go through setData, which refuses a day without sections.
            setData(date.AddDays(-1));
        }

        private void giornoSuccButton_Click(object sender, EventArgs e)
        {
            setData(date.AddDays(1));
        }

        private void oggiButton_Click(object sender, EventArgs e)
        {
            setData(DateTime.Today);
        }

        private void noteButton_Click(object sender, EventArgs e)
        {
            // Pending changes on the current page are saved before the modal notes editor opens.
            gestSchede.saveModify();
            // Null when no child is selected in the page list; in that case the user gets a
            // message and no editor opens.
            string bimboID = gestSchede.getBimboSelID();
            if (bimboID == null)
            {
                MessageBox.Show("Selezionare un bambino nella lista per gestirne le note.", nomeSuite, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            NoteEdit noteEdit = new NoteEdit();
            noteEdit.setDatabase(database);
            noteEdit.setForm(bimboID);
            noteEdit.ShowDialog();
        }

        private void opzioniButton_Click(object sender, EventArgs e)
        {
            // Pending changes are saved first, and loadOpzioni re-reads the options after the
            // dialog closes so the pages apply any changes.
            gestSchede.saveModify();
            Opzioni opzioni = new Opzioni();
            opzioni.setType(Opzioni.Type.NORMAL);
            opzioni.setParent(this);
            opzioni.setDatabase(database);
            opzioni.ShowDialog();
            gestSchede.loadOpzioni();
        }

        private void registrazioneButton_Click(object sender, EventArgs e)
        {
            // Registration from the toolbar uses type REG with close CURRENT, unlike the
            // RINNOVO/ALL combination used during the startup licence check.
            AttivazioneLicenza attivazioneLicenza = new AttivazioneLicenza();
            attivazioneLicenza.setParent(this);
            attivazioneLicenza.setClose(AttivazioneLicenza.close.CURRENT);
            attivazioneLicenza.setDatabase(database);
            attivazioneLicenza.setType(AttivazioneLicenza.type.REG);
            attivazioneLicenza.ShowDialog();
        }

        private void esciButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A page is closed only when the program got as far as choosing a section on a live
            // connection; after an early exit there is nothing to store.
            if (database != null && database.isConnect() && sezID != null)
                gestSchede.closeScheda();
        }

        /// <summary>
        /// Avvio come negli altri programmi: file temporanei, primo avvio (fs.ias), connessione al
        /// database, controllo della licenza o della versione di prova con il conteggio degli
        /// avvii, controllo degli aggiornamenti.
        /// </summary>
        private void startRoutine()
        {
            // The update folder left by an earlier update is removed; any error, including a
            // missing folder, is ignored.
            TempFilesUtils.deleteTempFiles();
            try
            {
                Directory.Delete(Application.StartupPath + "\\update", true);
            }
            catch (Exception)
            {
            }

            // Aggiornamento appena concluso (uc.ias lasciato dall'installazione)
            if (File.Exists(Application.StartupPath + "\\uc.ias"))
            {
                // The uc.ias marker is deleted before the completion dialog appears; if deletion
                // fails the dialog is still shown, and the marker stays for the next start.
                LogUtils.WriteLocal("START ROUTINE: Rilevato aggiornamento appena concluso.");
                try
                {
                    File.Delete(Application.StartupPath + "\\uc.ias");
                }
                catch (Exception)
                {
                    LogUtils.WriteLocal("START ROUTINE: Errore durante l'eliminazione del file di notifica aggiornamento concluso.");
                }
                new AggiornamentoComplete().ShowDialog();
            }

            // Primo avvio
            if (File.Exists(Application.StartupPath + "\\fs.ias"))
            {
                // On a first start, automatic database configuration is tried first, and its
                // dialog opens only when the automatic attempt fails.
                firstStart = true;
                LogUtils.WriteLocal("START ROUTINE: Inizio procedura di primo avvio.");
                Benvenuto benvenuto = new Benvenuto();
                benvenuto.ShowDialog();
                AutoConfigDB autoConfigDB = new AutoConfigDB();
                if (!autoConfigDB.getConnection(true))
                    autoConfigDB.ShowDialog();
                if (!connetti())
                    return;
                LicenseRegMode licenseRegMode = new LicenseRegMode();
                // The result object is taken before ShowDialog and read after the dialog closes.
                LicenseRegModeResult licenseRegModeResult = licenseRegMode.Result;
                licenseRegMode.setDatabase(database);
                licenseRegMode.setParent(this);
                licenseRegMode.ShowDialog();
                if (!licenseRegModeResult.regOk)
                {
                    Program.exitRun = true;
                    return;
                }
                try
                {
                    // fs.ias is removed only after registration succeeds, so an interrupted first
                    // start runs again on the next launch.
                    File.Delete(Application.StartupPath + "\\fs.ias");
                }
                catch (Exception)
                {
                    LogUtils.WriteLocal("START ROUTINE: Errore durante l'eliminazione del file di primo avvio.");
                }
            }
            else if (!connetti())
                return;

            // Programma troppo vecchio o troppo recente per il database
            if (database.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMIN
                || database.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMAX)
            {
                // connetti returns true for these two statuses without opening the options, so
                // they are handled here: VERSIONMIN shows the update-not-available message and
                // VERSIONMAX the program-too-recent one.
                if (database.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMIN)
                    MessageBox.Show(Properties.Resources.aggiornamentiForzatoNonDisp, nomeSuite, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else
                    MessageBox.Show(Properties.Resources.aggiornamentiVerProgrTroppoRecenteError, nomeSuite, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Program.exitRun = true;
                return;
            }

            // The call returns true only when it moved demo data dates, and only then is the move
            // logged.
            if (DBUtils.shiftDemoDataDate(database))
                LogUtils.WriteLocal("START ROUTINE: Procedura di aggiornamento delle date dei dati DEMO terminata correttamente.");

            // The update check runs only after the licence has been accepted.
            if (!controlloLicenza())
            {
                Program.exitRun = true;
                return;
            }
            controlloAggiornamenti();
        }

        /// <summary>
        /// Connessione con le credenziali del file delle opzioni; se non riesce apre le opzioni
        /// del database (DB_FIXED), che chiudono il programma se non vengono corrette.
        /// </summary>
        private bool connetti()
        {
            // A fresh connection object is made on each call, so a retry never reuses a previous
            // one.
            database = new InfoNidoDB();
            string dbHost = OpzioniUtils.getValue("database", "host");
            string dbUser = OpzioniUtils.getValue("database", "user");
            string dbPass = OpzioniUtils.getValue("database", "pass");
            string dbSchema = OpzioniUtils.getValue("database", "schema");
            // Refresh forces the wait window to paint before the blocking Connect call starts.
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();
            // If any of the four options is missing, Connect is skipped and the attempt counts as
            // failed.
            bool connected = dbHost != null && dbUser != null && dbPass != null && dbSchema != null
                && database.Connect(dbHost, dbUser, dbPass, dbSchema);
            attesa.Close();
            // The version-mismatch statuses skip the options dialog and return true, leaving the
            // decision to startRoutine.
            if (!connected && database.LastConnectResultStatus != InfoNidoDB.ConnectResultStatus.VERSIONMIN
                && database.LastConnectResultStatus != InfoNidoDB.ConnectResultStatus.VERSIONMAX)
            {
                MessageBox.Show(Properties.Resources.databaseConnectionError, nomeSuite, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Opzioni opzioni = new Opzioni();
                // The result is read after the DB_FIXED dialog closes; databaseOk false ends the
                // program.
                OpzioniResult opzioniResult = opzioni.Result;
                opzioni.setType(Opzioni.Type.DB_FIXED);
                opzioni.setParent(this);
                opzioni.setDatabase(database);
                opzioni.ShowDialog();
                if (!opzioniResult.databaseOk)
                {
                    Program.exitRun = true;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Controllo della licenza come nel programma di amministrazione: seriale locale, chiave
        /// di registro, informazioni nel database e avvii della versione di prova. Aggiorna i
        /// contatori e mostra gli avvii rimanenti della prova.
        /// </summary>
        private bool controlloLicenza()
        {
            // localLicenseError covers the local serial and the registry, dbLicenseError covers
            // the database records, and demoLimitReached covers the trial start count.
            bool localLicenseError = false;
            bool dbLicenseError = false;
            bool demoLimitReached = false;
            DataTable localSerial = CodLicenzeUtils.getLocalSerial();
            // The local serial must have both cpu and seriale columns, its cpu must equal this
            // machine's processor ID, and its two characters from index 7 must equal the first two
            // characters of the major version.
            if (localSerial == null || !localSerial.Columns.Contains("cpu") || !localSerial.Columns.Contains("seriale")
                || localSerial.Rows[0]["cpu"].ToString().CompareTo(CodLicenzeUtils.getProcessorID()) != 0
                || localSerial.Rows[0]["seriale"].ToString().Substring(7, 2).CompareTo(SoftwareUtils.getMajorVersionNumber().Substring(0, 2)) != 0)
            {
                localLicenseError = true;
                LogUtils.WriteLocal("START ROUTINE: Errore durante la verifica locale della licenza.");
            }
            if (!localLicenseError)
            {
                try
                {
                    bool registryKeyOk = false;
                    // The key is opened read-only; the value named after the serial must hold
                    // exactly this install path, and any exception counts as a local error.
                    Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\InfoAsilo", false);
                    foreach (string name in registryKey.GetValueNames())
                    {
                        // If the serial appears among the value names, only that value decides
                        // registryKeyOk.
                        if (name.CompareTo(localSerial.Rows[0]["seriale"].ToString()) == 0)
                            registryKeyOk = registryKey.GetValue(name).ToString().CompareTo(Application.StartupPath) == 0;
                    }
                    registryKey.Close();
                    if (!registryKeyOk)
                        localLicenseError = true;
                }
                catch (Exception)
                {
                    localLicenseError = true;
                }
                if (localLicenseError)
                    LogUtils.WriteLocal("START ROUTINE: Errore durante la verifica della chiave nel registro di Windows.");
            }
            // seriale is null after a local error, and the database checks below are skipped.
            string seriale = localLicenseError ? null : localSerial.Rows[0]["seriale"].ToString();
            if (!localLicenseError)
            {
                // The database must hold the same serial and the same processor ID, and its blocco
                // status must be "0".
                string info = CodLicenzeUtils.getDatabaseSerialInfo(database, seriale, "codici", "seriale");
                if (info == null || info.CompareTo(seriale) != 0)
                    dbLicenseError = true;
                info = CodLicenzeUtils.getDatabaseSerialInfo(database, seriale, "codici", "cpu");
                if (info == null || info.CompareTo(CodLicenzeUtils.getProcessorID()) != 0)
                    dbLicenseError = true;
                info = CodLicenzeUtils.getDatabaseSerialInfo(database, seriale, "stato", "blocco");
                if (info == null || info.CompareTo("0") != 0)
                    dbLicenseError = true;
                // int.TryParse writes 0 when the value is missing or not numeric, replacing the
                // -1. Values above 100 are a database error, and on a local trial anything above
                // 40 hits the limit: 41 reaches the limit, 101 gives both.
                int startParz = -1;
                int.TryParse(CodLicenzeUtils.getDatabaseSerialInfo(database, seriale, "contatori", "startParz"), out startParz);
                if (startParz < 0 || startParz > 100)
                    dbLicenseError = true;
                if ((startParz < 0 || startParz > 40) && CodLicenzeUtils.checkLocalDemo())
                    demoLimitReached = true;
                if (dbLicenseError || demoLimitReached)
                    LogUtils.WriteLocal("START ROUTINE: Errore durante la verifica della licenza nel database.");
            }

            if (demoLimitReached)
            {
                // The trial limit is tested first in this chain, so it takes precedence over any
                // licence error found above.
                MaxAvviiDemo maxAvviiDemo = new MaxAvviiDemo();
                MaxAvviiDemoResult maxAvviiDemoResult = maxAvviiDemo.Result;
                maxAvviiDemo.setDatabase(database);
                maxAvviiDemo.ShowDialog();
                // Uscendo senza licenza MaxAvviiDemo imposta regOk (per non chiedere due volte) e
                // Program.exitRun: l'avvio non va contato.
                if (!maxAvviiDemoResult.regOk || Program.exitRun)
                    return false;
            }
            else if (localLicenseError || (dbLicenseError && CodLicenzeUtils.getCodCliente(seriale).CompareTo("XX002") == 0))
            {
                // After a local error, or a database error for that client code, registration is
                // requested again; cancelling it stops startup.
                MessageBox.Show(Properties.Resources.licenzaCheckErrorReg, nomeSuite, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                LicenseRegMode licenseRegMode = new LicenseRegMode();
                LicenseRegModeResult licenseRegModeResult = licenseRegMode.Result;
                licenseRegMode.setDatabase(database);
                licenseRegMode.setParent(this);
                licenseRegMode.ShowDialog();
                if (!licenseRegModeResult.regOk)
                    return false;
            }
            else if (dbLicenseError)
            {
                // Any other database error asks for a renewal, and cancelling it stops startup.
                MessageBox.Show(Properties.Resources.licenzaCheckErrorRinnovo, nomeSuite, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                AttivazioneLicenza attivazioneLicenza = new AttivazioneLicenza();
                AttivazioneLicenzaResult attivazioneLicenzaResult = attivazioneLicenza.Result;
                attivazioneLicenza.setParent(this);
                attivazioneLicenza.setClose(AttivazioneLicenza.close.ALL);
                attivazioneLicenza.setDatabase(database);
                attivazioneLicenza.setType(AttivazioneLicenza.type.RINNOVO);
                attivazioneLicenza.ShowDialog();
                if (!attivazioneLicenzaResult.regOk)
                    return false;
            }

            // Contatori e avvii rimanenti
            seriale = CodLicenzeUtils.getLocalSerial().Rows[0]["seriale"].ToString();
            // The serial is read again from the local file before this line, because the earlier
            // variable is null after a local error; version, major version and last start are then
            // written against it.
            CodLicenzeUtils.refreshDatabaseSerial(database, seriale, "versione", "mVer", SoftwareUtils.getMajorVersionNumber());
            CodLicenzeUtils.refreshDatabaseSerial(database, seriale, "versione", "ver", SoftwareUtils.getVersionNumber());
            object currentTime = database.getCurrentTime();
            // The database server's time is preferred, with the local clock used when none is
            // returned.
            DateTime now = currentTime != null ? (DateTime)currentTime : DateTime.Now;
            CodLicenzeUtils.refreshDatabaseSerial(database, seriale, "stato", "dataLastStart", now.ToShortDateString() + " " + now.ToShortTimeString());
            try
            {
                // Both counters are incremented by one. If either value fails to parse, the
                // remaining writes and the trial dialog are skipped. Example: startParz 10 becomes
                // 11, and the trial shows 41 - 11 = 30 starts left.
                int avviiParziali = int.Parse(CodLicenzeUtils.getDatabaseSerialInfo(database, seriale, "contatori", "startParz")) + 1;
                CodLicenzeUtils.refreshDatabaseSerial(database, seriale, "contatori", "startParz", avviiParziali.ToString());
                int avviiTotali = int.Parse(CodLicenzeUtils.getDatabaseSerialInfo(database, seriale, "contatori", "startTot")) + 1;
                CodLicenzeUtils.refreshDatabaseSerial(database, seriale, "contatori", "startTot", avviiTotali.ToString());
                // The remaining-starts dialog appears only on a local trial and never on a first
                // start.
                if (CodLicenzeUtils.checkLocalDemo() && !firstStart)
                {
                    AvviiRimanentiDemo avviiRimanentiDemo = new AvviiRimanentiDemo();
                    avviiRimanentiDemo.setDatabase(database);
                    avviiRimanentiDemo.SetAvviiRimanenti(41 - avviiParziali);
                    avviiRimanentiDemo.ShowDialog();
                }
            }
            catch (Exception)
            {
                LogUtils.WriteLocal("START ROUTINE: Errore durante l'aggiornamento del numero di avvii, conversione in Integer non possibile.");
            }
            return true;
        }

        /// <summary>
        /// Se nel database degli aggiornamenti c'è una versione più recente di questo programma
        /// la propone (AggiornamentoView) e, se accettata, la scarica in update\prg.exe e la fa
        /// installare da InfoAsilo InstallBase.
        /// </summary>
        private void controlloAggiornamenti()
        {
            // The update list is queried with the same credentials as the main connection, passed
            // as a one-row table.
            string host = OpzioniUtils.getValue("database", "host");
            string user = OpzioniUtils.getValue("database", "user");
            string pass = OpzioniUtils.getValue("database", "pass");
            string schema = OpzioniUtils.getValue("database", "schema");
            DataTable dbList = new DataTable("database");
            dbList.Columns.Add("host");
            dbList.Columns.Add("user");
            dbList.Columns.Add("pass");
            dbList.Columns.Add("schema");
            dbList.Rows.Add(host, user, pass, schema);
            DataSet[] installFileList = AggiornamentiUtils.getInstallFileList(dbList, null);
            // When no list or no install table is available, startup continues silently.
            if (installFileList == null || installFileList.Length == 0 || !installFileList[0].Tables.Contains("install"))
                return;

            int lastUpdateId = -1;
            Version available = null;
            // The row kept is the OK row for this program name with the highest aggiornamentoID.
            // For example, with OK rows 3 and 7, row 7 and its version are used.
            foreach (DataRow row in installFileList[0].Tables["install"].Rows)
            {
                if (row["status"].ToString().CompareTo("OK") == 0 && row["nome"].ToString().CompareTo(nomeSuite) == 0
                    && int.Parse(row["aggiornamentoID"].ToString()) > lastUpdateId)
                {
                    lastUpdateId = int.Parse(row["aggiornamentoID"].ToString());
                    available = new Version(row["ver"].ToString());
                }
            }
            // An update is offered only when the running version is strictly lower; for example,
            // 2.1.0 against 2.2.0 is offered, while an equal version is not.
            if (available == null || new Version(SoftwareUtils.getVersionNumber()).CompareTo(available) >= 0)
                return;

            AggiornamentoView aggiornamentoView = new AggiornamentoView();
            AggiornamentoViewResult aggiornamentoViewResult = aggiornamentoView.Result;
            // Offered as not forced, so declining simply lets the program start.
            aggiornamentoView.SetFormType(AggiornamentoView.FormType.NON_FORZATO);
            aggiornamentoView.SetAgg(AggiornamentoView.AggType.PROGR, lastUpdateId);
            aggiornamentoView.setParent(this);
            aggiornamentoView.ShowDialog();
            if (!aggiornamentoViewResult.installOk)
                return;

            InfoNidoDB updateDb = new InfoNidoDB();
            // The executable is fetched through a separate connection to the update schema, using
            // the same host and credentials.
            updateDb.Connect(host, user, pass, "infoasilo_update");
            MySqlCommand cmd = new MySqlCommand("SELECT exec, hash FROM install WHERE aggiornamentoID=?id AND nome=?nome");
            cmd.Parameters.AddWithValue("?id", lastUpdateId);
            cmd.Parameters.AddWithValue("?nome", nomeSuite);
            // The timeout is in seconds; the query returns the whole executable as a blob.
            cmd.CommandTimeout = 3000;
            InfoNidoResult res = updateDb.getResult(cmd);
            try
            {
                // Exactly one row with a non-null exec is required, otherwise the catch below
                // reports the error.
                if (res.dataTable.Rows.Count != 1 || res.dataTable.Rows[0]["exec"] is DBNull)
                    throw new Exception("Aggiornamento non disponibile");
                byte[] exec = (byte[])res.dataTable.Rows[0]["exec"];
                // The MD5 of the downloaded bytes must match the stored hash before anything is
                // written to disk.
                if (res.dataTable.Rows[0]["hash"].ToString().CompareTo(CodLicenzeUtils.getMD5(exec)) != 0)
                    throw new Exception("Hash errato");
                Directory.CreateDirectory(Application.StartupPath + "\\update");
                File.WriteAllBytes(Application.StartupPath + "\\update\\prg.exe", exec);
                updateDb.Disconnect();
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                processStartInfo.FileName = "InfoAsilo InstallBase.exe";
                // The installer gets "0" and the quoted path of the written file, and runs hidden
                // from the program folder.
                processStartInfo.Arguments = "0 \"" + Application.StartupPath + "\\update\\prg.exe\"";
                processStartInfo.WorkingDirectory = Application.StartupPath;
                processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                LogUtils.WriteLocal("START ROUTINE: Avviata procedura di aggiornamento del programma");
                Process.Start(processStartInfo);
            }
            catch (Exception)
            {
                LogUtils.WriteLocal("START ROUTINE: Errore durante il prelievo o l'avvio dell'aggiornamento del programma. Procedura di aggiornamento interrotta.");
                MessageBox.Show(Properties.Resources.aggiornamentiGeneralError, nomeSuite, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Once the user accepts the update, the program does not start, whether the installer
            // was launched or an error was shown.
            Program.exitRun = true;
        }

        /// <summary>
        /// The combo tooltip and the icon depend on tipoAsilo. gestSchede is added before the tool
        /// strip, so the strip takes the top edge and the Fill area takes the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainToolStrip = new ToolStrip();
            this.sezioneComboBox = new ToolStripComboBox();
            this.giornoPrecButton = new ToolStripButton();
            this.dataLabel = new ToolStripLabel();
            this.giornoSuccButton = new ToolStripButton();
            this.oggiButton = new ToolStripButton();
            this.noteButton = new ToolStripButton();
            this.opzioniButton = new ToolStripButton();
            this.registrazioneButton = new ToolStripButton();
            this.esciButton = new ToolStripButton();
            this.gestSchede = new GestSchede();
            this.mainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.mainToolStrip.ImageScalingSize = new Size(20, 20);
            this.mainToolStrip.Items.AddRange(new ToolStripItem[] {
                this.sezioneComboBox, this.giornoPrecButton, this.dataLabel, this.giornoSuccButton, this.oggiButton,
                new ToolStripSeparator(), this.noteButton, this.opzioniButton, this.registrazioneButton, this.esciButton});
            this.mainToolStrip.Name = "mainToolStrip";
            this.sezioneComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sezioneComboBox.Name = "sezioneComboBox";
            this.sezioneComboBox.Size = new Size(220, 23);
            this.sezioneComboBox.ToolTipText = tipoAsilo == TipoAsilo.Nido ? "Gruppo" : "Sezione";
            this.sezioneComboBox.SelectedIndexChanged += new EventHandler(this.sezioneComboBox_SelectedIndexChanged);
            this.giornoPrecButton.Image = Properties.Resources._1leftarrow;
            this.giornoPrecButton.Name = "giornoPrecButton";
            this.giornoPrecButton.ToolTipText = "Giorno precedente";
            this.giornoPrecButton.Click += new EventHandler(this.giornoPrecButton_Click);
            this.dataLabel.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            this.dataLabel.Name = "dataLabel";
            this.dataLabel.Text = date.ToLongDateString();
            this.giornoSuccButton.Image = Properties.Resources._1rightarrow;
            this.giornoSuccButton.Name = "giornoSuccButton";
            this.giornoSuccButton.ToolTipText = "Giorno successivo";
            this.giornoSuccButton.Click += new EventHandler(this.giornoSuccButton_Click);
            this.oggiButton.Image = Properties.Resources.home;
            this.oggiButton.Name = "oggiButton";
            this.oggiButton.Text = "Oggi";
            this.oggiButton.Click += new EventHandler(this.oggiButton_Click);
            this.noteButton.Image = Properties.Resources.Note_smallp;
            this.noteButton.Name = "noteButton";
            this.noteButton.Text = "Note";
            this.noteButton.Click += new EventHandler(this.noteButton_Click);
            this.opzioniButton.Image = Properties.Resources.opz_generale;
            this.opzioniButton.Name = "opzioniButton";
            this.opzioniButton.Text = "Opzioni";
            this.opzioniButton.Click += new EventHandler(this.opzioniButton_Click);
            this.registrazioneButton.Image = Properties.Resources.RegistrazioneSoftware_small;
            this.registrazioneButton.Name = "registrazioneButton";
            this.registrazioneButton.Text = "Registrazione";
            this.registrazioneButton.Click += new EventHandler(this.registrazioneButton_Click);
            this.esciButton.Image = Properties.Resources.power_off;
            this.esciButton.Name = "esciButton";
            this.esciButton.Text = "Esci";
            this.esciButton.Click += new EventHandler(this.esciButton_Click);
            // 
            // gestSchede
            // 
            this.gestSchede.Dock = DockStyle.Fill;
            this.gestSchede.Name = "gestSchede";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1024, 700);
            this.Controls.Add(this.gestSchede);
            this.Controls.Add(this.mainToolStrip);
            this.Icon = tipoAsilo == TipoAsilo.Nido ? Properties.Resources.InfoNidoEdu : Properties.Resources.InfoMaternaEdu;
            this.Name = "MainForm";
            this.Text = nomeSuite;
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
