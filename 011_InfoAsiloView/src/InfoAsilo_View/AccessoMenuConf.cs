/*
 * Shows an on-screen numeric keypad and compares the typed text with
 * IAViewEngine.opzioni.keyControlPanel, writing the result into the ctrlPasswordMenuConf given
 * through setEsitoReturn. Digits append to a masked box. OK or Enter closes the form on a match;
 * otherwise it clears the box and shows an error. Indietro or Escape closes the form and leaves
 * esito false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using InfoAsilo;

namespace InfoAsilo_View
{
    /// <summary>
    /// Esito del controllo della password del pannello di controllo: esito è true solo se la
    /// password digitata in AccessoMenuConf è quella delle opzioni (infoView/keyControlPanel).
    /// </summary>
    public class ctrlPasswordMenuConf
    {
        public bool esito = false;
    }

    /// <summary>
    /// Accesso al menu di configurazione (config.xml): tastierino numerico a schermo per la
    /// password del pannello di controllo.
    /// </summary>
    public class AccessoMenuConf : Form
    {
        private ctrlPasswordMenuConf esitoReturn;

        private Label titoloLabel;
        private TextBox passwordBox;
        private Label erroreLabel;
        private Button[] cifreButton;
        private Button cancellaButton;
        private Button okButton;
        private Button annullaButton;

        public AccessoMenuConf()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Oggetto in cui scrivere l'esito, letto dal chiamante dopo ShowDialog.
        /// </summary>
        public void setEsitoReturn(ctrlPasswordMenuConf ctrl)
        {
            esitoReturn = ctrl;
            // Resetting here keeps a true left over from an earlier use from reading as success
            // when the user backs out.
            esitoReturn.esito = false;
        }

        private void AccessoMenuConf_Load(object sender, EventArgs e)
        {
            Cursor.Show();
            // Takes the owner's TopMost so that a topmost owner cannot cover the dialog.
            if (Owner != null)
                TopMost = Owner.TopMost;
        }

        private void AccessoMenuConf_FormClosing(object sender, FormClosingEventArgs e)
        {
            Cursor.Hide();
        }

        private void cifraButton_Click(object sender, EventArgs e)
        {
            // Each button's Text is its digit, so one handler serves all ten: pressing 4 then 2
            // gives "42".
            passwordBox.Text += ((Button)sender).Text;
            erroreLabel.Text = "";
        }

        private void cancellaButton_Click(object sender, EventArgs e)
        {
            passwordBox.Text = "";
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A null stored key never matches, since any string compares greater than null.
            if (passwordBox.Text.CompareTo(IAViewEngine.opzioni.keyControlPanel) == 0)
            {
                if (esitoReturn != null)
                    esitoReturn.esito = true;
                Close();
                return;
            }
            passwordBox.Text = "";
            erroreLabel.Text = "Password errata";
        }

        private void annullaButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void passwordBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                okButton_Click(sender, e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// pos puts 1 to 9 in three rows and 0 in slot 10, the middle of a fourth row. For 0,
        /// column 10 % 3 = 1 and row 10 / 3 = 3 give (106, 274), between C and OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.titoloLabel = new Label();
            this.passwordBox = new TextBox();
            this.erroreLabel = new Label();
            this.cancellaButton = new Button();
            this.okButton = new Button();
            this.annullaButton = new Button();
            this.SuspendLayout();
            Font grande = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold);
            // 
            // titoloLabel
            // 
            this.titoloLabel.Location = new Point(12, 12);
            this.titoloLabel.Size = new Size(276, 24);
            this.titoloLabel.Text = "Password del pannello di controllo";
            this.titoloLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // passwordBox
            // 
            this.passwordBox.Font = grande;
            this.passwordBox.Location = new Point(12, 40);
            this.passwordBox.Name = "passwordBox";
            this.passwordBox.PasswordChar = '*';
            this.passwordBox.Size = new Size(276, 32);
            this.passwordBox.TextAlign = HorizontalAlignment.Center;
            this.passwordBox.KeyPress += new KeyPressEventHandler(this.passwordBox_KeyPress);
            // 
            // erroreLabel
            // 
            this.erroreLabel.ForeColor = Color.Red;
            this.erroreLabel.Location = new Point(12, 76);
            this.erroreLabel.Name = "erroreLabel";
            this.erroreLabel.Size = new Size(276, 18);
            this.erroreLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tastierino 1..9, 0
            // 
            this.cifreButton = new Button[10];
            for (int i = 0; i < 10; i++)
            {
                Button b = new Button();
                int pos = i == 0 ? 10 : i - 1;
                b.Font = grande;
                b.Location = new Point(12 + (pos % 3) * 94, 100 + (pos / 3) * 58);
                b.Name = "cifra" + i + "Button";
                b.Size = new Size(88, 52);
                b.Text = i.ToString();
                b.Click += new EventHandler(this.cifraButton_Click);
                this.cifreButton[i] = b;
                this.Controls.Add(b);
            }
            // 
            // cancellaButton
            // 
            this.cancellaButton.Image = Properties.Resources.Clear_small;
            this.cancellaButton.Location = new Point(12, 274);
            this.cancellaButton.Name = "cancellaButton";
            this.cancellaButton.Size = new Size(88, 52);
            this.cancellaButton.Text = "C";
            this.cancellaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cancellaButton.Click += new EventHandler(this.cancellaButton_Click);
            // 
            // okButton
            // 
            this.okButton.Image = Properties.Resources.Conferma_small;
            this.okButton.Location = new Point(200, 274);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(88, 52);
            this.okButton.Text = "OK";
            this.okButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // annullaButton
            // 
            this.annullaButton.DialogResult = DialogResult.Cancel;
            this.annullaButton.Image = Properties.Resources.Back_small;
            this.annullaButton.Location = new Point(12, 336);
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.Size = new Size(276, 40);
            this.annullaButton.Text = "Indietro";
            this.annullaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.annullaButton.Click += new EventHandler(this.annullaButton_Click);
            // 
            // AccessoMenuConf
            // 
            this.CancelButton = this.annullaButton;
            this.ClientSize = new Size(300, 388);
            this.ControlBox = false;
            this.Controls.Add(this.titoloLabel);
            this.Controls.Add(this.passwordBox);
            this.Controls.Add(this.erroreLabel);
            this.Controls.Add(this.cancellaButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.annullaButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "AccessoMenuConf";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Pannello di controllo";
            this.Load += new EventHandler(this.AccessoMenuConf_Load);
            this.FormClosing += new FormClosingEventHandler(this.AccessoMenuConf_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
