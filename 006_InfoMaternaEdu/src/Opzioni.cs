/*
 * Loads program preferences and database connection parameters from OpzioniUtils into the dialog's
 * controls when the form loads, and writes them back when Salva is clicked. Callers use setType
 * and setDatabase before the form loads, since Opzioni_Load reads formType to decide whether the
 * general preferences are read at all. In DB_FIXED mode only the database tab is usable, saving
 * tests a connection, and closing the form ends the application. In NORMAL mode, closing marks
 * Result.databaseOk true. The edit flags set by database_TextChanged decide whether the password
 * is rewritten and whether a restart notice is shown.
 */
using System;
using System.Windows.Forms;

using InfoAsiloComponents;
using InfoNido;
using InfoMaterna_Edu.Properties;

namespace InfoMaterna_Edu
{
    public partial class Opzioni : Form
    {
        /// <summary>
        /// Connection object used only by the DB_FIXED branch of salvaButton_Click, which creates
        /// one if setDatabase was never called.
        /// </summary>
        private InfoNidoDB database;

        /// <summary>
        /// NORMAL edits every preference; DB_FIXED restricts the dialog to the database tab and
        /// makes leaving the form exit the program.
        /// </summary>
        public enum Type
        {
            NORMAL = 0,
            DB_FIXED
        };

        /// <summary>
        /// Read by Opzioni_Load, salvaButton_Click, Opzioni_FormClosing and Opzioni_FormClosed, so
        /// its value at close time decides whether the user is prompted and the application exits.
        /// </summary>
        private Type formType = Type.NORMAL;

        private Form parent;
        /// <summary>
        /// Set by any edit to the four connection boxes; Opzioni_Load clears it last because its
        /// own Text assignments fire database_TextChanged.
        /// </summary>
        private bool databaseChange;
        /// <summary>
        /// True only after passDatabase itself changed, so the stored password is rewritten only
        /// when the user typed a new one.
        /// </summary>
        private bool databasePasswordChange;
        /// <summary>
        /// Holds the real stored password, because passDatabase shows the mask "*****" instead of
        /// the value; the DB_FIXED connection test uses this field, not the box text.
        /// </summary>
        private String databasePassword;
        private OpzioniResult formDbOk;

        public Opzioni()
        {
            InitializeComponent();
            // Starts false and becomes true only in Opzioni_FormClosed when the form closes in
            // NORMAL mode.
            formDbOk = new OpzioniResult();
            formDbOk.databaseOk = false;

            // The designer text contains a '#' placeholder that is replaced with the product name,
            // and the section labels are worded differently for each tipoAsilo.
            if (MainForm.tipoAsilo == TipoAsilo.Materna) // Materna
            {
                integrazCucinaCBox.Text = integrazCucinaCBox.Text.Replace("#", "InfoMaterna");
                schedaSezioneLabel.Text = "Scheda gruppo";
                schedaSezioneCBox.Text = "Abilita scheda gruppo";
            }
            else // Nido
            {
                integrazCucinaCBox.Text = integrazCucinaCBox.Text.Replace("#", "InfoNido");
                schedaSezioneLabel.Text = "Scheda sezione";
                schedaSezioneCBox.Text = "Abilita scheda sezione";
            }
        }

        public void setParent(Form par)
        {
            parent = par;
        }

        public void setType(Type tipo)
        {
            formType = tipo;

            if (formType == Type.DB_FIXED)
            {
                // Tabs are matched by their Name string: every tab except databaseTab is disabled,
                // and databaseTab is selected.
                foreach (TabPage tab in tabControl.TabPages)
                {
                    if (String.Compare(tab.Name, "databaseTab") != 0)
                        tab.Enabled = false;
                    else
                        tabControl.SelectedTab = tab;
                }

                chiudiButton.Text = "Esci";
            }
            if (formType == Type.NORMAL)
            {
                chiudiButton.Text = "Chiudi";
            }
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        public OpzioniResult Result
        {
            get { return formDbOk; }
        }

        private void Opzioni_Load(object sender, EventArgs e)
        {
            String val;
            // Becomes true as soon as any key is missing, which triggers the information message
            // at the end.
            bool loadOk = false;

            val = OpzioniUtils.getValue("database", "host");
            if (val == null)
                loadOk = true;

            hostDatabase.Text = val;

            val = OpzioniUtils.getValue("database", "user");
            if (val == null)
                loadOk = true;

            userDatabase.Text = val;

            val = OpzioniUtils.getValue("database", "pass");
            // A non-empty stored password is kept in databasePassword while the box shows "*****".
            // An empty one stays empty, and a missing one (null) leaves the box blank.
            databasePassword = "";
            if (val == null)
                loadOk = true;
            else
                if (val.Length > 0)
                {
                    databasePassword = val;
                    val = "*****";
                }
            passDatabase.Text = val;
            // Cleared because assigning passDatabase.Text above fired database_TextChanged and set
            // it.
            databasePasswordChange = false;

            val = OpzioniUtils.getValue("database", "schema");
            if (val == null)
                loadOk = true;

            dbDatabase.Text = val;

            // In DB_FIXED mode these values are not read, so the checkboxes keep their designer
            // defaults.
            if (formType == Type.NORMAL)
            {
                val = OpzioniUtils.getValue("schedaSezione", "enable");
                if (val == null)
                    loadOk = true;
                // Convert.ToBoolean(null) returns false, so a missing key leaves the box
                // unchecked; a stored string other than "True" or "False" (in any case) throws
                // FormatException.
                schedaSezioneCBox.Checked = Convert.ToBoolean(val);

                val = OpzioniUtils.getValue("personalizzazioni", "fotoBimbi");
                if (val == null)
                    loadOk = true;
                fotoBambiniCBox.Checked = Convert.ToBoolean(val);

                val = OpzioniUtils.getValue("personalizzazioni", "viewOnlyPres");
                if (val == null)
                    loadOk = true;
                viewOnlyPresCBox.Checked = Convert.ToBoolean(val);

                val = OpzioniUtils.getValue("personalizzazioni", "presRealTime");
                if (val == null)
                    loadOk = true;
                presRealTimeCBox.Checked = Convert.ToBoolean(val);

                val = OpzioniUtils.getValue("integrazione", "cucina");
                if (val == null)
                    loadOk = true;
                integrazCucinaCBox.Checked = Convert.ToBoolean(val);

                val = OpzioniUtils.getValue("autocomplete", "enable");
                if (val == null)
                    loadOk = true;
                autoCompCBox.Checked = Convert.ToBoolean(val);

                val = OpzioniUtils.getValue("schede", "comunicazioni");
                if (val == null)
                    loadOk = true;
                comunicazioniCBox.Checked = Convert.ToBoolean(val);

                val = OpzioniUtils.getValue("schede", "attivita");
                if (val == null)
                    loadOk = true;
                attivitaCBox.Checked = Convert.ToBoolean(val);

                val = OpzioniUtils.getValue("schede", "spunMattino");
                if (val == null)
                    loadOk = true;
                spunMattinoCBox.Checked = Convert.ToBoolean(val);

                val = OpzioniUtils.getValue("schede", "pranzo");
                if (val == null)
                    loadOk = true;
                pranzoCBox.Checked = Convert.ToBoolean(val);

                val = OpzioniUtils.getValue("schede", "spunPomeriggio");
                if (val == null)
                    loadOk = true;
                spunPomeriggioCBox.Checked = Convert.ToBoolean(val);

                val = OpzioniUtils.getValue("schede", "cena");
                if (val == null)
                    loadOk = true;
                cenaCBox.Checked = Convert.ToBoolean(val);

                val = OpzioniUtils.getValue("schede", "riposi");
                if (val == null)
                    loadOk = true;
                riposiCBox.Checked = Convert.ToBoolean(val);

                // The checkbox is hidden for every tipoAsilo, yet its value is still loaded here
                // and saved by salvaButton_Click.
                scaricheCBox.Visible = false;
                val = OpzioniUtils.getValue("schede", "scariche");
                if (val == null)
                    loadOk = true;
                scaricheCBox.Checked = Convert.ToBoolean(val);
                if (MainForm.tipoAsilo == TipoAsilo.Materna)
                    scaricheCBox.Visible = false;

                val = OpzioniUtils.getValue("avvisi", "popupRegistrazioni");
                if (val == null)
                    loadOk = true;
                popupRegistrazioniCBox.Checked = Convert.ToBoolean(val);
            }

            if (loadOk)
                MessageBox.Show(
                    Resources.opzioniLoadValueError,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

            // Reset last so that from here on the flag reflects only the user's edits, not the
            // loading above.
            databaseChange = false;
        }

        private void salvaButton_Click(object sender, EventArgs e)
        {
            OpzioniUtils.setValue("database", "host", hostDatabase.Text);
            OpzioniUtils.setValue("database", "user", userDatabase.Text);
            // Without this check the mask would be saved as the password. For example, if the
            // stored password is "abc" and only the host is edited, "pass" is left untouched
            // instead of becoming "*****".
            if (databasePasswordChange)
            {
                OpzioniUtils.setValue("database", "pass", passDatabase.Text);
                // Keeps the in-memory password in step with what was stored, so the connection
                // test below uses the new value.
                databasePassword = passDatabase.Text;
            }
            OpzioniUtils.setValue("database", "schema", dbDatabase.Text);

            // General preferences are written only in NORMAL mode, matching what Opzioni_Load
            // reads.
            if (formType == Type.NORMAL)
            {
                OpzioniUtils.setValue("schedaSezione", "enable",
                                        schedaSezioneCBox.Checked.ToString());

                OpzioniUtils.setValue("personalizzazioni", "fotoBimbi",
                                        fotoBambiniCBox.Checked.ToString());
                OpzioniUtils.setValue("personalizzazioni", "viewOnlyPres",
                                        viewOnlyPresCBox.Checked.ToString());
                OpzioniUtils.setValue("personalizzazioni", "presRealTime",
                                        presRealTimeCBox.Checked.ToString());
                OpzioniUtils.setValue("integrazione", "cucina",
                                        integrazCucinaCBox.Checked.ToString());

                OpzioniUtils.setValue("autocomplete", "enable",
                                        autoCompCBox.Checked.ToString());
                OpzioniUtils.setValue("schede", "comunicazioni",
                                        comunicazioniCBox.Checked.ToString());
                OpzioniUtils.setValue("schede", "attivita",
                                        attivitaCBox.Checked.ToString());
                OpzioniUtils.setValue("schede", "spunMattino",
                                        spunMattinoCBox.Checked.ToString());
                OpzioniUtils.setValue("schede", "pranzo",
                                        pranzoCBox.Checked.ToString());
                OpzioniUtils.setValue("schede", "spunPomeriggio",
                                        spunPomeriggioCBox.Checked.ToString());
                OpzioniUtils.setValue("schede", "cena",
                                        cenaCBox.Checked.ToString());
                OpzioniUtils.setValue("schede", "riposi",
                                        riposiCBox.Checked.ToString());
                OpzioniUtils.setValue("schede", "scariche",
                                        scaricheCBox.Checked.ToString());

                OpzioniUtils.setValue("avvisi", "popupRegistrazioni",
                                        popupRegistrazioniCBox.Checked.ToString());
            }

            // Connects with the entered parameters. Only a GENERAL_ERROR status keeps the dialog
            // open; any other failure status falls through and the form closes as if it had
            // succeeded.
            if (formType == Type.DB_FIXED)
            {
                if (database == null)
                    database = new InfoNidoDB();

                // The waiting window is shown without blocking and repainted at once, so it is
                // visible during the synchronous Connect call.
                Attesa attesa = new Attesa();
                attesa.Show();
                attesa.Refresh();

                if (!database.Connect(hostDatabase.Text,
                                    userDatabase.Text, databasePassword,
                                    dbDatabase.Text))
                {
                    if (database.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.GENERAL_ERROR)
                    {
                        attesa.Close();
                        MessageBox.Show(
                            Resources.opzioniDatabaseObbligatorioError,
                            this.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        // Returning skips the reset of formType and Close, so the user stays in
                        // the DB_FIXED dialog to correct the parameters.
                        return;
                    }
                }

                attesa.Close();
            }
            else
            {
                // A change to any connection field, the password included, only produces a notice
                // that a restart is needed to use the new parameters.
                if (databaseChange)
                    MessageBox.Show(
                        Resources.opzioniDatabaseReloadRiavvio,
                        this.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
            }

            // Switching to NORMAL before Close means Opzioni_FormClosing asks nothing and
            // Opzioni_FormClosed sets databaseOk instead of exiting the program.
            formType = Type.NORMAL;
            Close();
        }

        private void confAutoDBButton_Click(object sender, EventArgs e)
        {
            // The auto-configuration dialog runs modally; afterwards the connection values are
            // read again from OpzioniUtils, using the same steps as Opzioni_Load. databaseChange
            // is not cleared here, so the reload counts as an edit for the restart notice.
            AutoConfigDB autoConfDb = new AutoConfigDB();
            autoConfDb.ShowDialog();
            String val;
            bool loadOk = false;

            val = OpzioniUtils.getValue("database", "host");
            if (val == null)
                loadOk = true;

            hostDatabase.Text = val;

            val = OpzioniUtils.getValue("database", "user");
            if (val == null)
                loadOk = true;

            userDatabase.Text = val;

            val = OpzioniUtils.getValue("database", "pass");
            databasePassword = "";
            if (val == null)
                loadOk = true;
            else
                if (val.Length > 0)
                {
                    databasePassword = val;
                    val = "*****";
                }
            passDatabase.Text = val;
            // Cleared because the assignment just above fired database_TextChanged.
            databasePasswordChange = false;

            val = OpzioniUtils.getValue("database", "schema");
            if (val == null)
                loadOk = true;

            dbDatabase.Text = val;

            if (loadOk)
                MessageBox.Show(
                    Resources.opzioniLoadValueError,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
        }

        private void database_TextChanged(object sender, EventArgs e)
        {
            databaseChange = true;

            // Shared by all four connection boxes; the sender decides whether the password flag is
            // also set.
            if (sender.Equals(passDatabase))
                databasePasswordChange = true;
        }

        private void chiudiButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Opzioni_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for every way of closing the form (the Esci button, the Esc key through
            // CancelButton, or the window's close box), and answering No keeps the form open.
            if (formType == Type.DB_FIXED)
            {
                DialogResult risp =
                    MessageBox.Show(
                        Resources.opzioniDatabaseObbligatorioExit,
                        this.Text,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);

                if (risp == DialogResult.No)
                    e.Cancel = true;
            }
        }

        private void Opzioni_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Confirmed closing in DB_FIXED mode sets Program.exitRun and shuts the application
            // down.
            if (formType == Type.DB_FIXED)
            {
                Program.exitRun = true;
                Application.Exit();
            }
            else
                formDbOk.databaseOk = true;
        }
    }
}
