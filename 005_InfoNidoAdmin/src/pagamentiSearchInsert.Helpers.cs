/*
 * Helper methods for the payments grid. Each grid row is either a payment row, where the boolean
 * cell "pagamento" is true and the Tag holds a rowPagContent, or a holder row with a rowIntContent
 * Tag; holder rows sit directly under their payment and share its "ID" cell value. Deleting and
 * restoring only flag rows in memory, redraw them and recompute the totals. The same grid feeds
 * the printable summary, and the filter combos and date pickers produce WHERE fragments for the
 * query. The totals are recomputed from the grid each time they are needed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;
using InfoNido;
using InfoAsiloStamp;

namespace InfoNido_Admin
{
    public partial class pagamentiSearchInsert
    {

        /// <summary>
        /// Copies every grid row, payment or holder, into an all-string table in grid order, then
        /// attaches it to the option together with the current filters and totals. Payment rows get
        /// period, name, quantity and amounts from their DataRow. Holder rows leave period and name
        /// null and carry the holder's name and gross share. The two kinds are told apart only by
        /// the "pagamento" cell.
        /// </summary>
        public StampOption getStampOption_StampaRiepilogativa(StampOption option)
        {

            // The columns are untyped, so every value added below is a preformatted string or
            // null.
            DataTable originalTable = new DataTable("pagamenti");
            originalTable.Columns.Add("periodo");
            originalTable.Columns.Add("nomeModServ");
            originalTable.Columns.Add("intestatario");
            originalTable.Columns.Add("quantita");
            originalTable.Columns.Add("totaleIvato");
            originalTable.Columns.Add("totaleScorporato");
            originalTable.Columns.Add("dataPagamento");
            originalTable.Columns.Add("pagato");
            originalTable.Columns.Add("note");
            originalTable.Columns.Add("docFiscale");

            int totRows = pagamentiDataGrid.Rows.Count;
            if (totRows > 0)
            {
                foreach (DataGridViewRow row in pagamentiDataGrid.Rows)
                {
                    string periodo, nomeModServ, intestatario, quantita, totaleIvato, totaleScorporato, dataPagamento, pagato, note, docFiscale;

                    if ((bool)row.Cells["pagamento"].Value)
                    {
                        rowPagContent rowContent = (rowPagContent)row.Tag;
                        DataRow rowPagamento = rowContent.getRowPagamento();

                        // The period is the start date as "dd/MM/yy"; when the end date differs it
                        // is appended on a second line, so single-day payments show one date only.
                        periodo = ((DateTime)rowPagamento["dataInizio"]).ToString("dd/MM/yy");
                        if (((DateTime)rowPagamento["dataInizio"]).CompareTo((DateTime)rowPagamento["dataFine"]) != 0)
                            periodo += "\n" + ((DateTime)rowPagamento["dataFine"]).ToString("dd/MM/yy");

                        // A service payment shows the service name. Otherwise the module name is
                        // used, followed by the module type in brackets unless tipo is "PB".
                        nomeModServ = !rowPagamento.IsNull("servizioID") ? rowPagamento["servizioNome"].ToString() : rowPagamento["moduloNome"].ToString() + (rowPagamento["tipo"].ToString() == "PB" ? "" : " (" + rowPagamento["moduloTipo"].ToString() + ")");
                        // Service payments of tipo "PS" get " (Erogazioni)" appended, after the
                        // service name chosen above.
                        nomeModServ += !rowPagamento.IsNull("servizioID") && rowPagamento["tipo"].ToString() == "PS" ? " (Erogazioni)" : "";

                        // A null ID on the selected holder item is the all-holders view, where the
                        // holder must be spelled out on the payment line itself.
                        if (((objIntPagItem)intestatarioCoBox.SelectedItem).ID == null)
                        { // Utilizzo l'esploso dell'intestatario nella lista o indico il numero di intestatari
                            // With exactly one holder the name comes from adult 1, else from a
                            // non-empty company name, else from the client's first and last name.
                            // With more holders only the count is shown, for example "2
                            // intestatari".
                            intestatario = rowContent.getNumIntestatari() == 1 ? (!rowPagamento.IsNull("adulto1ID") ? rowPagamento["adulto1Nome"].ToString() + " " + rowPagamento["adulto1Cognome"].ToString() : (!rowPagamento.IsNull("ragioneSociale") && rowPagamento["ragioneSociale"].ToString().Length > 0 ? rowPagamento["ragioneSociale"].ToString() : rowPagamento["clienteNome"].ToString() + " " + rowPagamento["clienteCognome"].ToString())) : rowContent.getNumIntestatari() + " intestatari";
                            // The second adult is appended after a comma only in the single-holder
                            // case.
                            intestatario += rowContent.getNumIntestatari() == 1 && !rowPagamento.IsNull("adulto2ID") ? ", " + rowPagamento["adulto2Nome"].ToString() + " " + rowPagamento["adulto2Cognome"].ToString() : "";
                        }
                        else
                        {
                            // With a specific holder selected the payment line carries no holder
                            // text.
                            intestatario = null;
                        }

                        totaleIvato = rowContent.getTotaleIvato().ToString("#,##0.00");
                        // The net amount is printed only when it differs from the gross one. For
                        // example, net 100 and gross 122 give "100.00 +Iva", with separators from
                        // the current culture.
                        totaleScorporato = rowContent.getTotale() != rowContent.getTotaleIvato() ? rowContent.getTotale().ToString("#,##0.00 +Iva") : null;

                        // qta is parsed from its string form and reprinted with two decimals, so a
                        // value of 3 becomes "3.00".
                        quantita = decimal.Parse(rowPagamento["qta"].ToString()).ToString("0.00");
                    }
                    else
                    {
                        rowIntContent rowContent = (rowIntContent)row.Tag;
                        DataRow rowIntestatario = rowContent.row;

                        periodo = null;
                        nomeModServ = null;
                        // Same name rules as the single-holder payment case, read from the
                        // holder's own row.
                        intestatario = !rowIntestatario.IsNull("adulto1ID") ? rowIntestatario["adulto1Nome"].ToString() + " " + rowIntestatario["adulto1Cognome"].ToString() : (!rowIntestatario.IsNull("ragioneSociale") && rowIntestatario["ragioneSociale"].ToString().Length > 0 ? rowIntestatario["ragioneSociale"].ToString() : rowIntestatario["clienteNome"].ToString() + " " + rowIntestatario["clienteCognome"].ToString());
                        intestatario += !rowIntestatario.IsNull("adulto2ID") ? ", " + rowIntestatario["adulto2Nome"].ToString() + " " + rowIntestatario["adulto2Cognome"].ToString() : "";
                        decimal percEco = decimal.Parse(rowIntestatario["perc"].ToString());
                        // The share is shown only when it is neither 0 nor 100. A perc of 50
                        // appends " (50%)".
                        intestatario += percEco != 0 && percEco != 100 ? " (" + percEco.ToString("0") + "%)" : "";

                        totaleIvato = decimal.Parse(rowIntestatario["prezzoTotaleIvato"].ToString()).ToString("#,##0.00");
                        totaleScorporato = null;

                        // Holder rows have no quantity of their own.
                        quantita = ""; // vuoto
                    }

                    // A null cell becomes an empty string instead of throwing on ToString.
                    dataPagamento = (row.Cells["dataPagamento"].Value ?? "").ToString();
                    // The encoding is "1" paid, "0" not paid, "2" partially paid. A plain checkbox
                    // maps its bool value. A three-state cell maps its PagatoState, and any other
                    // state keeps the default "0".
                    pagato = "0";
                    if (!((DataGridViewCheckBoxCell)row.Cells["pagato"]).ThreeState)
                        pagato = (bool)row.Cells["pagato"].Value ? "1" : "0";
                    else if ((PagatoState)((DataGridViewCheckBoxCell)row.Cells["pagato"]).Value == PagatoState.Pagato)
                        pagato = "1";
                    else if ((PagatoState)((DataGridViewCheckBoxCell)row.Cells["pagato"]).Value == PagatoState.NonPagato)
                        pagato = "0";
                    else if ((PagatoState)((DataGridViewCheckBoxCell)row.Cells["pagato"]).Value == PagatoState.Parzialmente)
                        pagato = "2";
                    note = (row.Cells["note"].Value ?? "").ToString();
                    // The flag depends only on whether the docFiscale cell has a Tag, not on its
                    // value.
                    docFiscale = row.Cells["docFiscale"].Tag != null ? "1" : "0";

                    // The array order must match the column order declared above.
                    originalTable.Rows.Add(new string[] { periodo, nomeModServ, intestatario, quantita, totaleIvato, totaleScorporato, dataPagamento, pagato, note, docFiscale });
                }
            }

            // The custom range is rendered as two short dates separated by a space; otherwise the
            // text of the selected period item is used.
            string filtroPeriodo = !periodoRButton.Checked ? dalDTPicker.Value.ToShortDateString() + " " + alDTPicker.Value.ToShortDateString() : periodoComboBox.SelectedItem.ToString();
            // aggiornaTotali(false) computes the totals without touching the total labels,
            // tooltips or text boxes.
            option.singleParam = new PagamentiParam(this.getSelectedBimboID(), tipoCoBox.SelectedItem.ToString(), intestatarioCoBox.SelectedItem.ToString(), filtroPeriodo, originalTable, this.aggiornaTotali(false));

            return option;
        }

        /// <summary>
        /// Marks the selected payment and its holder rows as deleted in memory only, striking
        /// through their date and note cells. Returns true only when a payment changed from not
        /// deleted to deleted. A selection that is not exactly one row, or a payment already
        /// marked, returns false without a message.
        /// </summary>
        public bool delSelectedPagamento()
        {
            // Deletion is refused while the grid is filtered to a single holder.
            if (((objIntPagItem)(intestatarioCoBox.SelectedItem)).ID != null) {
                MessageBox.Show("Per eliminare un pagamento passare alla visualizzazione di tutti gli intestatari, selezionare la riga del pagamento quindi riprovare.", titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Only this case gets a message. With zero or several selected rows the method falls
            // through to the final return false.
            if (pagamentiDataGrid.SelectedRows.Count == 1 && !(bool)pagamentiDataGrid.SelectedRows[0].Cells["pagamento"].Value) {
                MessageBox.Show("Selezionare la riga di un pagamento quindi riprovare.", titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // Guarding on pagEliminato keeps a second delete from repeating the work and swapping
            // the parent form's button again.
            if (pagamentiDataGrid.SelectedRows.Count == 1 && !((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag).pagEliminato) {
                int rowIndex = pagamentiDataGrid.SelectedRows[0].Index;
                // Setting the modify cell lets the changed payment be found when changes are
                // saved.
                pagamentiDataGrid.SelectedRows[0].Cells["modify"].Value = true; // segno che il pagamento è stato modificato
                ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag).pagEliminato = true; // segno che il pagamento è stato "eliminato"
                pagamentiDataGrid.Rows[rowIndex].Cells["dataPagamento"].Style.Font = new Font(pagamentiDataGrid.DefaultCellStyle.Font, FontStyle.Strikeout);
                pagamentiDataGrid.Rows[rowIndex].Cells["note"].Style.Font = new Font(pagamentiDataGrid.DefaultCellStyle.Font, FontStyle.Strikeout);

                // Holder rows follow their payment and share its ID. Only the three rows after the
                // payment are checked, each one independently.
                if (rowIndex + 1 < pagamentiDataGrid.Rows.Count && pagamentiDataGrid["ID", rowIndex + 1].Value.ToString() == pagamentiDataGrid["ID", rowIndex].Value.ToString()) { // la riga successiva è un intestatario collegato al pagamento eliminato
                    ((rowIntContent)pagamentiDataGrid.Rows[rowIndex + 1].Tag).pagEliminato = true; // segno che il pagamento è stato "eliminato" (verrà riconosciuto dalla DB in update)
                    pagamentiDataGrid.Rows[rowIndex + 1].Cells["dataPagamento"].Style.Font = new Font(pagamentiDataGrid.DefaultCellStyle.Font, FontStyle.Strikeout);
                    pagamentiDataGrid.Rows[rowIndex + 1].Cells["note"].Style.Font = new Font(pagamentiDataGrid.DefaultCellStyle.Font, FontStyle.Strikeout);
                }
                if (rowIndex + 2 < pagamentiDataGrid.Rows.Count && pagamentiDataGrid["ID", rowIndex + 2].Value.ToString() == pagamentiDataGrid["ID", rowIndex].Value.ToString()) { // la riga successiva è un intestatario collegato al pagamento eliminato
                    ((rowIntContent)pagamentiDataGrid.Rows[rowIndex + 2].Tag).pagEliminato = true; // segno che il pagamento è stato "eliminato" (verrà riconosciuto dalla DB in update)
                    pagamentiDataGrid.Rows[rowIndex + 2].Cells["dataPagamento"].Style.Font = new Font(pagamentiDataGrid.DefaultCellStyle.Font, FontStyle.Strikeout);
                    pagamentiDataGrid.Rows[rowIndex + 2].Cells["note"].Style.Font = new Font(pagamentiDataGrid.DefaultCellStyle.Font, FontStyle.Strikeout);
                }
                if (rowIndex + 3 < pagamentiDataGrid.Rows.Count && pagamentiDataGrid["ID", rowIndex + 3].Value.ToString() == pagamentiDataGrid["ID", rowIndex].Value.ToString()) { // la riga successiva è un intestatario collegato al pagamento eliminato
                    ((rowIntContent)pagamentiDataGrid.Rows[rowIndex + 3].Tag).pagEliminato = true; // segno che il pagamento è stato "eliminato" (verrà riconosciuto dalla DB in update)
                    pagamentiDataGrid.Rows[rowIndex + 3].Cells["dataPagamento"].Style.Font = new Font(pagamentiDataGrid.DefaultCellStyle.Font, FontStyle.Strikeout);
                    pagamentiDataGrid.Rows[rowIndex + 3].Cells["note"].Style.Font = new Font(pagamentiDataGrid.DefaultCellStyle.Font, FontStyle.Strikeout);
                }
                // Redrawing, recomputing the totals and switching the parent form to its restore
                // action keep the screen in step with the new flag.
                reDrawPagamento();
                aggiornaTotali(true);
                formPadre.setRipristina();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirrors delSelectedPagamento. It clears pagEliminato on the selected payment and the
        /// same three following rows with a matching ID, puts the default font back, redraws,
        /// recomputes the totals and switches the parent form back to its delete action. Returns
        /// false when the selection is not exactly one deleted payment.
        /// </summary>
        public bool ripristinaSelectedPagamento()
        {
            // The Tag is cast to rowPagContent before any check on the "pagamento" cell, so the
            // single selected row is expected to be a payment row.
            if (pagamentiDataGrid.SelectedRows.Count == 1 && ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag).pagEliminato) {
                int rowIndex = pagamentiDataGrid.SelectedRows[0].Index;
                ((rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag).pagEliminato = false;
                pagamentiDataGrid.Rows[rowIndex].Cells["dataPagamento"].Style.Font = pagamentiDataGrid.DefaultCellStyle.Font;
                pagamentiDataGrid.Rows[rowIndex].Cells["note"].Style.Font = pagamentiDataGrid.DefaultCellStyle.Font;

                if (rowIndex + 1 < pagamentiDataGrid.Rows.Count && pagamentiDataGrid["ID", rowIndex + 1].Value.ToString() == pagamentiDataGrid["ID", rowIndex].Value.ToString()) { // la riga successiva è un intestatario collegato al pagamento
                    ((rowIntContent)pagamentiDataGrid.Rows[rowIndex + 1].Tag).pagEliminato = false;
                    pagamentiDataGrid.Rows[rowIndex + 1].Cells["dataPagamento"].Style.Font = pagamentiDataGrid.DefaultCellStyle.Font;
                    pagamentiDataGrid.Rows[rowIndex + 1].Cells["note"].Style.Font = pagamentiDataGrid.DefaultCellStyle.Font;
                }
                if (rowIndex + 2 < pagamentiDataGrid.Rows.Count && pagamentiDataGrid["ID", rowIndex + 2].Value.ToString() == pagamentiDataGrid["ID", rowIndex].Value.ToString()) { // la riga successiva è un intestatario collegato al pagamento
                    ((rowIntContent)pagamentiDataGrid.Rows[rowIndex + 2].Tag).pagEliminato = false;
                    pagamentiDataGrid.Rows[rowIndex + 2].Cells["dataPagamento"].Style.Font = pagamentiDataGrid.DefaultCellStyle.Font;
                    pagamentiDataGrid.Rows[rowIndex + 2].Cells["note"].Style.Font = pagamentiDataGrid.DefaultCellStyle.Font;
                }
                if (rowIndex + 3 < pagamentiDataGrid.Rows.Count && pagamentiDataGrid["ID", rowIndex + 3].Value.ToString() == pagamentiDataGrid["ID", rowIndex].Value.ToString()) { // la riga successiva è un intestatario collegato al pagamento
                    ((rowIntContent)pagamentiDataGrid.Rows[rowIndex + 3].Tag).pagEliminato = false;
                    pagamentiDataGrid.Rows[rowIndex + 3].Cells["dataPagamento"].Style.Font = pagamentiDataGrid.DefaultCellStyle.Font;
                    pagamentiDataGrid.Rows[rowIndex + 3].Cells["note"].Style.Font = pagamentiDataGrid.DefaultCellStyle.Font;
                }
                reDrawPagamento();
                aggiornaTotali(true);
                formPadre.setElimina();
                return true;
            }

            return false;
        }

        /**************************
        * Salvataggio in OpzioniUtils dei filtri per la ricerca
        * per ripristinarli alla prossima apertura della sezione
        */
        public void saveFiltriRicerca()
        {
            // "-1" records that the custom date range was active. Otherwise the index of the
            // selected period item is stored. Both dates are always saved, even when the range is
            // not active.
            OpzioniUtils.setValue("pagamenti", "f_periodo", dalAlRButton.Checked ? "-1" : periodoComboBox.SelectedIndex.ToString());
            OpzioniUtils.setValue("pagamenti", "f_dataInizio", dalDTPicker.Value.ToShortDateString());
            OpzioniUtils.setValue("pagamenti", "f_dataFine", alDTPicker.Value.ToShortDateString());
        }
        
        /// <summary>
        /// Builds a WHERE fragment on dataInizio and dataFine. Every non-empty result starts with
        /// "AND " and ends with a space so it can be appended to a query. Index 0 and any index not
        /// handled return an empty string, which means no date filter. bimboID is used only by the
        /// active-contract case.
        /// </summary>
        private string getStringFilterPeriodo(string bimboID)
        {
            string temp = "";

            // Filtra per Periodo
            if (periodoRButton.Checked)
            { // Selezionato "Periodo"
                if (periodoComboBox.SelectedIndex == 1)
                { // Contratto attivo
                    // Looks up the child's contract that covers today. Its start and end become
                    // the bounds of the overlap test below.
                    MySqlCommand command = new MySqlCommand("SELECT c.dataInizio, c.dataFine FROM contratti AS c WHERE c.bimboID=?bimboID AND c.dataInizio<=CURRENT_DATE AND c.dataFine>=CURRENT_DATE");
                    command.Parameters.AddWithValue("?bimboID", bimboID);
                    InfoNidoResult result = database.getResult(command);

                    // These defaults stay in place when no contract, or more than one, is found.
                    // The test then requires dataInizio on or before 1001-01-01 and dataFine on or
                    // after 9998-01-01.
                    string max = "9998-01-01";
                    string min = "1001-01-01";
                    if (result.dataTable.Rows.Count == 1)
                    {
                        DateTime dtI = (DateTime)result.dataTable.Rows[0]["dataInizio"];
                        // In this branch max holds the contract start and min holds the contract
                        // end. Both are written as yyyy-MM-dd so the literal does not depend on
                        // the culture.
                        max = dtI.Year.ToString("0000") + "-" + dtI.Month.ToString("00") + "-" + dtI.Day.ToString("00");
                        DateTime dtF = (DateTime)result.dataTable.Rows[0]["dataFine"];
                        min = dtF.Year.ToString("0000") + "-" + dtF.Month.ToString("00") + "-" + dtF.Day.ToString("00");
                    }
                    // A record overlaps the contract when it starts on or before the contract end
                    // and ends on or after the contract start.
                    temp = "AND dataInizio<='" + min + "' AND dataFine>='" + max + "' ";
                }
                else if (periodoComboBox.SelectedIndex == 2)
                { // Ultimo anno
                    // Keeps records that overlap the span from one year ago to today, computed by
                    // MySQL from CURRENT_DATE.
                    temp = "AND dataInizio<=CURRENT_DATE AND dataFine>=DATE_SUB(CURRENT_DATE, INTERVAL '1-0' YEAR_MONTH) ";
                }
                else if (periodoComboBox.SelectedIndex == 3)
                { // 3 mesi
                    temp = "AND dataInizio<=CURRENT_DATE AND dataFine>=DATE_SUB(CURRENT_DATE, INTERVAL '0-3' YEAR_MONTH) ";
                }
                else if (periodoComboBox.SelectedIndex == 4)
                { // 1 mese
                    temp = "AND dataInizio<=CURRENT_DATE AND dataFine>=DATE_SUB(CURRENT_DATE, INTERVAL '0-1' YEAR_MONTH) ";
                }
                else if (periodoComboBox.SelectedIndex == 5)
                { // Mese corrente
                    // Overlap with the current calendar month, from its first day built with
                    // DATE_FORMAT to LAST_DAY.
                    temp = "AND dataInizio<=LAST_DAY(CURRENT_DATE) AND dataFine>=CAST(DATE_FORMAT(CURRENT_DATE ,'%Y-%m-01') as DATE) ";
                }
            }
            else
            { // selezionato "Dal" "Al"
                // Uses the same overlap test as the contract case. Placeholders are swapped for
                // yyyy-MM-dd dates taken from the two pickers.
                temp = "AND dataInizio<='#dataFine' AND dataFine>='#dataInizio' ";
                temp = temp.Replace("#dataInizio", dalDTPicker.Value.Year.ToString("0000") + "-" + dalDTPicker.Value.Month.ToString("00") + "-" + dalDTPicker.Value.Day.ToString("00"));
                temp = temp.Replace("#dataFine", alDTPicker.Value.Year.ToString("0000") + "-" + alDTPicker.Value.Month.ToString("00") + "-" + alDTPicker.Value.Day.ToString("00"));
            }

            return temp;
        }

        /// <summary>
        /// Returns an empty string when nothing is selected or the item has neither ID. When both
        /// IDs are set, the module condition wins because it is assigned second. The fragment uses
        /// the alias p, which the query must define.
        /// </summary>
        private string getStringFilterTipo()
        {
            string temp = "";

            // Filtra per Tipo (servizio/modulo)
            if (tipoCoBox.SelectedItem != null)
            {
                objTipoPagItem tipo = (objTipoPagItem)tipoCoBox.SelectedItem;
                if (tipo.servizioID != null)
                {
                    temp = "AND p.servizioID=" + tipo.servizioID + " AND p.tipo='" + tipo.tipo + "' ";
                }
                if (tipo.moduloID != null)
                {
                    temp = "AND p.moduloID=" + tipo.moduloID + " AND p.tipo='" + tipo.tipo + "' ";
                }
            }

            return temp;
        }

        /// <summary>
        /// A null ID is the all-holders entry and adds no condition. An adult ID matches either
        /// adult slot of the holder row, alias i. A non-adult ID matches clienteID.
        /// </summary>
        private string getStringFilterIntestatario()
        {
            string temp = "";

            // Filtra per Intestatario (adulto/cliente)
            if (intestatarioCoBox.SelectedItem != null)
            {
                objIntPagItem intestatario = (objIntPagItem)intestatarioCoBox.SelectedItem;
                if (intestatario.ID != null && intestatario.adulto)
                {
                    temp = "AND (i.adulto1ID=" + intestatario.ID + " OR i.adulto2ID=" + intestatario.ID + ") ";
                }
                if (intestatario.ID != null && !intestatario.adulto)
                {
                    temp = "AND i.clienteID=" + intestatario.ID + " ";
                }
            }

            return temp;
        }

        /********************************
        * Scorre tutte le righe della griglia e aggiorna il contatore dei pagamenti presenti e
        * il conteggio totale dei pagamenti non pagati e pagati.
        */
        private PagamentiUtils.TotaliPagamenti aggiornaTotali(bool aggiornaVisualizzazione)
        {
            int totPagamenti = 0;
            PagamentiUtils.TotaliPagamenti totaliPag = new PagamentiUtils.TotaliPagamenti(true);

            foreach (DataGridViewRow row in pagamentiDataGrid.Rows)
            {
                if ((bool)row.Cells["pagamento"].Value && !((rowPagContent)row.Tag).pagEliminato)
                {
                    totPagamenti += 1;

                    // Index 0 of the array is the net amount, index 1 the VAT and index 2 the
                    // gross amount. The same layout holds for getTotNonPagati.
                    totaliPag.pagati += ((rowPagContent)row.Tag).getTotPagati()[0];
                    totaliPag.pagatiIva += ((rowPagContent)row.Tag).getTotPagati()[1];
                    totaliPag.pagatiIvati += ((rowPagContent)row.Tag).getTotPagati()[2];

                    totaliPag.nonPagati += ((rowPagContent)row.Tag).getTotNonPagati()[0];
                    totaliPag.nonPagatiIva += ((rowPagContent)row.Tag).getTotNonPagati()[1];
                    totaliPag.nonPagatiIvati += ((rowPagContent)row.Tag).getTotNonPagati()[2];
                }
            }

            if (aggiornaVisualizzazione)
            {
                // All old tooltips are removed first, because a tooltip is set again only when net
                // and gross differ.
                tipTotali.RemoveAll();

                totPagamentiLabel.Text = totPagamenti.ToString();
                totalePagatiTBox.Text = totaliPag.pagatiIvati.ToString("€ #,##0.00");
                // For example, paid net 100 and gross 122 show "€ 122.00" in the box and "€ 100.00
                // +Iva" in its tooltip.
                if (totaliPag.pagati != totaliPag.pagatiIvati) // Visualizzo il Totale scorporato del pagato
                    tipTotali.SetToolTip(totalePagatiTBox, totaliPag.pagati.ToString("€ #,##0.00 +Iva"));
                totaleNonPagatiTBox.Text = totaliPag.nonPagatiIvati.ToString("€ #,##0.00");
                if (totaliPag.nonPagati != totaliPag.nonPagatiIvati) // Visualizzo il Totale scorporato del non pagato
                    tipTotali.SetToolTip(totaleNonPagatiTBox, totaliPag.nonPagati.ToString("€ #,##0.00 +Iva"));
                totaleTBox.Text = (totaliPag.pagatiIvati + totaliPag.nonPagatiIvati).ToString("€ #,##0.00");
                if (totaliPag.pagati + totaliPag.nonPagati != totaliPag.pagatiIvati + totaliPag.nonPagatiIvati) // Visualizzo il Totale scorporato complessivo
                    tipTotali.SetToolTip(totaleTBox, (totaliPag.pagati + totaliPag.nonPagati).ToString("€ #,##0.00 +Iva"));
            }

            return totaliPag;
        }

        /********************
         * Segna le voci di un pagamento ora disabilitato per gli aggiornamenti automatici
         * */
        private void setModificato()
        {
            vociPrezzoUDown.BackColor = Color.Yellow;
            tipVoci.SetToolTip(vociPrezzoUDown, Properties.Resources.pagamentiContAutoDisabilitato);
            vociQuantitaUDown.BackColor = Color.Yellow;
            tipVoci.SetToolTip(vociQuantitaUDown, Properties.Resources.pagamentiContAutoDisabilitato);
        }
        private void resetModificato()
        {
            // RemoveAll clears every tooltip held by tipVoci, not only the two set by
            // setModificato.
            tipVoci.RemoveAll();
            vociPrezzoUDown.BackColor = Color.White;
            vociQuantitaUDown.BackColor = Color.White;
        }

        /// <summary>
        /// Returns true when the holder combo already lists an item with this ID and the same adult
        /// or client kind. Items with a null ID are skipped, so the all-holders entry never
        /// matches.
        /// </summary>
        private bool intestatarioPres(string ID, bool adulto)
        {
            foreach (object item in intestatarioCoBox.Items)
            {
                if (((objIntPagItem)item).ID != null && ((objIntPagItem)item).ID.CompareTo(ID) == 0 && ((objIntPagItem)item).adulto == adulto)
                {
                    return true;
                }
            }
            return false;
        }

        /*************************************
         * Aggiorna la visualizzazione del pagamento partendo dalla riga passata e
         * dalle righe sottostanti.
         */
        private void reDrawPagamento()
        {
            // Requires at least one selected row; only the first one is redrawn.
            reDrawPagamento(pagamentiDataGrid.SelectedRows[0].Index);
        }
        /// <summary>
        /// Accepts a payment row or one of its holder rows. It repaints the payment and refreshes
        /// the "pagato" checkbox of up to three following holder rows from their DataRow.
        /// </summary>
        private void reDrawPagamento(int index)
        {
            // Se ho selezionato una riga intestatario, risalgo alla riga del pagamento
            if (!(bool)pagamentiDataGrid["pagamento", index].Value)
            {
                // Walks up at most three rows to find the payment. If none is found the index
                // stays unchanged, and the row is treated as the payment.
                if (index - 1 >= 0 && (bool)pagamentiDataGrid["pagamento", index - 1].Value)
                    index--;
                else if (index - 2 >= 0 && (bool)pagamentiDataGrid["pagamento", index - 2].Value)
                    index -= 2;
                else if (index - 3 >= 0 && (bool)pagamentiDataGrid["pagamento", index - 3].Value)
                    index -= 3;
            }

            pagamentiDataGrid.InvalidateRow(index);
            // The flag is raised only while the holder cells below are written by code, and is
            // lowered at the end.
            pagamentiDataGrid_SoftwareState = true;
            if (index + 1 < pagamentiDataGrid.Rows.Count && pagamentiDataGrid["ID", index + 1].Value.ToString() == pagamentiDataGrid["ID", index].Value.ToString())
            { // la riga successiva è un intestatario collegato al pagamento
                // The checkbox becomes true only when the stored value is exactly "1". Any other
                // value, such as "2", shows as unchecked.
                pagamentiDataGrid["pagato", index + 1].Value = ((rowIntContent)pagamentiDataGrid.Rows[index + 1].Tag).row["pagato"].ToString() == "1";
                pagamentiDataGrid.InvalidateRow(index + 1);
            }
            if (index + 2 < pagamentiDataGrid.Rows.Count && pagamentiDataGrid["ID", index + 2].Value.ToString() == pagamentiDataGrid["ID", index].Value.ToString())
            { // la riga successiva è un intestatario collegato al pagamento
                pagamentiDataGrid["pagato", index + 2].Value = ((rowIntContent)pagamentiDataGrid.Rows[index + 2].Tag).row["pagato"].ToString() == "1";
                pagamentiDataGrid.InvalidateRow(index + 2);
            }
            if (index + 3 < pagamentiDataGrid.Rows.Count && pagamentiDataGrid["ID", index + 3].Value.ToString() == pagamentiDataGrid["ID", index].Value.ToString())
            { // la riga successiva è un intestatario collegato al pagamento
                pagamentiDataGrid["pagato", index + 3].Value = ((rowIntContent)pagamentiDataGrid.Rows[index + 3].Tag).row["pagato"].ToString() == "1";
                pagamentiDataGrid.InvalidateRow(index + 3);
            }
            pagamentiDataGrid_SoftwareState = false;
        }

        /********************
         * Se ho aggiornato la quantita o la data fine cambiano i conteggi automatici 
         * del pagamento
         * */
        private void aggiornaConteggiAutomaticiPagamento()
        {
            rowPagContent rowContent = (rowPagContent)pagamentiDataGrid.SelectedRows[0].Tag;
            DataRow rowPagamento = rowContent.getRowPagamento(); // questo è un riferimento!

            if (rowPagamento["tipo"].ToString() == "PS" && rowPagamento["modificato"].ToString() == "0")
            { // Pagamento per servizio attivo e Pagamento automatico (non ancora confermato dall'utente)
                // The service and module branches are independent. A row with both IDs would have
                // the module result written last.
                if (!rowPagamento.IsNull("servizioID"))
                {
                    // Calcolo e imposto quantità e prezzo del servizio
                    DocFiscaliUtils.QtaServizio qtaServizio = DocFiscaliUtils.calcoloQtaErogazioniServizio(database, rowPagamento["bimboID"].ToString(), rowPagamento["servizioID"].ToString(), vociDataInizioDTPicker.Value, vociDataFineDTPicker.Value);
                    rowContent.impostaQta(qtaServizio.qta);
                    rowContent.impostaPrezzo(qtaServizio.prezzo);
                    rowContent.impostaReport(DocFiscaliUtils.qtaServizioStructToXml(qtaServizio, true));
                    // visualizzo la modifica
                    changingSelectedRow = true;
                    vociQuantitaUDown.Value = qtaServizio.qta;
                    vociPrezzoUDown.Value = qtaServizio.prezzo;
                    changingSelectedRow = false;
                }
                if (!rowPagamento.IsNull("moduloID"))
                {
                    // Calcolo e imposto quantità e prezzo del modulo
                    DocFiscaliUtils.TotPresenze presenze = DocFiscaliUtils.calcoloQtaErogazioniModulo(database, rowPagamento["bimboID"].ToString(), vociDataInizioDTPicker.Value, vociDataFineDTPicker.Value);
                    rowContent.impostaQta(presenze.qta);
                    rowContent.impostaPrezzo(presenze.prezzo);
                    rowContent.impostaReport(DocFiscaliUtils.totPresenzeStructToXml(presenze, true));
                    // visualizzo la modifica
                    changingSelectedRow = true;
                    vociQuantitaUDown.Value = presenze.qta;
                    vociPrezzoUDown.Value = presenze.prezzo;
                    changingSelectedRow = false;
                }
            }
        }

        /// <summary>
        /// Returns the tID of the selected type item, or null when nothing is selected. selectTipo
        /// takes this value to restore the same entry.
        /// </summary>
        private string getSelectedTipo()
        {
            if (tipoCoBox.SelectedItem != null)
            {
                return ((objTipoPagItem)tipoCoBox.SelectedItem).tID;
            }
            return null;
        }

        /// <summary>
        /// Selects the first item whose tID equals the given one by string comparison. When none
        /// matches, including a null tID with no null entry, it falls back to the first item.
        /// </summary>
        private void selectTipo(string tID)
        {
            for (int i = 0; i < tipoCoBox.Items.Count; i++)
            {
                if (((objTipoPagItem)tipoCoBox.Items[i]).tID == tID)
                {
                    tipoCoBox.SelectedIndex = i;
                    return;
                }
            }
            tipoCoBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Same round trip as getSelectedTipo, for the holder combo.
        /// </summary>
        private string getSelectedIntestatario()
        {
            if (intestatarioCoBox.SelectedItem != null)
            {
                return ((objIntPagItem)intestatarioCoBox.SelectedItem).tID;
            }
            return null;
        }

        /// <summary>
        /// Falls back to index 0 when no holder item has the given tID.
        /// </summary>
        private void selectIntestatario(string tID)
        {
            for (int i = 0; i < intestatarioCoBox.Items.Count; i++)
            {
                if (((objIntPagItem)intestatarioCoBox.Items[i]).tID == tID)
                {
                    intestatarioCoBox.SelectedIndex = i;
                    return;
                }
            }
            intestatarioCoBox.SelectedIndex = 0;
        }

        /********************
         * Vede se i nomi degli adulti sono cambiati rispetto a quelli inseriti
         * in una riga ottenuta da un left join da queste tabelle
         * */
        private void aggiornaNomiAdultiCliente(DataRow row, InfoNidoDB database)
        {
            if (row == null)
                return;

            if (!row.IsNull("adulto1ID"))
            {
                MySqlCommand command = new MySqlCommand("SELECT nome, cognome FROM adulti WHERE ID=?ID");
                command.Parameters.AddWithValue("?ID", row["adulto1ID"].ToString());
                InfoNidoResult risNomiAdulti = database.getResult(command);
                if (risNomiAdulti.dataTable.Rows.Count > 0)
                {
                    row["adulto1Nome"] = risNomiAdulti.dataTable.Rows[0]["nome"].ToString();
                    row["adulto1Cognome"] = risNomiAdulti.dataTable.Rows[0]["cognome"].ToString();
                }
            }
            if (!row.IsNull("adulto2ID"))
            {
                MySqlCommand command = new MySqlCommand("SELECT nome, cognome FROM adulti WHERE ID=?ID");
                command.Parameters.AddWithValue("?ID", row["adulto2ID"].ToString());
                InfoNidoResult risNomiAdulti = database.getResult(command);
                if (risNomiAdulti.dataTable.Rows.Count > 0)
                {
                    row["adulto2Nome"] = risNomiAdulti.dataTable.Rows[0]["nome"].ToString();
                    row["adulto2Cognome"] = risNomiAdulti.dataTable.Rows[0]["cognome"].ToString();
                }
            }
            if (!row.IsNull("clienteID"))
            {
                // The client lookup also refreshes ragioneSociale, which the name rules prefer
                // over first and last name when it is not empty.
                MySqlCommand command = new MySqlCommand("SELECT * FROM clientiFornitori WHERE ID=?ID");
                command.Parameters.AddWithValue("?ID", row["clienteID"].ToString());
                InfoNidoResult risNomiAdulti = database.getResult(command);
                if (risNomiAdulti.dataTable.Rows.Count > 0)
                {
                    row["clienteNome"] = risNomiAdulti.dataTable.Rows[0]["nome"].ToString();
                    row["clienteCognome"] = risNomiAdulti.dataTable.Rows[0]["cognome"].ToString();
                    row["ragioneSociale"] = risNomiAdulti.dataTable.Rows[0]["ragioneSociale"].ToString();
                }
            }
        }

        /********************
         * Se il pagamento è afferente a un doc fiscale feci in fase di visualizzazione devo creare una copia
         * del documento per vedere se il documento stesso è stato cambiato rispetto al momento della creazione
         * e, nel caso, segnalarlo.
         * 
         * 
         * return true se sono state rilevato delle variazioni negli importi o nei dati fiscali
         * */
        private bool findVariazioniDocFiscale(DataRow rowM, DataRow rowO)
        {
            bool variazioni = false;

            if (!rowO.IsNull("docID"))
            { // Originale in stato di pagato

                //Controllo tutti i campi
                for (int c = 0; c < rowO.ItemArray.Length; c++)
                {
                    //Visto che aggiorno il campo pagato non devo controllare tutti i campi della tabella pagamenti
                    if (rowO.Table.Columns[c].ColumnName != "pagato" && rowO.Table.Columns[c].ColumnName != "dataPagamento" && rowO.Table.Columns[c].ColumnName != "note")
                        variazioni |= (!rowM.IsNull(c) ^ !rowO.IsNull(c)) || (!rowM.IsNull(c) && !rowO.IsNull(c) ? rowM[c].ToString() != rowO[c].ToString() : false);
                }
            }

            return variazioni;
        }

    }
}
