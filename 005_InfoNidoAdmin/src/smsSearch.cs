/*
 * Shows saved SMS messages in a read-only grid, works out each message's recipient count and send
 * status, and deletes selected ones after confirmation. setDatabase must run before executeSearch,
 * which reloads the grid and restores a previous single selection. smsPassword is a small modal
 * dialog that asks for the sending password. SmsUtils converts the recipient list between its
 * stored XML text and a DataSet with a "lista" table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;
using InfoNido_Admin.SMS;
using MySql.Data.MySqlClient;

namespace InfoNido_Admin
{
    /// <summary>
    /// Elenco degli SMS salvati (data, mittente, testo, numero di destinatari, stato di invio) del
    /// tipo di asilo del programma e delle sedi selezionate; parte di ricerca di SMS_form.
    /// </summary>
    public class smsSearch : UserControl
    {
        /// <summary>
        /// Set by setDatabase; executeSearch and delSelectedID use it without a null check.
        /// </summary>
        private InfoNidoDB database;
        /// <summary>
        /// Stays "Nido" unless setDatabase finds the VER_INFOMATERNA_ADMIN version.
        /// </summary>
        private string asiloString = "Nido";
        private DataGridView resultDGView;
        private Label totLabel;

        /// <summary>
        /// Raised when a data cell is double-clicked, not the header.
        /// </summary>
        public event EventHandler resultDoubleClick;

        public smsSearch()
        {
            resultDGView = new DataGridView();
            resultDGView.Name = "resultDGView";
            resultDGView.Dock = DockStyle.Fill;
            resultDGView.ReadOnly = true;
            resultDGView.AllowUserToAddRows = false;
            resultDGView.AllowUserToDeleteRows = false;
            resultDGView.RowHeadersVisible = false;
            resultDGView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            resultDGView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            resultDGView.BackgroundColor = Color.White;
            resultDGView.CellDoubleClick += new DataGridViewCellEventHandler(resultDGView_CellDoubleClick);
            totLabel = new Label();
            totLabel.Dock = DockStyle.Bottom;
            totLabel.Height = 18;
            Controls.Add(resultDGView);
            Controls.Add(totLabel);
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN) asiloString = "Materna";
        }

        public void executeSearch()
        {
            // Remembered so the same message can be selected again after the grid is rebuilt.
            string oldID = getSelectedID();
            MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT sms.ID, sms.data, sms.mittente, sms.testo, sms.destinatari, sms.inviato FROM sms " +
                SediUtils.queryJoin(SediBoxUtils.TipoTabella.SMS, "sms.ID") +
                "WHERE " + SediUtils.queryCondition(false, true) + " sms.asilo=?asilo ORDER BY sms.data DESC, sms.ID DESC");
            cmd.Parameters.AddWithValue("?asilo", asiloString);
            DataTable dt = database.getResult(cmd).dataTable;
            // Computed columns added to the loaded table; the grid shows them in place of
            // destinatari and inviato.
            dt.Columns.Add("numDest", typeof(int));
            dt.Columns.Add("stato");
            foreach (DataRow r in dt.Rows)
            {
                DataTable lista = SmsUtils.DestinatariToDataSet(r["destinatari"].ToString()).Tables["lista"];
                // An empty or null destinatari still yields a lista table, so the count is 0
                // rather than an error.
                r["numDest"] = lista.Rows.Count;
                // inviato "1" shows Inviato, "-1" shows Errore di invio, and anything else, such
                // as 0 or NULL, shows Non inviato.
                r["stato"] = r["inviato"].ToString() == "1" ? "Inviato" : (r["inviato"].ToString() == "-1" ? "Errore di invio" : "Non inviato");
            }
            resultDGView.DataSource = dt;
            resultDGView.Columns["ID"].Visible = false;
            resultDGView.Columns["destinatari"].Visible = false;
            resultDGView.Columns["inviato"].Visible = false;
            resultDGView.Columns["data"].HeaderText = "Data";
            resultDGView.Columns["mittente"].HeaderText = "Mittente";
            resultDGView.Columns["testo"].HeaderText = "Testo";
            resultDGView.Columns["numDest"].HeaderText = "Destinatari";
            resultDGView.Columns["stato"].HeaderText = "Stato";
            // The default FillWeight is 100, so the text column gets three times the width share
            // of each other visible column.
            resultDGView.Columns["testo"].FillWeight = 300;
            totLabel.Text = "Tot: " + dt.Rows.Count;
            // Clears the default selection so that a row is selected only when the previous ID is
            // found again.
            resultDGView.ClearSelection();
            // The sentinels mean that no row or several rows were selected; neither case is
            // restored.
            if (oldID != "-1" && oldID != "-2")
                selectID(oldID);
        }

        /// <summary>
        /// ID della riga selezionata; "-1" senza selezione, "-2" con più righe selezionate.
        /// </summary>
        public string getSelectedID()
        {
            if (resultDGView.SelectedRows.Count == 0) return "-1";
            if (resultDGView.SelectedRows.Count > 1) return "-2";
            return resultDGView.SelectedRows[0].Cells["ID"].Value.ToString();
        }

        public void selectID(string id)
        {
            // Null leaves the current selection untouched; an ID that is not in the grid leaves
            // nothing selected.
            if (id == null) return;
            resultDGView.ClearSelection();
            foreach (DataGridViewRow row in resultDGView.Rows)
            {
                // Compared as text, and the first row whose ID string matches is selected.
                if (row.Cells["ID"].Value.ToString() == id)
                {
                    row.Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Elimina, dopo conferma, gli SMS selezionati (con i loro collegamenti alle sedi).
        /// </summary>
        public void delSelectedID()
        {
            if (resultDGView.SelectedRows.Count == 0)
            {
                MessageBox.Show(ResourceSMS.delSelectionError, "SMS", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (MessageBox.Show(ResourceSMS.delConfirm, "SMS", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Each row's sediSMS links are deleted before the sms row itself. On the first failure
            // a warning is shown and the loop stops, so rows handled earlier are already deleted.
            // The grid keeps showing deleted rows until executeSearch runs again.
            foreach (DataGridViewRow row in resultDGView.SelectedRows)
            {
                foreach (string sql in new string[] { "DELETE FROM sediSMS WHERE rifID=?id", "DELETE FROM sms WHERE ID=?id" })
                {
                    MySqlCommand cmd = new MySqlCommand(sql);
                    cmd.Parameters.AddWithValue("?id", row.Cells["ID"].Value);
                    if (!database.delete(cmd))
                    {
                        MessageBox.Show(Properties.Resources.databaseDeleteError, "SMS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
        }

        private void resultDGView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column header row, which does not raise the event.
            if (e.RowIndex >= 0 && resultDoubleClick != null)
                resultDoubleClick(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Richiesta della password di invio SMS quando non è memorizzata nelle opzioni.
    /// </summary>
    public class smsPassword : Form
    {
        private TextBox passwordTBox;

        public smsPassword()
        {
            Label label = new Label();
            label.Text = "Inserire la password per l'invio degli SMS:";
            label.SetBounds(12, 12, 300, 20);
            passwordTBox = new TextBox();
            passwordTBox.UseSystemPasswordChar = true;
            passwordTBox.SetBounds(12, 36, 300, 20);
            Button ok = new Button();
            ok.Text = "OK";
            // Buttons with a DialogResult close the dialog when it is shown with ShowDialog.
            // AcceptButton and CancelButton map Enter and Esc to them.
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(126, 70, 90, 26);
            Button annulla = new Button();
            annulla.Text = "Annulla";
            annulla.DialogResult = DialogResult.Cancel;
            annulla.SetBounds(222, 70, 90, 26);
            Controls.AddRange(new Control[] { label, passwordTBox, ok, annulla });
            AcceptButton = ok;
            CancelButton = annulla;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(325, 108);
            Text = "Password SMS";
        }

        /// <summary>
        /// Read after ShowDialog returns OK; it is the raw text and may be empty.
        /// </summary>
        public string password
        {
            get { return passwordTBox.Text; }
        }
    }

    /// <summary>
    /// Lista dei destinatari SMS salvata in sms.destinatari: tabella "lista" con ID (bambino), b
    /// (bambino), s (sezione/gruppo), d (destinatario), n (cellulare), i (1 = ricevuto), come
    /// EmailUtils per le e-mail.
    /// </summary>
    public static class SmsUtils
    {
        public static DataSet DestinatariToDataSet(string datiXML)
        {
            DataSet dataset = new DataSet();
            // Null or empty text skips parsing, giving an empty lista table with the six columns.
            if (datiXML != null && datiXML.Length > 0)
            {
                System.IO.StringReader sr = new System.IO.StringReader(datiXML);
                // InferSchema builds tables and columns from the XML itself. Values come back as
                // text, since GetXml below writes no schema.
                dataset.ReadXml(sr, XmlReadMode.InferSchema);
                sr.Close();
            }
            // Set after ReadXml so that GetXml always writes destinatari as the root element.
            dataset.DataSetName = "destinatari";
            // Guarantees that the "lista" table and all six columns exist even when the XML lacked
            // them, so callers can index them without checks.
            if (!dataset.Tables.Contains("lista"))
                dataset.Tables.Add("lista");
            foreach (string colonna in new string[] { "ID", "b", "s", "d", "n", "i" })
                if (!dataset.Tables["lista"].Columns.Contains(colonna))
                    dataset.Tables["lista"].Columns.Add(colonna);
            return dataset;
        }

        public static string DataSetToDatiXML(DataSet lista)
        {
            // Writes the data without a schema; DestinatariToDataSet reads it back through
            // InferSchema.
            return lista.GetXml();
        }
    }
}
