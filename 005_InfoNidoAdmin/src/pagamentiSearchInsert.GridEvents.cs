/*
 * Event handlers for the payments search and insert control. Changing a filter radio button, the
 * delayed search text or the selected child first asks whether unsaved edits should be saved; if a
 * save fails, the previous choice is put back and the change is dropped. Selecting a child
 * rebuilds the type and holder combo boxes from two queries and then refreshes the payments grid.
 * Cell edits are written into the DataRows carried in each grid row's Tag, and RowPostPaint draws
 * the text of every row. The pagamentiDataGrid_SoftwareState flag and the one-shot skip flags stop
 * handlers from reacting to changes the code makes itself.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using MySql.Data.MySqlClient;
using InfoNido;
using InfoNido_Admin.Documenti_Fiscali;
using InfoNido_Admin.Pagamenti;
using InfoAsiloComponents;
using InfoAsiloStamp;

namespace InfoNido_Admin
{
    public partial class pagamentiSearchInsert : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Opens the fiscal document editor as a child of the main MDI form and asks it to edit the
        /// document with the given ID. An existing DocFiscali child is reused; otherwise a new one
        /// is created. The request is refused while that editor already has a document being
        /// edited.
        /// </summary>
        private void modificaDocFiscale(string docFiscaleID)
        {
            // The control must sit in a form that is itself an MDI child of the main form. If the
            // form two levels up is not named "MainForm", the method returns without opening
            // anything.
            Form mainForm = this.ParentForm.ParentForm;

            if (mainForm.Name.CompareTo("MainForm") != 0)
                return;

            // La form di attesa va qui perchè altrimenti la maximizzazione della finestra mdiparent
            // risulta scardinata (la finestra si sovrappone a quella di attesa che rimane bloccata).
            // Non so perchè ma è così.
            Attesa attesa = new Attesa();
            attesa.Show();
            // Refresh paints the wait form at once, because the work that follows runs on the UI
            // thread before the message loop could paint it.
            attesa.Refresh();

            DocFiscali docFiscaleForm = null;

            Form[] childs = mainForm.MdiChildren;

            // Only the first DocFiscali child found is used. It is set back to Normal in case it
            // was minimized or maximized.
            foreach (Form child in childs)
            {
                if (child is DocFiscali)
                {
                    docFiscaleForm = (DocFiscali)child;
                    child.WindowState = FormWindowState.Normal;
                    break;
                }
            }

            if (docFiscaleForm == null)
            {
                // A new editor gets the same database object as this control before it is shown.
                docFiscaleForm = new DocFiscali();
                docFiscaleForm.MdiParent = mainForm;
                docFiscaleForm.setDatabase(database);
            }

            // An editor already in edit state keeps its document. The wait form is closed first so
            // it does not stay on screen behind the message box.
            if (docFiscaleForm.Edit_State)
            {
                attesa.Close();
                MessageBox.Show("Non è possibile visualizzare il documento perché un altro documento risulta già aperto un modifica.", titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The editor is shown and activated, and the wait form closed, before the document is
            // loaded into it.
            docFiscaleForm.Show();
            docFiscaleForm.Activate();
            
            attesa.Close();
            docFiscaleForm.formControl_Edit_Documento(docFiscaleID);
        }

        /// <summary>
        /// Handles the three filter radio buttons. CheckedChanged fires both for the button losing
        /// the check and for the one gaining it. Only the gaining button triggers a search, after
        /// any unsaved edits have been saved or discarded.
        /// </summary>
        private void Filter_CheckedChanged(object sender, EventArgs e)
        {
            // While the grid is being changed by code, the event is ignored entirely: no
            // preference is stored and no search runs.
            if (pagamentiDataGrid_SoftwareState)
                return;

            // Stores the filter in the "pagamenti_lastSearch" preference: tuttiFilter as "0",
            // nonPagatiFilter as "1", contrattoAttFilter as "2". Any other sender stores nothing.
            if (sender.Equals(tuttiFilter))
                PreferenzeUtils.setValoreText("0", "pagamenti_lastSearch", database);
            else if (sender.Equals(nonPagatiFilter))
                PreferenzeUtils.setValoreText("1", "pagamenti_lastSearch", database);
            else if (sender.Equals(contrattoAttFilter))
                PreferenzeUtils.setValoreText("2", "pagamenti_lastSearch", database);

            // The button losing the check is remembered so that a failed save can check it again.
            if (!((RadioButton)sender).Checked)
            {
                lastFilterButton = (RadioButton)sender;
                return;
            }

            // Set when a failed save re-checked lastFilterButton. The CheckedChanged raised by
            // that re-check is swallowed here once, so the user is not prompted twice.
            if (skipFilterButton)
            {
                skipFilterButton = false;
                return;
            }

            // With unsaved edits, Yes tries saveModify and No discards them through
            // resetCheckInsert. Both a successful save and a discard go on to the search; only a
            // failed save reverts the radio choice and stops.
            if (insertState())
            {
                DialogResult result = MessageBox.Show(ResourcePagamenti.pagamentiExitUnsaved, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                if (result == DialogResult.Yes)
                {
                    if (!saveModify())
                    {
                        skipFilterButton = true;
                        lastFilterButton.Checked = true;
                        return;
                    }
                }
                else
                    resetCheckInsert();
            }

            executeSearch();
        }

        /// <summary>
        /// Works like the filter handler, but for the delayed search text. A failed save puts back
        /// searchText, the text saved by the last child selection that got past the unsaved-edits
        /// check.
        /// </summary>
        private void searchBox_TextChangedDelay(object sender, System.EventArgs e)
        {
            // Swallows the single change event raised when a failed save writes the old text back
            // into searchBox.
            if (skipTextChanged)
            {
                skipTextChanged = false;
                return;
            }

            if (insertState())
            {
                DialogResult result = MessageBox.Show(ResourcePagamenti.pagamentiExitUnsaved, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                if (result == DialogResult.Yes)
                {
                    if (!saveModify())
                    {
                        skipTextChanged = true;
                        searchBox.Text = searchText;
                        return;
                    }
                }
                else
                    resetCheckInsert();
            }

            executeSearch();
        }

        /// <summary>
        /// Runs when the selected child changes. It checks for unsaved edits, records the search
        /// state in paramRicerca, and refills tipoCoBox and intestatarioCoBox from payments of that
        /// child. It then refreshes the payments list. error.Clear runs first, even when the event
        /// is then ignored.
        /// </summary>
        private void bimbiDataGrid_SelectionChanged(object sender, System.EventArgs e)
        {
            error.Clear();

            if (pagamentiDataGrid_SoftwareState)
                return;
            // Raised for the whole handler so selection and grid changes made by this code are
            // ignored by the guarded handlers. Every return path lowers it again.
            pagamentiDataGrid_SoftwareState = true;

            // Consumes the SelectionChanged raised when a failed save re-selects the previous row.
            if (skipPosition)
            {
                skipPosition = false;
                pagamentiDataGrid_SoftwareState = false;
                return;
            }

            if (insertState())
            {
                DialogResult result = MessageBox.Show(ResourcePagamenti.pagamentiExitUnsaved, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                if (result == DialogResult.Yes)
                {
                    if (!saveModify())
                    {
                        // The flag is lowered before re-selecting the old row. The
                        // SelectionChanged that this raises then passes the guard, sees
                        // skipPosition, clears it and exits. The flag is raised again while the
                        // period controls are restored from the snapshot, and lowered at the end.
                        skipPosition = true;
                        pagamentiDataGrid_SoftwareState = false;
                        bimbiDataGrid.Rows[paramRicerca.bimbiRow].Selected = true;
                        pagamentiDataGrid_SoftwareState = true;
                        periodoRButton.Checked = paramRicerca.periodoRButton_Checked;
                        periodoComboBox.SelectedIndex = paramRicerca.periodoComboBox_Index;
                        dalDTPicker.Value = paramRicerca.dalDTPicker_Value;
                        alDTPicker.Value = paramRicerca.alDTPicker_Value;
                        pagamentiDataGrid_SoftwareState = false;
                        return;
                    }
                }
                else
                    resetCheckInsert();
            }

            // Snapshot of the accepted state, used to revert after a failed save. bimbiRow is -1
            // when no row is selected.
            paramRicerca.bimbiRow = bimbiDataGrid.SelectedRows.Count > 0 ? bimbiDataGrid.SelectedRows[0].Index : -1;
            paramRicerca.periodoRButton_Checked = periodoRButton.Checked;
            paramRicerca.periodoComboBox_Index = periodoComboBox.SelectedIndex;
            paramRicerca.dalDTPicker_Value = dalDTPicker.Value;
            paramRicerca.alDTPicker_Value = alDTPicker.Value;

            // With no child selected, both combos get a placeholder and are disabled, the payments
            // grid is emptied, and no query runs.
            if (bimbiDataGrid.SelectedRows.Count == 0)
            {
                tipoCoBox.Items.Clear();
                tipoCoBox.Items.Add(new objTipoPagItem("Nessun modulo o servizio", null, null, null, null, null));
                tipoCoBox.SelectedIndex = 0;
                tipoCoBox.Enabled = false;

                if (intestatarioCoBox.Items.Count > 0)
                    intestatarioCoBox.SelectedIndex = 0;
                intestatarioCoBox.Enabled = false;
                intestatarioCoBox.Visible = false;

                pagamentiDataGrid.Rows.Clear();
                pagamentiDataGrid_SoftwareState = false;
                return;
            }
            else
            {
                tipoCoBox.Enabled = true;
                intestatarioCoBox.Enabled = true;
            }

            searchText = searchBox.Text;
            // SQL fragment built for the selected child and the period controls. It is appended to
            // both queries below.
            string stringFilterPeriodo = getStringFilterPeriodo(bimbiDataGrid.Rows[paramRicerca.bimbiRow].Cells["ID"].Value.ToString());

            // The current type choice is kept so that selectTipo can select it again after the
            // list is rebuilt.
            string tipoSel = getSelectedTipo();
            tipoCoBox.Items.Clear();
            tipoCoBox.Items.Add(new objTipoPagItem("Tutti i moduli e servizi", null, null, null, null, null));
            // Lists each distinct product among this child's payments that have at least one
            // holder (inner join on intestatari). The service name is used, or else the module
            // name. The sede join and condition fragments are added twice, once for services and
            // once for modules. The Replace calls rename the "sedi" alias to sediServizi and
            // sediModuli so the two joins do not clash.
            MySqlCommand mySqlCommand = new MySqlCommand(
                "SELECT DISTINCT IFNULL(s.nome, m.nome) AS nome, p.servizioID, s.um, p.moduloID, p.tipo, m.tipo AS moduloTipo " +
                "FROM pagamenti AS p " +
                "  JOIN intestatari AS i ON p.ID=i.pagamentoID " +
                "  LEFT OUTER JOIN servizi AS s ON p.servizioID=s.ID " +
                "  LEFT OUTER JOIN moduli AS m ON p.moduloID=m.ID " +
                SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "s.ID").Replace("AS sedi", "AS sediServizi").Replace("sedi.", "sediServizi.") +
                SediUtils.queryJoin(SediBoxUtils.TipoTabella.Moduli, "m.ID").Replace("AS sedi", "AS sediModuli").Replace("sedi.", "sediModuli.") +
                "WHERE p.bimboID=?bimboID AND p.asilo=?asilo " +
                SediUtils.queryCondition(true, false).Replace("sedi.", "sediServizi.") +
                SediUtils.queryCondition(true, false).Replace("sedi.", "sediModuli.") +
                RagSocialiUtils.queryCondition_inTable(true, "p.ragSocialeID", true, false) + stringFilterPeriodo +
                "ORDER BY nome ASC");
            mySqlCommand.Parameters.AddWithValue("?bimboID", bimbiDataGrid.Rows[paramRicerca.bimbiRow].Cells["ID"].Value.ToString());

            // The asilo parameter is "Nido" when the running edition equals VER_INFONIDO_ADMIN,
            // and "Materna" for any other edition. The second query sets it the same way.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                mySqlCommand.Parameters.AddWithValue("?asilo", "Nido");
            else
                mySqlCommand.Parameters.AddWithValue("?asilo", "Materna");
            
            InfoNidoResult infoNidoResult = database.getResult(mySqlCommand);

            // Database nulls become C# null rather than empty strings. The constructor order is
            // name, servizioID, moduloID, tipo, moduloTipo, um, which differs from the SELECT
            // column order.
            foreach (DataRow row in infoNidoResult.dataTable.Rows)
                tipoCoBox.Items.Add(new objTipoPagItem(row["nome"].ToString(), row.IsNull("servizioID") ? null : row["servizioID"].ToString(), row.IsNull("moduloID") ? null : row["moduloID"].ToString(), row["tipo"].ToString(), row.IsNull("moduloTipo") ? null : row["moduloTipo"].ToString(), row.IsNull("um") ? null : row["um"].ToString()));

            selectTipo(tipoSel);
            
            string intSel = getSelectedIntestatario();
            intestatarioCoBox.Items.Clear();
            intestatarioCoBox.Items.Add(new objIntPagItem(null, "Tutti gli intestatari", true));
            // Lists each distinct combination of first adult, second adult and client among the
            // holder rows of this child's payments. It uses the same period and ragione sociale
            // filters but no sede filter.
            mySqlCommand = new MySqlCommand(
                "SELECT DISTINCT i.adulto1ID, a1.nome AS adulto1Nome, a1.cognome AS adulto1Cognome, i.adulto2ID, a2.nome AS adulto2Nome, a2.cognome AS adulto2Cognome, i.clienteID, c.nome AS clienteNome, c.cognome AS clienteCognome, c.ragioneSociale " +
                "FROM pagamenti AS p " +
                "  JOIN intestatari AS i ON p.ID=i.pagamentoID " +
                "  LEFT OUTER JOIN adulti AS a1 ON i.adulto1ID=a1.ID " +
                "  LEFT OUTER JOIN adulti AS a2 ON i.adulto2ID=a2.ID " +
                "  LEFT OUTER JOIN clientiFornitori AS c ON i.clienteID=c.ID " +
                "WHERE p.bimboID=?bimboID AND p.asilo=?asilo " +
                stringFilterPeriodo + RagSocialiUtils.queryCondition_inTable(true, "p.ragSocialeID", true, false));
            mySqlCommand.Parameters.AddWithValue("?bimboID", bimbiDataGrid.Rows[paramRicerca.bimbiRow].Cells["ID"].Value.ToString());

            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                mySqlCommand.Parameters.AddWithValue("?asilo", "Nido");
            else
                mySqlCommand.Parameters.AddWithValue("?asilo", "Materna");

            infoNidoResult = database.getResult(mySqlCommand);

            // One result row can add up to three entries. intestatarioPres prevents duplicates
            // across rows, with true for adult IDs and false for client IDs, because the two kinds
            // of ID come from different tables. A client is shown by ragioneSociale when that is
            // non-empty, and otherwise by name and surname.
            foreach (DataRow row in infoNidoResult.dataTable.Rows)
            {
                if (!row.IsNull("adulto1ID") && !intestatarioPres(row["adulto1ID"].ToString(), true))
                    intestatarioCoBox.Items.Add(new objIntPagItem(row["adulto1ID"].ToString(), row["adulto1Nome"].ToString() + " " + row["adulto1Cognome"].ToString(), true));
                if (!row.IsNull("adulto2ID") && !intestatarioPres(row["adulto2ID"].ToString(), true))
                    intestatarioCoBox.Items.Add(new objIntPagItem(row["adulto2ID"].ToString(), row["adulto2Nome"].ToString() + " " + row["adulto2Cognome"].ToString(), true));
                if (!row.IsNull("clienteID") && !intestatarioPres(row["clienteID"].ToString(), false))
                    intestatarioCoBox.Items.Add(new objIntPagItem(row["clienteID"].ToString(), (!row.IsNull("ragioneSociale") && row["ragioneSociale"].ToString().Length > 0 ? row["ragioneSociale"].ToString() : row["clienteNome"].ToString() + " " + row["clienteCognome"].ToString()), false));
            }

            // Two items or fewer means "Tutti gli intestatari" plus at most one holder, so there
            // is nothing to choose. Example: a single holder gives a count of 2, so index 0 is
            // selected and the combo is hidden.
            if (intestatarioCoBox.Items.Count <= 2)
                intestatarioCoBox.SelectedIndex = 0;
            else
                selectIntestatario(intSel);
            intestatarioCoBox.Visible = intestatarioCoBox.Items.Count > 2;

            // The advanced panel shows only when avanzateEnable is true and either nothing or the
            // "all holders" item (null ID) is selected. The grid is then 145 pixels shorter than
            // the control instead of 123, leaving 22 pixels for the panel.
            panelAvanzate.Visible = avanzateEnable && (intestatarioCoBox.SelectedItem == null || ((objIntPagItem)intestatarioCoBox.SelectedItem).ID == null);
            if (panelAvanzate.Visible)
                pagamentiDataGrid.Size = new Size(pagamentiDataGrid.Size.Width, this.Height - 145);
            else
                pagamentiDataGrid.Size = new Size(pagamentiDataGrid.Size.Width, this.Height - 123);

            // The guard is lowered before aggiornaListaPagamenti refills the payments grid.
            pagamentiDataGrid_SoftwareState = false;
            aggiornaListaPagamenti();
        }

        /// <summary>
        /// Copies user edits in the dataPagamento, pagato and note columns into the DataRows behind
        /// the row. The hidden "pagamento" cell tells the two row kinds apart. A true value marks a
        /// payment row whose Tag is a rowPagContent; false marks a holder sub-row whose Tag is a
        /// rowIntContent.
        /// </summary>
        private void pagamentiDataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (pagamentiDataGrid_SoftwareState)
                return;

            if (e.ColumnIndex != dataPagamento.Index && e.ColumnIndex != pagato.Index && e.ColumnIndex != note.Index)
                return;

            DataGridViewRow sourceRow = pagamentiDataGrid.Rows[e.RowIndex];

            DataRow modifyRow;
            if ((bool)sourceRow.Cells["pagamento"].Value)
            {
                rowPagContent contPagRows = (rowPagContent)sourceRow.Tag;
                modifyRow = contPagRows.getRowPagamento();
                // Payment rows flag the change in their own "modify" cell. Holder sub-rows flag it
                // in the modifyCell held by their content object.
                pagamentiDataGrid.Rows[e.RowIndex].Cells["modify"].Value = true;

            }
            else
            {
                rowIntContent contPagRows = (rowIntContent)sourceRow.Tag;
                modifyRow = contPagRows.row;
                contPagRows.modifyCell.Value = true;
            }

            if (e.ColumnIndex == note.Index)
                modifyRow["note"] = pagamentiDataGrid["note", e.RowIndex].Value;
            if (e.ColumnIndex == dataPagamento.Index)
            {
                DateTime insertTime;

                // An empty or null cell clears the stored date to DBNull.
                if (pagamentiDataGrid["dataPagamento", e.RowIndex].Value == null || pagamentiDataGrid["dataPagamento", e.RowIndex].Value.ToString().Length == 0)
                    modifyRow["dataPagamento"] = DBNull.Value;
                else
                {
                    // The text is parsed with the current culture's date rules.
                    if (DateTime.TryParse(pagamentiDataGrid["dataPagamento", e.RowIndex].Value.ToString(), out insertTime))
                    {
                        modifyRow["dataPagamento"] = insertTime;
                        // This rewrite raises the event again; the text is written only when it
                        // differs, since Mono raises the event even for the same text and the
                        // handler would call itself without end. Example: "3/2/2024" becomes "03/02/24".
                        string data = insertTime.ToString("dd/MM/yy");
                        if (!data.Equals(pagamentiDataGrid["dataPagamento", e.RowIndex].Value))
                            pagamentiDataGrid["dataPagamento", e.RowIndex].Value = data;
                    }
                    else
                    {
                        // Unparsable text is replaced by the last stored date (or an empty string)
                        // before the message is shown, so the cell never keeps an invalid value.
                        pagamentiDataGrid["dataPagamento", e.RowIndex].Value = modifyRow.IsNull("dataPagamento") ? "" : ((DateTime)modifyRow["dataPagamento"]).ToString("dd/MM/yy");
                        MessageBox.Show(ResourceDocFiscali.docFiscaliSearch_DataNonValida, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            if (e.ColumnIndex == pagato.Index)
            {
                if ((bool)sourceRow.Cells["pagamento"].Value)
                {
                    // A two-state checkbox belongs to a payment with a single status, which is
                    // stored on the payment row as "1" or "0". A three-state checkbox aggregates
                    // the holder rows rowA1_M, rowA2_M and rowC_M; any of these may be null.
                    if (!((DataGridViewCheckBoxCell)sourceRow.Cells["pagato"]).ThreeState)
                        modifyRow["pagato"] = (bool)sourceRow.Cells["pagato"].Value ? "1" : "0";
                    else
                    {
                        // The cell value is a CheckState cast to PagatoState. Pagato writes "1" to
                        // every holder row present.
                        if ((PagatoState)((DataGridViewCheckBoxCell)sourceRow.Cells["pagato"]).Value == PagatoState.Pagato)
                        {
                            rowPagContent contPagRows = (rowPagContent)sourceRow.Tag;
                            if (contPagRows.rowA1_M != null)
                                contPagRows.rowA1_M["pagato"] = "1";
                            if (contPagRows.rowA2_M != null)
                                contPagRows.rowA2_M["pagato"] = "1";
                            if (contPagRows.rowC_M != null)
                                contPagRows.rowC_M["pagato"] = "1";
                        }
                        if ((PagatoState)((DataGridViewCheckBoxCell)sourceRow.Cells["pagato"]).Value == PagatoState.NonPagato)
                        {
                            rowPagContent contPagRows = (rowPagContent)sourceRow.Tag;
                            if (contPagRows.rowA1_M != null)
                                contPagRows.rowA1_M["pagato"] = "0";
                            if (contPagRows.rowA2_M != null)
                                contPagRows.rowA2_M["pagato"] = "0";
                            if (contPagRows.rowC_M != null)
                                contPagRows.rowC_M["pagato"] = "0";
                        }
                        // Parzialmente restores each holder row from its _O counterpart, or "0"
                        // when there is none. stato follows whether the restored values agree and
                        // becomes "-1" as soon as two differ. Example: rowA1_O "1" and rowA2_O "0"
                        // give "-1", so the cell stays partial.
                        if ((PagatoState)((DataGridViewCheckBoxCell)sourceRow.Cells["pagato"]).Value == PagatoState.Parzialmente)
                        {
                            rowPagContent contPagRows = (rowPagContent)sourceRow.Tag;
                            string stato = null;

                            if (contPagRows.rowA1_M != null)
                            {
                                contPagRows.rowA1_M["pagato"] = contPagRows.rowA1_O != null ? contPagRows.rowA1_O["pagato"].ToString() : "0";
                                stato = contPagRows.rowA1_O != null ? contPagRows.rowA1_O["pagato"].ToString() : "0";
                            }
                            if (contPagRows.rowA2_M != null)
                            {
                                contPagRows.rowA2_M["pagato"] = contPagRows.rowA2_O != null ? contPagRows.rowA2_O["pagato"].ToString() : "0";
                                if (stato == null)
                                    stato = contPagRows.rowA2_O != null ? contPagRows.rowA2_O["pagato"].ToString() : "0";
                                else if (stato != (contPagRows.rowA2_O != null ? contPagRows.rowA2_O["pagato"].ToString() : "0"))
                                    stato = "-1";
                            }
                            if (contPagRows.rowC_M != null)
                            {
                                contPagRows.rowC_M["pagato"] = contPagRows.rowC_O != null ? contPagRows.rowC_O["pagato"].ToString() : "0";
                                if (stato == null)
                                    stato = contPagRows.rowC_O != null ? contPagRows.rowC_O["pagato"].ToString() : "0";
                                else if (stato != (contPagRows.rowC_O != null ? contPagRows.rowC_O["pagato"].ToString() : "0"))
                                    stato = "-1";
                            }

                            // When the restored values all agree, a partial state does not hold,
                            // so the cell is set to NonPagato. That write is not guarded, so this
                            // handler runs again with NonPagato and writes "0" to every holder
                            // row.
                            if (stato != "-1")
                            {
                                ((DataGridViewCheckBoxCell)sourceRow.Cells["pagato"]).Value = (CheckState)PagatoState.NonPagato;
                                bimbiDataGrid.Focus();
                                pagamentiDataGrid.Focus();
                            }
                        }
                    }
                }
                else
                {
                    // A holder sub-row stores its own checkbox. The parent payment row is then
                    // found as the nearest row above with pagamento true, looking at most three
                    // rows up, since a payment has at most three holder parts. Example: edit row
                    // 7, with row 6 another holder and row 5 the payment, gives rowSearch 5.
                    modifyRow["pagato"] = (bool)pagamentiDataGrid["pagato", e.RowIndex].Value ? "1" : "0";

                    int rowSearch = e.RowIndex;
                    if (rowSearch - 1 >= 0 && (bool)pagamentiDataGrid["pagamento", rowSearch - 1].Value)
                        rowSearch--;
                    else if (rowSearch - 2 >= 0 && (bool)pagamentiDataGrid["pagamento", rowSearch - 2].Value)
                        rowSearch -= 2;
                    else if (rowSearch - 3 >= 0 && (bool)pagamentiDataGrid["pagamento", rowSearch - 3].Value)
                        rowSearch -= 3;
                    rowPagContent contPagRows = (rowPagContent)pagamentiDataGrid.Rows[rowSearch].Tag;

                    // Recomputes the parent's three-state value from the present _M rows. All "0"
                    // gives NonPagato, all "1" gives Pagato, and any mix ("-1") gives
                    // Parzialmente.
                    string stato = null;
                    if (contPagRows.rowA1_M != null)
                        stato = contPagRows.rowA1_M["pagato"].ToString();
                    if (contPagRows.rowA2_M != null)
                    {
                        if (stato == null)
                            stato = contPagRows.rowA2_M["pagato"].ToString();
                        else if (stato != contPagRows.rowA2_M["pagato"].ToString())
                            stato = "-1";
                    }
                    if (contPagRows.rowC_M != null)
                    {
                        if (stato == null)
                            stato = contPagRows.rowC_M["pagato"].ToString();
                        else if (stato != contPagRows.rowC_M["pagato"].ToString())
                            stato = "-1";
                    }

                    // The guard is raised so the parent cell's change does not re-enter this
                    // handler and overwrite the holder rows just aggregated.
                    pagamentiDataGrid_SoftwareState = true;
                    ((DataGridViewCheckBoxCell)pagamentiDataGrid.Rows[rowSearch].Cells["pagato"]).Value = (CheckState)(stato == "0" ? PagatoState.NonPagato : (stato == "1" ? PagatoState.Pagato : PagatoState.Parzialmente));
                    pagamentiDataGrid_SoftwareState = false;
                }

                // Any pagato change recalculates the totals and redraws the payment.
                aggiornaTotali(true);
                reDrawPagamento();
            }
        }

        /// <summary>
        /// Draws each row's text over the grid after the default painting, using two half-height
        /// lines per row. X positions add up the widths of the freccia, periodo, tipo, qta and
        /// totali columns in that order. hd is the horizontal padding and vd the vertical one.
        /// Nothing is drawn while the guard is raised.
        /// </summary>
        private void pagamentiDataGrid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (pagamentiDataGrid_SoftwareState)
                return;

            // With debugMode set to true, every text rectangle is also outlined in red.
            bool debugMode = false;
            int vd = 1;
            int hd = 2;

            StringFormat sFormat = new StringFormat();
            sFormat.Trimming = StringTrimming.EllipsisCharacter;
            sFormat.LineAlignment = StringAlignment.Center;
            sFormat.FormatFlags = StringFormatFlags.NoWrap;

            SolidBrush mainBrush = new SolidBrush(Color.Black);
            SolidBrush minorBrush = new SolidBrush(Color.Gray);

            // On a selected row, both the main and the secondary text are drawn in white.
            if (pagamentiDataGrid.Rows[e.RowIndex].Selected)
            {
                mainBrush.Color = Color.White;
                minorBrush.Color = Color.White;
            }

            DataGridViewRow row = pagamentiDataGrid.Rows[e.RowIndex];

            if ((bool)row.Cells["pagamento"].Value)
            {
                rowPagContent contPagRows = (rowPagContent)row.Tag;
                DataRow pagamentoRow = contPagRows.getRowPagamento();
                // A deleted payment is drawn struck through.
                FontStyle fs = contPagRows.pagEliminato ? FontStyle.Strikeout : FontStyle.Regular;

                // The start date goes on the top line. The end date is drawn on the bottom line
                // only if it differs from the start. Example: 01/09/24 and 30/09/24 show both; a
                // one-day payment shows only the start.
                string source = ((DateTime)pagamentoRow["dataInizio"]).ToString("dd/MM/yy");
                string target = ((DateTime)pagamentoRow["dataFine"]).ToString("dd/MM/yy");
                // A service shows its name, with " (Erogazioni)" added when tipo is "PS". A module
                // shows its name plus " (moduloTipo)", unless tipo is "PB".
                string prod = !pagamentoRow.IsNull("servizioID") ? pagamentoRow["servizioNome"].ToString() : (pagamentoRow["moduloNome"].ToString() + (pagamentoRow["tipo"].ToString() == "PB" ? "" : (" (" + pagamentoRow["moduloTipo"].ToString() + ")")));
                prod += (!pagamentoRow.IsNull("servizioID") && pagamentoRow["tipo"].ToString() == "PS" ? " (Erogazioni)" : "");
                string intest = "";
                // The holder line is filled only when "all holders" is selected. It shows "N
                // intestatari" unless there is exactly one holder. With one holder it shows the
                // first adult, or the client (preferring ragioneSociale), followed by the second
                // adult if there is one.
                if (((objIntPagItem)intestatarioCoBox.SelectedItem).ID == null)
                {
                    intest = contPagRows.getNumIntestatari() != 1 ? (contPagRows.getNumIntestatari().ToString() + " intestatari") : (!pagamentoRow.IsNull("adulto1ID") ? pagamentoRow["adulto1Nome"].ToString() + " " + pagamentoRow["adulto1Cognome"].ToString() : (!pagamentoRow.IsNull("ragioneSociale") && pagamentoRow["ragioneSociale"].ToString().Length > 0 ? pagamentoRow["ragioneSociale"].ToString() : pagamentoRow["clienteNome"].ToString() + " " + pagamentoRow["clienteCognome"].ToString()));
                    intest += (contPagRows.getNumIntestatari() == 1 && !pagamentoRow.IsNull("adulto2ID") ? (", " + pagamentoRow["adulto2Nome"].ToString() + " " + pagamentoRow["adulto2Cognome"].ToString()) : "");
                }
                // The pre-VAT total is shown as a second line only when it differs from the
                // VAT-inclusive total. Example: 1234.5 becomes "1,234.50 +Iva", with the current
                // culture's separators.
                string totaleAddIvaStr = contPagRows.getTotale() != contPagRows.getTotaleIvato() ? contPagRows.getTotale().ToString("#,##0.00 +Iva") : "";
                string totaleIvato = contPagRows.getTotaleIvato().ToString("#,##0.00");
                // qta is parsed from its string form and shown with two decimals; for example "3"
                // becomes "3.00".
                string qtaStr = decimal.Parse(pagamentoRow["qta"].ToString()).ToString("0.00");

                // Example for a row at Y=100 with Height 40: the top line starts at 101, the
                // bottom line at 120, and each line is 19 high.
                int ho = (freccia.Width + hd);
                int voSource = e.RowBounds.Y + vd;
                int voTarget = e.RowBounds.Y + e.RowBounds.Height / 2;

                int hw = (periodo.Width - hd);
                int vw = e.RowBounds.Height / 2 - vd;

                RectangleF rectSource = new RectangleF(ho, voSource, hw, vw);
                RectangleF rectTarget = new RectangleF(ho, voTarget, hw, vw);
                if (debugMode)
                {
                    e.Graphics.DrawRectangle(new Pen(Color.Red), rectSource.X, rectSource.Y, rectSource.Width, rectSource.Height);
                    e.Graphics.DrawRectangle(new Pen(Color.Red), rectTarget.X, rectTarget.Y, rectTarget.Width, rectTarget.Height);
                }

                // The start date sits at the bottom of the top half; the end date is centered in
                // the bottom half.
                sFormat.LineAlignment = StringAlignment.Far;
                e.Graphics.DrawString(source, new Font("Tahoma", 9F, fs), mainBrush, rectSource, sFormat);
                if (source.CompareTo(target) != 0)
                {
                    sFormat.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(target, new Font("Tahoma", 9F, fs), minorBrush, rectTarget, sFormat);
                }

                ho += (periodo.Width);
                hw = (tipo.Width - hd);

                RectangleF rectProd = new RectangleF(ho, voSource, hw, vw);

                // When a specific holder is selected, the holder line is empty. The product text
                // then takes both lines, may wrap within them (LineLimit), and is centered
                // vertically.
                if (((objIntPagItem)intestatarioCoBox.SelectedItem).ID != null)
                {
                    rectProd = new RectangleF(ho, voSource, hw, vw * 2);
                    sFormat.FormatFlags = StringFormatFlags.LineLimit;
                    sFormat.LineAlignment = StringAlignment.Center;
                }
                else
                    sFormat.LineAlignment = StringAlignment.Far;

                // The holder text also extends across the qta column, since quantity uses only the
                // top line.
                RectangleF rectIntest = new RectangleF(ho, voTarget, hw + qta.Width - 1, vw);
                if (debugMode)
                {
                    e.Graphics.DrawRectangle(new Pen(Color.Red), rectProd.X, rectProd.Y, rectProd.Width, rectProd.Height);
                    e.Graphics.DrawRectangle(new Pen(Color.Red), rectIntest.X, rectIntest.Y, rectIntest.Width, rectIntest.Height);
                }
                e.Graphics.DrawString(prod, new Font("Tahoma", 9F, fs), mainBrush, rectProd, sFormat);
                // NoWrap is restored after the product text, which may have switched to LineLimit.
                sFormat.FormatFlags = StringFormatFlags.NoWrap;
                sFormat.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(intest, new Font("Tahoma", 8F, fs), minorBrush, rectIntest, sFormat);

                ho += (tipo.Width);
                hw = (qta.Width - hd - 1);
                // From here on, quantity and totals are right-aligned.
                sFormat.Alignment = StringAlignment.Far;

                RectangleF rectQta = new RectangleF(ho, voSource, hw, vw);
                if (debugMode)
                    e.Graphics.DrawRectangle(new Pen(Color.Red), rectQta.X, rectQta.Y, rectQta.Width, rectQta.Height);
                e.Graphics.DrawString(qtaStr, new Font("Tahoma", 9F, fs), mainBrush, rectQta, sFormat);

                ho += (qta.Width);
                hw = (totali.Width - hd - 1);

                RectangleF rectTotIvato = new RectangleF(ho, voSource, hw, vw);
                RectangleF rectTotAddIva = new RectangleF(ho, voTarget, hw, vw);
                if (debugMode)
                {
                    e.Graphics.DrawRectangle(new Pen(Color.Red), rectTotIvato.X, rectTotIvato.Y, rectTotIvato.Width, rectTotIvato.Height);
                    e.Graphics.DrawRectangle(new Pen(Color.Red), rectTotAddIva.X, rectTotAddIva.Y, rectTotAddIva.Width, rectTotAddIva.Height);
                }

                e.Graphics.DrawString(totaleIvato, new Font("Tahoma", 9F, fs), mainBrush, rectTotIvato, sFormat);

                sFormat.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(totaleAddIvaStr, new Font("Tahoma", 7F, fs), minorBrush, rectTotAddIva, sFormat);

                return;
            }

            rowIntContent contIntRows = (rowIntContent)row.Tag;
            DataRow intestatarioRow = contIntRows.row;
            // Holder sub-rows are drawn in italics, and also struck through when either the
            // payment or the holder is deleted.
            FontStyle fsInt = (contIntRows.pagEliminato || contIntRows.intEliminato) ? FontStyle.Strikeout | FontStyle.Italic : FontStyle.Italic;

            string intestInt = !intestatarioRow.IsNull("adulto1ID") ? intestatarioRow["adulto1Nome"].ToString() + " " + intestatarioRow["adulto1Cognome"].ToString() : (!intestatarioRow.IsNull("ragioneSociale") && intestatarioRow["ragioneSociale"].ToString().Length > 0 ? intestatarioRow["ragioneSociale"].ToString() : intestatarioRow["clienteNome"].ToString() + " " + intestatarioRow["clienteCognome"].ToString());
            intestInt += (!intestatarioRow.IsNull("adulto2ID") ? (", " + intestatarioRow["adulto2Nome"].ToString() + " " + intestatarioRow["adulto2Cognome"].ToString()) : "");
            decimal perc = decimal.Parse(intestatarioRow["perc"].ToString());
            // The share is added only when it is neither 0 nor 100, rounded to a whole number.
            // Example: 50 gives " (50%)".
            intestInt += perc != 0 && perc != 100 ? " (" + perc.ToString("0") + "%)" : "";
            decimal tot = decimal.Parse(intestatarioRow["prezzoTotaleIvato"].ToString());
            string totale = tot.ToString("#,##0.00");

            int h = (freccia.Width + hd + 56);
            int v = e.RowBounds.Y + vd;

            int width = periodo.Width - hd - 56;
            int height = e.RowBounds.Height - vd;

            // The holder text starts after the freccia and periodo columns and spans the tipo and
            // qta columns.
            h = freccia.Width + periodo.Width + hd;
            width = tipo.Width + qta.Width - hd;
            RectangleF rectIntestInt = new RectangleF(h, v, width, height);
            if (debugMode)
                e.Graphics.DrawRectangle(new Pen(Color.Red), rectIntestInt.X, rectIntestInt.Y, rectIntestInt.Width, rectIntestInt.Height);

            sFormat.LineAlignment = StringAlignment.Center;
            sFormat.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(intestInt, new Font("Tahoma", 8F, fsInt), minorBrush, rectIntestInt, sFormat);

            // A deleted holder shows no total.
            if (!contIntRows.intEliminato)
            {
                h += (tipo.Width + qta.Width);
                width = (totali.Width - hd - 1);

                RectangleF rectTot = new RectangleF(h, v, width, height);
                if (debugMode)
                    e.Graphics.DrawRectangle(new Pen(Color.Red), rectTot.X, rectTot.Y, rectTot.Width, rectTot.Height);

                // The holder's VAT-inclusive total is right-aligned and centered vertically in the
                // totali column.
                sFormat.LineAlignment = StringAlignment.Center;
                sFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(totale, new Font("Tahoma", 8F, fsInt), minorBrush, rectTot, sFormat);
            }
        }
    }
}
