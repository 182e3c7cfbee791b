/*
 * Searches children by name, surname or city and fills bimbiDataGrid, then loads the selected
 * child's payments into pagamentiDataGrid, where new payments can be added, edit marks cleared,
 * and pending edits saved. setDatabase must run before any search, because it assigns the database
 * that every query uses. executeSearch rebinds the child grid and then either restores the
 * previous selection or calls the child selection handler directly, which leads to
 * aggiornaListaPagamenti rebuilding the payment rows. Each payment row keeps its data in a
 * rowPagContent held in Row.Tag. A "modify" cell marks pending edits, and unsaved rows carry "NEW"
 * IDs. The pagamentiDataGrid_SoftwareState flag is shared by these methods and stops reloads while
 * code is changing the grids.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using InfoNido_Admin.Pagamenti;
using InfoAsiloStamp;
using InfoNido;
using InfoAsiloComponents;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin {
    public partial class pagamentiSearchInsert : UserControl {

        /// <summary>
        /// Loaded payment rows alternate between index 0 and index 1 by row index (rowPag % 2).
        /// Rows added by insertPagamento use index 3.
        /// </summary>
        private Color[] backColorArray = new Color[] { Color.White, Color.Azure, Color.MistyRose, Color.Yellow };

        /// <summary>
        /// While true, aggiornaListaPagamenti returns at once, so selection events raised by code
        /// do not trigger reloads. It starts true, so nothing loads until executeSearch first
        /// clears it.
        /// </summary>
        private bool pagamentiDataGrid_SoftwareState = true;

        public pagamentiSearchInsert() {

            InitializeComponent();

            // Three tooltips are built in code. tipTotali has ShowAlways set, so it appears even
            // when the form is not active, with a short 100 ms initial delay.
            this.tipGenerici = new System.Windows.Forms.ToolTip();
            this.tipGenerici.IsBalloon = false;
            this.tipGenerici.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;
            this.tipGenerici.SetToolTip(searchBox, "Cerca nei campi Nome, Cognome e Città");

            this.tipVoci = new System.Windows.Forms.ToolTip();
            this.tipVoci.IsBalloon = false;
            this.tipVoci.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;

            this.tipTotali = new System.Windows.Forms.ToolTip();
            this.tipTotali.IsBalloon = false;
            this.tipTotali.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;
            this.tipTotali.ShowAlways = true;
            this.tipTotali.ReshowDelay = 500;
            this.tipTotali.InitialDelay = 100;

            this.error = new ErrorProvider();
            this.error.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            //VALORI DEFAULT
            this.dalDTPicker.Value = DateTime.Now.AddMonths(-1);
            // This is only a starting value; setDatabase later sets the index from the stored
            // options.
            this.periodoComboBox.SelectedIndex = 1;

            // Starts in normal mode, with the totals panel visible and the grid at its taller
            // size.
            this.setAvanzateState(false);
        }

        /// <summary>
        /// Must be called before executeSearch, because it sets the database and the filter state
        /// that the searches read.
        /// </summary>
        public void setDatabase(InfoNidoDB db) {

            database = db;

            //PERMESSI
            docFiscale.Visible = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Pagamenti);

            //FILTRI DA PREFERENZE
            string lastSearch = PreferenzeUtils.getValoreText("pagamenti_lastSearch", database);
            // A stored 0, 1 or 2 selects the all, unpaid or active-contract radio. Any other
            // number leaves the designer default, and a non-numeric value makes Int32.Parse throw.
            if (lastSearch != null && lastSearch.Length > 0) {
                switch (Int32.Parse(lastSearch)) {
                    case 0:
                        tuttiFilter.Checked = true;
                        break;
                    case 1:
                        nonPagatiFilter.Checked = true;
                        break;
                    case 2:
                        contrattoAttFilter.Checked = true;
                        break;
                }
            }

            //FILTRI DA OPZIONI
            periodoComboBox.Items.Add("Mese di " + DateTime.Now.ToString("MMMM", System.Globalization.CultureInfo.CreateSpecificCulture("it-IT")));

            // A missing option falls back to "2". The month item appended just above is added
            // before the index is applied, so a stored index can refer to it.
            int index = Int32.Parse(OpzioniUtils.getValue("pagamenti", "f_periodo") ?? "2");
            periodoComboBox.SelectedIndex = index;

            // A negative stored index clears the combo selection and switches to the explicit
            // date-range mode.
            if (index < 0) {

                dalAlRButton.Checked = true;
                String dataInizioS = OpzioniUtils.getValue("pagamenti", "f_dataInizio") ?? "";
                String dataFineS = OpzioniUtils.getValue("pagamenti", "f_dataFine") ?? "";

                DateTime data;

                // A stored start date that is missing or unparsable falls back to the last day of
                // the previous month.
                if (DateTime.TryParse(dataInizioS, out data)) {
                    dalDTPicker.Value = data;
                } else {
                    // Subtracting today's day number lands on the last day of the previous month.
                    // For example, on 15 March, 15 days are subtracted, giving 28 or 29 February,
                    // with the current time of day kept.
                    dalDTPicker.Value = DateTime.Now.AddDays(-DateTime.Now.Day);
                }

                if (DateTime.TryParse(dataFineS, out data)) {
                    alDTPicker.Value = data;
                } else {
                    // Adds the days left in this month to the previous-month end. On 15 March this
                    // is -15 + 31 = +16 days, giving 31 March.
                    alDTPicker.Value = DateTime.Now.AddDays(-DateTime.Now.Day + DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
                }

            } else {
                // Any non-negative index uses the preset period taken from the combo box.
                periodoRButton.Checked = true;
            }
        }

        //esegue la ricerca secondo i parametri impostati
        public void executeSearch() {

            // The selected IDs are captured before the DataSource is replaced, because rebinding
            // drops the selection; they are restored afterwards.
            string oldSelectedBimboID = this.getSelectedBimboID();
            string oldSelectedPagamentoID = this.getSelectedPagamentoID();

            // Raising the flag stops the selection changes caused by rebinding from loading
            // payments halfway through.
            this.pagamentiDataGrid_SoftwareState = true;

            MySqlCommand cmd = null;

            // The three radios are checked in this order, so the active-contract filter wins over
            // the unpaid filter, and the standard query is used when neither is checked.
            if (contrattoAttFilter.Checked) { //FILTRO BIMBI CONTRATTO ATTIVO

                // Keeps only children whose contract covers today and who have a payment for this
                // school type. DISTINCT collapses the one-row-per-payment-and-contract output of
                // the joins.
                cmd = new MySqlCommand("SELECT DISTINCT b.ID, b.cognome, b.nome, b.citta, b.dataNascita FROM bimbi AS b " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID") + " JOIN pagamenti AS p ON b.ID=p.bimboID JOIN contratti AS c ON b.ID=c.bimboID WHERE " + SediUtils.queryCondition(false, true) + RagSocialiUtils.queryCondition_inTable(true, "p.ragSocialeID", false, true) + " (b.nome LIKE ?nome OR b.cognome LIKE ?cognome OR b.citta LIKE ?citta) AND p.asilo=?asilo AND c.dataInizio<=CURRENT_DATE AND CURRENT_DATE<=c.dataFine AND c.asilo=?asilo ORDER BY b.cognome ASC, b.nome ASC");

            } else if (nonPagatiFilter.Checked) { //FILTRO BIMBI NON PAGATI

                // The day windows come from the notification options, and each falls back to 0
                // when it is not set.
                decimal pagAntGiorni, pagPostGiorni;
                pagAntGiorni = decimal.Parse(OpzioniUtils.getValue("notifiche", "pagAntGiorni") ?? "0");
                pagPostGiorni = decimal.Parse(OpzioniUtils.getValue("notifiche", "pagPostGiorni") ?? "0");

                // A child matches when some holder row is unpaid and the payment is due within the
                // window. Anticipato payments are measured from their start date, Posticipato
                // payments from their end date. With pagAntGiorni = 5 on the 10th, Anticipato
                // payments starting up to the 15th match.
                string filterItem = "AND i.pagato='0' AND ((p.modalita='Anticipato' AND p.dataInizio<=DATE_ADD(CURRENT_DATE, INTERVAL ?pagAntGiorni DAY)) OR (p.modalita='Posticipato' AND p.dataFine<=DATE_ADD(CURRENT_DATE, INTERVAL ?pagPostGiorni DAY))) ";

                cmd = new MySqlCommand("SELECT DISTINCT b.ID, b.cognome, b.nome, b.citta, b.dataNascita FROM (bimbi AS b " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID") + " JOIN pagamenti AS p ON b.ID=p.bimboID) JOIN intestatari AS i ON p.ID=i.pagamentoID WHERE " + SediUtils.queryCondition(false, true) + RagSocialiUtils.queryCondition_inTable(true, "p.ragSocialeID", false, true) + " (b.nome LIKE ?nome OR b.cognome LIKE ?cognome OR b.citta LIKE ?citta) AND p.asilo=?asilo " + filterItem + "ORDER BY b.cognome ASC, b.nome ASC");
                cmd.Parameters.AddWithValue("?pagAntGiorni", pagAntGiorni);
                cmd.Parameters.AddWithValue("?pagPostGiorni", pagPostGiorni);

            } else { //FILTRO STANDARD

                // The standard query lists every matching child without joining payments.
                cmd = new MySqlCommand("SELECT DISTINCT ID, cognome, nome, citta, dataNascita FROM bimbi " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "ID") + "WHERE " + SediUtils.queryCondition(false, true) + " (nome LIKE ?nome OR cognome LIKE ?cognome OR citta LIKE ?citta) ORDER BY cognome ASC, nome ASC");

            }

            // The same text is bound to all three fields inside % wildcards, so it matches
            // anywhere in the value. An empty box gives "%%", which matches every non-null value.
            cmd.Parameters.AddWithValue("?nome", "%" + searchBox.Text + "%");
            cmd.Parameters.AddWithValue("?cognome", "%" + searchBox.Text + "%");
            cmd.Parameters.AddWithValue("?citta", "%" + searchBox.Text + "%");

            // The school type parameter follows the running product version: "Nido" for the admin
            // build, "Materna" otherwise.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                cmd.Parameters.AddWithValue("?asilo", "Nido");
            else
                cmd.Parameters.AddWithValue("?asilo", "Materna");

            InfoNidoResult res = database.getResult(cmd);

            // The column setup after binding depends on the column names in the SELECT lists
            // above.
            bimbiDataGrid.DataSource = res.dataTable;

            bimbiDataGrid.Columns["ID"].Visible = false;
            bimbiDataGrid.Columns["nome"].HeaderText = "Nome";
            bimbiDataGrid.Columns["cognome"].HeaderText = "Cognome";
            bimbiDataGrid.Columns["citta"].HeaderText = "Città";
            bimbiDataGrid.Columns["dataNascita"].HeaderText = "Data di nascita";

            // With no children there is no payment list to show, so the payment grid is disabled.
            if (res.dataTable.Rows.Count == 0) {
                pagamentiDataGrid.Enabled = false;
            } else {
                pagamentiDataGrid.Enabled = true;
            }

            // The flag is cleared before reselecting, so the selection change that follows can
            // load the payments.
            this.pagamentiDataGrid_SoftwareState = false;

            //SELEZIONE BIMBO E PAGAMENTO PRECEDENTE
            if (this.selectBimboID(oldSelectedBimboID)) {
                // When the previous child is still listed, its previously selected payment is
                // reselected too.
                this.selectPagamentoID(oldSelectedPagamentoID);
            } else {
                // Otherwise the handler is called directly, so the payment grid follows the new
                // state even if no selection event fired.
                bimbiDataGrid_SelectionChanged(null, null);
            }

            // Shows the number of children found.
            totLabel.Text = bimbiDataGrid.Rows.Count.ToString();
        }

        //esegue la ricerca dei pagamenti del bimbo specificato e mostra i risultati nella griglia
        public void aggiornaListaPagamenti() {

            // Suppressed while code is changing the grids; see pagamentiDataGrid_SoftwareState.
            if (pagamentiDataGrid_SoftwareState) {
                return;
            }

            // Rows.Clear and Rows.Add raise selection events, so the guard is raised for the whole
            // rebuild.
            this.pagamentiDataGrid_SoftwareState = true;

            string oldSelectedRowPagID = this.getSelectedPagamentoID();

            pagamentiDataGrid.Rows.Clear();
            pagamentiDataGrid.Enabled = true;

            // paramRicerca.bimbiRow is used below as the child row index. A negative value leaves
            // the payment grid empty and disabled.
            if (paramRicerca.bimbiRow < 0) {
                pagamentiDataGrid.Enabled = false;
                this.pagamentiDataGrid_SoftwareState = false;
                return;
            }

            // The wait window is refreshed so that it paints before the query blocks the UI
            // thread.
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            // The period, type and holder filters are appended to the WHERE clause just before
            // ORDER BY.
            string filter = getStringFilterPeriodo(bimbiDataGrid.Rows[paramRicerca.bimbiRow].Cells["ID"].Value.ToString()) + this.getStringFilterTipo() + this.getStringFilterIntestatario();

            // Both sede joins come out aliased "sedi", so each copy and its condition are renamed
            // to sediServizi or sediModuli to keep them apart. Ordering by p.ID and then i.ID
            // keeps all rows of one payment consecutive, which the loop below depends on.
            MySqlCommand cmd = new MySqlCommand(PagamentiUtils.selectPagamenti +
                SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "s.ID").Replace("AS sedi", "AS sediServizi").Replace("sedi.", "sediServizi.") +
                SediUtils.queryJoin(SediBoxUtils.TipoTabella.Moduli, "m.ID").Replace("AS sedi", "AS sediModuli").Replace("sedi.", "sediModuli.") +
                "WHERE p.bimboID=?bimboID AND p.asilo=?asilo " + RagSocialiUtils.queryCondition_inTable(true, "p.ragSocialeID", true, false) +
                SediUtils.queryCondition(true, false).Replace("sedi.", "sediServizi.")+SediUtils.queryCondition(true, false).Replace("sedi.", "sediModuli.") + filter +
                "ORDER BY p.dataInizio ASC, p.ID ASC, i.ID ASC");

            // The child ID is read from the same grid row that was used for the period filter.
            cmd.Parameters.AddWithValue("?bimboID", bimbiDataGrid.Rows[paramRicerca.bimbiRow].Cells["ID"].Value.ToString());

            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                cmd.Parameters.AddWithValue("?asilo", "Nido");
            else
                cmd.Parameters.AddWithValue("?asilo", "Materna");

            InfoNidoResult res = database.getResult(cmd);

            // Holds the payment ID of the previous result row. Any change of ID starts a new grid
            // row.
            string rowPagID = "";
            int rowPag = -1; //indice riga del pagamento

            DataGridViewRow row;
            PagatoState pagatoValue, pagatoState;

            rowPagContent rowPagCont;

            // The first result row of a payment creates its grid row. Each further row with the
            // same ID adds one more holder, which turns the row into a group.
            foreach (DataRow rowContent in res.dataTable.Rows) {

                if (rowPagID != rowContent["ID"].ToString()) { //PAGAMENTO

                    rowPag = pagamentiDataGrid.Rows.Add();
                    rowPagID = rowContent["ID"].ToString();
                    row = pagamentiDataGrid.Rows[rowPag];
                    row.Height = 40;
                    // Even rows are white and odd rows are azure.
                    row.DefaultCellStyle.BackColor = backColorArray[rowPag % 2];

                    row.Cells["ID"].Value = rowContent["ID"].ToString();
                    row.Cells["pagamento"].Value = true;
                    // A null payment date shows as an empty cell. Other dates are formatted
                    // dd/MM/yy.
                    row.Cells["dataPagamento"].Value = !rowContent.IsNull("dataPagamento") ? ((DateTime)rowContent["dataPagamento"]).ToString("dd/MM/yy") : "";
                    row.Cells["pagato"].Value = (rowContent["pagato"].ToString().CompareTo("1") == 0);
                    row.Cells["note"].Value = rowContent["note"].ToString();
                    // A document shows an icon and keeps its docID in the Tag. Otherwise a
                    // transparent placeholder is shown and the Tag is null.
                    row.Cells["docFiscale"].Value = !rowContent.IsNull("docID") ? Resources.documents_gray_16x : Resources.cat_trasparent_10x;
                    row.Cells["docFiscale"].Tag = !rowContent.IsNull("docID") ? rowContent["docID"].ToString() : null;
                    row.Cells["modify"].Value = false;

                    // Starts the content object from the payment's first row. Further holders are
                    // added to it below.
                    row.Tag = new rowPagContent(rowContent);

                } else { //INTESTATARI

                    // The arrow, tagged ">", marks a payment that has more than one holder.
                    pagamentiDataGrid["freccia", rowPag].Value = Resources._1rightarrow_smallp ;
                    pagamentiDataGrid["freccia", rowPag].Tag = ">";

                    // Date and notes belong to the individual holders in a group, so these
                    // row-level cells become read-only.
                    pagamentiDataGrid["dataPagamento", rowPag].ReadOnly = true;

                    //STATO INTESTATARI PAGAZIONE
                    if (((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowPag]).ThreeState) {
                        pagatoValue = (PagatoState)((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowPag]).Value;
                    } else {
                        pagatoValue = ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowPag]).Value.ToString() == "True" ? PagatoState.Pagato : PagatoState.NonPagato;
                        ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowPag]).ThreeState = true;
                        ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowPag]).ValueType = typeof(CheckState);
                        ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowPag]).TrueValue = PagatoState.Pagato;
                        ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowPag]).FalseValue = PagatoState.NonPagato;
                        ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowPag]).IndeterminateValue = PagatoState.Parzialmente;
                    }

                    // When the holder's state matches the running state, it is kept; otherwise it
                    // becomes Parzialmente. For example, paid then unpaid gives Parzialmente, and
                    // Parzialmente never matches a single holder's state, so it stays once
                    // reached.
                    pagatoState = (rowContent["pagato"].ToString().CompareTo("1") == 0) ? PagatoState.Pagato : PagatoState.NonPagato;
                    ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowPag]).Value = (CheckState)((pagatoValue == pagatoState) ? pagatoValue : PagatoState.Parzialmente);

                    pagamentiDataGrid["note", rowPag].ReadOnly = true;

                    // The icon appears if any holder has a document.
                    pagamentiDataGrid["docFiscale", rowPag].Value = !rowContent.IsNull("docID") ? Resources.documents_gray_16x : pagamentiDataGrid["docFiscale", rowPag].Value;
                    // The Tag becomes "-1" when this holder or an earlier one has a document, and
                    // stays null otherwise.
                    pagamentiDataGrid["docFiscale", rowPag].Tag = !rowContent.IsNull("docID") ? "-1" : pagamentiDataGrid["docFiscale", rowPag].Tag != null ? "-1" : null;

                    // The content object in the Tag gathers the holders. An adult row fills the
                    // first adult slot while rowA1_M is null and the second slot after that. A
                    // client row goes to the client slot.
                    rowPagCont = (rowPagContent)pagamentiDataGrid.Rows[rowPag].Tag;

                    if (!rowContent.IsNull("adulto1ID")) {
                        if (rowPagCont.rowA1_M == null) {
                            rowPagCont.addAdulto1(rowContent);
                        } else {
                            rowPagCont.addAdulto2(rowContent);
                        }
                    }

                    if (!rowContent.IsNull("clienteID")) {
                        rowPagCont.addCliente(rowContent);
                    }

                }
            }

            // With no payments in range, the grid stays empty and is disabled.
            if (res.dataTable.Rows.Count == 0) {
                pagamentiDataGrid.Enabled = false;
            }

            // The previous payment is reselected while the guard is still raised, so no reload
            // follows.
            this.selectPagamentoID(oldSelectedRowPagID);

            // After the guard is cleared, the handler is called once directly so that the
            // dependent controls match the final selection.
            this.pagamentiDataGrid_SoftwareState = false;

            this.pagamentiDataGrid_SelectionChanged(pagamentiDataGrid, new EventArgs());

            attesa.Close();
            // Totals are recalculated after the wait window closes.
            this.aggiornaTotali(true);
        }

        //inserisce un nuovo pagamento
        public void insertPagamento() {

            // Exactly one child must be selected, because the new payment is tied to that child's
            // ID.
            if (bimbiDataGrid.SelectedRows.Count != 1) {
                MessageBox.Show("Attenzione: non è stato selezionato alcun bambino.\n\n Selezionare una bambino e riprovare.");
                return;
            }

            objTipoPagItem tipoPag = (objTipoPagItem)tipoCoBox.SelectedItem;

            // A type with neither a service nor a module opens PagamentiNewInsert on a blank item,
            // which is meant to fill it in. If both IDs are still null after the dialog closes,
            // nothing is inserted.
            if (tipoPag.servizioID == null && tipoPag.moduloID == null) {

                tipoPag = new objTipoPagItem("", null, null, "", "", "");

                PagamentiNewInsert pagIns = new PagamentiNewInsert();
                pagIns.setParam(tipoPag, database);
                pagIns.ShowDialog();

                if (tipoPag.moduloID == null && tipoPag.servizioID == null) {
                    return;
                }

            }

            rowPagContent newPagContent;

            // Builds the new payment's content at the database's current forced time. A non-null
            // return is an error message, and in that case no row is added.
            string errore = PagamentiUtils.getContentNewPag(bimbiDataGrid.SelectedRows[0].Cells["ID"].Value.ToString(), tipoPag, database.getCurrentForcedTime(), false, out newPagContent, database);

            if (errore != null) {
                MessageBox.Show(errore, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Adding and styling the row raises grid events, which the flag suppresses.
            this.pagamentiDataGrid_SoftwareState = true;

            int rowIndex = pagamentiDataGrid.Rows.Add();
            DataGridViewRow newRow = pagamentiDataGrid.Rows[rowIndex];
            newRow.Height = 40;
            // Index 3 is yellow and marks a row that has not been saved yet.
            newRow.DefaultCellStyle.BackColor = backColorArray[3];

            DataRow rowPagamento = newPagContent.getRowPagamento();

            //INSERIMENTO DA NUOVO
            newRow.Cells["ID"].Value = "NEW" + (++indiceNuovoPag);
            newRow.Cells["pagamento"].Value = true;
            newRow.Cells["dataPagamento"].Value = !rowPagamento.IsNull("dataPagamento") ? ((DateTime)rowPagamento["dataPagamento"]).ToString("dd/MM/yy") : "";
            newRow.Cells["pagato"].Value = (rowPagamento["pagato"].ToString().CompareTo("1") == 0);
            newRow.Cells["note"].Value = rowPagamento["note"].ToString();
            // Marking the row as modified makes insertState report pending changes and includes
            // the row in saveModify.
            newRow.Cells["modify"].Value = true;

            newRow.Tag = newPagContent;



            // A second adult makes this a couple payment, configured as a group the same way
            // aggiornaListaPagamenti does it.
            if (newPagContent.rowA2_M != null) { //INTESTATARI DOPPI -> PAGAMENTO COPPIA

                pagamentiDataGrid["freccia", rowIndex].Value = Resources._1rightarrow_smallp;
                pagamentiDataGrid["freccia", rowIndex].Tag = ">";

                pagamentiDataGrid["dataPagamento", rowIndex].ReadOnly = true;

                ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowIndex]).ThreeState = true;
                ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowIndex]).ValueType = typeof(CheckState);
                ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowIndex]).TrueValue = PagatoState.Pagato;
                ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowIndex]).FalseValue = PagatoState.NonPagato;
                ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowIndex]).IndeterminateValue = PagatoState.Parzialmente;

                pagamentiDataGrid["note", rowIndex].ReadOnly = true;
            }
            // A client together with a first adult also makes a group. When both conditions hold,
            // both blocks run and set the same values.
            if (newPagContent.rowC_M != null && newPagContent.rowA1_M != null) { //INTESTATARI MULTIPLI -> PAGAMENTO GRUPPO

                pagamentiDataGrid["freccia", rowIndex].Value = Resources._1rightarrow_smallp;
                pagamentiDataGrid["freccia", rowIndex].Tag = ">";

                pagamentiDataGrid["dataPagamento", rowIndex].ReadOnly = true;

                ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowIndex]).ThreeState = true;
                ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowIndex]).ValueType = typeof(CheckState);
                ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowIndex]).TrueValue = PagatoState.Pagato;
                ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowIndex]).FalseValue = PagatoState.NonPagato;
                ((DataGridViewCheckBoxCell)pagamentiDataGrid["pagato", rowIndex]).IndeterminateValue = PagatoState.Parzialmente;

                pagamentiDataGrid["note", rowIndex].ReadOnly = true;
            }

            this.pagamentiDataGrid_SoftwareState = false;

            // The new row is selected and scrolled into view. The handler is then called directly
            // so that the dependent controls follow it.
            pagamentiDataGrid.Rows[rowIndex].Selected = true;
            pagamentiDataGrid.FirstDisplayedScrollingRowIndex = rowIndex;

            pagamentiDataGrid_SelectionChanged(null, null);
        }

        //resetta la griglia senza le modifiche apportate
        public void resetCheckInsert() {

            // Only the modify marks on payment rows are cleared. Cell values, Tag contents and NEW
            // rows are left as they are.
            this.pagamentiDataGrid_SoftwareState = true;

            foreach (DataGridViewRow rowPag in pagamentiDataGrid.Rows) {

                // modify is checked for null before the cast, because a cell that was never set
                // holds null.
                if ((bool)rowPag.Cells["pagamento"].Value && rowPag.Cells["modify"].Value != null && (bool)rowPag.Cells["modify"].Value)
                    rowPag.Cells["modify"].Value = false;
            }

            // Also removes the notes-length error icon that saveModify may have set.
            error.Clear();

            this.pagamentiDataGrid_SoftwareState = false;
        }

        //salva le modifiche apportate
        public bool saveModify() {

            // Clears any earlier error before validating again.
            error.Clear();

            // An empty grid has nothing to save and counts as success.
            if (pagamentiDataGrid.Rows.Count == 0) {
                return true;
            }

            bool isOk = true;

            //TEST presenza modifiche a DocFiscale - DELETE/MODIFY (con ins prima di mod - ins/mod)

            rowPagContent rowPagCont;

            // Used as a set of docIDs, so a document shared by several holders is counted only
            // once.
            Dictionary<string, string> fileToDelete = new Dictionary<string, string>();

            // The first pass only validates and collects; nothing is written until both checks
            // pass. Rows marked as deleted skip the checks.
            foreach (DataGridViewRow rowPag in pagamentiDataGrid.Rows) {

                if ((bool)rowPag.Cells["pagamento"].Value && (bool)rowPag.Cells["modify"].Value  && !((rowPagContent)rowPag.Tag).pagEliminato) {

                    rowPagCont = (rowPagContent)rowPag.Tag;

                    // Any holder note longer than 65535 characters fails the whole save.
                    if (rowPagCont.rowA1_M != null && !rowPagCont.rowA1_M.IsNull("note") && rowPagCont.rowA1_M["note"].ToString().Length > 65535) {
                        isOk = false;
                    }
                    if (rowPagCont.rowA2_M != null && !rowPagCont.rowA2_M.IsNull("note") && rowPagCont.rowA2_M["note"].ToString().Length > 65535) {
                        isOk = false;
                    }
                    if (rowPagCont.rowC_M != null && !rowPagCont.rowC_M.IsNull("note") && rowPagCont.rowC_M["note"].ToString().Length > 65535) {
                        isOk = false;
                    }

                    // Compares the modified copy with the original copy of each holder. A docID is
                    // collected when findVariazioniDocFiscale reports a change affecting that
                    // document.
                    if (rowPagCont.rowA1_O != null && findVariazioniDocFiscale(rowPagCont.rowA1_M, rowPagCont.rowA1_O) && !fileToDelete.ContainsKey(rowPagCont.rowA1_O["docID"].ToString())) {
                        fileToDelete.Add(rowPagCont.rowA1_O["docID"].ToString(), "");
                    }

                    if (rowPagCont.rowA2_O != null && findVariazioniDocFiscale(rowPagCont.rowA2_M, rowPagCont.rowA2_O) && !fileToDelete.ContainsKey(rowPagCont.rowA2_O["docID"].ToString())) {
                        fileToDelete.Add(rowPagCont.rowA2_O["docID"].ToString(), "");
                    }

                    if (rowPagCont.rowC_O != null && findVariazioniDocFiscale(rowPagCont.rowC_M, rowPagCont.rowC_O) && !fileToDelete.ContainsKey(rowPagCont.rowC_O["docID"].ToString())) {
                        fileToDelete.Add(rowPagCont.rowC_O["docID"].ToString(), "");
                    }

                }
            }

            // Shows the error icon on the grid and a message, then returns before anything is
            // written.
            if (!isOk) {
                error.SetIconAlignment(pagamentiDataGrid, ErrorIconAlignment.TopRight);
                error.SetError(pagamentiDataGrid, "Il campo \"Note\" non può contenere più di 65535 caratteri");
                MessageBox.Show(ResourcePagamenti.pagamentiNoteLength, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // If any fiscal document is affected, the user must confirm. Answering No saves
            // nothing.
            if (fileToDelete.Count > 0 && MessageBox.Show(ResourcePagamenti.saveDocFiscaliError, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No) {
                return false;
            }

            foreach (DataGridViewRow rowPag in pagamentiDataGrid.Rows) {

                if ((bool)rowPag.Cells["pagamento"].Value && (bool)rowPag.Cells["modify"].Value) {

                    rowPagCont = (rowPagContent)rowPag.Tag;

                    // Skips only rows that are both deleted and NEW, since those were never
                    // stored. The flag passed is true when the selected holder item has a null ID.
                    if (!rowPagCont.pagEliminato || !rowPag.Cells["ID"].Value.ToString().Contains("NEW")) {
                        // The &= keeps saving the remaining rows after a failure, while still
                        // reporting the overall result.
                        isOk &= rowPagCont.saveModify(database, ((objIntPagItem)intestatarioCoBox.SelectedItem).ID==null);
                    }

                }
            }

            // On failure the modify marks are not cleared, so the edits stay pending.
            if (!isOk) {

                MessageBox.Show(Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);

                return false;
            }

            // For a NEW row, the saved ID comes from the payment content's pagamentoID field (see
            // getSelectedPagamentoID).
            string oldSelectedBimboID = this.getSelectedBimboID();
            string oldSelectedPagID = this.getSelectedPagamentoID();

            resetCheckInsert();

            // Reloads the payments from the database before the previous child and payment are
            // reselected.
            this.bimbiDataGrid_SelectionChanged(null, null);

            this.selectBimboID(oldSelectedBimboID);
            this.selectPagamentoID(oldSelectedPagID);

            return true;
        }

        //ritorna true se ci sono modifiche
        public bool insertState() {

            // Any row with modify set counts, including NEW rows.
            foreach (DataGridViewRow row in pagamentiDataGrid.Rows) {

                if (row.Cells["modify"].Value != null && (bool)row.Cells["modify"].Value) {
                    return true;
                }
            }

            return false;
        }

        //ritorna true se la modalità avanzata è attiva
        public bool getAvanzateState() {
            return avanzateEnable;
        }

        //imposta lo stato della modalità avanzata
        public void setAvanzateState(bool enable) {

            // This value is what getAvanzateState returns.
            avanzateEnable = enable;

            if (enable) {

                // The panel takes the width of the totals panel it replaces, anchored alike: Mono lays
                // out no hidden anchored control, so it kept its designed width in a window opened narrower.
                panelAvanzate.Width = panelTotali.Width;
                panelTotali.Visible = false;

                // The advanced panel needs no specific holder in the filter: the selected item is
                // null or has a null ID.
                panelAvanzate.Visible = avanzateEnable && (intestatarioCoBox.SelectedItem == null || ((objIntPagItem)intestatarioCoBox.SelectedItem).ID == null);
                // It also needs exactly one selected row, and that row must be a payment. The &&
                // ensures SelectedRows[0] is only read when the count is 1.
                panelAvanzate.Visible &= pagamentiDataGrid.SelectedRows.Count == 1 && (bool)pagamentiDataGrid.SelectedRows[0].Cells["pagamento"].Value;

                if (panelAvanzate.Visible) {
                    // The grid is 22 pixels shorter (145 against 123) to make room for the
                    // advanced panel.
                    pagamentiDataGrid.Size = new Size(pagamentiDataGrid.Size.Width, this.Height - 145);
                } else {
                    pagamentiDataGrid.Size = new Size(pagamentiDataGrid.Size.Width, this.Height - 123);
                }

                // The label is shown whenever advanced mode is on, whether or not the panel itself
                // is visible.
                avanzateNonDispLabel.Visible = true;

            } else {

                // Leaving advanced mode restores the totals panel and the taller grid.
                panelTotali.Visible = true;
                pagamentiDataGrid.Size = new Size(pagamentiDataGrid.Size.Width, this.Height - 123);

                panelAvanzate.Visible = false;
                avanzateNonDispLabel.Visible = false;
            }
        }

        //ritrona l'ID del bimbo selezionato
        public string getSelectedBimboID() {
            // Returns null unless exactly one child row is selected.
            if (bimbiDataGrid.SelectedRows.Count != 1)
                return null;
            return bimbiDataGrid.SelectedRows[0].Cells["ID"].Value.ToString();
        }

        //se esiste, seleziona il bimbo specificato
        public bool selectBimboID(string bimboID) {

            bool trovato = false;

            // A null ID selects nothing and returns false.
            if (bimboID == null)
                return false;

            // IDs are compared as strings. If the ID appears more than once, the last match stays
            // selected.
            foreach (DataGridViewRow row in bimbiDataGrid.Rows) {

                if (row.Cells["ID"].Value.ToString().CompareTo(bimboID) == 0) {
                    bimbiDataGrid.ClearSelection();
                    bimbiDataGrid.Rows[row.Index].Selected = true;
                    trovato = true;
                }
            }

            // Scrolls to the selection only when it is off screen. If the grid refuses to scroll,
            // the InvalidOperationException is ignored and the scroll position stays as it was.
            if (bimbiDataGrid.SelectedRows.Count == 1 && !bimbiDataGrid.SelectedRows[0].Displayed) {
                try {
                    bimbiDataGrid.FirstDisplayedScrollingRowIndex = bimbiDataGrid.SelectedRows[0].Index;
                } catch (System.InvalidOperationException) {
                }
            }

            return trovato;
        }

        //ritrona l'ID del pagamento selezionato
        public string getSelectedPagamentoID() {
            // Returns null unless exactly one payment row is selected.
            if (pagamentiDataGrid.SelectedRows.Count != 1)
                return null;

            // A NEW row's grid ID exists only on screen, so the ID is read from the pagamentoID
            // field of its payment content.
            if (pagamentiDataGrid.SelectedRows[0].Cells["ID"].Value.ToString().Contains("NEW")) {//PAGAMENTO NEW
                return ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag).getRowPagamento()["pagamentoID"].ToString();
            } else {
                return pagamentiDataGrid.SelectedRows[0].Cells["ID"].Value.ToString();
            }
        }

        //se esiste, seleziona il pagamento specificato
        public bool selectPagamentoID(string pagamentoID) {

            // Returns false for a null ID or when no payment row matches.
            bool trovato = false;

            if (pagamentoID == null)
                return false;

            foreach (DataGridViewRow row in pagamentiDataGrid.Rows) {

                // Only payment rows are considered, and the last matching row stays selected.
                if ((bool)row.Cells["pagamento"].Value && row.Cells["ID"].Value.ToString().CompareTo(pagamentoID) == 0) {
                    pagamentiDataGrid.ClearSelection();
                    pagamentiDataGrid.Rows[row.Index].Selected = true;
                    trovato = true;
                }
            }

            // Any exception from scrolling is ignored, so a failed scroll never cancels the
            // selection.
            try {
                if (pagamentiDataGrid.SelectedRows.Count == 1 && !pagamentiDataGrid.SelectedRows[0].Displayed) {
                    pagamentiDataGrid.FirstDisplayedScrollingRowIndex = pagamentiDataGrid.SelectedRows[0].Index;
                }
            } catch (Exception) { }

            return trovato;
        }
    }
}
