/*
 * Login dialog backed by LoginUtils. setDatabase has to run before the button is pressed: it
 * stores the connection, checks whether an administrator exists and, when none does, switches the
 * form to creation mode with the confirmation field and the Crea caption. A successful login sets
 * DialogResult to OK; Esci, and Escape through CancelButton, return Retry, and with ControlBox off
 * there is no other way to close the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Finestra di accesso dei programmi: l'accesso riuscito chiude con OK, "Esci" chiude con
    /// Retry (il programma termina). Se non esiste ancora un amministratore la finestra chiede
    /// di crearlo (LoginUtils.newUserAdmin) e poi entra con le nuove credenziali.
    /// </summary>
    public class Login : Form
    {
        private InfoNidoDB database;
        /// <summary>
        /// True when no administrator was found; decides whether a click first creates the account.
        /// </summary>
        private bool creaAdmin;

        private PictureBox loginPicture;
        private Label messaggioLabel;
        private Label userLabel;
        private Label passLabel;
        private Label confermaPassLabel;
        private TextBox userBox;
        private TextBox passBox;
        private TextBox confermaPassBox;
        private Button accediButton;
        private Button esciButton;

        public Login()
        {
            InitializeComponent();
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            creaAdmin = !LoginUtils.adminExists(database);
            confermaPassLabel.Visible = creaAdmin;
            confermaPassBox.Visible = creaAdmin;
            messaggioLabel.Text = creaAdmin
                ? "Nessun amministratore definito: indicare nome utente e password del nuovo amministratore."
                : "Inserire nome utente e password.";
            accediButton.Text = creaAdmin ? "Crea" : "Accedi";
        }

        private void accediButton_Click(object sender, EventArgs e)
        {
            if (creaAdmin)
            {
                if (userBox.Text.Length == 0 || passBox.Text.Length == 0 || confermaPassBox.Text.Length == 0)
                {
                    MessageBox.Show(Properties.Resources.loginAdminCreatorCampiObbligatori, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (passBox.Text != confermaPassBox.Text)
                {
                    MessageBox.Show(Properties.Resources.loginAdminCreatorPasswordError, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Here all three fields are filled and the passwords match; only UserPresent and
                // Error stop, any other result falls through to log in with the same name and
                // password.
                LoginUtils.NewUserRet ret = LoginUtils.newUserAdmin(database, userBox.Text, passBox.Text, null);
                if (ret == LoginUtils.NewUserRet.UserPresent)
                {
                    MessageBox.Show(Properties.Resources.loginAdminCreatorUserPresent, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (ret == LoginUtils.NewUserRet.Error)
                {
                    // The save-error text holds a $$$ placeholder replaced by the typed user name.
                    MessageBox.Show(Properties.Resources.loginAdminCreatorSaveError.Replace("$$$", userBox.Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            if (!LoginUtils.executeLogin(database, userBox.Text, passBox.Text))
            {
                MessageBox.Show(Properties.Resources.loginError, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Only the password is cleared, so the user name stays for the next try.
                passBox.Clear();
                passBox.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.loginPicture = new PictureBox();
            this.messaggioLabel = new Label();
            this.userLabel = new Label();
            this.passLabel = new Label();
            this.confermaPassLabel = new Label();
            this.userBox = new TextBox();
            this.passBox = new TextBox();
            this.confermaPassBox = new TextBox();
            this.accediButton = new Button();
            this.esciButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.loginPicture)).BeginInit();
            this.SuspendLayout();
            this.loginPicture.Image = Properties.Resources.Login;
            this.loginPicture.Location = new Point(12, 12);
            this.loginPicture.Size = new Size(64, 64);
            this.loginPicture.SizeMode = PictureBoxSizeMode.Zoom;
            this.loginPicture.TabStop = false;
            this.messaggioLabel.Location = new Point(88, 12);
            this.messaggioLabel.Size = new Size(260, 32);
            this.userLabel.AutoSize = true;
            this.userLabel.Location = new Point(88, 55);
            this.userLabel.Text = "Utente:";
            this.userBox.Location = new Point(178, 52);
            this.userBox.Name = "userBox";
            this.userBox.Size = new Size(170, 20);
            this.userBox.TabIndex = 0;
            this.passLabel.AutoSize = true;
            this.passLabel.Location = new Point(88, 81);
            this.passLabel.Text = "Password:";
            this.passBox.Location = new Point(178, 78);
            this.passBox.Name = "passBox";
            this.passBox.Size = new Size(170, 20);
            this.passBox.TabIndex = 1;
            this.passBox.UseSystemPasswordChar = true;
            this.confermaPassLabel.AutoSize = true;
            this.confermaPassLabel.Location = new Point(88, 107);
            this.confermaPassLabel.Text = "Conferma:";
            this.confermaPassLabel.Visible = false;
            this.confermaPassBox.Location = new Point(178, 104);
            this.confermaPassBox.Name = "confermaPassBox";
            this.confermaPassBox.Size = new Size(170, 20);
            this.confermaPassBox.TabIndex = 2;
            this.confermaPassBox.UseSystemPasswordChar = true;
            this.confermaPassBox.Visible = false;
            this.esciButton.DialogResult = DialogResult.Retry;
            this.esciButton.Image = Properties.Resources.Back_small;
            this.esciButton.Location = new Point(178, 136);
            this.esciButton.Name = "esciButton";
            this.esciButton.Size = new Size(82, 30);
            this.esciButton.TabIndex = 4;
            this.esciButton.Text = "Esci";
            this.esciButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.accediButton.Image = Properties.Resources.Conferma_small;
            this.accediButton.Location = new Point(266, 136);
            this.accediButton.Name = "accediButton";
            this.accediButton.Size = new Size(82, 30);
            this.accediButton.TabIndex = 3;
            this.accediButton.Text = "Accedi";
            this.accediButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.accediButton.Click += new EventHandler(this.accediButton_Click);
            this.AcceptButton = this.accediButton;
            this.CancelButton = this.esciButton;
            this.ClientSize = new Size(360, 178);
            this.ControlBox = false;
            this.Controls.AddRange(new Control[] { this.loginPicture, this.messaggioLabel, this.userLabel, this.userBox, this.passLabel,
                this.passBox, this.confermaPassLabel, this.confermaPassBox, this.esciButton, this.accediButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Accesso";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
