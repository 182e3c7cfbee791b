/*
 * Shows, filters and edits the prima nota in one grid built from two sources: fiscal documents and
 * primaNota entries. Document rows carry dfID, and only their paid flag can be edited. PrimaNota
 * rows carry pnID, where "---" marks a new unsaved row. The host must call setDatabase after
 * construction. It loads permissions, options and the database date, fills the account lists and
 * runs the first executeSearch. Filter controls call executeSearch, which offers to save pending
 * edits, records the filters in searchParam and rebuilds the grid. Edits set the hidden modify
 * cell, deletion only hides a row, and saveModify writes every flagged row and then searches
 * again. While softwareState is true, searches and change tracking are suppressed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Drawing;
using InfoNido;
using InfoAsiloComponents;
using InfoAsiloStamp;
using InfoNido_Admin.Prima_Nota;

namespace InfoNido_Admin
{
    /// <summary>
    /// Elenco delle operazioni in prima nota.
    /// </summary>
    public partial class primaNotaSearchInsert : UserControl
    {
        /// <summary>
        /// Stays null until setDatabase runs, and executeSearch returns at once while it is null,
        /// so nothing is queried before the host supplies a connection.
        /// </summary>
        private InfoNidoDB database;

        /// <summary>
        /// Tipo di asilo, i cui pagamenti verranno visualizzati.
        /// La variabile può essere ridefinita dalle classi chiamanti.
        /// </summary>
        public string asiloString;

        /// <summary>
        /// Dichiarazione delle opzioni preferenziali per la stampa.
        /// </summary>
        struct _opzioni
        {
            /// <summary>
            /// integrazione removes the asilo filter from both queries and is passed to the account
            /// lookup; iva switches between net amounts with a separate IVA column and gross
            /// amounts; dataDF is the document column ("data" or "dataPagamento") used for the grid
            /// date.
            /// </summary>
            public bool integrazione;       public bool iva;                public string dataDF;
        }
        /// <summary>
        /// Filled by setDatabase: each option counts as enabled only when its stored value is
        /// exactly "1", so a missing or different value gives false, or "data" for dataDF.
        /// </summary>
        private _opzioni opzioni;

        /// <summary>
        /// Caption used by every message box this control shows.
        /// </summary>
        const string titoloForm = "Prima nota";
        /// <summary>
        /// Starts as the local clock and is replaced by the database time in setDatabase when one
        /// is returned; it only presets the month, year and date range there.
        /// </summary>
        private DateTime oggi = DateTime.Now;

        /// <summary>
        /// Variabile standard con tutti i conti databox.
        /// </summary>
        ContiUtils._conti conti;
        /// <summary>
        /// Variabile standard dei parametri di ricerca.
        /// </summary>
        PrimaNotaUtils._searchParam searchParam;
        /// <summary>
        /// Variabili standard dei totali aggregati.
        /// </summary>
        PrimaNotaUtils._totali totali;
        /// <summary>
        /// Shows an icon next to a totals box when calcolaTotali finds an invalid amount; the text
        /// is reset to empty whenever the totals become valid again.
        /// </summary>
        ErrorProvider error = new ErrorProvider();
        /// <summary>
        /// Plain tooltip used only for the three buttons on the right of the grid.
        /// </summary>
        private ToolTip tip = new ToolTip();
        /// <summary>
        /// Starts true, so events raised by designer values and constructor presets do not run a
        /// search before setDatabase. While true, executeSearch(false) and CellValueChanged do
        /// nothing and the editing combo handlers are not hooked. Code that changes cells sets it
        /// true around the change and back to false afterwards.
        /// </summary>
        private bool softwareState = true;

        /// <summary>
        /// The cell and its value as CellValidating found them, before the grid commits the edit.
        /// Mono commits the cell in edit on every EndEdit (a click on the grid, leaving it, closing
        /// the window) and raises CellValueChanged for an equal value too, so a mere click would
        /// mark the row as modified; CellValueChanged compares against this value under Mono.
        /// </summary>
        private DataGridViewCell cellaValidata;
        /// <summary>
        /// Value of cellaValidata recorded in CellValidating on every platform; CellValueChanged
        /// reads the pair only when the Mono runtime is detected.
        /// </summary>
        private object valoreValidato;

        /// <summary>
        /// Filled by the *_selezionaId handlers while a selection dialog is open. The callers reset
        /// soggettoID_temp to null first, so null after ShowDialog means the dialog was closed
        /// without a choice, and "" is the marker for "Non specificato".
        /// </summary>
        private String soggettoID_temp, soggettoNome_temp;

        /// <summary>
        /// True when the current login lacks the PrimaNotaS permission; it locks the grid and
        /// buttons and makes insertState report no pending changes.
        /// </summary>
        private bool readOnly;

        /// <summary>
        /// Costruttore di prima nota, da utilizzare in AdminNido.
        /// Dopo aver chiamato il costruttore è COMPULSORIO inizializzare il database con la funzione <see cref="setDatabase"/>, pena mancato funzionamento!
        /// </summary>
        public primaNotaSearchInsert()
        {
            // Wires the designer event handlers; any of them fired now finds softwareState still
            // true and does not search.
            InitializeComponent();
            // Mono raises CellValidated before the edited value is in the cell; the row checks run
            // again once the edit has ended, with the value in place.
            opDGView.CellEndEdit += new DataGridViewCellEventHandler(opDGView_CellValidated);

            // Error icons stay still instead of blinking, since they can remain visible for as
            // long as a total is invalid.
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            tip.IsBalloon = false;
            tip.ToolTipIcon = ToolTipIcon.None;
            // Tooltips are needed because the three buttons show only an image and no text.
            tip.SetToolTip(addOpButton, "Aggiungi un'operazione");
            tip.SetToolTip(delOpButton, "Elimina l'operazione selezionata");
            tip.SetToolTip(contiButton, "Modifica la lista dei conti");

            // contoCoBox has no items yet; the usable "Tutti" entry is added and selected later by
            // setListeConti_Ricerca.
            contoCoBox.SelectedItem = "Tutti";
            // executeSearch reads pagatoCoBox by index: 0 keeps all rows, 1 only paid rows and 2
            // only unpaid rows, so the item order set in the designer must not change.
            pagatoCoBox.SelectedItem = "Pagate e Non pagate";
            entUscCoBox.SelectedItem = "Entrate e Uscite";
            // The subject filter starts with no subject chosen; its Tag stays null until a person
            // or company is picked, and a null Tag adds no subject condition to either query.
            soggettoRicercaCoBox.Items.AddRange(new string[] { "Nessuno", "Scegli cliente/fornitore", "Scegli adulto/personale", "Scegli bambino" });
            // Setting the index from code does not open a selection dialog, because the handler is
            // wired to SelectionChangeCommitted, which reacts only to user choices.
            soggettoRicercaCoBox.SelectedIndex = 0;
            ((DataGridViewComboBoxColumn)opDGView.Columns["soggettoTipo"]).Items.AddRange(new object[] { "", "Cliente", "Adulto", "Bambino" });
        }

        /// <summary>
        /// Imposta il database da utilizzare per la ricerca e le modifiche.
        /// </summary>
        /// <param name="db">Database</param>
        public void setDatabase(InfoNidoDB db)
        {
            // Must be assigned before the permission check and the option and date lookups below,
            // which all use it.
            database = db;

            // Without the PrimaNotaS permission the grid becomes read-only and the add, delete and
            // accounts buttons are disabled; the loaded rows still get their combo arrows hidden
            // in executeSearch.
            readOnly = !LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.PrimaNotaS);
            // Locks the whole grid for users without the permission; executeSearch later also
            // hides the combo arrows of primaNota rows for them.
            opDGView.ReadOnly = readOnly;
            addOpButton.Enabled = !readOnly;
            delOpButton.Enabled = !readOnly;
            contiButton.Enabled = !readOnly;

            // Carica da OPZIONI le configurazioni per la visualizzazione prima nota.
            string value = OpzioniUtils.getValue("integrazione", "primaNota");
            // The stored value must be exactly "1" to enable inter-asilo integration; null or any
            // other text leaves the asilo filter in place.
            if (value != null && value.CompareTo("1") == 0)
                opzioni.integrazione = true;
            else
                opzioni.integrazione = false;

            // With dettaglioIva enabled, amounts are shown net with IVA in its own column;
            // otherwise the grid shows gross amounts and the IVA column is hidden.
            value = OpzioniUtils.getValue("primaNota", "dettaglioIva");
            if (value != null && value.CompareTo("1") == 0)
                opzioni.iva = true;
            else
                opzioni.iva = false;

            // Chooses the date column used to filter and display fiscal documents: the payment
            // date when set to "1", otherwise the document date.
            value = OpzioniUtils.getValue("primaNota", "DFDataPagamento");
            if (value != null && value.CompareTo("1") == 0)
                opzioni.dataDF = "dataPagamento";
            else
                opzioni.dataDF = "data";

            // The IVA total box, its label and the IVA column are shown together, so hasErrorText
            // and calcolaTotali ignore IVA whenever the column is hidden.
            ivaTotLabel.Visible = opzioni.iva;
            ivaTotTBox.Visible = opzioni.iva;
            iva.Visible = opzioni.iva;

            // Imposta la data odierna dal database.
            object result = database.getCurrentTime();
            // A null result keeps the local clock, so the control still opens on the current month
            // when the database gives no time.
            if (result != null)
                oggi = (DateTime)result;

            // Setting the month and year raises setSearchMonth_Event, which updates the pickers
            // and calls executeSearch(false); those calls return at once because softwareState is
            // still true here.
            meseCoBox.SelectedItem = getNameOfMonth(oggi.Month);
            annoNUpDown.Value = oggi.Year;
            // Presets the free range to the whole current month; for February of a leap year,
            // DaysInMonth returns 29, so the range runs from the 1st to the 29th.
            daDTPicker.Value = new DateTime(oggi.Year, oggi.Month, 1);
            aDTPicker.Value = new DateTime(oggi.Year, oggi.Month, DateTime.DaysInMonth(oggi.Year, oggi.Month));

            //Carica i conti databox e i conti prima nota
            setListeConti_Ricerca();

            // Cleared only now, after every preset, so that this single search is the first one
            // that really queries the database.
            softwareState = false;
            // Runs the first search after all presets are in place; with the grid still empty,
            // insertState finds no pending change and no prompt appears.
            executeSearch(false);
        }

        /// <summary>
        /// Sets the asilo used as ?asilo in both queries and as the account filter; it should be
        /// set before setDatabase so the first account lists use it, and a null value is sent to
        /// the queries as "".
        /// </summary>
        public void setTipoAsilo(String asilo)
        {
            asiloString = asilo;
        }
        /// <summary>
        /// Esegue la ricerca in prima nota, in base a mese, anno, organizzazione e utente.
        /// </summary>
        public void executeSearch(bool forzato)
        {
            // Nothing can be queried before setDatabase supplies the connection.
            if (database == null)
                return;

            //Avviene per facilitare modifiche a database, per esempio un inserimento, senza eseguire la ricerca
            if (!forzato && softwareState == true)
                return;

            // insertState also ends the edit in progress, so a value still being typed counts as a
            // pending change; a forced search skips this prompt and discards unsaved rows.
            if (!forzato && insertState())
            {
                // Yes tries to save before searching; No searches anyway and loses the pending
                // edits.
                DialogResult scelta = MessageBox.Show(ResourcePrimaNota.exitUnsaved, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (scelta == DialogResult.Yes) //salva i cambiamenti
                {
                    // When saving fails, the filters are put back to the snapshot of the last
                    // search, so the grid and its unsaved rows still match what the filters show.
                    if (!saveModify())
                    {
                        //resetta la ricerca sui valori precedenti
                        softwareState = true;
                        // These assignments run with softwareState true, so the change events they
                        // raise do not re-enter executeSearch.
                        meseRButton.Checked = searchParam.meseRButton;
                        daARButton.Checked = searchParam.daARButton;
                        meseCoBox.SelectedItem = searchParam.meseCoBox;
                        annoNUpDown.Value = searchParam.annoNUpDown;
                        daDTPicker.Value = searchParam.daDTPicker;
                        aDTPicker.Value = searchParam.aDTPicker;
                        operazioneTBox.Text = searchParam.operazioneTBox;
                        soggettoRicercaCoBox.SelectedItem = searchParam.soggettoItem;
                        soggettoRicercaCoBox.Tag = searchParam.soggettoTag;
                        contoCoBox.SelectedItem = searchParam.contoCoBox;
                        entUscCoBox.SelectedItem = searchParam.entUscCoBox;
                        pagatoCoBox.SelectedItem = searchParam.pagatoCoBox;
                        nascondiFattureCeBox.Checked = searchParam.nascondiFattureCeBox;
                        // Returns without searching; the grid keeps the unsaved rows so the user
                        // can correct the errors reported by saveModify.
                        softwareState = false;
                        return;
                    }
                }
                //Se result è No continua con la ricerca senza controllare le variazioni
            }
            // Held true for the whole rebuild, so that clearing rows and filling cells neither
            // marks rows as modified nor starts nested searches.
            softwareState = true;

            //Cerca le righe dalla tabella primaNota
            MySqlCommand command;
            InfoNidoResult result;

            //Pulisci righe del datagridview
            opDGView.Rows.Clear();

            // A forced search also reloads the account list, which selects "Tutti" again and so
            // resets the account filter.
            if (forzato)
                setListeConti_Ricerca();

            //Imposta searchParam
            searchParam.meseRButton = meseRButton.Checked;
            searchParam.daARButton = daARButton.Checked;
            searchParam.meseCoBox = (string)meseCoBox.SelectedItem;
            searchParam.annoNUpDown = (int)annoNUpDown.Value;
            searchParam.daDTPicker = daDTPicker.Value;
            searchParam.aDTPicker = aDTPicker.Value;
            searchParam.operazioneTBox = operazioneTBox.Text;
            searchParam.soggettoItem = (string)soggettoRicercaCoBox.SelectedItem;
            searchParam.soggettoTag = soggettoRicercaCoBox.Tag == null ? null : soggettoRicercaCoBox.Tag.ToString();
            searchParam.contoCoBox = (string)contoCoBox.SelectedItem;
            searchParam.entUscCoBox = (string)entUscCoBox.SelectedItem;
            searchParam.pagatoCoBox = (string)pagatoCoBox.SelectedItem;
            searchParam.nascondiFattureCeBox = nascondiFattureCeBox.Checked;

            // Uses Contains so that "Entrate e Uscite" shows both amount columns, while "Entrate"
            // or "Uscite" shows only the matching one.
            entrate.Visible = entUscCoBox.SelectedItem.ToString().Contains("Entrate");
            uscite.Visible = entUscCoBox.SelectedItem.ToString().Contains("Uscite");

            // Waiting window shown during both queries; it is closed after sorting and totals at
            // the end of the search.
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            //Parametri della query
            string u = "";

            // Written with a bare contoID placeholder, which each query replaces with its own
            // table prefix (i.contoID or pn.contoID).
            string contoComp = "";
            if (contoCoBox.SelectedItem.ToString().CompareTo("Tutti") != 0)
                contoComp = " AND contoID=?conto";

            //Query sui documenti fiscali
            if (!nascondiFattureCeBox.Checked && entUscCoBox.SelectedItem.ToString().CompareTo("Uscite") != 0)
            {
                //Ricerca la data
                String parData = (opzioni.dataDF == "data") ? "f.data" : "i.dataPagamento";
                // Both ends are inclusive. The document query passes the picker values with their
                // time of day, while the primaNota query passes only their dates.
                String dataComp = parData + ">=?dataInizio AND " + parData + "<=?dataFine";

                //Ricerca il numero della fattura e la ragione sociale
                String operazioneComp = "";
                int num;
                // For documents the operation text is matched only against the document number.
                // For example, "125" gives f.numero=125, while "affitto" gives f.numero=-1, which
                // excludes every document and leaves only primaNota descriptions matching.
                if (operazioneTBox.Text != null && operazioneTBox.Text.Length > 0)
                {
                    if(int.TryParse(operazioneTBox.Text, out num))
                        operazioneComp = " AND f.numero=" + num.ToString() + " ";
                    else
                        operazioneComp = " AND f.numero=-1 ";
                }
                

                //Ricerca per soggetto (Bimbo, Adulto o Cliente/Fornitore), adultoID, clienteID e bimboID
                String soggettoComp = "";
                String tipo, valore = "";
                // The Tag holds a one-letter subject type followed by the ID, for example "B42"
                // gives tipo "B" and valore "42"; a Tag of one character or less adds no
                // condition.
                if (soggettoRicercaCoBox.Tag != null && soggettoRicercaCoBox.Tag.ToString().Length > 1)
                {
                    tipo = soggettoRicercaCoBox.Tag.ToString().Substring(0, 1);
                    valore = soggettoRicercaCoBox.Tag.ToString().Substring(1);

                    // A child is linked to a document only through its payments, so the subquery
                    // collects the docID of every intestatari row joined to a payment of that
                    // child.
                    if (tipo == "B")
                        soggettoComp = " AND f.ID IN (SELECT DISTINCT i2.docID FROM pagamenti AS p2 JOIN intestatari AS i2 ON p2.ID=i2.pagamentoID WHERE p2.bimboID=?soggettoID) ";
                    // An adult matches a document when it appears as either of the two intestatari
                    // adults.
                    if (tipo == "A")
                        soggettoComp = " AND f.ID IN (SELECT DISTINCT i2.docID FROM intestatari AS i2 WHERE i2.adulto1ID=?soggettoID OR i2.adulto2ID=?soggettoID) ";
                    // A client or supplier matches through the clienteID of the intestatari rows.
                    if (tipo == "C")
                        soggettoComp = " AND f.ID IN (SELECT DISTINCT i2.docID FROM intestatari AS i2 WHERE i2.clienteID=?soggettoID) ";
                }

                //Asilo, integrazione inter-asilo.
                u = "";
                // Without integration, only documents of this asilo or those marked 'ND' are
                // listed.
                if (!opzioni.integrazione)
                    u = " AND (f.asilo=?asilo OR f.asilo='ND')";

                // GROUP BY f.ID keeps one row per document even when the joins return several
                // intestatari or payments; the ORDER BY is superseded by the date sort applied to
                // the whole grid at the end.
                command = new MySqlCommand(DocFiscaliUtils.selectDocFiscali
                                            + "WHERE " + dataComp + u + contoComp.Replace("contoID", "i.contoID") + operazioneComp
                                            + soggettoComp + DocFiscaliUtils.queryConditionSediERagSociale(false, true, false)
                                            + " GROUP BY f.ID "
                                            + " ORDER BY f.data DESC, f.numero DESC");
                // Parameters are added only when their placeholder was written into the query
                // text.
                command.Parameters.AddWithValue("?dataInizio", daDTPicker.Value);
                command.Parameters.AddWithValue("?dataFine", aDTPicker.Value);
                if (u.Length > 0)
                    command.Parameters.AddWithValue("?asilo", asiloString ?? "");
                // conti.listaID follows the item order of contoCoBox, with "Tutti" as the last
                // item, so any other selected index is a valid position in listaID.
                if (contoComp.Length > 0)
                    command.Parameters.AddWithValue("?conto", conti.listaID[contoCoBox.SelectedIndex]);
                if (soggettoComp.Length > 0)
                    command.Parameters.AddWithValue("?soggettoID", valore);

                // Fills the DataTable that is filtered by paid state and then copied row by row
                // into the grid.
                result = database.getResult(command);

                //Pulizia in base ad "Pagato"
                if (pagatoCoBox.SelectedIndex != 0)
                {
                    // Walks backwards so that RemoveAt does not shift rows that are still to be
                    // checked.
                    for (int i = result.dataTable.Rows.Count - 1; i >= 0; i--)
                    {
                        // Only documents whose payments share one state (pagamentiDistinti "1")
                        // are removed when that state differs from the requested one. For example,
                        // with "Pagate" (index 1) a document with pagato "0" is dropped, while a
                        // document with mixed payments stays.
                        if (result.dataTable.Rows[i]["pagato"].ToString() != ((pagatoCoBox.SelectedIndex == 1) ? "1" : "0")
                            && result.dataTable.Rows[i]["pagamentiDistinti"].ToString() == "1")
                            result.dataTable.Rows.RemoveAt(i);
                    }
                }

                //Aggiungi alla griglia
                for (int r = 0; r < result.dataTable.Rows.Count; r++)
                {
                    // Source row for one fiscal document.
                    DataRow row = result.dataTable.Rows[r];
                    // Rows.Add returns the index of the new row; every cell below is addressed
                    // with it.
                    int nuovaRiga = opDGView.Rows.Add();
                    DataGridViewRow riga = opDGView.Rows[nuovaRiga];

                    // A null pnID with a set dfID is how every other method tells a document row
                    // from a primaNota row.
                    opDGView["pnID", nuovaRiga].Value = null;
                    opDGView["dfID", nuovaRiga].Value = row["ID"].ToString();
                    // The displayed date comes from the column chosen by the DFDataPagamento
                    // option.
                    opDGView["data", nuovaRiga].Value = ((DateTime)row[opzioni.dataDF]).ToShortDateString();
                    // Type "F" is shown as Fattura and any other type as Ricevuta; the number is
                    // appended when present, as in "Fattura n. 12".
                    if (row["tipo"].ToString().CompareTo("F") == 0)
                        opDGView["operazione", nuovaRiga].Value = "Fattura";
                    else
                        opDGView["operazione", nuovaRiga].Value = "Ricevuta";

                    // A document without a number keeps only its type as description.
                    if (!row.IsNull("numero"))
                        opDGView["operazione", nuovaRiga].Value += " n. " + row["numero"].ToString();

                    opDGView["clienteID", nuovaRiga].Value = null;
                    opDGView["adultoID", nuovaRiga].Value = null;
                    opDGView["bimboID", nuovaRiga].Value = null;
                    // One child gives "Cognome Nome (bambino)" and three children give "3
                    // bambini"; CellMouseEnter later looks for "bambini" to load the full list as
                    // a tooltip.
                    int numBimbi = int.Parse(row["numBimbi"].ToString());
                    String soggetto = "";
                    if (numBimbi > 0)
                    {
                        opDGView["soggettoTipo", nuovaRiga].Value = "Bambino";
                        // The single-child text ends with the " (bambino)" suffix that the child
                        // selection handler also uses.
                        soggetto = (numBimbi == 1) ? row["bimboCognome"].ToString() + " " + row["bimboNome"].ToString() + " (bambino)"
                                              : numBimbi.ToString() + " bambini";
                    }
                    else
                    {
                        // Precedence for the holder: first adult, else a non-empty ragione
                        // sociale, else the client's name and surname; a second adult is appended
                        // after a comma.
                        opDGView["soggettoTipo", nuovaRiga].Value = "Intestatario";
                        soggetto = (!row.IsNull("adulto1ID")) ? row["adulto1Cognome"].ToString() + " " + row["adulto1Nome"].ToString()
                                                              : (!row.IsNull("ragioneSociale")) && (row["ragioneSociale"].ToString().Length > 0) ? row["ragioneSociale"].ToString()
                                                             : row["clienteNome"].ToString() + " " + row["clienteCognome"].ToString();

                        // A second adult is appended after a comma, so a shared document shows
                        // both holders in one cell.
                        soggetto += (!row.IsNull("adulto2ID")) ? ", " + row["adulto2Cognome"].ToString() + " " + row["adulto2Nome"].ToString()
                                                               : "";
                    }
                    ((DataGridViewComboBoxCell)opDGView["soggettoNome", nuovaRiga]).Items.AddRange(new object[] { soggetto, "Scegli fornitore", "Scegli personale", "Scegli cliente", "Scegli adulto", "Scegli bambino", "Non specificato" });
                    // The computed name is made the cell value; the cell is later set read-only
                    // with its arrow hidden, so the other items cannot be chosen.
                    opDGView["soggettoNome", nuovaRiga].Value = ((DataGridViewComboBoxCell)opDGView["soggettoNome", nuovaRiga]).Items[0];

                    // The centri di costo button is read-only for documents, and CellPainting
                    // draws only its background so no button appears.
                    DataGridViewButtonCell bcell = ((DataGridViewButtonCell)opDGView["centriCosto", nuovaRiga]);
                    bcell.ReadOnly = true;
                    bcell.Style.BackColor = Color.White;


                    // The account name comes from the search list; an account that is not in that
                    // list leaves both contoID and contoNome empty.
                    if (!row.IsNull("contoID"))
                    {
                        // The single-item list added below makes the name a valid value for this
                        // combo cell.
                        String contoNome = ContiUtils.getContoNome(row["contoID"].ToString(), conti);
                        if (contoNome != null)
                        {
                            ((DataGridViewComboBoxCell)opDGView["contoNome", nuovaRiga]).Items.Add(contoNome);
                            opDGView["contoID", nuovaRiga].Value = row["contoID"].ToString();
                            opDGView["contoNome", nuovaRiga].Value = ContiUtils.getContoNome(row["contoID"].ToString(), conti);
                        }
                        else
                        {
                            opDGView["contoID", nuovaRiga].Value = null;
                            opDGView["contoNome", nuovaRiga].Value = null;
                        }
                    }
                    else
                    {
                        opDGView["contoID", nuovaRiga].Value = null;
                        opDGView["contoNome", nuovaRiga].Value = null;
                    }


                    // Holds the first IVA item: the formatted IVA amount when IVA is shown, or
                    // "0.00" when it is hidden.
                    String ivaValues = "";
                    // Both amounts are parsed from their text form, so the parsing follows the
                    // current culture.
                    decimal tot = decimal.Parse(row["totale"].ToString());
                    decimal tIva = decimal.Parse(row["totaleIva"].ToString());
                    // The sign of the total decides the column. With IVA shown, total 100 and IVA
                    // 22 display 100 in Entrate and 22 as IVA; with IVA hidden, Entrate shows 122
                    // and the tooltip shows the split.
                    if (tot >= 0)
                    {
                        // Net amount and IVA are shown separately, and calcolaTotali adds them
                        // back into the saldo.
                        if (opzioni.iva)
                        {
                            opDGView["entrate", nuovaRiga].Value = PagamentiUtils.getPrezzoString(tot, false, false, false, false);
                            ivaValues = PagamentiUtils.getPrezzoString(tIva, false, false, false, false);
                        }
                        else
                        {
                            // With IVA hidden, the gross amount is displayed and the IVA cell
                            // keeps "0.00", so the saldo is computed from gross values.
                            opDGView["entrate", nuovaRiga].Value = PagamentiUtils.getPrezzoString(tot + tIva, false, false, false, false);
                            opDGView["entrate", nuovaRiga].ToolTipText = PagamentiUtils.getTotaleScorporatoString(tot, tIva, true, true, false);
                            // proporzione is always zero, so the IVA item is the text "0.00"
                            // whenever IVA is hidden.
                            decimal proporzione = decimal.Parse("0.00");
                            ivaValues = proporzione.ToString("0.00");
                        }

                        // The IVA cell's text colour carries the sign: calcolaTotali subtracts IVA
                        // from cells coloured DarkRed and adds it from all others.
                        opDGView["iva", nuovaRiga].Style.ForeColor = Color.ForestGreen;
                        opDGView["uscite", nuovaRiga].Value = "";
                    }
                    else
                    {
                        // A negative total fills Uscite, using the same net or gross rule as for
                        // Entrate.
                        if (opzioni.iva)
                        {
                            opDGView["uscite", nuovaRiga].Value = PagamentiUtils.getPrezzoString(tot, false, false, false, false);
                            ivaValues = PagamentiUtils.getPrezzoString(tIva, false, false, false, false);
                        }
                        else
                        {
                            opDGView["uscite", nuovaRiga].Value = PagamentiUtils.getPrezzoString(tot + tIva, false, false, false, false);
                            opDGView["uscite", nuovaRiga].ToolTipText = PagamentiUtils.getTotaleScorporatoString(tot, tIva, true, true, false);
                            decimal proporzione = decimal.Parse("0.00");
                            ivaValues = proporzione.ToString("0.00");
                        }
                        // DarkRed marks this row's IVA as an outgoing amount for calcolaTotali.
                        opDGView["iva", nuovaRiga].Style.ForeColor = Color.DarkRed;
                        opDGView["entrate", nuovaRiga].Value = "";
                    }
                    ((DataGridViewComboBoxCell)opDGView["iva", nuovaRiga]).Items.AddRange(new object[] { ivaValues, "4%", "10%", "21%" });
                    // The first item, the amount text, becomes the value; the rate items follow it
                    // in the list.
                    opDGView["iva", nuovaRiga].Value = ((DataGridViewComboBoxCell)opDGView["iva", nuovaRiga]).Items[0];


                    // A value of 2 means the document's payments are partly paid, shown as an
                    // indeterminate three-state box; saveModify leaves such a row alone while it
                    // stays indeterminate, and calcolaTotali counts it as unpaid.
                    if (int.Parse(row["pagamentiDistinti"].ToString()) == 2)
                    {
                        ((DataGridViewCheckBoxCell)riga.Cells["pagato"]).ThreeState = true;
                        // The indeterminate value is stored as text; saveModify and calcolaTotali
                        // compare cell values by their string form.
                        riga.Cells["pagato"].Value = "Indeterminate";
                    }
                    else if (row["pagato"].ToString() == "0")
                    {
                        riga.Cells["pagato"].Value = false;
                    }
                    else
                    {
                        riga.Cells["pagato"].Value = true;
                    }

                    // A fresh row starts unflagged, so it is saved only after the user changes it.
                    opDGView["modify", nuovaRiga].Value = false;

                    // Every visible cell of a document row except the paid box is read-only, so
                    // only the paid state can change, and saveModify writes it to intestatari.
                    opDGView["data", nuovaRiga].ReadOnly = true;
                    opDGView["operazione", nuovaRiga].ReadOnly = true;
                    opDGView["soggettoNome", nuovaRiga].ReadOnly = true;
                    opDGView["contoNome", nuovaRiga].ReadOnly = true;
                    opDGView["entrate", nuovaRiga].ReadOnly = true;
                    opDGView["uscite", nuovaRiga].ReadOnly = true;
                    opDGView["iva", nuovaRiga].ReadOnly = true;
                    opDGView["pagato", nuovaRiga].ReadOnly = false;

                    ((DataGridViewComboBoxCell)opDGView["soggettoNome", nuovaRiga]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    ((DataGridViewComboBoxCell)opDGView["contoNome", nuovaRiga]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    ((DataGridViewComboBoxCell)opDGView["iva", nuovaRiga]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                }
            }


            //Query sulla prima nota
            u = "";
            // The primaNota filter accepts this asilo or 'NidoMaterna', which is the asilo value
            // saveModify always writes, so rows saved here always pass it.
            if (!opzioni.integrazione)
                u = " AND (pn.asilo=?asilo OR pn.asilo='NidoMaterna')";

            String pagatoComp = "";
            // Index 1 keeps pagato='1' and index 2 keeps pagato='0'; the placeholder later becomes
            // pn.pagato.
            if (pagatoCoBox.SelectedIndex == 1)
                pagatoComp = " AND pagato='1'";
            else if (pagatoCoBox.SelectedIndex == 2)
                pagatoComp = " AND pagato='0'";

            String entUscComp = "";
            // The sign of the entry, not the amount, decides between income and expense.
            if (entUscCoBox.SelectedItem.ToString().CompareTo("Entrate") == 0)
                entUscComp = " AND pn.segno>0";
            else if (entUscCoBox.SelectedItem.ToString().CompareTo("Uscite") == 0)
                entUscComp = " AND pn.segno<0";

            string operazioneComp2 = "";
            // The text is matched anywhere in the description through LIKE with % on both sides,
            // added as a parameter below.
            if (operazioneTBox.Text != null && operazioneTBox.Text.Length > 0)
                operazioneComp2 = " AND pn.descrizione LIKE ?descrizione";

            String soggettoComp2 = "";
            String tipo2, valore2 = "";
            // Same Tag format as for documents, but primaNota stores the subject IDs directly, so
            // a plain column comparison is enough.
            if (soggettoRicercaCoBox.Tag != null && soggettoRicercaCoBox.Tag.ToString().Length > 1)
            {
                tipo2 = soggettoRicercaCoBox.Tag.ToString().Substring(0, 1);
                valore2 = soggettoRicercaCoBox.Tag.ToString().Substring(1);

                if (tipo2 == "B")
                    soggettoComp2 = " AND pn.bimboID=?soggettoID ";
                if (tipo2 == "A")
                    soggettoComp2 = " AND pn.adultoID=?soggettoID ";
                if (tipo2 == "C")
                    soggettoComp2 = " AND pn.clienteID=?soggettoID ";
            }

            // Left joins keep entries that have no subject or no cost centre; COUNT and
            // GROUP_CONCAT with GROUP BY pn.ID give one row per entry with its cost centre count
            // and names; the sede and ragione sociale conditions come from the helper classes.
            command = new MySqlCommand("SELECT DISTINCT pn.*, b.nome AS bimboNome, b.cognome AS bimboCognome, c.ragioneSociale, c.nome AS clienteNome, c.cognome AS clienteCognome, a.nome AS adultoNome, a.cognome AS adultoCognome, COUNT(DISTINCT cc.ID) AS cCostoNum, GROUP_CONCAT(DISTINCT cc.nome ORDER BY cc.nome SEPARATOR ', ') AS cCostoNomi FROM ((primaNota AS pn"
                                            + " LEFT OUTER JOIN bimbi AS b ON pn.bimboID=b.ID) LEFT OUTER JOIN clientiFornitori AS c ON pn.clienteID=c.ID) LEFT OUTER JOIN adulti AS a ON pn.adultoID=a.ID "
                                            + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi , "pn.bimboID", "sediBimbi")
                                            + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "pn.adultoID", "sediAdulti")
                                            + SediUtils.queryJoin(SediBoxUtils.TipoTabella.ClientiFornitori, "pn.clienteID", "sediClientiFornitori")
                                            + " LEFT OUTER JOIN cCostoPrimaNota AS ccPn ON pn.ID=ccPn.rifID LEFT OUTER JOIN centriCosto AS cc ON ccPn.cCostoID=cc.ID"
                                            + " WHERE data>=?dataInizio AND data<=?dataFine" + u + entUscComp + contoComp.Replace("contoID", "pn.contoID") + pagatoComp.Replace("pagato", "pn.pagato")
                                            + operazioneComp2 + soggettoComp2 + RagSocialiUtils.queryCondition_inTable(true, "pn.ragSocialeID", true, false)
                                            + SediUtils.queryCondition(true, false, "sediBimbi") + SediUtils.queryCondition(true, false, "sediAdulti") + SediUtils.queryCondition(true, false, "sediClientiFornitori")
                                            + "GROUP BY pn.ID");
            // Only the date part of the pickers is passed, because the primaNota data column is
            // compared against whole days.
            command.Parameters.AddWithValue("?dataInizio", daDTPicker.Value.Date);
            command.Parameters.AddWithValue("?dataFine", aDTPicker.Value.Date);
            if (u.Length > 0)
                command.Parameters.AddWithValue("?asilo", asiloString ?? "");
            if (contoComp.Length > 0)
                command.Parameters.AddWithValue("?conto", conti.listaID[contoCoBox.SelectedIndex]);
            if (soggettoComp2.Length > 0)
                command.Parameters.AddWithValue("?soggettoID", valore2);

            if (operazioneTBox.Text != null && operazioneTBox.Text.Length > 0)
                command.Parameters.AddWithValue("?descrizione", "%" + operazioneTBox.Text + "%");

            // Filled into the grid after the document rows; the final sort merges both sources by
            // date.
            result = database.getResult(command);

            //Riempi DGView con i vari risultati.
            for (int r = 0; r < result.dataTable.Rows.Count; r++)
            {
                DataRow row = result.dataTable.Rows[r];
                int nuovaRiga = opDGView.Rows.Add();
                DataGridViewRow riga = opDGView.Rows[nuovaRiga];

                // A set pnID with a null dfID marks an editable primaNota row.
                opDGView["pnID", nuovaRiga].Value = row["ID"].ToString();
                opDGView["dfID", nuovaRiga].Value = null;
                opDGView["data", nuovaRiga].Value = ((DateTime)row["data"]).ToShortDateString();
                opDGView["operazione", nuovaRiga].Value = row["descrizione"].ToString();

                string nome = "";
                // The type and name are overwritten by each subject ID present, in the order
                // client, adult, child, so if several were stored the child wins.
                opDGView["soggettoTipo", nuovaRiga].Value = "";
                if (row.IsNull("clienteID"))
                {
                    opDGView["clienteID", nuovaRiga].Value = null;
                }
                else
                {
                    // The displayed name gets a type suffix from DBUtils, which costs one extra
                    // database call per row.
                    opDGView["soggettoTipo", nuovaRiga].Value = "Cliente";
                    opDGView["clienteID", nuovaRiga].Value = row["clienteID"].ToString();
                    // A non-empty ragione sociale is preferred to the person's surname and name.
                    if (!row.IsNull("ragioneSociale") && row["ragioneSociale"].ToString().Length > 0)
                        nome = row["ragioneSociale"].ToString() + DBUtils.getTipoClienteFornitore(row["clienteID"].ToString(), database);
                    else
                        nome = row["clienteCognome"].ToString() + " " + row["clienteNome"].ToString() + DBUtils.getTipoClienteFornitore(row["clienteID"].ToString(), database);
                }
                // An adult replaces any client name set above.
                if (row.IsNull("adultoID"))
                {
                    opDGView["adultoID", nuovaRiga].Value = null;
                }
                else
                {
                    opDGView["soggettoTipo", nuovaRiga].Value = "Adulto";
                    opDGView["adultoID", nuovaRiga].Value = row["adultoID"].ToString();
                    nome = row["adultoCognome"].ToString() + " " + row["adultoNome"].ToString() + DBUtils.getTipoAdulto(row["adultoID"].ToString(), database);

                }
                // A child replaces both the adult and client names set above.
                if (row.IsNull("bimboID"))
                {
                    opDGView["bimboID", nuovaRiga].Value = null;
                }
                else
                {
                    opDGView["soggettoTipo", nuovaRiga].Value = "Bambino";
                    opDGView["bimboID", nuovaRiga].Value = row["bimboID"].ToString();
                    nome = row["bimboCognome"].ToString() + " " + row["bimboNome"].ToString() + " (bambino)";
                }

                // Without a subject the list has no name item and the value stays null, so the
                // cell is blank until the user picks one of the options.
                if (nome == string.Empty)
                {
                    ((DataGridViewComboBoxCell)opDGView["soggettoNome", nuovaRiga]).Items.AddRange(new object[] {"Scegli fornitore", "Scegli personale", "Scegli cliente", "Scegli adulto", "Scegli bambino", "Non specificato" });
                    opDGView["soggettoNome", nuovaRiga].Value = null;
                }
                else
                {
                    ((DataGridViewComboBoxCell)opDGView["soggettoNome", nuovaRiga]).Items.AddRange(new object[] { nome, "Scegli fornitore", "Scegli personale", "Scegli cliente", "Scegli adulto", "Scegli bambino", "Non specificato" });
                    opDGView["soggettoNome", nuovaRiga].Value = ((DataGridViewComboBoxCell)opDGView["soggettoNome", nuovaRiga]).Items[0];
                }

                // Must be set before setListeConti_Cella, which reads it to load the accounts of
                // this ragione sociale.
                if (!row.IsNull("ragSocialeID"))
                {
                    opDGView["ragSocialeID", nuovaRiga].Value = row["ragSocialeID"].ToString();
                }
                else
                {
                    opDGView["ragSocialeID", nuovaRiga].Value = null;
                }

                // Each row gets its own account list, stored in the cell Tag;
                // contoCoBox_SelectionChangeCommitted maps the picked index through that list.
                setListeConti_Cella(nuovaRiga);

                // The name is looked up in the row's own list, so it is the same text the combo
                // cell holds as an item.
                if (!row.IsNull("contoID"))
                {
                    opDGView["contoID", nuovaRiga].Value = row["contoID"].ToString();
                    opDGView["contoNome", nuovaRiga].Value = ContiUtils.getContoNome(row["contoID"].ToString(), (ContiUtils._conti)opDGView["contoNome", nuovaRiga].Tag);
                }
                else
                {
                    opDGView["contoID", nuovaRiga].Value = null;
                    opDGView["contoNome", nuovaRiga].Value = null;
                }

                // A count of "0" leaves the button blank; otherwise the button shows the number of
                // linked cost centres.
                opDGView["centriCosto", nuovaRiga].Value = (row["cCostoNum"].ToString() != "0") ? row["cCostoNum"].ToString() : "";
                // The comma-separated names from GROUP_CONCAT become one name per tooltip line.
                if (!row.IsNull("cCostoNomi") && row["cCostoNomi"].ToString().Length > 0)
                    opDGView["centriCosto", nuovaRiga].ToolTipText = row["cCostoNomi"].ToString().Replace(", ", "\n");
                else
                    opDGView["centriCosto", nuovaRiga].ToolTipText = "Nessun centro di costo";


                String ivaValues = "";
                // primaNota keeps the amount and the sign apart, so the amount comes from
                // imponibile and the column from segno.
                decimal tot = decimal.Parse(row["imponibile"].ToString());
                decimal tIva = decimal.Parse(row["iva"].ToString());
                // A positive sign fills Entrate; any other sign fills Uscite.
                if ((decimal)row["segno"] > 0)
                {
                    // With IVA shown, the net amount and IVA are displayed separately.
                    if (opzioni.iva)
                    {
                        opDGView["entrate", nuovaRiga].Value = PagamentiUtils.getPrezzoString(tot, false, false, false, false);
                        ivaValues = PagamentiUtils.getPrezzoString(tIva, false, false, false, false);
                    }
                    else
                    {
                        // With IVA hidden, the gross amount is shown and the split appears as a
                        // tooltip.
                        opDGView["entrate", nuovaRiga].Value = PagamentiUtils.getPrezzoString(tot + tIva, false, false, false, false);
                        opDGView["entrate", nuovaRiga].ToolTipText = PagamentiUtils.getTotaleScorporatoString(tot, tIva, true, true, false);
                        decimal proporzione = decimal.Parse("0.00");
                        ivaValues = proporzione.ToString("0.00");
                    }

                    opDGView["iva", nuovaRiga].Style.ForeColor = Color.ForestGreen;
                    opDGView["uscite", nuovaRiga].Value = "";
                }
                else
                {
                    if (opzioni.iva)
                    {
                        opDGView["uscite", nuovaRiga].Value = PagamentiUtils.getPrezzoString(tot, false, false, false, false);
                        ivaValues = PagamentiUtils.getPrezzoString(tIva, false, false, false, false);
                    }
                    else
                    {
                        opDGView["uscite", nuovaRiga].Value = PagamentiUtils.getPrezzoString(tot + tIva, false, false, false, false);
                        opDGView["uscite", nuovaRiga].ToolTipText = PagamentiUtils.getTotaleScorporatoString(tot, tIva, true, true, false);
                        decimal proporzione = decimal.Parse("0.00");
                        ivaValues = proporzione.ToString("0.00");
                    }
                    // DarkRed marks this row's IVA as an outgoing amount for calcolaTotali.
                    opDGView["iva", nuovaRiga].Style.ForeColor = Color.DarkRed;
                    opDGView["entrate", nuovaRiga].Value = "";
                }
                ((DataGridViewComboBoxCell)opDGView["iva", nuovaRiga]).Items.AddRange(new object[] { ivaValues, "4%", "10%", "21%" });
                opDGView["iva", nuovaRiga].Value = ((DataGridViewComboBoxCell)opDGView["iva", nuovaRiga]).Items[0];

                // Only the text "1" counts as paid; any other stored value shows as unpaid.
                if (row["pagato"].ToString().CompareTo("1") == 0)
                    opDGView["pagato", nuovaRiga].Value = true;
                else
                    opDGView["pagato", nuovaRiga].Value = false;

                // A fresh row starts unflagged, so it is saved only after the user changes it.
                opDGView["modify", nuovaRiga].Value = false;

                // Cells are unlocked for each row explicitly, because grid rows can take on
                // earlier cell settings.
                opDGView["data", nuovaRiga].ReadOnly = false;
                opDGView["operazione", nuovaRiga].ReadOnly = false;
                opDGView["soggettoNome", nuovaRiga].ReadOnly = false;
                opDGView["contoNome", nuovaRiga].ReadOnly = false;
                opDGView["entrate", nuovaRiga].ReadOnly = false;
                opDGView["uscite", nuovaRiga].ReadOnly = false;
                opDGView["iva", nuovaRiga].ReadOnly = false;
                opDGView["pagato", nuovaRiga].ReadOnly = false;

                // For read-only users, the drop-down arrows are hidden so the combo cells look
                // like plain text.
                if (readOnly)
                {
                    ((DataGridViewComboBoxCell)opDGView["soggettoNome", nuovaRiga]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    ((DataGridViewComboBoxCell)opDGView["contoNome", nuovaRiga]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    ((DataGridViewComboBoxCell)opDGView["iva", nuovaRiga]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                }
            }

            // Mono begins the edit of the first cell when the first row is added, before its values
            // are set: the editor is reloaded with them, or ending the edit blanks the date.
            opDGView.RefreshEdit();
            // Sorts both sources together by date through opDGView_SortCompare, which compares
            // parsed dates instead of text.
            opDGView.Sort(data, System.ComponentModel.ListSortDirection.Ascending);
            // Totals are recomputed from the grid rows only, so they reflect both sources after
            // filtering.
            calcolaTotali();
            clearSelection();
            attesa.Close();
            softwareState = false;
            // The count includes document and primaNota rows together.
            totLabel.Text = opDGView.Rows.Count.ToString();
        }

        /// <summary>
        /// Salva i dati modificati, aggiunti o cancellati.
        /// </summary>
        public bool saveModify()
        {
            // Any visible cell with an error text blocks the save; IVA errors count only while the
            // IVA column is shown.
            if (hasErrorText())
            {
                MessageBox.Show(ResourcePrimaNota.errorDGView, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            MySqlCommand command;

            // Only rows whose hidden modify cell holds true are written; rows are handled in grid
            // order.
            foreach (DataGridViewRow riga in opDGView.Rows)
            {
                // The flag is compared by its text, so only the value true counts.
                if (riga.Cells["modify"].Value != null && riga.Cells["modify"].Value.ToString().CompareTo("True") == 0)
                {
                    // Document rows can only have their paid state changed, and that change is
                    // written to every intestatari row of the document.
                    if (riga.Cells["dfID"].Value != null) //Modifica/cancella il pagamento di una fattura
                    {
                        // A mixed-payment row still showing indeterminate is skipped; once
                        // clicked, it is saved with the new state.
                        if (!((DataGridViewCheckBoxCell)riga.Cells["pagato"]).ThreeState || riga.Cells["pagato"].Value.ToString() != "Indeterminate")
                        {
                            command = new MySqlCommand("UPDATE intestatari SET pagato=?pagato WHERE docID=?ID");
                            command.Parameters.AddWithValue("?ID", riga.Cells["dfID"].Value.ToString());
                            // Both "True" and "Checked" count as paid, covering the plain and the
                            // three-state box.
                            command.Parameters.AddWithValue("?pagato", (riga.Cells["pagato"].Value.ToString() == "True" || riga.Cells["pagato"].Value.ToString() == "Checked") ? "1" : "0");
                            // On failure the grid is reloaded, which discards the remaining edits;
                            // rows already written earlier in this loop stay saved.
                            if (!database.update(command))
                            {
                                MessageBox.Show(Properties.Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                executeSearch(true);
                                return false;
                            }
                            // Cleared at once, so a later failure does not write this row again on
                            // the next save.
                            riga.Cells["modify"].Value = false;
                        }
                    }
                    else if (riga.Cells["pnID"].Value != null) //modifica/cancella in primaNota
                    {
                        //DELETE
                        if (!riga.Visible && riga.Cells["pnID"].Value.ToString() != "---")
                        {
                            // A hidden row is a deletion made with delOpButton; a hidden "---" row
                            // was never stored, so it is just dropped.
                            command = new MySqlCommand("DELETE FROM primaNota WHERE ID=?ID");
                            command.Parameters.AddWithValue("?ID", riga.Cells["pnID"].Value.ToString());
                            // Stops at the first failed delete; rows handled before it are already
                            // committed.
                            if (!database.delete(command))
                            {
                                MessageBox.Show(Properties.Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }
                        }

                        //INSERT and REPLACE
                        if (riga.Visible)
                        {
                            // A new row sends a null ID and gets an automatic key. An existing row
                            // sends its ID, and when that ID matches an existing key, ON DUPLICATE
                            // KEY UPDATE overwrites every column.
                            command = new MySqlCommand("INSERT INTO primaNota " +
                                        "(ID, ragSocialeID, data, descrizione, asilo, adultoID, clienteID, bimboID, contoID, segno, imponibile, iva, totale, pagato)" +
                                        " VALUES (?ID, ?ragSocialeID, ?data, ?descrizione, ?asilo, ?adultoID, ?clienteID, ?bimboID, ?contoID, ?segno, ?imponibile, ?iva, ?totale, ?pagato) " +
                                        " ON DUPLICATE KEY UPDATE ID=VALUES(ID), ragSocialeID=VALUES(ragSocialeID), data=VALUES(data), descrizione=VALUES(descrizione), asilo=VALUES(asilo), " +
                                        "adultoID=VALUES(adultoID), clienteID=VALUES(clienteID), bimboID=VALUES(bimboID), contoID=VALUES(contoID), segno=VALUES(segno), imponibile=VALUES(imponibile), iva=VALUES(iva), " +
                                        "totale=VALUES(totale), pagato=VALUES(pagato) ");
                            // "---" marks a row created by addOpButton, which has no database ID
                            // yet.
                            command.Parameters.AddWithValue("?ID", riga.Cells["pnID"].Value.ToString() == "---" ? DBNull.Value : riga.Cells["pnID"].Value);
                            command.Parameters.AddWithValue("?ragSocialeID", riga.Cells["ragSocialeID"].Value ?? DBNull.Value);
                            // The text was produced by ToShortDateString or checked by
                            // controlData, so it parses back under the same culture.
                            command.Parameters.AddWithValue("?data", DateTime.Parse(riga.Cells["data"].Value.ToString()));
                            command.Parameters.AddWithValue("?descrizione", riga.Cells["operazione"].Value.ToString());
                            // Every saved entry is written with this asilo, which the primaNota
                            // search filter always accepts.
                            command.Parameters.AddWithValue("?asilo", "NidoMaterna");
                            command.Parameters.AddWithValue("?adultoID", riga.Cells["adultoID"].Value ?? DBNull.Value);
                            command.Parameters.AddWithValue("?clienteID", riga.Cells["clienteID"].Value ?? DBNull.Value);
                            command.Parameters.AddWithValue("?bimboID", riga.Cells["bimboID"].Value ?? DBNull.Value);
                            command.Parameters.AddWithValue("?contoID", riga.Cells["contoID"].Value ?? DBNull.Value);
                            // controlEntrate and controlUscite clear the opposite column, so one
                            // column holds the amount. Entrate gives segno 1 and Uscite gives
                            // segno -1, with the amount stored as typed.
                            if (riga.Cells["entrate"].Value != null && riga.Cells["entrate"].Value.ToString() != string.Empty)
                            {
                                command.Parameters.AddWithValue("?segno", 1);
                                command.Parameters.AddWithValue("?imponibile", decimal.Parse(riga.Cells["entrate"].Value.ToString()));
                            }
                            else
                            {
                                command.Parameters.AddWithValue("?segno", -1);
                                command.Parameters.AddWithValue("?imponibile", decimal.Parse(riga.Cells["uscite"].Value.ToString()));
                            }
                            // An empty IVA, including the DBNull of a new row whose text is "", is
                            // stored as 0.
                            command.Parameters.AddWithValue("?iva", (riga.Cells["iva"].Value == null || riga.Cells["iva"].Value.ToString() == string.Empty) ? 0 : decimal.Parse(riga.Cells["iva"].Value.ToString()));
                            command.Parameters.AddWithValue("?totale", DBNull.Value);
                            // Only a box holding true is saved as paid.
                            command.Parameters.AddWithValue("?pagato", (riga.Cells["pagato"].Value != null && riga.Cells["pagato"].Value.ToString().CompareTo("True") == 0) ? "1" : "0");

                            if (!database.insert(command))
                            {
                                MessageBox.Show(Properties.Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }

                            // The Tag exists only after the user opened the cost centre dialog for
                            // this row.
                            if (riga.Cells["centriCosto"].Tag != null)
                            {
                                CentriCostoParam ccp = (CentriCostoParam)riga.Cells["centriCosto"].Tag;
                                // For a new row, the links are pointed at the ID just generated by
                                // the insert before they are saved.
                                if (riga.Cells["pnID"].Value.ToString() == "---")
                                    ccp.replaceRifID(command.LastInsertedId.ToString());

                                // A failure here leaves the primaNota row inserted but its cost
                                // centre links unsaved.
                                if (!ccp.saveToDB(database))
                                {
                                    MessageBox.Show(Properties.Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // Flags and Tags are cleared with softwareState true, so CellValueChanged ignores
            // these resets.
            softwareState = true;
            foreach (DataGridViewRow riga in opDGView.Rows)
            {
                riga.Cells["centriCosto"].Tag = null;
                riga.Cells["modify"].Value = false;
            }
            softwareState = false;
            // With no flags left, insertState reports nothing pending, so this reload runs without
            // a prompt.
            executeSearch(false);
            return true;
        }

        /// <summary>
        /// Controlla se è presente alcune variazioni non ancora salvate.
        /// </summary>
        public bool insertState()
        {
            // A read-only user cannot make changes, so there is never anything to save.
            if(readOnly)
                return false;

            // Commits the cell being edited, so its new value reaches CellValueChanged and the
            // modify flag before the rows are checked.
            opDGView.EndEdit();
            foreach (DataGridViewRow riga in opDGView.Rows)
            {
                if (riga.Cells["modify"].Value != null && riga.Cells["modify"].Value.ToString().CompareTo("True") == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Stampa la griglia visualizzata nella stampa riepilogativa.
        /// </summary>
        public StampOption getStampOption_StampaRiepilogativa(StampOption option)
        {
            //Prepara datatable
            DataTable dt = new DataTable("operazioni");
            // With no rows, the table is passed with no columns at all.
            int totRighe = opDGView.Rows.Count;
            if (totRighe > 0)
            {
                //Aggiungi datatable con numero colonne variabile in base a quelle RESIDUE e VISIBILI della primaNotaSearchInsert
                for (int i = 0; i < opDGView.Columns.Count; i++)
                {
                    // Keeps the visible columns plus the hidden pnID, dfID and soggettoTipo, so
                    // the print can tell document rows from entries and knows the subject type;
                    // with IVA hidden, the iva column is left out.
                    if (opDGView.Columns[i].Visible || i == pnID.Index || i == dfID.Index || i == soggettoTipo.Index)
                        dt.Columns.Add(opDGView.Columns[i].Name);
                }

                //Aggiungi Rows alle datatable con lo stesso numero di colonne delle precedenti.
                foreach (DataGridViewRow row in opDGView.Rows)
                {
                    DataRow r = dt.NewRow();
                    // num counts only the kept columns, so each cell value lands in the table
                    // column added for it above, in the same order.
                    int num = 0;
                    for (int i = 0; i < row.Cells.Count; i++)
                    {
                        if(opDGView.Columns[i].Visible || i == pnID.Index || i == dfID.Index || i == soggettoTipo.Index)
                            r[(num++)] = row.Cells[i].Value;
                    }
                    dt.Rows.Add(r);
                }
            }

            // The print receives the last search snapshot, the IVA option, the table and the
            // totals from the last calcolaTotali.
            option.singleParam = new PrimaNotaParam(searchParam, opzioni.iva, dt, totali);
            return option;
        }

        /// <summary>
        /// Restituisce il nome esteso di un mese in formato numerico.
        /// </summary>
        private String getNameOfMonth(int numOfMonth)
        {
            // The names match the meseCoBox items exactly, so the result can be used as
            // SelectedItem; "ND" matches no item.
            switch (numOfMonth)
            {
                case 1: return "Gennaio";
                case 2: return "Febbraio";
                case 3: return "Marzo";
                case 4: return "Aprile";
                case 5: return "Maggio";
                case 6: return "Giugno";
                case 7: return "Luglio";
                case 8: return "Agosto";
                case 9: return "Settembre";
                case 10: return "Ottobre";
                case 11: return "Novembre";
                case 12: return "Dicembre";
                default: return "ND";
            }
        }


        /// <summary>
        /// Resetta le celle selezionate del datagridview.
        /// </summary>
        private void clearSelection()
        {
            opDGView.ClearSelection();
        }

        /// <summary>
        /// Calcola il valore dell'iva di un imponibile, dichiarando l'aliquota.
        /// </summary>
        /// <returns>Valore della tassa.</returns>
        private String calcolaIva(String imponibileString, decimal iva)
        {
            // Text that does not parse gives "", which ivaCoBox_SelectionChangeCommitted takes as
            // no amount and shows only the rates.
            decimal imponibile;
            if (!decimal.TryParse(imponibileString, out imponibile))
                return "";

            // A positive tax is rounded up to the cent. For example, 100.05 at 21% gives 21.0105,
            // which decimal.Round makes 21.01; since 21.0105 is larger, 0.01 is added and the
            // result is "21.02".
            decimal imposta = (imponibile * iva) / 100;

            //Ricava lo scarto del valore dopo il 2° decimale
            decimal tot = decimal.Round(imposta, 2);

            //Aggiungi 0.01 se serve.
            if (imposta > tot)
                tot += new decimal(0.01);

            // Always two decimals, for example "21.02".
            return tot.ToString("0.00");
        }

        /// <summary>
        /// Prepara la lista dei conti prima nota, in base ad asilo, opzioni di integrazione e contoCoBox
        /// </summary>
        private void setListeConti_Ricerca()
        {
            // A null ragione sociale asks for the accounts of this asilo without restricting them
            // to one company.
            DataTable table = ContiUtils.getContiDT(asiloString, opzioni.integrazione, null, database);

            // The ID and name arrays are parallel to the combo items, so position i in listaID
            // belongs to item i.
            conti.listaID = new String[table.Rows.Count];
            conti.listaNomi = new String[table.Rows.Count];

            // Clearing the items empties the list before it is refilled, so the old accounts do
            // not remain.
            contoCoBox.Items.Clear();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                conti.listaID[i] = table.Rows[i]["ID"].ToString();
                conti.listaNomi[i] = table.Rows[i]["nome"].ToString();
                contoCoBox.Items.Add(table.Rows[i]["nome"].ToString());
            }

            // "Tutti" is last, at an index equal to the listaID length, and executeSearch never
            // uses it as an index because it adds no account condition for it.
            contoCoBox.Items.Add("Tutti");
            // Selecting it raises SelectedIndexChanged and so search_ValueChanged; that nested
            // search is ignored while softwareState is true.
            contoCoBox.SelectedItem = "Tutti";
        }


        /// <summary>
        /// Prepara la lista dei conti prima nota, in base ad asilo, opzioni di integrazione e contoCoBox
        /// </summary>
        /// <param name="rowIndex">Indice della cella da aggiornare</param>
        private void setListeConti_Cella(int rowIndex)
        {
            // The accounts depend on the row's ragione sociale, so rows of different companies can
            // offer different lists.
            DataTable table = ContiUtils.getContiDT(asiloString, opzioni.integrazione, (opDGView["ragSocialeID", rowIndex].Value == null) ? null : opDGView["ragSocialeID", rowIndex].Value.ToString(), database);

            ContiUtils._conti listaContiCella;
            // This list is stored in the cell Tag and is later read by
            // contoCoBox_SelectionChangeCommitted and executeSearch.
            listaContiCella.listaID = new String[table.Rows.Count];
            listaContiCella.listaNomi = new String[table.Rows.Count];

            (((DataGridViewComboBoxCell)opDGView["contoNome", rowIndex])).Items.Clear();
            // Accounts come first, so an index below listaID length maps to an ID; "Non
            // specificato" and "Modifica lista..." follow and are handled by name.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                listaContiCella.listaID[i] = table.Rows[i]["ID"].ToString();
                listaContiCella.listaNomi[i] = table.Rows[i]["nome"].ToString();
                (((DataGridViewComboBoxCell)opDGView["contoNome", rowIndex])).Items.Add(table.Rows[i]["nome"].ToString());
            }

            (((DataGridViewComboBoxCell)opDGView["contoNome", rowIndex])).Items.Add("Non specificato");
            (((DataGridViewComboBoxCell)opDGView["contoNome", rowIndex])).Items.Add("Modifica lista...");

            (((DataGridViewComboBoxCell)opDGView["contoNome", rowIndex])).Tag = listaContiCella;
        }

        /// <summary>
        /// Controlla l'errore di entrate in una determinata riga.
        /// </summary>
        private void controlEntrate(int rowIndex)
        {
            // Both columns empty puts the same error on both, so the row cannot be saved without
            // an amount.
            if (opDGView["entrate", rowIndex].Value == null || opDGView["entrate", rowIndex].Value.ToString() == string.Empty)
            {
                if (opDGView["uscite", rowIndex].Value == null || opDGView["uscite", rowIndex].Value.ToString() == string.Empty)
                {
                    opDGView["entrate", rowIndex].ErrorText = "Inserire l'importo per le entrate o le uscite";
                    opDGView["uscite", rowIndex].ErrorText = "Inserire l'importo per le entrate o le uscite";
                    return;
                }
            }

            // A parsed amount is rounded to two decimals with halves going to the even digit, so
            // 12.345 becomes "12.34".
            if (opDGView["entrate", rowIndex].Value != null && opDGView["entrate", rowIndex].Value.ToString() != string.Empty)
            {
                decimal tot;
                if (decimal.TryParse(opDGView["entrate", rowIndex].Value.ToString(), out tot))
                {
                    opDGView["entrate", rowIndex].Value = decimal.Round(tot, 2).ToString("0.00");
                    opDGView["entrate", rowIndex].ErrorText = "";
                    opDGView["uscite", rowIndex].ErrorText = "";
                }
                else
                {
                    // The parse error stays on Entrate; the Uscite error is cleared because the
                    // problem is in this column.
                    opDGView["entrate", rowIndex].ErrorText = "L'importo deve essere espresso in cifre. Usare la virgola per i decimali.";
                    opDGView["uscite", rowIndex].ErrorText = "";
                }
                // Filling Entrate always empties Uscite, even when parsing failed, so a row never
                // holds both amounts; the green IVA marks income.
                opDGView["uscite", rowIndex].Value = "";
                opDGView["iva", rowIndex].Style.ForeColor = Color.ForestGreen;
            }
        }

        /// <summary>
        /// Controlla l'errore di uscite in una determinata riga.
        /// </summary>
        private void controlUscite(int rowIndex)
        {
            // Mirror of controlEntrate for the Uscite column.
            if (opDGView["entrate", rowIndex].Value == null || opDGView["entrate", rowIndex].Value.ToString() == string.Empty)
            {
                if (opDGView["uscite", rowIndex].Value == null || opDGView["uscite", rowIndex].Value.ToString() == string.Empty)
                {
                    opDGView["entrate", rowIndex].ErrorText = "Inserire l'importo per le entrate o le uscite";
                    opDGView["uscite", rowIndex].ErrorText = "Inserire l'importo per le entrate o le uscite";
                    return;
                }
            }

            // A parsed expense is rounded to two decimals, clears the errors and empties Entrate.
            if (opDGView["uscite", rowIndex].Value != null && opDGView["uscite", rowIndex].Value.ToString() != string.Empty)
            {
                decimal tot;
                if (decimal.TryParse(opDGView["uscite", rowIndex].Value.ToString(), out tot))
                {
                    opDGView["uscite", rowIndex].Value = decimal.Round(tot, 2).ToString("0.00");
                    opDGView["uscite", rowIndex].ErrorText = "";
                    opDGView["entrate", rowIndex].ErrorText = "";
                }
                else
                {
                    // The parse error stays on Uscite; the Entrate error is cleared because the
                    // problem is in this column.
                    opDGView["uscite", rowIndex].ErrorText = "L'importo deve essere espresso in cifre. Usare la virgola per i decimali.";
                    opDGView["entrate", rowIndex].ErrorText = "";
                }
                // Filling Uscite always empties Entrate; the DarkRed IVA makes calcolaTotali
                // subtract it.
                opDGView["entrate", rowIndex].Value = "";
                opDGView["iva", rowIndex].Style.ForeColor = Color.DarkRed;
            }
        }

        /// <summary>
        /// Controlla l'errore di iva in una determinata riga.
        /// </summary>
        private void controlIva(int rowIndex)
        {
            // An empty IVA is an error, but hasErrorText and calcolaTotali ignore it while the IVA
            // column is hidden.
            if (opDGView["iva", rowIndex].Value == null || opDGView["iva", rowIndex].Value.ToString() == string.Empty)
            {
                opDGView["iva", rowIndex].ErrorText = "Inserire il totale IVA o selezionare un'aliquota dal menù a tendina.";
                return;
            }

            //Modifica items inserendo il valore corretto
            decimal val;
            // A numeric value is rewritten in price format as the first item. A percentage such as
            // "15%" does not parse and gets the euro error instead.
            if (decimal.TryParse(opDGView["iva", rowIndex].Value.ToString(), out val))
            {
                opDGView["iva", rowIndex].ErrorText = "";
                // The value is reset before the items are cleared, so the cell never holds an item
                // that has been removed.
                opDGView["iva", rowIndex].Value = DBNull.Value;
                ((DataGridViewComboBoxCell)opDGView["iva", rowIndex]).Items.Clear();
                ((DataGridViewComboBoxCell)opDGView["iva", rowIndex]).Items.AddRange(new object[] { PagamentiUtils.getPrezzoString(val, false, false, false, false), "4%", "10%", "21%" });
                opDGView["iva", rowIndex].Value = ((DataGridViewComboBoxCell)opDGView["iva", rowIndex]).Items[0];
            }
            else
            {
                opDGView["iva", rowIndex].ErrorText = "L'iva deve essere espressa in euro, non in percentuale. Usare la virgola per i decimali.";
            }
        }

        private void controlOperazione(int rowIndex)
        {
            // Empty descriptions are rejected, and descriptions longer than 65535 characters are
            // refused.
            if (opDGView["operazione", rowIndex].Value == null || opDGView["operazione", rowIndex].Value.ToString() == string.Empty)
            {
                opDGView["operazione", rowIndex].ErrorText = "Inserire una descrizione per l'operazione.";
            }
            else if (opDGView["operazione", rowIndex].Value.ToString().Length > 65535)
            {
                opDGView["operazione", rowIndex].ErrorText = "La descrizione non può superare i 65535 caratteri.";
            }
            else
            {
                opDGView["operazione", rowIndex].ErrorText = "";
            }
        }

        private void controlData(int rowIndex)
        {
            // A missing date is an error, because saveModify parses this text for the data
            // parameter.
            if (opDGView["data", rowIndex].Value == null || opDGView["data", rowIndex].Value.ToString() == string.Empty)
            {
                opDGView["data", rowIndex].ErrorText = "Inserire una data per l'operazione.";
            }
            else
            {
                DateTime dateVal;
                // A parsed date is rewritten in short form, so saveModify's DateTime.Parse reads
                // the same format back.
                if (DateTime.TryParse(opDGView["data", rowIndex].Value.ToString(), out dateVal))
                {
                    opDGView["data", rowIndex].Value = dateVal.ToShortDateString();
                    opDGView["data", rowIndex].ErrorText = "";
                }
                else
                    opDGView["data", rowIndex].ErrorText = "La data deve essere valida ed espressa nel formato \"gg/mm/aaaa\"";
            }
        }

        /// <summary>
        /// Controlla gli errori in tutte le righe visibili.
        /// </summary>
        /// <returns></returns>
        private bool hasErrorText()
        {
            // Hidden rows are deletions, so their errors do not block the save.
            foreach (DataGridViewRow row in opDGView.Rows)
            {
                if (!row.Visible)
                    continue;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    // IVA errors count only while the IVA column is shown.
                    if ((cell.ColumnIndex != iva.Index && cell.ErrorText.Length > 0)
                        || (cell.ColumnIndex == iva.Index && opzioni.iva && cell.ErrorText.Length > 0))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Calcola il totale dei valori all'interno del datagridview.
        /// </summary>
        private void calcolaTotali()
        {
            //pulizia totali
            totali.entrateP = 0;
            // Every total is reset, because all of them are accumulated from scratch over the
            // rows.
            totali.entrateP = 0;
            totali.entrateNP = 0;
            totali.entrateTot = 0;
            totali.usciteP = 0;
            totali.usciteNP = 0;
            totali.usciteTot = 0;

            totali.ivaP = 0;
            totali.ivaNP = 0;
            totali.ivaTot = 0;
            totali.saldoTot = 0;

            bool errorEntrate = false;
            bool errorUscite = false;
            bool errorIva = false;

            // Visible rows only, so deleted rows disappear from the totals at once.
            foreach (DataGridViewRow row in opDGView.Rows)
            {
                //Calcola solo le righe visibili della datagridview (sono annullate quelle da eliminare definitivamente)
                if (!row.Visible)
                    continue;

                // An amount with an error is left out of the total and marks that total as
                // invalid.
                if (row.Cells["entrate"].Value != null && row.Cells["entrate"].Value.ToString() != string.Empty)
                {
                    if (row.Cells["entrate"].ErrorText == string.Empty)
                    {
                        // Paid means the box holds true; an indeterminate document counts as
                        // unpaid.
                        totali.entrateTot += decimal.Parse(row.Cells["entrate"].Value.ToString());
                        if (row.Cells["pagato"].Value.ToString().CompareTo("True") == 0)
                            totali.entrateP += decimal.Parse(row.Cells["entrate"].Value.ToString());
                        else
                            totali.entrateNP += decimal.Parse(row.Cells["entrate"].Value.ToString());
                    }
                    else
                    {
                        errorEntrate = true;
                    }
                }

                if (row.Cells["uscite"].Value != null && row.Cells["uscite"].Value.ToString() != string.Empty)
                {
                    if (row.Cells["uscite"].ErrorText == string.Empty)
                    {
                        totali.usciteTot += decimal.Parse(row.Cells["uscite"].Value.ToString());
                        if (row.Cells["pagato"].Value.ToString().CompareTo("True") == 0)
                            totali.usciteP += decimal.Parse(row.Cells["uscite"].Value.ToString());
                        else
                            totali.usciteNP += decimal.Parse(row.Cells["uscite"].Value.ToString());
                    }
                    else
                    {
                        errorUscite = true;
                    }
                }

                // IVA is summed only when shown; otherwise ivaTot stays 0 and the saldo uses the
                // gross amounts displayed.
                if (opzioni.iva && row.Cells["iva"].Value != null && row.Cells["iva"].Value.ToString() != string.Empty)
                {
                    if (row.Cells["iva"].ErrorText == string.Empty)
                    {
                        // The sign comes from the cell colour set when the row was filled or
                        // edited.
                        if (row.Cells["iva"].Style.ForeColor == Color.DarkRed)
                        {
                            totali.ivaTot -= decimal.Parse(row.Cells["iva"].Value.ToString());
                            if (row.Cells["pagato"].Value.ToString().CompareTo("True") == 0)
                                totali.ivaP -= decimal.Parse(row.Cells["iva"].Value.ToString());
                            else
                                totali.ivaNP -= decimal.Parse(row.Cells["iva"].Value.ToString());
                        }
                        else
                        {
                            totali.ivaTot += decimal.Parse(row.Cells["iva"].Value.ToString());
                            if (row.Cells["pagato"].Value.ToString().CompareTo("True") == 0)
                                totali.ivaP += decimal.Parse(row.Cells["iva"].Value.ToString());
                            else
                                totali.ivaNP += decimal.Parse(row.Cells["iva"].Value.ToString());
                        }
                    }
                    else
                    {
                        errorIva = true;
                    }
                }
            }

            // An invalid amount blanks its total and shows an icon, instead of showing a partial
            // sum.
            if (errorEntrate)
            {
                error.SetIconAlignment(entrateTotTBox, ErrorIconAlignment.MiddleRight);
                error.SetError(entrateTotTBox, "Alcuni valori per le entrate non sono validi.");
                entrateTotTBox.Text = "";
            }
            else
            {
                error.SetError(entrateTotTBox, "");
                entrateTotTBox.Text = PagamentiUtils.getPrezzoString(totali.entrateTot, true, false, false, false);
            }

            if (errorUscite)
            {
                error.SetIconAlignment(usciteTotTBox, ErrorIconAlignment.MiddleRight);
                error.SetError(usciteTotTBox, "Alcuni valori per le uscite non sono validi.");
                usciteTotTBox.Text = "";
            }
            else
            {
                error.SetError(usciteTotTBox, "");
                usciteTotTBox.Text = PagamentiUtils.getPrezzoString(totali.usciteTot, true, false, false, false);
            }

            // The IVA total box is hidden when IVA is off, so it is left untouched.
            if (opzioni.iva)
            {
                if (errorIva)
                {
                    error.SetIconAlignment(ivaTotTBox, ErrorIconAlignment.MiddleRight);
                    error.SetError(ivaTotTBox, "Alcuni valori per l'Iva non sono validi.");
                    ivaTotTBox.Text = "";
                }
                else
                {
                    error.SetError(ivaTotTBox, "");
                    ivaTotTBox.Text = PagamentiUtils.getPrezzoString(totali.ivaTot, true, false, false, false);

                    if (totali.ivaTot >= 0)
                        ivaTotTBox.ForeColor = Color.ForestGreen;
                    else
                        ivaTotTBox.ForeColor = Color.DarkRed;
                }
            }

            // Any invalid column blanks the saldo too.
            if (errorEntrate || errorUscite || errorIva)
            {
                error.SetIconAlignment(saldoTotTBox, ErrorIconAlignment.MiddleRight);
                error.SetError(saldoTotTBox, "Controllare la presenza e la correttezza degli importi.");
                saldoTotTBox.Text = "";
                saldoTotTBox.BackColor = Color.WhiteSmoke;
            }
            else
            {
                error.SetError(saldoTotTBox, "");
                // Saldo is income minus expenses plus net IVA; for example 200 - 50 + 10 gives
                // 160, shown in green.
                totali.saldoTot = totali.entrateTot - totali.usciteTot + totali.ivaTot;
                saldoTotTBox.Text = PagamentiUtils.getPrezzoString(totali.saldoTot, true, false, false, false);
                if (totali.saldoTot >= 0)
                {
                    saldoTotTBox.ForeColor = Color.ForestGreen;
                    saldoTotTBox.BackColor = Color.PaleGreen;
                }

                else
                {
                    saldoTotTBox.ForeColor = Color.DarkRed;
                    saldoTotTBox.BackColor = Color.PeachPuff;
                }
            }


        }

        /// <summary>
        /// Both radio buttons raise CheckedChanged when the choice moves, so only the button that
        /// becomes checked acts.
        /// </summary>
        private void meseRButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!meseRButton.Checked)
                return;

            meseCoBox.Enabled = true;
            annoNUpDown.Enabled = true;
            daDTPicker.Enabled = false;
            aDTPicker.Enabled = false;

            // Reapplies the month and year to the pickers and searches.
            setSearchMonth_Event(sender, e);
        }

        /// <summary>
        /// Switching to a free range does not search by itself; the enabled pickers search when
        /// their values change.
        /// </summary>
        private void daARButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!daARButton.Checked)
                return;

            meseCoBox.Enabled = false;
            annoNUpDown.Enabled = false;
            daDTPicker.Enabled = true;
            aDTPicker.Enabled = true;
        }

        //Refresh della griglia per il mese, anno.
        private void setSearchMonth_Event(object sender, EventArgs e)
        {
            // For example, month index 1 (Febbraio) in a non-leap year gives the 1st to the 28th.
            // The pickers are disabled in month mode, so their ValueChanged does not search and
            // only the call below does.
            daDTPicker.Value = new DateTime((int)annoNUpDown.Value, meseCoBox.SelectedIndex + 1, 1);
            aDTPicker.Value = new DateTime((int)annoNUpDown.Value, meseCoBox.SelectedIndex + 1, DateTime.DaysInMonth((int)annoNUpDown.Value, meseCoBox.SelectedIndex + 1));
            executeSearch(false);
        }

        private void search_ValueChanged(object sender, EventArgs e)
        {
            // A picker change searches only while it is enabled, so setSearchMonth_Event's own
            // picker updates do not trigger a second search.
            if (sender.Equals(daDTPicker))
            {
                if (daDTPicker.Enabled)
                    executeSearch(false);
            }
            else if (sender.Equals(aDTPicker))
            {
                if (aDTPicker.Enabled)
                    executeSearch(false);
            }
            else
            {
                executeSearch(false);
            }
        }

        private void opDGView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Changes made by code are not user edits.
            if (softwareState)
                return;
            // Header rows and out-of-range indexes are ignored.
            if (e.RowIndex < 0 || e.RowIndex >= opDGView.Rows.Count)
                return;
            // Under Mono, the event is skipped when the cell checked in CellValidating still holds
            // the recorded value, compared as text so null and "" match.
            if (Type.GetType("Mono.Runtime") != null && opDGView[e.ColumnIndex, e.RowIndex] == cellaValidata
                && Convert.ToString(cellaValidata.Value) == Convert.ToString(valoreValidato))
                return;

            //Se non ha iva, reinizializza proprietà su mousemove
            if (!opzioni.iva && ((e.ColumnIndex == entrate.Index) || (e.ColumnIndex == uscite.Index)))
            {
                // After an amount changes, the gross/net tooltip no longer matches and is cleared.
                opDGView["entrate", e.RowIndex].ToolTipText = "";
                opDGView["uscite", e.RowIndex].ToolTipText = "";
            }

            // Setting the flag raises this event again; under Mono that happens even when the value
            // does not change, so it is only set when not already true.
            if (!true.Equals(opDGView.Rows[e.RowIndex].Cells["modify"].Value))
                opDGView.Rows[e.RowIndex].Cells["modify"].Value = true;
        }

        /// <summary>
        /// Hooks the selection handlers for the editing combo box of the three combo columns.
        /// </summary>
        private void opDGView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only the IVA, subject and account columns need handlers on their editing combo.
            if (opDGView.CurrentCell.ColumnIndex != iva.Index && opDGView.CurrentCell.ColumnIndex != soggettoNome.Index && opDGView.CurrentCell.ColumnIndex != contoNome.Index)
                return;

            if (softwareState)
                return;

            // The grid reuses the editing control, so each handler is removed before it is added,
            // to avoid stacking the same handler twice.
            ComboBox cb = e.Control as ComboBox;
            if (cb != null)
            {
                if (opDGView.CurrentCell.ColumnIndex == iva.Index)
                {
                    // DropDown lets the user type a custom IVA amount; CellValidating then adds
                    // the typed value to the items.
                    cb.DropDownStyle = ComboBoxStyle.DropDown;
                    cb.SelectionChangeCommitted -= new EventHandler(ivaCoBox_SelectionChangeCommitted);
                    cb.SelectionChangeCommitted += new EventHandler(ivaCoBox_SelectionChangeCommitted);
                }
                if (opDGView.CurrentCell.ColumnIndex == soggettoNome.Index)
                {
                    cb.SelectionChangeCommitted -= new EventHandler(soggettoCoBox_SelectionChangeCommitted);
                    cb.SelectionChangeCommitted += new EventHandler(soggettoCoBox_SelectionChangeCommitted);
                }
                if (opDGView.CurrentCell.ColumnIndex == contoNome.Index)
                {
                    cb.SelectionChangeCommitted -= new EventHandler(contoCoBox_SelectionChangeCommitted);
                    cb.SelectionChangeCommitted += new EventHandler(contoCoBox_SelectionChangeCommitted);
                }
            }
        }

        /// <summary>
        /// Replaces a chosen rate with the IVA computed on the row amount.
        /// </summary>
        private void ivaCoBox_SelectionChangeCommitted(Object sender, EventArgs e)
        {
            // A reused editing control may still carry this handler while another column is
            // edited, so the column is checked again.
            if (opDGView.CurrentCell.ColumnIndex != iva.Index)
                return;

            var cb = sender as ComboBox;
            if (cb == null)
                return;

            object item = ((ComboBox)sender).SelectedItem;
            int rowIndex = opDGView.CurrentCell.RowIndex;
            softwareState = true;

            // Uses Entrate when present, otherwise Uscite; with neither, calcolaIva returns "".
            string importo = "";
            if (opDGView["entrate", rowIndex].Value != null && !string.IsNullOrEmpty(opDGView["entrate", rowIndex].Value.ToString()))
                importo = opDGView["entrate", rowIndex].Value.ToString();
            else if (opDGView["uscite", rowIndex].Value != null && !string.IsNullOrEmpty(opDGView["uscite", rowIndex].Value.ToString()))
                importo = opDGView["uscite", rowIndex].Value.ToString();

            // For example, Entrate "100.05" with "21%" gives "21.02". Choosing the amount already
            // shown changes nothing.
            String value = "";
            if (item.ToString().CompareTo("4%") == 0)
                value = calcolaIva(importo, 4);
            else if (item.ToString().CompareTo("10%") == 0)
                value = calcolaIva(importo, 10);
            else if (item.ToString().CompareTo("21%") == 0)
                value = calcolaIva(importo, 21);
            else
            {
                softwareState = false;
                return;
            }

            // The value is reset before the cell items are cleared, so it never points to a
            // removed item.
            opDGView["iva", rowIndex].Value = System.DBNull.Value;
            ((DataGridViewComboBoxCell)opDGView["iva", rowIndex]).Items.Clear();

            // The editing combo is rebuilt to match the cell items, or it would keep showing the
            // old list.
            cb.SelectedIndex = -1;
            cb.Items.Clear();
            // Without an amount, only the rates are offered and nothing is selected.
            if (value == string.Empty)
            {
                ((DataGridViewComboBoxCell)opDGView["iva", rowIndex]).Items.AddRange(new object[] { "4%", "10%", "21%" });
                cb.Items.AddRange(new object[] { "4%", "10%", "21%" });
            }
            else
            {
                ((DataGridViewComboBoxCell)opDGView["iva", rowIndex]).Items.AddRange(new object[] { value, "4%", "10%", "21%" });
                cb.Items.AddRange(new object[] { value, "4%", "10%", "21%" });
                cb.SelectedIndex = 0;
            }
            softwareState = false;
        }

        /// <summary>
        /// Applies a subject choice made in a row's Soggetto cell, opening a selection dialog when
        /// needed.
        /// </summary>
        private void soggettoCoBox_SelectionChangeCommitted(Object sender, EventArgs e)
        {
            if (opDGView.CurrentCell.ColumnIndex != soggettoNome.Index)
                return;

            var cb = sender as ComboBox;
            if (cb == null)
                return;

            // The chosen item decides which dialog opens.
            object item = ((ComboBox)sender).SelectedItem;
            int rowIndex = opDGView.CurrentCell.RowIndex;
            softwareState = true;

            // Reset so that a null value after the dialog means it was closed without a choice.
            soggettoID_temp = null;

            // Waiting window shown while the selection form loads; each branch closes it before
            // ShowDialog or returns.
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            // Suppliers only.
            if (item.ToString().CompareTo("Scegli fornitore") == 0)
            {
                ClientiFornitoriSelect ss = new ClientiFornitoriSelect();
                ss.setDatabase(database);
                ss.selezionaId += new EventHandler(clienteFornitore_selezionaId);
                ss.setFilter(clientiFornitoriSearch.filterType.FORNITORI, false, true, false);
                attesa.Close();
                ss.ShowDialog();
                // After a cancel, a list of 6 items has no current name, so the selection is
                // cleared; otherwise index 0, the current name, is selected again.
                if (soggettoID_temp == null)
                {
                    if (cb.Items.Count == 6)
                        cb.SelectedIndex = -1;
                    else
                        cb.SelectedIndex = 0;

                    softwareState = false;
                    return;
                }
                else
                {
                    // A row keeps a single subject, so the other two IDs are cleared.
                    opDGView["adultoID", rowIndex].Value = System.DBNull.Value;
                    opDGView["bimboID", rowIndex].Value = System.DBNull.Value;
                    opDGView["clienteID", rowIndex].Value = soggettoID_temp;
                }
            }
            else if (item.ToString().CompareTo("Scegli personale") == 0)
            {
                // Staff adults only; a choice sets adultoID and clears the other two IDs.
                AdultiSelect ss = new AdultiSelect();
                ss.setDatabase(database);
                ss.selezionaId += new EventHandler(adulto_selezionaId);
                ss.setFilter(adultiSearch.filterType.PERSONALE, false, true, false);
                attesa.Close();
                ss.ShowDialog();
                if (soggettoID_temp == null)
                {
                    if (cb.Items.Count == 6)
                        cb.SelectedIndex = -1;
                    else
                        cb.SelectedIndex = 0;

                    softwareState = false;
                    return;
                }
                else
                {
                    opDGView["adultoID", rowIndex].Value = soggettoID_temp;
                    opDGView["bimboID", rowIndex].Value = System.DBNull.Value;
                    opDGView["clienteID", rowIndex].Value = System.DBNull.Value;
                }
            }
            else if (item.ToString().CompareTo("Scegli cliente") == 0)
            {
                // Clients only; a choice sets clienteID and clears the other two IDs.
                ClientiFornitoriSelect ss = new ClientiFornitoriSelect();
                ss.setDatabase(database);
                ss.selezionaId += new EventHandler(clienteFornitore_selezionaId);
                ss.setFilter(clientiFornitoriSearch.filterType.CLIENTI, true, true, true);
                attesa.Close();
                ss.ShowDialog();
                if (soggettoID_temp == null)
                {
                    if (cb.Items.Count == 6)
                        cb.SelectedIndex = -1;
                    else
                        cb.SelectedIndex = 0;

                    softwareState = false;
                    return;
                }
                else
                {
                    opDGView["adultoID", rowIndex].Value = System.DBNull.Value;
                    opDGView["bimboID", rowIndex].Value = System.DBNull.Value;
                    opDGView["clienteID", rowIndex].Value = soggettoID_temp;
                }
            }
            else if (item.ToString().CompareTo("Scegli adulto") == 0)
            {
                // Adults with an active contract; a choice sets adultoID.
                AdultiSelect ss = new AdultiSelect();
                ss.setDatabase(database);
                ss.selezionaId += new EventHandler(adulto_selezionaId);
                ss.setFilter(adultiSearch.filterType.CONTRATTOATT, false, false, false);
                attesa.Close();
                ss.ShowDialog();
                if (soggettoID_temp == null)
                {
                    if (cb.Items.Count == 6)
                        cb.SelectedIndex = -1;
                    else
                        cb.SelectedIndex = 0;

                    softwareState = false;
                    return;
                }
                else
                {
                    opDGView["adultoID", rowIndex].Value = soggettoID_temp;
                    opDGView["bimboID", rowIndex].Value = System.DBNull.Value;
                    opDGView["clienteID", rowIndex].Value = System.DBNull.Value;
                }
            }
            else if (item.ToString().CompareTo("Scegli bambino") == 0)
            {
                // Any child; a choice sets bimboID and clears the other two IDs.
                BambiniSelect ss = new BambiniSelect();
                ss.setDatabase(database);
                ss.selezionaId += new EventHandler(bambino_selezionaId);
                attesa.Close();
                ss.ShowDialog();
                if (soggettoID_temp == null)
                {
                    if (cb.Items.Count == 6)
                        cb.SelectedIndex = -1;
                    else
                        cb.SelectedIndex = 0;

                    softwareState = false;
                    return;
                }
                else
                {
                    opDGView["adultoID", rowIndex].Value = System.DBNull.Value;
                    opDGView["bimboID", rowIndex].Value = soggettoID_temp;
                    opDGView["clienteID", rowIndex].Value = System.DBNull.Value;
                }
            }
            else if (item.ToString().CompareTo("Non specificato") == 0)
            {
                // "" marks an explicit choice of no subject, unlike null, which marks a cancelled
                // dialog.
                attesa.Close();
                soggettoID_temp = "";
                soggettoNome_temp = "";

                opDGView["adultoID", rowIndex].Value = System.DBNull.Value;
                opDGView["bimboID", rowIndex].Value = System.DBNull.Value;
                opDGView["clienteID", rowIndex].Value = System.DBNull.Value;
            }
            else
            {
                // Any other item (the current name) leaves the row as it is. softwareState is set
                // back to false on this return.
                attesa.Close();
                softwareState = false;
                return;
            }

            // The cell list is rebuilt with the new name first, or without a name when the subject
            // was removed.
            opDGView["soggettoNome", rowIndex].Value = System.DBNull.Value;
            ((DataGridViewComboBoxCell)opDGView["soggettoNome", rowIndex]).Items.Clear();

            if (soggettoID_temp != string.Empty)
                ((DataGridViewComboBoxCell)opDGView["soggettoNome", rowIndex]).Items.AddRange(new object[] { soggettoNome_temp, "Scegli fornitore", "Scegli personale", "Scegli cliente", "Scegli adulto", "Scegli bambino", "Non specificato" });
            else
                ((DataGridViewComboBoxCell)opDGView["soggettoNome", rowIndex]).Items.AddRange(new object[] { "Scegli fornitore", "Scegli personale", "Scegli cliente", "Scegli adulto", "Scegli bambino", "Non specificato" });

            // The editing combo gets the same list and selects the name, so ending the edit
            // commits it.
            cb.SelectedIndex = -1;
            cb.Items.Clear();
            if (soggettoID_temp != string.Empty)
            {
                cb.Items.AddRange(new object[] { soggettoNome_temp, "Scegli fornitore", "Scegli personale", "Scegli cliente", "Scegli adulto", "Scegli bambino", "Non specificato" });
                cb.SelectedIndex = 0;
            }
            else
                cb.Items.AddRange(new object[] { "Scegli fornitore", "Scegli personale", "Scegli cliente", "Scegli adulto", "Scegli bambino", "Non specificato" });


            softwareState = false;
        }

        /// <summary>
        /// Applies an account choice made in a row's Conto cell.
        /// </summary>
        private void contoCoBox_SelectionChangeCommitted(Object sender, EventArgs e)
        {
            if (opDGView.CurrentCell.ColumnIndex != contoNome.Index)
                return;

            var cb = sender as ComboBox;
            if (cb == null)
                return;

            object item = ((ComboBox)sender).SelectedItem;
            int rowIndex = opDGView.CurrentCell.RowIndex;
            softwareState = true;

            // Clears the account and flags the row directly, because CellValueChanged is muted
            // while softwareState is true.
            if (item.ToString().CompareTo("Non specificato") == 0)
            {
                opDGView["contoID", rowIndex].Value = System.DBNull.Value;
                opDGView["contoNome", rowIndex].Value = System.DBNull.Value;
                opDGView["modify", rowIndex].Value = true;
                cb.SelectedIndex = -1;
            }
            else if (item.ToString().CompareTo("Modifica lista...") == 0)
            {
                // Puts the previous account back before opening the editor, so "Modifica lista..."
                // never stays as the value.
                if (opDGView["contoID", rowIndex].Value == null)
                {
                    opDGView["contoNome", rowIndex].Value = System.DBNull.Value;
                    cb.SelectedIndex = -1;
                }
                else
                {
                    opDGView["contoNome", rowIndex].Value = ContiUtils.getContoNome(opDGView["contoID", rowIndex].Value.ToString(), (ContiUtils._conti)opDGView["contoNome", rowIndex].Tag);
                    cb.SelectedItem = ContiUtils.getContoNome(opDGView["contoID", rowIndex].Value.ToString(), (ContiUtils._conti)opDGView["contoNome", rowIndex].Tag);
                }
                // Cleared before the click, so the reload run by contiButton_Click is not
                // suppressed.
                softwareState = false;
                contiButton.PerformClick();
            }
            else
            {
                // The picked index maps through the row's list stored in the cell Tag; indexes
                // below the listaID length are accounts.
                int selectedIndex = ((ComboBox)sender).SelectedIndex;
                opDGView["contoID", rowIndex].Value = ((ContiUtils._conti)opDGView["contoNome", rowIndex].Tag).listaID[selectedIndex];
                opDGView["modify", rowIndex].Value = true;
            }
            softwareState = false;
        }

        /// <summary>
        /// Records the picked adult and closes the selection form, so ShowDialog returns to the
        /// caller.
        /// </summary>
        private void adulto_selezionaId(Object sender, EventArgs e)
        {
            SelectEventArgs selezionatore = (SelectEventArgs)e;
            soggettoID_temp = selezionatore.id;
            // The name gets the adult type suffix from DBUtils, matching the names built by
            // executeSearch.
            soggettoNome_temp = selezionatore.cognome + " " + selezionatore.nome + DBUtils.getTipoAdulto(selezionatore.id, database);
            selezionatore.window.Close();
        }

        private void bambino_selezionaId(Object sender, EventArgs e)
        {
            SelectEventArgs selezionatore = (SelectEventArgs)e;
            soggettoID_temp = selezionatore.id;
            // Same " (bambino)" suffix as the names built by executeSearch.
            soggettoNome_temp = selezionatore.cognome + " " + selezionatore.nome + " (bambino)";
            selezionatore.window.Close();
        }

        private void clienteFornitore_selezionaId(Object sender, EventArgs e)
        {
            SelectEventArgs selezionatore = (SelectEventArgs)e;
            soggettoID_temp = selezionatore.id;
            // clienteNome plus the type suffix, matching the names built by executeSearch.
            soggettoNome_temp = selezionatore.clienteNome + DBUtils.getTipoClienteFornitore(selezionatore.id, database);
            selezionatore.window.Close();
        }

        private void opDGView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Recorded before the grid commits the edit, for the Mono check in CellValueChanged.
            cellaValidata = opDGView[e.ColumnIndex, e.RowIndex];
            valoreValidato = cellaValidata.Value;
            // Combo cells accept only values in their items, so a typed IVA amount is added to the
            // list before it is committed.
            if (opDGView.CurrentCell.ColumnIndex == iva.Index)
            {
                DataGridViewComboBoxCell cell = opDGView.CurrentCell as DataGridViewComboBoxCell;
                // An empty entry clears the value and leaves only the rates.
                if (e.FormattedValue == null || e.FormattedValue.ToString() == string.Empty)
                {
                    cell.Value = DBNull.Value;
                    cell.Items.Clear();
                    cell.Items.AddRange(new object[] { "4%", "10%", "21%" });
                }
                else if (cell != null && !cell.Items.Contains(e.FormattedValue))
                {
                    //Inizializza la cella alla modifica del combobox
                    cell.Value = DBNull.Value;
                    cell.Items.Clear();
                    cell.Items.AddRange(new object[] { e.FormattedValue, "4%", "10%", "21%" });

                    // Commits the typed value while the typed text is in the items, then makes it
                    // the value.
                    if (opDGView.IsCurrentCellDirty)
                        opDGView.CommitEdit(DataGridViewDataErrorContexts.Commit);

                    //Imposta a valore di default il primo
                    cell.Value = cell.Items[0];
                }
            }
        }

        /// <summary>
        /// Runs the checks that match the edited column; it is also wired to CellEndEdit in the
        /// constructor.
        /// </summary>
        private void opDGView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = opDGView[e.ColumnIndex, e.RowIndex];

            // Amount, IVA and paid columns change the totals, so they are recomputed after each
            // check.
            if (e.ColumnIndex == entrate.Index)
            {
                controlEntrate(e.RowIndex);
                calcolaTotali();
            }
            if (e.ColumnIndex == uscite.Index)
            {
                controlUscite(e.RowIndex);
                calcolaTotali();
            }
            if (e.ColumnIndex == iva.Index)
            {
                controlIva(e.RowIndex);
                calcolaTotali();
            }
            if (e.ColumnIndex == pagato.Index)
            {
                calcolaTotali();
            }
            // Description and date affect only the error texts, not the totals.
            if (e.ColumnIndex == operazione.Index)
            {
                controlOperazione(e.RowIndex);
            }
            if (e.ColumnIndex == data.Index)
            {
                controlData(e.RowIndex);
            }
        }

        private void opDGView_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = opDGView.HitTest(e.X, e.Y);
            // A click below the last row or on a header clears the selection.
            if (hit.RowIndex == -1)
                clearSelection();

        }

        private void addOpButton_Click(object sender, EventArgs e)
        {
            // A new entry needs exactly one selected ragione sociale, because its ID is stored in
            // the row and used for the account list.
            if (RagSocialiSelectionBox.itemAttuale.ID.Length != 1)
            {
                MessageBox.Show(ResourcePrimaNota.addVoceRagSocialeError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Creates a new primaNota row to be filled in by the user and saved by saveModify.
            int nuovaRiga = opDGView.Rows.Add();
            // "---" makes saveModify insert with a generated ID and lets CellClick open cost
            // centres for an unsaved row.
            opDGView["pnID", nuovaRiga].Value = "---";
            // Uses the local clock, not the database date held in oggi.
            opDGView["data", nuovaRiga].Value = DateTime.Now.ToShortDateString();
            ((DataGridViewComboBoxCell)opDGView["soggettoNome", nuovaRiga]).Items.AddRange(new object[] { "Scegli fornitore", "Scegli personale" , "Scegli cliente", "Scegli adulto", "Scegli bambino", "Non specificato" });
            opDGView["soggettoNome", nuovaRiga].Value = null;
            
            // Always true after the check above, so the row takes the one selected ID.
            if (RagSocialiSelectionBox.itemAttuale.ID.Length == 1)
                opDGView["ragSocialeID", nuovaRiga].Value = RagSocialiSelectionBox.itemAttuale.ID[0];
            else
                opDGView["ragSocialeID", nuovaRiga].Value = null;

            // No IVA yet; only the rates are offered.
            opDGView["iva", nuovaRiga].Value = System.DBNull.Value;
            ((DataGridViewComboBoxCell)opDGView["iva", nuovaRiga]).Items.AddRange(new object[] { "4%", "10%", "21%" });
            opDGView["pagato", nuovaRiga].Value = false;
            // Flagged at once, so the new row is saved even if the user changes nothing.
            opDGView["modify", nuovaRiga].Value = true;
            // Called after ragSocialeID is set, because the account list depends on it.
            setListeConti_Cella(nuovaRiga);
            // Mono enters the new row's first cell for editing while it is still empty; the edit
            // takes the values set above, or leaving it would blank the date.
            opDGView.RefreshEdit();
            opDGView.ClearSelection();
            opDGView["data", nuovaRiga].Selected = true;
            // Runs the checks now, so the empty fields show errors at once and block saving until
            // they are filled.
            controlData(nuovaRiga);
            controlOperazione(nuovaRiga);
            controlEntrate(nuovaRiga);
            if (opzioni.iva)
                controlIva(nuovaRiga);
            calcolaTotali();
        }

        /// <summary>
        /// Deletes the selected primaNota row; document rows cannot be deleted.
        /// </summary>
        private void delOpButton_Click(object sender, EventArgs e)
        {
            if (opDGView.SelectedCells.Count <= 0)
            {
                MessageBox.Show(ResourcePrimaNota.delSelectionError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Acts on the row of the first selected cell.
            int rigaIndex = opDGView.SelectedCells[0].RowIndex;
            if (rigaIndex == -1)
                return;

            // Fiscal documents cannot be deleted here.
            if (opDGView["dfID", rigaIndex].Value != null && opDGView["dfID", rigaIndex].Value.ToString().Length > 0)
            {
                MessageBox.Show(ResourcePrimaNota.delDocFiscaleError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else if (opDGView["pnID", rigaIndex].Value != null && opDGView["pnID", rigaIndex].Value.ToString().Length > 0)
            {
                // The row is only hidden and flagged; saveModify deletes it, or drops it if it was
                // never saved.
                opDGView["modify", rigaIndex].Value = true;
                opDGView.Rows[rigaIndex].Visible = false;
                clearSelection();
            }

            // The hidden row leaves the totals at once.
            calcolaTotali();
        }

        private void contiButton_Click(object sender, EventArgs e)
        {
            // Yes saves first, No goes on and loses the edits, Cancel stops.
            if (insertState())
            {
                DialogResult result = MessageBox.Show(ResourcePrimaNota.controlSaveConti, titoloForm, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes)
                {
                    if (!saveModify()) return;
                }
                else if (result == DialogResult.Cancel) return;
            }
            // The accounts editor is modal, so the lists are reloaded only after it closes.
            ListeEdit liste = new ListeEdit();
            liste.setTipo(ListeEdit.TipoTabella.Conti);
            liste.setDatabase(database);
            liste.ShowDialog();
            // Clearing the rows leaves nothing flagged, so the search below does not prompt again.
            opDGView.Rows.Clear();
            setListeConti_Ricerca();
            executeSearch(false);
        }

        /// <summary>
        /// Paints read-only cells grey and editable ones white.
        /// </summary>
        private void opDGView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Read-only cells get a grey background, which makes document rows grey except their
            // paid box.
            foreach (DataGridViewCell c in opDGView.Rows[e.RowIndex].Cells)
            {
                if (c.Visible && c.ReadOnly)
                    c.Style.BackColor = Color.WhiteSmoke;
                else
                    c.Style.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Fills tooltips for the subject and amount columns when the mouse enters a cell.
        /// </summary>
        private void opDGView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Only these three columns get tooltips, and only for real rows.
            if ((e.ColumnIndex != soggettoNome.Index && e.ColumnIndex != entrate.Index && e.ColumnIndex != uscite.Index)
                || e.RowIndex < 0 || e.RowIndex >= opDGView.Rows.Count)
                return;

            // For document rows showing "N bambini", the children are loaded once; a non-empty
            // tooltip is not queried again.
            if (e.ColumnIndex == soggettoNome.Index
                && opDGView["dfID", e.RowIndex].Value != null
                && opDGView["soggettoNome", e.RowIndex].Value.ToString().Contains("bambini")
                && opDGView["soggettoNome", e.RowIndex].ToolTipText.Length == 0)
            {
                MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT b.ID, b.nome, b.cognome FROM " +
                    "pagamenti AS p JOIN intestatari AS i ON p.ID=i.pagamentoID JOIN bimbi AS b ON p.bimboID=b.ID " +
                    "WHERE i.docID=?docID ORDER BY cognome ASC, nome ASC");
                cmd.Parameters.AddWithValue("?docID", opDGView["dfID", e.RowIndex].Value.ToString());
                InfoNidoResult res = database.getResult(cmd);
                String soggettiTooltip = "";
                // After the 11th name (i == 10), "..." is added if more remain, so at most 11
                // names are listed.
                for (int i = 0; i < res.dataTable.Rows.Count; i++)
                {
                    soggettiTooltip += res.dataTable.Rows[i]["cognome"].ToString() + " " + res.dataTable.Rows[i]["nome"].ToString() + "\n";
                    if (i == 10 && i+1 < res.dataTable.Rows.Count)
                    {
                        soggettiTooltip += "...\n";
                        break;
                    }
                }
                // Drops the final newline.
                if (soggettiTooltip.Length > 1)
                    opDGView["soggettoNome", e.RowIndex].ToolTipText = soggettiTooltip.Substring(0, soggettiTooltip.Length - 1);
            }

            decimal valEntrate, valUscite, valIva;
            // With IVA shown, the tooltip shows the gross amount; for example 100 with IVA 22
            // shows 122, and zero IVA shows none.
            if (opzioni.iva && e.ColumnIndex == entrate.Index)
            {
                if (opDGView["entrate", e.RowIndex].Value != null && opDGView["iva", e.RowIndex].Value != null
                    && decimal.TryParse(opDGView["entrate", e.RowIndex].Value.ToString(), out valEntrate)
                    && decimal.TryParse(opDGView["iva", e.RowIndex].Value.ToString(), out valIva)
                        && valIva != 0)
                    opDGView["entrate", e.RowIndex].ToolTipText = PagamentiUtils.getPrezzoString( valEntrate + valIva, true, false, true, false);
                else
                    opDGView["entrate", e.RowIndex].ToolTipText = "";
            }
            if (opzioni.iva && e.ColumnIndex == uscite.Index)
            {
                if (opDGView["uscite", e.RowIndex].Value != null && opDGView["iva", e.RowIndex].Value != null
                    && decimal.TryParse(opDGView["uscite", e.RowIndex].Value.ToString(), out valUscite)
                    && decimal.TryParse(opDGView["iva", e.RowIndex].Value.ToString(), out valIva)
                        && valIva != 0)
                    opDGView["uscite", e.RowIndex].ToolTipText = PagamentiUtils.getPrezzoString( valUscite + valIva, true, false, true, false);
                else
                    opDGView["uscite", e.RowIndex].ToolTipText = "";
            }
        }

        /// <summary>
        /// Compares two cells for the grid sort, parsing dates in the data column and comparing
        /// text elsewhere.
        /// </summary>
        private void opDGView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Default result when neither branch sets one.
            e.SortResult = -1;
            if (e.Column.Index == data.Index)
            {
                DateTime val1, val2;
                // A first date that does not parse sorts before the other; a second one that does
                // not parse sorts after.
                if (!DateTime.TryParse(e.CellValue1.ToString(), out val1))
                {
                    e.SortResult = -1;
                }
                else
                {
                    if (!DateTime.TryParse(e.CellValue2.ToString(), out val2))
                    {
                        e.SortResult = 1;
                    }
                    else
                    {
                        e.SortResult = DateTime.Compare(val1, val2);
                    }
                }
            }
            else
            {
                // Other columns compare as text, with null first.
                if (e.CellValue1 == null)
                    e.SortResult = -1;
                else if (e.CellValue2 == null)
                    e.SortResult = 1;
                else
                    e.SortResult = String.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());
            }
            // Tells the grid to use this result instead of its own comparison.
            e.Handled = true;
        }

        /// <summary>
        /// Runs the subject filter: it opens the matching dialog and stores the choice in the Tag
        /// used by executeSearch.
        /// </summary>
        private void soggettoRicercaCoBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Reset so that a cancelled dialog leaves no subject, which removes the filter.
            soggettoID_temp = null;
            String tag = null;

            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            // The letter chosen below becomes the Tag prefix: C for clients, A for adults, B for
            // children.
            if (soggettoRicercaCoBox.SelectedItem.ToString().CompareTo("Scegli cliente/fornitore") == 0)
            {
                ClientiFornitoriSelect ss = new ClientiFornitoriSelect();
                ss.setDatabase(database);
                ss.selezionaId += new EventHandler(clienteFornitore_selezionaId);
                ss.setFilter(clientiFornitoriSearch.filterType.TUTTI, false, false, false);
                attesa.Close();
                ss.ShowDialog();
                tag = "C";
            }
            else if (soggettoRicercaCoBox.SelectedItem.ToString().CompareTo("Scegli adulto/personale") == 0)
            {
                AdultiSelect ss = new AdultiSelect();
                ss.setDatabase(database);
                ss.selezionaId += new EventHandler(adulto_selezionaId);
                ss.setFilter(adultiSearch.filterType.CONTRATTOATT, false, false, false);
                attesa.Close();
                ss.ShowDialog();
                tag = "A";
            }
            else if (soggettoRicercaCoBox.SelectedItem.ToString().CompareTo("Scegli bambino") == 0)
            {
                BambiniSelect ss = new BambiniSelect();
                ss.setDatabase(database);
                ss.selezionaId += new EventHandler(bambino_selezionaId);
                attesa.Close();
                ss.ShowDialog();
                tag = "B";
            }
            else
            {
                attesa.Close();
            }

            // The list is rebuilt with the chosen name first; "Nessuno" or a cancel leaves the Tag
            // null, and executeSearch then adds no subject condition.
            soggettoRicercaCoBox.Items.Clear();
            if (soggettoID_temp == null)
            {
                soggettoRicercaCoBox.Items.AddRange(new object[] { "Nessuno", "Scegli cliente/fornitore", "Scegli adulto/personale", "Scegli bambino" });
            }
            else
            {
                soggettoRicercaCoBox.Items.AddRange(new object[] { soggettoNome_temp, "Nessuno", "Scegli cliente/fornitore", "Scegli adulto/personale", "Scegli bambino" });
            }

            soggettoRicercaCoBox.SelectedIndex = 0;
            // For example "B" followed by "42" gives "B42", which executeSearch splits back into
            // type and ID.
            soggettoRicercaCoBox.Tag = (soggettoID_temp == null) ? null : tag + soggettoID_temp;
            // Searches through the same path as the other filters.
            search_ValueChanged(soggettoRicercaCoBox, null);
        }

        /// <summary>
        /// Hides the cost centre button on document rows.
        /// </summary>
        private void opDGView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only data cells of the cost centre column are custom painted.
            if (e.RowIndex < 0 || e.ColumnIndex != centriCosto.Index)
                return;
            // Document rows paint only the background, so no button appears; primaNota rows use
            // normal painting.
            if (opDGView[dfID.Index, e.RowIndex].Value != null)
            {
                e.PaintBackground(e.ClipBounds, true);
                e.Handled = true;
            }
            else e.Handled = false;
        }

        /// <summary>
        /// Opens the cost centre dialog for a primaNota row and stores the result in the cell Tag
        /// until the next save.
        /// </summary>
        private void opDGView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != centriCosto.Index)
                return;
            // Document rows have no pnID, so clicks on them are ignored.
            if (opDGView[pnID.Index, e.RowIndex].Value == null)
                return;

            // The parameters are created on the first click and kept in the Tag, so repeated edits
            // build on the same selection.
            if (opDGView[e.ColumnIndex, e.RowIndex].Tag == null)
            {
                // A new "---" row has no ID yet; saveModify sets it after the insert.
                String primaNotaID = opDGView[pnID.Index, e.RowIndex].Value.ToString() == "---" ? null : opDGView[pnID.Index, e.RowIndex].Value.ToString();
                String rag = opDGView["ragSocialeID", e.RowIndex].Value == null ? null : opDGView["ragSocialeID", e.RowIndex].Value.ToString();
                opDGView[e.ColumnIndex, e.RowIndex].Tag = new CentriCostoParam(CentriCostoUtils.TipoTabella.PrimaNota, primaNotaID, null, rag, database);
            }

            CentriCosto cc = new CentriCosto();
            cc.setParam((CentriCostoParam)opDGView[e.ColumnIndex, e.RowIndex].Tag);
            cc.setDatabase(database);
            // Only OK flags the row and updates the count and tooltip.
            if (cc.ShowDialog() == DialogResult.OK)
            {
                CentriCostoParam ccp = (CentriCostoParam)opDGView[e.ColumnIndex, e.RowIndex].Tag;
                opDGView.Rows[e.RowIndex].Cells["modify"].Value = true;
                opDGView.Rows[e.RowIndex].Cells["centriCosto"].Value = (ccp.selected.Count == 0) ? "" : ((CentriCostoParam)opDGView[e.ColumnIndex, e.RowIndex].Tag).selected.Count.ToString();
                // One name per tooltip line, as in executeSearch.
                if (ccp.selected.Values.Count > 0)
                {
                    string[] selected = new string[ccp.selected.Values.Count];
                    ccp.selected.Values.CopyTo(selected, 0);
                    opDGView.Rows[e.RowIndex].Cells["centriCosto"].ToolTipText = string.Join("\n", selected);
                }
                else
                    opDGView.Rows[e.RowIndex].Cells["centriCosto"].ToolTipText = "Nessun centro di costo";
            }
        }

        private void comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key press on the filter combos is dropped, so typing cannot change a selection
            // and start a search.
            e.SuppressKeyPress = true;
        }
    }
}
