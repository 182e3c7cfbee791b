using System;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Gestione degli utenti del login e dei loro permessi (GestioneUtentiUC) e abilitazione del
    /// login nei programmi di amministrazione ed educatori.
    /// </summary>
    public class GestioneUtenti : Form
    {
        private InfoNidoDB database;

        private GestioneUtentiUC gestioneUtentiUC;
        private CheckBox loginAdminCBox;
        private CheckBox loginEduCBox;
        private Button salvaButton;
        private Button chiudiButton;
        private bool loginModificato;
        private bool salvato;

        public GestioneUtenti()
        {
            InitializeComponent();
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            gestioneUtentiUC.setDatabase(db);
        }

        private void GestioneUtenti_Load(object sender, EventArgs e)
        {
            loginAdminCBox.Checked = LoginUtils.getLoginEnableAdmin(database);
            loginEduCBox.Checked = LoginUtils.getLoginEnableEdu(database);
            // Setting Checked above fires login_CheckedChanged, so the flag is cleared afterwards.
            loginModificato = false;
            gestioneUtentiUC.loadPermessiTree();
            gestioneUtentiUC.loadUsers();
        }

        private void login_CheckedChanged(object sender, EventArgs e)
        {
            loginModificato = true;
        }

        private bool salva()
        {
            // The users are saved first. If that fails, the login flags are not written and the
            // window stays open.
            if (!gestioneUtentiUC.saveData()) return false;
            // The login flags are written only after a change to the checkboxes.
            if (loginModificato)
            {
                LoginUtils.setLoginEnableAdmin(database, loginAdminCBox.Checked);
                LoginUtils.setLoginEnableEdu(database, loginEduCBox.Checked);
                loginModificato = false;
            }
            return true;
        }

        private void salvaButton_Click(object sender, EventArgs e)
        {
            if (salva())
            {
                salvato = true;
                Close();
            }
        }

        private void chiudiButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GestioneUtenti_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After a successful save the window closes without asking.
            if (salvato) return;
            if ((gestioneUtentiUC.Insert || loginModificato)
                && MessageBox.Show(Properties.Resources.exitUnsaved, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                e.Cancel = true;
        }

        private void InitializeComponent()
        {
            this.gestioneUtentiUC = new GestioneUtentiUC();
            this.loginAdminCBox = new CheckBox();
            this.loginEduCBox = new CheckBox();
            this.salvaButton = new Button();
            this.chiudiButton = new Button();
            this.SuspendLayout();
            // 
            // gestioneUtentiUC
            // 
            this.gestioneUtentiUC.Location = new Point(0, 0);
            this.gestioneUtentiUC.Name = "gestioneUtentiUC";
            this.gestioneUtentiUC.Size = new Size(700, 326);
            // 
            // loginAdminCBox
            // 
            this.loginAdminCBox.Location = new Point(12, 336);
            this.loginAdminCBox.Name = "loginAdminCBox";
            this.loginAdminCBox.Size = new Size(300, 20);
            this.loginAdminCBox.Text = "Richiedi il login all'avvio del programma di amministrazione";
            this.loginAdminCBox.CheckedChanged += new EventHandler(this.login_CheckedChanged);
            // 
            // loginEduCBox
            // 
            this.loginEduCBox.Location = new Point(12, 360);
            this.loginEduCBox.Name = "loginEduCBox";
            this.loginEduCBox.Size = new Size(300, 20);
            this.loginEduCBox.Text = "Richiedi il login all'avvio del programma degli educatori";
            this.loginEduCBox.CheckedChanged += new EventHandler(this.login_CheckedChanged);
            // 
            // salvaButton
            // 
            this.salvaButton.Image = Properties.Resources.Floppy_small;
            this.salvaButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.salvaButton.Location = new Point(506, 346);
            this.salvaButton.Name = "salvaButton";
            this.salvaButton.Size = new Size(90, 28);
            this.salvaButton.Text = "Salva";
            this.salvaButton.Click += new EventHandler(this.salvaButton_Click);
            // 
            // chiudiButton
            // 
            this.chiudiButton.Image = Properties.Resources.Back_small;
            this.chiudiButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.chiudiButton.Location = new Point(602, 346);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Size = new Size(90, 28);
            this.chiudiButton.Text = "Chiudi";
            this.chiudiButton.Click += new EventHandler(this.chiudiButton_Click);
            // 
            // GestioneUtenti
            // 
            this.ClientSize = new Size(700, 390);
            this.Controls.Add(this.gestioneUtentiUC);
            this.Controls.Add(this.loginAdminCBox);
            this.Controls.Add(this.loginEduCBox);
            this.Controls.Add(this.salvaButton);
            this.Controls.Add(this.chiudiButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GestioneUtenti";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Gestione utenti login";
            this.Load += new EventHandler(this.GestioneUtenti_Load);
            this.FormClosing += new FormClosingEventHandler(this.GestioneUtenti_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
