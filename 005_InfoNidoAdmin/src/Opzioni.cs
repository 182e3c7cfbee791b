using System;
using System.Drawing;
using System.Windows.Forms;

using InfoAsiloComponents;
using InfoNido;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin
{
    /// <summary>
    /// Opzioni del programma di amministrazione, salvate nel file delle opzioni (OpzioniUtils).
    /// Sul modello delle opzioni di InfoMaterna Edu: la scheda del database è la stessa, le altre
    /// raccolgono le opzioni che questo programma legge (e-mail, notifiche, integrazioni,
    /// documenti, presenze del personale, lettore RFID). Le opzioni senza sezione sono preferenze
    /// del database (PreferenzeUtils): i dati dell'asilo, la banca, i codici ditta delle paghe e la
    /// stampa dei documenti fiscali.
    /// </summary>
    public class Opzioni : Form
    {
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

        private enum Campo { Testo, Password, Check, CheckAbilitato, Iban }

        // Scheda, sezione, chiave, etichetta e tipo di ogni opzione oltre a quelle del database.
        // Sezione null: preferenza della tabella preferenze (PreferenzeUtils).
        private static readonly object[,] opzioni = {
            { "E-mail", "email", "nome", "Nome del mittente", Campo.Testo },
            { "E-mail", "email", "mail", "Indirizzo e-mail del mittente", Campo.Testo },
            { "E-mail", "email", "smtpAddr", "Server SMTP", Campo.Testo },
            { "E-mail", "email", "smtpPort", "Porta SMTP", Campo.Testo },
            { "E-mail", "email", "smtpSsl", "Connessione sicura (SSL)", Campo.Check },
            { "E-mail", "email", "smtpUser", "Utente SMTP", Campo.Testo },
            { "E-mail", "email", "smtpPass", "Password SMTP", Campo.Password },
            { "Notifiche", "notifiche", "presBambini_Abilitate", "Presenze bambini", Campo.CheckAbilitato },
            { "Notifiche", "notifiche", "presDipendenti_Abilitate", "Presenze dipendenti", Campo.CheckAbilitato },
            { "Notifiche", "notifiche", "pagamenti_Abilitate", "Pagamenti", Campo.CheckAbilitato },
            { "Notifiche", "notifiche", "docFiscali_Abilitate", "Documenti fiscali", Campo.CheckAbilitato },
            { "Notifiche", "notifiche", "ricariche_Abilitate", "Ricariche", Campo.CheckAbilitato },
            { "Notifiche", "notifiche", "contratti_Abilitate", "Contratti", Campo.CheckAbilitato },
            { "Notifiche", "notifiche", "dataInizio", "Notifiche dal giorno", Campo.Testo },
            { "Notifiche", "notifiche", "pagAntGiorni", "Giorni di anticipo (pagamenti anticipati)", Campo.Testo },
            { "Notifiche", "notifiche", "pagPostGiorni", "Giorni di anticipo (pagamenti posticipati)", Campo.Testo },
            { "Notifiche", "notifiche", "ricaricheSoglia", "Soglia del saldo ricariche", Campo.Testo },
            { "Sistema", null, "nomeAsilo", "Nome dell'asilo", Campo.Testo },
            { "Sistema", null, "indirizzoAsilo", "Indirizzo", Campo.Testo },
            { "Sistema", null, "capAsilo", "CAP", Campo.Testo },
            { "Sistema", null, "cittaAsilo", "Città", Campo.Testo },
            { "Sistema", null, "provAsilo", "Provincia", Campo.Testo },
            { "Sistema", null, "telAsilo", "Telefono", Campo.Testo },
            { "Sistema", null, "faxAsilo", "Fax", Campo.Testo },
            { "Sistema", null, "eMailAsilo", "E-mail", Campo.Testo },
            { "Sistema", null, "partitaIvaAsilo", "Partita IVA", Campo.Testo },
            { "Sistema", null, "codFiscaleAsilo", "Codice fiscale", Campo.Testo },
            { "Sistema", null, "ibanAsilo", "IBAN della banca dell'asilo", Campo.Iban },
            { "Sistema", null, "codiceSiaAsilo", "Codice SIA dell'asilo", Campo.Testo },
            { "Sistema", null, "EssePagheCodDitta", "Codice ditta EssePaghe", Campo.Testo },
            { "Sistema", null, "CentroPagheCodDitta", "Codice ditta Centro Paghe", Campo.Testo },
            { "Sistema", null, "DfIntestazione_AutoImg", "Intestazione dei documenti fiscali: immagine della ragione sociale", Campo.Check },
            { "Sistema", null, "DfCodFatture_Enable", "Codice dopo il numero delle fatture", Campo.Check },
            { "Sistema", null, "DfCodFatture", "Codice delle fatture", Campo.Testo },
            { "Sistema", null, "DfModNumRicevute_RifInt", "Numero delle ricevute come riferimento interno", Campo.Check },
            { "Sistema", null, "DfCodRicevute_Enable", "Codice dopo il numero delle ricevute", Campo.Check },
            { "Sistema", null, "DfCodRicevute", "Codice delle ricevute", Campo.Testo },
            { "Sistema", "integrazione", "cucina", "Integrazione con la cucina", Campo.Check },
            { "Sistema", "integrazione", "primaNota", "Integrazione con la prima nota", Campo.Check },
            { "Sistema", "primaNota", "dettaglioIva", "Prima nota con dettaglio IVA", Campo.Check },
            { "Sistema", "primaNota", "DFDataPagamento", "Prima nota alla data di pagamento dei documenti", Campo.Check },
            { "Sistema", "ricevute", "esenzioneIva", "Ricevute esenti IVA", Campo.Check },
            { "Sistema", "presDip", "oreAdulti", "Ore giornaliere del personale", Campo.Testo },
            { "Sistema", "presDip", "tollOreAdulti", "Tolleranza sulle ore del personale", Campo.Testo },
            { "Sistema", "presDip", "arr", "Arrotondamento delle timbrature", Campo.Testo },
            { "RFID", "RFID", "portName", "Porta seriale", Campo.Testo },
            { "RFID", "RFID", "baudRate", "Baud rate", Campo.Testo },
            { "RFID", "RFID", "dataBits", "Bit di dati", Campo.Testo },
            { "RFID", "RFID", "stopBits", "Bit di stop", Campo.Testo },
            { "RFID", "RFID", "handshake", "Handshake", Campo.Testo },
            { "RFID", "RFID", "keyboard_vcom", "Lettore su porta COM virtuale", Campo.Check },
        };

        /// <summary>
        /// Stays NORMAL unless setType is called before the window loads.
        /// </summary>
        private Type formType = Type.NORMAL;

        private Form parent;
        /// <summary>
        /// Set by any edit of the database fields; it decides whether the restart message is shown
        /// after saving.
        /// </summary>
        private bool databaseChange;
        private bool databasePasswordChange;
        private String databasePassword;
        private OpzioniResult formDbOk;

        private TabControl tabControl;
        private TabPage databaseTab;
        private TextBox hostDatabase;
        private TextBox userDatabase;
        private TextBox passDatabase;
        private TextBox dbDatabase;
        private Control[] controlli;
        private Button salvaButton;
        private Button chiudiButton;

        public Opzioni()
        {
            InitializeComponent();
            formDbOk = new OpzioniResult();
            // It becomes true only in Opzioni_FormClosed when the window closes in NORMAL mode.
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
            // The tabs already exist here because the constructor builds them, so the non-database
            // tabs can be disabled.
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
        /// Returns true when at least one of the four database values is missing, which makes
        /// Opzioni_Load show the load message.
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
            // Setting the box text fires database_TextChanged, which sets both change flags.
            databasePassword = "";
            if (val == null)
                loadOk = true;
            else if (val.Length > 0)
            {
                databasePassword = val;
                // The real password is kept in databasePassword, and only the mask is put in the
                // box.
                val = "*****";
            }
            passDatabase.Text = val;
            // Resets the flag set by the assignment above, so the mask is not taken for a new
            // password.
            databasePasswordChange = false;

            val = OpzioniUtils.getValue("database", "schema");
            if (val == null) loadOk = true;
            dbDatabase.Text = val;
            return loadOk;
        }

        private void Opzioni_Load(object sender, EventArgs e)
        {
            bool loadOk = caricaDatabase();

            if (formType == Type.NORMAL)
            {
                for (int i = 0; i < controlli.Length; i++)
                {
                    // A null section reads from the database preferences table, so NORMAL mode
                    // needs setDatabase first. Row i of opzioni always pairs with controlli[i].
                    String val = (opzioni[i, 1] == null)
                        ? PreferenzeUtils.getValoreText((string)opzioni[i, 2], database)
                        : OpzioniUtils.getValue((string)opzioni[i, 1], (string)opzioni[i, 2]);
                    Campo campo = (Campo)opzioni[i, 4];
                    // Check is ticked only by "1". CheckAbilitato is ticked unless the value is
                    // exactly "0", so a missing key counts as enabled.
                    if (campo == Campo.Check)
                        ((CheckBox)controlli[i]).Checked = val != null && val.CompareTo("1") == 0;
                    else if (campo == Campo.CheckAbilitato)
                        ((CheckBox)controlli[i]).Checked = val == null || val.CompareTo("0") != 0;
                    else
                        controlli[i].Text = val ?? "";
                }
            }

            if (loadOk)
                MessageBox.Show(Resources.opzioniLoadValueError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Cleared after all fields are filled, because loading the text boxes fired
            // TextChanged.
            databaseChange = false;
        }

        /// <summary>
        /// Il messaggio che rifiuta un IBAN errato (caratteri, lunghezza, cifre di controllo), null
        /// se vuoto o accettato (anche di un paese che ControlUtils non verifica).
        /// </summary>
        internal static string erroreIban(string iban)
        {
            // An empty string fails the length check but is accepted, so the IBAN can be left
            // blank.
            switch (ControlUtils.validateIBAN(iban))
            {
                case resultIBAN.ContieneCaratteriNonAmmessi: return Resources.opzSistemaIbanCharacterError;
                case resultIBAN.LunghezzaNonValida: return (iban.Length == 0) ? null : Resources.opzSistemaIbanLengthError;
                case resultIBAN.CheckDigitErrato: return Resources.opzSistemaIbanCheckDigitError;
                default: return null;
            }
        }

        private void salvaButton_Click(object sender, EventArgs e)
        {
            // Every IBAN is checked before anything is written, so a rejected value saves nothing
            // at all.
            for (int i = 0; formType == Type.NORMAL && i < controlli.Length; i++)
            {
                String errore = ((Campo)opzioni[i, 4] == Campo.Iban) ? erroreIban(controlli[i].Text) : null;
                if (errore != null)
                {
                    // The cast holds because each option control is added directly to its tab
                    // page.
                    tabControl.SelectedTab = (TabPage)controlli[i].Parent;
                    controlli[i].Focus();
                    MessageBox.Show(errore, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            OpzioniUtils.setValue("database", "host", hostDatabase.Text);
            OpzioniUtils.setValue("database", "user", userDatabase.Text);
            // The password is written only when edited. Otherwise the "*****" mask would overwrite
            // the stored value.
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
                    // Both check kinds are stored as "1" or "0".
                    String val = (campo == Campo.Check || campo == Campo.CheckAbilitato)
                        ? (((CheckBox)controlli[i]).Checked ? "1" : "0")
                        : controlli[i].Text;
                    if (opzioni[i, 1] == null)
                        PreferenzeUtils.setValoreText(val, (string)opzioni[i, 2], database);
                    else
                        OpzioniUtils.setValue((string)opzioni[i, 1], (string)opzioni[i, 2], val);
                }
            }

            if (formType == Type.DB_FIXED)
            {
                if (database == null)
                    database = new InfoNidoDB();

                Attesa attesa = new Attesa();
                attesa.Show();
                attesa.Refresh();

                // The connection uses databasePassword rather than the box, which may still show
                // the mask.
                if (!database.Connect(hostDatabase.Text, userDatabase.Text, databasePassword, dbDatabase.Text))
                {
                    // Only GENERAL_ERROR keeps the window open. Any other failed status goes on
                    // and closes, which then exits the application.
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
                // A database change takes effect only after a restart, so here the message is all
                // that happens.
                if (databaseChange)
                    MessageBox.Show(Resources.opzioniDatabaseReloadRiavvio, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Switching to NORMAL before Close skips the exit question and the application exit,
            // and marks databaseOk true.
            formType = Type.NORMAL;
            Close();
        }

        private void database_TextChanged(object sender, EventArgs e)
        {
            databaseChange = true;

            if (sender.Equals(passDatabase))
                databasePasswordChange = true;
        }

        private void chiudiButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Opzioni_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In DB_FIXED mode, closing without a successful save asks for confirmation; answering
            // No keeps the window open.
            if (formType == Type.DB_FIXED)
            {
                DialogResult risp = MessageBox.Show(Resources.opzioniDatabaseObbligatorioExit, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (risp == DialogResult.No)
                    e.Cancel = true;
            }
        }

        private void Opzioni_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (formType == Type.DB_FIXED)
            {
                // Any close still in DB_FIXED mode ends the whole program.
                Program.exitRun = true;
                Application.Exit();
            }
            else
                formDbOk.databaseOk = true;
        }

        /// <summary>
        /// Adds a label and a text box at height y on the tab. The text box is 3 pixels higher than
        /// the label.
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

        /// <summary>
        /// Rows of opzioni with the same tab must be contiguous: a tab is opened whenever the tab
        /// name differs from the previous row, so a repeated name after a gap makes a second tab.
        /// Tab names lose their hyphens, so "E-mail" gives "EmailTab". Each tab starts at y = 15
        /// and each row adds 30.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.databaseTab = new TabPage();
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
                    tab.Name = ((string)opzioni[i, 0]).Replace("-", "") + "Tab";
                    tab.AutoScroll = true;
                    this.tabControl.TabPages.Add(tab);
                    y = 15;
                }
                Campo campo = (Campo)opzioni[i, 4];
                if (campo == Campo.Check || campo == Campo.CheckAbilitato)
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
                if (campo == Campo.Iban)
                    ((TextBox)this.controlli[i]).CharacterCasing = CharacterCasing.Upper;
                y += 30;
            }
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
            this.Icon = Resources.InfoNidoAdmin;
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
