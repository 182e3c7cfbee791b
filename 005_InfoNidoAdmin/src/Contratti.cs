/*
 * Manages contracts in a window that switches between a search list and an insert/edit panel
 * inside one split container. formControl is the single place that sets form_state, shows one
 * panel and hides the other, and shows or hides the toolbar buttons according to the current
 * user's write permission. In edit and renew mode the selected contract row is loaded into
 * form_result and bound to the insert control; saving then goes through saveModify (edit) or
 * newInsert (new and renew), and deletion removes the contract after optionally removing its
 * unbilled payments. The database passed to setDatabase is shared with both child controls and is
 * used from the Load handler onward. Going back and closing the window both pass through
 * checkInsertState, which can stop the user from leaving with unsaved changes.
 */
using System;
using System.Windows.Forms;
using InfoNido;
using InfoNido_Admin.Properties;
using MySql.Data.MySqlClient;
using InfoAsiloStamp;

namespace InfoNido_Admin
{
    public partial class Contratti : Form
    {
        /// <summary>
        /// Modes of the form; STATE_RINNOVA is only a request to formControl, which stores it as
        /// STATE_NEW, so form_state never holds STATE_RINNOVA.
        /// </summary>
        public enum Form_State
        {
            STATE_SEARCH,
            STATE_NEW,
            STATE_EDIT,
            STATE_RINNOVA
        };

        private InfoNidoDB database;
        /// <summary>
        /// Current mode, read by the save, print and unsaved-change checks to decide which path to
        /// take.
        /// </summary>
        private Form_State form_state;
        /// <summary>
        /// Result of the last contract lookup in edit or renew mode; saveModify and the edit-mode
        /// print path read it, while plain STATE_NEW does not reassign it.
        /// </summary>
        private InfoNidoResult form_result;

        //-------------------------------------------------------------------------------------------
        //              COSTRUTTORE
        //-------------------------------------------------------------------------------------------
        public Contratti()
        {
            InitializeComponent();

            // One tooltip object serves all toolbar buttons; the print button gets no tooltip.
            ToolTip newToolTip = new ToolTip();
            newToolTip.IsBalloon = false;
            newToolTip.ToolTipIcon = ToolTipIcon.None;
            newToolTip.SetToolTip(this.newButton, "Inserisci nuovo contratto");
            newToolTip.SetToolTip(this.editButton, "Apri contratto selezionato");
            newToolTip.SetToolTip(this.saveButton, "Salva modifiche");
            newToolTip.SetToolTip(this.delButton, "Elimina contratto");
            newToolTip.SetToolTip(this.rinnovaButton, "Rinnova contratto selezionato");
            newToolTip.SetToolTip(this.backButton, "Torna indietro");
        }
        //-------------------------------------------------------------------------------------------

        public Boolean Edit_State  // property
        {
            get
            {
                // Same condition checkInsertState uses, minus the write-permission check.
                return (form_state != Form_State.STATE_SEARCH) && contrattiInsert.Insert;
            }
        }

        /// <summary>
        /// Hands the same database to both child controls; the search and insert controls run their
        /// queries through it.
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            this.contrattiSearch.setDatabase(database);
            this.contrattiInsert.setDatabase(database);
        }

        /// <summary>
        /// Central mode switch; id is ignored for STATE_SEARCH and STATE_NEW and is the contract ID
        /// for STATE_EDIT and STATE_RINNOVA.
        /// </summary>
        public void formControl(Form_State state, String id)
        {
            MySqlCommand myCommand;
            // Without write permission, contracts can still be opened (the edit button reads
            // "Visualizza"), but the new, renew, save and delete buttons stay hidden.
            Boolean write_perm = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.ContrattiS);
            editButton.Text = (write_perm == true) ? "Modifica" : "Visualizza";
            switch (state)
            {
                case Form_State.STATE_SEARCH:
                    // The returned value is discarded here.
                    this.contrattiInsert.getBimboID(); // Lascio il bimbo da richiamare dopo
                    // Captured before executeSearch refreshes the list, so the same contract can
                    // be reselected once the rows are reloaded.
                    string contrattoId = this.contrattiInsert.getContrattoID();
                    this.form_state = Form_State.STATE_SEARCH;
                    this.contrattiSearch.executeSearch(); //AGGIORNA LA SEARCH TABLE
                    contrattiSplit.Panel1Collapsed = false;
                    contrattiSplit.Panel2Collapsed = true;
                    this.newButton.Visible = write_perm;
                    this.editButton.Visible = true;
                    this.rinnovaButton.Visible = write_perm;
                    this.saveButton.Visible = false;
                    this.delButton.Visible = false;
                    this.backButton.Visible = false;
                    // Riseleziona l'ultimo contratto
                    this.contrattiSearch.selectContrattoID(contrattoId);
                    break;
                case Form_State.STATE_NEW:
                    this.form_state = Form_State.STATE_NEW;
                    // FASE DI INIZIALIZZAZIONE
                    this.contrattiInsert.inizializzazione = true;
                    this.contrattiInsert.delBox();
                    // Called after the fields are cleared or bound, so the panel starts with its
                    // change check reset.
                    this.contrattiInsert.resetCheckInsert();
                    contrattiSplit.Panel1Collapsed = true;
                    contrattiSplit.Panel2Collapsed = false;
                    this.newButton.Visible = false;
                    this.editButton.Visible = false;
                    this.saveButton.Visible = write_perm;
                    this.rinnovaButton.Visible = false;
                    this.delButton.Visible = false;
                    this.backButton.Visible = true;
                    // FASE DI INIZIALIZZAZIONE
                    this.contrattiInsert.inizializzazione = false;
                    break;
                case Form_State.STATE_EDIT:
                    this.form_state = Form_State.STATE_EDIT;
                    this.contrattiInsert.inizializzazione = true;
                    // Parameterised lookup by ID; the result is kept in form_result because saving
                    // and printing need it later.
                    myCommand = new MySqlCommand("SELECT * FROM contratti WHERE ID=?ID");
                    myCommand.Parameters.AddWithValue("?ID", id);
                    this.form_result = database.getResult(myCommand);
                    this.contrattiInsert.boxDataBind(this.form_result);
                    this.contrattiInsert.resetCheckInsert();
                    contrattiSplit.Panel1Collapsed = true;
                    contrattiSplit.Panel2Collapsed = false;
                    this.newButton.Visible = false;
                    this.editButton.Visible = false;
                    this.saveButton.Visible = write_perm;
                    this.rinnovaButton.Visible = false;
                    this.delButton.Visible = write_perm;
                    this.backButton.Visible = true;
                    this.contrattiInsert.inizializzazione = false;
                    break;
                case Form_State.STATE_RINNOVA:
                    // A renewal is stored as STATE_NEW so that saveButton_Click creates a new
                    // contract through newInsert, prefilled by rinnovaDataBind from the selected
                    // one.
                    this.form_state = Form_State.STATE_NEW;
                    // FASE DI INIZIALIZZAZIONE
                    this.contrattiInsert.inizializzazione = true;
                    myCommand = new MySqlCommand("SELECT * FROM contratti WHERE ID=?ID");
                    myCommand.Parameters.AddWithValue("?ID", id);
                    this.form_result = database.getResult(myCommand);
                    this.contrattiInsert.rinnovaDataBind(this.form_result);
                    this.contrattiInsert.resetCheckInsert();
                    contrattiSplit.Panel1Collapsed = true;
                    contrattiSplit.Panel2Collapsed = false;
                    this.newButton.Visible = false;
                    this.editButton.Visible = false;
                    this.saveButton.Visible = write_perm;
                    this.rinnovaButton.Visible = false;
                    this.delButton.Visible = false;
                    this.backButton.Visible = true;
                    this.contrattiInsert.inizializzazione = false;
                    break;
            }
        }

        /// <summary>
        /// Starts from a blank new contract and only then sets the child and the optional
        /// subscriber; doing it in the other order would let delBox in STATE_NEW clear them.
        /// </summary>
        public void setNewFromWizard(string bimboID, string sottoscrittoreID)
        {
            formControl(Form_State.STATE_NEW, null);
            this.contrattiInsert.setBimbo(bimboID);
            if(sottoscrittoreID != null)
            {
                this.contrattiInsert.setSottoscrittore(sottoscrittoreID);
            }
        }

        /// <summary>
        /// Returns true when leaving is allowed; the Yes/No prompt appears only outside search
        /// mode, with Insert set and write permission, so read-only users are never asked.
        /// </summary>
        public Boolean checkInsertState()
        {
            if (form_state != Form_State.STATE_SEARCH && contrattiInsert.Insert &&
                LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.ContrattiS))
            {
                DialogResult result = MessageBox.Show(Resources.exitUnsaved,
                   "Contratti", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                // Closing the window depending on the button pressed.
                if (result == DialogResult.No)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the print options for the current mode; save allows the unsaved-changes prompt
        /// before printing.
        /// </summary>
        public StampOption getStampOption(bool save)
        {
            // Dare il focus non cliccabile su button che non si è cliccati direttamente per non far creare ambiguità su doppio click
            // e comportamento disallineato sui pannelli
            // Viene fatto solo sui pulsanti di accesso rapido
            this.ActiveControl = editButton;

            // Defaults with both params null; STATE_NEW matches no case below, so a new or renewed
            // contract returns these unchanged.
            StampOption ret = new StampOption(null, null, Stamp.Contratto, "Contratti");

            switch (form_state)
            {
                case Form_State.STATE_SEARCH:
                    // In search mode the search control fills in its own selection.
                    ret = contrattiSearch.getStampOption(ret);
                    break;
                case Form_State.STATE_EDIT:
                    // Edit mode always prints the single contract currently loaded, by its ID.
                    ret.singleParam = new InfoAsiloStamp.ContrattoParam(form_result.dataTable.Rows[0]["ID"].ToString());
                    if (ret.singleParam != null || ret.multipleParam != null)
                    {
                        // "Se l'utente ha premuto su stampa senza aver salvato la cartella prima faccio chiudere le scelte di stampa 
                        // e faccio aprire un pop-up in cui lo invito a salvare"
                        if (save && contrattiInsert.Insert)
                        {
                            // Cancel clears both params so nothing is printed; Yes saves first and
                            // clears them if the save fails; No keeps the params and prints
                            // without saving.
                            DialogResult result = MessageBox.Show(Resources.contrattiStampaUnsaved,
                               "Contratti", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);

                            if (result == DialogResult.Cancel)
                            {
                                ret.singleParam = null;
                                ret.multipleParam = null;
                            }
                            if (result == DialogResult.Yes)
                            {
                                if (!contrattiInsert.saveModify(form_result))
                                {
                                    ret.singleParam = null;
                                    ret.multipleParam = null;
                                }
                                else
                                    contrattiInsert.resetCheckInsert();
                            }
                        }                        
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Passes the search control's result through unchanged.
        /// </summary>
        public Object[] getContrattoParam()
        {
            return contrattiSearch.getContrattoParam();
        }

        /// <summary>
        /// Passes the search control's result through unchanged.
        /// </summary>
        public string[] getSelectedIDs()
        {
            return contrattiSearch.getSelectedIDs();
        }

        //---------------------------------------------------------------------------------------
        //                  ACTION LISTENER
        //---------------------------------------------------------------------------------------

        private void Contratti_Load(object sender, EventArgs e)
        {
            // The insert control receives the MDI parent window.
            this.contrattiInsert.setMainFormMdi(this.MdiParent);
            // Double-clicking a search result behaves exactly like pressing the edit button.
            this.contrattiSearch.resultDoubleClick += editButton_Click;
            // The form always opens in search mode; the empty id is ignored there.
            formControl(Form_State.STATE_SEARCH, "");
        }

        private void Contratti_Shown(object sender, EventArgs e)
        {
            // The access check runs after the form is shown; the form is hidden, one message is
            // displayed and it is closed, with a disabled module taking precedence over a missing
            // permission in the message choice.
            if (!MainForm.moduliAttivi.contrattualistica || !LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Contratti))
            {
                this.Visible = false;
                this.Refresh();
                if (MainForm.moduliAttivi.contrattualistica == false)
                {
                    MessageBox.Show(Resources.attModuliAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(Resources.loginAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                Close();
            }
            // Print is enabled only with the print permission; this line also runs when the form
            // is being closed above.
            printButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Stampa);
        }

        /// <summary>
        /// Casts the MDI parent to MainForm and passes save=true so unsaved edits can be saved
        /// before printing.
        /// </summary>
        private void printButton_Click(object sender, EventArgs e)
        {
            ((MainForm)MdiParent).avviaSelezioneStampa(getStampOption(true));
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            String selectedID = this.contrattiSearch.getSelectedIdContratti();

            // The search control reports no selection as the literal string "null", not as a null
            // reference.
            if (selectedID.CompareTo("null") == 0)
            {
                MessageBox.Show(Resources.selectionContrattiContrattiError, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                formControl(Form_State.STATE_EDIT, selectedID);
            }
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            // The empty id is ignored in STATE_NEW.
            formControl(Form_State.STATE_NEW, "");
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            if (checkInsertState() == true)
            {
                // Resets the change check before returning, so the search view starts clean.
                this.contrattiInsert.resetCheckInsert();
                formControl(Form_State.STATE_SEARCH, "");
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            bool update = false;
            // form_state is either STATE_EDIT or STATE_NEW here, so at most one of the two save
            // paths runs; on failure the form stays on the insert panel.
            if (form_state == Form_State.STATE_EDIT && this.contrattiInsert.saveModify(this.form_result))
                update = true;

            if (form_state == Form_State.STATE_NEW && this.contrattiInsert.newInsert())
                update = true;

            if (update == true)
            {
                this.contrattiInsert.resetCheckInsert();
                formControl(Form_State.STATE_SEARCH, "");
            }
        }

        private void delButton_Click(object sender, EventArgs e)
        {
            // With no selection this returns silently, unlike the edit and renew buttons.
            String selectedID = this.contrattiSearch.getSelectedIdContratti();

            if (selectedID.CompareTo("null") == 0)
            {
                return;
            }

            // The first confirmation decides whether anything is deleted; the second one only
            // decides whether payments go too.
            DialogResult result = MessageBox.Show(Resources.delConfirm,
               "Contratti", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                bool error = false;

                 result = MessageBox.Show(Resources.delPagamentiContrattoConfirm,
                    "Contratti", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Seleziono tutti i pagamenti non riscossi e non emessi
                if (result == DialogResult.Yes)
                {
                    // Deletes the contract's payments except those referenced by an intestatari
                    // row that has a docID or pagato='1'; for example, a payment with one linked
                    // row marked pagato='1' is kept.
                    MySqlCommand myCommand = new MySqlCommand(
                       "DELETE FROM pagamenti WHERE contrattoID=?contrattoID " +
                         "AND ID NOT IN (SELECT DISTINCT i.pagamentoID FROM intestatari AS i " +
                                         " WHERE i.pagamentoID IS NOT NULL AND (i.docID IS NOT NULL OR i.pagato='1'))");

                    myCommand.Parameters.AddWithValue("?contrattoID", selectedID);

                    if (!database.delete(myCommand))
                    {
                        MessageBox.Show(Resources.contrattiDeleteError, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        error = true;
                    }
                }

                MySqlCommand myCommandC = new MySqlCommand(
                   "DELETE FROM contratti WHERE ID=?ID");

                myCommandC.Parameters.AddWithValue("?ID", selectedID);

                // The contract is deleted only if payment deletion was skipped or succeeded;
                // either way the form then returns to search.
                if (!error && !database.delete(myCommandC))
                {
                    MessageBox.Show(Resources.contrattiDeleteError, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                this.contrattiInsert.resetCheckInsert();
                formControl(Form_State.STATE_SEARCH, "");
            }
        }

        private void rinnovaButton_Click(object sender, EventArgs e)
        {
            String selectedID = this.contrattiSearch.getSelectedIdContratti();

            if (selectedID.CompareTo("null") == 0)
            {
                MessageBox.Show(Resources.selectionContrattiContrattiError, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Controllo se il contratto a cui vogliamo rinnovare è l'ultimo
            MySqlCommand myCommand = new MySqlCommand("SELECT ID FROM contratti WHERE (bimboID=?bid) AND (dataInizio > ?dataI)");
            myCommand.Parameters.AddWithValue("?bid", this.contrattiSearch.getSelectedIdBimbi());
            myCommand.Parameters.AddWithValue("?dataI", this.contrattiSearch.getSelectedDataInizioContratti());
            InfoNidoResult result = database.getResult(myCommand);
            if (result.dataTable.Rows.Count != 0)
            {
                // Answering No cancels the renewal; Yes continues into STATE_RINNOVA.
                DialogResult resultYN = MessageBox.Show(Resources.contrattiRinnovaContrattoSucc,
                   "Adulti", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (resultYN == DialogResult.No)
                {
                    return;
                }
            }
            this.formControl(Form_State.STATE_RINNOVA, selectedID);
        }

        private void Contratti_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels the close when the user chooses not to discard unsaved changes.
            if (checkInsertState() == false)
            {
                e.Cancel = true;
            }
        }
    }
}
