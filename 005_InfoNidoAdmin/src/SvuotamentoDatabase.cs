using System;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Svuotamento del database di sistema (DBUtils.EmptyDatabase): cancella i dati e conserva lo
    /// schema e le tabelle di sistema (licenze, utenti, preferenze, stampe, sedi, ragioni sociali,
    /// tipi, menu).
    /// </summary>
    public class SvuotamentoDatabase : Form
    {
        private InfoNidoDB database;

        private Label message;
        private Button eseguiButton;
        private Button chiudiButton;

        public SvuotamentoDatabase()
        {
            InitializeComponent();
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        /// <summary>
        /// Svuotamento chiesto da un'altra finestra (registrazione della licenza), che ha già
        /// avuto la conferma dell'utente: esegue e chiude.
        /// </summary>
        public void externInvoke()
        {
            // The result is not checked: the form closes either way, after esegui has shown the
            // success or error message.
            esegui();
            Close();
        }

        private bool esegui()
        {
            // The cursor is reset before the message box, so the result dialog does not show a
            // busy cursor.
            Cursor = Cursors.WaitCursor;
            bool ok = DBUtils.EmptyDatabase(database, InfoNidoDB.DatabaseType.PRINCIPALE);
            Cursor = Cursors.Default;
            if (ok)
                MessageBox.Show(Properties.Resources.svuotamentoDatabaseOk, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(Properties.Resources.svuotamentoDatabaseError, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return ok;
        }

        private void eseguiButton_Click(object sender, EventArgs e)
        {
            // Any answer but Yes, including closing the box, leaves the database untouched.
            if (MessageBox.Show(Properties.Resources.svuotamentoDatabaseConfirm, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;
            // On failure the form stays open so the user can retry or close it.
            if (esegui()) Close();
        }

        private void chiudiButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.message = new Label();
            this.eseguiButton = new Button();
            this.chiudiButton = new Button();
            this.SuspendLayout();
            // 
            // message
            // 
            this.message.Location = new Point(12, 12);
            this.message.Name = "message";
            this.message.Size = new Size(460, 54);
            this.message.Text = "Lo svuotamento elimina tutti i dati del database di sistema (anagrafiche, contratti, pagamenti, documenti, presenze...). Restano le licenze, gli utenti, le preferenze, i template di stampa, le sedi, le ragioni sociali, i tipi e i menu. Si consiglia di eseguire prima un backup.";
            // 
            // eseguiButton
            // 
            this.eseguiButton.Image = Properties.Resources.SvuotamentoDatabase_small;
            this.eseguiButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.eseguiButton.Location = new Point(232, 76);
            this.eseguiButton.Name = "eseguiButton";
            this.eseguiButton.Size = new Size(150, 28);
            this.eseguiButton.Text = "Svuota database";
            this.eseguiButton.TextAlign = ContentAlignment.MiddleRight;
            this.eseguiButton.Click += new EventHandler(this.eseguiButton_Click);
            // 
            // chiudiButton
            // 
            this.chiudiButton.Image = Properties.Resources.Back_small;
            this.chiudiButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.chiudiButton.Location = new Point(388, 76);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Size = new Size(84, 28);
            this.chiudiButton.Text = "Chiudi";
            this.chiudiButton.TextAlign = ContentAlignment.MiddleRight;
            this.chiudiButton.Click += new EventHandler(this.chiudiButton_Click);
            // 
            // SvuotamentoDatabase
            // 
            this.ClientSize = new Size(484, 116);
            this.Controls.Add(this.message);
            this.Controls.Add(this.eseguiButton);
            this.Controls.Add(this.chiudiButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SvuotamentoDatabase";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Svuotamento database di sistema";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
