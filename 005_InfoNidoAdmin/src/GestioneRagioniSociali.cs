/*
 * Edits the rows of the ragSociali table in a modal dialog. Load copies every table row into
 * rsDGView, which creates one grid column per table column and shows only nomeBreve, so the
 * selected grid row is the working copy of one record. rsDGView_SelectionChanged copies that row's
 * cells into the edit controls. Each control's change handler writes its value back into the cell
 * of the same name in the selected row. The two sub-grids (standard items and payment methods) are
 * checked cell by cell and turned into strings by RagSocialiUtils, and those strings are kept in
 * the dfVociStandard and dfMetodiPag cells. On Salva, salvaButton_Click applies the single-record
 * or multi-record rules, then saveModify deletes hidden rows and upserts visible ones. setDatabase
 * must run before the dialog is shown, because Load, Shown and saving all use the database.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoNido;

namespace InfoNido_Admin
{
    public partial class GestioneRagioniSociali : Form
    {
        /// <summary>
        /// Caption used for every message box the dialog shows.
        /// </summary>
        private const string titoloForm = "Gestione ragioni sociali";

        /// <summary>
        /// One ToolTip is shared by all buttons and by the IBAN indicator; IBAN_TextChanged
        /// replaces the text attached to ibanPBox as validation results change.
        /// </summary>
        private ToolTip tip = new ToolTip();
        /// <summary>
        /// Starts true, so the CheckedChanged that Load raises when it sets
        /// abilitaPiuRagioneSociali returns at once. It is set again while controls or sub-grids
        /// are filled from a row, which keeps the sub-grid CellValueChanged handlers from
        /// re-serializing data that is only being displayed.
        /// </summary>
        private bool inizializzazioneInCorso = true;
        /// <summary>
        /// Index of the last rsDGView row whose selection was accepted, or -1 when none. It is used
        /// to reselect that row when the sub-grid checks block a change of record.
        /// </summary>
        private int rsRow = -1;

        public GestioneRagioniSociali()
        {
            // Must come first, because every following line uses controls that InitializeComponent
            // creates.
            InitializeComponent();

            // Without the gestEconomica module the six fiscal-document tabs are disabled and only
            // the Generali tab stays editable.
            if (!MainForm.moduliAttivi.gestEconomica)
            {
                tabDfIntestazione.Enabled = false;
                tabDfNumerazione.Enabled = false;
                tabDfOpzioni.Enabled = false;
                tabDfVociStandard.Enabled = false;
                tabDfMetodiPag.Enabled = false;
                tabDfAltre.Enabled = false;
            }

            ((DataGridViewComboBoxColumn)DfMetodiPagDGView.Columns["metodoPag"]).DataSource = MetodiPagUtils.getListaArray();

            // The ErrorProvider marks the two sub-grids when their checks fail. NeverBlink keeps
            // the icon steady instead of flashing.
            error = new ErrorProvider();
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            tip.IsBalloon = false;
            tip.ToolTipIcon = ToolTipIcon.None;
            tip.SetToolTip(apriButton, "Apri immagine da file");
            tip.SetToolTip(cancellaButton, "Cancella l'immagine scelta");
            tip.SetToolTip(salvaButton, "Salva le modifiche apportate");
            tip.SetToolTip(chiudiButton, "Chiudi senza salvare");
            // The IBAN indicator starts with the generic validation hint, the same text
            // IBAN_TextChanged restores when the field is emptied.
            tip.SetToolTip(ibanPBox, Properties.Resources.opzSistemaIbanValidation);
            tip.SetToolTip(DFVociStandardLabelButton, "Inserisci etichetta");
            tip.SetToolTip(DfAddVoceStandardButton, "Aggiungi voce");
            tip.SetToolTip(DfRemoveVoceStandardButton, "Elimina voce selezionata");
            tip.SetToolTip(DfAddMetodoPagButton, "Aggiungi un metodo di pagamento");
            tip.SetToolTip(DfRemoveMetodoPagButton, "Elimina il metodo di pagamento selezionato");
            tip.SetToolTip(DfContiButton, "Modifica la lista dei conti");
            
        }

        /// <summary>
        /// Null until setDatabase is called; every query in this class goes through it.
        /// </summary>
        InfoNidoDB database;
        /// <summary>
        /// True while the IBAN field was empty on entry. In that state IBAN_TextChanged reports
        /// only a correct IBAN or a clear error, so a partly typed code shows no length warning.
        /// </summary>
        private bool firstIbanEntry;
        /// <summary>
        /// Parallel arrays of account IDs and names for the selected record, filled by
        /// setListeConti. Index i of listaID matches item i of the conto column's drop-down list,
        /// which ends with two fixed entries that have no ID.
        /// </summary>
        private ContiUtils._conti conti;
        private ErrorProvider error;
        /// <summary>
        /// Set true whenever the payment-method grid's values change after a load.
        /// DfContiButton_Click reads it to offer saving before the account list is edited.
        /// </summary>
        private bool insertDfMetodiPag;
        /// <summary>
        /// One-shot flag. It is set just before the previous row is reselected after a failed
        /// check, so the SelectionChanged that reselection raises returns at once and clears it.
        /// </summary>
        private bool skipPosition;

        /// <summary>
        /// Must be called before the form is shown; Load, Shown and saveModify all read the field
        /// without a null check.
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        #region funzioni save e load
        /// <summary>
        /// Checks only the sub-grids of the record on screen, because the other records were
        /// already checked when the user left them in rsDGView_SelectionChanged. It then attempts
        /// every row before reporting, so a failure on one row does not stop the others. It returns
        /// true only when all deletes and upserts succeeded.
        /// </summary>
        private bool saveModify()
        {
            bool erroreVociStandard = !checkErrorDfVociStandard();
            bool erroreMetodiPag = !checkErrorDfMetodiPag();
            // Builds the part name for the %%% placeholder. For example, with both grids in error
            // it becomes "Voci standard e Metodi di pagamento"; with only the payment grid it is
            // "Metodi di pagamento".
            string erroreIn = erroreVociStandard ? "Voci standard" : "";
            erroreIn += (erroreVociStandard && erroreMetodiPag ? " e " : "");
            erroreIn += (erroreMetodiPag ? "Metodi di pagamento" : "");
            if (erroreVociStandard || erroreMetodiPag)
            {
                MessageBox.Show(Properties.Resources.ragSocialiError.Replace("%%%", erroreIn), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // When both grids fail, the Voci standard tab is the one brought forward.
                ragioniSocialiTabControl.SelectedTab = erroreVociStandard ? tabDfVociStandard : tabDfMetodiPag;
                return false;
            }

            // The two failure kinds are collected separately so each gets its own message; a
            // delete failure is reported in place of an insert failure.
            bool errore = false, errorDelete = false;
            MySqlCommand cmd;

            foreach (DataGridViewRow row in rsDGView.Rows)
            {
                // Hidden rows are records that delButton_Click marked for deletion; only rows that
                // already have a ragSocialeID are ever hidden.
                if (!row.Visible)
                {
                    cmd = new MySqlCommand("DELETE FROM ragSociali WHERE ragSocialeID=?ragSocialeID");
                    cmd.Parameters.AddWithValue("?ragSocialeID", row.Cells["ragSocialeID"].Value.ToString());

                    // |= keeps the flag set once any delete fails, while the loop goes on with the
                    // remaining rows.
                    errorDelete |= !database.delete(cmd);
                    continue;
                }

                // This is an upsert. A row loaded from the table updates itself by key through ON
                // DUPLICATE KEY UPDATE. A row added in this dialog has no ID and is sent with a
                // null ragSocialeID; once inserted it keeps the ID the server gave it, so a later
                // save in the same dialog (DfContiButton_Click, then Salva) updates it.
                cmd = new MySqlCommand("INSERT INTO ragSociali" +
                    " (ragSocialeID, nome, nomeBreve, obsoleto, partitaIva, codFiscale, banca, IBAN, codiceSIA, indirizzo, cap, citta, prov," +
                    "   telefono, fax, email, sitoWeb, logo, dfIntestAuto, dfIntestImmagine, dfCodFattureAbilitato, dfCodFatture," +
                    "   dfNumRicevuteAbilitato, dfCodRicevuteAbilitato, dfCodRicevute, dfModNumRicevute_RifInt," +
                    "   dfGA_DividiPerMetodoPag, dfGA_RaggruppaIntestatari, dfGA_AggTotaliPrePost, dfGA_AggRicariche, dfVociStandard, dfMetodiPag, dfAnnotazioni, dfTestoLibero)" +
                    " VALUES" +
                    " (?ragSocialeID, ?nome, ?nomeBreve, ?obsoleto, ?partitaIva, ?codFiscale, ?banca, ?IBAN, ?codiceSIA, ?indirizzo, ?cap, ?citta, ?prov," +
                    "   ?telefono, ?fax, ?email, ?sitoWeb, ?logo, ?dfIntestAuto, ?dfIntestImmagine, ?dfCodFattureAbilitato, ?dfCodFatture," +
                    "   ?dfNumRicevuteAbilitato, ?dfCodRicevuteAbilitato, ?dfCodRicevute, ?dfModNumRicevute_RifInt," +
                    "   ?dfGA_DividiPerMetodoPag, ?dfGA_RaggruppaIntestatari, ?dfGA_AggTotaliPrePost, ?dfGA_AggRicariche, ?dfVociStandard, ?dfMetodiPag, ?dfAnnotazioni, ?dfTestoLibero)" +
                    " ON DUPLICATE KEY UPDATE" +
                    " ragSocialeID=VALUES(ragSocialeID), nome=VALUES(nome), nomeBreve=VALUES(nomeBreve), obsoleto=VALUES(obsoleto)," +
                    " partitaIva=VALUES(partitaIva), codFiscale=VALUES(codFiscale), banca=VALUES(banca), IBAN=VALUES(IBAN), codiceSIA=VALUES(codiceSIA)," +
                    " indirizzo=VALUES(indirizzo), cap=VALUES(cap), citta=VALUES(citta), prov=VALUES(prov), telefono=VALUES(telefono), fax=VALUES(fax)," +
                    " email=VALUES(email), sitoWeb=VALUES(sitoWeb), logo=VALUES(logo), dfIntestAuto=VALUES(dfIntestAuto), dfIntestImmagine=VALUES(dfIntestImmagine)," +
                    " dfCodFattureAbilitato=VALUES(dfCodFattureAbilitato), dfCodFatture=VALUES(dfCodFatture), dfNumRicevuteAbilitato=VALUES(dfNumRicevuteAbilitato)," +
                    " dfCodRicevuteAbilitato=VALUES(dfCodRicevuteAbilitato), dfCodRicevute=VALUES(dfCodRicevute), dfModNumRicevute_RifInt=VALUES(dfModNumRicevute_RifInt)," +
                    " dfGA_DividiPerMetodoPag=VALUES(dfGA_DividiPerMetodoPag), dfGA_RaggruppaIntestatari=VALUES(dfGA_RaggruppaIntestatari)," +
                    " dfGA_AggTotaliPrePost=VALUES(dfGA_AggTotaliPrePost), dfGA_AggRicariche=VALUES(dfGA_AggRicariche), dfVociStandard=VALUES(dfVociStandard), dfMetodiPag=VALUES(dfMetodiPag)," +
                    " dfAnnotazioni=VALUES(dfAnnotazioni), dfTestoLibero=VALUES(dfTestoLibero)");

                // An empty or missing ID is sent as null so the server assigns one. A database
                // NULL arrives in the cell as DBNull, whose ToString is empty, so it takes the
                // same branch.
                cmd.Parameters.AddWithValue("?ragSocialeID", (row.Cells["ragSocialeID"].Value == null || row.Cells["ragSocialeID"].Value.ToString().Length == 0) ? null : row.Cells["ragSocialeID"].Value.ToString());
                // nome and nomeBreve are dereferenced with no null test; loaded rows carry them
                // from the table and addButton_Click sets both for new rows.
                cmd.Parameters.AddWithValue("?nome", row.Cells["nome"].Value.ToString());
                cmd.Parameters.AddWithValue("?nomeBreve", row.Cells["nomeBreve"].Value.ToString());
                // For the flag columns an empty value (including DBNull) becomes a default.
                // obsoleto and dfIntestAuto default to "0", the other flags to "1". The cell value
                // itself is dereferenced, so new rows depend on addButton_Click filling every flag
                // cell.
                cmd.Parameters.AddWithValue("?obsoleto", (row.Cells["obsoleto"].Value.ToString() == null || row.Cells["obsoleto"].Value.ToString().Length == 0) ? "0" : row.Cells["obsoleto"].Value.ToString());
                // Optional text columns send SQL NULL for a missing or empty value, so clearing a
                // text box stores NULL rather than an empty string.
                cmd.Parameters.AddWithValue("?partitaIva", (row.Cells["partitaIva"].Value == null || row.Cells["partitaIva"].Value.ToString().Length == 0) ? null : row.Cells["partitaIva"].Value.ToString());
                cmd.Parameters.AddWithValue("?codFiscale", (row.Cells["codFiscale"].Value == null || row.Cells["codFiscale"].Value.ToString().Length == 0) ? null : row.Cells["codFiscale"].Value.ToString());
                cmd.Parameters.AddWithValue("?banca", (row.Cells["banca"].Value == null || row.Cells["banca"].Value.ToString().Length == 0) ? null : row.Cells["banca"].Value.ToString());
                cmd.Parameters.AddWithValue("?IBAN", (row.Cells["IBAN"].Value == null || row.Cells["IBAN"].Value.ToString().Length == 0) ? null : row.Cells["IBAN"].Value.ToString());
                cmd.Parameters.AddWithValue("?codiceSIA", (row.Cells["codiceSIA"].Value == null || row.Cells["codiceSIA"].Value.ToString().Length == 0) ? null : row.Cells["codiceSIA"].Value.ToString());
                cmd.Parameters.AddWithValue("?indirizzo", (row.Cells["indirizzo"].Value == null || row.Cells["indirizzo"].Value.ToString().Length == 0) ? null : row.Cells["indirizzo"].Value.ToString());
                cmd.Parameters.AddWithValue("?cap", (row.Cells["cap"].Value == null || row.Cells["cap"].Value.ToString().Length == 0) ? null : row.Cells["cap"].Value.ToString());
                cmd.Parameters.AddWithValue("?citta", (row.Cells["citta"].Value == null || row.Cells["citta"].Value.ToString().Length == 0) ? null : row.Cells["citta"].Value.ToString());
                cmd.Parameters.AddWithValue("?prov", (row.Cells["prov"].Value == null || row.Cells["prov"].Value.ToString().Length == 0) ? null : row.Cells["prov"].Value.ToString());
                cmd.Parameters.AddWithValue("?telefono", (row.Cells["telefono"].Value == null || row.Cells["telefono"].Value.ToString().Length == 0) ? null : row.Cells["telefono"].Value.ToString());
                cmd.Parameters.AddWithValue("?fax", (row.Cells["fax"].Value == null || row.Cells["fax"].Value.ToString().Length == 0) ? null : row.Cells["fax"].Value.ToString());
                cmd.Parameters.AddWithValue("?email", (row.Cells["email"].Value == null || row.Cells["email"].Value.ToString().Length == 0) ? null : row.Cells["email"].Value.ToString());
                cmd.Parameters.AddWithValue("?sitoWeb", (row.Cells["sitoWeb"].Value == null || row.Cells["sitoWeb"].Value.ToString().Length == 0) ? null : row.Cells["sitoWeb"].Value.ToString());
                // Image columns pass the cell value as it is: the JPEG bytes written by
                // mod_okClick or modDF_okClick, or null or DBNull when there is no image.
                cmd.Parameters.AddWithValue("?logo", (row.Cells["logo"].Value == null) ? null : row.Cells["logo"].Value);
                cmd.Parameters.AddWithValue("?dfIntestAuto", (row.Cells["dfIntestAuto"].Value.ToString() == null || row.Cells["dfIntestAuto"].Value.ToString().Length == 0) ? "0" : row.Cells["dfIntestAuto"].Value.ToString());
                cmd.Parameters.AddWithValue("?dfIntestImmagine", (row.Cells["dfIntestImmagine"].Value == null) ? null : row.Cells["dfIntestImmagine"].Value);
                cmd.Parameters.AddWithValue("?dfCodFattureAbilitato", (row.Cells["dfCodFattureAbilitato"].Value.ToString() == null || row.Cells["dfCodFattureAbilitato"].Value.ToString().Length == 0) ? "1" : row.Cells["dfCodFattureAbilitato"].Value.ToString());
                cmd.Parameters.AddWithValue("?dfCodFatture", (row.Cells["dfCodFatture"].Value == null || row.Cells["dfCodFatture"].Value.ToString().Length == 0) ? null : row.Cells["dfCodFatture"].Value.ToString());
                cmd.Parameters.AddWithValue("?dfNumRicevuteAbilitato", (row.Cells["dfNumRicevuteAbilitato"].Value.ToString() == null || row.Cells["dfNumRicevuteAbilitato"].Value.ToString().Length == 0) ? "1" : row.Cells["dfNumRicevuteAbilitato"].Value.ToString());
                cmd.Parameters.AddWithValue("?dfCodRicevuteAbilitato", (row.Cells["dfCodRicevuteAbilitato"].Value.ToString() == null || row.Cells["dfCodRicevuteAbilitato"].Value.ToString().Length == 0) ? "1" : row.Cells["dfCodRicevuteAbilitato"].Value.ToString());
                cmd.Parameters.AddWithValue("?dfCodRicevute", (row.Cells["dfCodRicevute"].Value == null || row.Cells["dfCodRicevute"].Value.ToString().Length == 0) ? null : row.Cells["dfCodRicevute"].Value.ToString());
                cmd.Parameters.AddWithValue("?dfModNumRicevute_RifInt", (row.Cells["dfModNumRicevute_RifInt"].Value.ToString() == null || row.Cells["dfModNumRicevute_RifInt"].Value.ToString().Length == 0) ? "1" : row.Cells["dfModNumRicevute_RifInt"].Value.ToString());
                cmd.Parameters.AddWithValue("?dfGA_DividiPerMetodoPag", (row.Cells["dfGA_DividiPerMetodoPag"].Value.ToString() == null || row.Cells["dfGA_DividiPerMetodoPag"].Value.ToString().Length == 0) ? "1" : row.Cells["dfGA_DividiPerMetodoPag"].Value.ToString());
                cmd.Parameters.AddWithValue("?dfGA_RaggruppaIntestatari", (row.Cells["dfGA_RaggruppaIntestatari"].Value.ToString() == null || row.Cells["dfGA_RaggruppaIntestatari"].Value.ToString().Length == 0) ? "1" : row.Cells["dfGA_RaggruppaIntestatari"].Value.ToString());
                cmd.Parameters.AddWithValue("?dfGA_AggTotaliPrePost", (row.Cells["dfGA_AggTotaliPrePost"].Value.ToString() == null || row.Cells["dfGA_AggTotaliPrePost"].Value.ToString().Length == 0) ? "1" : row.Cells["dfGA_AggTotaliPrePost"].Value.ToString());
                cmd.Parameters.AddWithValue("?dfGA_AggRicariche", (row.Cells["dfGA_AggRicariche"].Value.ToString() == null || row.Cells["dfGA_AggRicariche"].Value.ToString().Length == 0) ? "1" : row.Cells["dfGA_AggRicariche"].Value.ToString());
                // An empty serialized list is stored as NULL; addButton_Click puts "" in these
                // cells, so a new record keeps NULL until its grid is edited.
                cmd.Parameters.AddWithValue("?dfVociStandard", (row.Cells["dfVociStandard"].Value.ToString() == null || row.Cells["dfVociStandard"].Value.ToString().Length == 0) ? null : row.Cells["dfVociStandard"].Value.ToString());
                cmd.Parameters.AddWithValue("?dfMetodiPag", (row.Cells["dfMetodiPag"].Value.ToString() == null || row.Cells["dfMetodiPag"].Value.ToString().Length == 0) ? null : row.Cells["dfMetodiPag"].Value.ToString());
                cmd.Parameters.AddWithValue("?dfAnnotazioni", (row.Cells["dfAnnotazioni"].Value == null || row.Cells["dfAnnotazioni"].Value.ToString().Length == 0) ? null : row.Cells["dfAnnotazioni"].Value.ToString());
                cmd.Parameters.AddWithValue("?dfTestoLibero", (row.Cells["dfTestoLibero"].Value == null || row.Cells["dfTestoLibero"].Value.ToString().Length == 0) ? null : row.Cells["dfTestoLibero"].Value.ToString());

                // On success, a row that had no ID gets the server-assigned LastInsertedId in its
                // cell. From then on it behaves like a loaded row: a later save updates it, and
                // delButton_Click hides it instead of removing it.
                if (!database.insert(cmd))
                    errore = true;
                else if (row.Cells["ragSocialeID"].Value == null || row.Cells["ragSocialeID"].Value.ToString().Length == 0)
                    row.Cells["ragSocialeID"].Value = (int)cmd.LastInsertedId;
            }

            // Either failure returns false, which keeps the dialog open with its edits in memory.
            if (errorDelete)
            {
                MessageBox.Show(Properties.Resources.ragSocialiDeleteError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            if (errore)
            {
                MessageBox.Show(Properties.Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the conti arrays and the conto column's drop-down items for the selected
        /// record. It returns without changing anything unless exactly one row is selected and its
        /// ragSocialeID cell holds a value, so a record that was never saved keeps the lists
        /// already loaded.
        /// </summary>
        private void setListeConti()
        {
            if (rsDGView.SelectedRows.Count != 1 || rsDGView.SelectedRows[0].Cells == null || rsDGView.SelectedRows[0].Cells["ragSocialeID"].Value == null) return;

            string softwareVersion;
            // The first argument to getContiDT is "Nido" when checkVersion matches
            // VER_INFONIDO_ADMIN, and "Materna" in every other case.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
            {
                softwareVersion = "Nido";
            }
            else
            {
                softwareVersion = "Materna";
            }

            bool enableNotExpense = false;
            // The integrazione/primaNota option turns on enableNotExpense only when it reads
            // exactly "1"; a missing option counts as off.
            string value = OpzioniUtils.getValue("integrazione", "primaNota");
            if (value != null && value.CompareTo("1") == 0) enableNotExpense = true;

            string ragioneSocialeId = rsDGView.SelectedRows.Count == 1 && rsDGView.SelectedRows[0].Cells["ragSocialeID"].Value != null ? rsDGView.SelectedRows[0].Cells["ragSocialeID"].Value.ToString() : null;

            DataTable dtConti = ContiUtils.getContiDT(softwareVersion, enableNotExpense, ragioneSocialeId, database);

            // Both arrays are sized to the result rows and filled in the same order as the combo
            // items, so a combo index under the row count is also a valid listaID index.
            conti.listaID = new string[dtConti.Rows.Count];
            conti.listaNomi = new string[dtConti.Rows.Count];
            conto.Items.Clear();
            for (int i = 0; i < dtConti.Rows.Count; ++i)
            {
                conti.listaID[i] = dtConti.Rows[i]["ID"].ToString();
                conti.listaNomi[i] = dtConti.Rows[i]["nome"].ToString();
                conto.Items.Add(dtConti.Rows[i]["nome"].ToString());
            }
            // The two fixed entries follow the accounts. With three accounts, items 0–2 map to
            // listaID[0..2], item 3 is "Non specificato" and item 4 is "Modifica lista...".
            // DfConto_SelectionChangeCommitted recognizes these two by their text.
            conto.Items.Add("Non specificato");
            conto.Items.Add("Modifica lista...");
        }

        /// <summary>
        /// Refills the payment-method grid from a serialized string. Each row's contoID is turned
        /// into a display name through conti, and the ID itself is kept in the conto cell's Tag.
        /// When no name is found, the cell shows "Non specificato" with a null Tag, which
        /// dfMetodiPagToDT later writes as DBNull.
        /// </summary>
        private void loadDfMetodiPag(string dfMetodiPagXML)
        {
            DfMetodiPagDGView.Rows.Clear();
            // The account list is refreshed before rows are added, so getContoNome resolves IDs
            // against the current record's accounts.
            setListeConti();
            DataTable dt = RagSocialiUtils.getDfMetodiPag(dfMetodiPagXML);
            // When the parser returns null, the grid is left empty.
            if (dt != null)
            {
                int i;
                foreach (DataRow row in dt.Rows)
                {
                    i = DfMetodiPagDGView.Rows.Add();
                    DfMetodiPagDGView.Rows[i].Cells["metodoPag"].Value = row["metodoPag"].ToString();
                    DfMetodiPagDGView.Rows[i].Cells["descMetodo"].Value = row["descMetodo"].ToString();
                    DfMetodiPagDGView.Rows[i].Cells["speseCommissioni"].Value = row["speseCommissioni"].ToString();
                    DfMetodiPagDGView.Rows[i].Cells["ivaMetodo"].Value = row["ivaMetodo"].ToString();
                    
                    string contoNome = ContiUtils.getContoNome(row["contoID"].ToString(), conti);
                    if (contoNome != null && contoNome.Length > 0)
                    {
                        DfMetodiPagDGView.Rows[i].Cells["conto"].Value = contoNome;
                        DfMetodiPagDGView.Rows[i].Cells["conto"].Tag = row["contoID"].ToString();
                    }
                    else
                    {
                        DfMetodiPagDGView.Rows[i].Cells["conto"].Value = "Non specificato";
                        DfMetodiPagDGView.Rows[i].Cells["conto"].Tag = null;
                    }
                }
                // No row is preselected after loading, so the remove button does nothing until the
                // user picks a row.
                DfMetodiPagDGView.ClearSelection();
            }

            error.SetError(DfMetodiPagDGView, "");
            // Reset last. When this runs from DfContiButton_Click, filling the rows raises
            // CellValueChanged, which sets the flag to true; clearing it here means a plain reload
            // does not count as an edit.
            insertDfMetodiPag = false;
        }

        /// <summary>
        /// Runs three checks in order and stops at the first failure, setting the error icon: every
        /// row must have a real method, no two rows may share the same method and account, and no
        /// cell may carry ErrorText. An empty grid passes.
        /// </summary>
        private bool checkErrorDfMetodiPag()
        {
            // The old error is cleared first, so a grid that was fixed loses its icon when it next
            // passes.
            error.SetError(DfMetodiPagDGView, "");
            foreach (DataGridViewRow row in DfMetodiPagDGView.Rows)
            {
                if (row.Cells["metodoPag"].Value == null || row.Cells["metodoPag"].Value.ToString().Length == 0)
                {
                    error.SetIconAlignment(DfMetodiPagDGView, ErrorIconAlignment.BottomRight);
                    error.SetError(DfMetodiPagDGView, "Completare i campi Metodo pagamento");
                    return false;
                }
                // The placeholder that DfAddMetodoPagButton_Click puts in new rows counts as not
                // chosen.
                if (row.Cells["metodoPag"].Value.ToString().CompareTo(MetodiPagUtils.defaultStringValue()) == 0)
                {
                    error.SetIconAlignment(DfMetodiPagDGView, ErrorIconAlignment.BottomRight);
                    error.SetError(DfMetodiPagDGView, "Selezionare il Metodo di pagamento in ogni riga. Non è possibile selezionare la voce \""+ MetodiPagUtils.defaultStringValue() + "\"");
                    return false;
                }
            }

            // Compares every pair of rows by displayed method and account text. For example, two
            // rows with method A and "Non specificato" fail, while method A with two different
            // accounts passes.
            for (int i = 0; i < DfMetodiPagDGView.Rows.Count - 1; i++)
            {
                for (int j = i + 1; j < DfMetodiPagDGView.Rows.Count; j++)
                {
                    if (DfMetodiPagDGView["metodoPag", i].Value.ToString().CompareTo(DfMetodiPagDGView["metodoPag", j].Value.ToString()) == 0 && DfMetodiPagDGView["conto", i].Value.ToString().CompareTo(DfMetodiPagDGView["conto", j].Value.ToString()) == 0)
                    {
                        error.SetIconAlignment(DfMetodiPagDGView, ErrorIconAlignment.BottomRight);
                        error.SetError(DfMetodiPagDGView, "Sono presenti più di una riga per il metodo di pagamento \"" + DfMetodiPagDGView["metodoPag", i].Value.ToString() + "\" e il conto \"" + DfMetodiPagDGView["conto", i].Value.ToString() + "\"");
                        return false;
                    }
                }
            }

            // ErrorText is set by DfMetodiPagDGView_CellValueChanged for missing or unparsable
            // fees and VAT.
            foreach (DataGridViewRow row in DfMetodiPagDGView.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.ErrorText.Length > 0)
                    {
                        error.SetIconAlignment(DfMetodiPagDGView, ErrorIconAlignment.BottomRight);
                        error.SetError(DfMetodiPagDGView, "Correggere le celle con l'avviso di errore");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the payment grid into a string-typed DataTable named "elenco", in row order, for
        /// RagSocialiUtils.DfMetodiPagToXML. contoID comes from the conto cell's Tag, not from its
        /// displayed name.
        /// </summary>
        private DataTable dfMetodiPagToDT()
        {
            DataTable dt = new DataTable("elenco");
            dt.Columns.Add("metodoPag", System.Type.GetType("System.String"));
            dt.Columns.Add("descMetodo", System.Type.GetType("System.String"));
            dt.Columns.Add("speseCommissioni", System.Type.GetType("System.String"));
            dt.Columns.Add("ivaMetodo", System.Type.GetType("System.String"));
            dt.Columns.Add("contoID", System.Type.GetType("System.String"));

            DataRow row;
            foreach (DataGridViewRow dgvRow in DfMetodiPagDGView.Rows)
            {
                // A null description is replaced by "" in the grid cell itself, so the same cell
                // later reads as empty text rather than null.
                if (dgvRow.Cells["descMetodo"].Value == null) dgvRow.Cells["descMetodo"].Value = "";
                row = dt.NewRow();
                row["metodoPag"] = dgvRow.Cells["metodoPag"].Value;
                row["descMetodo"] = dgvRow.Cells["descMetodo"].Value;
                row["speseCommissioni"] = dgvRow.Cells["speseCommissioni"].Value;
                row["ivaMetodo"] = dgvRow.Cells["ivaMetodo"].Value;
                // A null Tag becomes DBNull. A Tag already set to DBNull.Value by choosing "Non
                // specificato" is copied as it is, so both paths store no account.
                if (dgvRow.Cells["conto"].Tag == null) row["contoID"] = DBNull.Value;
                else row["contoID"] = dgvRow.Cells["conto"].Tag;
                dt.Rows.Add(row);
            }

            return dt;
        }

        /// <summary>
        /// Refills the standard-items grid from a serialized string, copying the four values as
        /// text. A null result from the parser leaves the grid empty.
        /// </summary>
        private void loadVociStandard(string vociStandardXML)
        {
            DfVociStandardDGView.Rows.Clear();
            DataTable dt = RagSocialiUtils.getDfVociStandard(vociStandardXML);

            if (dt != null)
            {
                int i;
                foreach (DataRow row in dt.Rows)
                {
                    i = DfVociStandardDGView.Rows.Add();
                    DfVociStandardDGView.Rows[i].Cells["descrizione"].Value = row["descrizione"].ToString();
                    DfVociStandardDGView.Rows[i].Cells["quantita"].Value = row["quantita"].ToString();
                    DfVociStandardDGView.Rows[i].Cells["iva"].Value = row["iva"].ToString();
                    DfVociStandardDGView.Rows[i].Cells["prezzoUnita"].Value = row["prezzoUnita"].ToString();
                }
                DfVociStandardDGView.ClearSelection();
            }

            error.SetError(DfVociStandardDGView, "");
        }

        /// <summary>
        /// Looks only at the ErrorText left by DfVociStandardDGView_CellValueChanged. Rows that
        /// have never been edited carry no ErrorText, and an empty grid passes.
        /// </summary>
        private bool checkErrorDfVociStandard()
        {
            foreach (DataGridViewRow row in DfVociStandardDGView.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.ErrorText.Length > 0)
                    {
                        error.SetIconAlignment(DfVociStandardDGView, ErrorIconAlignment.BottomRight);
                        error.SetError(DfVociStandardDGView, "Correggere le celle con l'avviso di errore");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the standard-items grid into a string-typed DataTable for
        /// RagSocialiUtils.DfVociStardardToXML. The DataTable's column order differs from the
        /// grid's, but values are matched by name.
        /// </summary>
        private DataTable dfVociStandardToDT()
        {
            DataTable dt = new DataTable("elenco");
            dt.Columns.Add("descrizione", System.Type.GetType("System.String"));
            dt.Columns.Add("iva", System.Type.GetType("System.String"));
            dt.Columns.Add("prezzoUnita", System.Type.GetType("System.String"));
            dt.Columns.Add("quantita", System.Type.GetType("System.String"));

            DataRow row;
            foreach (DataGridViewRow dgvRow in DfVociStandardDGView.Rows)
            {
                row = dt.NewRow();
                row["descrizione"] = dgvRow.Cells["descrizione"].Value;
                row["quantita"] = dgvRow.Cells["quantita"].Value;
                row["iva"] = dgvRow.Cells["iva"].Value;
                row["prezzoUnita"] = dgvRow.Cells["prezzoUnita"].Value;
                dt.Rows.Add(row);
            }

            return dt;
        }
        #endregion

        #region eventClick
        /// <summary>
        /// Handler for ImageModify.okClick when editing the logo. It shows the edited image, closes
        /// the editor, re-encodes the image as JPEG and stores the bytes in the selected row's logo
        /// cell; it reads SelectedRows[0], so a row must be selected.
        /// </summary>
        private void mod_okClick(object sender, EventArgs e)
        {
            ImageModifyEventArgs newArgs = (ImageModifyEventArgs)e;
            logoPBox.Image = newArgs.img;
            newArgs.window.Close();
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            logoPBox.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            rsDGView.SelectedRows[0].Cells["logo"].Value = ms.ToArray();
            ms.Close();
        }

        /// <summary>
        /// Same flow as mod_okClick for the fiscal-document header image, stored in the
        /// dfIntestImmagine cell.
        /// </summary>
        private void modDF_okClick(object sender, EventArgs e)
        {
            ImageModifyEventArgs newArgs = (ImageModifyEventArgs)e;
            intestDF_PBox.Image = newArgs.img;
            newArgs.window.Close();
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            intestDF_PBox.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            rsDGView.SelectedRows[0].Cells["dfIntestImmagine"].Value = ms.ToArray();
            ms.Close();
        }

        /// <summary>
        /// Runs when the user commits a choice in the account drop-down of the payment grid. "Non
        /// specificato" clears the account. "Modifica lista..." puts back the previous display and
        /// opens the account editor. Any other item stores the matching ID in the cell's Tag.
        /// Because the two fixed items are handled first, a selected index reaching the last branch
        /// is always below listaID's length.
        /// </summary>
        private void DfConto_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // DataGridView reuses one editing ComboBox for both combo columns, so a commit made
            // while editing metodoPag can also reach this handler; it is ignored here.
            if (DfMetodiPagDGView.CurrentCell.ColumnIndex != conto.Index) return;
            var comboBox = sender as ComboBox;
            if (comboBox == null) return;

            var selectedItem = ((ComboBox)sender).SelectedItem;
            int row = DfMetodiPagDGView.CurrentCell.RowIndex;
            if (selectedItem.ToString().CompareTo("Non specificato") == 0)
            {
                // DBNull.Value rather than null; dfMetodiPagToDT treats both as no account.
                DfMetodiPagDGView["conto", row].Tag = DBNull.Value;
                DfMetodiPagDGView["conto", row].Value = "Non specificato";
            }
            else if (selectedItem.ToString().CompareTo("Modifica lista...") == 0)
            {
                // A null Tag means no account was chosen, so both the cell and the combo are
                // cleared. Otherwise the name for the stored ID is put back, undoing the "Modifica
                // lista..." pick.
                if (DfMetodiPagDGView["conto", row].Tag == null)
                {
                    DfMetodiPagDGView["conto", row].Value = DBNull.Value;
                    comboBox.SelectedIndex = -1;
                }
                else
                {
                    DfMetodiPagDGView["conto", row].Value = ContiUtils.getContoNome(DfMetodiPagDGView["conto", row].Tag.ToString(), conti);
                    comboBox.SelectedItem = ContiUtils.getContoNome(DfMetodiPagDGView["conto", row].Tag.ToString(), conti);
                }
                // Runs DfContiButton_Click, which may offer to save and then reloads this grid.
                DfContiButton.PerformClick();
            }
            else
            {
                int index = ((ComboBox)sender).SelectedIndex;
                DfMetodiPagDGView["conto", row].Tag = conti.listaID[index];
            }
        }
        #endregion

        #region eventi modifica form
        /// <summary>
        /// Runs after Load, so the data is already read. Without the GestioneRagioniSociali
        /// permission, the form is hidden and repainted before the message box, then closed.
        /// </summary>
        private void GestioneRagioniSociali_Shown(object sender, EventArgs e)
        {
            if (!LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.GestioneRagioniSociali))
            {
                this.Visible = false;
                this.Refresh();
                MessageBox.Show(Properties.Resources.loginAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Close();
            }
        }

        /// <summary>
        /// Switches between list mode and single-record mode by showing or hiding the list panel
        /// and moving the data panel (x=219 with the list, x=117 without). Single mode needs a
        /// selected row; otherwise the check box is set back to true, which runs this handler again
        /// and shows the list panel.
        /// </summary>
        private void abilitaPiuRagioneSociale_CheckedChanged(object sender, EventArgs e)
        {
            if (inizializzazioneInCorso)
                return;

            if (abilitaPiuRagioneSociali.Checked)
            {
                datiRSPanel.Location = new System.Drawing.Point(219, 131);
                elencoRSPanel.Visible = true;
            }
            else
            {
                if (rsDGView.SelectedRows.Count == 0)
                {
                    MessageBox.Show("Attenzione: per passare alla gestione di una singola sede assicurarsi che esista almeno " +
                                    "una sede in elenco, quindi selezionare la sede desiderata e riprovare.",
                                    titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    abilitaPiuRagioneSociali.Checked = true;
                    return;
                }

                elencoRSPanel.Visible = false;
                datiRSPanel.Location = new System.Drawing.Point(117, 131);
            }
        }

        #endregion

        #region eventi al caricamento form
        /// <summary>
        /// Reads the mode preference, loads all records, and selects the first record whose
        /// obsoleto reads "0"; if every record is obsolete, none is explicitly selected. It then
        /// clears inizializzazioneInCorso and calls the two handlers directly to apply the layout
        /// and fill the controls.
        /// </summary>
        private void GestioneRagioniSociali_Load(object sender, EventArgs e)
        {
            abilitaPiuRagioneSociali.Checked = PreferenzeUtils.getValoreBool("RagSocialiEnable", false, "ND", database);

            MySqlCommand cmdGetElencoRS = new MySqlCommand("SELECT * FROM ragSociali ORDER BY nome ASC");
            InfoNidoResult iRes = database.getResult(cmdGetElencoRS);

            // Grid columns take the table's column names, and all cell lookups in this class rely
            // on those names.
            foreach (DataColumn column in iRes.dataTable.Columns)
            {
                rsDGView.Columns.Add(column.ColumnName, column.ColumnName);
            }

            DataGridViewRow row;
            int firstIndexRow = -1; // indica la prima ragione sociale non obsoleta
            foreach (DataRow rowDB in iRes.dataTable.Rows)
            {
                row = rsDGView.Rows[rsDGView.Rows.Add()];
                for (int i = 0; i < iRes.dataTable.Columns.Count; ++i)
                {
                    // Values are copied by position, and database NULLs arrive as DBNull rather
                    // than null, which is why many reads compare ToString() to empty.
                    row.Cells[i].Value = rowDB[i];
                }

                if (firstIndexRow == -1 && rowDB["obsoleto"].ToString() == "0")
                    firstIndexRow = row.Index;
            }
            if (firstIndexRow != -1)
                rsDGView.Rows[firstIndexRow].Selected = true;

            // Only nomeBreve stays visible, as a fill-width, unsortable list; the other columns
            // remain in the grid as the record's storage.
            foreach (DataGridViewColumn col in rsDGView.Columns)
            {
                if (col.Name == "nomeBreve")
                {
                    col.Visible = true;
                    col.HeaderText = "Elenco ragioni sociali";
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                else col.Visible = false;
            }
            
            // Cleared before the two direct calls so that both do their full work instead of
            // returning early.
            inizializzazioneInCorso = false;
            abilitaPiuRagioneSociale_CheckedChanged(null, null);
            rsDGView_SelectionChanged(null, null);
        }
        #endregion

        #region eventiGenerali
        /// <summary>
        /// Opens an image file and passes it to ImageModify with the limits 600, 600 and 2000000;
        /// mod_okClick receives the result. Any exception, from opening, decoding or the editor,
        /// ends in the errorLoadImgFromFile message.
        /// </summary>
        private void apriButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    ImageModify custodiaImageModify = new ImageModify();
                    using (System.IO.FileStream imageStream = new System.IO.FileStream(openFileDialog.FileName, System.IO.FileMode.Open))
                        custodiaImageModify.SetImage(System.Drawing.Image.FromStream(imageStream), 600, 600, 2000000);
                    custodiaImageModify.okClick += new EventHandler(mod_okClick);
                    custodiaImageModify.ShowDialog();
                }
                catch (Exception)
                {
                    MessageBox.Show(Properties.Resources.errorLoadImgFromFile, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Clears the logo preview and the cell; saveModify then sends NULL for logo.
        /// </summary>
        private void cancellaButton_Click(object sender, EventArgs e)
        {
            logoPBox.Image = null;
            rsDGView.SelectedRows[0].Cells["logo"].Value = null;
        }
        
        /// <summary>
        /// Refuses to save an empty list. In list mode at least one record, hidden ones included,
        /// must have obsoleto "0". In single mode exactly one row must be selected, and every
        /// record except that one is set to obsoleto "1". The mode preference is then written, and
        /// the dialog closes with OK only if saveModify succeeds.
        /// </summary>
        private void salvaButton_Click(object sender, EventArgs e)
        {
            if (rsDGView.Rows.Count == 0)
            {
                MessageBox.Show("Attenzione: è obbligatorio specificare almeno una sede.\n\n" +
                                "Aggiungere una sede quindi riprovare.",
                                titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (abilitaPiuRagioneSociali.Checked)
            {
                bool primaObsoleta = false;
                foreach (DataGridViewRow row in rsDGView.Rows)
                {
                    // Becomes true once any row reads "0". For example, rows "1", "0", "1" give
                    // true; "1", "1" give false and block the save.
                    primaObsoleta |= row.Cells["obsoleto"].Value.ToString() == "0";
                }
                if (!primaObsoleta)
                {
                    MessageBox.Show("Attenzione: tutte le sedi risultano Obsolete.\n\n" +
                                    "Indicare almeno una sede non Obsoleta quindi riprovare.",
                                    titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (rsDGView.SelectedRows.Count != 1)
                {
                    MessageBox.Show("Attenzione: selezione sedi non valida.\n\n" +
                                    "Selezionare una sede Obsoleta quindi riprovare.",
                                    titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Hidden rows are marked too; saveModify deletes them anyway.
                foreach (DataGridViewRow row in rsDGView.Rows)
                {
                    row.Cells["obsoleto"].Value = "1";
                }
                rsDGView.SelectedRows[0].Cells["obsoleto"].Value = "0";
            }

            // Written before saveModify, so the preference stays changed even when the save that
            // follows fails.
            PreferenzeUtils.setValoreBool(abilitaPiuRagioneSociali.Checked, "RagSocialiEnable", "ND", database);
            if (!saveModify())
                return;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Mirrors the name into the heading above the tabs, then stores it like any other field.
        /// </summary>
        private void nome_TextChanged(object sender, EventArgs e)
        {
            titoloLabel.Text = nome.Text;
            val_TextChanged(sender, e);
        }

        /// <summary>
        /// Shared by most text boxes: it writes the box's text into the selected row's cell whose
        /// column name equals the control's Name. Renaming a control or a table column without
        /// matching the other breaks the lookup.
        /// </summary>
        private void val_TextChanged(object sender, EventArgs e)
        {
            if (rsDGView.SelectedRows.Count == 1)
            {
                rsDGView.SelectedRows[0].Cells[((TextBox)sender).Name].Value = ((TextBox)sender).Text;
            }
        }

        /// <summary>
        /// Same write-back as val_TextChanged, for NumericUpDown controls.
        /// </summary>
        private void val_ValueChanged(object sender, EventArgs e)
        {
            if (rsDGView.SelectedRows.Count == 1)
            {
                rsDGView.SelectedRows[0].Cells[((NumericUpDown)sender).Name].Value = ((NumericUpDown)sender).Value;
            }
        }

        /// <summary>
        /// Strips commas before the empty check. For example, "A, B" becomes "A B", and "," becomes
        /// empty and is rejected. e.Cancel keeps focus in the field until a character is entered.
        /// </summary>
        private void nome_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            nome.Text = nome.Text.Replace(",", "");
            if (nome.Text.Length == 0)
            {
                MessageBox.Show("Attenzione: il nominativo deve essere completato.\n" +
                                "Inserire almeno un carattere per continuare.", 
                                titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Same rule as nome_Validating for the short name shown in the list.
        /// </summary>
        private void nomeBreve_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            nomeBreve.Text = nomeBreve.Text.Replace(",", "");
            if (nomeBreve.Text.Length == 0)
            {
                MessageBox.Show("Attenzione: il nome breve deve essere completato.\n" +
                                "Inserire almeno un carattere per continuare.",
                                titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Adds a record with default flags and no ragSocialeID, so saveModify inserts it. The flag
        /// is held while the row is added, so the SelectionChanged raised by Rows.Add does not fill
        /// controls from a half-built row. The handler is then called directly once the defaults
        /// are in place.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            inizializzazioneInCorso = true;
            DataGridViewRow newRow = rsDGView.Rows[rsDGView.Rows.Add()];
            newRow.Cells["nome"].Value = "Nuova ragione sociale";
            newRow.Cells["nomeBreve"].Value = "Nuova ragione sociale";
            newRow.Cells["obsoleto"].Value = "0";
            newRow.Cells["dfIntestAuto"].Value = "1";
            newRow.Cells["dfNumRicevuteAbilitato"].Value = "1";
            newRow.Cells["dfModNumRicevute_RifInt"].Value = "0";
            newRow.Cells["dfCodFattureAbilitato"].Value = "0";
            newRow.Cells["dfCodRicevuteAbilitato"].Value = "0";
            newRow.Cells["dfGA_DividiPerMetodoPag"].Value = "0";
            newRow.Cells["dfGA_RaggruppaIntestatari"].Value = "0";
            newRow.Cells["dfGA_AggTotaliPrePost"].Value = "0";
            newRow.Cells["dfGA_AggRicariche"].Value = "0";
            newRow.Cells["dfVociStandard"].Value = "";
            newRow.Cells["dfMetodiPag"].Value = "";

            newRow.Selected = true;
            inizializzazioneInCorso = false;
            rsDGView_SelectionChanged(null, null);
        }

        private void delButton_Click(object sender, EventArgs e)
        {
            if (rsDGView.SelectedRows.Count == 0 || rsDGView.Columns.Count == 0)
                return;

            // A row with a value in ragSocialeID is only hidden, after confirmation, and saveModify then
            // deletes it. Any other row is dropped from the grid at once and never reaches the
            // database.
            if (rsDGView.SelectedRows[0].Cells["ragSocialeID"].Value != null &&
                rsDGView.SelectedRows[0].Cells["ragSocialeID"].Value.ToString().Length > 0)
            {
                if (DialogResult.No == MessageBox.Show(Properties.Resources.ragSocialiDeleteConferma,
                    titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)) return;
                
                rsDGView.SelectedRows[0].Visible = false;
            }
            else
            {
                rsDGView.Rows.RemoveAt(rsDGView.SelectedRows[0].Index);
            }

            // After a hide or a removal, row 0 is selected if any row is still displayed, so the
            // edit panel shows a record.
            if (rsDGView.DisplayedRowCount(true) >= 1)
                rsDGView.Rows[0].Selected = true;
        }

        /// <summary>
        /// Runs on every change of record. It first checks the sub-grids still on screen, which
        /// belong to the record being left. If they fail, it reports the error and reselects rsRow,
        /// with skipPosition set so the reselection returns at once. Otherwise it records the new
        /// index, enables the panel only for a single selection, and fills every control. Setting a
        /// control raises its change handler, which writes the same value back into the row; the
        /// flag silences the sub-grid handlers while they are refilled.
        /// </summary>
        private void rsDGView_SelectionChanged(object sender, EventArgs e)
        {
            if (skipPosition)
            {
                skipPosition = false;
                return;
            }

            bool erroreVociStandard = !checkErrorDfVociStandard();
            bool erroreMetodiPag = !checkErrorDfMetodiPag();
            string erroreIn = erroreVociStandard ? "Voci standard" : "";
            erroreIn += (erroreVociStandard && erroreMetodiPag ? " e " : "");
            erroreIn += (erroreMetodiPag ? "Metodi di pagamento" : "");
            if (erroreVociStandard || erroreMetodiPag)
            {
                MessageBox.Show(Properties.Resources.ragSocialiError.Replace("%%%", erroreIn), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ragioniSocialiTabControl.SelectedTab = erroreVociStandard ? tabDfVociStandard : tabDfMetodiPag;
                skipPosition = true;
                rsDGView.Rows[rsRow].Selected = true;
                return;
            }

            rsRow = -1;
            if (rsDGView.SelectedRows.Count > 0)
                rsRow = rsDGView.SelectedRows[0].Index;

            // Updated before the flag check, so the panel state is right even during
            // addButton_Click.
            datiRSPanel.Enabled = rsDGView.SelectedRows.Count == 1;

            if (inizializzazioneInCorso)
                return;
            inizializzazioneInCorso = true;

            // With no selection, controls are reset to neutral values. Their change handlers write
            // nothing, because each one requires exactly one selected row.
            if (rsDGView.SelectedRows.Count == 0)
            {
                nome.Text = "";
                nomeBreve.Text = "";
                obsoleto.Checked = false;
                partitaIva.Text = "";
                codFiscale.Text = "";
                banca.Text = "";
                firstIbanEntry = false;
                IBAN.Text = "";
                codiceSIA.Text = "";
                indirizzo.Text = "";
                cap.Text = "";
                citta.Text = "";
                prov.Text = "";
                telefono.Text = "";
                fax.Text = "";
                eMail.Text = "";
                sitoWeb.Text = "";
                logoPBox.Image = null;
                DfIntestazioneAutoRButton.Checked = true;
                DfIntestazioneImgRButton.Checked = false;
                intestDF_PBox.Image = null;
                dfCodFattureAbilitato.Checked = false;
                dfCodFatture.Text = "";
                dfNumRicevuteAbilitato.Checked = true;
                dfCodRicevuteAbilitato.Checked = false;
                dfCodRicevute.Text = "";
                DfModNumRicevuteComboBox.SelectedIndex = 0;

                DfGADividiPerMetodoPagCBox.Checked = false;
                DfGARaggruppaIntestatariCBox.Checked = false;
                DfSAddTotaliPrePostCBox.Checked = false;
                DfAddRicaricheCBox.Checked = false;
                DfVociStandardDGView.Rows.Clear();
                DfMetodiPagDGView.Rows.Clear();
                dfAnnotazioni.Text = "";
                dfTestoLibero.Text = "";

                error.SetError(DfVociStandardDGView, "");
                error.SetError(DfMetodiPagDGView, "");
                inizializzazioneInCorso = false;
                return;
            }

            // nome, nomeBreve and the flag cells are dereferenced directly; DBNull turns into ""
            // and unchecks the flags.
            nome.Text = rsDGView.SelectedRows[0].Cells["nome"].Value.ToString();
            nomeBreve.Text = rsDGView.SelectedRows[0].Cells["nomeBreve"].Value.ToString();
            obsoleto.Checked = rsDGView.SelectedRows[0].Cells["obsoleto"].Value.ToString() == "1";
            partitaIva.Text = (rsDGView.SelectedRows[0].Cells["partitaIva"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["partitaIva"].Value.ToString();
            codFiscale.Text = (rsDGView.SelectedRows[0].Cells["codFiscale"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["codFiscale"].Value.ToString();
            banca.Text = (rsDGView.SelectedRows[0].Cells["banca"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["banca"].Value.ToString();
            IBAN.Text = (rsDGView.SelectedRows[0].Cells["IBAN"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["IBAN"].Value.ToString();
            codiceSIA.Text = (rsDGView.SelectedRows[0].Cells["codiceSIA"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["codiceSIA"].Value.ToString();
            indirizzo.Text = (rsDGView.SelectedRows[0].Cells["indirizzo"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["indirizzo"].Value.ToString();
            cap.Text = (rsDGView.SelectedRows[0].Cells["cap"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["cap"].Value.ToString();
            citta.Text = (rsDGView.SelectedRows[0].Cells["citta"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["citta"].Value.ToString();
            prov.Text = (rsDGView.SelectedRows[0].Cells["prov"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["prov"].Value.ToString();
            telefono.Text = (rsDGView.SelectedRows[0].Cells["telefono"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["telefono"].Value.ToString();
            fax.Text = (rsDGView.SelectedRows[0].Cells["fax"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["fax"].Value.ToString();
            eMail.Text = (rsDGView.SelectedRows[0].Cells["eMail"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["eMail"].Value.ToString();
            sitoWeb.Text = (rsDGView.SelectedRows[0].Cells["sitoWeb"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["sitoWeb"].Value.ToString();

            logoPBox.Image = null;
            // The logo is decoded from the stored bytes; unreadable data leaves the preview empty
            // instead of failing the selection.
            if (rsDGView.SelectedRows[0].Cells["logo"].Value != null && !(rsDGView.SelectedRows[0].Cells["logo"].Value is DBNull))
            {
                try
                {
                    System.IO.MemoryStream ms = new System.IO.MemoryStream((byte[])rsDGView.SelectedRows[0].Cells["logo"].Value);
                    logoPBox.Image = System.Drawing.Image.FromStream(ms);
                }
                catch (Exception)
                {
                    logoPBox.Image = null;
                }
            }

            // Checking one radio button unchecks the other, and
            // DfIntestazioneImgRButton_CheckedChanged writes dfIntestAuto back and enables or
            // disables the header group.
            if (rsDGView.SelectedRows[0].Cells["dfIntestAuto"].Value.ToString() == "1")
                DfIntestazioneAutoRButton.Checked = true;
            else
                DfIntestazioneImgRButton.Checked = true;

            intestDF_PBox.Image = null;
            if (rsDGView.SelectedRows[0].Cells["dfIntestImmagine"].Value != null && !(rsDGView.SelectedRows[0].Cells["dfIntestImmagine"].Value is DBNull))
            {
                try
                {
                    System.IO.MemoryStream ms = new System.IO.MemoryStream((byte[])rsDGView.SelectedRows[0].Cells["dfIntestImmagine"].Value);
                    intestDF_PBox.Image = System.Drawing.Image.FromStream(ms);
                }
                catch (Exception)
                {
                    intestDF_PBox.Image = null;
                }
            }

            dfCodFattureAbilitato.Checked = rsDGView.SelectedRows[0].Cells["dfCodFattureAbilitato"].Value.ToString() == "1";
            dfCodFatture.Text = (rsDGView.SelectedRows[0].Cells["dfCodFatture"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["dfCodFatture"].Value.ToString();
            if (rsDGView.SelectedRows[0].Cells["dfNumRicevuteAbilitato"].Value.ToString() == "1")
                dfNumRicevuteAbilitato.Checked = true;
            else
                dfNumRicevuteAbilitato.Checked = false;
            dfCodRicevuteAbilitato.Checked = rsDGView.SelectedRows[0].Cells["dfCodRicevuteAbilitato"].Value.ToString() == "1";
            dfCodRicevute.Text = (rsDGView.SelectedRows[0].Cells["dfCodRicevute"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["dfCodRicevute"].Value.ToString();
            // Index 1, "Riferimento interno", corresponds to "1"; any other value shows
            // "Standard".
            DfModNumRicevuteComboBox.SelectedIndex = (rsDGView.SelectedRows[0].Cells["dfModNumRicevute_RifInt"].Value.ToString() == "1") ? 1 : 0;

            DfGADividiPerMetodoPagCBox.Checked = rsDGView.SelectedRows[0].Cells["dfGA_DividiPerMetodoPag"].Value.ToString() == "1";
            DfGARaggruppaIntestatariCBox.Checked = rsDGView.SelectedRows[0].Cells["dfGA_RaggruppaIntestatari"].Value.ToString() == "1";
            DfSAddTotaliPrePostCBox.Checked = rsDGView.SelectedRows[0].Cells["dfGA_AggTotaliPrePost"].Value.ToString() == "1";
            DfAddRicaricheCBox.Checked = rsDGView.SelectedRows[0].Cells["dfGA_AggRicariche"].Value.ToString() == "1";
            // Both sub-grids are refilled while the flag is set, so their stored strings are not
            // rewritten just by viewing them.
            loadVociStandard((rsDGView.SelectedRows[0].Cells["dfVociStandard"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["dfVociStandard"].Value.ToString());
            loadDfMetodiPag((rsDGView.SelectedRows[0].Cells["dfMetodiPag"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["dfMetodiPag"].Value.ToString());
            dfAnnotazioni.Text = (rsDGView.SelectedRows[0].Cells["dfAnnotazioni"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["dfAnnotazioni"].Value.ToString();
            dfTestoLibero.Text = (rsDGView.SelectedRows[0].Cells["dfTestoLibero"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["dfTestoLibero"].Value.ToString();

            inizializzazioneInCorso = false;
        }

        /// <summary>
        /// Stores the check box as the strings "1" and "0", the same form saveModify sends.
        /// </summary>
        private void obsoleto_CheckedChanged(object sender, EventArgs e)
        {
            if (rsDGView.SelectedRows.Count == 1)
            {
                rsDGView.SelectedRows[0].Cells["obsoleto"].Value = (obsoleto.Checked ? "1" : "0");
            }
        }
        #endregion

        #region evetiIBAN
        /// <summary>
        /// On leaving the field while still in the quiet first-entry state, the state ends and
        /// validation runs again, so length and country results are shown too.
        /// </summary>
        private void IBAN_Leave(object sender, EventArgs e)
        {
            if (firstIbanEntry)
            {
                firstIbanEntry = false;
                IBAN_TextChanged(sender, e);
            }
        }

        /// <summary>
        /// Quiet mode starts only when the field is empty on entry; editing an existing IBAN shows
        /// every result at once.
        /// </summary>
        private void IBAN_Enter(object sender, EventArgs e)
        {
            firstIbanEntry = (IBAN.Text.Length == 0) ? true : false;
        }

        /// <summary>
        /// Stores the text in the IBAN cell, then updates the indicator. In full mode every result
        /// of validateIBAN gets its own icon and tooltip, and errors and warnings also pop up for
        /// 4000 ms.
        /// </summary>
        private void IBAN_TextChanged(object sender, EventArgs e)
        {
            if (rsDGView.SelectedRows.Count == 1)
            {
                rsDGView.SelectedRows[0].Cells[((TextBox)sender).Name].Value = ((TextBox)sender).Text;
            }

            if (!firstIbanEntry)
            {
                resultIBAN res = ControlUtils.validateIBAN(IBAN.Text);

                // Emptying the field brings back the neutral hint and re-enters quiet mode for the
                // next typing.
                if (IBAN.Text.Length == 0)
                {
                    firstIbanEntry = true;
                    tip.SetToolTip(ibanPBox, Properties.Resources.opzSistemaIbanValidation);
                    ibanPBox.Image = Properties.Resources.GuideInLinea_small;
                }
                else if (res == resultIBAN.CheckDigitErrato)
                {
                    tip.Show(Properties.Resources.opzSistemaIbanCheckDigitError, ibanPBox, 4000);
                    tip.SetToolTip(ibanPBox, Properties.Resources.opzSistemaIbanCheckDigitError);
                    ibanPBox.Image = Properties.Resources.Clear_small;
                }
                else if (res == resultIBAN.ContieneCaratteriNonAmmessi)
                {
                    tip.Show(Properties.Resources.opzSistemaIbanCharacterError, ibanPBox, 4000);
                    tip.SetToolTip(ibanPBox, Properties.Resources.opzSistemaIbanCharacterError);
                    ibanPBox.Image = Properties.Resources.Clear_small;
                }
                else if (res == resultIBAN.LunghezzaNonValida)
                {
                    tip.Show(Properties.Resources.opzSistemaIbanLengthError, ibanPBox, 4000);
                    tip.SetToolTip(ibanPBox, Properties.Resources.opzSistemaIbanLengthError);
                    ibanPBox.Image = Properties.Resources.Clear_small;
                }
                else if (res == resultIBAN.CodicePaeseEstero)
                {
                    tip.Show(Properties.Resources.opzSistemaIbanPaeseWarning, ibanPBox, 4000);
                    tip.SetToolTip(ibanPBox, Properties.Resources.opzSistemaIbanPaeseWarning);
                    ibanPBox.Image = Properties.Resources.Warning_small;
                }
                else if (res == resultIBAN.Corretto)
                {
                    tip.SetToolTip(ibanPBox, Properties.Resources.opzSistemaIbanCorretto);
                    ibanPBox.Image = Properties.Resources.Conferma_small;
                }
                else
                {
                    tip.SetToolTip(ibanPBox, Properties.Resources.opzSistemaIbanValidation);
                    ibanPBox.Image = Properties.Resources.GuideInLinea_small;
                }
            }
            else
            {
                // Quiet mode reacts only to a correct IBAN, a wrong check digit or invalid
                // characters, and any of them switches to full mode. Length and foreign-country
                // results stay silent while the code is being typed.
                resultIBAN res = ControlUtils.validateIBAN(IBAN.Text);

                if (res == resultIBAN.Corretto)
                {
                    firstIbanEntry = false;
                    tip.SetToolTip(ibanPBox, Properties.Resources.opzSistemaIbanCorretto);
                    ibanPBox.Image = Properties.Resources.Conferma_small;
                }
                else if (res == resultIBAN.CheckDigitErrato)
                {
                    firstIbanEntry = false;
                    tip.Show(Properties.Resources.opzSistemaIbanCheckDigitError, ibanPBox, 4000);
                    tip.SetToolTip(ibanPBox, Properties.Resources.opzSistemaIbanCheckDigitError);
                    ibanPBox.Image = Properties.Resources.Clear_small;
                }
                else if (res == resultIBAN.ContieneCaratteriNonAmmessi)
                {
                    firstIbanEntry = false;
                    tip.Show(Properties.Resources.opzSistemaIbanCharacterError, ibanPBox, 4000);
                    tip.SetToolTip(ibanPBox, Properties.Resources.opzSistemaIbanCharacterError);
                    ibanPBox.Image = Properties.Resources.Clear_small;
                }
            }
        }
        #endregion

        #region eventi DF_intestazione
        /// <summary>
        /// The header group and preview are usable only with the image option. The cell stores "0"
        /// for image and "1" for automatic.
        /// </summary>
        private void DfIntestazioneImgRButton_CheckedChanged(object sender, EventArgs e)
        {
            DfIntestazGBox.Enabled = DfIntestazioneImgRButton.Checked;
            intestDF_PBox.Enabled = DfIntestazioneImgRButton.Checked;
            if (rsDGView.SelectedRows.Count == 1)
                rsDGView.SelectedRows[0].Cells["dfIntestAuto"].Value = (DfIntestazioneImgRButton.Checked ? "0" : "1");
        }

        /// <summary>
        /// Same flow as apriButton_Click, but with limits 600 by 220, the size the label
        /// recommends; modDF_okClick receives the result.
        /// </summary>
        private void intestDFApriButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    ImageModify custodiaImageModify = new ImageModify();
                    using (System.IO.FileStream imageStream = new System.IO.FileStream(openFileDialog.FileName, System.IO.FileMode.Open))
                    {
                        custodiaImageModify.SetImage(System.Drawing.Image.FromStream(imageStream), 600, 220, 2000000);
                    }
                    custodiaImageModify.okClick += new EventHandler(modDF_okClick);
                    custodiaImageModify.ShowDialog();
                }
                catch (Exception)
                {
                    MessageBox.Show(Properties.Resources.errorLoadImgFromFile, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Clears the header preview and, when one row is selected, its dfIntestImmagine cell,
        /// which is then saved as NULL.
        /// </summary>
        private void intestDFCancellaButton_Click(object sender, EventArgs e)
        {
            intestDF_PBox.Image = null;
            if (rsDGView.SelectedRows.Count == 1)
                rsDGView.SelectedRows[0].Cells["dfIntestImmagine"].Value = null;
        }
        #endregion

        #region eventi DF_numerazione
        /// <summary>
        /// Stores receipt numbering on or off as "1" or "0".
        /// </summary>
        private void dfNumRicevuteAbilitato_CheckedChanged(object sender, EventArgs e)
        {
            if (rsDGView.SelectedRows.Count == 1)
            {
                rsDGView.SelectedRows[0].Cells["dfNumRicevuteAbilitato"].Value = (dfNumRicevuteAbilitato.Checked ? "1" : "0");
            }
        }

        /// <summary>
        /// Index 1, "Riferimento interno", is stored as "1"; "Standard" is stored as "0".
        /// </summary>
        private void DfModNumRicevuteComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (rsDGView.SelectedRows.Count == 1)
            {
                rsDGView.SelectedRows[0].Cells["dfModNumRicevute_RifInt"].Value = (DfModNumRicevuteComboBox.SelectedIndex == 1 ? "1" : "0");
            }
        }

        /// <summary>
        /// The code field is enabled only while its check box is on, and it receives focus, so a
        /// just-enabled field is ready for typing.
        /// </summary>
        private void dfCodFattureAbilitato_CheckedChanged(object sender, EventArgs e)
        {
            if (rsDGView.SelectedRows.Count == 1)
            {
                rsDGView.SelectedRows[0].Cells["dfCodFattureAbilitato"].Value = (dfCodFattureAbilitato.Checked ? "1" : "0");
            }
            dfCodFatture.Enabled = dfCodFattureAbilitato.Checked;
            dfCodFatture.Focus();
        }

        /// <summary>
        /// Same rule as dfCodFattureAbilitato_CheckedChanged, for the receipt code field.
        /// </summary>
        private void dfCodRicevuteAbilitato_CheckedChanged(object sender, EventArgs e)
        {
            if (rsDGView.SelectedRows.Count == 1)
            {
                rsDGView.SelectedRows[0].Cells["dfCodRicevuteAbilitato"].Value = (dfCodRicevuteAbilitato.Checked ? "1" : "0");
            }
            dfCodRicevute.Enabled = dfCodRicevuteAbilitato.Checked;
            dfCodRicevute.Focus();
        }
        #endregion

        #region eventiDF_opzioni
        /// <summary>
        /// These four option handlers each store their check box as "1" or "0" in the matching
        /// dfGA_ cell of the selected row.
        /// </summary>
        private void DfGADividiPerMetodoPagCBox_CheckedChanged(object sender, EventArgs e)
        {
            if (rsDGView.SelectedRows.Count == 1)
            {
                rsDGView.SelectedRows[0].Cells["dfGA_DividiPerMetodoPag"].Value = (DfGADividiPerMetodoPagCBox.Checked ? "1" : "0");
            }
        }

        private void DfGARaggruppaIntestatariCBox_CheckedChanged(object sender, EventArgs e)
        {
            if (rsDGView.SelectedRows.Count == 1)
            {
                rsDGView.SelectedRows[0].Cells["dfGA_RaggruppaIntestatari"].Value = (DfGARaggruppaIntestatariCBox.Checked ? "1" : "0");
            }
        }

        private void DfSAddTotaliPrePostCBox_CheckedChanged(object sender, EventArgs e)
        {
            if (rsDGView.SelectedRows.Count == 1)
            {
                rsDGView.SelectedRows[0].Cells["dfGA_AggTotaliPrePost"].Value = (DfSAddTotaliPrePostCBox.Checked ? "1" : "0");
            }
        }

        private void DfAddRicaricheCBox_CheckedChanged(object sender, EventArgs e)
        {
            if (rsDGView.SelectedRows.Count == 1)
            {
                rsDGView.SelectedRows[0].Cells["dfGA_AggRicariche"].Value = (DfAddRicaricheCBox.Checked ? "1" : "0");
            }
        }
        #endregion

        #region eventi DfMetodiPag
        /// <summary>
        /// New rows start with the placeholder method, which checkErrorDfMetodiPag rejects until a
        /// real method is chosen, and with no account.
        /// </summary>
        private void DfAddMetodoPagButton_Click(object sender, EventArgs e)
        {
            int index = DfMetodiPagDGView.Rows.Add();
            DfMetodiPagDGView["metodoPag", index].Value = MetodiPagUtils.defaultStringValue();
            DfMetodiPagDGView["conto", index].Value = "Non specificato";
            DfMetodiPagDGView["conto", index].Tag = null;
            DfMetodiPagDGView.Rows[index].Selected = true;
        }

        /// <summary>
        /// Removing a row raises no CellValueChanged, so the handler is called directly to re-check
        /// the grid and re-serialize it; it does not use its sender or arguments.
        /// </summary>
        private void DfRemoveMetodoPagButton_Click(object sender, EventArgs e)
        {
            if (DfMetodiPagDGView.SelectedRows.Count == 1)
            {
                DfMetodiPagDGView.Rows.RemoveAt(DfMetodiPagDGView.SelectedRows[0].Index);
                DfMetodiPagDGView_CellValueChanged(null, null);
            }
        }

        /// <summary>
        /// Sets a cell's text only when it changes, as the two CellValueChanged handlers below
        /// rewrite their own cells. Windows raises no CellValueChanged for an equal value; Mono
        /// raises it for every new string, and the handler would call itself without end.
        /// </summary>
        private static void setValoreCella(DataGridViewCell cell, string valore)
        {
            // object.Equals compares string content, so a cell that already holds the same text is
            // left alone. A cell holding a non-string value is always rewritten as a string.
            if (!Equals(cell.Value, valore))
                cell.Value = valore;
        }

        /// <summary>
        /// Re-checks every row on each change and normalizes values in place. A fee of 2.5 becomes
        /// "2.50", with the separator from the current culture. A VAT of 150 becomes "100", -5
        /// becomes "0", and 21.6 fails the int parse, is read as a decimal and becomes "22". It
        /// then stores the serialized grid in the selected record.
        /// </summary>
        private void DfMetodiPagDGView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (inizializzazioneInCorso)
                return;

            int valueInt;
            decimal valueDecimal;
            foreach (DataGridViewRow r in DfMetodiPagDGView.Rows)
            {
                r.Cells["speseCommissioni"].ErrorText = "";
                if (r.Cells["speseCommissioni"].Value == null)
                {
                    r.Cells["speseCommissioni"].ErrorText = "Inserire le spese di commissione";
                }
                else if (decimal.TryParse(r.Cells["speseCommissioni"].Value.ToString(), out valueDecimal))
                {
                    // decimal.Round uses banker's rounding by default, so 1.005 becomes "1.00" and
                    // 1.015 becomes "1.02".
                    setValoreCella(r.Cells["speseCommissioni"], decimal.Round(valueDecimal, 2).ToString("0.00"));
                }
                else
                {
                    r.Cells["speseCommissioni"].ErrorText = "Formato non valido";
                }
                
                r.Cells["ivaMetodo"].ErrorText = "";
                if (r.Cells["ivaMetodo"].Value == null)
                {
                    r.Cells["ivaMetodo"].ErrorText = "Inserire l'Iva";
                }
                else if (int.TryParse(r.Cells["ivaMetodo"].Value.ToString(), out valueInt))
                {
                    if (valueInt > 100) valueInt = 100;
                    if (valueInt < 0) valueInt = 0;
                    setValoreCella(r.Cells["ivaMetodo"], valueInt.ToString());
                }
                else if (r.Cells["ivaMetodo"].Value != null && decimal.TryParse(r.Cells["ivaMetodo"].Value.ToString(), out valueDecimal))
                {
                    // Banker's rounding again: 22.5 gives 22, while 23.5 gives 24.
                    int iva = int.Parse(Decimal.Round(valueDecimal, 0).ToString());
                    setValoreCella(r.Cells["ivaMetodo"], iva.ToString());
                }
                else
                {
                    r.Cells["ivaMetodo"].ErrorText = "Formato non valido";
                }
            }

            // Marks the grid as edited for DfContiButton_Click, even when the change produced
            // errors.
            insertDfMetodiPag = true;
            if (rsDGView.SelectedRows.Count == 1)
                rsDGView.SelectedRows[0].Cells["dfMetodiPag"].Value = RagSocialiUtils.DfMetodiPagToXML(dfMetodiPagToDT(), database);
        }

        /// <summary>
        /// Attaches the account handler to the editing ComboBox of the conto column. Removing the
        /// handler before adding it keeps a reused editing control from collecting duplicate
        /// handlers.
        /// </summary>
        private void DfMetodiPagDGView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (DfMetodiPagDGView.CurrentCell.ColumnIndex != conto.Index) return;

            ComboBox comboBox = e.Control as ComboBox;
            if (comboBox != null && DfMetodiPagDGView.CurrentCell.ColumnIndex == conto.Index)
            {
                comboBox.SelectionChangeCommitted -= new EventHandler(DfConto_SelectionChangeCommitted);
                comboBox.SelectionChangeCommitted += new EventHandler(DfConto_SelectionChangeCommitted);
            }
        }

        /// <summary>
        /// When the pointer enters a fee cell, its tooltip shows the total with VAT from
        /// PagamentiUtils.getTotaleIvatoString. Header cells (row -1) and rows whose fee or VAT do
        /// not parse get an empty tooltip.
        /// </summary>
        private void DfMetodiPagDGView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != this.speseCommissioni.Index || e.RowIndex < 0 || e.RowIndex >= DfMetodiPagDGView.Rows.Count) return;

            decimal speseCommissioni, iva;
            if (DfMetodiPagDGView["speseCommissioni", e.RowIndex].Value != null && DfMetodiPagDGView["ivaMetodo", e.RowIndex].Value != null
                && decimal.TryParse(DfMetodiPagDGView["speseCommissioni", e.RowIndex].Value.ToString(), out speseCommissioni) && decimal.TryParse(DfMetodiPagDGView["ivaMetodo", e.RowIndex].Value.ToString(), out iva))
            {
                DfMetodiPagDGView["speseCommissioni", e.RowIndex].ToolTipText = PagamentiUtils.getTotaleIvatoString(speseCommissioni, iva, true, true, false);
            }
            else
            {
                DfMetodiPagDGView["speseCommissioni", e.RowIndex].ToolTipText = "";
            }
        }

        /// <summary>
        /// When the payment grid was edited, Yes saves first (and stops if the save fails), No goes
        /// on without saving, and Cancel stops. After the account editor closes, the grid is
        /// rebuilt from the selected row's dfMetodiPag cell, which already holds the edits made in
        /// the grid, so renamed or removed accounts show correctly.
        /// </summary>
        private void DfContiButton_Click(object sender, EventArgs e)
        {
            if (insertDfMetodiPag)
            {
                DialogResult dr = MessageBox.Show(Properties.Resources.opzSistemaDfMetodoPagControlSave, titoloForm, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                if (dr == DialogResult.Yes)
                {
                    if (!saveModify()) return;
                }
                else if (dr == DialogResult.Cancel)
                {
                    return;
                }
            }

            InfoAsiloComponents.ListeEdit textForm = new InfoAsiloComponents.ListeEdit();
            textForm.setTipo(InfoAsiloComponents.ListeEdit.TipoTabella.Conti);
            textForm.setDatabase(database);
            textForm.ShowDialog();

            DfMetodiPagDGView.Rows.Clear();
            setListeConti();
            if (rsDGView.SelectedRows.Count >= 1)
                loadDfMetodiPag((rsDGView.SelectedRows[0].Cells["dfMetodiPag"].Value == null) ? "" : rsDGView.SelectedRows[0].Cells["dfMetodiPag"].Value.ToString());
        }
        #endregion

        #region eventi DfVociStandard
        /// <summary>
        /// The new row is empty and carries no ErrorText until the next edit runs
        /// DfVociStandardDGView_CellValueChanged over every row.
        /// </summary>
        private void DfAddVoceStandardButton_Click(object sender, EventArgs e)
        {
            int index = DfVociStandardDGView.Rows.Add();
            DfVociStandardDGView.Rows[index].Selected = true;
        }

        /// <summary>
        /// Same as the payment-method removal: the handler is called directly because removal
        /// raises no CellValueChanged.
        /// </summary>
        private void DfRemoveVoceStandardButton_Click(object sender, EventArgs e)
        {
            if (DfVociStandardDGView.SelectedRows.Count == 1)
            {
                DfVociStandardDGView.Rows.RemoveAt(DfVociStandardDGView.SelectedRows[0].Index);
                DfVociStandardDGView_CellValueChanged(null, null);
            }
        }

        /// <summary>
        /// Starts editing the current cell so that a text editing control exists, then opens
        /// LoadLabel on it; winDataGridView_resultClick writes the chosen label into that control.
        /// </summary>
        private void DFVociStandardLabelButton_Click(object sender, EventArgs e)
        {
            if (DfVociStandardDGView.CurrentCell == null) return;

            DfVociStandardDGView.BeginEdit(false);
            if (DfVociStandardDGView.SelectedRows.Count > 0 && DfVociStandardDGView.EditingControl != null)
            {
                LoadLabel winLabel = new LoadLabel(false, false);
                winLabel.SenderObj = DfVociStandardDGView.EditingControl;
                winLabel.resultClick += new EventHandler(winDataGridView_resultClick);
                winLabel.ShowDialog();
            }
        }

        /// <summary>
        /// Passes the LoadLabel result to the shared helper that puts the text into the cell being
        /// edited.
        /// </summary>
        private void winDataGridView_resultClick(object sender, EventArgs e)
        {
            LoadLabel.loadTextDataGridViewTextBoxCell(sender, e);
        }

        /// <summary>
        /// Re-checks every row on each change. The description must not be empty. Quantity must be
        /// a whole number: "2.5" is marked "Formato non valido", with no decimal fallback. Price is
        /// rounded to two decimals, and VAT is kept between 0 and 100 as in the payment grid. The
        /// result is serialized into the selected record's dfVociStandard cell.
        /// </summary>
        private void DfVociStandardDGView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (inizializzazioneInCorso)
                return;

            int valueInt;
            decimal valueDecimal;
            foreach (DataGridViewRow r in DfVociStandardDGView.Rows)
            {
                r.Cells["descrizione"].ErrorText = "";
                if (r.Cells["descrizione"].Value == null || r.Cells["descrizione"].Value.ToString().Length == 0)
                {
                    r.Cells["descrizione"].ErrorText = "Inserire la descrizione";
                }

                r.Cells["quantita"].ErrorText = "";
                if (r.Cells["quantita"].Value == null)
                {
                    r.Cells["quantita"].ErrorText = "Inserire la quantità";
                }
                else if (int.TryParse(r.Cells["quantita"].Value.ToString(), out valueInt))
                {
                    setValoreCella(r.Cells["quantita"], valueInt.ToString());
                }
                else
                {
                    r.Cells["quantita"].ErrorText = "Formato non valido";
                }

                r.Cells["prezzoUnita"].ErrorText = "";
                if (r.Cells["prezzoUnita"].Value == null)
                {
                    r.Cells["prezzoUnita"].ErrorText = "Inserire il prezzo";
                }
                else if (decimal.TryParse(r.Cells["prezzoUnita"].Value.ToString(), out valueDecimal))
                {
                    setValoreCella(r.Cells["prezzoUnita"], decimal.Round(valueDecimal, 2).ToString("0.00"));
                }
                else
                {
                    r.Cells["prezzoUnita"].ErrorText = "Formato non valido";
                }

                r.Cells["iva"].ErrorText = "";
                if (r.Cells["iva"].Value == null)
                {
                    r.Cells["iva"].ErrorText = "Inserire l'Iva";
                }
                else if (int.TryParse(r.Cells["iva"].Value.ToString(), out valueInt))
                {
                    if (valueInt > 100) valueInt = 100;
                    if (valueInt < 0) valueInt = 0;
                    setValoreCella(r.Cells["iva"], valueInt.ToString());
                }
                else if (r.Cells["iva"].Value != null && decimal.TryParse(r.Cells["iva"].Value.ToString(), out valueDecimal))
                {
                    int iva = int.Parse(Decimal.Round(valueDecimal, 0).ToString());
                    setValoreCella(r.Cells["iva"], iva.ToString());
                }
                else
                {
                    r.Cells["iva"].ErrorText = "Formato non valido";
                }
            }

            if (rsDGView.SelectedRows.Count == 1)
                rsDGView.SelectedRows[0].Cells["dfVociStandard"].Value = RagSocialiUtils.DfVociStardardToXML(dfVociStandardToDT(), database);
        }

        /// <summary>
        /// Same tooltip rule as the payment grid, for the unit-price column and the VAT of the same
        /// row.
        /// </summary>
        private void DfVociStandardDGView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != this.prezzoUnita.Index || e.RowIndex < 0 || e.RowIndex >= DfVociStandardDGView.Rows.Count) return;

            decimal prezzoUnita, iva;
            if (DfVociStandardDGView["prezzoUnita", e.RowIndex].Value != null && DfVociStandardDGView["iva", e.RowIndex].Value != null
                && decimal.TryParse(DfVociStandardDGView["prezzoUnita", e.RowIndex].Value.ToString(), out prezzoUnita) && decimal.TryParse(DfVociStandardDGView["iva", e.RowIndex].Value.ToString(), out iva))
            {
                DfVociStandardDGView["prezzoUnita", e.RowIndex].ToolTipText = PagamentiUtils.getTotaleIvatoString(prezzoUnita, iva, true, true, false);
            }
            else
            {
                DfVociStandardDGView["prezzoUnita", e.RowIndex].ToolTipText = "";
            }
        }
        #endregion
    }
}
