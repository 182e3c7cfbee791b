/*
 * Lets the user change who pays a payment row and how the amount is split, then updates the grid
 * to match, and handles clicks and hovering on the grid's fiscal-document cells. Each grid row's
 * Tag holds a rowPagContent with up to three payer rows: A1 and A2 for adults, C for a client.
 * Each payer has an _O copy and an _M copy, plus an optional cost-centre parameter. The edit
 * handler reads the _M rows into a DatiPagamenti and passes it to the modal PagamentiSplitInsert
 * through a ParamSplit. If that dialog sets esito, it rebuilds or clears each _M row, saves any
 * linked cost centre, recomputes the totals and redraws the row.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using InfoNido;
using InfoAsiloComponents;

namespace InfoNido_Admin
{
    public partial class pagamentiSearchInsert : UserControl
    {
        //funzioni: mostrare e filtrare pagamenti + permettere "add/update/delete" su transazioni

        //--------------------------------
        //------  DICHIARAZIONI   --------
        //--------------------------------
        // The values of CheckState (Indeterminate, Checked, Unchecked). The three-state cells hold
        // them as CheckState, with ValueType CheckState: Mono's check box cell paints only a bool
        // or CheckState value (any other as indeterminate) and commits a click as its ValueType.
        public enum PagatoState { Parzialmente = CheckState.Indeterminate, Pagato = CheckState.Checked, NonPagato = CheckState.Unchecked };
        public enum rowPagState { Invariata, Modificata, Eliminata };

        /// <summary>
        /// Each field is named after the control whose value it holds, plus an Int32 for a row of
        /// the children grid.
        /// </summary>
        private struct ParamRicerca
        {
            public Int32 bimbiRow;
            public Boolean periodoRButton_Checked;
            public Int32 periodoComboBox_Index;
            public DateTime dalDTPicker_Value;
            public DateTime alDTPicker_Value;
        }

        //------------------------------------

        //--------------------------------
        //------  FUNZIONI EVENTI - GRIGLIA
        //--------------------------------
        #region FUNZIONI EVENTI - GRIGLIA
        private void modificaIntestatariTSMenuItem_Click(Object sender, EventArgs e)
        {
            // Needs a selected grid row whose Tag is a rowPagContent. If no row is selected,
            // SelectedRows[0] throws.
            rowPagContent rowContent = ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag);
            DataRow rowPagamenti = rowContent.getRowPagamento();

            // Only the _M rows are read, so any payer that has just an _O row reaches the dialog
            // with empty fields.
            PagamentiUtils.DatiPagamenti intestazione = new PagamentiUtils.DatiPagamenti();
            // Starts every payer identifier as null, so a payer with no _M row stays absent in the
            // dialog.
            intestazione.dfAdulto1 = intestazione.dfAdulto2 = intestazione.clienteID = null;
            if (rowContent.rowA1_M != null)
            {
                // bimboID and ragSocialeID are overwritten by each later payer present, so when
                // several exist the C row wins over A2, and A2 wins over A1.
                intestazione.bimboID = (!rowContent.rowA1_M.IsNull("bimboID") ? rowContent.rowA1_M["bimboID"].ToString() : null);
                intestazione.ragSocialeID = (!rowContent.rowA1_M.IsNull("ragSocialeID") ? rowContent.rowA1_M["ragSocialeID"].ToString() : null);
                intestazione.dfAdulto1 = rowContent.rowA1_M["adulto1ID"].ToString();
                // This may be replaced below by A2's adult. dfAdulto2 ends up as A2's adulto1ID
                // when an A2 row exists, and otherwise as A1's adulto2ID, the second adult sharing
                // A1's row.
                intestazione.dfAdulto2 = (!rowContent.rowA1_M.IsNull("adulto2ID") ? rowContent.rowA1_M["adulto2ID"].ToString() : null);
                // Percentages and the fixed amount are parsed from the string form of the column
                // value.
                intestazione.a1Perc = Decimal.Parse(rowContent.rowA1_M["perc"].ToString());
                intestazione.a1MetodoPag = rowContent.rowA1_M["metodoPag"].ToString();
                intestazione.a1ContoID = rowContent.rowA1_M["contoID"].ToString();
            }
            if (rowContent.rowA2_M != null)
            {
                intestazione.bimboID = (!rowContent.rowA2_M.IsNull("bimboID") ? rowContent.rowA2_M["bimboID"].ToString() : null);
                intestazione.ragSocialeID = (!rowContent.rowA2_M.IsNull("ragSocialeID") ? rowContent.rowA2_M["ragSocialeID"].ToString() : null);
                // In an A2 row, the second adult is stored in the adulto1ID column, not adulto2ID.
                intestazione.dfAdulto2 = rowContent.rowA2_M["adulto1ID"].ToString();
                intestazione.a2Perc = Decimal.Parse(rowContent.rowA2_M["perc"].ToString());
                intestazione.a2MetodoPag = rowContent.rowA2_M["metodoPag"].ToString();
                intestazione.a2ContoID = rowContent.rowA2_M["contoID"].ToString();
            }
            if (rowContent.rowC_M!= null)
            {
                intestazione.bimboID = (!rowContent.rowC_M.IsNull("bimboID") ? rowContent.rowC_M["bimboID"].ToString() : null);
                intestazione.ragSocialeID = (!rowContent.rowC_M.IsNull("ragSocialeID") ? rowContent.rowC_M["ragSocialeID"].ToString() : null);
                intestazione.clienteID = rowContent.rowC_M["clienteID"].ToString();
                intestazione.cPerc = Decimal.Parse(rowContent.rowC_M["perc"].ToString());
                intestazione.cFisso = Decimal.Parse(rowContent.rowC_M["fisso"].ToString());
                intestazione.cMetodoPag = rowContent.rowC_M["metodoPag"].ToString();
                intestazione.cContoID = rowContent.rowC_M["contoID"].ToString();
            }

            // The dialog fills param, which is shared with this method. After ShowDialog returns,
            // esito and datiIntestatari are read back from it.
            PagamentiSplitInsert form = new PagamentiSplitInsert();
            form.setDatabase(database);
            PagamentiUtils.ParamSplit param = new PagamentiUtils.ParamSplit(intestazione);
            form.setParameters(param);
            // Passes the current value of the VAT up-down control to the dialog.
            form.setIva(vociIvaUDown.Value);
            form.ShowDialog();

            // Nothing changes unless the dialog reported success through param.esito.
            if (param.esito)
            {
                // Set to true if saving any payer's cost centre changes its selected count.
                // Checked at the end to show a single message.
                Boolean centriCostoRimossi = false;
                int rowIndex = pagamentiDataGrid.SelectedRows[0].Index;
                // The row counts as double when the next grid row has the same ID. The rowIndex +
                // 1 bound keeps the last row from being compared past the end. Example: selected
                // row 3 and row 4 share an ID, so eliminaDoppia is true. The double-click handler
                // on the tipo cell then runs here and again after the update.
                Boolean eliminaDoppia = ((rowIndex + 1 < pagamentiDataGrid.Rows.Count) && pagamentiDataGrid["ID", rowIndex].Value.ToString() == pagamentiDataGrid["ID", rowIndex + 1].Value.ToString());
                if (eliminaDoppia)
                    pagamentiDataGrid_CellDoubleClick(pagamentiDataGrid, new DataGridViewCellEventArgs(this.tipo.Index, rowIndex));

                //modifico i rowcontent con i nuovi dati:
                PagamentiUtils.DatiPagamenti nuoviDati = param.datiIntestatari;
                //A1 - modifica o inserimento
                if(nuoviDati.dfAdulto1!=null && (nuoviDati.clienteID==null || (nuoviDati.clienteID!=null && nuoviDati.cPerc!=100)))
                {
                    //se il pagamento esisteva nel DB, aggiorno la copia originale altrimenti aggiorno/creo la copia modificabile
                    if (rowContent.rowA1_M==null && rowContent.rowA1_O != null)
                    {
                        // Builds the _M row as a new row of the _O row's table, carrying all of
                        // _O's values, so the edits below never touch _O.
                        rowContent.rowA1_M = rowContent.rowA1_O.Table.NewRow();
                        rowContent.rowA1_M.ItemArray = rowContent.rowA1_O.ItemArray;
                    }
                    else if (rowContent.rowA1_M==null)      //e anche rowA1_O==null
                    {
                        // With no earlier copy, starts from the payment row's values.
                        // intestatarioID and docID are cleared and note is emptied so the new
                        // payer row does not inherit them.
                        rowContent.rowA1_M = rowPagamenti.Table.NewRow();
                        rowContent.rowA1_M.ItemArray = rowPagamenti.ItemArray;
                        rowContent.rowA1_M["intestatarioID"] = DBNull.Value;
                        rowContent.rowA1_M["docID"] = DBNull.Value;
                        rowContent.rowA1_M["note"] = "";
                    }
                    rowContent.rowA1_M["ragSocialeID"] = nuoviDati.ragSocialeID;
                    rowContent.rowA1_M["adulto1ID"] = nuoviDati.dfAdulto1;
                    // The second adult is kept on A1's row only at 100%. Example: a1Perc 100
                    // stores both adults here, while a1Perc 60 leaves adulto2ID null and gives the
                    // second adult an A2 row of their own.
                    rowContent.rowA1_M["adulto2ID"] = (nuoviDati.dfAdulto2!=null && nuoviDati.a1Perc==100?nuoviDati.dfAdulto2:(Object)DBNull.Value);
                    // Adult rows never carry a client. The fixed amount is always zero for them,
                    // and only the C row takes cFisso.
                    rowContent.rowA1_M["clienteID"] = DBNull.Value;
                    rowContent.rowA1_M["perc"] = nuoviDati.a1Perc;
                    rowContent.rowA1_M["fisso"] = 0d;
                    rowContent.rowA1_M["metodoPag"] = nuoviDati.a1MetodoPag;
                    // A null account from the dialog is stored as DBNull, not as a null reference.
                    rowContent.rowA1_M["contoID"] = (nuoviDati.a1ContoID==null?DBNull.Value : (Object)nuoviDati.a1ContoID);
                    // se manca aggiorno il nome anche se non posso dire se l'adulto è cambiato, lo faccio comunque perchè non costa nulla
                    aggiornaNomiAdultiCliente(rowContent.rowA1_M, database);

                    //modifico il centro costo associato (se lo è!!):
                    if(rowContent.cCostoA1_M!=null)
                    {
                        // Records the count of selected entries before saving, so a change caused
                        // by the new ragSocialeID can be detected.
                        int rimossiDa = rowContent.cCostoA1_M.selected.Count;
                        rowContent.cCostoA1_M.ragSocialeID = nuoviDati.ragSocialeID;
                        CentriCosto form2 = new CentriCosto();
                        form2.setParam(rowContent.cCostoA1_M);
                        form2.setDatabase(database);
                        // The CentriCosto form is never shown. Its save handler is called directly
                        // with null arguments to run its save logic on the updated parameters.
                        form2.saveButton_Click(null, null);
                        //se ho dimostrato che il contenuto del centro di costo è cambiato, visualizzo il messaggino alla fine:
                        centriCostoRimossi |= (rimossiDa != rowContent.cCostoA1_M.selected.Count);
                    }
                }
                else
                {
                    //qui faccio il pulisci visto che è vuoto
                    rowContent.rowA1_M = null;
                    // Drops the A1 row and its cost centre when the dialog leaves no A1 payer, or
                    // when a client takes 100%.
                    rowContent.cCostoA1_M = null;
                }
                //A2 - modifica o inserimento
                if(nuoviDati.dfAdulto2!=null && nuoviDati.a1Perc!=100 && (nuoviDati.clienteID==null || (nuoviDati.clienteID!=null && nuoviDati.cPerc!=100)))
                {
                    //se il pagamento esisteva nel DB, aggiorno la copia originale altrimenti aggiorno/creo la copia modificabile
                    if (rowContent.rowA2_M==null && rowContent.rowA2_O != null)
                    {
                        // Same copy-from-_O rule as for A1.
                        rowContent.rowA2_M = rowContent.rowA2_O.Table.NewRow();
                        rowContent.rowA2_M.ItemArray = rowContent.rowA2_O.ItemArray;
                    }
                    else if (rowContent.rowA2_M==null)      //e anche rowA2_O==null
                    {
                        // New A2 row cloned from the payment row, with document, holder and note
                        // reset as for A1.
                        rowContent.rowA2_M = rowPagamenti.Table.NewRow();
                        rowContent.rowA2_M.ItemArray = rowPagamenti.ItemArray;
                        rowContent.rowA2_M["intestatarioID"] = DBNull.Value;
                        rowContent.rowA2_M["docID"] = DBNull.Value;
                        rowContent.rowA2_M["note"] = "";
                    }
                    // A2 is kept only if A1 is below 100% and any client is below 100%. Example:
                    // a1Perc 60 and a2Perc 40 keep both A1 and A2 rows.
                    rowContent.rowA2_M["ragSocialeID"] = nuoviDati.ragSocialeID;
                    rowContent.rowA2_M["adulto1ID"] = nuoviDati.dfAdulto2;
                    rowContent.rowA2_M["adulto2ID"] = DBNull.Value;
                    rowContent.rowA2_M["clienteID"] = DBNull.Value;
                    rowContent.rowA2_M["perc"] = nuoviDati.a2Perc;
                    rowContent.rowA2_M["fisso"] = 0d;
                    rowContent.rowA2_M["metodoPag"] = nuoviDati.a2MetodoPag;
                    rowContent.rowA2_M["contoID"] = (nuoviDati.a2ContoID==null?DBNull.Value : (Object)nuoviDati.a2ContoID);
                    aggiornaNomiAdultiCliente(rowContent.rowA2_M, database);

                    //modifico il centro costo associato (se lo è!!):
                    if(rowContent.cCostoA2_M!=null)
                    {
                        // A2's cost centre is saved the same way as A1's, and any change in count
                        // is added to the flag.
                        int rimossiDa = rowContent.cCostoA2_M.selected.Count;
                        rowContent.cCostoA2_M.ragSocialeID = nuoviDati.ragSocialeID;
                        CentriCosto form2 = new CentriCosto();
                        form2.setParam(rowContent.cCostoA2_M);
                        form2.setDatabase(database);
                        form2.saveButton_Click(null, null);
                        //se ho dimostrato che il contenuto del centro di costo è cambiato, visualizzo il messaggino alla fine:
                        centriCostoRimossi |= (rimossiDa != rowContent.cCostoA2_M.selected.Count);
                    }
                }
                else
                {
                    //qui faccio il pulisci visto che è vuoto
                    rowContent.rowA2_M = null;
                    // Clears A2 when the split no longer calls for a separate second adult.
                    rowContent.cCostoA2_M = null;
                }
                //C - medesima cosa
                if(nuoviDati.clienteID!=null)
                {
                    //se il pagamento esisteva nel DB, aggiorno la copia originale altrimenti aggiorno/creo la copia modificabile
                    if (rowContent.rowC_M==null && rowContent.rowC_O != null)
                    {
                        // A client row is kept whenever the dialog returns a clienteID, whatever
                        // its percentage.
                        rowContent.rowC_M = rowContent.rowC_O.Table.NewRow();
                        rowContent.rowC_M.ItemArray = rowContent.rowC_O.ItemArray;
                    }
                    else if (rowContent.rowC_M==null)      //e anche rowC_O==null
                    {
                        // New client row cloned from the payment row, with document, holder and
                        // note reset as for the adults.
                        rowContent.rowC_M = rowPagamenti.Table.NewRow();
                        rowContent.rowC_M.ItemArray = rowPagamenti.ItemArray;
                        rowContent.rowC_M["intestatarioID"] = DBNull.Value;
                        rowContent.rowC_M["docID"] = DBNull.Value;
                        rowContent.rowC_M["note"] = "";
                    }
                    rowContent.rowC_M["ragSocialeID"] = nuoviDati.ragSocialeID;
                    rowContent.rowC_M["adulto1ID"] = DBNull.Value;
                    rowContent.rowC_M["adulto2ID"] = DBNull.Value;
                    rowContent.rowC_M["clienteID"] = nuoviDati.clienteID;
                    rowContent.rowC_M["perc"] = nuoviDati.cPerc;
                    // Only the client row takes a fixed amount in addition to a percentage.
                    rowContent.rowC_M["fisso"] = nuoviDati.cFisso;
                    rowContent.rowC_M["metodoPag"] = nuoviDati.cMetodoPag;
                    rowContent.rowC_M["contoID"] = (nuoviDati.cContoID == null ? DBNull.Value : (Object)nuoviDati.cContoID);
                    aggiornaNomiAdultiCliente(rowContent.rowC_M, database);

                    //modifico il centro costo associato (se lo è!!):
                    if (rowContent.cCostoC_M != null)
                    {
                        // The client's cost centre is saved with the new ragSocialeID, and any
                        // change in count is added to the flag.
                        int rimossiDa = rowContent.cCostoC_M.selected.Count;
                        rowContent.cCostoC_M.ragSocialeID = nuoviDati.ragSocialeID;
                        CentriCosto form2 = new CentriCosto();
                        form2.setParam(rowContent.cCostoC_M);
                        form2.setDatabase(database);
                        form2.saveButton_Click(null, null);
                        //se ho dimostrato che il contenuto del centro di costo è cambiato, visualizzo il messaggino alla fine:
                        centriCostoRimossi |= (rimossiDa != rowContent.cCostoC_M.selected.Count);
                    }
                }
                else
                {
                    //qui faccio il pulisci visto che è vuoto
                    rowContent.rowC_M = null;
                    // Clears the client row and its cost centre when the dialog returns no client.
                    rowContent.cCostoC_M = null;
                }

                // Runs only after all three _M rows are settled, so the totals reflect the final
                // set of payers.
                rowContent.aggiornaTotali();

                //...aggiorno la griglia
                reDrawPagamento();
                // Marks the selected row as modified in the grid's modify column.
                pagamentiDataGrid.SelectedRows[0].Cells["modify"].Value = true;

                //"freccia" aggiornata con versione modificata!
                if (rowContent.getNumIntestatari() > 1)
                {
                    // More than one payer shows the arrow image with Tag ">". A single payer gets
                    // the transparent image with an empty Tag.
                    pagamentiDataGrid["freccia", rowIndex].Value = InfoNido_Admin.Properties.Resources._1rightarrow_smallp;
                    pagamentiDataGrid["freccia", rowIndex].Tag = ">";
                }
                else
                {
                    pagamentiDataGrid["freccia", rowIndex].Value = InfoNido_Admin.Properties.Resources.cat_trasparent_10x;
                    pagamentiDataGrid["freccia", rowIndex].Tag = "";
                }

                //e lo importo se prima era separato
                if (eliminaDoppia)
                    pagamentiDataGrid_CellDoubleClick(pagamentiDataGrid, new DataGridViewCellEventArgs(this.tipo.Index, rowIndex));

                // One message covers every payer whose cost-centre selection changed while saving.
                if (centriCostoRimossi)
                    MessageBox.Show(InfoNido_Admin.Properties.Resources.pagamentiRimozioneCentriCosto, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Commits the edit of the pagato check box as soon as its content is clicked, so the new
        /// CheckState is applied without waiting for the cell to lose focus.
        /// </summary>
        private void pagamentiDataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //conferma subito la modifica della checkbox "pagato"
            if(e.ColumnIndex==pagato.Index)
            {
                this.pagamentiDataGrid.EndEdit();
            }
        }
        /// <summary>
        /// The range check discards header clicks (RowIndex -1) and any index past the last row.
        /// </summary>
        private void pagamentiDataGrid_CellClick(Object sender, DataGridViewCellEventArgs e)
        {
            //GESTIONE CLICK CELLA
            //se clicco su una cella che contiene il documento fiscale lo apro in modifica
            if (e.RowIndex < 0 || e.RowIndex >= this.pagamentiDataGrid.Rows.Count)
                return;

            // Only docFiscale cells with a Tag respond to clicks. An untagged cell has no
            // document.
            if (e.ColumnIndex == this.docFiscale.Index && (this.pagamentiDataGrid[e.ColumnIndex, e.RowIndex].Tag != null))
            {
                // A Tag of "-1" marks a row with several documents. The user is told to use each
                // payer's icon. Any other Tag is passed to modificaDocFiscale as the document's
                // identifier.
                if (this.pagamentiDataGrid[e.ColumnIndex, e.RowIndex].Tag.ToString() != "-1")
                {
                    //aggiungo il form documenti fiscali
                    this.modificaDocFiscale(this.pagamentiDataGrid[e.ColumnIndex, e.RowIndex].Tag.ToString());
                }
                else
                    MessageBox.Show("Per modificare i documenti fiscali, cliccare sulle icone relative al singolo intestatario.", titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Resets the cursor when leaving the grid, since MouseMove no longer fires once the
        /// pointer is outside it.
        /// </summary>
        private void pagamentiDataGrid_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }
        /// <summary>
        /// Shows a hand cursor only over a docFiscale cell that has a Tag. HitTest returns -1
        /// outside the cells, and the range check rejects that.
        /// </summary>
        private void pagamentiDataGrid_MouseMove(object sender, MouseEventArgs e)
        {
            //calcolo la cella per vedere se ha l'icona del documento e qualora metto il cursore a mano
            int nRow = this.pagamentiDataGrid.HitTest(e.X, e.Y).RowIndex;
            // Same hit test as the line above, repeated to get the column.
            int nCol = this.pagamentiDataGrid.HitTest(e.X, e.Y).ColumnIndex;
            if (nCol == this.docFiscale.Index && nRow >= 0 && nRow < this.pagamentiDataGrid.Rows.Count)
            {
                if (this.pagamentiDataGrid[nCol, nRow].Tag != null)
                    this.Cursor = Cursors.Hand;
                else
                    this.Cursor = Cursors.Arrow;
            }
            else
                this.Cursor = Cursors.Arrow;
        }
        /// <summary>
        /// While hovering, a tagged document cell shows the coloured icon. CellMouseLeave puts back
        /// the grey one.
        /// </summary>
        private void pagamentiDataGrid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == this.docFiscale.Index && e.RowIndex >= 0 && e.RowIndex < this.pagamentiDataGrid.Rows.Count)
            {
                if (this.pagamentiDataGrid[e.ColumnIndex, e.RowIndex].Tag != null)
                {
                    this.pagamentiDataGrid[e.ColumnIndex, e.RowIndex].Value = InfoNido_Admin.Properties.Resources.documents_16x;
                }
            }
        }
        /// <summary>
        /// Restores the grey document icon on tagged cells when the pointer leaves them.
        /// </summary>
        private void pagamentiDataGrid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == this.docFiscale.Index && e.RowIndex >= 0 && e.RowIndex < this.pagamentiDataGrid.Rows.Count)
            {
                if (this.pagamentiDataGrid[e.ColumnIndex, e.RowIndex].Tag != null)
                    this.pagamentiDataGrid[e.ColumnIndex, e.RowIndex].Value = InfoNido_Admin.Properties.Resources.documents_gray_16x;
            }
        }
        #endregion

        //--------------------------------
        //------  FUNZIONI EVENTI - COMBOBOX
        //--------------------------------
        #region FUNZIONI EVENTI - COMBOBOX
        private void comboBox_KeyDown(Object sender, KeyEventArgs e)
        {
            // Every key press is suppressed, which also marks the event handled, so no key press
            // reaches the combo box.
            e.SuppressKeyPress = true;
        }
        #endregion
    }
}
