using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Resources;
using InfoNido;
using InfoAsiloComponents;
using InfoAsiloStamp;

namespace InfoNido_Admin
{
    public partial class DocFiscali : Form
    {
        /// <summary>
        /// This is the window title and also the caption of every message box shown by the form.
        /// </summary>
        const string titoloForm = "Documenti fiscali";

        private InfoNidoDB database;

        public string asiloString;

        // varibili utilizzate dal form
        private Form_State form_state;

        private enum Form_State
        {
            Search,
            New,
            Edit
        }

        // identificativo di un inserimento. Utilizzato esclusivamente dopo al termine di un inserimento
        // per posizionare l'elemento appena inserito all'interno di un tree
        string newID = null;

        // Support tool tip
        ToolTip tip = new ToolTip();

        public DocFiscali()
        {
            InitializeComponent();
            tip.IsBalloon = false;
            tip.ToolTipIcon = ToolTipIcon.None;
            tip.SetToolTip(newButton, "Avvia procedura di inserimento");
            tip.SetToolTip(editButton, "Apri documento fisale selezionato");
            tip.SetToolTip(saveButton, "Salva modifiche");
            tip.SetToolTip(delButton, "Elimina documenti selezionati");
            tip.SetToolTip(backButton, "Torna indietro");
            // A checkVersion result of 0 selects "Nido" and any other value selects "Materna".
            // Both child controls receive it on Load.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN /* NIDO */)
                asiloString = "Nido";
            else
                asiloString = "Materna";
        }

        // ritorna true se siamo in stato di modifica o inserimento nuovo
        // false se siamo in stato di ricerca
        public bool Edit_State
        {
            get
            {
                // This is true for both New and Edit.
                return form_state != Form_State.Search;
            }
        }

        /// <summary>
        /// Imposta il database utilizzato dal form e dai controlli di ricerca e inserimento
        /// </summary>
        /// <param name="db"></param>
        public void setDatabase(InfoNidoDB db)
        {
            // This must be called before the form loads, because Load and Shown check permissions
            // against this database. Both child controls share it.
            this.database = db;
            this.docFiscaliSearch.setDatabase(database);
            this.docFiscaliInsert.setDatabase(database);
        }

        /// <summary>
        /// Ritorna l'oggetto StampOption da passare
        /// 
        /// </summary>
        /// <param name="save">
        /// E' possibile che l'oggetto StampOption ritorni vuoto per n impossibllità di effettuare una stampa
        /// In questo caso viene posta a true una richiesta di salvataggio dei dati correnti
        /// </param>
        /// <returns></returns>
        public StampOption getStampOption(Boolean save)
        {
            StampOption stampOption = new StampOption(null, null, InfoAsiloStamp.Stamp.DocFiscale, "DocFiscali");

            if (form_state == Form_State.Search)
            {
                this.ActiveControl = editButton;
                stampOption = this.docFiscaliSearch.getStampOption(stampOption);

                // The unsaved-changes prompt appears only when there is something to print, the
                // caller asked for the check, and the result grid holds unsaved edits. Cancel
                // empties both parameters so nothing is printed. Yes prints only if the save
                // succeeds. No prints what is stored without saving.
                if (((stampOption.singleParam != null) || (stampOption.multipleParam != null)) && (save && (this.docFiscaliSearch.insertState())))
                {
                    DialogResult result = MessageBox.Show(InfoNido_Admin.Documenti_Fiscali.ResourceDocFiscali.docFiscaliSearchStampaUnsaved, titoloForm, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                    if (result == DialogResult.Cancel)
                    {
                        stampOption.singleParam = null;
                        stampOption.multipleParam = null;
                    }
                    if (result == DialogResult.Yes)
                    {
                        // The selected ID is read before saving and reapplied afterwards, so the
                        // same document is still selected once the save has finished.
                        string currID = docFiscaliSearch.getSelectedID();
                        if (docFiscaliSearch.saveModify() == false)
                        {
                            stampOption.singleParam = null;
                            stampOption.multipleParam = null;
                        }
                        else
                            docFiscaliSearch.selectID(currID);
                    }
                }
            }


            // In New state neither branch runs, and the option is returned exactly as it was
            // constructed above.
            if (form_state == Form_State.Edit)
            {
                this.ActiveControl = saveButton;
                // The print parameter is built from the open document's ID with no table, so a
                // document still being edited prints from its stored ID.
                stampOption.singleParam = new DocFiscaleParam(docFiscaliInsert.DocumentoID, null);

                if ((stampOption.singleParam != null) || (stampOption.multipleParam != null))
                {
                    if ((save) && (docFiscaliInsert.Insert))
                    {
                        DialogResult result = MessageBox.Show(InfoNido_Admin.Documenti_Fiscali.ResourceDocFiscali.docFiscaliInsertStampaUnsaved, titoloForm, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                        if (result == DialogResult.Cancel)
                        {
                            stampOption.singleParam = null;
                            stampOption.multipleParam = null;
                        }
                        if (result == DialogResult.Yes)
                        {
                            if (docFiscaliInsert.saveModify() == false)
                            {
                                stampOption.singleParam = null;
                                stampOption.multipleParam = null;
                            }
                            else
                                docFiscaliInsert.resetCheckInsert();
                        }
                    }
                }
            }

            return stampOption;
        }

        /// <summary>
        /// Ritorna le informazioni per una stampa riepilogativa dello stato di ricerca corrente
        /// queste informazioni vengono ritornate solo se la finestra è in stato di ricerca
        /// </summary>
        /// <returns></returns>
        public StampOption getStampOption_StampaRiepilogativa()
        {
            StampOption stampOption = new StampOption(null, null, InfoAsiloStamp.Stamp.DocFiscale, "DocFiscali");

            if (form_state == Form_State.Search)
            {
                this.ActiveControl = editButton;
                stampOption = this.docFiscaliSearch.getStampOption_StampaRiepilogativa(stampOption);

                // Unlike getStampOption, there is no save argument here: the summary print always
                // asks when the grid holds unsaved edits, and it checks only singleParam.
                if ((stampOption.singleParam != null) && (this.docFiscaliSearch.insertState()))
                {
                    DialogResult result = MessageBox.Show(InfoNido_Admin.Documenti_Fiscali.ResourceDocFiscali.docFiscaliSearchStampaUnsaved, titoloForm, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                    if (result == DialogResult.Cancel)
                    {
                        stampOption.singleParam = null;
                        stampOption.multipleParam = null;
                    }
                    if (result == DialogResult.Yes)
                    {
                        string currID = docFiscaliSearch.getSelectedID();
                        if (docFiscaliSearch.saveModify() == false)
                        {
                            stampOption.singleParam = null;
                            stampOption.multipleParam = null;
                        }
                        else
                            docFiscaliSearch.selectID(currID);
                    }
                }
            }

            return stampOption;
        }

        /// <summary>
        /// Ritorna i parametri preparati per l'esportazione del documento fiscale
        /// Tali parametri includono informazioni sui documenti correntemente selezionati (che saranno oggetto di esportazione),
        /// il tipo di asilo (Nido o materna) e il titolo di stampa da utilizzare quando il file verrà esportato
        /// </summary>
        /// <returns></returns>
        public object[] getDocFiscaleParam()
        {
            return this.docFiscaliSearch.getDocFiscaleParam();
        }

        /// <summary>
        /// Ritorna gli identificativi dei documenti correntemente selezionati
        /// </summary>
        public string[] getSelectedIDs()
        {
            return this.docFiscaliSearch.getSelectedIDs();
        }

        /// <summary>
        /// richiamata quando si deseja visualizzare la pagina di ricerca
        /// </summary>
        public void formControl_Search()
        {
            form_state = Form_State.Search;

            // imposta gli elementi da visualizzare
            splitContainer.Panel1Collapsed = false;
            splitContainer.Panel2Collapsed = true;

            // forza un aggiornamento visuale
            docFiscaliSearch.Dock = DockStyle.None;
            docFiscaliSearch.Dock = DockStyle.Fill;

            // IMPOSTA I PERMESSI
            bool permesso = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.DocFiscaliS);

            newButton.Visible = permesso;
            editButton.Visible = true;
            saveButton.Visible = permesso;
            delButton.Visible = permesso;
            // The tooltip is restored here because formControl_Edit replaces it with the
            // single-document wording.
            tip.SetToolTip(delButton, "Elimina documenti selezionati");

            buttonSeparator.Visible = permesso;
            backButton.Visible = false;

            saveButton.Enabled = permesso;
            delButton.Enabled = permesso;

            // esegui la ricerca
            docFiscaliSearch.enableSearch = true;
            docFiscaliSearch.executeSearch();
        }

        /// <summary>
        /// richiamata quando si ricaricano i dati di un documento ri-inserendolo
        /// </summary>
        public void formControl_New_Ricarica(string bimboID /* non va settato */, NewDocFiscaleParam param)
        {
            // A reloaded document passes the child ID as the record ID, with no client or child
            // parameter.
            formControl_New(bimboID, null, param);
        }

        /// <summary>
        /// richiamata quando (dall'esterno) si deve aprire il documento fiscale indicato per la modifica
        /// </summary>
        public void formControl_Edit_Documento(string docFiscaleID)
        {
            formControl_Edit(docFiscaleID);
        }

        /// <summary>
        /// Setta il pulsante sulla pagina in modo da eliminare i documenti selezionati
        /// </summary>
        public void setElimina()
        {
            this.delButton.Text = "Elimina";
            this.delButton.Image = global::InfoNido_Admin.Properties.Resources.Cestino_small;
            // The width follows the text: 71 for "Elimina", 81 for "Ripristina".
            this.delButton.Size = new System.Drawing.Size(71, 34);
        }

        /// <summary>
        /// Setta il pulsante sulla pagina in modo da ripristinare i documenti selezionati
        /// </summary>
        public void setRipristina()
        {
            this.delButton.Text = "Ripristina";
            this.delButton.Image = global::InfoNido_Admin.Properties.Resources.Ripristina_small;
            this.delButton.Size = new System.Drawing.Size(81, 34);
        }

        /// <summary>
        /// Gestisce la showwindow del form
        /// selezionando come finestra corrente la pagina di ricerca
        /// </summary>
        /// <param name="docID">ID documento</param>
        private void formControl_Search(string docID)
        {
            formControl_Search();

            if (docID == null)
                return;

            docFiscaliSearch.selectID(docID);
        }

        /// <summary>
        /// Gestisce la showwindow del form
        /// selezionando come finestra corrente la pagina di inserimento
        /// SI occupa di iniziallizzare gli oggetti di input
        /// </summary>
        private void formControl_New(string ID, NewClienteBimboParam clienteBimbo, NewDocFiscaleParam param)
        {
            // The state is set to New before setNew runs. If setNew refuses, the state returns to
            // Search and the panels and buttons are left as they were.
            form_state = Form_State.New;
            if (docFiscaliInsert.setNew(ID, clienteBimbo, param) == false)
            {
                form_state = Form_State.Search;
                return;
            }

            // imposta gli elementi da visualizzare
            splitContainer.Panel1Collapsed = true;
            splitContainer.Panel2Collapsed = false;

            // forza un aggiornamento visuale
            docFiscaliInsert.Dock = DockStyle.None;
            docFiscaliInsert.Dock = DockStyle.Fill;

            // IMPOSTA I PERMESSI
            bool permesso = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.DocFiscaliS);

            newButton.Visible = false;
            editButton.Visible = false;
            saveButton.Visible = permesso;
            saveButton.Enabled = permesso;
            delButton.Visible = false;

            buttonSeparator.Visible = false;
            backButton.Visible = true;
        }

        /// <summary>
        /// Gestisce la showwindow del form
        /// selezionando come finestra corrente la pagina di inserimento (con dati di modifica)
        /// si occupa di iniziallizzare gli oggetti di input
        /// </summary>
        /// <param name="docFiscaleID"></param>
        private void formControl_Edit(string docFiscaleID)
        {
            // The result of setModify is not checked, so the edit panel is shown whatever it does.
            form_state = Form_State.Edit;

            docFiscaliInsert.setModify(docFiscaleID);

            // imposta gli elementi da visualizzare
            splitContainer.Panel1Collapsed = true;
            splitContainer.Panel2Collapsed = false;

            // forza un aggiornamento visuale
            docFiscaliInsert.Dock = DockStyle.None;
            docFiscaliInsert.Dock = DockStyle.Fill;

            // IMPOSTA I PERMESSI
            bool permesso = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.DocFiscaliS);

            newButton.Visible = false;
            editButton.Visible = false;
            saveButton.Enabled = permesso;
            saveButton.Visible = permesso;
            delButton.Visible = permesso;
            tip.SetToolTip(delButton, "Elimina documento fiscale");
            

            buttonSeparator.Visible = false;
            backButton.Visible = true;
        }

        /// <summary>
        /// Gestisce il cambio modalità del form
        /// se si sta uscendo da una modalità di inserimento chiede o meno
        /// se si vuole salvare le informazioni correnti prima del passaggio ad un'altra finestra
        /// In caso di utente autorizzato, richiede comunque di confermare l'uscita per impedire all'utente
        /// o all'operatore di fare uscite accidentali dalla finestra di inserimento
        /// 
        /// Se il check è andato a buon fine (l'utente ha cliccato yes), l'operazione di inserimento viene ripristinata
        /// es: non ci sono piu' operazioni di salvataggio da gestire
        /// </summary>
        private bool checkInsertState()
        {
            // The prompt appears only when there are unsaved changes and the user holds the
            // restHideDocFisc permission. A user without it gets true with no question. Answering
            // Yes returns true, and the caller must then call resetCheckInsert itself.
            if (docFiscaliInsert.Insert && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.DocFiscaliS))
            {
                DialogResult result = MessageBox.Show(InfoNido_Admin.Documenti_Fiscali.ResourceDocFiscali.exitUnsaved, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.No)
                {
                    return false;
                }
            }
            return true;
        }

        private void DocFiscali_Load(object sender, EventArgs e)
        {
            this.docFiscaliSearch.setTipoAsilo(asiloString);
            this.docFiscaliInsert.setTipoAsilo(asiloString);

            this.docFiscaliInsert.setMainFormMdi(MdiParent);
            // A double-click on a result goes through the same checks as the edit button,
            // including the unsaved-grid prompt.
            this.docFiscaliSearch.resultDoubleClick += new EventHandler(editButton_Click);
            
            // chiama il control di search in modo da inizializzare tutti i controlli
            formControl_Search();

            // Without write permission the same button opens the document for viewing only, so it
            // is labelled that way.
            if (LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.DocFiscaliS))
                editButton.Text = "Modifica";
            else
                editButton.Text = "Visualizza";
        }

        private void DocFiscali_Shown(object sender, EventArgs e)
        {
            // controllo permessi aggiuntivo (workaround)
            if (MainForm.moduliAttivi.gestEconomica == false || 
                LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PersStampe) == false)
            {
                // The window is hidden before the message box so the denied form is not seen
                // behind it, then it closes.
                this.Visible = false;
                this.Refresh();
                if (MainForm.moduliAttivi.gestEconomica == false)
                    MessageBox.Show(Properties.Resources.attModuliAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show(Properties.Resources.loginAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information); 

                this.Close();
            }

            // deciso da specifica V11 abilitiamo la possibilità della stampa, anche se siamo in sola lettura
            printButton.Enabled = (LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Stampa));
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            ((MainForm)MdiParent).avviaSelezioneStampa(getStampOption(true));
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (form_state == Form_State.Search)
            {
                // deseleziono gli items attuali in modo che all'utente
                // venga presentata la schermata sulla quale ha cliccato
                string currID = docFiscaliSearch.getSelectedID();
                if (docFiscaliSearch.saveModify() == false)
                    return;

                docFiscaliSearch.selectID(currID);

                return;
            }

            // reset campi modificati
            bool modifica = false;

            if ((form_state == Form_State.New))
            {
                if (docFiscaliInsert.saveModify())
                {
                    modifica = true;
                    // After saving, the window returns to the search view with the saved document
                    // selected by its ID.
                    formControl_Search(this.docFiscaliInsert.DocumentoID);
                }
            }

            // formControl_Search above has already set the state to Search, so after a successful
            // New save this block is skipped and saveModify runs only once.
            if ((form_state == Form_State.Edit))
            {
                if (docFiscaliInsert.saveModify())
                {
                    modifica = true;
                    formControl_Search(this.docFiscaliInsert.DocumentoID);
                }
            }

            // The unsaved flag is reset only after a successful save. A failed save leaves the
            // state and the flag unchanged.
            if (modifica)
                docFiscaliInsert.resetCheckInsert();
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            DialogResult result;

            // Before leaving the grid, the user is offered a save of its edits. No discards them
            // and goes on, while Yes with a failed save stops here.
            if (this.docFiscaliSearch.insertState())
            {
                result = MessageBox.Show(InfoNido_Admin.Documenti_Fiscali.ResourceDocFiscali.docFiscaliExitUnsaved, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    if (this.docFiscaliSearch.saveModify() == false)
                        return;
                }
            }

            NewDocFiscaleParam param = new NewDocFiscaleParam();


            docFiscaliNewInsert docFiscaliNewInsertFB = new docFiscaliNewInsert();
            docFiscaliNewInsertFB.setDatabase(database);
            docFiscaliNewInsertFB.setForm(param);
            docFiscaliNewInsertFB.ShowDialog();
            // The choice dialog fills param. Closing it with cancel set ends the procedure with no
            // state change.
            if (param.cancel)
                return;

            if (param.tipologia != TipoInsDocFiscale.Automatico)
            {
                // newID is cleared first, so a picker closed without a selection leaves it null
                // and no insert page opens.
                newID = null;

                if (param.tipologia == TipoInsDocFiscale.Cliente)
                {
                    Attesa a = new Attesa();
                    a.Show();
                    a.Refresh();
                    ClientiFornitoriSelect f = new ClientiFornitoriSelect();
                    f.setDatabase(database);
                    f.setFilter(clientiFornitoriSearch.filterType.CLIENTI, true, true, false);
                    f.StartPosition = FormStartPosition.CenterScreen;
                    // The handler stores the picked ID and closes the picker, which ends
                    // ShowDialog. newID is read only after that.
                    f.selezionaId += cliente_selezionaId;
                    // The wait window stays up only while the picker is built, and it is closed
                    // before the modal dialog opens.
                    a.Close();
                    f.ShowDialog();
                }
                else if (param.tipologia == TipoInsDocFiscale.Bambino)
                {
                    Attesa a = new Attesa();
                    a.Show();
                    a.Refresh();
                    BambiniSelect b = new BambiniSelect();
                    b.setDatabase(database);
                    b.StartPosition = FormStartPosition.CenterScreen;
                    b.selezionaId += bambino_selezionaId;
                    a.Close();
                    b.ShowDialog();
                }
                else if (param.tipologia == TipoInsDocFiscale.Adulto)
                {
                    Attesa a = new Attesa();
                    a.Show();
                    a.Refresh();
                    AdultiSelect ad = new AdultiSelect();
                    ad.setDatabase(database);
                    ad.StartPosition = FormStartPosition.CenterScreen;
                    ad.selezionaId += adulto_selezionaId;
                    a.Close();
                    ad.ShowDialog();
                }

                // Depending on tipologia, newID is a client, child or adult ID, and it is passed
                // to setNew as the record to build the document for.
                if (newID != null)
                    formControl_New(newID, null, param);
            }
            else
            {
                // FORM DI INSERIMENTO AUTOMATICO
                docFiscaliAutoInsert docFiscaliAutoInsertFB = new docFiscaliAutoInsert();
                // imposta il database
                docFiscaliAutoInsertFB.setDatabase(database);
                // l'mdi
                docFiscaliAutoInsertFB.MdiParent = this.MdiParent;
                // imposta i controlli attualmente aperti
                docFiscaliAutoInsertFB.setUserControlSearch(docFiscaliSearch);
                docFiscaliAutoInsertFB.setUserControlInsert(docFiscaliInsert);
                docFiscaliAutoInsertFB.setMdiParent(MdiParent);
                // imposta il param
                docFiscaliAutoInsertFB.setForm(param);
                docFiscaliAutoInsertFB.Show();
            }
        }

        private void bambino_selezionaId(object sender, EventArgs e)
        {
            SelectEventArgs args = (SelectEventArgs)e;

            this.newID = args.id;
            args.window.Close();
        }

        private void adulto_selezionaId(object sender, EventArgs e)
        {
            SelectEventArgs args = (SelectEventArgs)e;

            this.newID = args.id;
            args.window.Close();
        }

        private void cliente_selezionaId(object sender, EventArgs e)
        {
            SelectEventArgs args = (SelectEventArgs)e;

            this.newID = args.id;
            args.window.Close();
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            DialogResult result;

            if (this.docFiscaliSearch.insertState())
            {
                result = MessageBox.Show(InfoNido_Admin.Documenti_Fiscali.ResourceDocFiscali.docFiscaliExitUnsaved, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    if (this.docFiscaliSearch.saveModify() == false)
                        return;
                }
            }

            // Edit needs exactly one row: more than one shows an error, and none (a null ID) shows
            // another.
            if (this.docFiscaliSearch.getSelectedRowsCount() > 1)
            {
                MessageBox.Show(InfoNido_Admin.Documenti_Fiscali.ResourceDocFiscali.docFiscaliMultiSelectError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string docFiscaleID = this.docFiscaliSearch.getSelectedID();
            if (docFiscaleID == null)
            {
                MessageBox.Show(InfoNido_Admin.Documenti_Fiscali.ResourceDocFiscali.docFiscaliSelectionError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            formControl_Edit(docFiscaleID);
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            if (checkInsertState())
            {
                // The unsaved flag is cleared before switching, because the user has already
                // agreed to discard.
                this.docFiscaliInsert.resetCheckInsert();

                // se siamo in inserimento => torniamo alla ricerca normale
                if (form_state == Form_State.New)
                    formControl_Search();

                // se siamo in modifica => torniamo alla ricerca con la selezione
                // del documento in modifica
                if (form_state == Form_State.Edit)
                {
                    // Coming back from Edit, the search view reselects the document that was open.
                    string docID = this.docFiscaliInsert.DocumentoID;
                    formControl_Search(docID);
                }
            }
        }

        private void DocFiscali_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Open New and Edit pages use checkInsertState, where answering No cancels the close.
            // In Search, only a failed save after Yes cancels it, and No closes without saving.
            if (form_state == Form_State.Edit || form_state == Form_State.New)
            {
                if (checkInsertState() == false)
                    e.Cancel = true;
            }

            if (form_state == Form_State.Search)
            {
                if (this.docFiscaliSearch.insertState())
                {
                    DialogResult result = MessageBox.Show(InfoNido_Admin.Documenti_Fiscali.ResourceDocFiscali.docFiscaliExitUnsaved, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (result == DialogResult.Yes)
                    {
                        if (this.docFiscaliSearch.saveModify() == false)
                            e.Cancel = true;
                    }
                }
            }
        }

        private void delButton_Click(object sender, EventArgs e)
        {
            if (form_state == Form_State.Edit)
            {
                DialogResult result = MessageBox.Show(InfoNido_Admin.Documenti_Fiscali.ResourceDocFiscali.delConfirm, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                    return;

                // A failed or refused deletion leaves the edit page open.
                if (docFiscaliInsert.delOpenModifyDocument() == false)
                    return;

                formControl_Search();

                return;
            }

            if (form_state == Form_State.Search)
            {
                // The button text picks delete or restore, so it must match exactly the strings
                // set in setElimina and setRipristina.
                if (delButton.Text == "Elimina")
                {
                    if (docFiscaliSearch.delSelectedDocument() == false)
                        return;
                }
                else if (delButton.Text == "Ripristina")
                {
                    docFiscaliSearch.ripristinaSelectedDocument();
                }
            }
        }
    }
}
