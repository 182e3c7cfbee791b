/*
 * Writes the system database's data to one file. Each table outside the excluded list is read
 * whole into a DataSet and written as XML with its schema through GZip into memory. CryptoUtils
 * then encrypts the result in CBC mode with PKCS7 padding, and it is saved. The key, IV, exclusion
 * list and elencoTabelle are internal static, so other classes in the assembly can reuse them. The
 * dialog collects a path, runs eseguiBackup, maps failures to messages and, on success, stores
 * today's date as the last-backup preference.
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
    /// Backup del database di sistema: i dati di ogni tabella (tranne le licenze) scritti in un
    /// DataSet XML compresso e cifrato. Il file si ripristina con RestoreDatabase.
    /// </summary>
    public class BackupDatabase : Form
    {
        // Chiave e vettore del formato dei file di backup (del progetto, TripleDES).
        internal static readonly byte[] cryptKey = { 0x29, 0xCE, 0x3B, 0x34, 0x8E, 0x4B, 0xBA, 0x32, 0x86, 0x14, 0x8A, 0x1C, 0xBF, 0x0B, 0x62, 0xEF, 0x6D, 0x8C, 0xC8, 0x1F, 0x13, 0x84, 0x5D, 0x92 };
        internal static readonly byte[] cryptIV = { 0x3E, 0x97, 0x0C, 0xD5, 0x61, 0xBA, 0x24, 0xF8 };
        // Tabelle escluse dal backup e dal ripristino: le licenze restano quelle del database in uso.
        internal static readonly string[] tabelleEscluse = { "licenze" };

        private InfoNidoDB database;

        private Label message;
        private TextBox fileTBox;
        private Button sfogliaButton;
        private Button eseguiButton;
        private Button chiudiButton;
        private SaveFileDialog saveFileDialog;

        public BackupDatabase()
        {
            InitializeComponent();
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        /// <summary>
        /// Elenco delle tabelle del database da salvare o ripristinare.
        /// </summary>
        internal static string[] elencoTabelle(InfoNidoDB db)
        {
            // SHOW TABLES returns one column of names; each name is lower-cased before the
            // exclusion check, so tabelleEscluse entries must be lower case.
            InfoNidoResult res = db.getResult(new MySqlCommand("SHOW TABLES"));
            System.Collections.Generic.List<string> tabelle = new System.Collections.Generic.List<string>();
            foreach (DataRow dr in res.dataTable.Rows)
            {
                string nome = dr[0].ToString();
                if (Array.IndexOf(tabelleEscluse, nome.ToLower()) < 0) tabelle.Add(nome);
            }
            return tabelle.ToArray();
        }

        /// <summary>
        /// Scrive nel file il backup cifrato dei dati del database. Torna false in caso di errore.
        /// </summary>
        public static bool eseguiBackup(InfoNidoDB db, string file)
        {
            DataSet ds = new DataSet("backup");
            foreach (string tabella in elencoTabelle(db))
            {
                InfoNidoResult res = db.getResult(new MySqlCommand("SELECT * FROM `" + tabella + "`"));
                // A failed read returns false before the file is touched.
                if (res.dataTable == null) return false;
                // Renaming each table keeps its database name in the XML, so tables stay
                // distinguishable in the DataSet.
                res.dataTable.TableName = tabella;
                ds.Tables.Add(res.dataTable);
            }

            MemoryStream xml = new MemoryStream();
            // leaveOpen true keeps the MemoryStream usable after the GZip stream is disposed.
            // Disposing is what flushes the compressed tail, so ToArray must come after the using
            // block.
            using (GZipStream gz = new GZipStream(xml, CompressionMode.Compress, true))
                ds.WriteXml(gz, XmlWriteMode.WriteSchema);

            // Encryption wraps the compressed bytes, so reading the file back means decrypting
            // first, then decompressing, then loading the XML.
            byte[] cifrato = CryptoUtils.EncryptFromByteToByte(xml.ToArray(), cryptKey, cryptIV, CipherMode.CBC, PaddingMode.PKCS7);
            // A null result is turned into an exception that the button handler maps to its own
            // message.
            if (cifrato == null) throw new CryptographicException(Properties.Resources.backupDatabaseCryptError);
            File.WriteAllBytes(file, cifrato);
            return true;
        }

        private void sfogliaButton_Click(object sender, EventArgs e)
        {
            // Suggests a file name stamped with today's date as yyyyMMdd.
            saveFileDialog.FileName = "InfoAsilo_" + DateTime.Now.ToString("yyyyMMdd") + ".iab";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                fileTBox.Text = saveFileDialog.FileName;
        }

        private void eseguiButton_Click(object sender, EventArgs e)
        {
            if (fileTBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(Properties.Resources.backupDatabaseDirectoryEmpty, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Cursor = Cursors.WaitCursor;
            bool ok;
            string errore = Properties.Resources.backupDatabaseError;
            try
            {
                ok = eseguiBackup(database, fileTBox.Text.Trim());
            }
            catch (CryptographicException)
            {
                ok = false;
                errore = Properties.Resources.backupDatabaseCryptError;
            }
            catch (Exception)
            {
                ok = false;
            }
            Cursor = Cursors.Default;

            if (!ok)
            {
                MessageBox.Show(errore, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // La data dell'ultimo backup è letta dal promemoria all'avvio.
            PreferenzeUtils.setValoreText(DateTime.Now.ToShortDateString(), "backupDBDataLastBackup", "ND", database);
            MessageBox.Show(Properties.Resources.backupDatabaseOk, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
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
            this.saveFileDialog = new SaveFileDialog();
            this.SuspendLayout();
            // 
            // message
            // 
            this.message.Location = new Point(12, 12);
            this.message.Name = "message";
            this.message.Size = new Size(460, 40);
            this.message.Text = "Scegli il file in cui salvare il backup dei dati del database di sistema. Il file è cifrato e può essere ripristinato con \"Restore database sistema\".";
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
            this.eseguiButton.Image = Properties.Resources.BackupDatabase_small;
            this.eseguiButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.eseguiButton.Location = new Point(262, 100);
            this.eseguiButton.Name = "eseguiButton";
            this.eseguiButton.Size = new Size(120, 28);
            this.eseguiButton.Text = "Esegui backup";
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
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Backup InfoAsilo (*.iab)|*.iab|Tutti i file (*.*)|*.*";
            // 
            // BackupDatabase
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
            this.Name = "BackupDatabase";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Backup database di sistema";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
