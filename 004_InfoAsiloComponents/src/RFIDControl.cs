/*
 * Links RFID tag codes to adults or children in the rfid table and tells who a code belongs to.
 * Every code, whether raised by RFIDConnection's tagRead event or typed into the code box and
 * ended with Enter, reaches tagLetto. With personeID null (visualization mode, set by the
 * constructor) tagLetto only reports the owner; after setManageMode it reassigns the code to the
 * selected row and moves the selection down. setDatabase and Soggetto have to be set before
 * setManageMode, because caricaPersone takes table and column from soggetto and loads nothing
 * without a database.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoNido;
using InfoAsiloComponents.Properties;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Tipo di persona a cui si riferiscono i tag RFID gestiti da RFIDControl.
    /// </summary>
    public enum RFIDSoggetto
    {
        /// <summary>
        /// Adulti maps to the adulti table and the adultoID column of rfid, Bambini to bimbi and
        /// bimboID, through campoPersona and caricaPersone.
        /// </summary>
        Adulti,
        Bambini
    }

    /// <summary>
    /// Controllo di RFIDForm. In gestione associa ogni tag letto alla persona selezionata
    /// nell'elenco (tabella rfid, un tag per persona); in visualizzazione dice a chi è associato
    /// il tag letto. Il lettore è RFIDConnection: su porta seriale i codici arrivano con l'evento
    /// tagRead, in emulazione tastiera vengono scritti nella casella del codice seguiti da Invio.
    /// </summary>
    public class RFIDControl : UserControl
    {
        private InfoNidoDB database;
        private RFIDSoggetto soggetto = RFIDSoggetto.Adulti;
        /// <summary>
        /// IDs of the listed people; null means visualization mode, checked by tagLetto,
        /// caricaPersone and removeAllTags.
        /// </summary>
        private string[] personeID;
        /// <summary>
        /// Null until setRFIDConn succeeds, and set back to null after a failed attempt.
        /// </summary>
        private RFIDConnection rfidConn;

        private PictureBox rfidPicture;
        private Label istruzioniLabel;
        private TextBox codiceTBox;
        private ListView personeListView;
        private ColumnHeader columnNome;
        private ColumnHeader columnTag;
        private Label esitoLabel;

        public RFIDControl()
        {
            InitializeComponent();
            setVisiMode();
        }

        public RFIDConnection RFIDConn
        {
            get { return rfidConn; }
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        public RFIDSoggetto Soggetto
        {
            get { return soggetto; }
            set { soggetto = value; }
        }

        public void setVisiMode()
        {
            personeID = null;
            personeListView.Visible = false;
            istruzioniLabel.Text = "Avvicinare un tag al lettore per sapere a chi è associato.";
        }

        public void setManageMode(string[] personaId)
        {
            personeID = personaId;
            personeListView.Visible = true;
            istruzioniLabel.Text = "Selezionare la persona nell'elenco e avvicinare il tag al lettore per associarlo.";
            caricaPersone();
            if (personeListView.Items.Count > 0)
                personeListView.Items[0].Selected = true;
        }

        /// <summary>
        /// Apre la connessione col lettore; false (con un messaggio) se il lettore non risponde.
        /// </summary>
        public bool setRFIDConn()
        {
            rfidConn = new RFIDConnection();
            // On failure the message tells a reader that is present but could not be opened,
            // naming its port in place of $$$, apart from no reader at all.
            if (!rfidConn.connetti())
            {
                string messaggio = rfidConn.verificaPresenzaLettore()
                    ? Resources.rfidConnError.Replace("$$$", rfidConn.nomePorta())
                    : Resources.rfidConnLettoreAssenteError;
                MessageBox.Show(messaggio, "Tag RFID", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                rfidConn = null;
                return false;
            }
            // The handler is attached only after a successful connect; focus goes to the code box
            // so readers that type like a keyboard write into it.
            rfidConn.tagRead += new EventHandler(rfidConn_tagRead);
            codiceTBox.Focus();
            return true;
        }

        /// <summary>
        /// Disattiva tutti i tag delle persone in elenco, dopo conferma.
        /// </summary>
        public void removeAllTags()
        {
            if (personeID == null || database == null)
                return;
            if (MessageBox.Show(Resources.rfidRemoveAllTags, "Tag RFID", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // One DELETE per listed person removes every tag row for that ID; the list is reloaded
            // afterwards so the tag column reflects the deletions.
            foreach (string id in personeID)
            {
                MySqlCommand cmd = new MySqlCommand("DELETE FROM rfid WHERE " + campoPersona + "=?id");
                cmd.Parameters.AddWithValue("?id", id);
                database.delete(cmd);
            }
            caricaPersone();
            esitoLabel.Text = "Tutti i tag sono stati disattivati.";
        }

        private string campoPersona
        {
            // Column of rfid holding the person ID for the current soggetto; it is concatenated
            // into the queries because column names cannot be passed as parameters.
            get { return soggetto == RFIDSoggetto.Adulti ? "adultoID" : "bimboID"; }
        }

        private void caricaPersone()
        {
            personeListView.Items.Clear();
            if (personeID == null || database == null)
                return;
            foreach (string id in personeID)
            {
                // The LEFT OUTER JOIN gives one row per tag of the person, or a single row with
                // null codice when there is none; no row means the ID was not found and the person
                // is skipped.
                MySqlCommand cmd = new MySqlCommand("SELECT p.cognome, p.nome, r.codice FROM " + (soggetto == RFIDSoggetto.Adulti ? "adulti" : "bimbi")
                    + " AS p LEFT OUTER JOIN rfid AS r ON r." + campoPersona + "=p.ID WHERE p.ID=?id");
                cmd.Parameters.AddWithValue("?id", id);
                DataTable tab = database.getResult(cmd).dataTable;
                if (tab.Rows.Count == 0)
                    continue;
                string tags = "";
                // Example: codes A1 and B2 give "A1, B2"; a person with only the null row shows
                // Nessuno.
                foreach (DataRow row in tab.Rows)
                    if (!row.IsNull("codice"))
                        tags += (tags.Length > 0 ? ", " : "") + row["codice"].ToString();
                ListViewItem item = personeListView.Items.Add(tab.Rows[0]["cognome"] + " " + tab.Rows[0]["nome"]);
                item.SubItems.Add(tags.Length > 0 ? tags : "Nessuno");
                // The ID kept in Tag is what tagLetto inserts for the selected row.
                item.Tag = id;
            }
        }

        private void rfidConn_tagRead(object sender, EventArgs e)
        {
            // L'evento arriva dal thread della porta seriale.
            string codice = sender.ToString();
            // BeginInvoke hands the code to the UI thread without waiting, since tagLetto works on
            // the controls.
            if (InvokeRequired)
                BeginInvoke(new Action<string>(tagLetto), codice);
            else
                tagLetto(codice);
        }

        private void codiceTBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            // Suppressing the key keeps the Enter out of the text box; the box is cleared before
            // the lookup so the next scan starts empty.
            e.SuppressKeyPress = true;
            string codice = codiceTBox.Text.Trim();
            codiceTBox.Clear();
            if (codice.Length > 0)
                tagLetto(codice);
        }

        private void tagLetto(string codice)
        {
            // "ENTER" è il tasto del lettore, non un tag.
            if (codice == "ENTER" || database == null)
                return;

            MySqlCommand cmd = new MySqlCommand("SELECT r.adultoID, r.bimboID, a.cognome AS aCognome, a.nome AS aNome, b.cognome AS bCognome, b.nome AS bNome "
                + "FROM rfid AS r LEFT OUTER JOIN adulti AS a ON r.adultoID=a.ID LEFT OUTER JOIN bimbi AS b ON r.bimboID=b.ID WHERE r.codice=?codice");
            cmd.Parameters.AddWithValue("?codice", codice);
            DataTable tab = database.getResult(cmd).dataTable;
            string associato = null;
            // Only the first match is read. The owner text comes from adultoID when set, otherwise
            // bimboID; with neither, associato stays null as if the code were free.
            if (tab.Rows.Count > 0)
            {
                DataRow row = tab.Rows[0];
                associato = !row.IsNull("adultoID") ? row["aCognome"] + " " + row["aNome"] + " (adulto)"
                          : !row.IsNull("bimboID") ? row["bCognome"] + " " + row["bNome"] + " (bambino)" : null;
            }

            if (personeID == null)
            {
                esitoLabel.Text = "Tag " + codice + (associato != null ? ": associato a " + associato : ": non associato");
                return;
            }

            if (personeListView.SelectedItems.Count == 0)
            {
                esitoLabel.Text = "Selezionare la persona a cui associare il tag " + codice + ".";
                return;
            }
            ListViewItem persona = personeListView.SelectedItems[0];
            // A code that already has an owner asks for confirmation; answering No leaves the
            // database unchanged.
            if (associato != null && MessageBox.Show("Il tag " + codice + " è già associato a " + associato + ".\nAssociarlo a " + persona.Text + "?",
                                                     "Tag RFID", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // Deleting by code first leaves this code on a single row after the insert; the
            // selected person's other codes are not touched, so one person can hold several tags.
            cmd = new MySqlCommand("DELETE FROM rfid WHERE codice=?codice");
            cmd.Parameters.AddWithValue("?codice", codice);
            database.delete(cmd);
            cmd = new MySqlCommand("INSERT INTO rfid (codice, " + campoPersona + ") VALUES (?codice, ?id)");
            cmd.Parameters.AddWithValue("?codice", codice);
            cmd.Parameters.AddWithValue("?id", persona.Tag.ToString());
            bool ok = database.insert(cmd);
            esitoLabel.Text = ok ? "Tag " + codice + " associato a " + persona.Text + "." : "Errore nell'associazione del tag " + codice + ".";

            // Si passa alla persona successiva, così più persone si associano una dopo l'altra.
            int indice = persona.Index;
            // The index is taken before the reload rebuilds the items. Example: with three people
            // and the last one (index 2) selected, Min(3, 2) keeps the selection on the last row.
            caricaPersone();
            if (personeListView.Items.Count > 0)
                personeListView.Items[Math.Min(indice + 1, personeListView.Items.Count - 1)].Selected = true;
            codiceTBox.Focus();
        }

        private void InitializeComponent()
        {
            this.rfidPicture = new PictureBox();
            this.istruzioniLabel = new Label();
            this.codiceTBox = new TextBox();
            this.personeListView = new ListView();
            this.columnNome = new ColumnHeader();
            this.columnTag = new ColumnHeader();
            this.esitoLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.rfidPicture)).BeginInit();
            this.SuspendLayout();
            this.rfidPicture.Image = Resources.RFID;
            this.rfidPicture.Location = new Point(13, 13);
            this.rfidPicture.Size = new Size(64, 64);
            this.rfidPicture.SizeMode = PictureBoxSizeMode.Zoom;
            this.rfidPicture.TabStop = false;
            this.istruzioniLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.istruzioniLabel.Location = new Point(88, 13);
            this.istruzioniLabel.Name = "istruzioniLabel";
            this.istruzioniLabel.Size = new Size(480, 36);
            this.codiceTBox.Location = new Point(88, 55);
            this.codiceTBox.Name = "codiceTBox";
            this.codiceTBox.Size = new Size(200, 20);
            this.codiceTBox.TabIndex = 0;
            this.codiceTBox.KeyDown += new KeyEventHandler(this.codiceTBox_KeyDown);
            this.personeListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.personeListView.Columns.AddRange(new ColumnHeader[] { this.columnNome, this.columnTag });
            this.personeListView.FullRowSelect = true;
            this.personeListView.GridLines = true;
            this.personeListView.HideSelection = false;
            this.personeListView.Location = new Point(13, 88);
            this.personeListView.MultiSelect = false;
            this.personeListView.Name = "personeListView";
            this.personeListView.Size = new Size(555, 220);
            this.personeListView.TabIndex = 1;
            this.personeListView.UseCompatibleStateImageBehavior = false;
            this.personeListView.View = View.Details;
            this.columnNome.Text = "Persona";
            this.columnNome.Width = 250;
            this.columnTag.Text = "Tag associati";
            this.columnTag.Width = 280;
            this.esitoLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.esitoLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.esitoLabel.Location = new Point(13, 315);
            this.esitoLabel.Name = "esitoLabel";
            this.esitoLabel.Size = new Size(555, 40);
            this.Controls.Add(this.rfidPicture);
            this.Controls.Add(this.istruzioniLabel);
            this.Controls.Add(this.codiceTBox);
            this.Controls.Add(this.personeListView);
            this.Controls.Add(this.esitoLabel);
            this.Name = "RFIDControl";
            this.Size = new Size(586, 367);
            ((System.ComponentModel.ISupportInitialize)(this.rfidPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
