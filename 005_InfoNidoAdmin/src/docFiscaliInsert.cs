/*
 * Creates and edits a fiscal document (Fattura or Ricevuta) and its voci, stored in the
 * docFiscali, pagamenti and intestatari tables. The host first calls setDatabase, setTipoAsilo and
 * setMainFormMdi. It then calls setModify to load a saved document, or setNew to build one from
 * unbilled payments, standard voci and the ragione sociale settings. Each grid row holds a
 * rowVoceContent in its Tag; its row_M DataRow is the working copy of one payment joined with its
 * intestatari record. Cell edits are checked and pushed into that row, and aggiornaTotali sums the
 * rows. The setFormInCorso and changingSelectedRow flags keep handlers from reacting to changes
 * made in code, the insert flag reports unsaved changes, and saveModify checks and upserts
 * everything.
 */
#region Using directives

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

using InfoNido;
using InfoNido_Admin.Documenti_Fiscali;
using InfoAsiloComponents;
using InfoAsiloStamp;

#endregion

namespace InfoNido_Admin
{
    public partial class docFiscaliInsert : System.Windows.Forms.UserControl
    {
        /* Titolo dei messaggi */
        private const string titoloForm = "Documenti fiscali";

        /* Tipo di intestatario */
        private enum tipoIntestatario { Adulto, Cliente };
                
        /* Flag per comunicare al padre se sono stati fatti cambiamenti per i quali
         * la finestra va segnalata come da chiudere */
        private bool insert;
        /// <summary>
        /// True once something has changed that is not yet saved. setNew, the add methods and most
        /// user edits set it. A successful saveModify_ErrorString, resetCheckInsert and
        /// delOpenModifyDocument clear it. setModify leaves it untouched, so the host has to reset
        /// it with resetCheckInsert when needed.
        /// </summary>
        public bool Insert { get { return this.insert; } }

        /* Dati per la connessione al database */
        private InfoNidoDB database = null;

        /* Indicazione asilo */
        private string asiloString = null;

        /* ID del documento fiscale (se nuovo = null) */
        private string documentoID = null;
        /// <summary>
        /// Null until the document has a row in docFiscali. setModify fills it from its argument.
        /// saveModify_ErrorString fills it from LastInsertedId on the first save, and other code
        /// reads a null here as a new document.
        /// </summary>
        public string DocumentoID { get { return this.documentoID; } }

        /* Error icon */
        private ErrorProvider error;
        private ErrorProvider errorVoce;
        private ErrorProvider errorTotali;

        /* Evita esecuzioni di routines inutili mentre sistemo i dati */
        private bool setFormInCorso = true;

        /* Gestione conti */
        private ContiUtils._conti conti;

        /* Schema delle righe delle voci */
        public System.Data.DataTable dtSchema = null;

        /* Periodo del documento */
        private DateTime dataInizio;
        /// <summary>
        /// Period of the whole document, saved into docFiscali.dataInizio and dataFine. When either
        /// value is DateTime.MinValue, aggiungiVoceGenerica and aggiungiVoceNuovoPagamento use the
        /// document date for that end of the new voce's period instead.
        /// </summary>
        private DateTime dataFine;

        /* Evita aggiornamenti delle voci mentre cambio la riga selezionata */
        private bool changingSelectedRow;

        /* Dati della ragione sociale */
        private RagSocialiUtils.DatiRagSociale ragSociale;

        /* Searching date */
        private DateTime dataInizioFatturazione = DateTime.MinValue;
        private DateTime dataFineFatturazione = DateTime.MinValue;

        /* Parent form to call another Mdi child form */
        private Form MainForm;

        /* Constructor
         *
         * Inizializzo le variabili per la creazione o la modifica di un intestatario
         */
        public docFiscaliInsert()
        {
            InitializeComponent();

            // The second intestatario can only be an adult, so this Tag always makes
            // addClienteButton_Click open the adult picker for it. addCliente1Button's Tag
            // switches between Adulto and Cliente as the first intestatario changes.
            this.addCliente2Button.Tag = tipoIntestatario.Adulto;

            // One non-balloon ToolTip instance serves the three small icon buttons, which have no
            // text of their own.
            ToolTip styleToolTip = new ToolTip();
            styleToolTip.IsBalloon = false;
            styleToolTip.ToolTipIcon = ToolTipIcon.None;
            styleToolTip.SetToolTip(this.autoNumButton, "Calcola il prossimo numero");
            styleToolTip.SetToolTip(this.addCliente1Button, "Seleziona intestatario");
            styleToolTip.SetToolTip(this.addCliente2Button, "Seleziona secondo intestatario");

            // Each ErrorProvider is created with blinking turned off. checkErrors clears this one
            // at its start.
            error = new ErrorProvider();
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            errorVoce = new ErrorProvider();
            errorVoce.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            errorTotali = new ErrorProvider();
            errorTotali.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            // The payment method list is filled once here. Other code selects an entry by
            // assigning Text from MetodiPagUtils strings, so those strings must match items of
            // this list for a selection to take place.
            this.metodoPagComboBox.DataSource = MetodiPagUtils.getListaArray();
        }

        /* setDatabase
         *
         * Passo i dati per la connessione al database e recupero lo schema delle voci
         */
        public void setDatabase(InfoNidoDB db)
        {
            // Must be called before any loading method. setModify, setNew, the add methods and
            // saving all run their queries through this field, and CentriCostoBox gets the same
            // connection.
            database = db;
            this.centriCosto.setDatabase(database);

            // The query with docID -1 is run only to learn the column layout of a voce row. Clone
            // copies the structure without rows. dtSchema.NewRow then builds rows for voci that do
            // not come from the database: generic, commission and new-payment voci.
            MySqlCommand sqlComm = new MySqlCommand(PagamentiUtils.selectPagamenti_nomeBimbo + "WHERE i.docID=?docID");
            sqlComm.Parameters.AddWithValue("?docID", -1);
            this.dtSchema = db.getResult(sqlComm).dataTable.Clone();
        }

        /* setMainFormMdi
         *
         * Imposto la finestra di partenza
         */
        public void setMainFormMdi(Form MdiParent)
        {
            // Needed by viewStampa, which opens the print window as an MDI child of this form.
            // viewStampa also casts this form to MainForm to place the new window.
            this.MainForm = MdiParent;
        }

        /* setTipoAsilo
         *
         * Imposto gli asili
         */
        public void setTipoAsilo(string tipoAsilo)
        {
            // Used as the ?asilo parameter in every payment and print query. It is also stored on
            // the document and on each voce built in code.
            this.asiloString = tipoAsilo;
        }

        /* resetCheckInsert
         *
         * Reimposto a false la variabile affinchè il padre sappia che la finestra
         * non va chiusa
         */
        public void resetCheckInsert()
        {
            insert = false;
        }

        /* setModify
         *
         * Popola la maschera con dati già inseriti nel database e corrispondenti all'ID passato
         */
        public void setModify(string docFiscaleID)
        {
            // Raised before resetBox so that the control changes made while loading do not run the
            // change handlers. Those handlers return early while this flag is true.
            setFormInCorso = true;
            this.resetBox();

            // Set before the data is read so that a later save updates this document through the
            // upsert instead of inserting a new one.
            documentoID = docFiscaleID;

            MySqlCommand sqlComm = new MySqlCommand("SELECT * FROM docFiscali WHERE ID=?docID");
            sqlComm.Parameters.AddWithValue("?docID", docFiscaleID);
            InfoNidoResult r = database.getResult(sqlComm);

            // Header fields are loaded only on an exact match. With no row they keep the defaults
            // set by resetBox.
            if (r.dataTable.Rows.Count == 1)
            {
                DataRow row = r.dataTable.Rows[0];
                // A missing period start or end falls back to the document date. A document that
                // stores only data therefore gets a period of one day.
                dataInizio = row.IsNull("dataInizio") ? DateTime.Parse(row["data"].ToString()) : DateTime.Parse(row["dataInizio"].ToString());
                dataFine = row.IsNull("dataFine") ? DateTime.Parse(row["data"].ToString()) : DateTime.Parse(row["dataFine"].ToString());

                // The stored type letter F shows Fattura; any other value shows Ricevuta.
                // saveModify_ErrorString maps the label text back to F or R.
                this.tipoDocTBox.Text = row["tipo"].ToString() == "F" ? "Fattura" : "Ricevuta";
                this.dataDTPicker.Value = DateTime.Parse(row["data"].ToString());
                this.dataScadCheckBox.Checked = !row.IsNull("dataScadenza");
                // With no stored due date the box stays unticked, but the picker still gets data
                // plus 15 days. Ticking the box later starts from that value.
                this.dataScadenzaDTPicker.Value = !row.IsNull("dataScadenza") ? DateTime.Parse(row["dataScadenza"].ToString()) : this.dataDTPicker.Value.AddDays(15);
                // Only a Ricevuta shows the numbering box. For a Fattura the box is hidden, but
                // its Checked value still follows whether a number is stored, and saving reads
                // that value.
                this.numeroCBox.Visible = row["tipo"].ToString() == "R";
                this.numeroCBox.Checked = !row.IsNull("numero");
                this.numeroUDown.Value = !row.IsNull("numero") ? Int32.Parse(row["numero"].ToString()) : 0;
                this.annotazioniTBox.Text = !row.IsNull("annotazioni") ? row["annotazioni"].ToString() : "";
                this.testoFineFatturaTBox.Text = !row.IsNull("testoLibero") ? row["testoLibero"].ToString() : "";
                this.noteTBox.Text = !row.IsNull("noteInterne") ? row["noteInterne"].ToString() : "";
            }

            // Loads every voce linked to this document. The first row supplies the intestatari,
            // ragione sociale, payment method and conto for the whole document. Saving writes
            // these document-level values back onto every voce.
            sqlComm = new MySqlCommand(PagamentiUtils.selectPagamenti_nomeBimbo + "WHERE i.docID=?docID");
            sqlComm.Parameters.AddWithValue("?docID", docFiscaleID);
            r = database.getResult(sqlComm);

            if (r.dataTable.Rows.Count >= 1)
            {
                DataRow row = r.dataTable.Rows[0];
                // The intestatario Tag is one kind letter followed by the ID: A for an adult, C
                // for a client, e.g. A42 or C7. Other methods split it with Substring(0, 1) and
                // Substring(1).
                cliente1Button.Tag = !row.IsNull("adulto1ID") ? "A" + row["adulto1ID"].ToString() : "C" + row["clienteID"].ToString();
                // The shown name is the adult's first and last name. For a client it is the
                // ragioneSociale when that is not empty, otherwise the client's name and surname.
                cliente1Button.Text = !row.IsNull("adulto1ID") ? row["adulto1Nome"].ToString() + " " + row["adulto1Cognome"].ToString() : !row.IsNull("ragioneSociale") && row["ragioneSociale"].ToString().Length > 0 ? row["ragioneSociale"].ToString() : row["clienteNome"].ToString() + " " + row["clienteCognome"].ToString();
                // An empty Tag means there is no second intestatario. checkErrors and
                // addVoceButton_Click only use a Tag longer than one character.
                cliente2Button.Tag = !row.IsNull("adulto2ID") ? "A" + row["adulto2ID"].ToString() : "";
                cliente2Button.Text = !row.IsNull("adulto2ID") ? row["adulto2Nome"].ToString() + " " + row["adulto2Cognome"].ToString() : "";
                this.cliente2CBox.Checked = !row.IsNull("adulto2ID");
                this.cliente1Label.Text = !row.IsNull("adulto1ID") ? "Adulto intestatario" : "Cliente intestatario";
                this.addCliente1Button.Tag = !row.IsNull("adulto1ID") ? tipoIntestatario.Adulto : tipoIntestatario.Cliente;
                // The ragione sociale must be selected first, because the DatiRagSociale settings
                // and the conto list below are both read for the selected ID.
                this.ragSocialiBox.selectID(row.IsNull("ragSocialeID") ? null : row["ragSocialeID"].ToString(), true);
                this.ragSociale = new RagSocialiUtils.DatiRagSociale(this.ragSocialiBox.getSelectedID(), RagSocialiUtils.TipoDati.GenerazioneDF, database);
                this.metodoPagComboBox.Text = MetodiPagUtils.DBValueToString(row["metodoPag"].ToString());
                // The conto list depends on the ragione sociale, so it is rebuilt here and only
                // then is the stored contoID selected.
                this.conti = ContiUtils.setListeConti(new ComboBox[] { this.contoCoBox }, this.ragSocialiBox.getSelectedID(), this.database);
                ContiUtils.impostaConto(this.contoCoBox, this.conti, row["contoID"].ToString());
            }
            else
            {
                // With no voci there is nothing to read the ragione sociale from. The list is
                // refreshed and its current selection supplies the settings.
                this.ragSocialiBox.aggiornaLista();
                this.ragSociale = new RagSocialiUtils.DatiRagSociale(this.ragSocialiBox.getSelectedID(), RagSocialiUtils.TipoDati.GenerazioneDF, database);
            }

            foreach (DataRow element in r.dataTable.Rows)
            {
                this.aggiungiVoce(element);
            }

            // Raised again because each aggiungiVoce call leaves setFormInCorso false.
            // aggiornaPagato changes the Pagato and payment-date controls, and without the flag
            // their handlers would mark the document as changed.
            this.setFormInCorso = true;
            this.aggiornaPagato();
            this.setFormInCorso = false;
            // Called directly with null arguments once loading is over, to fill the voce panel for
            // the current selection. Selection changes during loading were ignored by the guard.
            this.vociDGView_SelectionChanged(null, null);
            this.aggiornaTotali();
        }

        /* setNew
         *
         * Popola parzialmente la maschera con dati passati considerando anche dati già inseriti nel database e corrispondenti all'ID passato
         */
        public bool setNew(string ID, NewClienteBimboParam clienteBimbo, NewDocFiscaleParam param)
        {
            // Unlike setModify, the ragione sociale comes from the caller here. The box is aligned
            // to it below, and the payment queries use its ID.
            this.ragSociale = param.ragSociale;

            setFormInCorso = true;
            this.resetBox();

            // Null marks a new document. numbering, dataDTPicker_ValueChanged and saveModify all
            // branch on this.
            this.documentoID = null;

            this.tipoDocTBox.Text = param.docFiscale == DocFiscale.Fattura ? "Fattura" : "Ricevuta";
            this.ragSocialiBox.selectID(this.ragSociale.ragSocialeID, true);

            // For Adulto and Cliente, ID is the intestatario itself. For Bambino and Automatico,
            // ID is a child (Automatico also accepts null), and the intestatari come from a
            // ricarica, from clienteBimbo or from a selection dialog.
            if (param.tipologia == TipoInsDocFiscale.Adulto)
            {
                this.cliente1Button.Tag = "A" + ID;
                this.cliente1Button.Text = DBUtils.getNomeAdulto(ID, database);
                this.cliente2Button.Tag = "";
                this.cliente2Button.Text = "";
                this.cliente2CBox.Visible = true;
                this.cliente2CBox.Checked = false;
                this.cliente1Label.Text = "Adulto intestatario";
                this.addCliente1Button.Tag = tipoIntestatario.Adulto;
            }
            else if (param.tipologia == TipoInsDocFiscale.Cliente)
            {
                this.cliente1Button.Tag = "C" + ID;
                this.cliente1Button.Text = DBUtils.getNomeClienteFornitore(ID, database);
                this.cliente2Button.Tag = "";
                this.cliente2Button.Text = "";
                // A client intestatario has no second intestatario, so the checkbox is hidden and
                // unticked.
                this.cliente2CBox.Visible = false;
                this.cliente2CBox.Checked = false;
                this.cliente1Label.Text = "Cliente intestatario";
                this.addCliente1Button.Tag = tipoIntestatario.Cliente;
            }
            else if (param.tipologia == TipoInsDocFiscale.Bambino || param.tipologia == TipoInsDocFiscale.Automatico)
            {
                // When a ricarica is given, its unbilled intestatari record (docID IS NULL) for
                // this asilo, ragione sociale and allowed sedi supplies the intestatari, replacing
                // any clienteBimbo passed in. If the match is not exactly one row, the passed
                // value is kept.
                if (param.ricaricaID != null)
                {
                    // Recupero i dati del bimbo dalla ricarica 
                    MySqlCommand sqlComm = new MySqlCommand("SELECT i.adulto1ID, i.adulto2ID, i.clienteID FROM pagamenti AS p JOIN intestatari AS i ON p.ID=i.pagamentoID " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "i.adulto1ID", "sediAdulti1") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "i.adulto2ID", "sediAdulti2") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.ClientiFornitori, "i.clienteID", "sediClienti") + "WHERE p.asilo=?asilo AND i.pagamentoID=?ricaricaID AND i.docID IS NULL AND p.ragSocialeID=?ragSocialeID " + SediUtils.queryCondition(true, false, "sediAdulti1") + SediUtils.queryCondition(true, false, "sediAdulti2") + SediUtils.queryCondition(true, false, "sediClienti"));
                    sqlComm.Parameters.AddWithValue("?ricaricaID", param.ricaricaID);
                    sqlComm.Parameters.AddWithValue("?ragSocialeID", ragSociale.ragSocialeID);
                    sqlComm.Parameters.AddWithValue("?asilo", asiloString);
                    InfoNidoResult sqlResult = this.database.getResult(sqlComm);
                    if (sqlResult.dataTable.Rows.Count == 1)
                    {
                        DataRow row = sqlResult.dataTable.Rows[0];
                        clienteBimbo = new NewClienteBimboParam(row.IsNull("adulto1ID") ? null : row["adulto1ID"].ToString(), row.IsNull("adulto2ID") ? null : row["adulto2ID"].ToString(), row.IsNull("clienteID") ? null : row["clienteID"].ToString());
                    }
                }
                
                // Without known intestatari the user picks them in a modal dialog. The dialog
                // fills the clienteBimbo instance it is given and sets cancel when closed without
                // a choice. Cancel makes setNew return false before any voce is added.
                if (clienteBimbo == null)
                {
                    // Unless arretrati is set, payments that start before the period are left out.
                    // The fragment is handed to the dialog so its list follows the same rule.
                    string _arretrati = !param.arretrati ? " AND p.dataInizio>=?dataInizioPeriodo" : "";

                    clienteBimbo = new NewClienteBimboParam();
                    DocFiscaliClienteBimboSelect selectForm = new DocFiscaliClienteBimboSelect();
                    selectForm.setForm(ID, ragSociale.ragSocialeID, this.asiloString, param.dataInizio, param.dataFine, _arretrati, clienteBimbo, database);
                    selectForm.ShowDialog();

                    if (clienteBimbo.cancel)
                    {
                        return false;
                    }
                }

                // The three checks run in order. A clienteID therefore overrides adulto1ID and
                // hides the second intestatario, and adulto2ID only adds a second adult with its
                // box ticked.
                if (clienteBimbo.adulto1ID != null)
                {
                    this.cliente1Button.Tag = "A" + clienteBimbo.adulto1ID;
                    this.cliente1Button.Text = DBUtils.getNomeAdulto(clienteBimbo.adulto1ID, database);
                    this.cliente2Button.Tag = "";
                    this.cliente2Button.Text = "";
                    this.cliente2CBox.Visible = true;
                    this.cliente2CBox.Checked = false;
                    this.cliente1Label.Text = "Adulto intestatario";
                    this.addCliente1Button.Tag = tipoIntestatario.Adulto;
                }
                if (clienteBimbo.adulto2ID != null)
                {
                    this.cliente2Button.Tag = "A" + clienteBimbo.adulto2ID;
                    this.cliente2Button.Text = DBUtils.getNomeAdulto(clienteBimbo.adulto2ID, database);
                    this.cliente2CBox.Visible = true;
                    this.cliente2CBox.Checked = true;
                    this.addCliente2Button.Tag = tipoIntestatario.Adulto;
                }
                if (clienteBimbo.clienteID != null)
                {
                    this.cliente1Button.Tag = "C" + clienteBimbo.clienteID;
                    this.cliente1Button.Text = DBUtils.getNomeClienteFornitore(clienteBimbo.clienteID, database);
                    this.cliente2Button.Tag = "";
                    this.cliente2Button.Text = "";
                    this.cliente2CBox.Visible = false;
                    this.cliente2CBox.Checked = false;
                    this.cliente1Label.Text = "Cliente intestatario";
                    this.addCliente1Button.Tag = tipoIntestatario.Cliente;
                }
            }

            // DateTime.MinValue in the parameters means no value was given. The date then falls
            // back to the database's current time, and the due date to data plus 15 days with its
            // box unticked.
            this.dataDTPicker.Value = param.data.CompareTo(DateTime.MinValue) != 0 ? param.data : database.getCurrentForcedTime();
            this.dataScadCheckBox.Checked = (param.dataScadenza.CompareTo(DateTime.MinValue) == 0) ? false : true;
            this.dataScadenzaDTPicker.Value = param.dataScadenza.CompareTo(DateTime.MinValue) != 0 ? param.dataScadenza : this.dataDTPicker.Value.AddDays(15);
            dataInizio = param.dataInizio;
            dataFine = param.dataFine;

            // A Fattura is always numbered and its box is hidden. A Ricevuta shows the box, whose
            // default follows the ragione sociale's dfNumRicevuteAbilitato setting.
            this.numeroCBox.Checked = param.docFiscale == DocFiscale.Fattura;
            this.numeroCBox.Visible = param.docFiscale == DocFiscale.Ricevuta;
            if (param.docFiscale == DocFiscale.Ricevuta)
            {
                this.numeroCBox.Checked = this.ragSociale.dfNumRicevuteAbilitato;
            }

            // -1 asks DocFiscaliUtils for the next number for this type, date and ragione sociale.
            // Any other value is used as given.
            if (param.numero == -1)
            {
                this.numeroUDown.Value = DocFiscaliUtils.getNumNuovoDocFiscale(param.docFiscale, this.dataDTPicker.Value, ragSociale.ragSocialeID, this.documentoID, database);
            }
            else
            {
                this.numeroUDown.Value = param.numero;
            }

            if (!param.docVuoto)
            {
                MySqlCommand sqlComm_res = null;

                // The payment queries below share one period rule. An Anticipato payment is
                // included when it starts on or before the period end, and, without arretrati,
                // also on or after the period start. A Posticipato payment is included only when
                // it ends on or before the period start.
                string _arretrati = !param.arretrati ? " AND p.dataInizio>=?dataInizioPeriodo" : "";

                if (param.tipologia == TipoInsDocFiscale.Adulto)
                {
                    // Adult case: unbilled voci where this adult is the only intestatario
                    // (adulto2ID IS NULL), for this asilo and ragione sociale, with SediUtils
                    // joins and conditions on the linked servizio, modulo and child.
                    sqlComm_res = new MySqlCommand(PagamentiUtils.selectPagamenti_nomeBimbo + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "s.ID", "sediServizi") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Moduli, "m.ID", "sediModuli") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "b.ID", "sediBimbi") + "WHERE p.asilo=?asilo AND i.adulto1ID=?adulto1ID " + "AND i.adulto2ID IS NULL AND i.docID IS NULL AND ((p.modalita='Anticipato' AND p.dataInizio<=?dataFinePeriodo" + _arretrati + ") OR (p.modalita='Posticipato' AND p.dataFine<=?dataInizioPeriodo)) AND p.ragSocialeID=?ragSocialeID " + SediUtils.queryCondition(true, false, "sediServizi") + SediUtils.queryCondition(true, false, "sediModuli") + SediUtils.queryCondition(true, false, "sediBimbi"));
                    sqlComm_res.Parameters.AddWithValue("?asilo", asiloString);
                    sqlComm_res.Parameters.AddWithValue("?ragSocialeID", ragSociale.ragSocialeID);
                    sqlComm_res.Parameters.AddWithValue("?adulto1ID", ID);
                    // Both period ends are sent as text built by hand: a zero-padded four-digit
                    // year, then two-digit month and day, joined by hyphens.
                    sqlComm_res.Parameters.AddWithValue("?dataInizioPeriodo", param.dataInizio.Year.ToString("0000") + "-" + param.dataInizio.Month.ToString("00") + "-" + param.dataInizio.Day.ToString("00"));
                    sqlComm_res.Parameters.AddWithValue("?dataFinePeriodo", param.dataFine.Year.ToString("0000") + "-" + param.dataFine.Month.ToString("00") + "-" + param.dataFine.Day.ToString("00"));
                }
                if (param.tipologia == TipoInsDocFiscale.Cliente)
                {
                    // Client case: the same filters keyed on i.clienteID, with no condition on a
                    // second adult.
                    sqlComm_res = new MySqlCommand(PagamentiUtils.selectPagamenti_nomeBimbo + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "s.ID", "sediServizi") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Moduli, "m.ID", "sediModuli") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "b.ID", "sediBimbi") + "WHERE p.asilo=?asilo AND i.clienteID=?clienteID " + "AND i.docID IS NULL AND ((p.modalita='Anticipato' AND p.dataInizio<=?dataFinePeriodo" + _arretrati + ") OR (p.modalita='Posticipato' AND p.dataFine<=?dataInizioPeriodo)) AND p.ragSocialeID=?ragSocialeID " + SediUtils.queryCondition(true, false, "sediServizi") + SediUtils.queryCondition(true, false, "sediModuli") + SediUtils.queryCondition(true, false, "sediBimbi"));
                    sqlComm_res.Parameters.AddWithValue("?asilo", asiloString);
                    sqlComm_res.Parameters.AddWithValue("?ragSocialeID", ragSociale.ragSocialeID);
                    sqlComm_res.Parameters.AddWithValue("?clienteID", ID);
                    sqlComm_res.Parameters.AddWithValue("?dataInizioPeriodo", param.dataInizio.Year.ToString("0000") + "-" + param.dataInizio.Month.ToString("00") + "-" + param.dataInizio.Day.ToString("00"));
                    sqlComm_res.Parameters.AddWithValue("?dataFinePeriodo", param.dataFine.Year.ToString("0000") + "-" + param.dataFine.Month.ToString("00") + "-" + param.dataFine.Day.ToString("00"));
                }
                if (param.tipologia == TipoInsDocFiscale.Bambino)
                {
                    if (param.ricaricaID != null)
                    {
                        // Limited to the one ricarica payment of this child, with no period
                        // filter. Each intestatari column must match clienteBimbo exactly, and a
                        // null ID becomes an IS NULL test.
                        sqlComm_res = new MySqlCommand(PagamentiUtils.selectPagamenti_nomeBimbo + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "a1.ID", "sediAdulti1") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "a2.ID", "sediAdulti2") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.ClientiFornitori, "c.ID", "sediClienti") + "WHERE p.asilo=?asilo AND p.ID=?ricaricaID AND p.bimboID=?bimboID AND i.docID IS NULL AND p.ragSocialeID=?ragSocialeID " + SediUtils.queryCondition(true, false, "sediAdulti1") + SediUtils.queryCondition(true, false, "sediAdulti2") + SediUtils.queryCondition(true, false, "sediClienti") + (clienteBimbo.adulto1ID == null ? "AND adulto1ID IS NULL " : "AND adulto1ID=?adulto1ID ") + (clienteBimbo.adulto2ID == null ? "AND adulto2ID IS NULL " : "AND adulto2ID=?adulto2ID ") + (clienteBimbo.clienteID == null ? "AND clienteID IS NULL " : "AND clienteID=?clienteID "));
                        sqlComm_res.Parameters.AddWithValue("?asilo", asiloString);
                        sqlComm_res.Parameters.AddWithValue("?ragSocialeID", ragSociale.ragSocialeID);
                        sqlComm_res.Parameters.AddWithValue("?ricaricaID", param.ricaricaID);
                        sqlComm_res.Parameters.AddWithValue("?bimboID", ID);
                        // All three ID parameters are always added; when an ID is null, the text
                        // uses IS NULL and does not reference its placeholder.
                        sqlComm_res.Parameters.AddWithValue("?adulto1ID", clienteBimbo.adulto1ID);
                        sqlComm_res.Parameters.AddWithValue("?adulto2ID", clienteBimbo.adulto2ID);
                        sqlComm_res.Parameters.AddWithValue("?clienteID", clienteBimbo.clienteID);
                    }
                    else
                    {
                        // Child case without a ricarica: the period rule plus an exact match on
                        // all three intestatari columns, with sede conditions on servizio, modulo,
                        // both adults and client.
                        sqlComm_res = new MySqlCommand(PagamentiUtils.selectPagamenti_nomeBimbo + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "s.ID", "sediServizi") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Moduli, "m.ID", "sediModuli") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "a1.ID", "sediAdulti1") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "a2.ID", "sediAdulti2") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.ClientiFornitori, "c.ID", "sediClienti") + "WHERE p.asilo=?asilo AND p.bimboID=?bimboID AND i.docID IS NULL " + "AND ((p.modalita='Anticipato' AND p.dataInizio<=?dataFinePeriodo" + _arretrati + ") OR (p.modalita='Posticipato' AND p.dataFine<=?dataInizioPeriodo)) AND p.ragSocialeID=?ragSocialeID " + SediUtils.queryCondition(true, false, "sediServizi") + SediUtils.queryCondition(true, false, "sediModuli") + SediUtils.queryCondition(true, false, "sediAdulti1") + SediUtils.queryCondition(true, false, "sediAdulti2") + SediUtils.queryCondition(true, false, "sediClienti") + (clienteBimbo.adulto1ID == null ? "AND adulto1ID IS NULL " : "AND adulto1ID=?adulto1ID ") + (clienteBimbo.adulto2ID == null ? "AND adulto2ID IS NULL " : "AND adulto2ID=?adulto2ID ") + (clienteBimbo.clienteID == null ? "AND clienteID IS NULL " : "AND clienteID=?clienteID "));
                        sqlComm_res.Parameters.AddWithValue("?asilo", asiloString);
                        sqlComm_res.Parameters.AddWithValue("?ragSocialeID", ragSociale.ragSocialeID);
                        sqlComm_res.Parameters.AddWithValue("?bimboID", ID);
                        sqlComm_res.Parameters.AddWithValue("?adulto1ID", clienteBimbo.adulto1ID);
                        sqlComm_res.Parameters.AddWithValue("?adulto2ID", clienteBimbo.adulto2ID);
                        sqlComm_res.Parameters.AddWithValue("?clienteID", clienteBimbo.clienteID);
                        sqlComm_res.Parameters.AddWithValue("?dataInizioPeriodo", param.dataInizio.Year.ToString("0000") + "-" + param.dataInizio.Month.ToString("00") + "-" + param.dataInizio.Day.ToString("00"));
                        sqlComm_res.Parameters.AddWithValue("?dataFinePeriodo", param.dataFine.Year.ToString("0000") + "-" + param.dataFine.Month.ToString("00") + "-" + param.dataFine.Day.ToString("00"));
                    }
                }
                // Automatic case. Of the ragione sociale generation options, only addPrePost and
                // addRicariche change this query. Without addPrePost, PS voci of Anticipi-Ritardi
                // moduli are left out; without addRicariche, PR voci are left out.
                if (param.tipologia == TipoInsDocFiscale.Automatico)
                {
                    docFiscaliAutoInsert.OpzSistema opzSistema = new docFiscaliAutoInsert.OpzSistema();
                    opzSistema.dividiPerMetodoPag = this.ragSociale.dfGA_DividiPerMetodoPag;
                    opzSistema.raggruppaIntestatari = this.ragSociale.dfGA_RaggruppaIntestatari;
                    opzSistema.addPrePost = this.ragSociale.dfGA_AggTotaliPrePost;
                    opzSistema.addRicariche = this.ragSociale.dfGA_AggRicariche;

                    // The child filter and the payment method filter are added only when ID and
                    // metodoPagDBValue are given. The matching parameters below are added under
                    // the same conditions.
                    sqlComm_res = new MySqlCommand(PagamentiUtils.selectPagamenti_nomeBimbo + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "s.ID", "sediServizi") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Moduli, "m.ID", "sediModuli") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "b.ID", "sediBimbi") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "a1.ID", "sediAdulti1") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "a2.ID", "sediAdulti2") + SediUtils.queryJoin(SediBoxUtils.TipoTabella.ClientiFornitori, "c.ID", "sediClienti") + "WHERE p.asilo=?asilo AND i.docID IS NULL AND ((p.modalita='Anticipato' AND p.dataInizio<=?dataFinePeriodo" + _arretrati + ") OR (p.modalita='Posticipato' AND p.dataFine<=?dataInizioPeriodo)) AND p.ragSocialeID=?ragSocialeID " + SediUtils.queryCondition(true, false, "sediServizi") + SediUtils.queryCondition(true, false, "sediModuli") + SediUtils.queryCondition(true, false, "sediBimbi") + SediUtils.queryCondition(true, false, "sediAdulti1") + SediUtils.queryCondition(true, false, "sediAdulti2") + SediUtils.queryCondition(true, false, "sediClienti") + (ID != null ? "AND p.bimboID=?bimboID " : "") + (clienteBimbo.adulto1ID == null ? "AND adulto1ID IS NULL " : "AND adulto1ID=?adulto1ID ") + (clienteBimbo.adulto2ID == null ? "AND adulto2ID IS NULL " : "AND adulto2ID=?adulto2ID ") + (clienteBimbo.clienteID == null ? "AND clienteID IS NULL " : "AND clienteID=?clienteID ") + (param.metodoPagDBValue == null ? "" : "AND i.metodoPag=?metodoPag ") + (opzSistema.addPrePost ? "" : "AND (p.moduloID IS NULL OR p.tipo<>'PS' OR m.tipo<>'Anticipi-Ritardi') ") + (opzSistema.addRicariche ? "" : "AND p.tipo<>'PR' "));
                    if (ID != null) { sqlComm_res.Parameters.AddWithValue("?bimboID", ID); }
                    if (param.metodoPagDBValue != null) { sqlComm_res.Parameters.AddWithValue("?metodoPag", param.metodoPagDBValue); }
                    sqlComm_res.Parameters.AddWithValue("?asilo", asiloString);
                    sqlComm_res.Parameters.AddWithValue("?ragSocialeID", ragSociale.ragSocialeID);
                    sqlComm_res.Parameters.AddWithValue("?adulto1ID", clienteBimbo.adulto1ID);
                    sqlComm_res.Parameters.AddWithValue("?adulto2ID", clienteBimbo.adulto2ID);
                    sqlComm_res.Parameters.AddWithValue("?clienteID", clienteBimbo.clienteID);
                    sqlComm_res.Parameters.AddWithValue("?dataInizioPeriodo", param.dataInizio.Year.ToString("0000") + "-" + param.dataInizio.Month.ToString("00") + "-" + param.dataInizio.Day.ToString("00"));
                    sqlComm_res.Parameters.AddWithValue("?dataFinePeriodo", param.dataFine.Year.ToString("0000") + "-" + param.dataFine.Month.ToString("00") + "-" + param.dataFine.Day.ToString("00"));
                }

                // Each returned row has no docID yet. aggiungiVoce therefore gives it a default
                // description and, for PS voci, an automatic count.
                InfoNidoResult r_res = database.getResult(sqlComm_res);

                foreach (DataRow element in r_res.dataTable.Rows)
                {
                    this.aggiungiVoce(element);
                }
            }

            // VOCI PERSONALIZZABILI
            DataTable dfVociPers = RagSocialiUtils.getDfVociStandard(ragSocialiBox.getSelectedID(), database);
            // Standard voci are added unless this is an automatic document that found no payments.
            // An automatic run with nothing to bill therefore leaves the grid empty, and
            // getNumVoci reports zero.
            if (dfVociPers != null && dfVociPers.Rows.Count > 0)
            {
                if (param.tipologia != TipoInsDocFiscale.Automatico || this.vociDGView.Rows.Count > 0)
                {
                    foreach (DataRow row in dfVociPers.Rows)
                    {
                        // DFLabelUtils replaces the placeholders in the template using the
                        // document period. The child ID is passed only for the Bambino tipologia.
                        string descrizione = DFLabelUtils.repleaceLabel(database, row["descrizione"].ToString(), param.tipologia == TipoInsDocFiscale.Bambino ? ID : null, null, null, param.dataInizio, param.dataFine);
                        // TryParse leaves 0 in the variable when the stored value does not parse,
                        // so a bad quantity, price or iva becomes zero.
                        decimal quantita = 0;
						decimal.TryParse(row["quantita"].ToString(), out quantita);
                        decimal prezzo = 0;
						decimal.TryParse(row["prezzoUnita"].ToString(), out prezzo);
                        int iva = 0;
						int.TryParse(row["iva"].ToString(), out iva);

                        aggiungiVoceGenerica(descrizione, quantita, prezzo, iva);
                    }
                }
            }

            // PARAMETRI RAGSOCIALI
            recuperaDatiMetodoPagConto(true);
            // The call above looked up the selected payment method in the ragione sociale
            // settings, with cambioConto true, to set the conto and commission voce. Annotazioni
            // and testo libero come from the ragione sociale defaults, with null shown as empty.
            this.annotazioniTBox.Text = this.ragSociale.dfAnnotazioni != null ? this.ragSociale.dfAnnotazioni : "";
            this.testoFineFatturaTBox.Text = this.ragSociale.dfTestoLibero != null ? this.ragSociale.dfTestoLibero : "";

            // Runs while setFormInCorso is still true, so setting the Pagato and payment-date
            // controls does not go through their change handlers.
            this.aggiornaPagato();
            this.setFormInCorso = false;
            this.vociDGView_SelectionChanged(null, null);
            this.aggiornaTotali();
            // A freshly built document counts as unsaved even before any user edit, so the host
            // asks before discarding it.
            insert = true;

            return true;
        }

        /* saveModify
         *
         * Salvo a database le modifiche
         */
        public bool saveModify()
        {
            // Captured before saving, because saveModify_ErrorString assigns documentoID on the
            // first insert. It decides below whether the automatic prints run.
            bool nuovoDocFiscale = (this.documentoID == null);
            DateTime ora = database.getCurrentForcedTime();
            bool presenzaServiziSuccessivi = false;
            // Looks for a non-eliminated PS voce whose period ends now or later by the database
            // clock. If one exists, the user must confirm or the save stops.
            foreach (DataGridViewRow row in this.vociDGView.Rows)
            {
                if (!((rowVoceContent)row.Tag).voceEliminata)
                {
                    DataRow r = ((rowVoceContent)row.Tag).row_M;
                    if (r["tipo"].ToString() == "PS" && (DateTime)r["dataFine"] >= ora)
                    {
                        presenzaServiziSuccessivi = true;
                    }
                }
            }

            if (presenzaServiziSuccessivi)
            {
                if (MessageBox.Show(ResourceDocFiscali.saveAvvisoServiziErogazioniSuccessive, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
            }

            // Only numbered documents are checked. A number already used for the same type and
            // ragione sociale (date and current document ID are passed too) asks for confirmation;
            // it does not block the save.
            if (this.numeroCBox.Checked)
            {
                if (DocFiscaliUtils.isNumDocFiscalePres(this.tipoDocTBox.Text == "Fattura" ? DocFiscale.Fattura : DocFiscale.Ricevuta, this.dataDTPicker.Value, Convert.ToInt32(this.numeroUDown.Value), this.ragSocialiBox.getSelectedID(), this.documentoID, this.database))
                {
                    if (MessageBox.Show(ResourceDocFiscali.saveAvvisoNumeroDuplicato, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return false;
                    }
                }
            }
            
            // Checking and writing both happen in saveModify_ErrorString. Any message returned is
            // shown and the save reports false.
            string errorStr = saveModify_ErrorString();
            if (errorStr != null)
            {
                MessageBox.Show(errorStr, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // Automatic prints run only for a document that did not exist before this call, using
            // the ID just assigned.
            if (nuovoDocFiscale) { autoStampe(this.documentoID); }

            return true;
        }
        /// <summary>
        /// Runs checkErrors, then writes the document and every voce. Returns null on success, or
        /// the first error message, without asking the confirmation questions of saveModify.
        /// </summary>
        public string saveModify_ErrorString()
        {
            string er = this.checkErrors();
            if (er != null)
            {
                return er;
            }

            /* STORE UNIFICATO
             */
            MySqlCommand sqlComm = new MySqlCommand("INSERT INTO docFiscali " +
                                                    "(ID, tipo, data, dataScadenza, dataInizio, dataFine, numero, asilo, " +
                                                        "annotazioni, testoLibero, noteInterne) " +
                                                    "VALUES " +
                                                    "(?ID, ?tipo, ?data, ?dataScadenza, ?dataInizio, ?dataFine, ?numero, " +
                                                        "?asilo, ?annotazioni, ?testoLibero, ?noteInterne) " +
                                                    "ON DUPLICATE KEY UPDATE " +
                                                        "ID=VALUES(ID), tipo=VALUES(tipo), data=VALUES(data), " +
                                                        "dataScadenza=VALUES(dataScadenza), dataInizio=VALUES(dataInizio), dataFine=VALUES(dataFine), " +
                                                        "numero=VALUES(numero), asilo=VALUES(asilo), " +
                                                        "annotazioni=VALUES(annotazioni), testoLibero=VALUES(testoLibero), noteInterne=VALUES(noteInterne)");
            // The document is stored with one upsert. With ?ID null the row is inserted and gets a
            // new key; with an existing ID, ON DUPLICATE KEY UPDATE overwrites every column.
            sqlComm.Parameters.AddWithValue("?ID", this.documentoID);
            sqlComm.Parameters.AddWithValue("?tipo", this.tipoDocTBox.Text == "Fattura" ? "F" : "R");
            sqlComm.Parameters.AddWithValue("?data", this.dataDTPicker.Value);
            // An unticked due-date or number box stores NULL. The nullable casts let each
            // conditional mix a value with null.
            sqlComm.Parameters.AddWithValue("?dataScadenza", this.dataScadCheckBox.Checked ? this.dataScadenzaDTPicker.Value : (DateTime?)null);
            sqlComm.Parameters.AddWithValue("?dataInizio", this.dataInizio);
            sqlComm.Parameters.AddWithValue("?dataFine", this.dataFine);
            sqlComm.Parameters.AddWithValue("?numero", this.numeroCBox.Checked ? this.numeroUDown.Value : (decimal?)null);
            sqlComm.Parameters.AddWithValue("?asilo", this.asiloString);
            sqlComm.Parameters.AddWithValue("?annotazioni", this.annotazioniTBox.Text);
            sqlComm.Parameters.AddWithValue("?testoLibero", this.testoFineFatturaTBox.Text);
            sqlComm.Parameters.AddWithValue("?noteInterne", this.noteTBox.Text);

            if (!database.insert(sqlComm))
            {
                return Properties.Resources.databaseInsertError;
            }

            // Only the first save takes the new key. Later saves reuse documentoID and go through
            // the update branch.
            if (this.documentoID == null)
            {
                this.documentoID = sqlComm.LastInsertedId.ToString();
            }

            foreach (DataGridViewRow row in this.vociDGView.Rows)
            {
                rowVoceContent voceCont = (rowVoceContent)row.Tag;

                // Eliminated voci are handled only if they were saved before, i.e. they have an
                // intestatarioID. Unsaved rows are already gone from the grid, because
                // vociDGView_CellClick removes them outright.
                if (voceCont.voceEliminata && !voceCont.row_M.IsNull("intestatarioID") && voceCont.row_M["intestatarioID"].ToString().Length > 0)
                {
                    // Commission and Altro voci exist only for this document, so their payment row
                    // is deleted. Other voci are only detached (docID NULL), which returns them to
                    // the unbilled pool that the docID IS NULL queries in setNew read from.
                    if (voceCont.row_M["tipo"].ToString() == "SC" || voceCont.row_M["tipo"].ToString() == "ND") // eliminazione del pagamento di "Spese Comm." o "Altro"
                    {
                        sqlComm = new MySqlCommand("DELETE FROM pagamenti WHERE ID=?pagamentoID");
                        sqlComm.Parameters.AddWithValue("?pagamentoID", voceCont.row_M["pagamentoID"]);

                        if (!database.delete(sqlComm))
                        {
                            return Properties.Resources.databaseUpdateError;
                        }
                    }
                    else // disassocio il docfiscale dalla voce d'intestatario
                    {
                        sqlComm = new MySqlCommand("UPDATE intestatari SET docID=NULL WHERE ID=?intestatarioID");
                        sqlComm.Parameters.AddWithValue("?intestatarioID", voceCont.row_M["intestatarioID"]);

                        if (!database.update(sqlComm))
                        {
                            return Properties.Resources.databaseUpdateError;
                        }
                    }
                }

                // Each live voce is written as two upserts. The pagamenti row comes first, because
                // the intestatari row refers to it through pagamentoID.
                if (!voceCont.voceEliminata)
                {
                    DataRow row_M = voceCont.row_M;

                    sqlComm = new MySqlCommand("INSERT INTO pagamenti " +
                                                                                "(ID, contrattoID, bimboID, adultoID, " +
                                                                                "ragSocialeID, asilo, dataInizio, dataFine, dataScadenza, " +
                                                                                "modalita, servizioID, moduloID, tipo, modificato, qta, prezzo, " +
                                                                                "scontoPerc, scontoFisso, saldoIniziale, iva, report) " +
                                                                                "VALUES " +
                                                                                "(?ID, ?contrattoID, ?bimboID, ?adultoID, " +
                                                                                "?ragSocialeID, ?asilo, ?dataInizio, ?dataFine, ?dataScadenza, " +
                                                                                "?modalita, ?servizioID, ?moduloID, ?tipo, ?modificato, ?qta, ?prezzo, " +
                                                                                "?scontoPerc, ?scontoFisso, ?saldoIniziale, ?iva, ?report) " +
                                                                                "ON DUPLICATE KEY UPDATE " +
                                                                                "ID=VALUES(ID), contrattoID=VALUES(contrattoID), bimboID=VALUES(bimboID), adultoID=VALUES(adultoID), " +
                                                                                "ragSocialeID=VALUES(ragSocialeID), asilo=VALUES(asilo), dataInizio=VALUES(dataInizio), dataFine=VALUES(dataFine), dataScadenza=VALUES(dataScadenza), " +
                                                                                "modalita=VALUES(modalita), servizioID=VALUES(servizioID), moduloID=VALUES(moduloID), tipo=VALUES(tipo), modificato=VALUES(modificato), qta=VALUES(qta), prezzo=VALUES(prezzo), " +
                                                                                "scontoPerc=VALUES(scontoPerc), scontoFisso=VALUES(scontoFisso), saldoIniziale=VALUES(saldoIniziale), iva=VALUES(iva), report=VALUES(report)");
                    sqlComm.Parameters.AddWithValue("?ID", row_M["ID"]);
                    sqlComm.Parameters.AddWithValue("?contrattoID", row_M["contrattoID"]);
                    sqlComm.Parameters.AddWithValue("?bimboID", row_M["bimboID"]);
                    sqlComm.Parameters.AddWithValue("?adultoID", row_M["adultoID"]);
                    // The ragione sociale always comes from the current selection, not from row_M,
                    // so changing the box moves every voce.
                    sqlComm.Parameters.AddWithValue("?ragSocialeID", this.ragSocialiBox.getSelectedID());
                    sqlComm.Parameters.AddWithValue("?asilo", row_M["asilo"]);
                    sqlComm.Parameters.AddWithValue("?dataInizio", row_M["dataInizio"]);
                    sqlComm.Parameters.AddWithValue("?dataFine", row_M["dataFine"]);
                    sqlComm.Parameters.AddWithValue("?dataScadenza", row_M["dataScadenza"]);
                    sqlComm.Parameters.AddWithValue("?modalita", row_M["modalita"]);
                    sqlComm.Parameters.AddWithValue("?servizioID", row_M["servizioID"]);
                    sqlComm.Parameters.AddWithValue("?moduloID", row_M["moduloID"]);
                    sqlComm.Parameters.AddWithValue("?tipo", row_M["tipo"]);
                    sqlComm.Parameters.AddWithValue("?modificato", row_M["modificato"]);
                    sqlComm.Parameters.AddWithValue("?qta", row_M["qta"]);
                    sqlComm.Parameters.AddWithValue("?prezzo", row_M["prezzo"]);
                    sqlComm.Parameters.AddWithValue("?scontoPerc", row_M["scontoPerc"]);
                    sqlComm.Parameters.AddWithValue("?scontoFisso", row_M["scontoFisso"]);
                    sqlComm.Parameters.AddWithValue("?saldoIniziale", row_M["saldoIniziale"]);
                    sqlComm.Parameters.AddWithValue("?iva", row_M["iva"]);
                    sqlComm.Parameters.AddWithValue("?report", row_M["report"]);
                    if (!database.insert(sqlComm))
                    {
                        return Properties.Resources.databaseInsertError;
                    }

                    // On the first save the new payment key goes into both ID and pagamentoID of
                    // row_M. The intestatari upsert below then points at it, and a second save
                    // updates instead of inserting again.
                    if (row_M.IsNull("ID"))
                    {
                        row_M["ID"] = sqlComm.LastInsertedId.ToString();
                        row_M["pagamentoID"] = sqlComm.LastInsertedId.ToString();
                    }

                    sqlComm = new MySqlCommand("INSERT INTO intestatari " +
                                                                                "(ID, pagamentoID, docID, adulto1ID, adulto2ID, clienteID, " +
                                                                                "perc, fisso, prezzoTotale, metodoPag, contoID, descrizione, pagato, dataPagamento, note) " +
                                                                                "VALUES " +
                                                                                "(?ID, ?pagamentoID, ?docID, ?adulto1ID, ?adulto2ID, ?clienteID, " +
                                                                                "?perc, ?fisso, ?prezzoTotale, ?metodoPag, ?contoID, ?descrizione, ?pagato, ?dataPagamento, ?note) " +
                                                                                "ON DUPLICATE KEY UPDATE " +
                                                                                    "ID=VALUES(ID), pagamentoID=VALUES(pagamentoID), docID=VALUES(docID), " +
                                                                                    "adulto1ID=VALUES(adulto1ID), adulto2ID=VALUES(adulto2ID), clienteID=VALUES(clienteID), " +
                                                                                    "perc=VALUES(perc), fisso=VALUES(fisso), prezzoTotale=VALUES(prezzoTotale), metodoPag=VALUES(metodoPag), " +
                                                                                    "contoID=VALUES(contoID), descrizione=VALUES(descrizione), " +
                                                                                    "pagato=VALUES(pagato), dataPagamento=VALUES(dataPagamento), note=VALUES(note) ");
                    sqlComm.Parameters.AddWithValue("?ID", row_M["intestatarioID"]);
                    sqlComm.Parameters.AddWithValue("?pagamentoID", row_M["pagamentoID"]);
                    // The document-level intestatari, payment method and conto are written onto
                    // every voce, whatever the row held before.
                    sqlComm.Parameters.AddWithValue("?docID", this.documentoID);
                    // The Tag kind letter picks the column: A fills adulto1ID, C fills clienteID,
                    // and the other stays NULL.
                    sqlComm.Parameters.AddWithValue("?adulto1ID", this.cliente1Button.Tag.ToString().Substring(0, 1) == "A" ? this.cliente1Button.Tag.ToString().Substring(1) : null);
                    // The second adult is stored only while its box is ticked.
                    sqlComm.Parameters.AddWithValue("?adulto2ID", this.cliente2CBox.Checked ? this.cliente2Button.Tag.ToString().Substring(1) : null);
                    sqlComm.Parameters.AddWithValue("?clienteID", this.cliente1Button.Tag.ToString().Substring(0, 1) == "C" ? this.cliente1Button.Tag.ToString().Substring(1) : null);
                    sqlComm.Parameters.AddWithValue("?perc", row_M["perc"]);
                    sqlComm.Parameters.AddWithValue("?fisso", row_M["fisso"]);
                    sqlComm.Parameters.AddWithValue("?prezzoTotale", row_M["prezzoTotale"]);
                    sqlComm.Parameters.AddWithValue("?metodoPag", MetodiPagUtils.stringToDBValue(this.metodoPagComboBox.Text));
                    // contoCoBox.Tag holds the chosen conto ID. Null or empty stores NULL.
                    sqlComm.Parameters.AddWithValue("?contoID", this.contoCoBox.Tag == null || this.contoCoBox.Tag.ToString() == string.Empty ? null : this.contoCoBox.Tag);
                    sqlComm.Parameters.AddWithValue("?descrizione", row_M["descrizione"]);
                    // An Indeterminate Pagato box (voci disagree, see aggiornaPagato) keeps each
                    // voce's own value. Otherwise every voce becomes 1 or 0. The payment date
                    // follows the same three-state rule.
                    sqlComm.Parameters.AddWithValue("?pagato", this.pagatoCBox.CheckState == CheckState.Indeterminate ? row_M["pagato"] : this.pagatoCBox.CheckState == CheckState.Checked ? "1" : "0");
                    sqlComm.Parameters.AddWithValue("?dataPagamento", this.dataPagCBox.CheckState == CheckState.Indeterminate ? row_M["dataPagamento"] : this.dataPagCBox.CheckState == CheckState.Checked ? this.dataPagDTPicker.Value : (DateTime?)null);
                    sqlComm.Parameters.AddWithValue("?note", row_M["note"]);

                    CentriCostoParam cCosto_M = voceCont.cCosto_M;
                    if (!database.insert(sqlComm))
                    {
                        return Properties.Resources.databaseInsertError;
                    }

                    // Centri di costo are keyed by intestatario ID. A new voce's CentriCostoParam
                    // is pointed at the ID just created before it is saved below.
                    if (row_M.IsNull("intestatarioID"))
                    {
                        row_M["intestatarioID"] = sqlComm.LastInsertedId.ToString();
                        if (cCosto_M != null) { cCosto_M.replaceRifID(row_M["intestatarioID"].ToString()); }
                    }

                    if (cCosto_M != null)
                    {
                        if (!cCosto_M.saveToDB(database)) { return Properties.Resources.databaseUpdateError; }
                    }

                }
            }

            // Everything was written, so the host no longer sees unsaved changes.
            insert = false;

            return null;
        }

        /* delOpenModifyDocument
         *
         * Recupero le pagine d'intestatario per le quali ho i pagamenti e le stampe collegate
         * e le elimino
         */
        public bool delOpenModifyDocument()
        {
            // Deletes the current document through DocFiscaliUtils. On success the unsaved-changes
            // flag is cleared so the host can close the control without asking.
            if (!DocFiscaliUtils.deleteDocFiscaleFromDB(this.documentoID, database))
            {
                MessageBox.Show(ResourceDocFiscali.deleteError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            resetCheckInsert();
            return true;
        }

        /* checkErrors
         *
         * Eseguo la verifica sui dati e restituisco l'eventuale messaggio d'errore
         */
        public string checkErrors()
        {
            this.error.Clear();

            if (this.dataScadCheckBox.Checked)
            {
                DateTime dataScadenza = this.dataScadenzaDTPicker.Value;
                // Only calendar dates are compared. A due date at 10:00 on the same day as an
                // issue date at 15:00 passes.
                if (dataScadenza.Date < this.dataDTPicker.Value.Date)
                {
                    return ResourceDocFiscali.saveDataScadPrecADataEmissione;
                }
            }

            if (this.vociDGView.Rows.Count == 0)
            {
                return ResourceDocFiscali.saveZeroVociPresenti;
            }
            
            // A grid whose rows are all marked eliminated counts as empty too.
            int nVociPresenti = 0;
            foreach (DataGridViewRow row in this.vociDGView.Rows)
            {
                nVociPresenti += ((rowVoceContent)row.Tag).voceEliminata ? 0 : 1;
            }
            if (nVociPresenti == 0)
            {
                return ResourceDocFiscali.saveZeroVociPresenti;
            }

            // Every row is scanned, eliminated ones included. vociDGView_CellValueChanged sets the
            // error text when a description other than a commission one is empty.
            foreach (DataGridViewRow row in this.vociDGView.Rows)
            {
                if (row.Cells["descrizione"].ErrorText != null && row.Cells["descrizione"].ErrorText.Length > 0)
                {
                    return ResourceDocFiscali.saveDescrizioniObbligatorie;
                }
            }

            // A Tag of length one or less (empty, or only a kind letter) means no intestatario has
            // been chosen.
            if (this.cliente1Button.Tag == null || this.cliente1Button.Tag.ToString().Length <= 1)
            {
                return ResourceDocFiscali.saveIntestatarioObbligatorio;
            }

            if (this.ragSocialiBox.getSelectedID() == null || this.ragSocialiBox.getSelectedID().Length == 0)
            {
                return ResourceDocFiscali.saveRagSocialeObbligatoria;
            }

            // ragSociali bimbi
            foreach (DataGridViewRow row in this.vociDGView.Rows)
            {
                // Each child on a live voce must pass RagSocialiUtils.controlRagSocialeBimboSede
                // for the selected ragione sociale. The first failure is reported with the child's
                // name put in place of %%%.
                if (!((rowVoceContent)row.Tag).voceEliminata)
                {
                    DataRow r = ((rowVoceContent)row.Tag).row_M;
                    if (!r.IsNull("bimboID") && !RagSocialiUtils.controlRagSocialeBimboSede(this.ragSocialiBox.getSelectedID(), r["bimboID"].ToString(), this.database))
                    {
                        return ResourceDocFiscali.saveRagSocialeBimboError.Replace("%%%", r["bimboNome"].ToString() + " " + r["bimboCognome"].ToString());
                    }
                }
            }
            
            // The same check for the intestatari, routed by the Tag's kind letter. The message
            // shows the button text.
            if (this.cliente1Button.Tag != null && this.cliente1Button.Tag.ToString().Length > 1)
            {
                // intestatario (Adulti)
                if (this.cliente1Button.Tag.ToString().Substring(0, 1) == "A" && !RagSocialiUtils.controlRagSocialeAdultoSede(this.ragSocialiBox.getSelectedID(), this.cliente1Button.Tag.ToString().Substring(1), this.database))
                {
                    return ResourceDocFiscali.saveRagSocialeAdultoError.Replace("%%%", this.cliente1Button.Text);
                }

                // intestatario (Clienti)
                if (this.cliente1Button.Tag.ToString().Substring(0, 1) == "C" && !RagSocialiUtils.controlRagSocialeClienteSede(this.ragSocialiBox.getSelectedID(), this.cliente1Button.Tag.ToString().Substring(1), this.database))
                {
                    return ResourceDocFiscali.saveRagSocialeClienteError.Replace("%%%", this.cliente1Button.Text);
                }
            }

            if (this.cliente2Button.Tag != null && this.cliente2Button.Tag.ToString().Length > 1)
            {
                // 2° intestatario (Adulti)
                if (this.cliente2Button.Tag.ToString().Substring(0, 1) == "A" && !RagSocialiUtils.controlRagSocialeAdultoSede(this.ragSocialiBox.getSelectedID(), this.cliente2Button.Tag.ToString().Substring(1), this.database))
                {
                    return ResourceDocFiscali.saveRagSocialeAdultoError.Replace("%%%", this.cliente2Button.Text);
                }

                // 2° intestatario (Clienti)
                if (this.cliente2Button.Tag.ToString().Substring(0, 1) == "C" && !RagSocialiUtils.controlRagSocialeClienteSede(ragSocialiBox.getSelectedID(), this.cliente2Button.Tag.ToString().Substring(1), this.database))
                {
                    return ResourceDocFiscali.saveRagSocialeClienteError.Replace("%%%", this.cliente2Button.Text);
                }
            }


            // Null means every check passed. The messages are returned in the order the checks
            // run, so only the first problem is reported.
            return null;
        }

        /* getNumVoci
         *
         * Restituisco il numero di voci presenti
         */
        public int getNumVoci()
        {
            // Counts every grid row, eliminated ones included.
            return this.vociDGView.Rows.Count;
        }

        /* aggiungiVoce
         *
         * Aggiungo una voce da un datarow recuperato da una query ai pagamenti
         */
        private void aggiungiVoce(DataRow row)
        {
            // Raised so that filling the new row's cells does not run the edit logic in
            // CellValueChanged. It is set to false at the end whatever it was on entry, and
            // callers that need it kept must raise it again.
            this.setFormInCorso = true;

            DataGridViewRow r = vociDGView.Rows[vociDGView.Rows.Add()];
            // The type label is built from the type code plus the servizio or modulo name. For
            // example PS with servizio Mensa gives Erog. Mensa, while SC gives Spese Comm. and ND
            // gives Altro.
            r.Cells["tipo"].Value = row["tipo"].ToString() == "SC" ? "Spese Comm." : row["tipo"].ToString() == "ND" ? "Altro" : row["tipo"].ToString() == "PR" ? "PR " : row["tipo"].ToString() == "PS" ? "Erog. " : "";
            r.Cells["tipo"].Value += !row.IsNull("servizioID") ? row["servizioNome"].ToString() : "";
            r.Cells["tipo"].Value += !row.IsNull("moduloID") ? row["moduloNome"].ToString() : "";

            // A row without docID comes from unbilled payments or from aggiungiVoceNuovoPagamento.
            // It gets its ragione sociale and default description here. Rows already on a document
            // keep their stored values.
            if (row.IsNull("docID")) // => Sto inserendo un nuovo documento
            {
                row["ragSocialeID"] = this.ragSocialiBox.getSelectedID();

                // Descrizione default
                DataRow descDFrow = null;
                // Description templates come from the servizio, or from the modulo, whose columns
                // are aliased to the Singolo names. A modulo has no Base template.
                if (!row.IsNull("servizioID"))
                {
                    MySqlCommand sqlComm_descDF = new MySqlCommand("SELECT descDFBase, descDFBaseCliente, descDFSingolo, descDFSingoloCliente FROM servizi WHERE ID=?servizioID");
                    sqlComm_descDF.Parameters.AddWithValue("?servizioID", row["servizioID"].ToString());
                    InfoNidoResult r_descDF = this.database.getResult(sqlComm_descDF);
                    descDFrow = r_descDF.dataTable.Rows[0];
                }
                else if (!row.IsNull("moduloID"))
                {
                    MySqlCommand sqlComm_descDF = new MySqlCommand("SELECT descDF AS descDFSingolo, descDFCliente AS descDFSingoloCliente FROM moduli WHERE ID=?moduloID");
                    sqlComm_descDF.Parameters.AddWithValue("?moduloID", row["moduloID"].ToString());
                    InfoNidoResult r_descDF = this.database.getResult(sqlComm_descDF);
                    descDFrow = r_descDF.dataTable.Rows[0];
                }

                // Prezzo base voci and servizio ricariche use the Base template. The client
                // variant is used when the intestatario is a client and it is not empty. Without a
                // descDFBase column the description becomes ---.
                if (row["tipo"].ToString() == "PB" || (!row.IsNull("servizioID") && row["tipo"].ToString() == "PR")) // Prezzo base
                {
                    if (!row.IsNull("clienteID") && !descDFrow.IsNull("descDFBaseCliente") && descDFrow["descDFBaseCliente"].ToString().Length > 0)
                    {
                        row["descrizione"] = DFLabelUtils.repleaceLabel(database, descDFrow["descDFBaseCliente"].ToString(), row["bimboID"].ToString(), row.IsNull("servizioID") ? null : row["servizioID"].ToString(), row.IsNull("moduloID") ? null : row["moduloID"].ToString(), DateTime.Parse(row["dataInizio"].ToString()), DateTime.Parse(row["dataFine"].ToString()));
                    }
                    else if (descDFrow.Table.Columns.Contains("descDFBase"))
                    {
                        row["descrizione"] = DFLabelUtils.repleaceLabel(database, descDFrow["descDFBase"].ToString(), row["bimboID"].ToString(), row.IsNull("servizioID") ? null : row["servizioID"].ToString(), row.IsNull("moduloID") ? null : row["moduloID"].ToString(), DateTime.Parse(row["dataInizio"].ToString()), DateTime.Parse(row["dataFine"].ToString()));
                    }
                    else
                    {
                        row["descrizione"] = "---";
                    }
                }

                else if (row["tipo"].ToString() == "PS" || (!row.IsNull("moduloID") && row["tipo"].ToString() == "PR")) // Prezzo singolo erogazioni, PR moduli
                {
                    // Erogazioni and modulo ricariche use the Singolo template, again preferring
                    // the client variant when present and not empty.
                    if (!row.IsNull("clienteID") && !descDFrow.IsNull("descDFSingoloCliente") && descDFrow["descDFSingoloCliente"].ToString().Length > 0)
                    {
                        row["descrizione"] = DFLabelUtils.repleaceLabel(database, descDFrow["descDFSingoloCliente"].ToString(), row["bimboID"].ToString(), row.IsNull("servizioID") ? null : row["servizioID"].ToString(), row.IsNull("moduloID") ? null : row["moduloID"].ToString(), DateTime.Parse(row["dataInizio"].ToString()), DateTime.Parse(row["dataFine"].ToString()));
                    }
                    else
                    {
                        row["descrizione"] = DFLabelUtils.repleaceLabel(database, descDFrow["descDFSingolo"].ToString(), row["bimboID"].ToString(), row.IsNull("servizioID") ? null : row["servizioID"].ToString(), row.IsNull("moduloID") ? null : row["moduloID"].ToString(), DateTime.Parse(row["dataInizio"].ToString()), DateTime.Parse(row["dataFine"].ToString()));
                    }
                }
            }

            r.Cells["descrizione"].Value = row["descrizione"].ToString();
            // Iva is shown as a whole percentage with no decimals.
            r.Cells["iva"].Value = Int32.Parse(row["iva"].ToString()).ToString("0");
            // The rowVoceContent wraps row_M. Every later edit, total, deletion and save works
            // through it.
            r.Tag = new rowVoceContent(row, database);
            rowVoceContent voceCont = (rowVoceContent)r.Tag;

            // A voce whose count was overridden by hand is painted yellow and carries the tooltip
            // about automatic counting.
            if (row["modificato"].ToString() == "1")
            {
                setModificato(r);
            }

            // rowVoceContent decides whether the voce is read-only. If so, all amount cells are
            // locked and show the totals from getTotaliAggiornati with no discount, instead of the
            // row's raw qta and price.
            if (voceCont.readOnly())
            {
                r.Cells["qta"].ReadOnly = true;
                r.Cells["qta"].Style.BackColor = Color.WhiteSmoke;
                r.Cells["qta"].ToolTipText = ResourceDocFiscali.docFiscaliVoceVincolataSplit;
                r.Cells["prezzo"].ReadOnly = true;
                r.Cells["prezzo"].Style.BackColor = Color.WhiteSmoke;
                r.Cells["prezzo"].ToolTipText = ResourceDocFiscali.docFiscaliVoceVincolataSplit;
                r.Cells["tipoSconto"].ReadOnly = true;
                r.Cells["tipoSconto"].Style.BackColor = Color.WhiteSmoke;
                r.Cells["tipoSconto"].ToolTipText = ResourceDocFiscali.docFiscaliVoceVincolataSplit;
                ((DataGridViewComboBoxCell)r.Cells["tipoSconto"]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                r.Cells["sconto"].ReadOnly = true;
                r.Cells["sconto"].Style.BackColor = Color.WhiteSmoke;
                r.Cells["sconto"].ToolTipText = ResourceDocFiscali.docFiscaliVoceVincolataSplit;
                r.Cells["iva"].ReadOnly = true;
                r.Cells["iva"].Style.BackColor = Color.WhiteSmoke;
                r.Cells["iva"].ToolTipText = ResourceDocFiscali.docFiscaliVoceVincolataSplit;

                PagamentiUtils.TotaliPag totali = voceCont.getTotaliAggiornati();
                r.Cells["qta"].Value = totali.qta.ToString("0.00");
                r.Cells["prezzo"].Value = PagamentiUtils.getPrezzoString(totali.prezzoSingolo, false, false, false, false);
                r.Cells["tipoSconto"].Value = "%";
                r.Cells["sconto"].Value = "0";
            }
            else
            {
                r.Cells["qta"].Value = Decimal.Parse(row["qta"].ToString()).ToString("0.00");

                // A commission voce has fixed quantity and no discount; price, iva and description
                // stay editable.
                if (row["tipo"].ToString() == "SC")
                {
                    r.Cells["qta"].ReadOnly = true;
                    r.Cells["qta"].Style.BackColor = Color.WhiteSmoke;
                    r.Cells["tipoSconto"].ReadOnly = true;
                    r.Cells["tipoSconto"].Style.BackColor = Color.WhiteSmoke;
                    ((DataGridViewComboBoxCell)r.Cells["tipoSconto"]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    r.Cells["sconto"].ReadOnly = true;
                    r.Cells["sconto"].Style.BackColor = Color.WhiteSmoke;
                }

                r.Cells["prezzo"].Value = PagamentiUtils.getPrezzoString(Decimal.Parse(row["prezzo"].ToString()), false, false, false, false);
                // A fixed discount above zero is shown in euro, otherwise the percentage is shown.
                // For example, scontoFisso 0 with scontoPerc 10 gives % and 10.
                r.Cells["tipoSconto"].Value = Decimal.Parse(row["scontoFisso"].ToString()) > 0 ? "€" : "%";
                r.Cells["sconto"].Value = Decimal.Parse(row["scontoFisso"].ToString()) > 0 ? PagamentiUtils.getPrezzoString(Decimal.Parse(row["scontoFisso"].ToString()), false, false, false, false) : Int32.Parse(row["scontoPerc"].ToString()).ToString("0");

                // For a new voce the automatic count runs at once, by row index, because the row
                // is not selected yet. That method clears setFormInCorso, so the flag is raised
                // again before the cells are refreshed from the recalculated totals.
                if (row.IsNull("docID")) // => Sto inserendo un nuovo documento
                {
                    this.aggiornaConteggiAutomaticiVoce(r.Index);
                    this.setFormInCorso = true;

                    PagamentiUtils.TotaliPag totali = voceCont.getTotaliAggiornati();
                    r.Cells["qta"].Value = totali.qta.ToString("0.00");
                    r.Cells["prezzo"].Value = PagamentiUtils.getPrezzoString(totali.prezzoSingolo, false, false, false, false);
                }
            }

            voceCont.cCosto_M = new CentriCostoParam(CentriCostoUtils.TipoTabella.Intestatari, row.IsNull("intestatarioID") ? null : row["intestatarioID"].ToString(), null, row["ragSocialeID"].ToString(), database);
            // A voce without an intestatarioID gets its centri di costo set up from its modulo or
            // servizio and its type.
            if (row.IsNull("intestatarioID")) { voceCont.cCosto_M.setNewFromModuloServizio(row.IsNull("moduloID"), row["tipo"].ToString(), !row.IsNull("moduloID") ? row["moduloID"].ToString() : row["servizioID"].ToString(), database); }

            // While the payment method box still shows the default, the first voce that carries a
            // method sets it, and its conto, for the whole document.
            if (!row.IsNull("metodoPag") && metodoPagComboBox.Text == MetodiPagUtils.defaultStringValue()) { this.metodoPagComboBox.Text = MetodiPagUtils.DBValueToString(row["metodoPag"].ToString()); ContiUtils.impostaConto(this.contoCoBox, this.conti, row["contoID"].ToString()); }

            this.setFormInCorso = false;
        }

        /* aggiungiVoceGenerica
         *
         * Aggiungo una voce passando tutti i dati di una voce per documenti fiscali
         */
        public void aggiungiVoceGenerica(string descrizione, decimal quantita, decimal prezzo, int iva)
        {
            // Builds an Altro (ND) voce from dtSchema with the given description, quantity, price
            // and iva. It has no discount, a 100 percent share and no IDs, so saving inserts new
            // pagamenti and intestatari rows for it.
            this.setFormInCorso = true;

            DataGridViewRow r = vociDGView.Rows[vociDGView.Rows.Add()];

            DataRow row_M = dtSchema.NewRow();
            row_M["ID"] = System.DBNull.Value;
            row_M["contrattoID"] = System.DBNull.Value;
            row_M["bimboID"] = System.DBNull.Value;
            row_M["adultoID"] = System.DBNull.Value;
            row_M["ragSocialeID"] = this.ragSocialiBox.getSelectedID();
            row_M["asilo"] = this.asiloString;
            // The voce period is the document period. An end that was never set
            // (DateTime.MinValue) falls back to the document date.
            row_M["dataInizio"] = this.dataInizio != DateTime.MinValue ? this.dataInizio : this.dataDTPicker.Value;
            row_M["dataFine"] = this.dataFine != DateTime.MinValue ? this.dataFine : this.dataDTPicker.Value;
            row_M["modalita"] = "Anticipato";
            row_M["servizioID"] = System.DBNull.Value;
            row_M["moduloID"] = System.DBNull.Value;
            row_M["tipo"] = "ND";
            row_M["modificato"] = "0";
            row_M["qta"] = quantita;
            row_M["prezzo"] = prezzo;
            row_M["scontoPerc"] = 0;
            row_M["scontoFisso"] = 0;
            row_M["saldoIniziale"] = System.DBNull.Value;
            row_M["iva"] = iva;
            row_M["report"] = null;
            row_M["intestatarioID"] = System.DBNull.Value;
            row_M["pagamentoID"] = System.DBNull.Value;
            row_M["docID"] = System.DBNull.Value;
            row_M["adulto1ID"] = System.DBNull.Value;
            row_M["adulto2ID"] = System.DBNull.Value;
            row_M["clienteID"] = System.DBNull.Value;
            // perc 100 and fisso 0 put the whole amount on the intestatari of this document.
            row_M["perc"] = 100;
            row_M["fisso"] = 0;
            row_M["metodoPag"] = System.DBNull.Value;
            row_M["contoID"] = System.DBNull.Value;
            row_M["descrizione"] = descrizione;
            row_M["pagato"] = "0";
            row_M["dataPagamento"] = System.DBNull.Value;
            row_M["note"] = System.DBNull.Value;

            r.Tag = new rowVoceContent(row_M, this.database);
            rowVoceContent voceCont = (rowVoceContent)r.Tag;

            r.Cells["tipo"].Value = "Altro";
            r.Cells["descrizione"].Value = row_M["descrizione"].ToString();
            r.Cells["qta"].Value = Decimal.Parse(row_M["qta"].ToString()).ToString("0.00");
            r.Cells["prezzo"].Value = PagamentiUtils.getPrezzoString(Decimal.Parse(row_M["prezzo"].ToString()), false, false, false, false);
            r.Cells["tipoSconto"].Value = Decimal.Parse(row_M["scontoFisso"].ToString()) > 0 ? "€" : "%";
            r.Cells["sconto"].Value = Decimal.Parse(row_M["scontoFisso"].ToString()) > 0 ? PagamentiUtils.getPrezzoString(Decimal.Parse(row_M["scontoFisso"].ToString()), false, false, false, false) : Int32.Parse(row_M["scontoPerc"].ToString()).ToString("0");
            r.Cells["iva"].Value = Int32.Parse(row_M["iva"].ToString()).ToString("0");

            // No intestatario ID exists yet. saveModify_ErrorString repoints the centri di costo
            // once the intestatari row is inserted.
            voceCont.cCosto_M = new CentriCostoParam(CentriCostoUtils.TipoTabella.Intestatari, null, null, row_M["ragSocialeID"].ToString(), database);
            voceCont.getTotaliAggiornati();
            
            this.setFormInCorso = false;
            
            // setFormInCorso is already false, so selecting the row lets the SelectionChanged
            // handler fill the voce panel before the totals are recomputed.
            r.Selected = true;
            this.aggiornaTotali();
        }

        /* aggiungiVoceNuovoPagamento
         *
         * Aggiungo una voce passando i pagamenti alla query e i parametri per i costi personalizzati
         */
        public void aggiungiVoceNuovoPagamento(string bimboID, string servizioID, string moduloID, string tipo)
        {
            this.setFormInCorso = true;

            // Reads the modulo row when moduloID is given, otherwise the servizio row. For a
            // modulo, descDF columns are aliased to the Singolo names aggiungiVoce expects, and
            // its tipo is aliased to moduloTipo.
            MySqlCommand sqlComm = new MySqlCommand("SELECT * " + (moduloID != null ? ", descDF AS descDFSingolo, descDFCliente AS descDFSingoloCliente, tipo AS moduloTipo " : "") + "FROM " + (moduloID != null ? "moduli " : "servizi ") + "WHERE ID=?ID");
            sqlComm.Parameters.AddWithValue("?ID", servizioID != null ? servizioID : moduloID);
            InfoNidoResult r = database.getResult(sqlComm);
            // Nothing is added when the modulo or servizio record is missing.
            if (r.dataTable.Rows.Count == 0) { return; }
            DataRow row = r.dataTable.Rows[0];

            string nome = "";
            string cognome = "";
            // The child's name is stored on the row so the info label and the report dialog can
            // show it without another query.
            if (bimboID != null)
            {
                sqlComm = new MySqlCommand("SELECT nome, cognome FROM bimbi WHERE ID=?ID");
                sqlComm.Parameters.AddWithValue("?ID", bimboID);
                InfoNidoResult r_bimbo = database.getResult(sqlComm);
                if (r_bimbo.dataTable.Rows.Count == 1)
                {
                    nome = r_bimbo.dataTable.Rows[0]["nome"].ToString();
                    cognome = r_bimbo.dataTable.Rows[0]["cognome"].ToString();
                }
            }

            DataRow row_M = this.dtSchema.NewRow();
            row_M["ID"] = System.DBNull.Value;
            row_M["contrattoID"] = System.DBNull.Value;
            row_M["bimboID"] = bimboID != null ? bimboID : (object)System.DBNull.Value;
            row_M["bimboNome"] = nome;
            row_M["bimboCognome"] = cognome;
            row_M["ragSocialeID"] = this.ragSocialiBox.getSelectedID();
            row_M["adultoID"] = System.DBNull.Value;
            row_M["asilo"] = this.asiloString;
            row_M["dataInizio"] = this.dataInizio != DateTime.MinValue ? this.dataInizio : this.dataDTPicker.Value;
            row_M["dataFine"] = this.dataFine != DateTime.MinValue ? this.dataFine : this.dataDTPicker.Value;
            // A modulo has one modalita column. A servizio has one per voce type, read as modalita
            // followed by tipo, e.g. modalitaPS for tipo PS.
            row_M["modalita"] = moduloID != null ? row["modalita"].ToString() : row["modalita" + tipo].ToString();
            row_M["servizioID"] = servizioID != null ? servizioID : (object)System.DBNull.Value;
            row_M["servizioNome"] = servizioID != null ? row["nome"].ToString() : "";
            row_M["servizioUM"] = servizioID != null ? row["um"].ToString() : "";
            row_M["moduloID"] = moduloID != null ? moduloID : (object)System.DBNull.Value;
            row_M["moduloNome"] = moduloID != null ? row["nome"].ToString() : "";
            row_M["moduloTipo"] = moduloID != null ? row["moduloTipo"].ToString() : "";
            row_M["tipo"] = tipo;
            row_M["modificato"] = "0";
            row_M["qta"] = 1;
            // Starting price: 0 for a modulo, the servizio's prezzoSingolo for PS, and its
            // prezzoBase otherwise. For a PS voce, aggiungiVoce then replaces quantity and price
            // with the automatic count.
            row_M["prezzo"] = moduloID != null ? 0 : (tipo == "PS" ? Decimal.Parse(row["prezzoSingolo"].ToString()) : Decimal.Parse(row["prezzoBase"].ToString()) );
            row_M["scontoPerc"] = 0;
            row_M["scontoFisso"] = 0;
            row_M["saldoIniziale"] = System.DBNull.Value;
            row_M["iva"] = Int32.Parse(row["iva"].ToString());
            row_M["report"] = null;
            row_M["intestatarioID"] = System.DBNull.Value;
            row_M["pagamentoID"] = System.DBNull.Value;
            row_M["docID"] = System.DBNull.Value;
            row_M["adulto1ID"] = System.DBNull.Value;
            row_M["adulto2ID"] = System.DBNull.Value;
            row_M["clienteID"] = System.DBNull.Value;
            row_M["perc"] = 100;
            row_M["fisso"] = 0;
            row_M["metodoPag"] = MetodiPagUtils.defaultDBValue();
            row_M["contoID"] = System.DBNull.Value;
            // Left empty because docID is null, so aggiungiVoce fills the description from the
            // servizio or modulo template.
            row_M["descrizione"] = "";
            row_M["pagato"] = "0";
            row_M["dataPagamento"] = System.DBNull.Value;
            row_M["note"] = System.DBNull.Value;

            aggiungiVoce(row_M);
            
            // Selects the row just added at the bottom, after aggiungiVoce has cleared
            // setFormInCorso, so the voce panel follows.
            vociDGView.Rows[vociDGView.Rows.Count - 1].Selected = true;
            this.setFormInCorso = false;
            insert = true;
            this.aggiornaTotali();
        }

        /* aggiungiVocePagamento
         *
         * Aggiungo una voce per intestatari
         */
        public bool aggiungiVocePagamento(string intestatarioID)
        {
            // A payment already in the grid (same intestatarioID) is refused with a message and
            // false. Rows marked eliminated count too, so a removed voce has to be restored rather
            // than added again.
            foreach (DataGridViewRow row in this.vociDGView.Rows)
            {
                if (((rowVoceContent)row.Tag).row_M["intestatarioID"].ToString() == intestatarioID)
                {
                    MessageBox.Show("Il pagamento che si vuole aggiungere è già presente.", titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            MySqlCommand sqlComm = new MySqlCommand(PagamentiUtils.selectPagamenti_nomeBimbo + "WHERE i.ID=?intestatarioID");
            sqlComm.Parameters.AddWithValue("?intestatarioID", intestatarioID);
            InfoNidoResult result = this.database.getResult(sqlComm);
            // Only an exact match is added, while the method marks the document changed and
            // returns true either way.
            if (result.dataTable.Rows.Count == 1)
            {
                this.aggiungiVoce(result.dataTable.Rows[0]);
            }
            
            insert = true;
            this.aggiornaTotali();
            return true;
        }

        /* resetBox
         *
         * Reimposto i campi
         */
        private void resetBox()
        {
            // Brings every header field back to its defaults. Callers raise setFormInCorso first
            // so these changes do not set insert.
            this.tipoDocTBox.Text = "";
            this.dataDTPicker.Value = DateTime.Now;
            this.dataScadenzaDTPicker.Value = DateTime.Now.AddDays(15);
            this.dataScadCheckBox.Checked = false;
            this.pagatoCBox.Checked = false;
            // Three-state mode is turned off so a previous document's Indeterminate state does not
            // carry over. aggiornaPagato turns it on again when voci disagree.
            this.pagatoCBox.ThreeState = false;
            this.dataPagDTPicker.Value = DateTime.Now;
            this.dataPagCBox.Checked = false;
            this.dataPagCBox.ThreeState = false;
            this.numeroCBox.Checked = true;
            this.numeroUDown.Value = 0;
            this.numeroUDown.Enabled = true;
            // A new document starts with an adult as first intestatario, and empty Tags mean none
            // has been chosen yet.
            this.addCliente1Button.Tag = tipoIntestatario.Adulto;
            this.cliente1Button.Text = "";
            this.cliente1Button.Tag = "";
            this.cliente2CBox.Visible = true;
            this.cliente2CBox.Checked = false;
            this.cliente2Button.Text = "";
            this.cliente2Button.Tag = "";
            this.vociDGView.Rows.Clear();
            this.infoLabel.Text = "";

            // The ragione sociale list is refreshed before the conti, because the conto list is
            // built for the selected ragione sociale.
            this.ragSocialiBox.aggiornaLista();
            this.metodoPagComboBox.Text = MetodiPagUtils.defaultStringValue();
            this.conti = ContiUtils.setListeConti(new ComboBox[]{ this.contoCoBox }, this.ragSocialiBox.getSelectedID(), this.database);

            this.vociDGView.Rows.Clear();
            this.annotazioniTBox.Text = "";
            this.testoFineFatturaTBox.Text = "";
            this.noteTBox.Text = "";
        }

        /* autoStampe
         *
         * Effettuo le stampe automatiche previste
         */
        private void autoStampe(string docID)
        {
            // The Attesa window stays up while every automatic print is produced, and is closed
            // before any error message.
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            // Only print templates in the DocFiscali category for this asilo, flagged autoStampa
            // and not marked Nascosto, are used.
            MySqlCommand sqlComm = new MySqlCommand("SELECT * FROM stampe WHERE categoria=?categoria AND asilo=?asilo AND autoStampa='1' AND attributi!='Nascosto'");
            sqlComm.Parameters.AddWithValue("?categoria", "DocFiscali");
            sqlComm.Parameters.AddWithValue("?asilo", asiloString);
            InfoNidoResult r = database.getResult(sqlComm);

            bool errore = false;
            foreach (DataRow row in r.dataTable.Rows)
            {
                // Each template is parsed for the DocFiscale stamp type. A template that fails to
                // parse is skipped and recorded so one message is shown at the end.
                ParserRtf stamp = new ParserRtf(InfoAsiloStamp.Stamp.DocFiscale, row["rtf"].ToString(), row["attributi"].ToString(), database);
                
                if (stamp.parserCreated)
                {
                    InfoAsiloStamp.DocFiscaleParam param = new InfoAsiloStamp.DocFiscaleParam(docID, null);
                    // The document ID is passed so the template is filled with the data just
                    // saved.
                    string stampa = stamp.getPdf(param);

                    viewStampa(row["nome"].ToString() + " (Stampa automatica)", stampa);
                }
                else
                {
                    errore = true;
                }

            }
            attesa.Close();

            // The user gets one message for all failed templates, after the successful ones have
            // been shown.
            if (errore)
            {
                MessageBox.Show(Properties.Resources.autoStampeError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /* viewStampa
         *
         * 'title': mostro il tooltip sulla finestra
         * 'stampa': contenuto del RTF di stampa convertito in PDF
         *
         * Controllo se ho una finestra aperta per la stampa: in caso apro quella
         * altrimenti creo una nuova finestra.
         */
        private void viewStampa(string title, string stampa)
        {
            bool find = false;

            // Every open Stampe child receives the file, because the loop does not stop at the
            // first match. Each one is restored from minimised and activated first.
            Form[] mdiChildren = this.MainForm.MdiChildren;
            foreach (Form mdiChildrenForm in mdiChildren)
            {
                if (mdiChildrenForm is Stampe)
                {
                    mdiChildrenForm.WindowState = FormWindowState.Normal;
                    mdiChildrenForm.Activate();
                    Stampe win = (Stampe)mdiChildrenForm;
                    win.openFile(stampa, title);
                    find = true;
                }
            }

            // With no print window open, a new one becomes an MDI child of MainForm, at the
            // position MainForm.GetNewChildLocation returns.
            if (!find)
            {
                Stampe win = new Stampe();
                win.MdiParent = this.MainForm;
                win.StartPosition = FormStartPosition.Manual;
                win.Location = ((MainForm)this.MainForm).GetNewChildLocation();

                win.openFile(stampa, title);
                win.Show();
            }
        }

        /* aggiornaListaConti
         *
         * Richiamo la scheda Conti e aggiorno con ciò che è stato inserito precedentemente
         */
        private void aggiornaListaConti(bool apriFormConti)
        {
            // The conti list editor opens only on request, as a modal dialog, so the list is
            // reloaded after the user closes it.
            if (apriFormConti)
            {
                ListeEdit editor = new ListeEdit();
                editor.setTipo(ListeEdit.TipoTabella.Conti);
                editor.setDatabase(this.database);
                editor.ShowDialog();
            }

            // The selection is cleared before rebuilding, then the conto ID kept in the Tag is
            // selected again so the user's choice survives the reload.
            this.contoCoBox.SelectedItem = null;
            this.conti = ContiUtils.setListeConti(new ComboBox[]{ this.contoCoBox }, this.ragSocialiBox.getSelectedID(), this.database);
            ContiUtils.impostaConto(this.contoCoBox, this.conti, (string)this.contoCoBox.Tag);
        }

        /* aggiornaTotali
         *
         * Effettuo il conteggio dei totali e lo imposto nei rispettivi campi
         */
        private void aggiornaTotali()
        {
            // Sums the prezzoTotale and ivaTotale values held in each voce's row_M, skipping voci
            // marked eliminated.
            decimal totaleImponibile = 0;
            decimal totaleIva = 0;
            int righeVoce = 0;

            foreach (DataGridViewRow row in vociDGView.Rows)
            {
                rowVoceContent voceCont = (rowVoceContent)row.Tag;

                if (!voceCont.voceEliminata)
                {
                    righeVoce++;
                    totaleImponibile += Decimal.Parse(voceCont.row_M["prezzoTotale"].ToString());
                    totaleIva += Decimal.Parse(voceCont.row_M["ivaTotale"].ToString());
                }
            }

            // Formatted with the current culture's separators. Under the invariant culture, 1234.5
            // becomes 1,234.50, and an empty grid shows 0.00 in all three fields.
            this.totaleImponibileTBox.Text = totaleImponibile.ToString("#,##0.00");
            this.totaleIvaTBox.Text = totaleIva.ToString("#,##0.00");
            this.totaleTBox.Text = (totaleImponibile + totaleIva).ToString("#,##0.00");
        }

        /* aggiornaPagato
         *
         * Riassegno pagato/dataPagamento
         */
        private void aggiornaPagato()
        {
            // The first voce sets the two-state starting value of Pagato, the payment-date box and
            // the picker. A voce with no date counts as the current time.
            if (vociDGView.Rows.Count >= 1)
            {
                DataRow row_prima = ((rowVoceContent)vociDGView.Rows[0].Tag).row_M;
                this.pagatoCBox.Checked = row_prima["pagato"].ToString() == "1" ? true : false;
                this.dataPagCBox.Checked = !row_prima.IsNull("dataPagamento");
                this.dataPagDTPicker.Value = !row_prima.IsNull("dataPagamento") ? (DateTime)row_prima["dataPagamento"] : DateTime.Now;
            }

            // Any later voce that differs from the first turns the box Indeterminate. For example,
            // voci paid 1, 1, 0 give Indeterminate, and saving then keeps each voce's own value.
            for (int i = 1; i < vociDGView.Rows.Count; i++)
            {
                DataRow row = ((rowVoceContent)vociDGView.Rows[i].Tag).row_M;
                if (!this.pagatoCBox.ThreeState && (row["pagato"].ToString() == "1") != this.pagatoCBox.Checked)
                {
                    this.pagatoCBox.ThreeState = true;
                    this.pagatoCBox.CheckState = CheckState.Indeterminate;
                }

                // A voce without a payment date is compared as the current time. So a dated voce
                // next to an undated one also makes the date box Indeterminate.
                DateTime dataPagamento = !row.IsNull("dataPagamento") ? (DateTime)row["dataPagamento"] : DateTime.Now;
                if (!this.dataPagCBox.ThreeState)
                {
                    if ((!row.IsNull("dataPagamento")) != this.dataPagCBox.Checked || this.dataPagDTPicker.Value != dataPagamento)
                    {
                        this.dataPagCBox.ThreeState = true;
                        this.dataPagCBox.CheckState = CheckState.Indeterminate;
                    }
                }
                // The picker keeps the latest date seen among all voci. When Data pag. is ticked
                // and the box is not Indeterminate, that date is written onto every voce.
                this.dataPagDTPicker.Value = this.dataPagDTPicker.Value > dataPagamento ? this.dataPagDTPicker.Value : dataPagamento;
            }

            this.dataPagDTPicker.Value = this.dataPagDTPicker.Value == DateTime.MinValue ? database.getCurrentForcedTime() : this.dataPagDTPicker.Value;
        }

        /* setModificato / resetModificato
         *
         * Colore di sfondo (giallo/bianco) e tooltip che segnalano la modifica del prezzo e della quantità di una voce
         */
        private void setModificato(DataGridViewRow row)
        {
            // Yellow marks a PS voce whose quantity or price was typed by hand, so automatic
            // counting no longer applies. resetModificato undoes it.
            row.Cells["prezzo"].Style.BackColor = Color.Yellow;
            row.Cells["prezzo"].ToolTipText = Properties.Resources.pagamentiContAutoDisabilitato;
            row.Cells["qta"].Style.BackColor = Color.Yellow;
            row.Cells["qta"].ToolTipText = Properties.Resources.pagamentiContAutoDisabilitato;
        }
        private void resetModificato(DataGridViewRow row)
        {
            row.Cells["prezzo"].Style.BackColor = Color.White;
            row.Cells["prezzo"].ToolTipText = "";
            row.Cells["qta"].Style.BackColor = Color.White;
            row.Cells["qta"].ToolTipText = "";
        }

        /* aggiornaConteggiAutomaticiVoce
         *
         * Aggiorno il conteggio automatico delle presenze/erogazioni se consentito
         *
         * -> Non uso "selectedRow" ma passo l'indice della riga così da poter richiamare la funzione
         *    anche da aggiungiVoce non appena creo la riga; in questo modo aggiorno direttamente
         *    la cella della riga desiderata
         */
        private void aggiornaConteggiAutomaticiVoce()
        {
            // Works on the selected row and needs one to exist. The index overload serves callers
            // that work on a row that is not selected.
            this.aggiornaConteggiAutomaticiVoce(vociDGView.SelectedRows[0].Index);
        }
        private void aggiornaConteggiAutomaticiVoce(int index)
        {
            rowVoceContent voceCont = ((rowVoceContent)vociDGView.Rows[index].Tag);
            DataRow row = voceCont.row_M;

            // Only PS voci whose count has not been overridden by hand are recounted. Other voci
            // keep their typed quantity and price.
            if (row["tipo"].ToString() == "PS" && row["modificato"].ToString() == "0")
            {
                if (!row.IsNull("servizioID"))
                {
                    // The servizio count is computed for the child and the voce's own period.
                    // Quantity, unit price and the XML report shown by opzAvanzateButton_Click are
                    // stored on the voce.
                    DocFiscaliUtils.QtaServizio qtaServ = DocFiscaliUtils.calcoloQtaErogazioniServizio(database, row["bimboID"].ToString(), row["servizioID"].ToString(), DateTime.Parse(row["dataInizio"].ToString()), DateTime.Parse(row["dataFine"].ToString()));
                    voceCont.impostaQta(qtaServ.qta);
                    voceCont.impostaPrezzo(qtaServ.prezzo);
                    voceCont.impostaReport(DocFiscaliUtils.qtaServizioStructToXml(qtaServ, true));

                    // The flag keeps CellValueChanged from treating these writes as a manual edit.
                    // Otherwise it would set modificato to 1 and switch automatic counting off for
                    // the voce.
                    this.setFormInCorso = true;
                    this.vociDGView.Rows[index].Cells["qta"].Value = qtaServ.qta.ToString("0.00");
                    this.vociDGView.Rows[index].Cells["prezzo"].Value = PagamentiUtils.getPrezzoString(qtaServ.prezzo, false, false, false, false);
                    this.setFormInCorso = false;
                }
                if (!row.IsNull("moduloID"))
                {
                    // The modulo count is computed from the child and period only; the report is
                    // stored in the presence-total XML form.
                    DocFiscaliUtils.TotPresenze totPres = DocFiscaliUtils.calcoloQtaErogazioniModulo(database, row["bimboID"].ToString(), DateTime.Parse(row["dataInizio"].ToString()), DateTime.Parse(row["dataFine"].ToString()));
                    voceCont.impostaQta(totPres.qta);
                    voceCont.impostaPrezzo(totPres.prezzo);
                    voceCont.impostaReport(DocFiscaliUtils.totPresenzeStructToXml(totPres, true));

                    this.setFormInCorso = true;
                    this.vociDGView.Rows[index].Cells["qta"].Value = totPres.qta.ToString("0.00");
                    this.vociDGView.Rows[index].Cells["prezzo"].Value = PagamentiUtils.getPrezzoString(totPres.prezzo, false, false, false, false);
                    this.setFormInCorso = false;
                }
                this.aggiornaTotali();
            }
            
        }

        /* aggiungiSpeseComm
         *
         * Aggiungo al documento le spese per il metodo di pagamento (se non ancora presenti)
		 * unica funzione richiamabile per aggiornare la voce metodo di pagamento
         */
        private void aggiungiSpeseComm(string descrizione, decimal speseComm, int iva)
        {
            // An empty description with zero fees means the method has no commission, so any
            // existing commission voce is removed instead.
            if ((descrizione == null || descrizione.Length == 0) && speseComm == 0)
            {
                this.eliminaSpeseComm();
                return;
            }

            // Any existing commission voce is updated in place, so a document never gets a second
            // one.
            bool gia_espresse = false;
            foreach (DataGridViewRow row in vociDGView.Rows)
            {
                if (((rowVoceContent)row.Tag).row_M["tipo"].ToString() == "SC")
                {
                    gia_espresse = true;
                    rowVoceContent voceCont = (rowVoceContent)row.Tag;
                    // These cell writes go through vociDGView_CellValueChanged. That handler
                    // stores them into the voce when setFormInCorso is false.
                    row.Cells["descrizione"].Value = descrizione;
                    row.Cells["prezzo"].Value = speseComm;
                    row.Cells["iva"].Value = iva;
                    // A commission voce marked eliminated is restored by simulating a click on its
                    // elimina cell, which toggles it back.
                    if (voceCont.voceEliminata)
                    {
                        vociDGView_CellClick(vociDGView, new DataGridViewCellEventArgs(elimina.Index, row.Index));
                    }
                }
            }
            if (!gia_espresse)
            {
                this.setFormInCorso = true;
                DataGridViewRow r = vociDGView.Rows[vociDGView.Rows.Add()];

                DataRow row_M = dtSchema.NewRow();
                row_M["ID"] = System.DBNull.Value;
                row_M["contrattoID"] = System.DBNull.Value;
                row_M["bimboID"] = System.DBNull.Value;
                row_M["adultoID"] = System.DBNull.Value;
                row_M["asilo"] = this.asiloString;
                // A commission voce is dated on the document date; aggDataSpeseComm keeps it there
                // when the date changes.
                row_M["dataInizio"] = this.dataDTPicker.Value;
                row_M["dataFine"] = this.dataDTPicker.Value;
                row_M["modalita"] = "Anticipato";
                row_M["servizioID"] = System.DBNull.Value;
                row_M["moduloID"] = System.DBNull.Value;
                row_M["tipo"] = "SC";
                row_M["modificato"] = "0";
                row_M["qta"] = "1";
                row_M["prezzo"] = speseComm;
                row_M["scontoPerc"] = 0;
                row_M["scontoFisso"] = 0;
                row_M["saldoIniziale"] = System.DBNull.Value;
                row_M["iva"] = iva;
                row_M["report"] = null;
                row_M["intestatarioID"] = System.DBNull.Value;
                row_M["pagamentoID"] = System.DBNull.Value;
                row_M["docID"] = System.DBNull.Value;
                // The intestatari follow the current first and second intestatario and their kind.
                // Only the kind's Tag letter is dropped to leave the ID.
                row_M["adulto1ID"] = (tipoIntestatario)this.addCliente1Button.Tag == tipoIntestatario.Adulto && this.cliente1Button.Tag != null && this.cliente1Button.Tag.ToString().Length > 0 ? (object)this.cliente1Button.Tag.ToString().Substring(1) : System.DBNull.Value;
                row_M["adulto2ID"] = (tipoIntestatario)this.addCliente1Button.Tag == tipoIntestatario.Adulto && this.cliente2CBox.Checked && this.cliente2Button.Tag != null && this.cliente2Button.Tag.ToString().Length > 0 ? (object)this.cliente2Button.Tag.ToString().Substring(1) : System.DBNull.Value;
                row_M["clienteID"] = (tipoIntestatario)this.addCliente1Button.Tag == tipoIntestatario.Cliente && this.cliente1Button.Tag != null && this.cliente1Button.Tag.ToString().Length > 0 ? (object)this.cliente1Button.Tag.ToString().Substring(1) : System.DBNull.Value;
                row_M["perc"] = 100;
                row_M["fisso"] = 0;
                row_M["metodoPag"] = System.DBNull.Value;
                row_M["contoID"] = System.DBNull.Value;
                row_M["descrizione"] = descrizione;
                row_M["pagato"] = "0";
                row_M["dataPagamento"] = System.DBNull.Value;
                row_M["note"] = System.DBNull.Value;

                r.Tag = new rowVoceContent(row_M, this.database);
                rowVoceContent voceCont = (rowVoceContent)r.Tag;

                r.Cells["tipo"].Value = "Spese Comm.";
                r.Cells["descrizione"].Value = descrizione;
                r.Cells["qta"].Value = Decimal.Parse(row_M["qta"].ToString()).ToString("0.00");
                r.Cells["prezzo"].Value = PagamentiUtils.getPrezzoString(Decimal.Parse(row_M["prezzo"].ToString()), false, false, false, false);
                r.Cells["tipoSconto"].Value = Decimal.Parse(row_M["scontoFisso"].ToString()) > 0 ? "€" : "%";
                r.Cells["sconto"].Value = Decimal.Parse(row_M["scontoFisso"].ToString()) > 0 ? PagamentiUtils.getPrezzoString(Decimal.Parse(row_M["scontoFisso"].ToString()), false, false, false, false) : Int32.Parse(row_M["scontoPerc"].ToString()).ToString("0");
                r.Cells["iva"].Value = Int32.Parse(row_M["iva"].ToString()).ToString("0");

                // Quantity and discount are locked as for a loaded commission voce in
                // aggiungiVoce.
                r.Cells["qta"].ReadOnly = true;
                r.Cells["qta"].Style.BackColor = Color.WhiteSmoke;
                r.Cells["tipoSconto"].ReadOnly = true;
                r.Cells["tipoSconto"].Style.BackColor = Color.WhiteSmoke;
                ((DataGridViewComboBoxCell)r.Cells["tipoSconto"]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                r.Cells["sconto"].ReadOnly = true;
                r.Cells["sconto"].Style.BackColor = Color.WhiteSmoke;

                // Centri di costo start with no reference and no ragione sociale. The reference is
                // filled in when the voce is first saved.
                voceCont.cCosto_M = new CentriCostoParam(CentriCostoUtils.TipoTabella.Intestatari, null, null, null, database);
                voceCont.getTotaliAggiornati();
                
                this.setFormInCorso = false;
                this.aggiornaTotali();
            }
        }

        /* eliminaSpeseComm
         *
         * Elimino dal documento le spese commissioni specificate per un metodo di pagamento (se presenti)
         */
        private void eliminaSpeseComm()
        {
            // Removes the first live commission voce through the elimina click logic. An unsaved
            // voce is removed from the grid; a saved one is marked eliminated.
            foreach (DataGridViewRow row in vociDGView.Rows)
            {
                if (((rowVoceContent)row.Tag).row_M["tipo"].ToString() == "SC" && !((rowVoceContent)row.Tag).voceEliminata)
                {
                    vociDGView_CellClick(vociDGView, new DataGridViewCellEventArgs(elimina.Index, row.Index));
                    return;
                }
            }
        }
        /// <summary>
        /// Moves every commission voce to the given date, both start and end, then refreshes the
        /// voce panel so its date pickers match.
        /// </summary>
        private void aggDataSpeseComm(DateTime data)
        {
            foreach (DataGridViewRow row in vociDGView.Rows)
            {
                if (((rowVoceContent)row.Tag).row_M["tipo"].ToString() == "SC")
                {
                    rowVoceContent voceCont = (rowVoceContent)row.Tag;
                    voceCont.impostaDataInizio(data);
                    voceCont.impostaDataFine(data);
                    vociDGView_SelectionChanged(null, null);
                }
            }
        }

        /* recuperaDatiMetodoPagConto
         *
         * Regole che vanno implementate per modificare il conto o gli oneri bancari
         */
        private void recuperaDatiMetodoPagConto(bool cambioConto)
        {
            // Reads the ragione sociale's payment method settings; each row links a method name to
            // a conto, a commission description, fees and iva.
            DataTable dfMetodiPag = RagSocialiUtils.getDfMetodiPag(this.ragSocialiBox.getSelectedID(), database);
            bool trovatoMetodoPagMeno1 = false;
            // First pass: a settings row for the chosen method and the current conto, where null
            // on both sides counts as a match. Its commission voce is applied.
            foreach (DataRow dfRow in dfMetodiPag.Rows)
            {
                if (dfRow["metodoPag"].ToString().CompareTo(this.metodoPagComboBox.Text) == 0)
                {
                    // Compares the method name against the combo text, and the conto ID in
                    // contoCoBox.Tag against the row's contoID.
                    if (this.contoCoBox.Tag == null && dfRow.IsNull("contoID") ||
                        this.contoCoBox.Tag != null && this.contoCoBox.Tag.ToString() == dfRow["contoID"].ToString())
                    {
                        trovatoMetodoPagMeno1 = true;
                        ContiUtils.impostaConto(this.contoCoBox, this.conti, dfRow["contoID"].ToString());
                        this.aggiungiSpeseComm(dfRow["descMetodo"].ToString(), Decimal.Parse(dfRow["speseCommissioni"].ToString()), Int32.Parse(dfRow["ivaMetodo"].ToString()));
                        break;
                    }
                }
            }
            // Se non ho trovato il metodo con lo stesso conto, continuo a cercarlo senza tenere conto del conto
            if (!trovatoMetodoPagMeno1 && !cambioConto)
            {
                foreach (DataRow dfRow in dfMetodiPag.Rows)
                {
                    if (dfRow["metodoPag"].ToString().CompareTo(this.metodoPagComboBox.Text) == 0)
                    {
                        trovatoMetodoPagMeno1 = true;
                        ContiUtils.impostaConto(this.contoCoBox, this.conti, dfRow["contoID"].ToString());
                        this.aggiungiSpeseComm(dfRow["descMetodo"].ToString(), Decimal.Parse(dfRow["speseCommissioni"].ToString()), Int32.Parse(dfRow["ivaMetodo"].ToString()));
                        break;
                    }
                }
            }

            // With no matching settings row the document gets no commission voce.
            if (!trovatoMetodoPagMeno1)
            {
                eliminaSpeseComm();
            }
            // When the method was changed and found nothing, or no conto is selected at all, the
            // conto falls back to Non specificato with a null Tag, so the save stores NULL.
            if ((!cambioConto && !trovatoMetodoPagMeno1) || (this.contoCoBox.SelectedItem == null || this.contoCoBox.SelectedItem.ToString() == string.Empty))
            {
                this.contoCoBox.Tag = null;
                this.contoCoBox.SelectedItem = "Non specificato";
            }
        }

        #region   ---------------------EVENTI----------------------------

        /// <summary>
        /// Switching ragione sociale reloads its settings, renumbers the document, offers its
        /// standard voci, and rewrites annotazioni and testo libero. It also rebuilds the conti,
        /// reapplies the payment method, and revalidates each voce's centri di costo.
        /// </summary>
        private void ragSocialiBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            insert = true;
            this.ragSociale = new RagSocialiUtils.DatiRagSociale(this.ragSocialiBox.getSelectedID(), RagSocialiUtils.TipoDati.GenerazioneDF, database);
            // A Fattura is always numbered with the box hidden. A Ricevuta shows the box, with its
            // default from the new ragione sociale.
            this.numeroCBox.Checked = this.tipoDocTBox.Text == "Fattura";
            this.numeroCBox.Visible = this.tipoDocTBox.Text == "Ricevuta";
            if (this.tipoDocTBox.Text == "Ricevuta")
            {
                this.numeroCBox.Checked = this.ragSociale.dfNumRicevuteAbilitato;
            }
            // Numbering is per ragione sociale, so a new number is requested even for an existing
            // document, whose own ID is passed along.
            this.numeroUDown.Value = DocFiscaliUtils.getNumNuovoDocFiscale(this.tipoDocTBox.Text == "Fattura" ? DocFiscale.Fattura : DocFiscale.Ricevuta, this.dataDTPicker.Value, this.ragSocialiBox.getSelectedID(), this.documentoID, this.database);
            
            // Standard voci are only offered here. Accepting adds them next to the existing voci,
            // with no check for duplicates.
            DataTable dfVociPers = RagSocialiUtils.getDfVociStandard(ragSocialiBox.getSelectedID(), database);
            if (dfVociPers != null && dfVociPers.Rows.Count > 0)
            {
                if (MessageBox.Show("Inserire le voci standard previste per la Ragione sociale selezionata?", titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    foreach (DataRow row in dfVociPers.Rows)
                    {
                        string descrizione = DFLabelUtils.repleaceLabel(database, row["descrizione"].ToString(), null, null, null, dataInizio, dataFine);
                        decimal quantita = 0;
                        decimal.TryParse(row["quantita"].ToString(), out quantita);
                        decimal prezzo = 0;
                        decimal.TryParse(row["prezzoUnita"].ToString(), out prezzo);
                        int iva = 0;
                        int.TryParse(row["iva"].ToString(), out iva);

                        aggiungiVoceGenerica(descrizione, quantita, prezzo, iva);
                    }
                }
            }
            
            // Annotazioni and testo libero are replaced by the new ragione sociale defaults,
            // discarding any text typed before.
            this.annotazioniTBox.Text = this.ragSociale.dfAnnotazioni != null ? this.ragSociale.dfAnnotazioni : "";
            this.testoFineFatturaTBox.Text = this.ragSociale.dfTestoLibero != null ? this.ragSociale.dfTestoLibero : "";

            this.aggiornaListaConti(false);
            // Called with null arguments to reapply the current payment method against the new
            // ragione sociale settings, refreshing conto and commission voce.
            this.metodoPag_SelectionChangeCommitted(null, null);

            bool errorPresente = false;
            foreach (DataGridViewRow row in this.vociDGView.Rows)
            {
                rowVoceContent voceCont = (rowVoceContent)row.Tag;
                if (voceCont.cCosto_M != null)
                {
                    // The selected count is taken before revalidation. If it shrinks, some centri
                    // di costo were not valid for the new ragione sociale.
                    int sizeOrig = voceCont.cCosto_M.selected.Count;

                    voceCont.cCosto_M.ragSocialeID = this.ragSocialiBox.getSelectedID();
                    CentriCosto centriCostoForm = new CentriCosto();
                    centriCostoForm.setParam(voceCont.cCosto_M);
                    centriCostoForm.setDatabase(database);
                    // Saving through a CentriCosto form that is never shown applies its checks to
                    // the voce's CentriCostoParam for the new ragione sociale.
                    centriCostoForm.saveButton_Click(null, null);

                    errorPresente |= (sizeOrig != voceCont.cCosto_M.selected.Count);
                }
            }
            // The box below the grid is refreshed once after all voci have been processed.
            this.centriCosto.aggiornaTestiELista(false);
            if (errorPresente)
            {
                MessageBox.Show(ResourceDocFiscali.rimozioneCentriCosto, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void metodoPag_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.insert = true;
            // A new method with cambioConto false searches twice: first for the method with the
            // current conto, then for the method alone.
            recuperaDatiMetodoPagConto(false);
        }

        /// <summary>
        /// Handles a user choice in the conto list, which also holds the special items Non
        /// specificato and Modifica lista....
        /// </summary>
        private void conto_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.insert = true;
            ComboBox cb = (ComboBox)sender;
            // Non specificato clears the conto and then looks only for a method row with no conto.
            if (cb.SelectedItem.ToString().CompareTo("Non specificato") == 0)
            {
                cb.Tag = null;
                this.recuperaDatiMetodoPagConto(true);
                return;
            }
            // Modifica lista... is not a conto. The previous conto is reselected first, then the
            // list editor opens and the list is rebuilt.
            if (cb.SelectedItem.ToString().CompareTo("Modifica lista...") == 0)
            {
                ContiUtils.impostaConto(cb, this.conti, (string)cb.Tag);
                this.aggiornaListaConti(true);
            }
            else
            {
                // conti.listaID is read by the combo's SelectedIndex, so it must stay in the same
                // order as the combo items.
                cb.Tag = this.conti.listaID[cb.SelectedIndex];
                this.recuperaDatiMetodoPagConto(true);
            }
        }

        /// <summary>
        /// Opens the picker that fits the button's Tag. The picker's selezionaId event fills the
        /// intestatario fields through the handlers below.
        /// </summary>
        private void addClienteButton_Click(object sender, EventArgs e)
        {
            this.insert = true;

            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();
            // Adults can be first or second intestatario; the handler attached depends on which
            // add button was pressed.
            if ((tipoIntestatario)((Button)sender).Tag == tipoIntestatario.Adulto)
            {
                AdultiSelect adultoSelect = new AdultiSelect();
                adultoSelect.setDatabase(this.database);
                if (sender.Equals(this.addCliente1Button))
                {
                    adultoSelect.selezionaId += adulto1_selezionaId;
                }
                else if (sender.Equals(this.addCliente2Button))
                {
                    adultoSelect.selezionaId += adulto2_selezionaId;
                }

                // The Attesa window closes before the modal picker opens, so it does not stay up
                // while the user chooses.
                attesa.Close();
                adultoSelect.ShowDialog();

                // A second intestatario dialog closed without a choice unticks the box, which
                // hides the second intestatario controls again.
                if (sender.Equals(this.addCliente2Button) && (cliente2Button.Tag == null || cliente2Button.Tag.ToString().Length == 0))
                {
                    cliente2CBox.Checked = false;
                }
            }
            else
            {
                ClientiFornitoriSelect clienteSelect = new ClientiFornitoriSelect();
                clienteSelect.setDatabase(this.database);
                // The filter limits the picker to clients.
                clienteSelect.setFilter(clientiFornitoriSearch.filterType.CLIENTI, true, true, false);
                clienteSelect.selezionaId += cliente_selezionaId;

                attesa.Close();
                clienteSelect.ShowDialog();
            }
        }

        /// <summary>
        /// A client becomes the first intestatario and excludes a second one, so the second box is
        /// unticked and hidden.
        /// </summary>
        private void cliente_selezionaId(object sender, EventArgs e)
        {
            SelectEventArgs ev = (SelectEventArgs)e;
            this.cliente1Button.Tag = "C" + ev.id;
            this.cliente1Button.Text = ev.clienteNome;
            // Unticking also hides the second intestatario buttons through
            // cliente2CBox_CheckedChanged, but their Tag stays set.
            this.cliente2CBox.Checked = false;
            this.cliente2CBox.Visible = false;

            ev.window.Close();
        }

        /// <summary>
        /// An adult first intestatario allows a second adult, so the box is shown again but left as
        /// it was.
        /// </summary>
        private void adulto1_selezionaId(object sender, EventArgs e)
        {
            SelectEventArgs ev = (SelectEventArgs)e;

            this.cliente1Button.Tag = "A" + ev.id;
            this.cliente1Button.Text = ev.cognome + " " + ev.nome;
            this.cliente2CBox.Visible = true;
                
            ev.window.Close();
        }
        private void adulto2_selezionaId(object sender, EventArgs e)
        {
            SelectEventArgs ev = (SelectEventArgs)e;

            this.cliente2Button.Tag = "A" + ev.id;
            this.cliente2Button.Text = ev.cognome + " " + ev.nome;
            // Ticking the box here runs cliente2CBox_CheckedChanged. The Tag is already set at
            // that point, so that handler does not open another picker.
            this.cliente2CBox.Checked = true;
            this.cliente2Button.Visible = true;
            this.addCliente2Button.Visible = true;
                
            ev.window.Close();
        }

        /// <summary>
        /// Opens the read-only view for the adult or client in the button's Tag. A button with an
        /// empty Tag does nothing.
        /// </summary>
        private void intestatariButton_Click(object sender, EventArgs e)
        {
            Button b = (Button)sender;

            if (b.Tag != null && b.Tag.ToString().Length > 0)
            {
                if (b.Tag.ToString().Substring(0, 1) == "A")
                {
                    AdultiVisi visi = new AdultiVisi();
                    visi.setDatabase(this.database);
                    visi.setId(b.Tag.ToString().Substring(1));
                    visi.ShowDialog();
                }
                else
                {
                    ClientiFornitoriVisi visi = new ClientiFornitoriVisi();
                    visi.setDatabase(this.database);
                    visi.setId(b.Tag.ToString().Substring(1));
                    visi.ShowDialog();
                }
            }
        }

        private void cliente2CBox_CheckedChanged(object sender, EventArgs e)
        {
            // The second intestatario buttons show only while the box is ticked and an adult is
            // stored in the Tag.
            this.cliente2Button.Visible = cliente2CBox.Checked && cliente2Button.Tag != null && cliente2Button.Tag.ToString().Length > 0;
            this.addCliente2Button.Visible = cliente2CBox.Checked && cliente2Button.Tag != null && cliente2Button.Tag.ToString().Length > 0;

            if (cliente2CBox.Checked)
            {
                // Ticking the box with no second adult yet opens the picker at once. If it is
                // closed without a choice, addClienteButton_Click unticks the box again.
                if (this.cliente2Button.Tag == null || this.cliente2Button.Tag.ToString().Length == 0)
                {
                    this.addClienteButton_Click(this.addCliente2Button, null);
                }
            }
            if (!cliente2CBox.Checked)
            {
                this.cliente2Button.Visible = false;
                this.addCliente2Button.Visible = false;
            }
            

        }

        /// <summary>
        /// Fills the voce panel (period, centri di costo, info, note, report button) from the
        /// selected voce, or empties and disables it when none is selected.
        /// </summary>
        private void vociDGView_SelectionChanged(object sender, EventArgs e)
        {
            // Ignored while data is being loaded. Loaders call this method with null arguments
            // once they have finished.
            if (this.setFormInCorso) { return; }

            if (this.vociDGView.SelectedRows.Count < 1)
            {
                this.panelAvanzate.Enabled = false;
                this.vociDataInizioNascondiLabel.Visible = true;
                this.vociDataFineNascondiLabel.Visible = true;
                // With no selection the centri di costo box is reset to empty settings for the
                // current ragione sociale.
                this.centriCosto.setParam(CentriCostoUtils.TipoTabella.Intestatari, null, this.ragSocialiBox.getSelectedID());
                this.opzAvanzateButton.Text = "Altre Opzioni...";
                this.opzAvanzateButton.Enabled = false;
                this.infoLabel.Text = "";
                this.noteVoceTBox.Text = "";
                
                return;
            }

            // Raised while the panel is filled, so the ValueChanged and TextChanged handlers of
            // the date pickers and the note box do not write the loaded values back into the voce.
            this.changingSelectedRow = true;
            rowVoceContent voceCont = (rowVoceContent)vociDGView.SelectedRows[0].Tag;
            DataRow selectedRow = voceCont.row_M;

            this.panelAvanzate.Enabled = true;
            this.vociDataInizioNascondiLabel.Visible = false;
            this.vociDataFineNascondiLabel.Visible = false;
            this.vociDataInizioDTPicker.Value = (DateTime)selectedRow["dataInizio"];
            this.vociDataFineDTPicker.Value = (DateTime)selectedRow["dataFine"];
            this.centriCosto.setParam(voceCont.cCosto_M);
            this.opzAvanzateButton.Enabled = selectedRow["tipo"].ToString() == "PS";
            // For a PS voce the button shows the automatic report, or offers to restore automatic
            // counting once the count was edited by hand. Other voci get a disabled Altre
            // Opzioni... button.
            this.opzAvanzateButton.Text = selectedRow["tipo"].ToString() == "PS" ? selectedRow["modificato"].ToString() == "0" ? "Report calcolo automatico" : "Ripristina calcolo automatico" : "Altre Opzioni...";
            this.infoLabel.Text = selectedRow.IsNull("bimboID") ? "" : "Bambino: " + selectedRow["bimboNome"].ToString() + " " + selectedRow["bimboCognome"].ToString();
            this.infoLabel.Text += selectedRow.IsNull("servizioID") ? "" : "\nServizio: " + selectedRow["servizioNome"].ToString();
            this.infoLabel.Text += selectedRow.IsNull("moduloID") ? "" : "\nModulo orario: " + selectedRow["moduloNome"].ToString();
            // The type line is shown only for servizio voci: PB as Prezzo base, PS as Erogazioni,
            // PR as Ricarica.
            this.infoLabel.Text += selectedRow.IsNull("servizioID") ? "" : selectedRow["tipo"].ToString() == "PB" ? "\nTipo: Prezzo base" : selectedRow["tipo"].ToString() == "PS" ? "\nTipo: Erogazioni" : selectedRow["tipo"].ToString() == "PR" ? "\nTipo: Ricarica" : "";
            this.infoLabel.Text += selectedRow.IsNull("moduloID") ? "" : "\nTipo: " + selectedRow["moduloTipo"].ToString();
            this.infoLabel.Text += selectedRow["tipo"].ToString() == "SC" ? "Spese commissioni" : "";
            this.noteVoceTBox.Text = selectedRow["note"].ToString();

            this.vociDataInizioDTPicker.Enabled = !voceCont.readOnly();
            this.vociDataFineDTPicker.Enabled = !voceCont.readOnly();
            // A read-only voce cannot change its period or restore counting. The report of an
            // automatic count can still be opened.
            this.opzAvanzateButton.Enabled = (!voceCont.readOnly() && selectedRow["tipo"].ToString() == "PS") || this.opzAvanzateButton.Text == "Report calcolo automatico";
            this.changingSelectedRow = false;

        }

        private void centriCosto_SelectionChangeCommitted(object sender, EventArgs e)
        {
            insert = true;
        }

        // Writes a corrected value back into the edited cell. Mono raises CellValueChanged again
        // even when the value does not change, so the value is written only when it differs,
        // otherwise the handler would call itself without end.
        private static void correggiValore(DataGridViewCell cell, string valore)
        {
            if (!valore.Equals(cell.Value))
                cell.Value = valore;
        }

        /// <summary>
        /// Checks a cell the user edited, rounds or clamps it, and stores the result in the voce. A
        /// value that does not parse is replaced by the voce's stored value and a message is shown.
        /// Totals are recomputed at the end.
        /// </summary>
        private void vociDGView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Verifica errori
            if (e.ColumnIndex == this.descrizione.Index && e.RowIndex != -1 && this.vociDGView.Rows[e.RowIndex].Tag != null && ((rowVoceContent)this.vociDGView.Rows[e.RowIndex].Tag).row_M["tipo"].ToString() != "SC")
            {
                // Runs before the setFormInCorso guard, so rows filled by code also get or lose
                // the error mark. Commission voci are exempt, so an empty commission description
                // does not block saving.
                this.vociDGView["descrizione", e.RowIndex].ErrorText = this.vociDGView["descrizione", e.RowIndex].Value != null && this.vociDGView["descrizione", e.RowIndex].Value.ToString().Length > 0 ? "" : "Inserire una descrizione";
            }

            // Cell writes made while loading or recounting stop here. Only user edits reach the
            // voce and mark the document changed.
            if (setFormInCorso) { return; }
            this.insert = true;

			rowVoceContent voceCont = (rowVoceContent)this.vociDGView.Rows[e.RowIndex].Tag;
			DataRow row = voceCont.row_M;
            
            if (e.ColumnIndex == this.descrizione.Index)
            {
                voceCont.impostaDescrizione(this.vociDGView["descrizione", e.RowIndex].Value != null ? this.vociDGView["descrizione", e.RowIndex].Value.ToString() : "");
            }
            
            decimal _qta;
            if (e.ColumnIndex == this.qta.Index)
            {
                if (vociDGView["qta", e.RowIndex].Value != null && Decimal.TryParse(this.vociDGView["qta", e.RowIndex].Value.ToString(), out _qta))
                {
                    // Rounds to two decimals with banker's rounding: 2.345 becomes 2.34, and 2.355
                    // becomes 2.36.
                    _qta = Decimal.Round(_qta, 2);
                    correggiValore(this.vociDGView["qta", e.RowIndex], _qta.ToString("0.00"));
                    voceCont.impostaQta(_qta);

                    // Typing a quantity on an automatically counted PS voce switches it to a
                    // manual count. From then on date changes no longer recount it.
                    if (row["tipo"].ToString() == "PS" && row["modificato"].ToString() == "0")
                    {
                        voceCont.impostaModificato("1");
                        setModificato(this.vociDGView.Rows[e.RowIndex]);
                    }
                }
                else
                {
                    // An unreadable quantity is replaced by the voce's stored quantity, formatted
                    // with two decimals.
                    vociDGView["qta", e.RowIndex].Value = Decimal.Parse(row["qta"].ToString()).ToString("0.00");
                    MessageBox.Show(ResourceDocFiscali.docFiscaliIns_QtaNonValida, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            
            decimal _prezzo;
            if (e.ColumnIndex == this.prezzo.Index)
            {
                if (vociDGView["prezzo", e.RowIndex].Value != null && Decimal.TryParse(this.vociDGView["prezzo", e.RowIndex].Value.ToString(), out _prezzo))
                {
                    // The price is reformatted through getPrezzoString; correggiValore writes it
                    // only when the text differs.
                    correggiValore(vociDGView["prezzo", e.RowIndex], PagamentiUtils.getPrezzoString(_prezzo, false, false, false, false));
                    voceCont.impostaPrezzo(_prezzo);

                    if (row["tipo"].ToString() == "PS" && row["modificato"].ToString() == "0")
                    {
                        voceCont.impostaModificato("1");
                        setModificato(this.vociDGView.Rows[e.RowIndex]);
                    }
                }
                else
                {
                    _prezzo = Decimal.Parse(row["prezzo"].ToString());
                    correggiValore(vociDGView["prezzo", e.RowIndex], PagamentiUtils.getPrezzoString(_prezzo, false, false, false, false));
                    MessageBox.Show(ResourceDocFiscali.docFiscaliIns_PrezzoNonValido, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            decimal _sconto;
            decimal _prezzo_sconto;
            int _scontoPercent;
            // Changing the discount type converts the current discount using the cell's price.
            // Writing the sconto cell raises CellValueChanged for that column, whose branch below
            // rounds, clamps and stores the converted value.
            if (e.ColumnIndex == this.tipoSconto.Index)
            {
                if (Decimal.TryParse(this.vociDGView["prezzo", e.RowIndex].Value.ToString(), out _prezzo_sconto) && Decimal.TryParse(this.vociDGView["sconto", e.RowIndex].Value.ToString(), out _sconto))
                {
                    if (this.vociDGView["tipoSconto", e.RowIndex].Value.ToString() == "%")
                    {
                        // Euro to percent: discount over price times 100, rounded. For example,
                        // price 40 with a 6 euro discount gives 15. A price of 0 gives 0, and
                        // results are kept within 0 to 100.
                        _scontoPercent = _prezzo_sconto != 0 ? Int32.Parse(Decimal.Round(_sconto / _prezzo_sconto * 100, 0).ToString()) : 0;
                        if (_scontoPercent >= 0 && _scontoPercent <= 100) { this.vociDGView["sconto", e.RowIndex].Value = _scontoPercent.ToString("0"); }
                        else if (_scontoPercent > 100) { this.vociDGView["sconto", e.RowIndex].Value = 100.ToString("0"); }
                        else { this.vociDGView["sconto", e.RowIndex].Value = 0.ToString("0"); }
                    }
                    else
                    {
                        // Percent to euro: price times percentage over 100. For example, price 40
                        // at 15 percent gives 6.
                        this.vociDGView["sconto", e.RowIndex].Value = PagamentiUtils.getPrezzoString(_prezzo_sconto * _sconto / 100, false, false, false, false);
                    }
                }
                // Stores the type and the value now shown in the sconto cell, whether or not a
                // conversion took place.
                voceCont.impostaSconto(this.vociDGView["tipoSconto", e.RowIndex].Value.ToString(), Decimal.Parse(this.vociDGView["sconto", e.RowIndex].Value.ToString()));
            }
            if (e.ColumnIndex == this.sconto.Index)
            {
                if (this.vociDGView["sconto", e.RowIndex].Value != null && Decimal.TryParse(vociDGView["sconto", e.RowIndex].Value.ToString(), out _sconto))
                {
                    // Euro discounts keep three decimals, percentages none, both with banker's
                    // rounding. For example, 1.2345 euro becomes 1.234 and 12.6 percent becomes
                    // 13.
                    _sconto = this.vociDGView["tipoSconto", e.RowIndex].Value.ToString() == "€" ? Decimal.Round(_sconto, 3) : Decimal.Round(_sconto, 0);
                    // A percentage is then clamped to the range 0 to 100: 150 becomes 100 and -5
                    // becomes 0.
                    _sconto = this.vociDGView["tipoSconto", e.RowIndex].Value.ToString() == "%" && _sconto > 100 ? 100 : _sconto;
                    _sconto = this.vociDGView["tipoSconto", e.RowIndex].Value.ToString() == "%" && _sconto < 0 ? 0 : _sconto;
                    if (this.vociDGView["tipoSconto", e.RowIndex].Value.ToString() == "€")
                    {
                        correggiValore(this.vociDGView["sconto", e.RowIndex], PagamentiUtils.getPrezzoString(_sconto, false, false, false, false));
                    }
                    else
                    {
                        correggiValore(this.vociDGView["sconto", e.RowIndex], _sconto.ToString("0"));
                    }
                    voceCont.impostaSconto(this.vociDGView["tipoSconto", e.RowIndex].Value.ToString(), _sconto);
                }
                else
                {
                    // An unreadable discount is replaced by the stored fixed amount in euro, or by
                    // the stored percentage.
                    _sconto = Decimal.Parse(row["scontoFisso"].ToString());
                    if (this.vociDGView["tipoSconto", e.RowIndex].Value.ToString() == "€")
                    {
                        correggiValore(this.vociDGView["sconto", e.RowIndex], PagamentiUtils.getPrezzoString(_sconto, false, false, false, false));
                    }
                    else
                    {
                        this.vociDGView["sconto", e.RowIndex].Value = Decimal.Parse(row["scontoPerc"].ToString()).ToString("0");
                    }
                    MessageBox.Show(ResourceDocFiscali.docFiscaliIns_ScontoNonValido, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            decimal _iva;
            if (e.ColumnIndex == this.iva.Index)
            {
                if (vociDGView["iva", e.RowIndex].Value != null && Decimal.TryParse(vociDGView["iva", e.RowIndex].Value.ToString(), out _iva))
                {
                    // Iva is rounded to a whole percentage with banker's rounding, then clamped to
                    // the range 0 to 100. For example, 22.5 becomes 22 and 23.5 becomes 24.
                    _iva = Decimal.Round(_iva, 0);
                    _iva = (_iva < 0 ? 0 : _iva);
                    _iva = (_iva > 100 ? 100 : _iva);
                    correggiValore(vociDGView["iva", e.RowIndex], _iva.ToString("0"));
                    voceCont.impostaIva(_iva);
                }
                else
                {
                    vociDGView["iva", e.RowIndex].Value = Decimal.Parse(row["iva"].ToString()).ToString("0");
                    MessageBox.Show(ResourceDocFiscali.docFiscaliIns_IvaNonValida, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            this.aggiornaTotali();

        }

        /// <summary>
        /// A click on the elimina column toggles the voce. Other code simulates this click to
        /// remove or restore commission voci.
        /// </summary>
        private void vociDGView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == elimina.Index && e.RowIndex >= 0 && e.RowIndex < vociDGView.Rows.Count)
            {
                insert = true;
                
                rowVoceContent voceCont = (rowVoceContent)vociDGView.Rows[e.RowIndex].Tag;

                if (!voceCont.voceEliminata)
                {
                    // Se ho aggiunto una nuova riga e non ho salvato, non devo mostrare nessun messaggio d'errore ma cancello la riga
                    if (voceCont.row_M.IsNull("ID") || voceCont.row_M["ID"].ToString().Length == 0)
                    {
                        // Removing the row drops its rowVoceContent, so nothing is written for it
                        // on save.
                        vociDGView.Rows.RemoveAt(e.RowIndex);
                    }
                    else
                    {
                        // A saved voce is only marked: it is struck through and its icon becomes
                        // the restore image. saveModify_ErrorString deletes or detaches it on
                        // save, and a second click undoes the mark.
                        voceCont.voceEliminata = true;
                        vociDGView.Rows[e.RowIndex].DefaultCellStyle.Font = new Font(vociDGView.DefaultCellStyle.Font, FontStyle.Strikeout);
                        ((DataGridViewImageCell)vociDGView["elimina", e.RowIndex]).Value = global::InfoNido_Admin.Properties.Resources.Ripristina_15x;
                    }
                }
                else
                {
                    voceCont.voceEliminata = false;
                    vociDGView.Rows[e.RowIndex].DefaultCellStyle.Font = new Font(vociDGView.DefaultCellStyle.Font, FontStyle.Regular);
                    ((DataGridViewImageCell)vociDGView["elimina", e.RowIndex]).Value = global::InfoNido_Admin.Properties.Resources.X_15x;
                }
                this.aggiornaTotali();
            }
        }

        /// <summary>
        /// A click outside any row clears the selection, which empties and disables the voce panel
        /// through SelectionChanged.
        /// </summary>
        private void vociDGView_MouseClick(object sender, MouseEventArgs e)
        {
            if (vociDGView.HitTest(e.X, e.Y).RowIndex == -1)
            {
                this.changingSelectedRow = true;
                this.vociDGView.ClearSelection();
                this.changingSelectedRow = false;
            }
        }

        private void vociDataInizioDTPicker_ValueChanged(object sender, EventArgs e)
        {
            // Skips changes made while the panel is being filled, or when no voce is selected.
            if (this.changingSelectedRow || this.vociDGView.SelectedRows.Count == 0) { return; }

            ((rowVoceContent)this.vociDGView.SelectedRows[0].Tag).impostaDataInizio(this.vociDataInizioDTPicker.Value);
            // A new period start recounts an automatic PS voce for the new range and refreshes the
            // totals.
            aggiornaConteggiAutomaticiVoce();
            insert = true;
        }

        private void vociDataFineDTPicker_ValueChanged(object sender, EventArgs e)
        {
            if (this.changingSelectedRow || this.vociDGView.SelectedRows.Count == 0) { return; }

            ((rowVoceContent)this.vociDGView.SelectedRows[0].Tag).impostaDataFine(this.vociDataFineDTPicker.Value);
            // The same recount for a new period end.
            aggiornaConteggiAutomaticiVoce();
            insert = true;
        }

        private void noteVoceTBox_TextChanged(object sender, EventArgs e)
        {
            // Note text typed in the panel is stored straight into the selected voce.
            if (this.changingSelectedRow || this.vociDGView.SelectedRows.Count == 0) { return; }

            ((rowVoceContent)this.vociDGView.SelectedRows[0].Tag).impostaNote(this.noteVoceTBox.Text);
            insert = true;
        }

        /// <summary>
        /// For an automatically counted PS voce, opens the stored XML report in a dialog. For a PS
        /// voce edited by hand, restores automatic counting instead.
        /// </summary>
        private void opzAvanzateButton_Click(object sender, EventArgs e)
        {
            if (this.vociDGView.SelectedRows.Count == 0) { return; }

            rowVoceContent voceCont = (rowVoceContent)vociDGView.SelectedRows[0].Tag;
            DataRow row = voceCont.row_M;

            // The two branches exclude each other, because the first does not change modificato.
            if (row["tipo"].ToString() == "PS" && row["modificato"].ToString() == "0")
            {
                TotPresenzeServiziView tot = new TotPresenzeServiziView();

                if (!row.IsNull("servizioID"))
                {
                    tot.formType = TotPresenzeServiziView.FormType.Servizi;
                    tot.reportData = DocFiscaliUtils.qtaServizioXmlToDS(row["report"].ToString(), true);
                    tot.servizio = row["servizioNome"].ToString() + " (Erogazioni)";
                }
                else
                {
                    tot.formType = TotPresenzeServiziView.FormType.Presenze;
                    tot.reportData = DocFiscaliUtils.totPresenzeXmlToDS(row["report"].ToString(), true);
                }
                tot.nomeCognome = row["bimboNome"].ToString() + " " + row["bimboCognome"].ToString();
                tot.dataStart = (DateTime)row["dataInizio"];
                tot.dataStop = (DateTime)row["dataFine"];
                // The report dialog gets the MDI parent of the form hosting this control, for any
                // windows it opens.
                tot.mainForm = this.ParentForm.MdiParent;
                tot.setIva(Decimal.Parse(row["iva"].ToString()));
                tot.ShowDialog();
            }
            // Restoring clears the manual flag and the yellow marks, recounts for the voce's
            // period, and refreshes the panel so the button reads Report calcolo automatico again.
            if (row["tipo"].ToString() == "PS" && row["modificato"].ToString() == "1")
            {
                voceCont.impostaModificato("0");
                resetModificato(vociDGView.SelectedRows[0]);
                this.aggiornaConteggiAutomaticiVoce();

                vociDGView_SelectionChanged(null, null);
                insert = true;
            }
        }

        private void dataPagCBox_CheckStateChanged(object sender, EventArgs e)
        {
            // Enabling and the cover label are updated before the guard, so they also follow the
            // box state set while loading.
            this.dataPagDTPicker.Enabled = dataPagCBox.CheckState == CheckState.Checked;
            this.dataPagNascondiLabel.Visible = !(dataPagCBox.CheckState == CheckState.Checked);

            if (setFormInCorso) { return; }
            this.insert = true;
        }

        private void pagatoCBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (setFormInCorso) { return; }
            this.insert = true;
        }

        private void dataPagDTPicker_ValueChanged(object sender, EventArgs e)
        {
            if (setFormInCorso) { return; }
            this.insert = true;
        }

        private void dataDTPicker_ValueChanged(object sender, EventArgs e)
        {
            if (setFormInCorso) { return; }
            insert = true;

            // Commission voci move with the document date.
            aggDataSpeseComm(this.dataDTPicker.Value);

            // While no due date is set, the picker follows data plus 15 days. Any due date earlier
            // than the new data is pushed up to it.
            if (!this.dataScadCheckBox.Checked)
            {
                this.dataScadenzaDTPicker.Value = this.dataDTPicker.Value.AddDays(15);
            }
            if (this.dataScadenzaDTPicker.Value < this.dataDTPicker.Value)
            {
                this.dataScadenzaDTPicker.Value = this.dataDTPicker.Value;
            }

            // Only a new document is renumbered from the new date. A saved document keeps its
            // number unless autoNumButton is used.
            if (this.documentoID == null)
            {
                this.numeroUDown.Value = DocFiscaliUtils.getNumNuovoDocFiscale(this.tipoDocTBox.Text == "Fattura" ? DocFiscale.Fattura : DocFiscale.Ricevuta, this.dataDTPicker.Value, this.ragSocialiBox.getSelectedID(), this.documentoID, this.database);
            }
        }

        private void dataScadenzaDTPicker_ValueChanged(object sender, EventArgs e)
        {
            if (setFormInCorso) { return; }
            this.insert = true;

            // A due date moved before data pulls data back to it. That runs
            // dataDTPicker_ValueChanged, which renumbers a new document and moves commission voci.
            if (this.dataDTPicker.Value > this.dataScadenzaDTPicker.Value)
            {
                this.dataDTPicker.Value = this.dataScadenzaDTPicker.Value;
            }
        }

        private void numeroUDown_ValueChanged(object sender, EventArgs e)
        {
            if (setFormInCorso) { return; }
            this.insert = true;
        }

        private void dataScadCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.dataScadenzaDTPicker.Enabled = this.dataScadCheckBox.Checked;
            this.dataScadNascondiLabel.Visible = !this.dataScadCheckBox.Checked;

            if (setFormInCorso) { return; }
            this.insert = true;
        }

        private void numeroCBox_CheckedChanged(object sender, EventArgs e)
        {
            // The number field and the automatic numbering button are usable only while the
            // document is numbered. The cover label hides the number otherwise.
            this.numeroUDown.Enabled = this.numeroCBox.Checked;
            this.numeroNascondiLabel.Visible = !this.numeroCBox.Checked;
            this.autoNumButton.Enabled = this.numeroCBox.Checked;

            if (setFormInCorso) { return; }
            this.insert = true;
        }

        /// <summary>
        /// Opens the add-voce dialog for the current ragione sociale, intestatari and child. The
        /// dialog adds rows by calling back into this control through its docFiscaliInsert
        /// reference.
        /// </summary>
        private void addVoceButton_Click(object sender, EventArgs e)
        {
            DocFiscaliAddVoce voce = new DocFiscaliAddVoce();
            voce.docFiscaliInsert = this;
            voce.setDatabase(this.database);
            voce.setRagSociale(this.ragSocialiBox.getSelectedID());
            // The child comes from the selected voce, else from the first voce, else null.
            string _bimboID = this.vociDGView.SelectedRows.Count > 0 && !((rowVoceContent)this.vociDGView.SelectedRows[0].Tag).row_M.IsNull("bimboID") ? ((rowVoceContent)this.vociDGView.SelectedRows[0].Tag).row_M["bimboID"].ToString() : (this.vociDGView.Rows.Count > 0 && !((rowVoceContent)this.vociDGView.Rows[0].Tag).row_M.IsNull("bimboID") ? ((rowVoceContent)this.vociDGView.Rows[0].Tag).row_M["bimboID"].ToString() : null);
            string _adulto1ID = this.cliente1Button.Tag != null && this.cliente1Button.Tag.ToString().Length > 1 && this.cliente1Button.Tag.ToString().Substring(0, 1) == "A" ? this.cliente1Button.Tag.ToString().Substring(1) : null;
            string _adulto2ID = this.cliente2CBox.Checked && this.cliente2Button.Tag != null && this.cliente2Button.Tag.ToString().Length > 1 ? this.cliente2Button.Tag.ToString().Substring(1) : null;
            string _clienteID = this.cliente1Button.Tag != null && this.cliente1Button.Tag.ToString().Length > 1 && this.cliente1Button.Tag.ToString().Substring(0, 1) == "C" ? this.cliente1Button.Tag.ToString().Substring(1) : null;
            voce.setIntestatari(_adulto1ID, _adulto2ID, _clienteID);
            voce.setBambino(_bimboID);

            // The row count is kept so that, if the dialog added rows, the last one can be
            // selected and the voce panel refreshed.
            int numOfCurrentRow = this.vociDGView.Rows.Count;
            voce.ShowDialog();

            if (numOfCurrentRow < this.vociDGView.Rows.Count)
            {
                this.vociDGView.Rows[this.vociDGView.Rows.Count - 1].Selected = true;
                vociDGView_SelectionChanged(null, null);
            }
        }

        /// <summary>
        /// A disabled ragione sociale box is hidden together with its title label.
        /// </summary>
        private void ragSocialiBox_EnabledChanged(object sender, EventArgs e)
        {
            this.ragSocialeTitoloLabel.Visible = this.ragSocialiBox.Enabled;
            this.ragSocialiBox.Visible = this.ragSocialiBox.Enabled;
        }

        /// <summary>
        /// Asks for the next number for the current type, date and ragione sociale, passing the
        /// current document ID.
        /// </summary>
        private void autoNumButton_Click(object sender, EventArgs e)
        {
            this.numeroUDown.Value = DocFiscaliUtils.getNumNuovoDocFiscale(this.tipoDocTBox.Text == "Fattura" ? DocFiscale.Fattura : DocFiscale.Ricevuta, this.dataDTPicker.Value, this.ragSocialiBox.getSelectedID(), this.documentoID, this.database);
        }

        /// <summary>
        /// Hovering a price cell shows, as a tooltip, the price with its iva formatted by
        /// getTotaleIvatoString. The tooltip is cleared when either cell does not parse.
        /// </summary>
        private void vociDGView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != this.prezzo.Index || e.RowIndex < 0 || e.RowIndex >= vociDGView.Rows.Count) { return; }
            decimal prezzo;
            decimal iva;

            if (this.vociDGView["prezzo", e.RowIndex].Value != null && this.vociDGView["iva", e.RowIndex].Value != null && Decimal.TryParse(this.vociDGView["prezzo", e.RowIndex].Value.ToString(), out prezzo) && Decimal.TryParse(this.vociDGView["iva", e.RowIndex].Value.ToString(), out iva))
            {
                vociDGView["prezzo", e.RowIndex].ToolTipText = PagamentiUtils.getTotaleIvatoString(prezzo, iva, true, true, false);
            }
            else
            {
                vociDGView["prezzo", e.RowIndex].ToolTipText = "";
            }
        }

        /// <summary>
        /// Every key press in the payment method and conto lists is swallowed. A choice can then
        /// only be made with the mouse, which raises SelectionChangeCommitted.
        /// </summary>
        private void comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
        }

        #endregion
    }
}
