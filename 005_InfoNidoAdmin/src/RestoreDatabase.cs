/*
 * Restores the system database from a backup file. The file bytes are decrypted with
 * BackupDatabase's key and IV, decompressed with GZip and read as an XML DataSet with its schema.
 * The result is accepted only if the DataSet is named "backup". eseguiRestore then works inside
 * one transaction with foreign-key checks off: for each backup table that matches a database
 * table, it deletes all rows and inserts the backup rows. The form takes the path, checks it and
 * shows one message for each outcome. setDatabase must be called before the restore runs.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Ripristino del database di sistema da un file scritto da BackupDatabase: i dati di ogni
    /// tabella del file sostituiscono quelli presenti.
    /// </summary>
    public class RestoreDatabase : Form
    {
        private InfoNidoDB database;

        private Label message;
        private TextBox fileTBox;
        private Button sfogliaButton;
        private Button eseguiButton;
        private Button chiudiButton;
        private OpenFileDialog openFileDialog;

        public RestoreDatabase()
        {
            InitializeComponent();
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        /// <summary>
        /// Legge il file di backup. Torna null se il file non si decifra o non è un backup.
        /// </summary>
        public static DataSet leggiBackup(string file)
        {
            // The file is passed as Base64 because the decrypt helper takes a string. A null
            // result ends the read.
            byte[] chiaro = CryptoUtils.DecryptFromStringToByte(Convert.ToBase64String(File.ReadAllBytes(file)),
                BackupDatabase.cryptKey, BackupDatabase.cryptIV, CipherMode.CBC, PaddingMode.PKCS7);
            if (chiaro == null) return null;
            try
            {
                DataSet ds = new DataSet();
                // ReadSchema lets the file's own schema define the tables and column types. The
                // values therefore reach the INSERT parameters with their saved types.
                using (GZipStream gz = new GZipStream(new MemoryStream(chiaro), CompressionMode.Decompress))
                    ds.ReadXml(gz, XmlReadMode.ReadSchema);
                // A file that decrypts and parses but is not named "backup" is rejected like a
                // corrupt one.
                return ds.DataSetName == "backup" ? ds : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sostituisce i dati delle tabelle del database con quelli del backup, in una sola
        /// transazione. Torna false in caso di errore (nessun dato è cambiato).
        /// </summary>
        public static bool eseguiRestore(InfoNidoDB db, DataSet backup)
        {
            // Table names come from the live database. Backup tables that are not in this list are
            // skipped.
            string[] tabelle = BackupDatabase.elencoTabelle(db);
            if (!db.TransactionCreate()) return false;
            try
            {
                // With the checks off, tables can be emptied and refilled in the backup's order,
                // whatever references exist between them.
                if (db.executeNonQueryAndGetErr(new MySqlCommand("SET FOREIGN_KEY_CHECKS=0")) != null) return false;
                foreach (DataTable dt in backup.Tables)
                {
                    // The match ignores case, and the SQL uses the database's spelling. For
                    // example, backup table "Bambini" matches "bambini".
                    string tabella = Array.Find(tabelle, t => string.Compare(t, dt.TableName, true) == 0);
                    if (tabella == null) continue;

                    if (db.executeNonQueryAndGetErr(new MySqlCommand("DELETE FROM `" + tabella + "`")) != null) return false;

                    StringBuilder colonne = new StringBuilder(), valori = new StringBuilder();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        if (i > 0) { colonne.Append(", "); valori.Append(", "); }
                        colonne.Append("`" + dt.Columns[i].ColumnName + "`");
                        valori.Append("@p" + i);
                    }
                    // Example: for columns a, b and c this builds INSERT INTO `t` (`a`, `b`, `c`)
                    // VALUES (@p0, @p1, @p2).
                    string sql = "INSERT INTO `" + tabella + "` (" + colonne + ") VALUES (" + valori + ")";
                    foreach (DataRow dr in dt.Rows)
                    {
                        // A fresh command is built for each row, and @pi is bound to the row's
                        // value in column i.
                        MySqlCommand cmd = new MySqlCommand(sql);
                        for (int i = 0; i < dt.Columns.Count; i++)
                            cmd.Parameters.AddWithValue("@p" + i, dr[i]);
                        if (db.executeNonQueryAndGetErr(cmd) != null) return false;
                    }
                }
                // The checks are turned back on before the commit, and the result of this call is
                // not checked.
                db.executeNonQueryAndGetErr(new MySqlCommand("SET FOREIGN_KEY_CHECKS=1"));
                return db.TransactionCommit();
            }
            catch (Exception)
            {
                db.TransactionRollback();
                return false;
            }
        }

        private void sfogliaButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                fileTBox.Text = openFileDialog.FileName;
        }

        private void eseguiButton_Click(object sender, EventArgs e)
        {
            string file = fileTBox.Text.Trim();
            if (file.Length == 0)
            {
                MessageBox.Show(Properties.Resources.restoreDatabaseDirectoryEmpty, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!File.Exists(file))
            {
                MessageBox.Show(Properties.Resources.restoreDatabaseFileNotExist, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The wait cursor covers both the read and the restore. Every path resets it before
            // showing its message.
            Cursor = Cursors.WaitCursor;
            DataSet backup = leggiBackup(file);
            if (backup == null)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(Properties.Resources.restoreDatabaseDecryptError, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            bool ok = eseguiRestore(database, backup);
            Cursor = Cursors.Default;

            if (!ok)
            {
                MessageBox.Show(Properties.Resources.restoreDatabaseError, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show(Properties.Resources.restoreDatabaseOk, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The form closes only on success. After a failure it stays open so the user can pick
            // another file.
            Close();
        }

        private void chiudiButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.message = new Label();
            this.fileTBox = new TextBox();
            this.sfogliaButton = new Button();
            this.eseguiButton = new Button();
            this.chiudiButton = new Button();
            this.openFileDialog = new OpenFileDialog();
            this.SuspendLayout();
            // 
            // message
            // 
            this.message.Location = new Point(12, 12);
            this.message.Name = "message";
            this.message.Size = new Size(460, 40);
            this.message.Text = "Scegli il file di backup da ripristinare. I dati attuali del database di sistema verranno sostituiti da quelli del backup.";
            // 
            // fileTBox
            // 
            this.fileTBox.Location = new Point(12, 62);
            this.fileTBox.Name = "fileTBox";
            this.fileTBox.Size = new Size(370, 20);
            // 
            // sfogliaButton
            // 
            this.sfogliaButton.Location = new Point(388, 60);
            this.sfogliaButton.Name = "sfogliaButton";
            this.sfogliaButton.Size = new Size(84, 24);
            this.sfogliaButton.Text = "Sfoglia...";
            this.sfogliaButton.Click += new EventHandler(this.sfogliaButton_Click);
            // 
            // eseguiButton
            // 
            this.eseguiButton.Image = Properties.Resources.RestoreDatabase_small;
            this.eseguiButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.eseguiButton.Location = new Point(252, 100);
            this.eseguiButton.Name = "eseguiButton";
            this.eseguiButton.Size = new Size(130, 28);
            this.eseguiButton.Text = "Esegui ripristino";
            this.eseguiButton.TextAlign = ContentAlignment.MiddleRight;
            this.eseguiButton.Click += new EventHandler(this.eseguiButton_Click);
            // 
            // chiudiButton
            // 
            this.chiudiButton.Image = Properties.Resources.Back_small;
            this.chiudiButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.chiudiButton.Location = new Point(388, 100);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Size = new Size(84, 28);
            this.chiudiButton.Text = "Chiudi";
            this.chiudiButton.TextAlign = ContentAlignment.MiddleRight;
            this.chiudiButton.Click += new EventHandler(this.chiudiButton_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Backup InfoAsilo (*.iab)|*.iab|Tutti i file (*.*)|*.*";
            // 
            // RestoreDatabase
            // 
            this.ClientSize = new Size(484, 140);
            this.Controls.Add(this.message);
            this.Controls.Add(this.fileTBox);
            this.Controls.Add(this.sfogliaButton);
            this.Controls.Add(this.eseguiButton);
            this.Controls.Add(this.chiudiButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RestoreDatabase";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Restore database di sistema";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
