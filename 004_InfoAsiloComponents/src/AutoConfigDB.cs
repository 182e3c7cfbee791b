/*
 * Finds and stores the database connection settings. The form opens with host, schema, user and
 * password read from the options, falling back to localhost and infoasilo when a key is missing.
 * getConnection, called directly or through Configurazione automatica, tries those credentials on
 * the typed host, then localhost, then the machine name; Conferma tries only the typed host. Any
 * working set goes through applica, which writes the options unless CallEvent is set, raises
 * paramsEvent when it is, and marks the form configured so closing it shows no interruption
 * notice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Parametri di connessione trovati da AutoConfigDB.
    /// </summary>
    public class AutoConfigDBEventArgs : EventArgs
    {
        /// <summary>
        /// Public fields filled once by the constructor; a paramsEvent handler gets them through
        /// the plain EventArgs parameter and has to cast to AutoConfigDBEventArgs.
        /// </summary>
        public string host;
        public string database;
        public string username;
        public string password;

        public AutoConfigDBEventArgs(string host, string database, string username, string password)
        {
            this.host = host;
            this.database = database;
            this.username = username;
            this.password = password;
        }
    }

    /// <summary>
    /// Configurazione del database al primo avvio. getConnection prova i parametri del file delle
    /// opzioni sugli host di questa macchina e, se la connessione riesce, li salva; la finestra
    /// permette di indicarli a mano. Con CallEvent i parametri trovati vengono passati a
    /// paramsEvent e non salvati dalla finestra (li salva il chiamante).
    /// </summary>
    public class AutoConfigDB : Form
    {
        /// <summary>
        /// When true, both buttons call applica with salva false, so the options are not written
        /// and the values reach the caller only through paramsEvent.
        /// </summary>
        public bool CallEvent;
        public event EventHandler paramsEvent;

        /// <summary>
        /// Set by applica on success; OnFormClosing reads it to decide whether to show the
        /// interrupted-configuration notice.
        /// </summary>
        private bool configurato;
        private TextBox hostBox;
        private TextBox dbBox;
        private TextBox userBox;
        private TextBox passBox;
        private Label hostLabel;
        private Label dbLabel;
        private Label userLabel;
        private Label passLabel;
        private Label messaggioLabel;
        private Button autoButton;
        private Button confermaButton;
        private Button annullaButton;

        public AutoConfigDB()
        {
            InitializeComponent();
            hostBox.Text = OpzioniUtils.getValue("database", "host") ?? "localhost";
            dbBox.Text = OpzioniUtils.getValue("database", "schema") ?? "infoasilo";
            userBox.Text = OpzioniUtils.getValue("database", "user") ?? "";
            passBox.Text = OpzioniUtils.getValue("database", "pass") ?? "";
        }

        /// <summary>
        /// Cerca il database sugli host candidati con schema e credenziali delle caselle (lette
        /// dalle opzioni); se lo trova e salva è true scrive i parametri nelle opzioni. Ritorna
        /// true se la connessione è riuscita.
        /// </summary>
        public bool getConnection(bool salva)
        {
            List<string> hosts = new List<string>();
            // Candidates are kept in this order, skipping empty and repeated names; Contains
            // compares case-sensitively. Example: with hostBox "localhost" the list is localhost,
            // then the machine name.
            foreach (string h in new string[] { hostBox.Text, "localhost", Environment.MachineName })
                if (!string.IsNullOrEmpty(h) && !hosts.Contains(h))
                    hosts.Add(h);

            foreach (string host in hosts)
            {
                InfoNidoDB db = new InfoNidoDB();
                if (db.Connect(host, userBox.Text, passBox.Text, dbBox.Text))
                {
                    // The connection only proves the settings work, so it is closed at once; the
                    // host that answered replaces the typed one before applica saves or sends it.
                    db.Disconnect();
                    hostBox.Text = host;
                    // Returns applica's result, so a failed save gives false even though a host
                    // answered.
                    return applica(salva);
                }
            }
            return false;
        }

        private bool applica(bool salva)
        {
            if (salva)
            {
                // The && chain stops at the first failed write, so earlier keys can already be
                // stored when the error is shown.
                if (!(OpzioniUtils.setValue("database", "host", hostBox.Text)
                      && OpzioniUtils.setValue("database", "schema", dbBox.Text)
                      && OpzioniUtils.setValue("database", "user", userBox.Text)
                      && OpzioniUtils.setValue("database", "pass", passBox.Text)))
                {
                    MessageBox.Show(Properties.Resources.autoConfigDatabaseError, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            if (CallEvent && paramsEvent != null)
                paramsEvent(this, new AutoConfigDBEventArgs(hostBox.Text, dbBox.Text, userBox.Text, passBox.Text));
            configurato = true;
            return true;
        }

        private void autoButton_Click(object sender, EventArgs e)
        {
            // getConnection blocks while it tries each host; Attesa stays shown for that time and
            // is closed before the form closes or the message text changes.
            Attesa attesa = new Attesa();
            attesa.Show();
            bool ok = getConnection(!CallEvent);
            attesa.Close();
            if (ok)
                Close();
            else
                messaggioLabel.Text = "Nessun database trovato con questi dati di accesso: completare i campi e premere Conferma.";
        }

        private void confermaButton_Click(object sender, EventArgs e)
        {
            Attesa attesa = new Attesa();
            attesa.Show();
            InfoNidoDB db = new InfoNidoDB();
            bool connesso = db.Connect(hostBox.Text, userBox.Text, passBox.Text, dbBox.Text);
            // Il server risponde ma le informazioni del database (softwareInfo) non si leggono.
            bool soloServer = !connesso && db.ConnectIgnoreCloseVersion(hostBox.Text, userBox.Text, passBox.Text, dbBox.Text);
            db.Disconnect();
            attesa.Close();
            // The second attempt only picks the warning text; whatever it returns, a failed
            // Connect leaves the form open and unconfigured.
            if (!connesso)
            {
                MessageBox.Show(soloServer ? Properties.Resources.autoConfigDatabaseGetError
                                           : "Impossibile connettersi al database con i dati indicati.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Close runs only after applica has set configurato, so OnFormClosing stays quiet; a
            // failed save keeps the dialog open.
            if (applica(!CallEvent))
                Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Runs on every close, including Annulla and the title-bar close box, whenever no
            // applica call has succeeded.
            if (!configurato)
                MessageBox.Show(Properties.Resources.autoConfigDatabaseInterrotta, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            base.OnFormClosing(e);
        }

        private Label etichetta(string testo, int y)
        {
            Label l = new Label();
            l.AutoSize = true;
            l.Location = new Point(12, y + 3);
            l.Text = testo;
            return l;
        }

        private TextBox casella(string nome, int y)
        {
            TextBox t = new TextBox();
            t.Location = new Point(90, y);
            t.Name = nome;
            t.Size = new Size(200, 20);
            return t;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.messaggioLabel = new Label();
            this.messaggioLabel.Location = new Point(12, 9);
            this.messaggioLabel.Size = new Size(380, 32);
            this.messaggioLabel.Text = "Indicare i dati di accesso al database oppure premere Configurazione automatica.";
            this.hostLabel = etichetta("Host:", 48);
            this.hostBox = casella("hostBox", 48);
            this.dbLabel = etichetta("Database:", 74);
            this.dbBox = casella("dbBox", 74);
            this.userLabel = etichetta("Username:", 100);
            this.userBox = casella("userBox", 100);
            this.passLabel = etichetta("Password:", 126);
            this.passBox = casella("passBox", 126);
            this.passBox.UseSystemPasswordChar = true;
            this.autoButton = new Button();
            this.autoButton.Image = Properties.Resources.DatabaseAuto_small;
            this.autoButton.Location = new Point(12, 160);
            this.autoButton.Name = "autoButton";
            this.autoButton.Size = new Size(175, 30);
            this.autoButton.Text = "Configurazione automatica";
            this.autoButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.autoButton.Click += new EventHandler(this.autoButton_Click);
            this.annullaButton = new Button();
            this.annullaButton.DialogResult = DialogResult.Cancel;
            this.annullaButton.Image = Properties.Resources.Back_small;
            this.annullaButton.Location = new Point(214, 160);
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.Size = new Size(84, 30);
            this.annullaButton.Text = "Annulla";
            this.annullaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.confermaButton = new Button();
            this.confermaButton.Image = Properties.Resources.Conferma_small;
            this.confermaButton.Location = new Point(304, 160);
            this.confermaButton.Name = "confermaButton";
            this.confermaButton.Size = new Size(88, 30);
            this.confermaButton.Text = "Conferma";
            this.confermaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.confermaButton.Click += new EventHandler(this.confermaButton_Click);
            this.AcceptButton = this.confermaButton;
            this.CancelButton = this.annullaButton;
            this.ClientSize = new Size(404, 202);
            this.Controls.AddRange(new Control[] { this.messaggioLabel, this.hostLabel, this.hostBox, this.dbLabel, this.dbBox,
                this.userLabel, this.userBox, this.passLabel, this.passBox, this.autoButton, this.annullaButton, this.confermaButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoConfigDB";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Configurazione database";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
