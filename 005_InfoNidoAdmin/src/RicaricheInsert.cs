/*
 * Runs a dialog that adds a new prepaid top-up (a 'PR' payment) for one child, or edits an
 * existing one. The caller must call setDatabase first and then setNew or setModify before the
 * form is shown, because both setup methods and the handlers they trigger query the database.
 * Choosing an item in serviziCoBox loads its VAT rate and default price, then recomputes the
 * initial balance from earlier top-ups. Edits raise the modify or modifyPagato flags. On save,
 * ctrlScheda checks for a top-up with the same date and for later ones. Then newInsert builds a
 * payment from the contract rows, or saveModify writes the edited fields into pagRicarica. Finally
 * the calling ricaricheSearchInsert refreshes its list and the form closes.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using InfoAsiloComponents;
using InfoNido;
using InfoNido_Admin.Ricariche;
using InfoNido_Admin.Properties;
using MySql.Data.MySqlClient;

#endregion

namespace InfoNido_Admin
{
    /// <summary>
    ///     Classe Form di gestione dei pagamenti Ricariche
    /// </summary>
    public class RicaricheInsert : Form
    {
        /* costanti */

        #region Constants

        private const string titoloForm = "Ricariche";

        #endregion

        /* variabili di stato */

        #region State Variables

        private InfoNidoDB database;
        /// <summary>
        /// Picks the insert or modify path in ctrlScheda, calcolaSaldoIniziale,
        /// aggiornamentoAutomatico and saveButton_Click.
        /// </summary>
        private FormState formState;
        /// <summary>
        /// The calling form. After a successful save it is asked to reload its list and show
        /// ricaricaID, so it must be set before Save is clicked.
        /// </summary>
        private ricaricheSearchInsert ricaricheSearchInsert;

        #endregion

        /* altre variabili */

        #region Other Variables

        private string bimboID;
        /// <summary>
        /// Null in insert mode until newInsert stores the ID returned by emettiPagamento_ReturnID.
        /// In modify mode it is the payment being edited, and that row is excluded from the
        /// duplicate checks and from the balance of earlier top-ups.
        /// </summary>
        private string ricaricaID;
        /// <summary>
        /// Date part of the database's forced current time, taken in setDatabase. It is the default
        /// emission date for a new top-up.
        /// </summary>
        private DateTime oggi;
        /// <summary>
        /// Filled by setModify only when PagamentiUtils.getContentPag finds the payment. saveModify
        /// writes the edited values into it and saves it.
        /// </summary>
        private rowPagContent pagRicarica;
        /// <summary>
        /// True when the loaded paid state was Checked or Indeterminate. saveModify uses it to ask
        /// for confirmation before overwriting a payment already marked as paid.
        /// </summary>
        private bool pagEraPagato;

        #endregion

        /* controlli */

        #region Control Variables

        private bool modify;
        /// <summary>
        /// modify is raised by the item, amount, date and balance controls, and modifyPagato by the
        /// paid and payment-date controls. Both are cleared at the end of setNew and setModify,
        /// because setting control values there fires the same handlers.
        /// </summary>
        private bool modifyPagato;
        /// <summary>
        /// Three-state answer to the auto-update question: -1 means not asked yet, 1 means update,
        /// 0 means keep the current values. setModify holds it at 1 while loading, so the handlers
        /// fired by loading recompute without showing a prompt.
        /// </summary>
        private int autoAggiornamento = -1;

        #endregion

        #region Designer Variables

        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private FlowLayoutPanel rightFlowLayoutPanel;
        private Button annullaButton;
        private Button saveButton;
        private FlowLayoutPanel leftFlowLayoutPanel;
        private Panel backPanel;
        public DateTimePicker dataScadDTPicker;
        public DateTimePicker dataEmissioneDTPicker;
        private Label label2;
        private ComboBox serviziCoBox;
        private Label label3;
        private Label importoIvatoLabel;
        private Label label14;
        private Label importoLabel;
        private CheckBox dataScadCheckBox;
        private Label contrattoLabel;
        private Label dataScadNascondiLabel;
        private Button saldoInizialeButton;
        private PrezzoBox saldoInizialeNUDown;
        private PrezzoBox importoNUDown;
        private Label separatorLabel;
        private Label saldoInizialeIvatoLabel;
        private Label dataPagNascondiLabel;
        private DateTimePicker dataPagDTPicker;
        private CheckBox dataPagCBox;
        private CheckBox pagatoCBox;
        private Label label1;

        #endregion

        /// <summary>
        ///     Stato del form
        /// </summary>
        private enum FormState
        {
            /// <summary>
            /// Inserisci saves through newInsert with the item list enabled. Modifica saves through
            /// saveModify with the single item locked.
            /// </summary>
            Inserisci = 0,
            Modifica = 1
        }

        #region GenericMethods

        /// <summary>
        ///     Costruttore
        /// </summary>
        public RicaricheInsert()
        {
            // Must run first, because the tooltip below attaches to saldoInizialeButton, which
            // this call creates.
            InitializeComponent();
            var ttHint = new ToolTip
            {
                IsBalloon = false,
                ToolTipIcon = ToolTipIcon.None
            };
            // set up the ToolTip text for the widgets
            ttHint.SetToolTip(saldoInizialeButton, "Calcola automaticamente il saldo iniziale");
        }

        /// <summary>
        ///     Aggiorna il database
        /// </summary>
        /// <param name="db">valore del database</param>
        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            // Keeping only the date means a new top-up defaults to midnight of the database's
            // current day.
            oggi = database.getCurrentForcedTime().Date;
        }

        /// <summary>
        ///     Settaggio del form nella modalità di creazione di una nuova ricarica
        /// </summary>
        public void setNew(ricaricheNewParam param, ricaricheSearchInsert seachInsert)
        {
            // Insert mode: ricaricaID stays null until newInsert succeeds.
            formState = FormState.Inserisci;
            ricaricheSearchInsert = seachInsert;
            ricaricaID = null;
            // bimboID is set before SelectedIndex, because the selection handler computes the
            // child's balance from it.
            bimboID = param.bimboID;
            dataScadCheckBox.Checked = false;
            // The items come from the caller, and param.selectedIndex must be a valid index into
            // them.
            serviziCoBox.Items.AddRange(param.objRicaricaItems);
            serviziCoBox.Enabled = true;
            // Setting the index fires serviziCoBox_SelectedIndexChanged. In insert mode that
            // handler resets both dates to oggi and the amount to zero, loads VAT and the default
            // price, and recomputes the balance.
            serviziCoBox.SelectedIndex = param.selectedIndex;
            // Cleared after the selection handler has set modify, so an untouched new form closes
            // without the unsaved-changes prompt.
            modify = false;
            modifyPagato = false;
        }

        /// <summary>
        ///     Settaggio del form nella modalità di modifica di una ricarica
        /// </summary>
        /// <param name="_ricaricaID">Il valore dell'ID della ricarica da modificare</param>
        /// <param name="item">Oggetto ricaricaItem</param>
        /// <param name="seachInsert">ricaricheSearchInsert caller</param>
        public void setModify(string _ricaricaID, objRicaricaItem item, ricaricheSearchInsert seachInsert)
        {
            // Modify mode: later handlers exclude this ricaricaID from duplicate and balance
            // queries.
            formState = FormState.Modifica;
            // Forces auto-update on while controls are loaded, so the handlers triggered below do
            // not ask the user.
            autoAggiornamento = 1;
            ricaricheSearchInsert = seachInsert;
            ricaricaID = _ricaricaID;
            // dataScadCheckBox
            dataScadCheckBox.Checked = false;
            // serviziCoBox
            serviziCoBox.Items.Add(item);
            // The item cannot change when editing, so only the one item of the loaded payment is
            // listed.
            serviziCoBox.Enabled = false;
            // Fires the selection handler, which sets the VAT Tag and a default price. The stored
            // values assigned below then replace the price and balance.
            serviziCoBox.SelectedIndex = 0;

            // seleziono i dati di pagamento
            pagRicarica = null;
            // The controls are filled from the stored row only when the payment is found.
            if (PagamentiUtils.getContentPag(ricaricaID, out pagRicarica, database))
            {
                var r = pagRicarica.getRowPagamento();

                // bimboID
                bimboID = r["bimboID"].ToString();
                // dataInizio
                dataEmissioneDTPicker.Value = (DateTime) r["dataInizio"];
                // dataScadenza
                if (r["dataScadenza"] == DBNull.Value)
                {
                    // A missing due date still shows emission plus one year in the picker, but
                    // with the box unchecked, so saveModify stores DateTime.MinValue as 'no due
                    // date'.
                    dataScadDTPicker.Value = dataEmissioneDTPicker.Value.AddYears(1);
                    dataScadCheckBox.Checked = false;
                }
                else
                {
                    dataScadDTPicker.Value = (DateTime) r["dataScadenza"];
                    dataScadCheckBox.Checked = true;
                }
                // prezzo
                importoNUDown.Value = decimal.Parse(r["prezzo"].ToString());
                // saldoIniziale
                saldoInizialeNUDown.Value = decimal.Parse(r["saldoIniziale"].ToString());

                // pagato
                pagatoCBox.CheckState = pagRicarica.isPagato_CheckState();
                // When the stored paid state is mixed, three-state mode lets the box keep that
                // value. saveModify then leaves the paid flag untouched while it stays
                // Indeterminate.
                if (pagatoCBox.CheckState == CheckState.Indeterminate)
                {
                    pagatoCBox.ThreeState = true;
                }

                // dataPagamento
                dataPagCBox.CheckState = pagRicarica.dataPagamento_CheckState();
                // The payment-date picker defaults to the emission date and takes the stored date
                // only when the box is Checked and the column is not null.
                dataPagDTPicker.Value = dataEmissioneDTPicker.Value;
                if (dataPagCBox.CheckState == CheckState.Checked && !r.IsNull("dataPagamento"))
                {
                    dataPagDTPicker.Value = (DateTime) r["dataPagamento"];
                }

                // verifico se pagato è false o vuoto
                pagEraPagato = pagRicarica.isPagato_CheckState() != CheckState.Unchecked;
            }

            // Back to 'not asked', so the first user edit that would overwrite values asks once.
            autoAggiornamento = -1;
            // variabili di modificato
            modify = false;
            // Loading fired handlers that raised both flags. Clearing them means only real user
            // edits count as changes.
            modifyPagato = false;
        }

        /// <summary>
        ///     Calcola il saldo iniziale della ricarica in base alle ricariche
        ///     precedenti non pagate.
        /// </summary>
        private void calcolaSaldoIniziale(bool forzaAggiornamento)
        {
            // The button passes true and always recomputes. Automatic calls run only when
            // aggiornamentoAutomatico allows it, which may prompt the user in modify mode.
            if (!forzaAggiornamento && !aggiornamentoAutomatico()) return;
            // Balance = amount + the service balance and/or the module balance up to the day
            // before emission. For example, amount 50 and getSaldoServizio returning -12.5 gives
            // 37.5.
            var saldo = importoNUDown.Value;

            // An item with both IDs adds both balances.
            if (((objRicaricaItem) serviziCoBox.SelectedItem).servizioID != null)
                saldo += RicaricheUtils.getSaldoServizio(bimboID,
                    ((objRicaricaItem) serviziCoBox.SelectedItem).servizioID, false,
                    formState == FormState.Modifica ? ricaricaID : null,
                    dataEmissioneDTPicker.Value.Date.AddDays(-1), database);

            if (((objRicaricaItem) serviziCoBox.SelectedItem).moduloID != null)
                saldo += RicaricheUtils.getSaldoModulo(bimboID,
                    ((objRicaricaItem) serviziCoBox.SelectedItem).moduloID,
                    ((objRicaricaItem) serviziCoBox.SelectedItem).tipoModulo, false,
                    formState == FormState.Modifica ? ricaricaID : null,
                    dataEmissioneDTPicker.Value.Date.AddDays(-1), database);

            // salvo valore in saldoInizialeTBox
            saldoInizialeNUDown.Value = saldo;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Salvataggio delle modifiche
        /// </summary>
        private bool saveModify()
        {
            // Runs the duplicate-date and later-top-up checks first. A false result keeps the form
            // open.
            if (!ctrlScheda()) return false;
            // With no ricaricaID there is nothing to update, and the save counts as successful.
            if (ricaricaID != null)
            {
                // chiedo conferma in caso di pagamento già emesso che diventa pagato o in caso di
                // pagamento gia' Pagato

                if ((pagEraPagato && !modifyPagato) || pagRicarica.isFatturato())
                {
                    // Yes continues saving. Cancel returns false and keeps the form open. No
                    // closes the form without saving and returns false, so saveButton_Click does
                    // not refresh the caller.
                    var res = MessageBox.Show(ResourceRicariche.saveDocFiscalePagError, titoloForm,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (res == DialogResult.Cancel) return false;
                    if (res == DialogResult.No)
                    {
                        Close();
                        return false;
                    }
                }

                // Start and end are both set to the emission date, so a top-up covers a single
                // day.
                pagRicarica.impostaDataInizio(dataEmissioneDTPicker.Value);
                pagRicarica.impostaDataFine(dataEmissioneDTPicker.Value);
                // DateTime.MinValue stands for 'no due date' when the box is unchecked.
                pagRicarica.impostaDataScadenza(dataScadCheckBox.Checked ? dataScadDTPicker.Value : DateTime.MinValue);
                pagRicarica.impostaSaldoIniziale(saldoInizialeNUDown.Value);
                pagRicarica.impostaPrezzo(importoNUDown.Value);
                // Only Checked or Unchecked update the paid flag. Indeterminate keeps the stored
                // value.
                if (pagatoCBox.CheckState == CheckState.Checked)
                {
                    pagRicarica.impostaPagato(true);
                }
                else if (pagatoCBox.CheckState == CheckState.Unchecked)
                {
                    pagRicarica.impostaPagato(false);
                }
                // The same three-state rule applies to the payment date. MinValue clears it.
                if (dataPagCBox.CheckState == CheckState.Checked)
                {
                    pagRicarica.impostaDataPagamento(dataPagDTPicker.Value);
                }
                else if (dataPagCBox.CheckState == CheckState.Unchecked)
                {
                    pagRicarica.impostaDataPagamento(DateTime.MinValue);
                }

                // The result of this save is returned to saveButton_Click, which closes the form
                // only on true.
                return pagRicarica.saveModify(database, true);
            }
            return true;
        }

        /// <summary>
        ///     Operazioni che devono avvenire al click del tasto Salva nella modalità di inserimento nuova ricarica.
        /// </summary>
        /// <returns>true se il salvataggio è andato a buon fine, false in caso di fallimento (con messagebox d'errore)</returns>
        private bool newInsert()
        {
            // Checks run before any contract lookup. A failure has already shown its own message.
            if (!ctrlScheda()) return false;

            // A top-up needs a contract, and an item without contrattoID cannot be issued.
            if (((objRicaricaItem) serviziCoBox.SelectedItem).contrattoID == null)
            {
                MessageBox.Show(ResourceRicariche.insertError_ContrattoNonTrovato, titoloForm, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return false;
            }

            // dati del contratto
            var comm =
                new MySqlCommand("SELECT * FROM contratti WHERE ID=?contrattoID");
            // The contract row supplies the company, adults, their percentages, payment methods
            // and accounts copied into the payment.
            comm.Parameters.AddWithValue("?contrattoID", ((objRicaricaItem) serviziCoBox.SelectedItem).contrattoID);
            var res = database.getResult(comm);
            DataRow rc;
            // Exactly one contract row is required. Zero or more than one shows the 'contract not
            // found' message.
            if (res.dataTable.Rows.Count == 1)
            {
                rc = res.dataTable.Rows[0];
            }
            else
            {
                MessageBox.Show(ResourceRicariche.insertError_ContrattoNonTrovato, titoloForm, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return false;
            }

            // dati pagamento
            var cp = new PagamentiUtils.DatiPagamenti();

            // ID IMMUTABILIA

            cp.contrattoID = ((objRicaricaItem) serviziCoBox.SelectedItem).contrattoID;

            // BIMBO IMMUTABILI

            cp.bimboID = bimboID;

            // DATI SOCIETA' IMMUTABILE

            cp.ragSocialeID = rc.IsNull("ragSocialeID") ? null : rc["ragSocialeID"].ToString();

            // OGGETTO IMMUTABILE

            cp.asilo = SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? "Nido" : "Materna";

            // DATI PAGAMENTO IMMUTABILI

            cp.dataInizioContratto = dataEmissioneDTPicker.Value;
            // Like saveModify, start and end of the payment are both the emission date.
            cp.dataFineContratto = dataEmissioneDTPicker.Value;
            // Boxed, so that null can mean 'no due date'.
            cp.dataScadenza = dataScadCheckBox.Checked ? (object)dataScadDTPicker.Value : null;
            cp.prezzo = importoNUDown.Value;
            // 'PR' is the type code that ctrlScheda and serviziCoBox_SelectedIndexChanged also
            // filter on.
            cp.tipo = "PR";
            cp.saldoIniziale = saldoInizialeNUDown.Value;

            // ADULTI E METODI DI PAGAMENTO IMMUTABILI

            cp.dfAdulto1 = rc.IsNull("dfAdulto1") ? null : rc["dfAdulto1"].ToString();
            cp.a1Perc = decimal.Parse(rc["perc1"].ToString());
            cp.a1MetodoPag = rc["metodoPag1"].ToString();
            cp.a1ContoID = rc.IsNull("contoID1") ? null : rc["contoID1"].ToString();

            cp.dfAdulto2 = rc.IsNull("dfAdulto2") ? null : rc["dfAdulto2"].ToString();
            cp.a2Perc = decimal.Parse(rc["perc2"].ToString());
            cp.a2MetodoPag = rc["metodoPag2"].ToString();
            cp.a2ContoID = rc.IsNull("contoID2") ? null : rc["contoID2"].ToString();

            // DATI DEL SERVIZIO O MODULO

            // inizialmente preparo la stringa a seconda del tipo servizio/modulo

            var masserv = ((objRicaricaItem) serviziCoBox.SelectedItem).moduloID;
            // A non-empty moduloID selects the module tables and columns. Otherwise the service
            // ones are used with servizioID.
            var tabSM = masserv != null && masserv.Length > 0 ? "contrattiModuli" : "contrattiServizi";
            var idSM = masserv != null && masserv.Length > 0 ? "moduloID" : "servizioID";
            var IDSM = masserv != null && masserv.Length > 0
                ? ((objRicaricaItem) serviziCoBox.SelectedItem).moduloID
                : ((objRicaricaItem) serviziCoBox.SelectedItem).servizioID;
            var tb = masserv != null && masserv.Length > 0
                ? PagamentiUtils.TipoPagamento.Modulo
                : PagamentiUtils.TipoPagamento.Servizio;

            // Table and column names come only from the fixed literals chosen above. All values
            // are passed as parameters.
            comm =
                new MySqlCommand("SELECT * FROM " + tabSM + " WHERE contrattoID=?contrattoID AND " + idSM +
                                 "=?modServID" +
                                 " AND tipo=?tipo");
            comm.Parameters.AddWithValue("?contrattoID", ((objRicaricaItem) serviziCoBox.SelectedItem).contrattoID);
            comm.Parameters.AddWithValue("?modServID", IDSM);
            comm.Parameters.AddWithValue("?tipo", "PR");
            res = database.getResult(comm);

            // Exactly one 'PR' row for this contract and item is required. Otherwise the message
            // has '$$$' replaced by 'modulo orario' or 'servizio'.
            if (res.dataTable.Rows.Count != 1)
            {
                MessageBox.Show(
                    ResourceRicariche.insertError_ModuloServizioNonTrovatoNelContratto.Replace("$$$",
                        (masserv != null && masserv.Length > 0 ? "modulo orario" : "servizio")), titoloForm,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // a questo punto effettuo la costruzione della struttura dati
            cp.modServ = tb;
            if (tb == PagamentiUtils.TipoPagamento.Servizio)
            {
                cp.servizioID = res.dataTable.Rows[0]["servizioID"].ToString();
                cp.moduloID = null;
            }
            else
            {
                cp.servizioID = null;
                cp.moduloID = res.dataTable.Rows[0]["moduloID"].ToString();
            }

            // scontoPerc e scontoFisso
            cp.scontoPerc = decimal.Parse(res.dataTable.Rows[0]["scontoPerc"].ToString());
            cp.scontoFisso = decimal.Parse(res.dataTable.Rows[0]["scontoFisso"].ToString());

            // periodicita e modalita
            cp.periodicita = res.dataTable.Rows[0]["periodicita"].ToString();
            cp.modalita = res.dataTable.Rows[0]["modalita"].ToString();

            // giorno inizio
            cp.giornoInizioAddebito = res.dataTable.Rows[0]["giornoInizio"] is DBNull
                ? DateTime.MaxValue
                : DateTime.Parse(res.dataTable.Rows[0]["giornoInizio"].ToString());

            // clienteID e perc

            if (!(res.dataTable.Rows[0]["clienteID"] is DBNull))
            {
                cp.clienteID = res.dataTable.Rows[0]["clienteID"].ToString();
                cp.cPerc = res.dataTable.Rows[0]["perc"] is DBNull
                    ? 0
                    : decimal.Parse(res.dataTable.Rows[0]["perc"].ToString());

                cp.cFisso = res.dataTable.Rows[0]["fisso"] is DBNull
                    ? 0
                    : decimal.Parse(res.dataTable.Rows[0]["fisso"].ToString());

                cp.cMetodoPag = (res.dataTable.Rows[0]["metodoPag"].ToString());
                if (!(res.dataTable.Rows[0]["contoID"] is DBNull))
                {
                    cp.cContoID = res.dataTable.Rows[0]["contoID"].ToString();
                }
                else
                {
                    cp.cContoID = null;
                }
            }
            else
            {
                // Without a client, the share is zero and the payment method takes MetodiPagUtils'
                // default value.
                cp.clienteID = null;
                cp.cPerc = 0;
                cp.cFisso = 0;
                cp.cMetodoPag = MetodiPagUtils.defaultDBValue();
                cp.cContoID = null;
            }

            // emetto il pagamento
            ricaricaID = PagamentiUtils.emettiPagamento_ReturnID(cp, dataEmissioneDTPicker.Value, dataEmissioneDTPicker.Value,
                pagatoCBox.CheckState == CheckState.Checked, dataPagCBox.CheckState == CheckState.Checked ? dataPagDTPicker.Value : DateTime.MinValue,
                PagamentiUtils.getDTAnteprima(), true, database);
            // A null ID means the insert failed.
            if (ricaricaID == null)
            {
                MessageBox.Show(Resources.databaseInsertError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        // Controlla la scheda
        private bool ctrlScheda()
        {
            // controllo se esiste una ricarica per quella data per quel modulo/servizio
            var comp1 = "";
            if (formState == FormState.Modifica)
            {
                comp1 = " AND ID!=?ricaricaID";
            }
            var comp2 = "";
            // With no servizioID the module filter is used. saveButton_Click has already rejected
            // items with neither ID.
            if (((objRicaricaItem) serviziCoBox.SelectedItem).servizioID != null)
            {
                comp2 = " AND servizioID=?servizioID";
            }
            else
            {
                comp2 = " AND moduloID=?moduloID";
            }
            var comm =
                new MySqlCommand("SELECT * FROM pagamenti WHERE tipo='PR'" +
                                 " AND bimboID=?bimboID AND dataInizio=?data" + comp2 + comp1);
            comm.Parameters.AddWithValue("?bimboID", bimboID);
            // The parameter added must match the filter chosen in comp2.
            if (((objRicaricaItem) serviziCoBox.SelectedItem).servizioID != null)
                comm.Parameters.AddWithValue("?servizioID", ((objRicaricaItem) serviziCoBox.SelectedItem).servizioID);
            else
                comm.Parameters.AddWithValue("?moduloID", ((objRicaricaItem) serviziCoBox.SelectedItem).moduloID);
            // The date is sent as a 'yyyy-MM-dd' string, so only the day is compared.
            comm.Parameters.AddWithValue("?data", dataEmissioneDTPicker.Value.ToString("yyyy-MM-dd"));
            if (formState == FormState.Modifica)
                comm.Parameters.AddWithValue("?ricaricaID", ricaricaID);
            var red = database.getResult(comm);
            // Any match blocks the save.
            if (red.dataTable.Rows.Count > 0)
            {
                MessageBox.Show(ResourceRicariche.saveDataUgualeError, titoloForm, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return false;
            }

            // in caso di modifica deve controllare che non siano presenti precedenze, salvo conferma
            comp1 = "";
            // Second check: top-ups dated after this one only need confirmation. Answering No
            // stops the save.
            if (formState == FormState.Modifica)
            {
                comp1 = " AND ID!=?ricaricaID";
            }
            comp2 = "";
            if (((objRicaricaItem) serviziCoBox.SelectedItem).servizioID != null)
            {
                comp2 = " AND servizioID=?servizioID";
            }
            else
            {
                comp2 = " AND moduloID=?moduloID";
            }
            comm =
                new MySqlCommand("SELECT * FROM pagamenti WHERE tipo='PR'" +
                                 " AND bimboID=?bimboID AND dataInizio>?data" + comp2 + comp1);
            comm.Parameters.AddWithValue("?bimboID", bimboID);
            if (((objRicaricaItem) serviziCoBox.SelectedItem).servizioID != null)
                comm.Parameters.AddWithValue("?servizioID", ((objRicaricaItem) serviziCoBox.SelectedItem).servizioID);
            else
                comm.Parameters.AddWithValue("?moduloID", ((objRicaricaItem) serviziCoBox.SelectedItem).moduloID);
            comm.Parameters.AddWithValue("?data", dataEmissioneDTPicker.Value.ToString("yyyy-MM-dd"));
            if (formState == FormState.Modifica)
                comm.Parameters.AddWithValue("?ricaricaID", ricaricaID);
            red = database.getResult(comm);
            if (red.dataTable.Rows.Count > 0)
            {
                var res = MessageBox.Show(ResourceRicariche.saveDataPrecedenteError, titoloForm, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Asterisk);
                if (res == DialogResult.No) return false;
            }
            return true;
        }

        #endregion

        #region Handling di eventi

        /// <summary>
        ///     Fa le domande per l'aggiornamento automatico
        /// </summary>
        private bool aggiornamentoAutomatico()
        {
            // Insert mode always updates. In modify mode the question is asked at most once per
            // form, and the answer is then reused by every later call.
            if (formState == FormState.Inserisci || autoAggiornamento == 1) return true;
            if (autoAggiornamento == 0) return false;
            var res = MessageBox.Show(ResourceRicariche.editRicaricaAutoAggiornamento, titoloForm,
                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            if (res == DialogResult.Yes)
            {
                autoAggiornamento = 1;
                return true;
            }
            autoAggiornamento = 0;
            return false;
        }

        /// <summary>
        ///     evento che si verifica allo scambio di selezione del servizio/modulo
        /// </summary>
        private void serviziCoBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // dati pagamento selezionati nell'item
            contrattoLabel.Text = ((objRicaricaItem) serviziCoBox.SelectedItem).datiContratto();

            // in caso di emissione importo pari a zero, data emissione pari a oggi e scadenza, iva zero
            if (formState == FormState.Inserisci)
            {
                // Insert mode resets the emission date to today, the due date to one year later,
                // and the amount and VAT rate to zero.
                dataEmissioneDTPicker.Value = oggi;
                dataScadDTPicker.Value = oggi.AddYears(1);
                importoNUDown.Value = 0;
                // Tag holds the VAT rate as an int for both ValueChanged handlers. Zero hides the
                // VAT-inclusive labels.
                importoNUDown.Tag = 0;
            }

            // importo del pagamento posso considerare il prezzoBase del prodotto o quello eventuale da contratto
            // se cambio modulo/servizio, devo aggiornare sempre i dati del costo
            MySqlCommand comm;
            InfoNidoResult res;

            if (((objRicaricaItem) serviziCoBox.SelectedItem).servizioID != null)
            {
                // servizi
                comm =
                    new MySqlCommand("SELECT prezzoBase, iva FROM servizi WHERE ID=?servizioID");
                comm.Parameters.AddWithValue("?servizioID", ((objRicaricaItem) serviziCoBox.SelectedItem).servizioID);
                res = database.getResult(comm);
                if (res.dataTable.Rows.Count > 0)
                {
                    // aggiorno IVA
                    importoNUDown.Tag = int.Parse(res.dataTable.Rows[0]["iva"].ToString());
                    // impostazione prezzo default servizio
                    if (aggiornamentoAutomatico())
                    {
                        importoNUDown.Value = decimal.Parse(res.dataTable.Rows[0]["prezzoBase"].ToString());
                    }
                }
                // per i servizi attivi considero il prezzo da contratto
                if (((objRicaricaItem) serviziCoBox.SelectedItem).attivo)
                {
                    comm =
                        new MySqlCommand(
                            "SELECT cs.prezzo FROM contrattiServizi AS cs JOIN contratti AS c ON " +
                            "cs.contrattoID=c.ID WHERE " +
                            "cs.tipo='PR' AND " +
                            "cs.contrattoID=?contrattoID AND cs.servizioID=?servizioID AND " +
                            "c.dataInizio<=?data AND ?data<=c.dataFine");
                    comm.Parameters.AddWithValue("?contrattoID",
                        ((objRicaricaItem) serviziCoBox.SelectedItem).contrattoID);
                    comm.Parameters.AddWithValue("?servizioID", ((objRicaricaItem) serviziCoBox.SelectedItem).servizioID);
                    comm.Parameters.AddWithValue("?data", dataEmissioneDTPicker.Value.Date);

                    res = database.getResult(comm);

                    // aggiornamentoAutomatico is reached only when a non-null contract price
                    // exists. If already answered at the base-price step, its cached answer is
                    // reused.
                    if (res.dataTable.Rows.Count > 0 && (res.dataTable.Rows[0]["prezzo"] != DBNull.Value) && aggiornamentoAutomatico())
                    {
                        importoNUDown.Value = decimal.Parse(res.dataTable.Rows[0]["prezzo"].ToString());
                    }
                }
            }

            // Modules supply only their VAT rate here, with no default price.
            if (((objRicaricaItem) serviziCoBox.SelectedItem).moduloID != null)
            {
                // modulo
                comm = new MySqlCommand("SELECT iva FROM moduli WHERE ID=?moduloID");
                comm.Parameters.AddWithValue("?moduloID", ((objRicaricaItem) serviziCoBox.SelectedItem).moduloID);
                res = database.getResult(comm);
                if (res.dataTable.Rows.Count > 0)
                {
                    importoNUDown.Tag = int.Parse(res.dataTable.Rows[0]["iva"].ToString());
                }
            }
            // Recomputes the balance with the new amount and item, subject to the auto-update
            // answer.
            calcolaSaldoIniziale(false);

            // sono state effettuate modifiche
            modify = true;
        }

        /// <summary>
        ///     evento al cambiare della spunta per la data di scadenza.
        ///     abilita o no la data di scadenza.
        /// </summary>
        private void dataScadCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // An unchecked due date disables the picker and shows the grey cover label over it.
            if (dataScadCheckBox.Checked)
            {
                dataScadDTPicker.Enabled = true;
                dataScadNascondiLabel.Visible = false;
            }
            else
            {
                dataScadDTPicker.Enabled = false;
                dataScadNascondiLabel.Visible = true;
            }
            modify = true;
        }

        /// <summary>
        ///     cambio importo pagamento
        /// </summary>
        private void importoNUDown_ValueChanged(object sender, EventArgs e)
        {
            // No VAT-inclusive text is shown for a zero amount or an unknown or zero VAT rate.
            if (importoNUDown.Value == 0 || importoNUDown.Tag == null || ((int) importoNUDown.Tag) == 0)
            {
                importoIvatoLabel.Text = "";
            }
            else
            {
                // Formats the amount including VAT at the integer rate held in Tag.
                importoIvatoLabel.Text =
                    PagamentiUtils.getTotaleIvatoString(importoNUDown.Value, Convert.ToDecimal((int) importoNUDown.Tag),
                        true, true, true);
            }
            // aggiornamento del saldo iniziale
            calcolaSaldoIniziale(false);
            modify = true;
        }

        /// <summary>
        ///     Cambio data emissione
        /// </summary>
        private void dataEmissioneDTPicker_ValueChanged(object sender, EventArgs e)
        {
            // ricalcolo il saldo iniziale
            calcolaSaldoIniziale(false);
            modify = true;
        }

        /// <summary>
        ///     Cambio data scadenza
        /// </summary>
        private void dataScadDTPicker_ValueChanged(object sender, EventArgs e)
        {
            modify = true;
        }

        /// <summary>
        ///     Cambio valore del saldo iniziale
        /// </summary>
        private void saldoInizialeNUDown_ValueChanged(object sender, EventArgs e)
        {
            // The balance uses the amount's VAT rate, because the balance control has no rate of
            // its own.
            if (saldoInizialeNUDown.Value == 0 || importoNUDown.Tag == null || ((int) importoNUDown.Tag) == 0)
            {
                saldoInizialeIvatoLabel.Text = "";
            }
            else
            {
                saldoInizialeIvatoLabel.Text =
                    PagamentiUtils.getTotaleIvatoString(saldoInizialeNUDown.Value,
                        Convert.ToDecimal((int) importoNUDown.Tag), true, true, true);
            }
            modify = true;
        }

        /// <summary>
        ///     click su calcolo saldo iniziale
        /// </summary>
        private void saldoInizialeButton_Click(object sender, EventArgs e)
        {
            // Forced, so the button recomputes even after the user declined auto-update.
            calcolaSaldoIniziale(true);
            modify = true;
        }

        /// <summary>
        ///     click su tasto Salva
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // controllo se abbia selezionato il tipoPagamento (campo richiesto)
            if (((objRicaricaItem) serviziCoBox.SelectedItem).servizioID == null &&
                ((objRicaricaItem) serviziCoBox.SelectedItem).moduloID == null)
            {
                // An item must have a service or a module ID before anything is saved.
                MessageBox.Show(ResourceRicariche.saveSelModSerError, titoloForm, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            // data scadenza deve essere successiva a data emissione
            if (dataScadCheckBox.Checked)
            {
                // A due date earlier than the emission date is rejected. An equal date is allowed.
                if (dataScadDTPicker.Value.CompareTo(dataEmissioneDTPicker.Value) < 0)
                {
                    MessageBox.Show(ResourceRicariche.dataScadSuccessivaEmissione, titoloForm, MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return;
                }
            }

            if (formState == FormState.Inserisci)
            {
                // emissione della nuova ricarica
                if (!newInsert()) return;

                // aggiorno la listbox
                ricaricheSearchInsert.aggiornaListaRicariche(serviziCoBox.SelectedIndex);
                // effettuo la visualizzazione
                ricaricheSearchInsert.showRicaricaID(ricaricaID);
            }
            else if (formState == FormState.Modifica)
            {
                // salvataggio delle modifiche
                if (modify || modifyPagato)
                {
                    // Modify path: only saved when something changed. Otherwise the caller is
                    // simply refreshed.
                    if (!saveModify()) return;
                }

                // aggiorno la listbox
                ricaricheSearchInsert.aggiornaListaRicariche();
                // effettuo la visualizzazione
                ricaricheSearchInsert.showRicaricaID(ricaricaID);
            }

            // Reached only after a successful insert or update, or an unchanged edit.
            Close();
        }

        /// <summary>
        ///     click su tasto Annulla
        /// </summary>
        private void annullaButton_Click(object sender, EventArgs e)
        {
            // With pending changes the user must confirm. Answering No keeps the form open.
            if (modify || modifyPagato)
            {
                if (
                    MessageBox.Show(ResourceRicariche.exitUnsaved, titoloForm, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Asterisk) == DialogResult.No)
                //ci sono modifiche, chiedo conferma per uscire
                {
                    // torno alla cosa precedente
                    return;
                }
            }
            Close();
        }

        /// <summary>
        ///     Cambio checkbox data pagamento
        /// </summary>
        private void dataPagCBox_CheckStateChanged(object sender, EventArgs e)
        {
            // The payment-date picker is usable only when its box is Checked. The cover label
            // hides it otherwise.
            dataPagDTPicker.Enabled = (dataPagCBox.CheckState == CheckState.Checked);
            dataPagNascondiLabel.Visible = !(dataPagCBox.CheckState == CheckState.Checked);

            // Paid-state edits have their own flag, which saveModify uses to decide whether to
            // confirm overwriting an already paid payment.
            modifyPagato = true;
        }

        /// <summary>
        ///     Cambio valore data pagamento
        /// </summary>
        private void dataPagDTPicker_ValueChanged(object sender, EventArgs e)
        {
            modifyPagato = true;
        }

        /// <summary>
        ///     Cambio checkbox pagato
        /// </summary>
        private void pagatoCBox_CheckStateChanged(object sender, EventArgs e)
        {
            modifyPagato = true;
        }

        #endregion

        #region Designer

        /// <summary>
        ///     Pulire le risorse in uso.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container along with the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, lays them out and connects every event handler used above. The
        /// balance box ranges from -999999 to 999999 and the amount box from -9999 to 999999, both
        /// with 2 decimals. The due-date box starts checked until setNew or setModify unchecks it,
        /// and the payment-date picker starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(RicaricheInsert));
            this.tableLayoutPanel = new TableLayoutPanel();
            this.rightFlowLayoutPanel = new FlowLayoutPanel();
            this.annullaButton = new Button();
            this.saveButton = new Button();
            this.leftFlowLayoutPanel = new FlowLayoutPanel();
            this.backPanel = new Panel();
            this.saldoInizialeNUDown = new PrezzoBox();
            this.importoNUDown = new PrezzoBox();
            this.importoLabel = new Label();
            this.dataEmissioneDTPicker = new DateTimePicker();
            this.saldoInizialeButton = new Button();
            this.label2 = new Label();
            this.label14 = new Label();
            this.dataScadNascondiLabel = new Label();
            this.importoIvatoLabel = new Label();
            this.dataScadCheckBox = new CheckBox();
            this.dataScadDTPicker = new DateTimePicker();
            this.contrattoLabel = new Label();
            this.serviziCoBox = new ComboBox();
            this.label3 = new Label();
            this.dataPagNascondiLabel = new Label();
            this.dataPagDTPicker = new DateTimePicker();
            this.dataPagCBox = new CheckBox();
            this.pagatoCBox = new CheckBox();
            this.saldoInizialeIvatoLabel = new Label();
            this.separatorLabel = new Label();
            this.label1 = new Label();
            this.tableLayoutPanel.SuspendLayout();
            this.rightFlowLayoutPanel.SuspendLayout();
            this.backPanel.SuspendLayout();
            ((ISupportInitialize) this.saldoInizialeNUDown).BeginInit();
            ((ISupportInitialize) this.importoNUDown).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = SystemColors.ControlLightLight;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.rightFlowLayoutPanel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.leftFlowLayoutPanel, 0, 0);
            this.tableLayoutPanel.Dock = DockStyle.Top;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new Size(429, 40);
            this.tableLayoutPanel.TabIndex = 8;
            // 
            // rightFlowLayoutPanel
            // 
            this.rightFlowLayoutPanel.AutoSize = true;
            this.rightFlowLayoutPanel.Controls.Add(this.annullaButton);
            this.rightFlowLayoutPanel.Controls.Add(this.saveButton);
            this.rightFlowLayoutPanel.Dock = DockStyle.Fill;
            this.rightFlowLayoutPanel.FlowDirection = FlowDirection.RightToLeft;
            this.rightFlowLayoutPanel.Location = new Point(200, 0);
            this.rightFlowLayoutPanel.Margin = new Padding(0);
            this.rightFlowLayoutPanel.Name = "rightFlowLayoutPanel";
            this.rightFlowLayoutPanel.Size = new Size(229, 40);
            this.rightFlowLayoutPanel.TabIndex = 2;
            // 
            // annullaButton
            // 
            this.annullaButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.annullaButton.AutoSize = true;
            this.annullaButton.DialogResult = DialogResult.Cancel;
            this.annullaButton.Image = (Image) resources.GetObject("annullaButton.Image");
            this.annullaButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.annullaButton.Location = new Point(148, 3);
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.Padding = new Padding(2);
            this.annullaButton.Size = new Size(78, 34);
            this.annullaButton.TabIndex = 8;
            this.annullaButton.Text = "Annulla";
            this.annullaButton.TextAlign = ContentAlignment.MiddleRight;
            this.annullaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.annullaButton.UseVisualStyleBackColor = true;
            this.annullaButton.Click += this.annullaButton_Click;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.saveButton.AutoSize = true;
            this.saveButton.Image = (Image) resources.GetObject("saveButton.Image");
            this.saveButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.saveButton.Location = new Point(72, 3);
            this.saveButton.Name = "saveButton";
            this.saveButton.Padding = new Padding(2);
            this.saveButton.Size = new Size(70, 34);
            this.saveButton.TabIndex = 6;
            this.saveButton.Text = "Salva";
            this.saveButton.TextAlign = ContentAlignment.MiddleRight;
            this.saveButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += this.saveButton_Click;
            // 
            // leftFlowLayoutPanel
            // 
            this.leftFlowLayoutPanel.Dock = DockStyle.Fill;
            this.leftFlowLayoutPanel.Location = new Point(0, 0);
            this.leftFlowLayoutPanel.Margin = new Padding(0);
            this.leftFlowLayoutPanel.Name = "leftFlowLayoutPanel";
            this.leftFlowLayoutPanel.Size = new Size(200, 40);
            this.leftFlowLayoutPanel.TabIndex = 1;
            // 
            // backPanel
            // 
            this.backPanel.BorderStyle = BorderStyle.Fixed3D;
            this.backPanel.Controls.Add(this.label1);
            this.backPanel.Controls.Add(this.separatorLabel);
            this.backPanel.Controls.Add(this.saldoInizialeIvatoLabel);
            this.backPanel.Controls.Add(this.dataPagNascondiLabel);
            this.backPanel.Controls.Add(this.dataPagDTPicker);
            this.backPanel.Controls.Add(this.dataPagCBox);
            this.backPanel.Controls.Add(this.pagatoCBox);
            this.backPanel.Controls.Add(this.saldoInizialeNUDown);
            this.backPanel.Controls.Add(this.importoNUDown);
            this.backPanel.Controls.Add(this.contrattoLabel);
            this.backPanel.Controls.Add(this.serviziCoBox);
            this.backPanel.Controls.Add(this.importoLabel);
            this.backPanel.Controls.Add(this.label3);
            this.backPanel.Controls.Add(this.dataEmissioneDTPicker);
            this.backPanel.Controls.Add(this.saldoInizialeButton);
            this.backPanel.Controls.Add(this.label2);
            this.backPanel.Controls.Add(this.dataScadCheckBox);
            this.backPanel.Controls.Add(this.label14);
            this.backPanel.Controls.Add(this.dataScadNascondiLabel);
            this.backPanel.Controls.Add(this.importoIvatoLabel);
            this.backPanel.Controls.Add(this.dataScadDTPicker);
            this.backPanel.Dock = DockStyle.Fill;
            this.backPanel.Location = new Point(0, 40);
            this.backPanel.Name = "backPanel";
            this.backPanel.Size = new Size(429, 300);
            this.backPanel.TabIndex = 9;
            // 
            // saldoInizialeNUDown
            // 
            this.saldoInizialeNUDown.DecimalPlaces = 2;
            this.saldoInizialeNUDown.EnableToolTip_PrezzoIvato = false;
            this.saldoInizialeNUDown.Location = new Point(114, 201);
            this.saldoInizialeNUDown.Maximum = new decimal(new[] {999999, 0, 0, 0});
            this.saldoInizialeNUDown.Minimum = new decimal(new[] {999999, 0, 0, int.MinValue});
            this.saldoInizialeNUDown.Name = "saldoInizialeNUDown";
            this.saldoInizialeNUDown.Size = new Size(79, 20);
            this.saldoInizialeNUDown.TabIndex = 158;
            this.saldoInizialeNUDown.ValueChanged += this.saldoInizialeNUDown_ValueChanged;
            // 
            // importoNUDown
            // 
            this.importoNUDown.DecimalPlaces = 2;
            this.importoNUDown.EnableToolTip_PrezzoIvato = true;
            this.importoNUDown.Location = new Point(114, 175);
            this.importoNUDown.Maximum = new decimal(new[] {999999, 0, 0, 0});
            this.importoNUDown.Minimum = new decimal(new[] {9999, 0, 0, int.MinValue});
            this.importoNUDown.Name = "importoNUDown";
            this.importoNUDown.Size = new Size(105, 20);
            this.importoNUDown.TabIndex = 157;
            this.importoNUDown.ValueChanged += this.importoNUDown_ValueChanged;
            // 
            // importoLabel
            // 
            this.importoLabel.AutoSize = true;
            this.importoLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.importoLabel.Location = new Point(24, 177);
            this.importoLabel.Margin = new Padding(3, 3, 0, 3);
            this.importoLabel.Name = "importoLabel";
            this.importoLabel.Size = new Size(60, 13);
            this.importoLabel.TabIndex = 159;
            this.importoLabel.Text = "Importo (€):";
            // 
            // dataEmissioneDTPicker
            // 
            this.dataEmissioneDTPicker.CustomFormat = "dd/MM/yyyy";
            this.dataEmissioneDTPicker.Format = DateTimePickerFormat.Custom;
            this.dataEmissioneDTPicker.Location = new Point(114, 107);
            this.dataEmissioneDTPicker.Name = "dataEmissioneDTPicker";
            this.dataEmissioneDTPicker.Size = new Size(107, 20);
            this.dataEmissioneDTPicker.TabIndex = 34;
            this.dataEmissioneDTPicker.Value = new DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.dataEmissioneDTPicker.ValueChanged += this.dataEmissioneDTPicker_ValueChanged;
            // 
            // saldoInizialeButton
            // 
            this.saldoInizialeButton.AutoSize = true;
            this.saldoInizialeButton.Image = Resources.Stella_smallp;
            this.saldoInizialeButton.Location = new Point(199, 200);
            this.saldoInizialeButton.Name = "saldoInizialeButton";
            this.saldoInizialeButton.Size = new Size(22, 22);
            this.saldoInizialeButton.TabIndex = 191;
            this.saldoInizialeButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.saldoInizialeButton.UseVisualStyleBackColor = true;
            this.saldoInizialeButton.Click += this.saldoInizialeButton_Click;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(25, 111);
            this.label2.Margin = new Padding(3, 3, 0, 3);
            this.label2.Name = "label2";
            this.label2.Size = new Size(82, 13);
            this.label2.TabIndex = 33;
            this.label2.Text = "Data emissione:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label14.Location = new Point(24, 203);
            this.label14.Margin = new Padding(3, 3, 0, 3);
            this.label14.Name = "label14";
            this.label14.Size = new Size(86, 13);
            this.label14.TabIndex = 160;
            this.label14.Text = "Saldo iniziale (€):";
            // 
            // dataScadNascondiLabel
            // 
            this.dataScadNascondiLabel.BackColor = SystemColors.Control;
            this.dataScadNascondiLabel.Location = new Point(116, 134);
            this.dataScadNascondiLabel.Name = "dataScadNascondiLabel";
            this.dataScadNascondiLabel.Size = new Size(103, 16);
            this.dataScadNascondiLabel.TabIndex = 190;
            this.dataScadNascondiLabel.Visible = false;
            // 
            // importoIvatoLabel
            // 
            this.importoIvatoLabel.AutoSize = true;
            this.importoIvatoLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.importoIvatoLabel.ForeColor = SystemColors.ControlDark;
            this.importoIvatoLabel.Location = new Point(227, 177);
            this.importoIvatoLabel.Margin = new Padding(3, 3, 0, 3);
            this.importoIvatoLabel.Name = "importoIvatoLabel";
            this.importoIvatoLabel.Size = new Size(69, 13);
            this.importoIvatoLabel.TabIndex = 161;
            this.importoIvatoLabel.Text = "Importo Ivato";
            // 
            // dataScadCheckBox
            // 
            this.dataScadCheckBox.AutoSize = true;
            this.dataScadCheckBox.Checked = true;
            this.dataScadCheckBox.CheckState = CheckState.Checked;
            this.dataScadCheckBox.Location = new Point(28, 133);
            this.dataScadCheckBox.Name = "dataScadCheckBox";
            this.dataScadCheckBox.Size = new Size(75, 17);
            this.dataScadCheckBox.TabIndex = 163;
            this.dataScadCheckBox.Text = "scadenza:";
            this.dataScadCheckBox.UseVisualStyleBackColor = true;
            this.dataScadCheckBox.CheckedChanged += this.dataScadCheckBox_CheckedChanged;
            // 
            // dataScadDTPicker
            // 
            this.dataScadDTPicker.CustomFormat = "dd/MM/yyyy";
            this.dataScadDTPicker.Format = DateTimePickerFormat.Custom;
            this.dataScadDTPicker.Location = new Point(114, 132);
            this.dataScadDTPicker.Name = "dataScadDTPicker";
            this.dataScadDTPicker.Size = new Size(107, 20);
            this.dataScadDTPicker.TabIndex = 36;
            this.dataScadDTPicker.Value = new DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.dataScadDTPicker.ValueChanged += this.dataScadDTPicker_ValueChanged;
            // 
            // contrattoLabel
            // 
            this.contrattoLabel.AutoSize = true;
            this.contrattoLabel.ForeColor = SystemColors.ControlDark;
            this.contrattoLabel.Location = new Point(137, 46);
            this.contrattoLabel.Name = "contrattoLabel";
            this.contrattoLabel.Size = new Size(71, 13);
            this.contrattoLabel.TabIndex = 189;
            this.contrattoLabel.Text = "Dati contratto";
            // 
            // serviziCoBox
            // 
            this.serviziCoBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.serviziCoBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.serviziCoBox.FormattingEnabled = true;
            this.serviziCoBox.Location = new Point(135, 20);
            this.serviziCoBox.Name = "serviziCoBox";
            this.serviziCoBox.Size = new Size(265, 21);
            this.serviziCoBox.TabIndex = 41;
            this.serviziCoBox.SelectedIndexChanged += this.serviziCoBox_SelectedIndexChanged;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label3.Location = new Point(25, 23);
            this.label3.Name = "label3";
            this.label3.Size = new Size(103, 13);
            this.label3.TabIndex = 40;
            this.label3.Text = "Modulo/Servizio:";
            // 
            // dataPagNascondiLabel
            // 
            this.dataPagNascondiLabel.BackColor = SystemColors.Control;
            this.dataPagNascondiLabel.Location = new Point(171, 262);
            this.dataPagNascondiLabel.Name = "dataPagNascondiLabel";
            this.dataPagNascondiLabel.Size = new Size(100, 16);
            this.dataPagNascondiLabel.TabIndex = 233;
            // 
            // dataPagDTPicker
            // 
            this.dataPagDTPicker.Enabled = false;
            this.dataPagDTPicker.Format = DateTimePickerFormat.Short;
            this.dataPagDTPicker.Location = new Point(169, 260);
            this.dataPagDTPicker.MinDate = new DateTime(1950, 1, 1, 0, 0, 0, 0);
            this.dataPagDTPicker.Name = "dataPagDTPicker";
            this.dataPagDTPicker.Size = new Size(104, 20);
            this.dataPagDTPicker.TabIndex = 232;
            this.dataPagDTPicker.ValueChanged += this.dataPagDTPicker_ValueChanged;
            // 
            // dataPagCBox
            // 
            this.dataPagCBox.AutoSize = true;
            this.dataPagCBox.Location = new Point(94, 262);
            this.dataPagCBox.Name = "dataPagCBox";
            this.dataPagCBox.Size = new Size(76, 17);
            this.dataPagCBox.TabIndex = 234;
            this.dataPagCBox.Text = "Data pag.:";
            this.dataPagCBox.TextAlign = ContentAlignment.MiddleRight;
            this.dataPagCBox.UseVisualStyleBackColor = true;
            this.dataPagCBox.CheckStateChanged += this.dataPagCBox_CheckStateChanged;
            // 
            // pagatoCBox
            // 
            this.pagatoCBox.AutoSize = true;
            this.pagatoCBox.Location = new Point(28, 262);
            this.pagatoCBox.Name = "pagatoCBox";
            this.pagatoCBox.Size = new Size(60, 17);
            this.pagatoCBox.TabIndex = 231;
            this.pagatoCBox.Text = "Pagato";
            this.pagatoCBox.TextAlign = ContentAlignment.MiddleRight;
            this.pagatoCBox.UseVisualStyleBackColor = true;
            this.pagatoCBox.CheckStateChanged += this.pagatoCBox_CheckStateChanged;
            // 
            // saldoInizialeIvatoLabel
            // 
            this.saldoInizialeIvatoLabel.AutoSize = true;
            this.saldoInizialeIvatoLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.saldoInizialeIvatoLabel.ForeColor = SystemColors.ControlDark;
            this.saldoInizialeIvatoLabel.Location = new Point(227, 203);
            this.saldoInizialeIvatoLabel.Margin = new Padding(3, 3, 0, 3);
            this.saldoInizialeIvatoLabel.Name = "saldoInizialeIvatoLabel";
            this.saldoInizialeIvatoLabel.Size = new Size(95, 13);
            this.saldoInizialeIvatoLabel.TabIndex = 235;
            this.saldoInizialeIvatoLabel.Text = "Saldo iniziale Ivato";
            // 
            // separatorLabel
            // 
            this.separatorLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.separatorLabel.BackColor = Color.LightGray;
            this.separatorLabel.Location = new Point(10, 240);
            this.separatorLabel.Name = "separatorLabel";
            this.separatorLabel.Size = new Size(405, 1);
            this.separatorLabel.TabIndex = 236;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.BackColor = Color.LightGray;
            this.label1.Location = new Point(10, 88);
            this.label1.Name = "label1";
            this.label1.Size = new Size(405, 1);
            this.label1.TabIndex = 237;
            // 
            // RicaricheInsert
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(429, 340);
            this.Controls.Add(this.backPanel);
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RicaricheInsert";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = titoloForm;
            this.TopMost = true;
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.rightFlowLayoutPanel.ResumeLayout(false);
            this.rightFlowLayoutPanel.PerformLayout();
            this.backPanel.ResumeLayout(false);
            this.backPanel.PerformLayout();
            ((ISupportInitialize) this.saldoInizialeNUDown).EndInit();
            ((ISupportInitialize) this.importoNUDown).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
