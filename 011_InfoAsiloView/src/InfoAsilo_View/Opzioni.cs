/*
 * Edits the program's options through OpzioniUtils, one section and key per value. It shows one
 * tab for each group of rows in the opzioni table, plus a database tab and a maintenance tab.
 * Database values load and save in both modes; the other rows load and save only in NORMAL. In
 * DB_FIXED mode, set with setType before showing, only the database tab works and saving tries a
 * connection, staying open on a general error. Any other close in that mode asks for confirmation,
 * then sets Program.exitRun and calls esci on the parent MainForm. Result.databaseOk turns true
 * when the dialog closes in NORMAL mode; a successful DB_FIXED save switches to NORMAL first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using InfoAsiloComponents;
using InfoNido;
using InfoAsilo_View.Properties;

namespace InfoAsilo_View
{
    /// <summary>
    /// Opzioni di InfoNido View, salvate nel file delle opzioni (OpzioniUtils) e lette da
    /// MainForm.loadOpzioni: database (con il sistema tampone), impostazioni del chiosco, lettore
    /// RFID, pannello di controllo, backup e svuotamento del database.
    /// </summary>
    public class Opzioni : Form
    {
        /// <summary>
        /// May stay null. DB_FIXED saving creates an InfoNidoDB when none was set, while the backup
        /// and emptying dialogs receive it as it is.
        /// </summary>
        private InfoNidoDB database;

        /// <summary>
        /// NORMAL mostra tutte le schede. DB_FIXED lascia solo la scheda del database e chiede una
        /// connessione riuscita prima di chiudere.
        /// </summary>
        public enum Type
        {
            NORMAL = 0,
            DB_FIXED
        };

        /// <summary>
        /// Check saves "1"/"0" and reads a missing value as unchecked. CheckAbilitato saves the
        /// same but is checked unless the value is exactly "0", so a missing key means on.
        /// SchermoIntero saves "Maximized" or "Normal". Password is a masked text box.
        /// </summary>
        private enum Campo { Testo, Password, Check, CheckAbilitato, SchermoIntero }

        // Scheda, sezione, chiave, etichetta e tipo di ogni opzione oltre a quelle del database.
        private static readonly object[,] opzioni = {
            { "Impostazioni", "impostazioni", "visualizzazione", "Schermo intero", Campo.SchermoIntero },
            { "Impostazioni", "impostazioni", "mouse", "Mostra il puntatore del mouse", Campo.CheckAbilitato },
            { "Impostazioni", "impostazioni", "stampaSchedaBimbo", "Stampa della scheda giornaliera del bambino", Campo.Check },
            { "Impostazioni", "impostazioni", "speech", "Messaggi vocali", Campo.Check },
            { "Impostazioni", "impostazioni", "avvisoAntRit", "Avviso di anticipi e ritardi", Campo.Check },
            { "Impostazioni", "impostazioni", "bloccoRicariche", "Blocco di ingressi e uscite con credito esaurito", Campo.Check },
            { "Impostazioni", "impostazioni", "bloccoRicaricheMargin", "Margine del blocco (Euro)", Campo.Testo },
            { "Impostazioni", "impostazioni", "creditoResiduo", "Avviso del credito residuo", Campo.Check },
            { "Impostazioni", "impostazioni", "creditoResiduoMargin", "Soglia dell'avviso (Euro)", Campo.Testo },
            { "Impostazioni", "impostazioni", "rfidDipRegVeloce", "Registrazione veloce del personale con tessera RFID", Campo.Check },
            { "Impostazioni", "impostazioni", "rfidGenRegVeloce", "Registrazione veloce degli accompagnatori con tessera RFID", Campo.Check },
            { "RFID", "RFID", "keyboard_vcom", "Lettore su porta COM virtuale", Campo.Check },
            { "RFID", "RFID", "portName", "Porta seriale", Campo.Testo },
            { "RFID", "RFID", "baudRate", "Baud rate", Campo.Testo },
            { "RFID", "RFID", "dataBits", "Bit di dati", Campo.Testo },
            { "RFID", "RFID", "parity", "Parità", Campo.Testo },
            { "RFID", "RFID", "stopBits", "Bit di stop", Campo.Testo },
            { "RFID", "RFID", "handshake", "Handshake", Campo.Testo },
            { "Sistema tampone", "database", "sistemaTamponeAbilitato", "Sistema tampone abilitato", Campo.Check },
            { "Sistema tampone", "database", "hostTampone", "Server del database tampone", Campo.Testo },
            { "Sistema tampone", "database", "userTampone", "Utente", Campo.Testo },
            { "Sistema tampone", "database", "passTampone", "Password", Campo.Password },
            { "Sistema tampone", "database", "schemaTampone", "Nome del database tampone", Campo.Testo },
            { "Pannello di controllo", "infoView", "keyControlPanel", "Password del pannello di controllo (numerica)", Campo.Password },
            { "Pannello di controllo", "infoView", "suggerimenti", "Suggerimenti della tastiera all'avvio", Campo.CheckAbilitato },
        };

        private Type formType = Type.NORMAL;

        /// <summary>
        /// Used for TopMost on load, and cast to MainForm on close in DB_FIXED, so in that mode it
        /// must be a MainForm.
        /// </summary>
        private Form parent;
        /// <summary>
        /// Set by any edit of the four database boxes or by an automatic configuration; it only
        /// decides whether NORMAL saving shows the restart notice.
        /// </summary>
        private bool databaseChange;
        /// <summary>
        /// The box usually holds the "*****" mask, which must not be written back unless the user
        /// typed in the box.
        /// </summary>
        private bool databasePasswordChange;
        /// <summary>
        /// The real stored password, used for the DB_FIXED connection instead of the masked box
        /// text.
        /// </summary>
        private String databasePassword;
        private OpzioniResult formDbOk;

        private TabControl tabControl;
        private TabPage databaseTab;
        private TabPage manutenzioneTab;
        private TextBox hostDatabase;
        private TextBox userDatabase;
        private TextBox passDatabase;
        private TextBox dbDatabase;
        private Button confAutoDBButton;
        private Button backupButton;
        private Button svuotamentoButton;
        private Control[] controlli;
        private Button salvaButton;
        private Button chiudiButton;

        public Opzioni()
        {
            InitializeComponent();
            formDbOk = new OpzioniResult();
            formDbOk.databaseOk = false;
        }

        public void setParent(Form par)
        {
            parent = par;
        }

        /// <summary>
        /// Da chiamare prima di mostrare la finestra: Opzioni_Load legge formType.
        /// </summary>
        public void setType(Type tipo)
        {
            // The tabs already exist from the constructor. In DB_FIXED, every tab but the database
            // one is disabled and the database tab is selected.
            formType = tipo;

            if (formType == Type.DB_FIXED)
            {
                foreach (TabPage tab in tabControl.TabPages)
                {
                    if (tab != databaseTab)
                        tab.Enabled = false;
                    else
                        tabControl.SelectedTab = tab;
                }
                chiudiButton.Text = "Esci";
            }
            if (formType == Type.NORMAL)
                chiudiButton.Text = "Chiudi";
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        /// <summary>
        /// databaseOk resta false se la finestra non si chiude in modalità NORMAL.
        /// </summary>
        public OpzioniResult Result
        {
            get { return formDbOk; }
        }

        /// <summary>
        /// Fills the four database boxes. It returns true when any key is missing from the options,
        /// and false when all exist, even if empty. A missing value leaves its box empty.
        /// </summary>
        private bool caricaDatabase()
        {
            bool loadOk = false;
            String val = OpzioniUtils.getValue("database", "host");
            if (val == null) loadOk = true;
            hostDatabase.Text = val;

            val = OpzioniUtils.getValue("database", "user");
            if (val == null) loadOk = true;
            userDatabase.Text = val;

            // La password resta in databasePassword; la casella mostra solo una maschera.
            val = OpzioniUtils.getValue("database", "pass");
            // Reset first so that a reload finding no password does not keep the previous one. A
            // stored "abc" gives databasePassword "abc" and a box showing "*****".
            databasePassword = "";
            if (val == null)
                loadOk = true;
            else if (val.Length > 0)
            {
                databasePassword = val;
                val = "*****";
            }
            passDatabase.Text = val;
            // Setting the box text just fired database_TextChanged, which marked the password as
            // edited; clearing the flag keeps the mask from being saved.
            databasePasswordChange = false;

            val = OpzioniUtils.getValue("database", "schema");
            if (val == null) loadOk = true;
            dbDatabase.Text = val;
            return loadOk;
        }

        private void Opzioni_Load(object sender, EventArgs e)
        {
            // La finestra principale del chiosco è in primo piano: le opzioni vanno sopra.
            if (parent != null)
                TopMost = parent.TopMost;
            Cursor.Show();

            bool loadOk = caricaDatabase();

            if (formType == Type.NORMAL)
            {
                // Index i in controlli matches row i of opzioni because InitializeComponent builds
                // both in one loop.
                for (int i = 0; i < controlli.Length; i++)
                {
                    String val = OpzioniUtils.getValue((string)opzioni[i, 1], (string)opzioni[i, 2]);
                    Campo campo = (Campo)opzioni[i, 4];
                    // With the key "mouse" missing, its CheckAbilitato box is checked; with
                    // "speech" missing, its Check box is not.
                    if (campo == Campo.Check)
                        ((CheckBox)controlli[i]).Checked = val != null && val.CompareTo("1") == 0;
                    else if (campo == Campo.CheckAbilitato)
                        ((CheckBox)controlli[i]).Checked = val == null || val.CompareTo("0") != 0;
                    else if (campo == Campo.SchermoIntero)
                        ((CheckBox)controlli[i]).Checked = val != null && val.CompareTo("Maximized") == 0;
                    else
                        controlli[i].Text = val ?? "";
                }
            }

            if (loadOk)
                MessageBox.Show(Resources.opzioniLoadValueError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Filling the boxes above fired database_TextChanged; clearing the flag here leaves it
            // true only for the user's own edits.
            databaseChange = false;
        }

        /// <summary>
        /// Validation runs before anything is written, so a rejected password leaves the options
        /// untouched.
        /// </summary>
        private void salvaButton_Click(object sender, EventArgs e)
        {
            if (formType == Type.NORMAL)
            {
                // La password del pannello di controllo si digita sul tastierino numerico.
                for (int i = 0; i < controlli.Length; i++)
                {
                    // Only the keyControlPanel row is checked; it must be non-empty and all
                    // digits, to match the AccessoMenuConf keypad. "0042" passes, while "12a4" and
                    // "" stop the save with a warning.
                    if ((string)opzioni[i, 2] != "keyControlPanel")
                        continue;
                    string key = controlli[i].Text;
                    if (key.Length == 0)
                    {
                        MessageBox.Show(Resources.opzioniCtrlPasswordNonPresente, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    foreach (char c in key)
                    {
                        if (!char.IsDigit(c))
                        {
                            MessageBox.Show(Resources.opzioniCtrlPasswordNonNumerica, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            // Written in both modes and before the DB_FIXED connection test, so these values stay
            // saved even when the test fails.
            OpzioniUtils.setValue("database", "host", hostDatabase.Text);
            OpzioniUtils.setValue("database", "user", userDatabase.Text);
            // Without an edit the box holds the mask, so the stored password is kept.
            if (databasePasswordChange)
            {
                OpzioniUtils.setValue("database", "pass", passDatabase.Text);
                databasePassword = passDatabase.Text;
            }
            OpzioniUtils.setValue("database", "schema", dbDatabase.Text);

            if (formType == Type.NORMAL)
            {
                for (int i = 0; i < controlli.Length; i++)
                {
                    Campo campo = (Campo)opzioni[i, 4];
                    String val;
                    // A checked Schermo intero box is saved as "Maximized", a checked
                    // CheckAbilitato box as "1", and a text box as its raw text.
                    if (campo == Campo.SchermoIntero)
                        val = ((CheckBox)controlli[i]).Checked ? "Maximized" : "Normal";
                    else if (campo == Campo.Check || campo == Campo.CheckAbilitato)
                        val = ((CheckBox)controlli[i]).Checked ? "1" : "0";
                    else
                        val = controlli[i].Text;
                    OpzioniUtils.setValue((string)opzioni[i, 1], (string)opzioni[i, 2], val);
                }
            }

            if (formType == Type.DB_FIXED)
            {
                if (database == null)
                    database = new InfoNidoDB();

                // Show and Refresh paint the waiting window before the blocking Connect call.
                Attesa attesa = new Attesa();
                attesa.Show();
                attesa.Refresh();

                // Uses databasePassword, updated above when the box was edited, rather than the
                // masked text.
                if (!database.Connect(hostDatabase.Text, userDatabase.Text, databasePassword, dbDatabase.Text))
                {
                    // Only GENERAL_ERROR keeps the dialog open; any other failed status goes on
                    // and closes it like a successful save.
                    if (database.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.GENERAL_ERROR)
                    {
                        attesa.Close();
                        MessageBox.Show(Resources.opzioniDatabaseObbligatorioError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                attesa.Close();
            }
            else
            {
                if (databaseChange)
                    MessageBox.Show(Resources.opzioniDatabaseReloadRiavvio, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Switching to NORMAL before Close makes Opzioni_FormClosing skip the exit question.
            // It also makes Opzioni_FormClosed set databaseOk instead of setting Program.exitRun
            // and calling esci.
            formType = Type.NORMAL;
            Close();
        }

        private void database_TextChanged(object sender, EventArgs e)
        {
            databaseChange = true;

            // Only the password box marks the password as edited; the other three boxes only set
            // databaseChange.
            if (sender.Equals(passDatabase))
                databasePasswordChange = true;
        }

        private void confAutoDBButton_Click(object sender, EventArgs e)
        {
            AutoConfigDB autoConfDb = new AutoConfigDB();
            autoConfDb.ShowDialog();
            // After the AutoConfigDB dialog the boxes are reread from the options, which also
            // resets databasePasswordChange. databaseChange is then set even if nothing changed.
            if (caricaDatabase())
                MessageBox.Show(Resources.opzioniLoadValueError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            databaseChange = true;
        }

        private void backupButton_Click(object sender, EventArgs e)
        {
            BackupDatabase backup = new BackupDatabase();
            backup.setDatabase(database);
            backup.ShowDialog();
        }

        private void svuotamentoButton_Click(object sender, EventArgs e)
        {
            SvuotamentoDatabase svuotamento = new SvuotamentoDatabase();
            svuotamento.setDatabase(database);
            svuotamento.ShowDialog();
        }

        private void chiudiButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Any close in DB_FIXED, from Esci or otherwise, asks for confirmation; answering No
        /// cancels the close.
        /// </summary>
        private void Opzioni_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (formType == Type.DB_FIXED)
            {
                DialogResult risp = MessageBox.Show(Resources.opzioniDatabaseObbligatorioExit, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (risp == DialogResult.No)
                    e.Cancel = true;
            }
        }

        private void Opzioni_FormClosed(object sender, FormClosedEventArgs e)
        {
            // In DB_FIXED, closing ends the program's run through exitRun and esci on the parent.
            // In NORMAL, including after a successful DB_FIXED save, Result reports databaseOk
            // true.
            if (formType == Type.DB_FIXED)
            {
                Program.exitRun = true;
                if (System.Type.GetType("Mono.Runtime") != null) Dispose(); // the question asked on closing is a form this one owns: see MainForm_FormClosing
                ((MainForm)parent).esci();
            }
            else
                formDbOk.databaseOk = true;
        }

        /// <summary>
        /// Adds a label and a text box on one row of tab and returns the box; the label sits 3
        /// pixels lower so its text lines up with the box's text.
        /// </summary>
        private TextBox rigaTesto(TabPage tab, string etichetta, int y, bool password)
        {
            Label l = new Label();
            l.Location = new Point(12, y + 3);
            l.Size = new Size(250, 17);
            l.Text = etichetta;
            TextBox t = new TextBox();
            t.Location = new Point(270, y);
            t.Size = new Size(220, 20);
            if (password) t.PasswordChar = '*';
            tab.Controls.Add(l);
            tab.Controls.Add(t);
            return t;
        }

        private Button pulsante(TabPage tab, string testo, Image immagine, int y, EventHandler click)
        {
            Button b = new Button();
            b.Image = immagine;
            b.ImageAlign = ContentAlignment.MiddleLeft;
            b.Location = new Point(12, y);
            b.Size = new Size(240, 32);
            b.Text = testo;
            b.Click += click;
            tab.Controls.Add(b);
            return b;
        }

        /// <summary>
        /// Builds the database tab, then one tab per run of equal tab names in opzioni, then
        /// Manutenzione. A new tab starts only when the name differs from the previous row, so a
        /// tab's rows must be adjacent. Rows start at y 15 and step by 30, so the eleven
        /// Impostazioni rows end at y 315; AutoScroll handles any overflow.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.databaseTab = new TabPage();
            this.manutenzioneTab = new TabPage();
            this.salvaButton = new Button();
            this.chiudiButton = new Button();
            this.SuspendLayout();
            // 
            // databaseTab
            // 
            this.databaseTab.Name = "databaseTab";
            this.databaseTab.Text = "Database";
            this.hostDatabase = rigaTesto(this.databaseTab, "Server del database", 15, false);
            this.userDatabase = rigaTesto(this.databaseTab, "Utente", 45, false);
            this.passDatabase = rigaTesto(this.databaseTab, "Password", 75, true);
            this.dbDatabase = rigaTesto(this.databaseTab, "Nome del database", 105, false);
            this.hostDatabase.TextChanged += new EventHandler(this.database_TextChanged);
            this.userDatabase.TextChanged += new EventHandler(this.database_TextChanged);
            this.passDatabase.TextChanged += new EventHandler(this.database_TextChanged);
            this.dbDatabase.TextChanged += new EventHandler(this.database_TextChanged);
            this.confAutoDBButton = pulsante(this.databaseTab, "Configurazione automatica", Resources.Database_small, 145, new EventHandler(this.confAutoDBButton_Click));
            this.tabControl.TabPages.Add(this.databaseTab);
            // 
            // altre schede
            // 
            this.controlli = new Control[opzioni.GetLength(0)];
            TabPage tab = null;
            int y = 0;
            for (int i = 0; i < opzioni.GetLength(0); i++)
            {
                if (tab == null || tab.Text != (string)opzioni[i, 0])
                {
                    tab = new TabPage((string)opzioni[i, 0]);
                    tab.Name = ((string)opzioni[i, 0]).Replace(" ", "") + "Tab";
                    tab.AutoScroll = true;
                    this.tabControl.TabPages.Add(tab);
                    y = 15;
                }
                Campo campo = (Campo)opzioni[i, 4];
                if (campo == Campo.Check || campo == Campo.CheckAbilitato || campo == Campo.SchermoIntero)
                {
                    CheckBox c = new CheckBox();
                    c.Location = new Point(12, y);
                    c.Size = new Size(478, 20);
                    c.Text = (string)opzioni[i, 3];
                    tab.Controls.Add(c);
                    this.controlli[i] = c;
                }
                else
                    this.controlli[i] = rigaTesto(tab, (string)opzioni[i, 3], y, campo == Campo.Password);
                y += 30;
            }
            // 
            // manutenzioneTab
            // 
            this.manutenzioneTab.Name = "manutenzioneTab";
            this.manutenzioneTab.Text = "Manutenzione";
            this.backupButton = pulsante(this.manutenzioneTab, "Backup del database", Resources.Floppy_small, 15, new EventHandler(this.backupButton_Click));
            this.svuotamentoButton = pulsante(this.manutenzioneTab, "Svuotamento del database", Resources.Clear_small, 55, new EventHandler(this.svuotamentoButton_Click));
            this.tabControl.TabPages.Add(this.manutenzioneTab);
            // 
            // tabControl
            // 
            this.tabControl.Location = new Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new Size(520, 380);
            // 
            // salvaButton
            // 
            this.salvaButton.Image = Resources.Floppy_small;
            this.salvaButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.salvaButton.Location = new Point(338, 400);
            this.salvaButton.Name = "salvaButton";
            this.salvaButton.Size = new Size(94, 28);
            this.salvaButton.Text = "Salva";
            this.salvaButton.Click += new EventHandler(this.salvaButton_Click);
            // 
            // chiudiButton
            // 
            this.chiudiButton.Image = Resources.Back_small;
            this.chiudiButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.chiudiButton.Location = new Point(438, 400);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Size = new Size(94, 28);
            this.chiudiButton.Text = "Chiudi";
            this.chiudiButton.Click += new EventHandler(this.chiudiButton_Click);
            // 
            // Opzioni
            // 
            this.ClientSize = new Size(544, 440);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.salvaButton);
            this.Controls.Add(this.chiudiButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Opzioni";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Opzioni";
            this.Load += new EventHandler(this.Opzioni_Load);
            this.FormClosing += new FormClosingEventHandler(this.Opzioni_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.Opzioni_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
