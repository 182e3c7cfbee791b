/*
 * Event handlers for the payments search-and-insert control. The payments grid shows one main row
 * per payment, with a rowPagContent in its Tag. Double-clicking a main row, or pressing an arrow
 * key on it, expands or collapses per-holder detail rows that carry rowIntContent tags. Selecting
 * a single main row loads its values into the advanced controls while changingSelectedRow is set;
 * edits in those controls write back through the tag, redraw the payment and set the row's modify
 * cell. The pagamentiDataGrid_SoftwareState flag mutes the selection and filter handlers while the
 * code itself changes the grid.
 */
using System;
using System.Data;
using System.Drawing;
using InfoAsiloComponents;
using System.Windows.Forms;
using InfoNido;
using InfoNido_Admin.Pagamenti;

namespace InfoNido_Admin {
    public partial class pagamentiSearchInsert : UserControl {

        private void pagamentiDataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // Header clicks arrive with index -1 and are ignored.
            if (e.RowIndex == -1 || e.ColumnIndex == -1) return;
            // Only read-only cells toggle expansion, so editable cells keep their double-click
            // behaviour. The keyboard path and the undo path pass the tipo column, so that column
            // must stay read-only for them to work.
            if (!pagamentiDataGrid[e.ColumnIndex, e.RowIndex].ReadOnly) return;
            // Inserting or removing rows can raise SelectionChanged. The flag makes that handler
            // return early until the grid is rebuilt.
            pagamentiDataGrid_SoftwareState = true;
            // Only a main payment row whose tag reports more than one holder can expand. Detail
            // rows have pagamento false and never match.
            if ((bool)pagamentiDataGrid.Rows[e.RowIndex].Cells["pagamento"].Value && ((rowPagContent)pagamentiDataGrid.Rows[e.RowIndex].Tag).getNumIntestatari() > 1) {
                // The payment counts as expanded when the next row has the same ID, because detail
                // rows copy their parent's ID at 55, 79 and 103.
                if (e.RowIndex + 1 < pagamentiDataGrid.Rows.Count
                    && pagamentiDataGrid["ID", e.RowIndex + 1].Value.ToString() == pagamentiDataGrid["ID", e.RowIndex].Value.ToString()) {
                    //sta chiudendo il pagamento
                    pagamentiDataGrid["freccia", e.RowIndex].Value = Properties.Resources._1rightarrow_smallp;
                    pagamentiDataGrid["freccia", e.RowIndex].Tag = ">";
                    // Each removal shifts the next row up to RowIndex + 1, so the same index is
                    // checked up to three times. Three is the largest number of detail rows the
                    // expand branch can insert: client, adult 2 and adult 1.
                    pagamentiDataGrid.Rows.RemoveAt(e.RowIndex + 1);
                    if (e.RowIndex + 1 < pagamentiDataGrid.Rows.Count
                        && pagamentiDataGrid["ID", e.RowIndex + 1].Value.ToString() == pagamentiDataGrid["ID", e.RowIndex].Value.ToString()) {
                        pagamentiDataGrid.Rows.RemoveAt(e.RowIndex + 1);
                        if (e.RowIndex + 1 < pagamentiDataGrid.Rows.Count
                            && pagamentiDataGrid["ID", e.RowIndex + 1].Value.ToString() == pagamentiDataGrid["ID", e.RowIndex].Value.ToString()) {
                            pagamentiDataGrid.Rows.RemoveAt(e.RowIndex + 1);
                        }
                    }
                    pagamentiDataGrid_SoftwareState = false;
                }
                else {
                    //sta aprendo il pagamento
                    //metto freccia
                    DataGridViewRow row = pagamentiDataGrid.Rows[e.RowIndex];
                    // The rowX_M rows hold the working data and the rowX_O rows hold the original
                    // data. For each holder, a detail row is built from whichever of the two
                    // exists.
                    rowPagContent currPag = ((rowPagContent)row.Tag);
                    pagamentiDataGrid["freccia", e.RowIndex].Value = Properties.Resources._1downarrow_smallp;
                    // The Tag mirrors the arrow image, and KeyDown reads it to decide which key
                    // toggles the row.
                    pagamentiDataGrid["freccia", e.RowIndex].Tag = "<";
                    //carico riga costo mensile
                    if (currPag.rowC_M != null || currPag.rowC_O != null) {
                        // Each block inserts directly below the main row, so the later blocks push
                        // the earlier ones down. The final order is adult 1, adult 2, then client.
                        pagamentiDataGrid.Rows.Insert(e.RowIndex + 1, 1);
                        DataGridViewRow rowC = pagamentiDataGrid.Rows[e.RowIndex + 1];
                        DataRow rowCont;
                        if (currPag.rowC_M != null) rowCont = currPag.rowC_M;
                        else {
                            // When only the original row exists, a detached copy is made with
                            // NewRow and ItemArray, so the detail row never references the
                            // original row. The strikeout font marks this holder as present only
                            // in the original data.
                            rowCont = currPag.rowC_O.Table.NewRow();
                            rowCont.ItemArray = currPag.rowC_O.ItemArray;
                            rowC.Cells["dataPagamento"].Style.Font = new Font(pagamentiDataGrid.DefaultCellStyle.Font, FontStyle.Strikeout);
                            rowC.Cells["note"].Style.Font = new Font(pagamentiDataGrid.DefaultCellStyle.Font, FontStyle.Strikeout);
                        }
                        rowC.Height = 19;
                        rowC.DefaultCellStyle.BackColor = row.DefaultCellStyle.BackColor;
                        rowC.Cells["ID"].Value = pagamentiDataGrid["ID", e.RowIndex].Value;
                        rowC.Cells["pagamento"].Value = false;
                        // Shows a short date in the current culture, or an empty cell when the
                        // date is null.
                        rowC.Cells["dataPagamento"].Value = (!rowCont.IsNull("dataPagamento")) ? ((DateTime)rowCont["dataPagamento"]).ToShortDateString() : "";
                        // The cell is ticked only when the stored value's text is exactly "1".
                        rowC.Cells["pagato"].Value = (rowCont["pagato"].ToString().CompareTo("1") == 0);
                        rowC.Cells["note"].Value = rowCont["note"].ToString();
                        // The icon shows whether a fiscal document is linked, and the cell Tag
                        // keeps its docID as a string, or null.
                        rowC.Cells["docFiscale"].Value = (!rowCont.IsNull("docID")) ? Properties.Resources.documents_gray_16x : Properties.Resources.cat_trasparent_10x;
                        rowC.Cells["docFiscale"].Tag = (!rowCont.IsNull("docID")) ? rowCont["docID"].ToString() : null;
                        rowC.Cells["modify"].Value = false;
                        // The third argument is true when the holder exists only in the original
                        // row. The main row's modify cell is handed over as well, which links this
                        // detail row to its parent.
                        rowC.Tag = new rowIntContent(rowCont, currPag.pagEliminato, currPag.rowC_M == null, pagamentiDataGrid["modify", e.RowIndex]);
                    }
                    //carico riga adulto2 mensile
                    if (currPag.rowA2_M != null || currPag.rowA2_O != null) {
                        pagamentiDataGrid.Rows.Insert(e.RowIndex + 1, 1);
                        DataGridViewRow rowA2 = pagamentiDataGrid.Rows[e.RowIndex + 1];
                        DataRow rowCont;
                        if (currPag.rowA2_M != null) rowCont = currPag.rowA2_M;
                        else {
                            rowCont = currPag.rowA2_O.Table.NewRow();
                            rowCont.ItemArray = currPag.rowA2_O.ItemArray;
                            rowA2.Cells["dataPagamento"].Style.Font = new Font(pagamentiDataGrid.DefaultCellStyle.Font, FontStyle.Strikeout);
                            rowA2.Cells["note"].Style.Font = new Font(pagamentiDataGrid.DefaultCellStyle.Font, FontStyle.Strikeout);
                        }
                        rowA2.Height = 19;
                        rowA2.DefaultCellStyle.BackColor = row.DefaultCellStyle.BackColor;
                        rowA2.Cells["ID"].Value = pagamentiDataGrid["ID", e.RowIndex].Value;
                        rowA2.Cells["pagamento"].Value = false;
                        rowA2.Cells["dataPagamento"].Value = (!rowCont.IsNull("dataPagamento")) ? ((DateTime)rowCont["dataPagamento"]).ToShortDateString() : "";
                        rowA2.Cells["pagato"].Value = (rowCont["pagato"].ToString().CompareTo("1") == 0);
                        rowA2.Cells["note"].Value = rowCont["note"].ToString();
                        rowA2.Cells["docFiscale"].Value = (!rowCont.IsNull("docID")) ? Properties.Resources.documents_gray_16x : Properties.Resources.cat_trasparent_10x;
                        rowA2.Cells["docFiscale"].Tag = (!rowCont.IsNull("docID")) ? rowCont["docID"].ToString() : null;
                        rowA2.Cells["modify"].Value = false;
                        // Same construction as the client row, but for adult 2.
                        rowA2.Tag = new rowIntContent(rowCont, currPag.pagEliminato, currPag.rowA2_M == null, pagamentiDataGrid["modify", e.RowIndex]);
                    }
                    //carico riga adulto1 mensile
                    if (currPag.rowA1_M != null || currPag.rowA1_O != null) {
                        pagamentiDataGrid.Rows.Insert(e.RowIndex + 1, 1);
                        DataGridViewRow rowA1 = pagamentiDataGrid.Rows[e.RowIndex + 1];
                        DataRow rowCont;
                        if (currPag.rowA1_M != null) rowCont = currPag.rowA1_M;
                        else {
                            rowCont = currPag.rowA1_O.Table.NewRow();
                            rowCont.ItemArray = currPag.rowA1_O.ItemArray;
                            rowA1.Cells["dataPagamento"].Style.Font = new Font(pagamentiDataGrid.DefaultCellStyle.Font, FontStyle.Strikeout);
                            rowA1.Cells["note"].Style.Font = new Font(pagamentiDataGrid.DefaultCellStyle.Font, FontStyle.Strikeout);
                        }
                        rowA1.Height = 19;
                        rowA1.DefaultCellStyle.BackColor = row.DefaultCellStyle.BackColor;
                        rowA1.Cells["ID"].Value = pagamentiDataGrid["ID", e.RowIndex].Value;
                        rowA1.Cells["pagamento"].Value = false;
                        rowA1.Cells["dataPagamento"].Value = (!rowCont.IsNull("dataPagamento")) ? ((DateTime)rowCont["dataPagamento"]).ToShortDateString() : "";
                        rowA1.Cells["pagato"].Value = (rowCont["pagato"].ToString().CompareTo("1") == 0);
                        rowA1.Cells["note"].Value = rowCont["note"].ToString();
                        rowA1.Cells["docFiscale"].Value = (!rowCont.IsNull("docID")) ? Properties.Resources.documents_gray_16x : Properties.Resources.cat_trasparent_10x;
                        rowA1.Cells["docFiscale"].Tag = (!rowCont.IsNull("docID")) ? rowCont["docID"].ToString() : null;
                        rowA1.Cells["modify"].Value = false;
                        // Same construction again, for adult 1.
                        rowA1.Tag = new rowIntContent(rowCont, currPag.pagEliminato, currPag.rowA1_M == null, pagamentiDataGrid["modify", e.RowIndex]);
                    }
                }
            }
            pagamentiDataGrid_SoftwareState = false;
        }
        private void pagamentiDataGrid_KeyDown(object sender, KeyEventArgs e) {
            // Stores the last key pressed in shared state for use elsewhere in the control.
            lastTasto = e.KeyCode;
            if (pagamentiDataGrid.SelectedRows.Count == 1
                && pagamentiDataGrid.SelectedRows[0].Cells["freccia"].Tag != null) {
                // Right expands a collapsed row (">") and Left collapses an expanded one ("<").
                // Rows whose arrow Tag is empty or null never toggle.
                if ((pagamentiDataGrid.SelectedRows[0].Cells["freccia"].Tag.ToString() == ">" && e.KeyCode == Keys.Right)
                    || (pagamentiDataGrid.SelectedRows[0].Cells["freccia"].Tag.ToString() == "<" && e.KeyCode == Keys.Left)) {
                    pagamentiDataGrid_CellDoubleClick(pagamentiDataGrid, new DataGridViewCellEventArgs(tipo.Index, pagamentiDataGrid.SelectedRows[0].Index));
                }
            }
        }
        private void rieseguiRicerca_FilterChanged(object sender, EventArgs e) {
            // Programmatic grid changes must not trigger a new search.
            if (pagamentiDataGrid_SoftwareState) return;
            //se hanno dato un comando per variare del controllo che spunta modifiche
            if (skipFilterComboBox) {
                skipFilterComboBox = false;
                return;
            }
            //controlla se ci sono modifiche area inserimento non salvate
            if (insertState()) {
                // Unsaved data in the insert area blocks the filter change until the user saves or
                // discards it. Answering No throws the data away through resetCheckInsert.
                DialogResult dr = MessageBox.Show(ResourcePagamenti.pagamentiExitUnsaved, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dr == DialogResult.Yes) {
                    if (!saveModify()) {
                        //disabilito controllo su aggiornaRicerca
                        skipFilterComboBox = true;
                        // A failed save puts back the last accepted filter selection and skips the
                        // new search.
                        tipoCoBox.SelectedIndex = tipoCoBox_Index;
                        intestatarioCoBox.SelectedIndex = intestatarioCoBox_Index;
                        return;
                    }
                }
                else resetCheckInsert();
            }
            // Remembers the accepted selection so a later failed save can roll back to it.
            tipoCoBox_Index = tipoCoBox.SelectedIndex;
            intestatarioCoBox_Index = intestatarioCoBox.SelectedIndex;
            // The advanced panel appears only when the feature is enabled and no specific holder
            // is selected, that is, a null item or an item whose ID is null.
            panelAvanzate.Visible = avanzateEnable
                && (intestatarioCoBox.SelectedItem == null || ((objIntPagItem)intestatarioCoBox.SelectedItem).ID == null);
            // The panel takes 22 pixels of height. With a control height of 600, the grid gets 455
            // pixels when the panel is shown and 477 when it is hidden.
            if (panelAvanzate.Visible) pagamentiDataGrid.Size = new Size(pagamentiDataGrid.Size.Width, this.Height - 145);
            else pagamentiDataGrid.Size = new Size(pagamentiDataGrid.Size.Width, this.Height - 123);
            aggiornaListaPagamenti();
        }
        private void rieseguiRicercaBimbi_FilterChanged(object sender, EventArgs e) {
            if (pagamentiDataGrid_SoftwareState) return;
            // Re-runs the search for the children filters by simulating a selection change on the
            // children grid.
            bimbiDataGrid_SelectionChanged(bimbiDataGrid, new EventArgs());
        }
        private void dalAlRButton_CheckedChanged(object sender, EventArgs e) {
            // Switches between an explicit from/to date range and a preset period. Only one of the
            // two inputs is enabled at a time, and the labels are shown while the pickers are
            // disabled.
            if (dalAlRButton.Checked) {
                dalNascondiLabel.Visible = false;
                alNascondiLabel.Visible = false;
                dalDTPicker.Enabled = true;
                alDTPicker.Enabled = true;
                periodoComboBox.Enabled = false;
            }
            else {
                dalNascondiLabel.Visible = true;
                alNascondiLabel.Visible = true;
                dalDTPicker.Enabled = false;
                alDTPicker.Enabled = false;
                periodoComboBox.Enabled = true;
            }
        }
        private void pagamentiDataGrid_SelectionChanged(object sender, EventArgs e) {
            // Skipped while the grid is being rebuilt in code, for example during expansion.
            if (pagamentiDataGrid_SoftwareState) return;
            // The modified marker is cleared first and set again at 222 only when the newly
            // selected payment carries it.
            resetModificato();
            if (pagamentiDataGrid.SelectedRows.Count != 1) {
                // Holds the ValueChanged handlers back while the controls are reset. Without it,
                // the reset values would be written into a payment's tag.
                changingSelectedRow = true;
                formPadre.setElimina();
                panelAvanzate.Enabled = false;
                vociDataInizioDTPicker.Value = DateTime.Now;
                vociDataInizioNascondiLabel.Visible = true;
                vociDataFineDTPicker.Value = DateTime.Now;
                vociDataFineNascondiLabel.Visible = true;
                vociQuantitaUDown.Value = 0;
                vociPrezzoUDown.Value = 0;
                vociIvaUDown.Value = 0;
                vociTipoScontoCBox.SelectedItem = "%";
                vociScontoUDown.Value = 0;
                changingSelectedRow = false;
            }
            else {
                vociDataInizioNascondiLabel.Visible = false;
                vociDataFineNascondiLabel.Visible = false;
                // Detail rows carry no advanced values, so the panel is hidden and the label
                // explains why.
                if (!(bool)pagamentiDataGrid.SelectedRows[0].Cells["pagamento"].Value) {
                    panelAvanzate.Visible = false;
                    avanzateNonDispLabel.Text = "Per visualizzare le Opzioni avanzate selezionare la riga principale di un pagamento.";
                    pagamentiDataGrid.Size = new Size(pagamentiDataGrid.Size.Width, this.Height - 123);
                    return;
                }
                if ((bool)pagamentiDataGrid.SelectedRows[0].Cells["pagamento"].Value) {
                    avanzateNonDispLabel.Text = "Per visualizzare le Opzioni avanzate selezionare \"Tutti gli intestatari\" dal menu a tendina.";
                    panelAvanzate.Visible = avanzateEnable
                        && (intestatarioCoBox.SelectedItem == null || ((objIntPagItem)intestatarioCoBox.SelectedItem).ID == null);
                    if (panelAvanzate.Visible) pagamentiDataGrid.Size = new Size(pagamentiDataGrid.Size.Width, this.Height - 145);
                    else pagamentiDataGrid.Size = new Size(pagamentiDataGrid.Size.Width, this.Height - 123);
                    // Set before any control is filled so the loaded values are not treated as
                    // user edits.
                    changingSelectedRow = true;
                    rowPagContent rowC = ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag);
                    DataRow row = rowC.getRowPagamento();
                    panelAvanzate.Enabled = true;
                    // The parent form offers restore for a deleted payment and delete otherwise.
                    if (rowC.pagEliminato)
                        formPadre.setRipristina();
                    else formPadre.setElimina();
                    vociDataInizioDTPicker.Value = (DateTime)row["dataInizio"];
                    vociDataInizioLabel.Visible = true;
                    vociDataFineDTPicker.Value = (DateTime)row["dataFine"];
                    vociDataFineLabel.Visible = true;
                    // Shows the service's unit of measure in brackets, for example "(kg)", and
                    // falls back to "(nr)" when the unit is null or empty.
                    vociQuantitaUMLabel.Text = !row.IsNull("servizioUM") && row["servizioUM"].ToString().Length > 0 ? "(" + row["servizioUM"].ToString() + ")" : "(nr)";
                    // The quantity, price, VAT and discount values are parsed from their text with
                    // decimal.Parse in the current culture.
                    vociQuantitaUDown.Value = decimal.Parse(row["qta"].ToString());
                    if (row["modificato"].ToString() == "1") setModificato();
                    vociPrezzoUDown.Value = decimal.Parse(row["prezzo"].ToString());
                    vociIvaUDown.Value = decimal.Parse(row["iva"].ToString());
                    // A positive fixed discount takes precedence. scontoFisso 5 shows "€" and 5,
                    // while scontoFisso 0 with scontoPerc 10 shows "%" and 10.
                    vociTipoScontoCBox.SelectedItem = (decimal.Parse(row["scontoFisso"].ToString()) > 0) ? "€" : "%";
                    vociScontoUDown.Value = (decimal.Parse(row["scontoFisso"].ToString()) > 0) ? decimal.Parse(row["scontoFisso"].ToString()) : decimal.Parse(row["scontoPerc"].ToString());
                    changingSelectedRow = false;
                }
                else {
                    formPadre.setElimina();
                }
            }
        }
        private void pagamentiDataGrid_MouseDown(object sender, MouseEventArgs e) {
        }
        private void vociPrezzoUDown_ValueChanged(object sender, EventArgs e) {
            // Runs only for user edits, never while SelectionChanged is filling the controls.
            if (changingSelectedRow) return;
            ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag).impostaPrezzo(vociPrezzoUDown.Value);
            reDrawPagamento();
            pagamentiDataGrid.SelectedRows[0].Cells["modify"].Value = true;
            //se è un pagamento servizio: setta com emodificato
            rowPagContent rowC = ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag);
            DataRow row = rowC.getRowPagamento();
            // The first manual price change on a service payment ("PS") that is still automatic
            // switches its modificato to "1". That enables the restore item and disables the
            // report item in the advanced menu.
            if (row["tipo"].ToString() == "PS" && row["modificato"].ToString() == "0") {
                rowC.impostaModificato("1");
                setModificato();
            }
        }
        private void vociQuantitaUDown_ValueChanged(object sender, EventArgs e) {
            if (changingSelectedRow) return;
            ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag).impostaQta(vociQuantitaUDown.Value);
            reDrawPagamento();
            pagamentiDataGrid.SelectedRows[0].Cells["modify"].Value = true;
            //se è un pagamento servizio: setta com emodificato
            rowPagContent rowC = ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag);
            DataRow row = rowC.getRowPagamento();
            // Same switch to manual as the price handler, triggered by a quantity change.
            if (row["tipo"].ToString() == "PS" && row["modificato"].ToString() == "0") {
                rowC.impostaModificato("1");
                setModificato();
            }

        }
        private void vociScontoUDown_ValueChanged(object sender, EventArgs e) {
            if (changingSelectedRow) return;
            ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag).impostaSconto(
                vociTipoScontoCBox.SelectedItem.ToString(), vociScontoUDown.Value);
            reDrawPagamento();
            pagamentiDataGrid.SelectedRows[0].Cells["modify"].Value = true;
        }
        private void vociTipoScontoCBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (changingSelectedRow) return;
            ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag).impostaSconto(
                vociTipoScontoCBox.SelectedItem.ToString(), vociScontoUDown.Value);
            reDrawPagamento();
            pagamentiDataGrid.SelectedRows[0].Cells["modify"].Value = true;
        }
        private void vociIvaUDown_ValueChanged(object sender, EventArgs e) {
            // Runs before the guard, so the price control receives the VAT rate even while a row
            // is being loaded.
            vociPrezzoUDown.Iva = vociIvaUDown.Value;
            if (changingSelectedRow) return;
            ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag).impostaIva(vociIvaUDown.Value);
            reDrawPagamento();
            pagamentiDataGrid.SelectedRows[0].Cells["modify"].Value = true;
        }
        private void vociDataInizioDTPicker_ValueChanged(object sender, EventArgs e) {
            if (changingSelectedRow) return;
            ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag).impostaDataInizio(vociDataInizioDTPicker.Value);
            // A new start date changes the period, so the automatic counts are recalculated before
            // redrawing.
            aggiornaConteggiAutomaticiPagamento();
            reDrawPagamento();
            pagamentiDataGrid.SelectedRows[0].Cells["modify"].Value = true;
        }
        private void vociDataFineDTPicker_ValueChanged(object sender, EventArgs e) {
            if (changingSelectedRow) return;
            ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag).impostaDataFine(vociDataFineDTPicker.Value);
            // The end date likewise triggers a recount before redrawing.
            aggiornaConteggiAutomaticiPagamento();
            reDrawPagamento();
            pagamentiDataGrid.SelectedRows[0].Cells["modify"].Value = true;
        }
        private void opzAvanzateButton_Click(object sender, EventArgs e) {
            //imposto le opzioni di visualizzazione del pagamento
            rowPagContent rowC = ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag);
            DataRow row = rowC.getRowPagamento();
            // The wording mentions the business name only when the current business-name item has
            // an ID longer than one character.
            if (RagSocialiSelectionBox.itemAttuale != null
                && RagSocialiSelectionBox.itemAttuale.ID != null
                && RagSocialiSelectionBox.itemAttuale.ID.Length > 1)
                modificaIntestatariTSMenuItem.Text = "Modifica rag. sociale e intestatari";
            else modificaIntestatariTSMenuItem.Text = "Modifica intestatari";
            // Report and restore are available only to service payments, and each one only in one
            // state of modificato. The two are never enabled together.
            reportTSMenuItem.Enabled = (row["tipo"].ToString() == "PS" && row["modificato"].ToString() == "0");
            ripristinoCalcAutoTSMenuItem.Enabled = (row["tipo"].ToString() == "PS" && row["modificato"].ToString() == "1");
            // Undo is available only after the row has been flagged as modified.
            annullaModificheTSMenuItem.Enabled = (bool)pagamentiDataGrid.SelectedRows[0].Cells["modify"].Value;
            //imposto le modilità di intestazione di centri di costo
            if (rowC.getNumIntestatari() == 1) {
                if (rowC.rowA1_M != null) {
                    // Cost-centre parameters are built on first use and cached on the tag, so
                    // edits made in the dialog are kept between menu openings.
                    if (rowC.cCostoA1_M == null) rowC.cCostoA1_M =
                        new CentriCostoParam(CentriCostoUtils.TipoTabella.Intestatari, rowC.rowA1_M["intestatarioID"].ToString(), null,
                            (rowC.rowA1_M["ragSocialeID"].ToString()), database);
                    modificaCentriCostoTSMenuItem.Tag = rowC.cCostoA1_M;
                }
                else {
                    // With a single holder and no adult 1 row, the client row supplies the
                    // cost-centre data.
                    if (rowC.cCostoC_M == null) rowC.cCostoC_M =
                        new CentriCostoParam(CentriCostoUtils.TipoTabella.Intestatari, rowC.rowC_M["intestatarioID"].ToString(), null,
                            (rowC.rowC_M["ragSocialeID"].ToString()), database);
                    modificaCentriCostoTSMenuItem.Tag = rowC.cCostoC_M;
                }
                // With one holder, the single modify item carries the parameters, so the
                // per-holder items are hidden.
                cCostoAdulto1TSMenuItem.Visible = false;
                cCostoAdulto2TSMenuItem.Visible = false;
                cCostoClienteTSMenuItem.Visible = false;
            }
            else {
                if (rowC.rowA1_M != null) {
                    if (rowC.cCostoA1_M == null) rowC.cCostoA1_M =
                        new CentriCostoParam(CentriCostoUtils.TipoTabella.Intestatari, rowC.rowA1_M["intestatarioID"].ToString(), null,
                            (rowC.rowA1_M["ragSocialeID"].ToString()), database);
                    cCostoAdulto1TSMenuItem.Tag = rowC.cCostoA1_M;
                    cCostoAdulto1TSMenuItem.Text = rowC.rowA1_M["adulto1Nome"].ToString() + " " + rowC.rowA1_M["adulto1Cognome"].ToString();
                    // Adds the second adult's name to the adult 1 entry when adulto2ID is present.
                    cCostoAdulto1TSMenuItem.Text += ((!rowC.rowA1_M.IsNull("adulto2ID")) ? ", " + rowC.rowA1_M["adulto2Nome"].ToString() + " " + rowC.rowA1_M["adulto2Cognome"].ToString() : "");
                    cCostoAdulto1TSMenuItem.Visible = true;
                }
                else {
                    cCostoAdulto1TSMenuItem.Visible = false;
                }
                if (rowC.rowA2_M != null) {
                    if (rowC.cCostoA2_M == null) rowC.cCostoA2_M =
                        new CentriCostoParam(CentriCostoUtils.TipoTabella.Intestatari, rowC.rowA2_M["intestatarioID"].ToString(), null,
                            (rowC.rowA2_M["ragSocialeID"].ToString()), database);
                    cCostoAdulto2TSMenuItem.Tag = rowC.cCostoA2_M;
                    // The adult 2 entry is labelled from that row's adulto1 name columns.
                    cCostoAdulto2TSMenuItem.Text = rowC.rowA2_M["adulto1Nome"].ToString() + " " + rowC.rowA2_M["adulto1Cognome"].ToString();
                    cCostoAdulto2TSMenuItem.Visible = true;
                }
                else {
                    cCostoAdulto2TSMenuItem.Visible = false;
                }
                if (rowC.rowC_M != null) {
                    if (rowC.cCostoC_M == null) rowC.cCostoC_M =
                        new CentriCostoParam(CentriCostoUtils.TipoTabella.Intestatari, rowC.rowC_M["intestatarioID"].ToString(), null,
                            (rowC.rowC_M["ragSocialeID"].ToString()), database);
                    cCostoClienteTSMenuItem.Tag = rowC.cCostoC_M;
                    // The client entry is labelled with the business name, or with the client's
                    // first and last name when the business name is null or empty.
                    cCostoClienteTSMenuItem.Text = (!rowC.rowC_M.IsNull("ragioneSociale") && rowC.rowC_M["ragioneSociale"].ToString().Length > 0) ? rowC.rowC_M["ragioneSociale"].ToString()
                        : rowC.rowC_M["clienteNome"].ToString() + " " + rowC.rowC_M["clienteCognome"].ToString();
                    cCostoClienteTSMenuItem.Visible = true;
                }
                else {
                    cCostoClienteTSMenuItem.Visible = false;
                }
            }
            // Opens the context menu at the mouse position rather than under the button.
            avanzateMenuStrip.Show(Cursor.Position);
        }
        private void reportTSMenuItem_Click(object sender, EventArgs e) {
            rowPagContent rowC = ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag);
            DataRow row = rowC.getRowPagamento();
            TotPresenzeServiziView tpsview = new TotPresenzeServiziView();
            string s = row["report"].ToString();
            // A payment with a servizioID opens the service-delivery report. Any other payment
            // opens the attendance report. Both reports are built from the XML text in the report
            // column.
            if (!row.IsNull("servizioID")) {
                tpsview.formType = TotPresenzeServiziView.FormType.Servizi;
                tpsview.reportData = DocFiscaliUtils.qtaServizioXmlToDS(row["report"].ToString(), true);
                tpsview.servizio = row["servizioNome"].ToString() + " (Erogazioni)";
            }
            else {
                tpsview.formType = TotPresenzeServiziView.FormType.Presenze;
                tpsview.reportData = DocFiscaliUtils.totPresenzeXmlToDS(row["report"].ToString(), true);
            }
            // The name shown comes from the row selected in the children grid, not from the
            // payment itself.
            tpsview.nomeCognome = bimbiDataGrid.SelectedRows[0].Cells["nome"].Value.ToString()
                + " " + bimbiDataGrid.SelectedRows[0].Cells["cognome"].Value.ToString();
            tpsview.dataStart = (DateTime)row["dataInizio"];
            tpsview.dataStop = (DateTime)row["dataFine"];
            tpsview.mainForm = this.ParentForm.MdiParent;
            tpsview.setIva(decimal.Parse(row["iva"].ToString()));
            // Opens as a modal dialog, so this handler waits until the report is closed.
            tpsview.ShowDialog();
        }
        private void ripristinoCalcAutoTSMenuItem_Click(object sender, EventArgs e) {
            //setta il modificato a 0
            rowPagContent rowC = ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag);
            // Setting modificato back to "0" returns the payment to automatic calculation. The
            // counts are recalculated and the row is flagged for saving.
            rowC.impostaModificato("0");
            resetModificato();
            //aggiorna i conteggi
            aggiornaConteggiAutomaticiPagamento();
            reDrawPagamento();
            //inserisce la modifica nei modify
            pagamentiDataGrid.SelectedRows[0].Cells["modify"].Value = true;
        }
        private void annullaModificheTSMenuItem_Click(object sender, EventArgs e) {
            rowPagContent rowC = ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag);
            int r_index = pagamentiDataGrid.SelectedRows[0].Index;
            // Records whether the payment is expanded, using the same ID test as the double-click
            // handler.
            bool aperto = r_index + 1 < pagamentiDataGrid.Rows.Count
                        && pagamentiDataGrid["ID", r_index].Value.ToString() == pagamentiDataGrid["ID", r_index + 1].Value.ToString();
            // Collapses the payment first so the old detail rows are gone before the working rows
            // are replaced. The payment is expanded again at 433 from the restored data.
            if (aperto)
                pagamentiDataGrid_CellDoubleClick(pagamentiDataGrid, new DataGridViewCellEventArgs(tipo.Index, r_index));
            // Adult 1 is overwritten in place, and only when both its working and original rows
            // exist. Adult 2 and client get fresh detached copies of their originals. When an
            // original is null, the working row is left unchanged.
            if (rowC.rowA1_M != null && rowC.rowA1_O != null)
                rowC.rowA1_M.ItemArray = rowC.rowA1_O.ItemArray;
            if (rowC.rowA2_O != null) {
                rowC.rowA2_M = rowC.rowA2_O.Table.NewRow();
                rowC.rowA2_M.ItemArray = rowC.rowA2_O.ItemArray;
            }
            if (rowC.rowC_O != null) {
                rowC.rowC_M = rowC.rowC_O.Table.NewRow();
                rowC.rowC_M.ItemArray = rowC.rowC_O.ItemArray;
            }
            // Clearing the cached cost-centre parameters makes the menu rebuild them from the
            // restored rows.
            rowC.cCostoA1_M = null;
            rowC.cCostoA2_M = null;
            rowC.cCostoC_M = null;
            rowC.aggiornaTotali();
            reDrawPagamento();
            // Reloads the advanced controls from the restored data under the changingSelectedRow
            // guard.
            pagamentiDataGrid_SelectionChanged(pagamentiDataGrid, new EventArgs());
            //porta la freccia nello stato iniziale
            if (rowC.getNumIntestatari() > 1) {
                pagamentiDataGrid["freccia", r_index].Value = Properties.Resources._1rightarrow_smallp;
                pagamentiDataGrid["freccia", r_index].Tag = ">";
            }
            else {
                pagamentiDataGrid["freccia", r_index].Value = Properties.Resources.cat_trasparent_10x;
                pagamentiDataGrid["freccia", r_index].Tag = "";
            }
            // The flag is cleared after reloading, so the restored payment no longer counts as
            // changed.
            pagamentiDataGrid.SelectedRows[0].Cells["modify"].Value = false;
            if (aperto)
                pagamentiDataGrid_CellDoubleClick(pagamentiDataGrid, new DataGridViewCellEventArgs(tipo.Index, r_index));
        }
        private void modificaCentriCostoTSMenuItem_Click(object sender, EventArgs e) {
            rowPagContent rowC = ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag);
            // The single modify item acts only for single-holder payments. It passes itself as the
            // sender so the parameters stored in its Tag at 316 or 322 are used.
            if (rowC.getNumIntestatari() == 1) {
                cCostoIntestatarioTSMenuItem_Click(modificaCentriCostoTSMenuItem, new EventArgs());
            }
        }
        private void cCostoIntestatarioTSMenuItem_Click(object sender, EventArgs e) {
            CentriCosto f = new CentriCosto();
            // Reads the cost-centre parameters from the clicked item's Tag. That is the single
            // modify item, or one of the per-holder items filled at 333, 345 and 356.
            f.setParam((CentriCostoParam)((ToolStripMenuItem)sender).Tag);
            f.setDatabase(database);
            // Only confirming the dialog with OK flags the payment as modified.
            if (f.ShowDialog() == DialogResult.OK) {
                pagamentiDataGrid.SelectedRows[0].Cells["modify"].Value = true;
            }
        }
    }
}
