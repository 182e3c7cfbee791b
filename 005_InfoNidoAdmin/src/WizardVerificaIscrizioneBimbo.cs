/*
 * Checks one child's enrollment for problems and lists them in a grid. The Shown handler first
 * confirms the registry module is active and the current login has this wizard's permission,
 * otherwise it closes the dialog. Picking a child through the BambiniSelect dialog raises
 * selezionaId, which leads to refreshData and then checkError. checkError runs a fixed series of
 * database queries, adds one grid row per problem found and then shows either the grid or the
 * success label. The selected child's ID is kept in nomeCognomeBox.Tag, which the refresh and
 * detail buttons read back, and every query goes through the database field set by setDatabase.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using MySql.Data.MySqlClient;
using InfoNido;
using InfoAsiloComponents;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin
{
    public partial class WizardVerificaIscrizioneBimbo : Form
    {
        public WizardVerificaIscrizioneBimbo()
        {
            InitializeComponent();

            // Tooltips are added only to the two buttons that show just an icon and no text.
            ToolTip toolTip = new ToolTip();
            toolTip.IsBalloon = false;
            toolTip.ToolTipIcon = ToolTipIcon.None;
            toolTip.SetToolTip(this.selezionaButton, "Seleziona un bambino");
            toolTip.SetToolTip(this.refreshButton, "Aggiorna");
        }

        /// <summary>
        /// Must be called before the form is shown, because the Shown handler already uses this
        /// field to check the login's permission.
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            this.database = db;
        }

        private void refreshData(String bimboID)
        {
            // The Tag keeps the raw ID for the refresh and detail buttons, while Text only shows
            // the child's name.
            nomeCognomeBox.Text = "";
            nomeCognomeBox.Tag = bimboID;
            // An empty ID leaves the label blank, but checkError below still runs with that empty
            // ID.
            if (bimboID.Length > 0)
            {
                nomeCognomeBox.Text = BambiniUtils.getNomeBimbo(bimboID, database);
            }

            checkError(bimboID);
        }

        private void checkError(String bimboID)
        {
            MySqlCommand sqlComm;
            InfoNidoResult dbRes;

            // The name is looked up once and then reused in the text of every message.
            string nomeBimbo = BambiniUtils.getNomeBimbo(bimboID, database);

            String tipoAsilo = "Nido";
            // The asilo value is "Materna" only when the running version matches the InfoMaterna
            // admin build, and "Nido" in every other case. It filters contracts and sections by
            // their asilo column and also picks the "Gruppi" or "Sezioni" wording and the type of
            // web licence.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN)
            {
                tipoAsilo = "Materna";
            }

            // Rows from an earlier check are removed so that a refresh does not show the same
            // problems twice.
            error.Rows.Clear();

            //Verifico che per il bambino ci sia un contratto attivo
            sqlComm = new MySqlCommand("SELECT ID FROM contratti WHERE bimboID=?bimboID AND CURDATE() >= dataInizio AND CURDATE() <= dataFine AND asilo=?asilo");
            sqlComm.Parameters.AddWithValue("?bimboID", bimboID);
            sqlComm.Parameters.AddWithValue("?asilo", tipoAsilo);
            dbRes = this.database.getResult(sqlComm);
            // A contract counts as active when today falls between dataInizio and dataFine, both
            // days included, for the current type of school.
            if (dbRes.dataTable.Rows.Count <= 0)
            {
                error.Rows.Add("Contratti", "Per " + nomeBimbo + " non è presente un contratto attivo", "Indisponibilità di ogni funzionalità lato accompagnatore");
                // Rows.Count - 1 is the row just added, because AllowUserToAddRows is off and the
                // grid keeps no empty new-row line at the end. Yellow marks the blocking problems:
                // contract, group or section, authorized escort, credentials and ban. The father,
                // mother and web rows keep the default colour.
                error.Rows[error.Rows.Count - 1].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
            }

            //Verifico che il bambino sia presente in una sezione/gruppo
            sqlComm = new MySqlCommand("SELECT s.ID FROM sezioni AS s JOIN bimbiSezioni AS bs ON s.ID=bs.sezioneID WHERE bs.bimboID=?bimboID AND CURDATE() >= s.dataInizio AND CURDATE() <= s.dataFine AND s.asilo=?asilo");
            sqlComm.Parameters.AddWithValue("?bimboID", bimboID);
            sqlComm.Parameters.AddWithValue("?asilo", tipoAsilo);
            dbRes = this.database.getResult(sqlComm);
            if (dbRes.dataTable.Rows.Count <= 0)
            {
                // The query is the same for both types of school; only the category and the
                // wording change.
                if (tipoAsilo.CompareTo("Nido") == 0)
                {
                    error.Rows.Add("Gruppi", nomeBimbo + " non è iscritto ad alcun gruppo attivo", "Indisponibilità di ogni funzionalità lato accompagnatore");
                }
                else
                {
                    error.Rows.Add("Sezioni", nomeBimbo + " non è iscritto ad alcuna sezione attiva", "Indisponibilità di ogni funzionalità lato accompagnatore");
                }
                error.Rows[error.Rows.Count - 1].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
            }

            //Verifico che almeno un accompagnatore sia autorizzato
            sqlComm = new MySqlCommand("SELECT p.adultoID FROM parentele AS p WHERE p.bimboID=?bimboID AND p.autorizzato='1'");
            sqlComm.Parameters.AddWithValue("?bimboID", bimboID);
            dbRes = this.database.getResult(sqlComm);
            if (dbRes.dataTable.Rows.Count <= 0)
            {
                error.Rows.Add("Bambini", nomeBimbo + " non ha alcun accompagnatore autorizzato", "Nessun accompagnatore può registrare le presenze e visionare le schede giornaliere del bambino");
                error.Rows[error.Rows.Count - 1].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
            }

            //Verifico che gli adulti autorizzati abbiano username e password validi
            sqlComm = new MySqlCommand("SELECT a.ID FROM adulti AS a JOIN parentele AS p ON a.ID=p.adultoID WHERE p.bimboID=?bimboID AND p.autorizzato='1' AND (LENGTH(a.username) < 6 OR LENGTH(a.password) < 6)");
            // Credentials are flagged when the username or the password is shorter than 6
            // characters. Each matching adult gives its own row, so two adults with short
            // passwords produce two yellow rows.
            sqlComm.Parameters.AddWithValue("?bimboID", bimboID);
            dbRes = this.database.getResult(sqlComm);
            if (dbRes.dataTable.Rows.Count > 0)
            {
                foreach (DataRow dataRow in dbRes.dataTable.Rows)
                {
                    error.Rows.Add("Adulti", "I codici di accesso (username e password) di " + AdultiUtils.getNomeAdulto(dataRow["ID"].ToString(), this.database) + ", accompagnatore autorizzato di " + nomeBimbo + ", non sono corretti", AdultiUtils.getNomeAdulto(dataRow["ID"].ToString(), this.database) + " non può registrare le presenze e visionare le schede giornaliere del bambino");
                    error.Rows[error.Rows.Count - 1].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
                }
            }

            //Verifico che gli adulti autorizzati non siano bannati
            sqlComm = new MySqlCommand("SELECT a.ID FROM adulti AS a JOIN parentele AS p ON a.ID=p.adultoID WHERE p.bimboID=?bimboID AND p.autorizzato='1' AND a.bannato='1'");
            // An adult who is both banned and has short credentials appears in both this check and
            // the previous one.
            sqlComm.Parameters.AddWithValue("?bimboID", bimboID);
            dbRes = this.database.getResult(sqlComm);
            if (dbRes.dataTable.Rows.Count > 0)
            {
                foreach (DataRow dataRow in dbRes.dataTable.Rows)
                {
                    error.Rows.Add("Adulti", AdultiUtils.getNomeAdulto(dataRow["ID"].ToString(), this.database) + ", accompagnatore autorizzato di " + nomeBimbo + ", ha il blocco di accesso al sistema attivo", AdultiUtils.getNomeAdulto(dataRow["ID"].ToString(), this.database) + " non può registrare le presenze e visionare le schede giornaliere del bambino");
                    error.Rows[error.Rows.Count - 1].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
                }
            }

            //Verifico che sia stato indicato il padre
            sqlComm = new MySqlCommand("SELECT p.adultoID FROM parentele AS p WHERE p.bimboID=?bimboID AND p.tipo='Padre'");
            // The father and mother checks only look at parentele.tipo. They do not ask whether
            // that adult is authorized.
            sqlComm.Parameters.AddWithValue("?bimboID", bimboID);
            dbRes = this.database.getResult(sqlComm);
            if (dbRes.dataTable.Rows.Count <= 0)
            {
                error.Rows.Add("Bambini", "Il padre di " + nomeBimbo + " non è stato selezionato", "Il padre di " + nomeBimbo + " non può registrare le presenze e visionare le schede giornaliere");
            }

            //Verifico che sia stata indicata la madre
            sqlComm = new MySqlCommand("SELECT p.adultoID FROM parentele AS p WHERE p.bimboID=?bimboID AND p.tipo='Madre'");
            sqlComm.Parameters.AddWithValue("?bimboID", bimboID);
            dbRes = this.database.getResult(sqlComm);
            if (dbRes.dataTable.Rows.Count <= 0)
            {
                error.Rows.Add("Bambini", "La madre di " + nomeBimbo + " non è stata selezionata", "La madre di " + nomeBimbo + " non può registrare le presenze e visionare le schede giornaliere");
            }

            //Verifico la presenza delle webserials abilitate alla sincronizzazione delle schede giornaliere
            DataTable wsDT = null;
            // The last argument true is passed for both licence types, and the result may be null
            // or empty.
            if(tipoAsilo.CompareTo("Nido")==0)
            {
                wsDT = CodLicenzeUtils.getDatabaseWebSerialList(this.database, CodLicenzeUtils.WebSerialType.INFONIDOWEB, true);
            }
            else
            {
                wsDT = CodLicenzeUtils.getDatabaseWebSerialList(this.database, CodLicenzeUtils.WebSerialType.INFOMATERNAWEB, true);
            }
            if (wsDT == null || wsDT.Rows.Count <= 0)
            {
                error.Rows.Add("Web", "Non è presente alcuna licenza Web con la funzionalità di sincronizzazione schede attiva", "Le schede giornaliere di " + nomeBimbo + " non verranno visualizzate su Web");
                // Without a web licence the web-access checks are pointless, so the method ends
                // here. The visibility step at the end is then not reached, so the grid and the
                // success label keep the visibility they already had.
                return;
            }

            //Verifico che sia stato indicato almeno un adulto con l'autorizzazione alla visualizzazione delle schede giornaliere su web
            sqlComm = new MySqlCommand("SELECT p.adultoID FROM parentele AS p WHERE p.bimboID=?bimboID AND p.webAccess='1'");
            // Passes if at least one linked adult has webAccess='1', whether or not that adult is
            // also autorizzato.
            sqlComm.Parameters.AddWithValue("?bimboID", bimboID);
            dbRes = this.database.getResult(sqlComm);
            if (dbRes.dataTable.Rows.Count <= 0)
            {
                error.Rows.Add("Bambini", nomeBimbo + " non ha alcun adulto autorizzato a visualizzare le schede giornaliere su Web", "Nessun accompagnatore può visualizzare le schede giornaliere su Web");
            }
            
            //Verifico che gli adulti autorizzati abbiano username e password validi
            sqlComm = new MySqlCommand("SELECT a.ID FROM adulti AS a JOIN parentele AS p ON a.ID=p.adultoID WHERE p.bimboID=?bimboID AND p.webAccess='1' AND (LENGTH(a.username) < 6 OR LENGTH(a.password) < 6)");
            sqlComm.Parameters.AddWithValue("?bimboID", bimboID);
            dbRes = this.database.getResult(sqlComm);
            if (dbRes.dataTable.Rows.Count > 0)
            {
                foreach (DataRow dataRow in dbRes.dataTable.Rows)
                {
                    error.Rows.Add("Adulti", "I codici di accesso (username e password) di " + AdultiUtils.getNomeAdulto(dataRow["ID"].ToString(), this.database) + ", accompagnatore autorizzato alla visualizzazione delle schede giornaliere su Web di " + nomeBimbo + ", non sono corretti", AdultiUtils.getNomeAdulto(dataRow["ID"].ToString(), this.database) + " non può visionare le schede giornaliere su Web del bambino");
                }
            }

            //Verifico che gli adulti autorizzati abbiano l'abilitazione alla visualizzazione delle schede giornaliere su web
            sqlComm = new MySqlCommand("SELECT a.ID FROM adulti AS a JOIN parentele AS p ON a.ID=p.adultoID WHERE p.bimboID=?bimboID AND p.webAccess='0'");
            // Lists every linked adult with webAccess='0', whether or not they are authorized
            // escorts. For example, a child with one parent enabled for the web and one not gets
            // one row here.
            sqlComm.Parameters.AddWithValue("?bimboID", bimboID);
            dbRes = this.database.getResult(sqlComm);
            if (dbRes.dataTable.Rows.Count > 0)
            {
                foreach (DataRow dataRow in dbRes.dataTable.Rows)
                {
                    error.Rows.Add("Bambini", AdultiUtils.getNomeAdulto(dataRow["ID"].ToString(), this.database) + ", accompagnatore di " + nomeBimbo + ", non ha l'abilitazione alla visualizzazione delle schede giornaliere su Web", AdultiUtils.getNomeAdulto(dataRow["ID"].ToString(), this.database) + " non può visionare le schede giornaliere del bambino su Web");
                }
            }

            //In caso non vi siano errori, visualizzo il messaggio di iscrizione corretta
            error.Visible = false;
            // Both controls are hidden first and then exactly one is shown. They sit at the same
            // position, so they never overlap.
            iscrizioneOk.Visible = false;
            // For example, a child with no active contract and no father gives 2 rows, so the grid
            // is shown and the success label stays hidden.
            if (error.Rows.Count <= 0)
            {
                iscrizioneOk.Visible = true;
            }
            else
            {
                error.Visible = true;
            }
        }

        #region Selezione/deselezione di un bambino dalla lista

        private void bambino_selezionaId(Object sender, EventArgs e)
        {
            // The explicit cast throws if the event was raised with any other EventArgs type.
            // BambiniSelect is expected to send SelectEventArgs carrying the chosen ID and its own
            // window.
            InfoAsiloComponents.SelectEventArgs sendr = (InfoAsiloComponents.SelectEventArgs)e;
            String newBimboID = sendr.id;
            // The picker is closed before the checks run, so its ShowDialog call in
            // selezionaButton_Click returns at this point.
            sendr.window.Close();

            refreshData(newBimboID);
        }
        #endregion

        private void WizardVerificaIscrizioneBimbo_Shown(object sender, EventArgs e)
        {
            // The || operator short-circuits, so the permission query runs only when the registry
            // module is active.
            if (MainForm.moduliAttivi.anagrafiche == false || !LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.WizardVerificaIscrizioneBimbo))
            {
                // The form is hidden and repainted first, so it is not visible behind the message
                // box while it is being refused.
                this.Visible = false;
                this.Refresh();
                if (MainForm.moduliAttivi.anagrafiche == false)
                {
                    // The "$$$" placeholder in the resource text is replaced with the form title.
                    MessageBox.Show(Properties.Resources.attModuliAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.loginAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                this.Close();
            }
        }

        private void selezionaButton_Click(object sender, EventArgs e)
        {
            // The Attesa form is a busy indicator shown while BambiniSelect is built, and it is
            // closed just before the picker opens.
            Attesa attForm = new Attesa();
            attForm.Show();
            attForm.Refresh();
            BambiniSelect selform = new BambiniSelect();
            selform.setDatabase(this.database);
            // The handler is attached before ShowDialog, because the selection event is raised
            // while the modal picker is open.
            selform.selezionaId += new EventHandler(bambino_selezionaId);
            attForm.Close();
            selform.ShowDialog();
        }

        private void nomeCognomeBox_Click(object sender, EventArgs e)
        {
            // Nothing happens until a child has been chosen, which is when refreshData stores a
            // non-empty ID in the Tag.
            if (nomeCognomeBox.Tag == null || nomeCognomeBox.Tag.ToString().Length <= 0)
            {
                return;
            }

            BambiniVisi visiForm = new BambiniVisi();
            visiForm.setDatabase(this.database);
            // The child's detail form opens as a modal dialog, for the ID kept in the Tag.
            visiForm.setId(nomeCognomeBox.Tag.ToString());
            visiForm.ShowDialog();
        }

        private void chiudiButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            // The same guard as the name button: without a stored ID there is nothing to check
            // again.
            if (nomeCognomeBox.Tag == null || nomeCognomeBox.Tag.ToString().Length <= 0)
            {
                return;
            }

            // Runs every check again for the same child, so changes made elsewhere, for example in
            // the child's detail form, show up here.
            refreshData(nomeCognomeBox.Tag.ToString());
        }
    }
}
