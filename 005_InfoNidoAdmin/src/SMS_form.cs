/*
 * Runs the SMS window of the admin program: a search list and an edit panel share one area, and
 * formControl switches between three modes, showing one panel and the buttons that fit it. Opening
 * a row loads it from the sms table by ID into the edit panel. Save writes it through that panel;
 * Send saves first, then asks a remote service for the cost, has the user confirm it and sends.
 * The remaining credit is fetched on a background thread and written to a label through Invoke.
 * setDatabase must be called before the form loads, because Load hands the database to both panels
 * and checks the SMS permission.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using InfoNido_Admin.SMS;
using System.Threading;
using InfoNido;
using System.Data.Odbc;
using MySql.Data.MySqlClient;
using System.Diagnostics;

namespace InfoNido_Admin
{
    /// <summary>
    /// Hosts smsSearch and smsInsert stacked in one panel; at most one of them is made visible by
    /// formControl, and the button bar follows the same mode.
    /// </summary>
    public class SMS_form : Form
    {
        /// <summary>
        /// Modes of the form: writing a new SMS, editing or forwarding an existing one, and
        /// browsing the search list.
        /// </summary>
        public enum Form_State
        {
            STATE_NEW = 0,
            STATE_FORWARDS = 1,
            STATE_SEARCH = 2
        };

        /// <summary>
        /// Shared with both child panels in Load and used directly for the lookup in the forwards
        /// mode.
        /// </summary>
        private InfoNidoDB database;
        /// <summary>
        /// Drives which save path Save and Send take, and whether closing the form asks about
        /// unsaved input.
        /// </summary>
        private Form_State form_state;
        /// <summary>
        /// Row loaded for the forwards mode; it is handed to smsInsert.setModify.
        /// </summary>
        private InfoNidoResult form_result;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button sendButton;
        private smsInsert smsInsert;
        private System.Windows.Forms.FlowLayoutPanel rightFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel leftFlowLayoutPanel;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel creditiPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button acquistaButton;
        private System.Windows.Forms.Label creditiLabel;
        private System.Windows.Forms.Button forwardButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button delButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button newButton;
        private smsSearch smsSearch;
        private System.Windows.Forms.Panel backgroundPanel;

        public SMS_form()
        {
            InitializeComponent();
        }

        /// <summary>
        /// False while the search list is shown or when the edit panel reports no pending input;
        /// true only in an edit mode with input pending.
        /// </summary>
        public bool Edit_State
        {
            get
            {
                if (form_state == Form_State.STATE_SEARCH || !smsInsert.Insert)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Must run before the form is loaded; Load passes this instance on to smsSearch and
        /// smsInsert.
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        /// <summary>
        /// controlla che tutti i componenti della form siano gestiti in maniera corretta
        /// in base allo valore dell'enum form_state
        /// </summary>
        public void formControl(Form_State state, string id)
        {
            switch (state)
            {
                case Form_State.STATE_NEW:
                    {
                        form_state = Form_State.STATE_NEW;
                        // Clears the edit panel for a new message before its change tracking is
                        // reset, so the fresh state does not count as unsaved input.
                        smsInsert.setNew();

                        smsInsert.resetCheckInsert();

                        smsSearch.Visible = false;
                        smsInsert.Visible = true;

                        sendButton.Visible = false;

                        newButton.Visible = true;
                        forwardButton.Visible = true;
                        saveButton.Visible = false;
                        delButton.Visible = true;
                        backButton.Visible = false;

                        // These assignments override the ones above, so in this mode Send, Save
                        // and Back end up visible and New, Modify/Forward and Delete hidden.
                        sendButton.Visible = true;

                        newButton.Visible = false;
                        forwardButton.Visible = false;
                        saveButton.Visible = true;
                        delButton.Visible = false;
                        backButton.Visible = true;
                        break;
                    }
                case Form_State.STATE_FORWARDS:
                    {
                        form_state = Form_State.STATE_FORWARDS; // inoltra
                        // The ID goes in as a parameter; the single matching row fills the edit
                        // panel through setModify.
                        MySqlCommand command = new MySqlCommand(
                             "SELECT * FROM sms WHERE ID=@id");
                        command.Parameters.AddWithValue("@id", id);

                        form_result = database.getResult(command);

                        smsInsert.setModify(form_result);
                        
                        smsInsert.resetCheckInsert();

                        smsSearch.Visible = false;
                        smsInsert.Visible = true;

                        sendButton.Visible = false;

                        newButton.Visible = true;
                        forwardButton.Visible = true;
                        saveButton.Visible = false;
                        delButton.Visible = true;
                        backButton.Visible = false;

                        // As in the new-message mode, these final assignments leave Send, Save and
                        // Back visible and the other three buttons hidden.
                        sendButton.Visible = true;

                        newButton.Visible = false;
                        forwardButton.Visible = false;
                        saveButton.Visible = true;
                        delButton.Visible = false;
                        backButton.Visible = true;
                        break;
                    }
                case Form_State.STATE_SEARCH:
                    {
                        // The ID open in the edit panel is read before the search reruns, so after
                        // the list reloads the same row can be selected again; with "" passed from
                        // the first load, no prior row exists.
                        string oldID = smsInsert.OpenID;

                        form_state = Form_State.STATE_SEARCH; // ricerca
                        smsSearch.executeSearch();

                        smsSearch.Visible = true;
                        smsInsert.Visible = false;

                        sendButton.Visible = false;

                        newButton.Visible = true;
                        forwardButton.Visible = true;
                        saveButton.Visible = false;
                        delButton.Visible = true;
                        backButton.Visible = false;

                        smsSearch.selectID(oldID);
                        break;
                    }
                default: { break; }
            }
        }

        /// <summary>
        /// Returns false only when the edit panel has pending input and the user answers No to
        /// leaving it; otherwise true, so callers may proceed.
        /// </summary>
        public bool checkInsertState()
        {
            if (smsInsert.Insert)
            {
                DialogResult d = MessageBox.Show(Properties.Resources.exitUnsaved, "SMS",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (d == DialogResult.No)
                    return false;
            }
            return true;
        }








        /// <summary>
        /// Runs the credit query on a new thread so the HTTP call does not block the UI; the label
        /// is updated later through updateCreditiLabel.
        /// </summary>
        private void verificaCrediti()
        {
            Thread t01;
            t01 = new Thread(new ThreadStart(verificaCreditiThread));
            t01.Start();
        }
        private void verificaCreditiThread()
        {
            string codClient = CodLicenzeUtils.getCodCliente();
            // The credit command is sent with no password, recipients or text; only the client
            // code identifies the account.
            object[] risposta = HTTPUtils.smsSync(codClient, "", HTTPUtils.CODE_SMS.Command.CREDITI, "", new string[] { }, "", "");
            // With no response the label shows "---"; a response whose first element is not "OK"
            // leaves the label as it was.
            if (risposta == null)
            {
                updateCreditiLabel("---");
                return;
            }
            if (risposta[0].ToString().CompareTo("OK") == 0)
            {
                // On success the third element holds the credit count, e.g. a reply of OK,
                // message, 12 puts "12" in the label.
                updateCreditiLabel(risposta[2].ToString());
            }
        }

        /// <summary>
        /// Lets updateCreditiLabel call itself again on the thread that owns the label.
        /// </summary>
        private delegate void updateCreditiLabelDelegate(string crediti);
        
        private void updateCreditiLabel(string crediti)
        {
            // The thread may finish after the form is gone; a null label ends the update.
            if (creditiLabel == null)
                return;

            // When called from the worker thread the call is marshalled to the UI thread with
            // Invoke, and that second call takes the else branch.
            if (creditiLabel.InvokeRequired)
            {
                updateCreditiLabelDelegate d = new updateCreditiLabelDelegate(updateCreditiLabel);
                creditiLabel.Invoke(d, new object[] { crediti });
            }
            else
                creditiLabel.Text = crediti;
        }






        private void SMS_form_Load(object sender, EventArgs e)
        {
            smsSearch.setDatabase(database);
            smsInsert.setDatabase(database);

            smsSearch.Dock = DockStyle.Fill;
            smsInsert.Dock = DockStyle.Fill;

            // A double-click on a search result goes through the same path as the Modify/Forward
            // button, including its selection checks.
            smsSearch.resultDoubleClick += new EventHandler(forwardButton_Click);

            // Without the SMS right nothing is loaded; Shown then denies access and closes the form.
            if (!LoginUtils.checkPermessoCurr(database, InfoNido.LoginUtils.PermessiAdmin.SMS))
            {
                form_state = Form_State.STATE_SEARCH;
                return;
            }

            // The credit query starts before the search runs and the two proceed in parallel.
            verificaCrediti();
            formControl(Form_State.STATE_SEARCH, "");
        }

        /// <summary>
        /// The permission check runs on Shown as well; Load skips the search and the credit check
        /// when access is denied. The form is hidden before the message so it does not show behind it.
        /// </summary>
        private void SMS_form_Shown(object sender, EventArgs e)
        {
            if (!LoginUtils.checkPermessoCurr(database, InfoNido.LoginUtils.PermessiAdmin.SMS))
            {
                this.Visible = false;
                this.Refresh();
                // The "$$$" marker in the message is replaced with the form title.
                MessageBox.Show(Properties.Resources.loginAccessDenied.Replace("$$$", this.Text),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
            }
        }











        private void newButton_Click(object sender, EventArgs e)
        {
            formControl(Form_State.STATE_NEW, "");
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            // Leaves the edit mode only if there is no pending input or the user agrees to discard
            // it.
            if (checkInsertState())
            {
                smsInsert.resetCheckInsert();
                formControl(Form_State.STATE_SEARCH, "");
            }
        }

        private void forwardButton_Click(object sender, EventArgs e)
        {
            // The search panel returns "-1" when nothing is selected and "-2" when several rows
            // are, as the two messages below show; any other value is taken as the row ID.
            string id = smsSearch.getSelectedID();
            if (id.CompareTo("-1") == 0)
            {
                MessageBox.Show(ResourceSMS.errForwardNoSelect, smsInsert.titoloForm,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (id.CompareTo("-2") == 0)
            {
                MessageBox.Show(ResourceSMS.errForwardMultiSelect, smsInsert.titoloForm,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
                formControl(Form_State.STATE_FORWARDS, id);
        }

        private void acquistaButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The client code is appended as a query parameter unless the license check
                // reports a local demo.
                string url = "http://www.shop.example/ordina/";
                if (!CodLicenzeUtils.checkLocalDemo())
                    url += "?codCliente=" + CodLicenzeUtils.getCodCliente();

                ProcessStartInfo p;
                if (SoftwareUtils.getNameVersion().Contains("InfoNido"))
                    p = new ProcessStartInfo(url);
                else
                    p = new ProcessStartInfo(url);
                Process.Start(p);
            }
            catch (Exception) { }
        }

        private void SMS_form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In the search mode nothing can be pending, so the form closes at once; in an edit
            // mode a No answer keeps it open.
            if (form_state != Form_State.STATE_SEARCH && !checkInsertState())
                e.Cancel = true;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            bool esito = false;

            // Each mode saves through its own method; the form returns to the search list only
            // when the save succeeded.
            if (form_state == Form_State.STATE_FORWARDS)
                if (smsInsert.saveModify())
                    esito = true;
            if (form_state == Form_State.STATE_NEW)
                if (smsInsert.newInsert(false, null))
                    esito = true;

            if (esito)
            {
                smsInsert.resetCheckInsert();
                formControl(Form_State.STATE_SEARCH, "");
            }
        }

        /// <summary>
        /// Deletes the rows selected in the search list and reloads it.
        /// </summary>
        private void delButton_Click(object sender, EventArgs e)
        {
            smsSearch.delSelectedID();
            formControl(Form_State.STATE_SEARCH, "");
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            Int32 creditoInt;
            // verifico se ci siano crediti
            if (Int32.TryParse(creditiLabel.Text, out creditoInt) && Int32.Parse(creditiLabel.Text) == 0)
            {
                DialogResult dlg = MessageBox.Show(ResourceSMS.errZeroCrediti, smsInsert.titoloForm,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dlg == DialogResult.Yes)
                    acquistaButton.PerformClick();
                return;
            }

            // verifico se i numeri dei destinatari siano formati correttamente
            if (!smsInsert.checkFormatoNumCellDest())
            {
                MessageBox.Show(ResourceSMS.errFormantoNumCellInvio, smsInsert.titoloForm,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // elimino eventuali destinatari ricevuti
            if (smsInsert.destReceived())
            {
                DialogResult dlg = MessageBox.Show(ResourceSMS.invioMessDestRicevuti, smsInsert.titoloForm,
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlg == DialogResult.No)
                    smsInsert.delDestReceived();
                smsInsert.delDestStateReceived();
            }
            // salvo l'sms
            bool esito = false;
            if (form_state == Form_State.STATE_FORWARDS)
            {
                // A message whose send state is "1" is saved as a new record rather than
                // overwriting the one already sent.
                if (smsInsert.StatoInvio.CompareTo("1") == 0)
                {
                    if (smsInsert.newInsert(false, null))
                        esito = true;
                }
                else if (smsInsert.saveModify())
                    esito = true;
            }
            if (form_state == Form_State.STATE_NEW)
                if (smsInsert.newInsert(false, null))
                {
                    esito = true;
                    // After the first insert the form moves to the forwards mode, so a later Save
                    // or Send on the same screen updates that record instead of inserting it
                    // again.
                    form_state = Form_State.STATE_FORWARDS;
                }
            if (esito)
            {
                // invio l'sms
                string[] dest = smsInsert.getListaDestinatariSMS();
                string msg = smsInsert.getTestoSMS();
                string mittente = smsInsert.getMittenteSMS();
                string codClient = CodLicenzeUtils.getCodCliente();

                // The SMS is already saved at this point; an empty recipient list only stops the
                // sending.
                if (smsInsert.getListaDestinatariSMS().Length == 0)
                {
                    MessageBox.Show(ResourceSMS.errZeroDestinatari, smsInsert.titoloForm,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The password comes from the stored options; if none is stored, the dialog asks
                // for it and Cancel stops the send, leaving the saved SMS as it is.
                string pass = OpzioniUtils.getValue("sms", "password");
                if (pass == null || pass.Length == 0)
                {
                    smsPassword sp = new smsPassword();
                    DialogResult dlgPass = sp.ShowDialog();
                    if (dlgPass == DialogResult.OK)
                        pass = sp.password;
                    else
                        return;
                }

                // ottengo il costo dell'sms
                object[] vettCosto = HTTPUtils.smsSync(codClient, pass, HTTPUtils.CODE_SMS.Command.CREDITI_INVIO,
                    "", dest, msg, mittente);
                if (vettCosto == null)
                {
                    MessageBox.Show(ResourceSMS.invioErrGenerico, smsInsert.titoloForm,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (vettCosto[0].ToString().CompareTo("OK") == 0)
                {
                    // The third element holds the cost; e.g. 3 replaces "***" with "3 crediti",
                    // while 1 gives the singular "1 credito".
                    int costo = int.Parse(vettCosto[2].ToString());
                    DialogResult dlg;
                    if (costo == 1)
                        dlg = MessageBox.Show(ResourceSMS.invioMessCreditiNecessari.Replace("***", costo.ToString() + " credito"),
                        smsInsert.titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    else
                        dlg = MessageBox.Show(ResourceSMS.invioMessCreditiNecessari.Replace("***", costo.ToString() + " crediti"),
                        smsInsert.titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                    if (dlg == DialogResult.Yes)
                    {
                        // invio l'sms
                        object[] risposta = HTTPUtils.smsSync(codClient, pass, HTTPUtils.CODE_SMS.Command.INVIO,
                            smsInsert.OpenID, dest, msg, mittente);
                        if (risposta == null)
                        {
                            MessageBox.Show(ResourceSMS.invioErrGenerico, smsInsert.titoloForm,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        if (risposta[0].ToString().CompareTo("OK") == 0)
                        {
                            // salva esito corretto (ad ogni destinatario viene assegnato stato 1)
                            DataTable dtRisult = (DataTable)risposta[2];
                            string strRisult = dtRisult.DataSet.GetXml();
                            smsInsert.saveEsitoInvio(dtRisult.Rows[0]["destSend"].ToString(), "1", strRisult);
                            MessageBox.Show(ResourceSMS.invioEffettuato, smsInsert.titoloForm,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // aggiorno crediti
                            verificaCrediti();
                            formControl(Form_State.STATE_SEARCH, "");
                        }
                        else
                        {
                            // On failure the state "-1" is saved with the code, message and, when
                            // present, the third element, joined by line breaks.
                            if (risposta[2] == null)
                                smsInsert.saveEsitoInvio(null, "-1", risposta[0].ToString() + "\n" + risposta[1].ToString());
                            else
                                smsInsert.saveEsitoInvio(null, "-1", risposta[0].ToString() + "\n" + risposta[1].ToString() +
                                    "\n" + risposta[2].ToString());
                            string crediti = "---";
                            if (risposta[2] != null)
                                crediti = risposta[2].ToString();
                            // The code "Mx08" is handled as too little credit and offers the
                            // purchase page; any other code shows a generic error filling "***1",
                            // "***2" and "***3" with code, message and credit.
                            if (risposta[0].ToString().CompareTo("Mx08") == 0)
                            {
                                DialogResult dlgcred = MessageBox.Show(ResourceSMS.errCreditiInsufficienti.Replace("***", crediti),
                                    smsInsert.titoloForm,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                if (dlgcred == DialogResult.Yes)
                                    acquistaButton.PerformClick();
                            }
                            else
                                MessageBox.Show(ResourceSMS.invioErrInvio.Replace("***1", risposta[0].ToString()).
                                    Replace("***2", risposta[1].ToString()).Replace("***3", crediti), smsInsert.titoloForm,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                else
                {
                    // A non-OK reply to the cost query is reported with the same error template,
                    // with "---" when no credit value came back.
                    string crediti = (vettCosto[2] == null) ? "---" : vettCosto[2].ToString();
                    MessageBox.Show(ResourceSMS.invioErrInvio.Replace("***1", vettCosto[0].ToString()).
                        Replace("***2", vettCosto[1].ToString()).Replace("***3", crediti), smsInsert.titoloForm,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top bar with the credit panel and a right-to-left button bar, and a
        /// lower panel holding smsInsert and smsSearch, which Load docks to fill it. It also wires
        /// the button clicks and the Load, Shown and FormClosing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMS_form));
            this.leftFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.rightFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.sendButton = new System.Windows.Forms.Button();
            this.newButton = new System.Windows.Forms.Button();
            this.forwardButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.delButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.topPanel = new System.Windows.Forms.Panel();
            this.creditiPanel = new System.Windows.Forms.Panel();
            this.creditiLabel = new System.Windows.Forms.Label();
            this.acquistaButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundPanel = new System.Windows.Forms.Panel();
            this.smsInsert = new smsInsert();
            this.smsSearch = new smsSearch();
            this.rightFlowLayoutPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.creditiPanel.SuspendLayout();
            this.backgroundPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // leftFlowLayoutPanel
            // 
            this.leftFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.leftFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.leftFlowLayoutPanel.Name = "leftFlowLayoutPanel";
            this.leftFlowLayoutPanel.Size = new System.Drawing.Size(211, 40);
            this.leftFlowLayoutPanel.TabIndex = 0;
            // 
            // rightFlowLayoutPanel
            // 
            this.rightFlowLayoutPanel.Controls.Add(this.sendButton);
            this.rightFlowLayoutPanel.Controls.Add(this.newButton);
            this.rightFlowLayoutPanel.Controls.Add(this.forwardButton);
            this.rightFlowLayoutPanel.Controls.Add(this.backButton);
            this.rightFlowLayoutPanel.Controls.Add(this.delButton);
            this.rightFlowLayoutPanel.Controls.Add(this.saveButton);
            this.rightFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.rightFlowLayoutPanel.Location = new System.Drawing.Point(486, 0);
            this.rightFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.rightFlowLayoutPanel.Name = "rightFlowLayoutPanel";
            this.rightFlowLayoutPanel.Size = new System.Drawing.Size(325, 40);
            this.rightFlowLayoutPanel.TabIndex = 2;
            // 
            // sendButton
            // 
            this.sendButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sendButton.AutoSize = true;
            this.sendButton.Image = global::InfoNido_Admin.Properties.Resources.Conferma_small;
            this.sendButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sendButton.Location = new System.Drawing.Point(256, 3);
            this.sendButton.Name = "sendButton";
            this.sendButton.Padding = new System.Windows.Forms.Padding(2);
            this.sendButton.Size = new System.Drawing.Size(66, 34);
            this.sendButton.TabIndex = 4;
            this.sendButton.Text = "Invia";
            this.sendButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sendButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.sendButton.UseVisualStyleBackColor = true;
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // newButton
            // 
            this.newButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.newButton.AutoSize = true;
            this.newButton.Image = global::InfoNido_Admin.Properties.Resources.New_small;
            this.newButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.newButton.Location = new System.Drawing.Point(153, 3);
            this.newButton.Name = "newButton";
            this.newButton.Padding = new System.Windows.Forms.Padding(2);
            this.newButton.Size = new System.Drawing.Size(97, 34);
            this.newButton.TabIndex = 14;
            this.newButton.Text = "Nuovo SMS";
            this.newButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.newButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.newButton.UseVisualStyleBackColor = true;
            this.newButton.Click += new System.EventHandler(this.newButton_Click);
            // 
            // forwardButton
            // 
            this.forwardButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.forwardButton.AutoSize = true;
            this.forwardButton.Image = global::InfoNido_Admin.Properties.Resources.Rinnova_small;
            this.forwardButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.forwardButton.Location = new System.Drawing.Point(32, 3);
            this.forwardButton.Name = "forwardButton";
            this.forwardButton.Padding = new System.Windows.Forms.Padding(2);
            this.forwardButton.Size = new System.Drawing.Size(115, 34);
            this.forwardButton.TabIndex = 10;
            this.forwardButton.Text = "Modifica/Inoltra";
            this.forwardButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.forwardButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.forwardButton.UseVisualStyleBackColor = true;
            this.forwardButton.Click += new System.EventHandler(this.forwardButton_Click);
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backButton.AutoSize = true;
            this.backButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
            this.backButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.backButton.Location = new System.Drawing.Point(244, 43);
            this.backButton.Name = "backButton";
            this.backButton.Padding = new System.Windows.Forms.Padding(2);
            this.backButton.Size = new System.Drawing.Size(78, 34);
            this.backButton.TabIndex = 11;
            this.backButton.Text = "Indietro";
            this.backButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.backButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // delButton
            // 
            this.delButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.delButton.AutoSize = true;
            this.delButton.Image = ((System.Drawing.Image)(resources.GetObject("delButton.Image")));
            this.delButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.delButton.Location = new System.Drawing.Point(167, 43);
            this.delButton.Name = "delButton";
            this.delButton.Padding = new System.Windows.Forms.Padding(2);
            this.delButton.Size = new System.Drawing.Size(71, 34);
            this.delButton.TabIndex = 12;
            this.delButton.Text = "Elimina";
            this.delButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.delButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.delButton.UseVisualStyleBackColor = true;
            this.delButton.Click += new System.EventHandler(this.delButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.AutoSize = true;
            this.saveButton.Image = global::InfoNido_Admin.Properties.Resources.Floppy_small;
            this.saveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.saveButton.Location = new System.Drawing.Point(91, 43);
            this.saveButton.Name = "saveButton";
            this.saveButton.Padding = new System.Windows.Forms.Padding(2);
            this.saveButton.Size = new System.Drawing.Size(70, 34);
            this.saveButton.TabIndex = 13;
            this.saveButton.Text = "Salva";
            this.saveButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // topPanel
            // 
            this.topPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.topPanel.Controls.Add(this.creditiPanel);
            this.topPanel.Controls.Add(this.rightFlowLayoutPanel);
            this.topPanel.Controls.Add(this.leftFlowLayoutPanel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Margin = new System.Windows.Forms.Padding(0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(811, 40);
            this.topPanel.TabIndex = 6;
            // 
            // creditiPanel
            // 
            this.creditiPanel.Controls.Add(this.creditiLabel);
            this.creditiPanel.Controls.Add(this.acquistaButton);
            this.creditiPanel.Controls.Add(this.label1);
            this.creditiPanel.Location = new System.Drawing.Point(205, 0);
            this.creditiPanel.Name = "creditiPanel";
            this.creditiPanel.Size = new System.Drawing.Size(281, 40);
            this.creditiPanel.TabIndex = 3;
            // 
            // creditiLabel
            // 
            this.creditiLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.creditiLabel.ForeColor = System.Drawing.Color.Green;
            this.creditiLabel.Location = new System.Drawing.Point(125, 3);
            this.creditiLabel.Name = "creditiLabel";
            this.creditiLabel.Size = new System.Drawing.Size(70, 34);
            this.creditiLabel.TabIndex = 1;
            this.creditiLabel.Text = "---";
            this.creditiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // acquistaButton
            // 
            this.acquistaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.acquistaButton.AutoSize = true;
            this.acquistaButton.Image = global::InfoNido_Admin.Properties.Resources.shopcart_small;
            this.acquistaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.acquistaButton.Location = new System.Drawing.Point(194, 3);
            this.acquistaButton.Name = "acquistaButton";
            this.acquistaButton.Padding = new System.Windows.Forms.Padding(2);
            this.acquistaButton.Size = new System.Drawing.Size(84, 34);
            this.acquistaButton.TabIndex = 5;
            this.acquistaButton.Text = "Acquista";
            this.acquistaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.acquistaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.acquistaButton.UseVisualStyleBackColor = true;
            this.acquistaButton.Click += new System.EventHandler(this.acquistaButton_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 34);
            this.label1.TabIndex = 0;
            this.label1.Text = "Crediti disponibili:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.backgroundPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.backgroundPanel.Controls.Add(this.smsInsert);
            this.backgroundPanel.Controls.Add(this.smsSearch);
            this.backgroundPanel.Location = new System.Drawing.Point(0, 40);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new System.Drawing.Size(811, 506);
            this.backgroundPanel.TabIndex = 6;
            // 
            // smsInsert
            // 
            this.smsInsert.Location = new System.Drawing.Point(-1, 264);
            this.smsInsert.Name = "smsInsert";
            this.smsInsert.Padding = new System.Windows.Forms.Padding(5);
            this.smsInsert.Size = new System.Drawing.Size(810, 240);
            this.smsInsert.TabIndex = 0;
            // 
            // smsSearch
            // 
            this.smsSearch.BackColor = System.Drawing.Color.Transparent;
            this.smsSearch.Location = new System.Drawing.Point(-3, 38);
            this.smsSearch.Name = "smsSearch";
            this.smsSearch.Padding = new System.Windows.Forms.Padding(5);
            this.smsSearch.Size = new System.Drawing.Size(807, 260);
            this.smsSearch.TabIndex = 0;
            // 
            // SMS_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 546);
            this.Controls.Add(this.backgroundPanel);
            this.Controls.Add(this.topPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(827, 584);
            this.Name = "SMS_form";
            this.Text = "SMS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SMS_form_FormClosing);
            this.Load += new System.EventHandler(this.SMS_form_Load);
            this.Shown += new System.EventHandler(this.SMS_form_Shown);
            this.rightFlowLayoutPanel.ResumeLayout(false);
            this.rightFlowLayoutPanel.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.creditiPanel.ResumeLayout(false);
            this.creditiPanel.PerformLayout();
            this.backgroundPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
