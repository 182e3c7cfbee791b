/*
 * A Windows Forms control that edits a contract's lines in the servizi grid, with one row per
 * module or service and hidden columns for IDs and for a third-party charge shown in the panel
 * below. setListaServizi fills the grid from contrattiModuli and contrattiServizi, addNewModulo
 * and addServizio add catalogue rows, and servizi_CellValueChanged validates edits into ErrorText,
 * which checkError reads. servizi_SelectionChanged copies the selected row into the panel, and the
 * panel handlers write back to that row unless changingSelectedRow is set. saveServizi runs as a
 * preview pass that stores dates in dateAggiornamento and as a writing pass that reads them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using InfoAsiloComponents;
using InfoNido;
using MySql.Data.MySqlClient;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin
{
    public class contrattiServMod : UserControl
    {
        /// <summary>
        /// Caption used by every message box this control shows.
        /// </summary>
        const string titoloForm = "Contratti";

        /// <summary>
        /// Connection used by every query in this control; it is assigned through setDatabase, so
        /// that call must come before loading, adding or saving rows.
        /// </summary>
        private InfoNidoDB database;
            
        /// <summary>
        /// The owning contract form. Edits set its insert flag to true to mark the contract as
        /// changed. addNewModulo, addServizio, richiestaAggiornaDateInizioAddebito and the
        /// periodicity handler read its dataInizio to compute default start dates, so it must be
        /// assigned before rows are added or edited.
        /// </summary>
        public contrattiInsert contrattiInsert;

        /// <summary>
        /// True only while servizi_SelectionChanged is loading the selected row into the panel
        /// controls. The panel's change handlers test it so that the values being displayed are not
        /// written straight back into the row, and so that ticking the checkbox does not open the
        /// client picker.
        /// </summary>
        private bool changingSelectedRow;

        /// <summary>
        /// Account list returned by ContiUtils.setListeConti for the current ragSocialeID;
        /// contoCBox_SelectionChangeCommitted indexes its listaID with the combo's SelectedIndex,
        /// so the list must stay aligned with the combo items.
        /// </summary>
        private ContiUtils._conti conti;
        /// <summary>
        /// Dates chosen in the preview dialogs of saveServizi, keyed by payment kind name + module
        /// or service ID + tipo code, for example "Servizio" + "7" + "PB" gives "Servizio7PB". The
        /// preview pass clears and fills it, and the writing pass looks dates up here before
        /// falling back to defaults.
        /// </summary>
        private Dictionary<string, DateTime> dateAggiornamento;
        /// <summary>
        /// The user's answer to the start-date question in richiestaAggiornaDateInizioAddebito,
        /// reused on later calls without asking again.
        /// </summary>
        private bool aggiornaDateInizioAddebito;
        /// <summary>
        /// Whether the start-date question has already been asked; clear resets it, so the question
        /// comes up once per loaded contract.
        /// </summary>
        private bool richiestaAggDateInizioAddebito;
        /// <summary>
        /// While true, SelectionChanged and CellValueChanged return at once, so bulk row filling
        /// neither runs validation nor marks the contract as changed. It starts true, so events
        /// raised during construction are ignored until a load or add finishes.
        /// </summary>
        private bool setFormInCorso = true;
        /// <summary>
        /// Company whose accounts fill contoCBox and whose default payment methods pick the account
        /// in metodoPagCBox_SelectionChangeCommitted.
        /// </summary>
        private string ragSocialeID;

        private System.ComponentModel.IContainer components;
        private DataGridView servizi;
        private Button gestioneServiziButton;
        private Button cancellaServizioButton;
        private Button aggiungiServizioButton;
        private Label label31;
        private Button cliente;
        private Button cancellaClienteButton;
        private Button aggiungiClienteButton;
        private Label label41;
        private ComboBox contoCBox;
        private Label label26;
        private ComboBox metodoPagCBox;
        private ComboBox quotaCBox;
        private Label label2;
        private CheckBox clienteAddebitaCBox;
        private Panel panelCliente;
        private PrezzoBox quotaUDown;
        /// <summary>
        /// Exactly one of servizioID and moduloID is filled per row; a non-empty moduloID marks a
        /// module row, which is how saveServizi picks the table and how
        /// cancellaServizioButton_Click refuses removal.
        /// </summary>
        private DataGridViewTextBoxColumn servizioID;
        private DataGridViewTextBoxColumn moduloID;
        private DataGridViewTextBoxColumn descrizione;
        /// <summary>
        /// The tipo cell's Value is the display label, while its Tag holds the database code (PB,
        /// PS or PR) that saving, matching and validation compare.
        /// </summary>
        private DataGridViewTextBoxColumn tipo;
        private DataGridViewTextBoxColumn prezzo;
        private DataGridViewTextBoxColumn sconto;
        private DataGridViewComboBoxColumn tipoSconto;
        private DataGridViewTextBoxColumn iva;
        private DataGridViewComboBoxColumn periodicita;
        private DataGridViewComboBoxColumn modalita;
        private DataGridViewTextBoxColumn giornoInizio;
        /// <summary>
        /// The hidden columns from clienteID to contoID hold the third-party charge for each row;
        /// they are edited only through the panel controls below the grid.
        /// </summary>
        private DataGridViewTextBoxColumn clienteID;
        private DataGridViewTextBoxColumn tipoQuota;
        private DataGridViewTextBoxColumn quota;
        private DataGridViewTextBoxColumn metodoPag;
        private DataGridViewTextBoxColumn contoID;
        
        public contrattiServMod()
        {
            // The combo lists are assigned after InitializeComponent because the controls and
            // columns are created there.
            InitializeComponent();

            dateAggiornamento = new Dictionary<string, DateTime>();

            // The combo shows display strings; the rows store database codes, converted with
            // MetodiPagUtils.stringToDBValue and DBValueToString.
            metodoPagCBox.DataSource = MetodiPagUtils.getListaArray();

            // Periodicity and mode cells are combo cells, so the values loaded from the database
            // are matched against these lists.
            periodicita.DataSource = PeriodicitaUtils.getListaArray();
            modalita.DataSource = PeriodicitaUtils.getModalitaArray();

            ToolTip ToolTip1 = new ToolTip();
            ToolTip1.IsBalloon = false;
            ToolTip1.ToolTipIcon = ToolTipIcon.None;
            ToolTip1.SetToolTip(aggiungiServizioButton, "Aggiungi un servizio");
            ToolTip1.SetToolTip(cancellaServizioButton, "Rimuovi il servizio selezionato");
            ToolTip1.SetToolTip(gestioneServiziButton, "Apri scheda Servizi");
         }

        /// <summary>
        /// Must be called before any other method, since they all query through this connection.
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }
 
        /// <summary>
        /// Stores the company and loads its accounts into contoCBox, keeping the returned list in
        /// conti for index lookups.
        /// </summary>
        public void setListeConti(string _ragSocialeID)
        {
            ragSocialeID = _ragSocialeID;
            conti = ContiUtils.setListeConti(new ComboBox[] { contoCBox }, ragSocialeID, database);
        }

        /// <summary>
        /// Switches the company, reloads its accounts, then visits every row so each picks up the
        /// new company's account for its payment method.
        /// </summary>
        public void aggiornaRagSociale(string _ragSocialeID)
        {
            ragSocialeID = _ragSocialeID;
            // Reloads contoCBox and re-applies each row's account before the payment-method pass
            // below.
            aggiornaListaConti(false);
            
            // aggiorna tabella servizi
            if (servizi.Rows.Count > 0)
            {
                // Remembers the selected row index, or -1 when nothing is selected, so the user's
                // selection can be restored after the loop.
                int indice = servizi.SelectedRows.Count > 0 ? servizi.SelectedRows[0].Index : -1;
                foreach (DataGridViewRow row in servizi.Rows)
                {
                    // With MultiSelect off, selecting a row makes it the single selected row;
                    // SelectionChanged then loads its charge into the panel, and the panel
                    // handlers that follow act on SelectedRows[0], which is this row.
                    row.Selected = true;
                    // riassegna conto
                    if (clienteAddebitaCBox.Checked)
                        metodoPagCBox_SelectionChangeCommitted(metodoPagCBox, null);
                }
                // Restores the earlier selection, or clears it when there was none.
                if (indice != -1)
                    servizi.Rows[indice].Selected = true;
                else
                    servizi.ClearSelection();
            }
        }


        /// <summary>
        /// Resets the control for a new contract: it empties the grid, resets the payment method,
        /// reloads the accounts and re-arms the start-date question.
        /// </summary>
        public void clear()
        {
            servizi.Rows.Clear();

            metodoPagCBox.Text = MetodiPagUtils.defaultStringValue();
            conti = ContiUtils.setListeConti(new ComboBox[] { contoCBox }, ragSocialeID, database);
            richiestaAggDateInizioAddebito = false;
        }

        /// <summary>
        /// Loads a contract's lines, first modules and then services, each ordered by name. Events
        /// stay suppressed while rows are filled, so loaded values are not validated and do not
        /// mark the contract as changed.
        /// </summary>
        public void setListaServizi(string contrattoID)
        {
            clear();
            setFormInCorso = true;

            // The left join returns contract lines whose module is missing from moduli with a null
            // m.ID; those are skipped below. m.tipo is aliased tipoModulo so that tipo stays the
            // contract line's own code.
            MySqlCommand cmd = new MySqlCommand("SELECT m.ID, m.nome, m.tipo AS tipoModulo, cm.* FROM contrattiModuli AS cm LEFT OUTER JOIN moduli AS m ON m.ID=cm.moduloID " +
                "WHERE cm.contrattoID=?contID " +
                "ORDER BY m.nome ASC");
            cmd.Parameters.AddWithValue("?contID", contrattoID);

            InfoNidoResult result = database.getResult(cmd);

            foreach (System.Data.DataRow row in result.dataTable.Rows)
            {
                // Skips contract lines with no matching catalogue module, so such lines are not
                // shown.
                if (!(row["ID"] is DBNull))
                {
                    DataGridViewRow servizioRow = servizi.Rows[servizi.Rows.Add()];
                    servizioRow.Cells["servizioID"].Value = null;
                    servizioRow.Cells["moduloID"].Value = row["ID"].ToString();
                    servizioRow.Cells["descrizione"].Value = row["nome"].ToString();
                    // A PR line is shown as "Su ricarica"; any other code shows the module's own
                    // tipo text from the catalogue.
                    servizioRow.Cells["tipo"].Value = row["tipo"].ToString() == "PR" ? "Su ricarica" : row["tipoModulo"].ToString();
                    servizioRow.Cells["tipo"].Tag = row["tipo"].ToString();
                    // Modules carry no price: the "---" placeholder is read by saveServizi as
                    // price 0 and by the validators as not numeric.
                    servizioRow.Cells["prezzo"].Value = "---";
                    servizioRow.Cells["prezzo"].ReadOnly = true;
                    // A positive scontoFisso means a fixed discount, shown formatted in euro;
                    // otherwise the percentage is shown with no decimals. For example scontoFisso
                    // 5 gives "€" and 5, while scontoFisso 0 with scontoPerc 10 gives "%" and
                    // "10".
                    servizioRow.Cells["tipoSconto"].Value = decimal.Parse(row["scontoFisso"].ToString()) > 0 ? "€" : "%";
                    ((DataGridViewComboBoxCell)servizioRow.Cells["tipoSconto"]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    // Module rows never allow the discount type to change, so the combo arrow is
                    // hidden and the cell locked.
                    servizioRow.Cells["tipoSconto"].ReadOnly = true;
                    servizioRow.Cells["sconto"].Value = decimal.Parse(row["scontoFisso"].ToString()) > 0 ? PagamentiUtils.getPrezzoString(decimal.Parse(row["scontoFisso"].ToString()), false, false, false, false) : decimal.Parse(row["scontoPerc"].ToString()).ToString("0");
                    // Modules have no VAT rate; with 0, servizi_CellMouseEnter shows no
                    // VAT-inclusive tooltip.
                    servizioRow.Cells["iva"].Value = 0m;
                    servizioRow.Cells["periodicita"].Value = row["periodicita"].ToString();
                    // Recharge (PR) lines have a fixed periodicity, so the cell is locked and its
                    // dropdown arrow hidden.
                    servizioRow.Cells["periodicita"].ReadOnly = row["tipo"].ToString() == "PR";
                    if (row["tipo"].ToString() == "PR")
                        ((DataGridViewComboBoxCell)servizioRow.Cells["periodicita"]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    servizioRow.Cells["modalita"].Value = row["modalita"].ToString();
                    // A null start date shows the not-applicable marker, and that marker also
                    // locks the cell.
                    servizioRow.Cells["giornoInizio"].Value = row["giornoInizio"] is DBNull ? PeriodicitaUtils.giornoInizioNA() : ((DateTime)row["giornoInizio"]).ToShortDateString();
                    servizioRow.Cells["giornoInizio"].ReadOnly = servizioRow.Cells["giornoInizio"].Value.ToString() == PeriodicitaUtils.giornoInizioNA();

                    // Kept as the raw database value, which may be DBNull; every later check
                    // treats DBNull as "no client" because its text is empty.
                    servizioRow.Cells["clienteID"].Value = row["clienteID"];
                    // A non-null fisso means a euro quota; otherwise a percentage, taken from perc
                    // or 0. For example fisso null and perc 30 give "%" and 30.
                    servizioRow.Cells["tipoQuota"].Value = row["fisso"] is DBNull ? "%" : "€";
                    servizioRow.Cells["quota"].Value = row["fisso"] is DBNull ? row["perc"] is DBNull ? 0 : row["perc"] : row["fisso"];

                    servizioRow.Cells["metodoPag"].Value = row["metodoPag"];
                    servizioRow.Cells["contoID"].Value = row["contoID"];

                    // Selection changes are ignored while setFormInCorso is true, and the
                    // selection is cleared at the end anyway.
                    servizioRow.Selected = true;
                }
            }

            // carica servizi
            cmd = new MySqlCommand("SELECT s.ID, s.nome, s.iva, cs.* FROM contrattiServizi AS cs LEFT OUTER JOIN servizi AS s ON s.ID=cs.servizioID " +
                "WHERE cs.contrattoID=?contID " +
                "ORDER BY s.nome ASC");
            cmd.Parameters.AddWithValue("?contID", contrattoID);

            result = database.getResult(cmd);

            foreach (System.Data.DataRow row in result.dataTable.Rows)
            {
                // As for modules, lines whose service is missing from the catalogue are skipped.
                if (!(row["ID"] is DBNull))
                {
                    DataGridViewRow servizioRow = servizi.Rows[servizi.Rows.Add()];
                    servizioRow.Cells["servizioID"].Value = row["ID"].ToString();
                    servizioRow.Cells["moduloID"].Value = null;
                    servizioRow.Cells["descrizione"].Value = row["nome"].ToString();
                    // PB shows "Prezzo base", PR shows "Su ricarica", and any other code shows
                    // "Prezzo erog.".
                    servizioRow.Cells["tipo"].Value = row["tipo"].ToString() == "PB" ? "Prezzo base" : row["tipo"].ToString() == "PR" ? "Su ricarica" : "Prezzo erog.";
                    servizioRow.Cells["tipo"].Tag = row["tipo"].ToString();
                    // Only non-recharge lines have a price; PR lines get the locked "---"
                    // placeholder.
                    servizioRow.Cells["prezzo"].Value = row["tipo"].ToString() != "PR" ? PagamentiUtils.getPrezzoString(decimal.Parse(row["prezzo"].ToString()), false, false, false, false) : "---";
                    servizioRow.Cells["prezzo"].ReadOnly = row["tipo"].ToString() == "PR";
                    servizioRow.Cells["tipoSconto"].Value = decimal.Parse(row["scontoFisso"].ToString()) > 0 ? "€" : "%";
                    ((DataGridViewComboBoxCell)servizioRow.Cells["tipoSconto"]).DisplayStyle = row["tipo"].ToString() == "PB" ? DataGridViewComboBoxDisplayStyle.DropDownButton : DataGridViewComboBoxDisplayStyle.Nothing;
                    servizioRow.Cells["tipoSconto"].ReadOnly = row["tipo"].ToString() != "PB";
                    servizioRow.Cells["sconto"].Value = decimal.Parse(row["scontoFisso"].ToString()) > 0 ? PagamentiUtils.getPrezzoString(decimal.Parse(row["scontoFisso"].ToString()), false, false, false, false) : decimal.Parse(row["scontoPerc"].ToString()).ToString("0");
                    // The catalogue VAT rate is used for the tooltips and for quotaUDown.Iva when
                    // the row is selected.
                    servizioRow.Cells["iva"].Value = decimal.Parse(row["iva"].ToString());
                    servizioRow.Cells["periodicita"].Value = row["periodicita"].ToString();
                    servizioRow.Cells["periodicita"].ReadOnly = row["tipo"].ToString() == "PR";
                    if (row["tipo"].ToString() == "PR")
                        ((DataGridViewComboBoxCell)servizioRow.Cells["periodicita"]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    servizioRow.Cells["modalita"].Value = row["modalita"].ToString();
                    servizioRow.Cells["giornoInizio"].Value = row["giornoInizio"] is DBNull ? PeriodicitaUtils.giornoInizioNA() : ((DateTime)row["giornoInizio"]).ToShortDateString();
                    servizioRow.Cells["giornoInizio"].ReadOnly = servizioRow.Cells["giornoInizio"].Value.ToString() == PeriodicitaUtils.giornoInizioNA();

                    servizioRow.Cells["clienteID"].Value = row["clienteID"];
                    servizioRow.Cells["tipoQuota"].Value = row["fisso"] is DBNull ? "%" : "€";
                    servizioRow.Cells["quota"].Value = row["fisso"] is DBNull ? row["perc"] is DBNull ? 0 : row["perc"] : row["fisso"];

                    servizioRow.Cells["metodoPag"].Value = row["metodoPag"];
                    servizioRow.Cells["contoID"].Value = row["contoID"];
                    
                    servizioRow.Selected = true;
                }
            }

            // Cleared while events are still suppressed, so the panel is not filled from any row
            // after loading.
            servizi.ClearSelection();

            // Events are re-enabled only now, so user edits from here on are validated and mark
            // the contract as changed.
            setFormInCorso = false;
        }
        
        /// <summary>
        /// Returns false as soon as any cell has error text, and true otherwise, including for an
        /// empty grid. Only cells that CellValueChanged has checked can carry errors, so loaded
        /// values that were never edited pass.
        /// </summary>
        public bool checkError()
        {
            for (int r = 0; r < servizi.Rows.Count; r++)
                for (int c = 0; c < servizi.Columns.Count; c++)
                    if (servizi[c, r].ErrorText != null && servizi[c, r].ErrorText != "")
                        return false;
            
            return true;
        }

        /// <summary>
        /// Modules are matched on ID alone because a contract has one row per module.
        /// </summary>
        private bool findModuloInTable(string moduloID)
        {
            foreach (DataGridViewRow row in servizi.Rows)
            {
                if (row.Cells["moduloID"].Value != null && row.Cells["moduloID"].Value.ToString() == moduloID)
                    return true;
            }
            
            return false;
        }

        /// <summary>
        /// Services are matched on ID and tipo code together, because one service can have both a
        /// PB or PR row and a PS row.
        /// </summary>
        private bool findServizioInTable(string servizioID, string tipoDB)
        {
            foreach (DataGridViewRow row in servizi.Rows)
            {
                if (row.Cells["servizioID"].Value != null && row.Cells["servizioID"].Value.ToString() == servizioID && row.Cells["tipo"].Tag.ToString() == tipoDB)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Syncs the grid to the database in three steps: contract modules missing from the grid,
        /// then contract services missing from the grid, then every grid row inserted or updated.
        /// With anteprima a dialog is shown per change and its chosen date stored; without it rows
        /// and payments are written. Returns false at once if a preview dialog is declined,
        /// otherwise false when any write failed.
        /// </summary>
        public bool saveServizi(string contrattoID, PagamentiUtils.DatiPagamenti datiPag, bool nuovoContratto, PagamentiUtils.DatiPagamenti datiPagPrec, bool anteprima)
        {
            // Write failures set this to false but do not stop the loops, so the remaining rows
            // are still processed.
            bool esito = true;

            // Only the preview pass clears the dates, so the writing pass that follows sees the
            // dates chosen in the preview.
            if (anteprima)
                dateAggiornamento.Clear();

            MySqlCommand cmdMod = new MySqlCommand("SELECT moduloID, tipo, periodicita, modalita, giornoInizio FROM contrattiModuli WHERE contrattoID=?contrattoID");
            cmdMod.Parameters.AddWithValue("?contrattoID", contrattoID);
            InfoNidoResult resultMod = database.getResult(cmdMod);
            foreach (System.Data.DataRow row in resultMod.dataTable.Rows)
            {
                // A module still on the contract in the database but gone from the grid was
                // removed by the user.
                if (!findModuloInTable(row["moduloID"].ToString()))
                {
                    if (anteprima)
                    {
                        // ANTEPRIMA
                        // qui elimina
                        ContrattiPreviewUpdate preview = new ContrattiPreviewUpdate();
                        preview.setDatabase(database);
                        paramPreviewUpdateRemove param = new paramPreviewUpdateRemove();
                        param.aggiornamento = false;
                        param.datiPag = datiPag;
                        param.datiPag.contrattoID = contrattoID;
                        param.datiPag.modServ = PagamentiUtils.TipoPagamento.Modulo;
                        param.datiPag.servizioID = null;
                        param.datiPag.moduloID = row["moduloID"].ToString();
                        param.datiPag.tipo = row["tipo"].ToString();
                        param.datiPag.modalita = row["modalita"].ToString();
                        param.datiPag.giornoInizioAddebito = !row.IsNull("giornoInizio") && row["giornoInizio"].ToString().Length > 0 ? DateTime.Parse(row["giornoInizio"].ToString()) : param.datiPag.dataInizioContratto;
                        // For a removal the previous data is the same as the current data, since
                        // there is no new state.
                        param.datiPagPrec = param.datiPag;

                        preview.setForRemove(param);
                        preview.ShowDialog();

                        // Stores the date picked in the dialog under "Modulo" + moduloID + tipo;
                        // declining aborts the whole save before anything is written.
                        if (param.esito)
                            dateAggiornamento.Add(param.datiPag.modServ.ToString() + param.datiPag.moduloID + param.datiPag.tipo, param.dataSelezionata);
                        else
                            return false;
                    }

                    if (!anteprima)
                    {
                        // NO ANTEPRIMA
                        // qui elimina
                        DateTime dataDel;
                        // Uses the preview's date when present, otherwise the previous contract
                        // start date.
                        if (!dateAggiornamento.TryGetValue(PagamentiUtils.TipoPagamento.Modulo.ToString() + row["moduloID"].ToString() + row["tipo"].ToString(), out dataDel))
                            dataDel = datiPagPrec.dataInizioContratto.AddDays(0);

                        // Payments are removed first, and the contract line is deleted only when
                        // removal does not return a table named "ERROR".
                        if (PagamentiUtils.eliminaPagamenti(contrattoID, PagamentiUtils.TipoPagamento.Modulo, row["moduloID"].ToString(), row["tipo"].ToString(), row["periodicita"].ToString(), dataDel, true, database).TableName == "ERROR")
                            esito = false;
                        else
                        {
                            // cancella
                            cmdMod = new MySqlCommand("DELETE FROM contrattiModuli WHERE contrattoID=?contrattoID AND moduloID=?moduloID");
                            cmdMod.Parameters.AddWithValue("?contrattoID", contrattoID);
                            cmdMod.Parameters.AddWithValue("?moduloID", row["moduloID"].ToString());
                            if (!database.delete(cmdMod))
                                esito = false;
                        }
                    }
                }
            }

            // Same removal pass for services, keyed by service ID and tipo code.
            cmdMod = new MySqlCommand("SELECT servizioID, tipo, periodicita, modalita, giornoInizio FROM contrattiServizi WHERE contrattoID=?contrattoID");
            cmdMod.Parameters.AddWithValue("?contrattoID", contrattoID);
            resultMod = database.getResult(cmdMod);
            foreach (System.Data.DataRow row in resultMod.dataTable.Rows)
            {
                if (!findServizioInTable(row["servizioID"].ToString(), row["tipo"].ToString()))
                {
                    if (anteprima)
                    {
                        // ANTEPRIMA
                        // qui elimina
                        ContrattiPreviewUpdate preview = new ContrattiPreviewUpdate();
                        preview.setDatabase(database);
                        paramPreviewUpdateRemove param = new paramPreviewUpdateRemove();
                        param.aggiornamento = false;
                        param.datiPag = datiPag;
                        param.datiPag.contrattoID = contrattoID;
                        param.datiPag.modServ = PagamentiUtils.TipoPagamento.Servizio;
                        param.datiPag.servizioID = row["servizioID"].ToString();
                        param.datiPag.moduloID = null;
                        param.datiPag.tipo = row["tipo"].ToString();
                        param.datiPag.modalita = row["modalita"].ToString();
                        param.datiPag.giornoInizioAddebito = !row.IsNull("giornoInizio") && row["giornoInizio"].ToString().Length > 0 ? DateTime.Parse(row["giornoInizio"].ToString()) : param.datiPag.dataInizioContratto;
                        param.datiPagPrec = param.datiPag;
                        
                        preview.setForRemove(param);
                        preview.ShowDialog();

                        if (param.esito)
                            dateAggiornamento.Add(param.datiPag.modServ.ToString() + param.datiPag.servizioID + param.datiPag.tipo, param.dataSelezionata);
                        else
                            return false;
                    }

                    if (!anteprima)
                    {
                        // NO ANTEPRIMA
                        // qui elimina
                        DateTime dataDel;
                        // As for modules: the preview date, otherwise the previous contract start.
                        if (!dateAggiornamento.TryGetValue(PagamentiUtils.TipoPagamento.Servizio.ToString() + row["servizioID"].ToString() + row["tipo"].ToString(), out dataDel))
                            dataDel = datiPagPrec.dataInizioContratto.AddDays(0);

                        if (PagamentiUtils.eliminaPagamenti(contrattoID, PagamentiUtils.TipoPagamento.Servizio, row["servizioID"].ToString(), row["tipo"].ToString(), row["periodicita"].ToString(), dataDel, true, database).TableName == "ERROR")
                            esito = false;
                        else
                        {
                            // cancella
                            cmdMod = new MySqlCommand("DELETE FROM contrattiServizi WHERE contrattoID=?contrattoID AND servizioID=?servizioID AND tipo=?tipo");
                            cmdMod.Parameters.AddWithValue("?contrattoID", contrattoID);
                            cmdMod.Parameters.AddWithValue("?servizioID", row["servizioID"].ToString());
                            cmdMod.Parameters.AddWithValue("?tipo", row["tipo"].ToString());
                            if (!database.delete(cmdMod))
                                esito = false;
                        }
                    }
                }
            }
            
            foreach (DataGridViewRow servizioRow in servizi.Rows)
            {
                // A non-empty moduloID selects the contrattiModuli table, the moduloID column, the
                // module ID and the Modulo payment kind; otherwise the service ones.
                string tableName = servizioRow.Cells["moduloID"].Value != null && servizioRow.Cells["moduloID"].Value.ToString().Length > 0 ? "contrattiModuli" : "contrattiServizi";
                string IDServizio = servizioRow.Cells["moduloID"].Value != null && servizioRow.Cells["moduloID"].Value.ToString().Length > 0 ? "moduloID" : "servizioID";
                string IDValue = servizioRow.Cells["moduloID"].Value != null && servizioRow.Cells["moduloID"].Value.ToString().Length > 0 ? servizioRow.Cells["moduloID"].Value.ToString() : servizioRow.Cells["servizioID"].Value.ToString();
                string tipo = servizioRow.Cells["tipo"].Tag.ToString();
                PagamentiUtils.TipoPagamento modServ =  servizioRow.Cells["moduloID"].Value != null && servizioRow.Cells["moduloID"].Value.ToString().Length > 0 ? PagamentiUtils.TipoPagamento.Modulo : PagamentiUtils.TipoPagamento.Servizio;

                // Table and column names come from the fixed literals chosen above; the values are
                // bound as parameters. Zero rows found means a new line, one row means an update.
                MySqlCommand cmd = new MySqlCommand("SELECT * FROM " + tableName + " WHERE contrattoID=?contrattoID AND " + IDServizio + "=?modServID AND tipo=?tipo");
                cmd.Parameters.AddWithValue("?contrattoID", contrattoID);
                cmd.Parameters.AddWithValue("?modServID", IDValue);
                cmd.Parameters.AddWithValue("?tipo", tipo);

                InfoNidoResult result = database.getResult(cmd);

                // datiPag now receives the grid row's values, the new state compared later with
                // the database's previous state.
                datiPag.modServ = modServ;
                if (modServ == PagamentiUtils.TipoPagamento.Servizio)
                {
                    datiPag.servizioID = servizioRow.Cells["servizioID"].Value.ToString();
                    datiPag.moduloID = null;
                }
                else
                {
                    datiPag.servizioID = null;
                    datiPag.moduloID = servizioRow.Cells["moduloID"].Value.ToString();
                }
                    
                datiPag.tipo = servizioRow.Cells["tipo"].Tag.ToString();
                
                // The "---" placeholder counts as price 0.
                datiPag.prezzo = servizioRow.Cells["prezzo"].Value.ToString() != "---" ? decimal.Parse(servizioRow.Cells["prezzo"].Value.ToString()) : 0;

                // Only one of the two discount fields is non-zero, chosen by the row's discount
                // type.
                if (servizioRow.Cells["tipoSconto"].Value.ToString() == "%")
                {
                    datiPag.scontoPerc = decimal.Parse(servizioRow.Cells["sconto"].Value.ToString());
                    datiPag.scontoFisso = 0;
                }
                else
                {
                    datiPag.scontoPerc = 0;
                    datiPag.scontoFisso = decimal.Parse(servizioRow.Cells["sconto"].Value.ToString());
                }
                
                datiPag.periodicita = servizioRow.Cells["periodicita"].Value.ToString();
                datiPag.modalita = servizioRow.Cells["modalita"].Value.ToString();

                // A "---" start date becomes DateTime.MaxValue, the same value used below for a
                // null database date, so an unchanged blank compares equal.
                datiPag.giornoInizioAddebito = servizioRow.Cells["giornoInizio"].Value.ToString() != "---" ? DateTime.Parse(servizioRow.Cells["giornoInizio"].Value.ToString()) : DateTime.MaxValue;

                // With a client the quota goes into cPerc or cFisso by quota type; without one the
                // charge fields are zeroed and the default payment method is used.
                if (servizioRow.Cells["clienteID"].Value != null && servizioRow.Cells["clienteID"].Value.ToString().Length > 0)
                {
                    datiPag.clienteID = servizioRow.Cells["clienteID"].Value.ToString();
                    if (servizioRow.Cells["tipoQuota"].Value.ToString() == "%")
                    {
                        datiPag.cPerc = decimal.Parse(servizioRow.Cells["quota"].Value.ToString());
                        datiPag.cFisso = 0;
                    }
                    else
                    {
                        datiPag.cPerc = 0;
                        datiPag.cFisso = decimal.Parse(servizioRow.Cells["quota"].Value.ToString());
                    }
                    datiPag.cMetodoPag = servizioRow.Cells["metodoPag"].Value.ToString();
                    if (servizioRow.Cells["contoID"].Value != null && servizioRow.Cells["contoID"].Value.ToString().Length > 0)
                        datiPag.cContoID = servizioRow.Cells["contoID"].Value.ToString();
                    else
                        datiPag.cContoID = null;
                }
                else
                {
                    datiPag.clienteID = null;
                    datiPag.cPerc = 0;
                    datiPag.cFisso = 0;
                    datiPag.cMetodoPag = MetodiPagUtils.defaultDBValue();
                    datiPag.cContoID = null;
                }

                // crea record
                if (result.dataTable.Rows.Count == 0)
                {
                    // New lines are written only in the writing pass; the preview shows no dialog
                    // for additions.
                    if (!anteprima)
                    {
                        // VALUES is positional, so parameter order must match the table's column
                        // order; only contrattiServizi has the prezzo column after tipo.
                        cmd = new MySqlCommand("INSERT INTO " + tableName  + " VALUES(?contrattoID, ?modServID, ?tipo, " + (IDServizio == "servizioID" ? "?prezzo, " : "") +
                            "?scontoPerc, ?scontoFisso, ?periodicita, ?modalita, ?giornoInizio, ?clienteID, ?perc, ?fisso, ?metodoPag, ?contoID)");
                        cmd.Parameters.AddWithValue("?contrattoID", contrattoID);
                        cmd.Parameters.AddWithValue("?modServID", IDValue);
                        cmd.Parameters.AddWithValue("?tipo", servizioRow.Cells["tipo"].Tag.ToString());
                        
                        if (IDServizio == "servizioID")
                        {
                            // A "---" price is stored as NULL.
                            if (servizioRow.Cells["prezzo"].Value.ToString() == "---")
                                cmd.Parameters.AddWithValue("?prezzo", DBNull.Value);
                            else
                                cmd.Parameters.AddWithValue("?prezzo", decimal.Parse(servizioRow.Cells["prezzo"].Value.ToString()));
                        }

                        // Only one discount field is non-zero, as in datiPag above.
                        if (servizioRow.Cells["tipoSconto"].Value.ToString() == "%")
                        {
                            cmd.Parameters.AddWithValue("?scontoPerc", decimal.Parse(servizioRow.Cells["sconto"].Value.ToString()));
                            cmd.Parameters.AddWithValue("?scontoFisso", 0);
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("?scontoPerc", 0);
                            cmd.Parameters.AddWithValue("?scontoFisso", decimal.Parse(servizioRow.Cells["sconto"].Value.ToString()));
                        }
                        
                        cmd.Parameters.AddWithValue("?periodicita", servizioRow.Cells["periodicita"].Value);
                        cmd.Parameters.AddWithValue("?modalita", servizioRow.Cells["modalita"].Value);
                        // A "---" start date is stored as NULL, which setListaServizi reads back
                        // as the not-applicable marker.
                        if (servizioRow.Cells["giornoInizio"].Value.ToString() == "---")
                            cmd.Parameters.AddWithValue("?giornoInizio", DBNull.Value);
                        else
                            cmd.Parameters.AddWithValue("?giornoInizio", DateTime.Parse(servizioRow.Cells["giornoInizio"].Value.ToString()));

                        // Without a client every charge column is NULL and the payment method is
                        // the default database value.
                        if (servizioRow.Cells["clienteID"].Value != null && servizioRow.Cells["clienteID"].Value.ToString().Length > 0)
                        {
                            cmd.Parameters.AddWithValue("?clienteID", servizioRow.Cells["clienteID"].Value);
                            if (servizioRow.Cells["tipoQuota"].Value.ToString() == "%")
                            {
                                cmd.Parameters.AddWithValue("?perc", servizioRow.Cells["quota"].Value);
                                cmd.Parameters.AddWithValue("?fisso", DBNull.Value);
                            }
                            else
                            {
                                cmd.Parameters.AddWithValue("?perc", DBNull.Value);
                                cmd.Parameters.AddWithValue("?fisso", servizioRow.Cells["quota"].Value);
                            }

                            cmd.Parameters.AddWithValue("?metodoPag", servizioRow.Cells["metodoPag"].Value);

                            if (servizioRow.Cells["contoID"].Value != null && servizioRow.Cells["contoID"].Value.ToString().Length > 0)
                                cmd.Parameters.AddWithValue("?contoID", servizioRow.Cells["contoID"].Value);
                            else
                                cmd.Parameters.AddWithValue("?contoID", DBNull.Value);                            
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("?clienteID", DBNull.Value);
                            cmd.Parameters.AddWithValue("?perc", DBNull.Value);
                            cmd.Parameters.AddWithValue("?fisso", DBNull.Value);
                            cmd.Parameters.AddWithValue("?metodoPag", MetodiPagUtils.defaultDBValue());
                            cmd.Parameters.AddWithValue("?contoID", DBNull.Value);
                        }
                        
                        if (!database.insert(cmd))
                            esito = false;

                        // qui genera
                        if (PagamentiUtils.generaPagamenti(datiPag, datiPag.dataInizioContratto, true, database).TableName == "ERROR")
                            esito = false;
                    }
                }
                // aggiorna record
                if (result.dataTable.Rows.Count == 1)
                {
                    // datiPagPrec receives the stored values, so it describes the line as it was
                    // before this save.
                    datiPagPrec.modServ = modServ;
                    if (modServ == PagamentiUtils.TipoPagamento.Servizio)
                    {
                        datiPagPrec.servizioID = result.dataTable.Rows[0]["servizioID"].ToString();
                        datiPagPrec.moduloID = null;
                    }
                    else
                    {
                        datiPagPrec.servizioID = null;
                        datiPagPrec.moduloID = result.dataTable.Rows[0]["moduloID"].ToString();
                    }
                    datiPagPrec.tipo = result.dataTable.Rows[0]["tipo"].ToString();
                    if (IDServizio == "servizioID")
                        datiPagPrec.prezzo = result.dataTable.Rows[0]["prezzo"] is DBNull ? 0 : decimal.Parse(result.dataTable.Rows[0]["prezzo"].ToString());
                    datiPagPrec.scontoPerc = decimal.Parse(result.dataTable.Rows[0]["scontoPerc"].ToString());
                    datiPagPrec.scontoFisso = decimal.Parse(result.dataTable.Rows[0]["scontoFisso"].ToString());
                    datiPagPrec.periodicita = result.dataTable.Rows[0]["periodicita"].ToString();
                    datiPagPrec.modalita = result.dataTable.Rows[0]["modalita"].ToString();
                    // A null start date becomes DateTime.MaxValue, mirroring the grid's "---"
                    // handling above.
                    datiPagPrec.giornoInizioAddebito = result.dataTable.Rows[0]["giornoInizio"] is DBNull ? DateTime.MaxValue : DateTime.Parse(result.dataTable.Rows[0]["giornoInizio"].ToString());
                    if (!(result.dataTable.Rows[0]["clienteID"] is DBNull))
                    {
                        datiPagPrec.clienteID = result.dataTable.Rows[0]["clienteID"].ToString();
                        datiPagPrec.cPerc = result.dataTable.Rows[0]["perc"] is DBNull ? 0 : decimal.Parse(result.dataTable.Rows[0]["perc"].ToString());
                        datiPagPrec.cFisso = result.dataTable.Rows[0]["fisso"] is DBNull ? 0 : decimal.Parse(result.dataTable.Rows[0]["fisso"].ToString());
                        datiPagPrec.cMetodoPag = result.dataTable.Rows[0]["metodoPag"].ToString();
                        if (!(result.dataTable.Rows[0]["contoID"] is DBNull))
                            datiPagPrec.cContoID = result.dataTable.Rows[0]["contoID"].ToString();
                        else
                            datiPagPrec.cContoID = null;
                    }
                    else
                    {
                        datiPagPrec.clienteID = null;
                        datiPagPrec.cPerc = 0;
                        datiPagPrec.cFisso = 0;
                        datiPagPrec.cMetodoPag = MetodiPagUtils.defaultDBValue();
                        datiPagPrec.cContoID = null;
                    }

                    // Only when the stored and edited data differ is a dialog shown or anything
                    // written.
                    if (datiPag != datiPagPrec)
                    {
                        if (anteprima)
                        {
                            // Update preview with both states; the date chosen is stored under
                            // modServ + IDValue + tipo, and declining aborts the save.
                            ContrattiPreviewUpdate preview = new ContrattiPreviewUpdate();
                            preview.setDatabase(database);
                            paramPreviewUpdateRemove param = new paramPreviewUpdateRemove();
                            param.aggiornamento = true;
                            param.datiPag = datiPag;
                            param.datiPagPrec = datiPagPrec;

                            preview.setForUpdate(param);
                            preview.ShowDialog();

                            if (param.esito)
                                dateAggiornamento.Add(modServ.ToString() + IDValue + tipo, param.dataSelezionata);
                            else
                                return false;
                        }

                        if (!anteprima)
                        {
                            // aggiorna, UNA RIGA PER VOLTA COSI' DA RESTITUIRE IL PRECEDENTE
                            System.Data.DataRow row = result.dataTable.Rows[0];
                            row["tipo"] = servizioRow.Cells["tipo"].Tag.ToString();

                            if (IDServizio == "servizioID")
                            {
                                if (servizioRow.Cells["prezzo"].Value.ToString() == "---")
                                    row["prezzo"] = DBNull.Value;
                                else
                                    row["prezzo"] = decimal.Parse(servizioRow.Cells["prezzo"].Value.ToString());
                            }

                            if (servizioRow.Cells["tipoSconto"].Value.ToString() == "%")
                            {
                                row["scontoPerc"] = decimal.Parse(servizioRow.Cells["sconto"].Value.ToString());
                                row["scontoFisso"] = 0;
                            }
                            else
                            {
                                row["scontoPerc"] = 0;
                                row["scontoFisso"] = decimal.Parse(servizioRow.Cells["sconto"].Value.ToString());
                            }

                            row["periodicita"] = servizioRow.Cells["periodicita"].Value;
                            row["modalita"] = servizioRow.Cells["modalita"].Value;
                            
                            if (servizioRow.Cells["giornoInizio"].Value.ToString() == "---")
                                row["giornoInizio"] = DBNull.Value;
                            else
                                row["giornoInizio"] = DateTime.Parse(servizioRow.Cells["giornoInizio"].Value.ToString());
                            
                            if (servizioRow.Cells["clienteID"].Value != null && servizioRow.Cells["clienteID"].Value.ToString().Length > 0)
                            {
                                row["clienteID"] = servizioRow.Cells["clienteID"].Value;
                                if (servizioRow.Cells["tipoQuota"].Value.ToString() == "%")
                                {
                                    row["perc"] = servizioRow.Cells["quota"].Value;
                                    row["fisso"] = DBNull.Value;
                                }
                                else
                                {
                                    row["perc"] = DBNull.Value;
                                    row["fisso"] = servizioRow.Cells["quota"].Value;
                                }

                                row["metodoPag"] = servizioRow.Cells["metodoPag"].Value;

                                if (servizioRow.Cells["contoID"].Value != null && servizioRow.Cells["contoID"].Value.ToString().Length > 0)
                                    row["contoID"] = servizioRow.Cells["contoID"].Value;
                                else
                                    row["contoID"] = DBNull.Value;
                            }
                            else
                            {
                                row["clienteID"] = DBNull.Value;
                                row["perc"] = DBNull.Value;
                                row["fisso"] = DBNull.Value;
                                row["metodoPag"] = MetodiPagUtils.defaultDBValue();
                                row["contoID"] = DBNull.Value;
                            }

                            // A save that does not return OK marks failure, but payment
                            // regeneration below still runs.
                            if (database.saveResult(result) != InfoNidoDB.SaveResultStatus.OK)
                                esito = false;
                            

                            // qui aggiorna
                            DateTime dataAgg;
                            // Without a date from the preview, getDataPerAggiornamento derives one
                            // from the new and old data.
                            if (dateAggiornamento.TryGetValue(modServ.ToString() + IDValue + tipo, out dataAgg) == false)
                            {
                                // valore di default
                                dataAgg = PagamentiUtils.getDataPerAggiornamento(datiPag, datiPagPrec, database);
                            }

                            // DateTime.MaxValue means no payments are regenerated; otherwise
                            // payments from dataAgg are removed using the old data and then
                            // generated using the new data, in that order.
                            if (dataAgg != DateTime.MaxValue)
                            {
                                // aggiorna
                                if (PagamentiUtils.eliminaPagamenti(datiPagPrec, dataAgg, true, database).TableName == "ERROR")
                                    esito = false;

                                if (PagamentiUtils.generaPagamenti(datiPag, dataAgg, true, database).TableName == "ERROR")
                                    esito = false;
                            }
                        }
                    }
                }
            }

            return esito;

        }


        
        /// <summary>
        /// Keeps at most one module row: the first module row found ends the scan, and it is either
        /// the same module, so nothing changes, or a different one, which is removed before the new
        /// module is added.
        /// </summary>
        public void addNewModulo(string moduloID)
        {
            bool existing = false;
            foreach (DataGridViewRow row in servizi.Rows)
            {
                // Service rows have a null moduloID and are skipped.
                if (row.Cells["moduloID"].Value != null)
                {
                    if (row.Cells["moduloID"].Value.ToString().CompareTo(moduloID) == 0)
                    {
                        existing = true;
                        break;
                    }
                    else
                    {
                        // Removing inside the foreach is followed at once by break, so the
                        // enumeration never continues over the changed collection.
                        servizi.Rows.Remove(row);
                        break;
                    }
                }
            }
            
            if (!existing)
            {
                setFormInCorso = true;

                MySqlCommand cmd = new MySqlCommand("SELECT * FROM moduli WHERE ID=?moduloID");
                cmd.Parameters.AddWithValue("?moduloID", moduloID);
                InfoNidoResult result = database.getResult(cmd);

                // If the module is not found nothing is added, even when a previous module row was
                // removed above.
                if (result.dataTable.Rows.Count > 0)
                {
                    if (contrattiInsert != null)
                        contrattiInsert.insert = true;
                    
                    DataGridViewRow servizioRow = servizi.Rows[servizi.Rows.Add()];
                    servizioRow.Cells["servizioID"].Value = null;
                    servizioRow.Cells["moduloID"].Value = moduloID;
                    servizioRow.Cells["descrizione"].Value = result.dataTable.Rows[0]["nome"].ToString();
                    // A module with ricarica "1" becomes a PR row shown as "Su ricarica"; any
                    // other value becomes a PS row showing the module's tipo text.
                    servizioRow.Cells["tipo"].Value = result.dataTable.Rows[0]["ricarica"].ToString() == "1" ? "Su ricarica" : result.dataTable.Rows[0]["tipo"].ToString();
                    servizioRow.Cells["tipo"].Tag = result.dataTable.Rows[0]["ricarica"].ToString() == "1" ? "PR" : "PS";
                    servizioRow.Cells["prezzo"].Value = "---";
                    servizioRow.Cells["iva"].Value = 0m;
                    servizioRow.Cells["prezzo"].ReadOnly = true;
                    // New module rows start with a locked 0% discount and no price, like loaded
                    // module rows.
                    servizioRow.Cells["tipoSconto"].Value = "%";
                    ((DataGridViewComboBoxCell)servizioRow.Cells["tipoSconto"]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    servizioRow.Cells["tipoSconto"].ReadOnly = true;
                    servizioRow.Cells["sconto"].Value = 0m;
                    servizioRow.Cells["periodicita"].Value = result.dataTable.Rows[0]["periodicita"].ToString();
                    // Any ricarica value other than "0" locks periodicity, but only "1" also hides
                    // the dropdown arrow.
                    servizioRow.Cells["periodicita"].ReadOnly = result.dataTable.Rows[0]["ricarica"].ToString() != "0";
                    if (result.dataTable.Rows[0]["ricarica"].ToString() == "1")
                        ((DataGridViewComboBoxCell)servizioRow.Cells["periodicita"]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    servizioRow.Cells["modalita"].Value = result.dataTable.Rows[0]["modalita"].ToString();
                    // The default start date is derived from the contract start and the module's
                    // periodicity; the not-applicable result locks the cell.
                    servizioRow.Cells["giornoInizio"].Value = PeriodicitaUtils.defaultGiornoInizioString(contrattiInsert.dataInizio.Value, result.dataTable.Rows[0]["periodicita"].ToString());
                    servizioRow.Cells["giornoInizio"].ReadOnly = servizioRow.Cells["giornoInizio"].Value.ToString() == PeriodicitaUtils.giornoInizioNA();

                    // DBNull means no client; its empty text makes SelectionChanged and
                    // saveServizi treat the row as uncharged.
                    servizioRow.Cells["clienteID"].Value = DBNull.Value;
                    servizioRow.Cells["tipoQuota"].Value = "€";
                    servizioRow.Cells["quota"].Value = 0;
                    servizioRow.Cells["metodoPag"].Value = MetodiPagUtils.defaultDBValue();
                    servizioRow.Cells["contoID"].Value = DBNull.Value;

                    servizioRow.Selected = true;
                }

                setFormInCorso = false;
                // The new row was selected while events were suppressed, so the panel is refreshed
                // by calling the handler directly.
                servizi_SelectionChanged(null, null);
                // Scrolls so the newly appended last row is visible.
                servizi.FirstDisplayedScrollingRowIndex = servizi.Rows.Count - 1;
            }
        }
        
        /// <summary>
        /// Removes the first module row; the single-module rule in addNewModulo means there is at
        /// most one.
        /// </summary>
        public void removeModulo()
        {
            foreach (DataGridViewRow row in servizi.Rows)
            {
                if (row.Cells["moduloID"].Value != null)
                {
                    servizi.Rows.Remove(row);
                    return;
                }
            }
        }

        /// <summary>
        /// Optionally opens the account list editor, then reloads the accounts and re-applies each
        /// row's account so the grid's contoID values match the new list.
        /// </summary>
        public void aggiornaListaConti(bool apriFormConti)
        {
            // apri form per gestire la lista
            if (apriFormConti)
            {
                ListeEdit ldMod = new ListeEdit();
                ldMod.setTipo(ListeEdit.TipoTabella.Conti);
                ldMod.setDatabase(database);
                ldMod.ShowDialog();
            }

            // azzera e carica la lista
            contoCBox.SelectedItem = null;
            conti = ContiUtils.setListeConti(new ComboBox[] { contoCBox }, ragSocialeID, database);
            
            // aggiorna tabella servizi
            if (servizi.Rows.Count > 0)
            {
                int indice = servizi.SelectedRows.Count > 0 ? servizi.SelectedRows[0].Index : -1;
                foreach (DataGridViewRow row in servizi.Rows)
                {
                    // Selecting the row runs SelectionChanged, which loads that row's account into
                    // contoCBox before it is re-applied.
                    row.Selected = true;
                    // riassegna conto
                    contoCBox.SelectedItem = null;
                    
                    // Re-selects the account in the reloaded list using the ID held in the combo's
                    // Tag.
                    ContiUtils.impostaConto(contoCBox, conti, (string)contoCBox.Tag);
                }
                if (indice != -1)
                    servizi.Rows[indice].Selected = true;
                else
                    servizi.ClearSelection();
            }
           
            // After the user edited the list, the owning form reloads its own account lists
            // without opening the editor again.
            if (apriFormConti && contrattiInsert != null)
                contrattiInsert.aggiornaListaConti(false);
        }

        /// <summary>
        /// Adds every service flagged predefinito and not obsoleto, filtered by SediUtils' join and
        /// condition, through addServizio, which skips duplicates.
        /// </summary>
        public void inserisciServiziPredefiniti()
        {
            MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT s.ID FROM servizi AS s " +
                SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "s.ID") +
                " WHERE s.predefinito='1' AND s.obsoleto='0' " +
                SediUtils.queryCondition(true, false));

            InfoNidoResult result = database.getResult(cmd);

            foreach (System.Data.DataRow row in result.dataTable.Rows)
            {
                addServizio(row["ID"].ToString());
            }
            
            servizi.ClearSelection();
        }
        
        /// <summary>
        /// Checks whether any row has a real start date, and if so asks once whether to recompute
        /// them all from the contract start; the answer is reused until clear resets it.
        /// </summary>
        public void richiestaAggiornaDateInizioAddebito()
        {
            bool esisteServizioDatabase = false;

            foreach (DataGridViewRow row in servizi.Rows)
            {
                // The OR keeps the flag true once any row has a date other than the not-applicable
                // marker; the loop does not stop early.
                esisteServizioDatabase |= row.Cells["giornoInizio"].Value.ToString() != PeriodicitaUtils.giornoInizioNA();
            }

            if (esisteServizioDatabase)
            {
                if (!richiestaAggDateInizioAddebito)
                {
                    richiestaAggDateInizioAddebito = true;
                    aggiornaDateInizioAddebito = System.Windows.Forms.DialogResult.Yes == MessageBox.Show(Resources.contrattiAggAutomaticoDateInizioAddebito, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                
                // Every row's date is recomputed from its own periodicity, and outside a load each
                // write goes through CellValueChanged's date check.
                if (aggiornaDateInizioAddebito)
                {
                    foreach (DataGridViewRow row in servizi.Rows)
                    {
                        row.Cells["giornoInizio"].Value = PeriodicitaUtils.defaultGiornoInizioString(contrattiInsert.dataInizio.Value, row.Cells["periodicita"].Value.ToString());
                    }
                }
            }
        }
        
        /// <summary>
        /// A service can give two rows: a PB or PR row when prezzoBase &gt; 0, and a PS row when
        /// prezzoSingolo &gt; 0 and it is not a recharge service. For example prezzoBase 100,
        /// prezzoSingolo 0 and ricarica "0" give one PB row, while ricarica "1" with prezzoBase 50
        /// gives one PR row priced "---".
        /// </summary>
        private void addServizio(string servizioID)
        {
            bool existingPB = false;
            bool existingPS = false;
            foreach (DataGridViewRow row in servizi.Rows)
            {
                if (row.Cells["servizioID"].Value != null && row.Cells["servizioID"].Value.ToString().CompareTo(servizioID) == 0)
                {
                    // A PR row occupies the same slot as a PB row, so the two are never both
                    // present.
                    if (row.Cells["tipo"].Tag.ToString().CompareTo("PB") == 0 || row.Cells["tipo"].Tag.ToString().CompareTo("PR") == 0)
                        existingPB = true;
                    
                    if (row.Cells["tipo"].Tag.ToString().CompareTo("PS") == 0)
                        existingPS = true;
                }
            }
            
            // Queries the catalogue only when at least one of the two kinds is still missing.
            if (!existingPB || !existingPS)
            {
                setFormInCorso = true;

                MySqlCommand cmd = new MySqlCommand("SELECT * FROM servizi WHERE ID=?servizioID");
                cmd.Parameters.AddWithValue("?servizioID", servizioID);
                InfoNidoResult result = database.getResult(cmd);

                if (result.dataTable.Rows.Count > 0)
                {
                    if (!existingPB && (decimal)result.dataTable.Rows[0]["prezzoBase"] > 0)
                    {
                        if (contrattiInsert != null)
                            contrattiInsert.insert = true;

                        DataGridViewRow servizioRow = servizi.Rows[servizi.Rows.Add()];
                        servizioRow.Cells["servizioID"].Value = servizioID;
                        servizioRow.Cells["moduloID"].Value = null;
                        servizioRow.Cells["descrizione"].Value = result.dataTable.Rows[0]["nome"].ToString();
                        // ricarica "0" gives a PB row with an editable price and discount type;
                        // any other value gives a locked PR row.
                        servizioRow.Cells["tipo"].Value = result.dataTable.Rows[0]["ricarica"].ToString() == "0" ? "Prezzo base" : "Su ricarica";
                        servizioRow.Cells["tipo"].Tag = result.dataTable.Rows[0]["ricarica"].ToString() == "0" ? "PB" : "PR";
                        servizioRow.Cells["prezzo"].Value = result.dataTable.Rows[0]["ricarica"].ToString() == "0" ? PagamentiUtils.getPrezzoString(decimal.Parse(result.dataTable.Rows[0]["prezzoBase"].ToString()), false, false, false, false) :  "---";
                        servizioRow.Cells["prezzo"].ReadOnly = result.dataTable.Rows[0]["ricarica"].ToString() != "0";
                        servizioRow.Cells["tipoSconto"].Value = "%";
                        ((DataGridViewComboBoxCell)servizioRow.Cells["tipoSconto"]).DisplayStyle = result.dataTable.Rows[0]["ricarica"].ToString() == "0" ? DataGridViewComboBoxDisplayStyle.DropDownButton : DataGridViewComboBoxDisplayStyle.Nothing;
                        servizioRow.Cells["tipoSconto"].ReadOnly = result.dataTable.Rows[0]["ricarica"].ToString() != "0";
                        // The discount is stored as the text "0", while addNewModulo stores the
                        // decimal 0.
                        servizioRow.Cells["sconto"].Value = "0";
                        servizioRow.Cells["iva"].Value = decimal.Parse(result.dataTable.Rows[0]["iva"].ToString());
                        servizioRow.Cells["periodicita"].Value = result.dataTable.Rows[0]["periodicitaPB"].ToString();
                        servizioRow.Cells["periodicita"].ReadOnly = result.dataTable.Rows[0]["ricarica"].ToString() != "0";
                        if (result.dataTable.Rows[0]["ricarica"].ToString() == "1")
                            ((DataGridViewComboBoxCell)servizioRow.Cells["periodicita"]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                        servizioRow.Cells["modalita"].Value = result.dataTable.Rows[0]["modalitaPB"].ToString();
                        servizioRow.Cells["giornoInizio"].Value = PeriodicitaUtils.defaultGiornoInizioString(contrattiInsert.dataInizio.Value, result.dataTable.Rows[0]["periodicitaPB"].ToString());
                        servizioRow.Cells["giornoInizio"].ReadOnly = servizioRow.Cells["giornoInizio"].Value.ToString() == PeriodicitaUtils.giornoInizioNA();

                        servizioRow.Cells["clienteID"].Value = DBNull.Value;
                        servizioRow.Cells["tipoQuota"].Value = "€";
                        servizioRow.Cells["quota"].Value = 0;
                        servizioRow.Cells["metodoPag"].Value = MetodiPagUtils.defaultDBValue();
                        servizioRow.Cells["contoID"].Value = DBNull.Value;

                        servizioRow.Selected = true;
                    }
                    
                    // A recharge service never gets a per-delivery PS row.
                    if (!existingPS && (decimal)result.dataTable.Rows[0]["prezzoSingolo"] > 0 && result.dataTable.Rows[0]["ricarica"].ToString() == "0")
                    {
                        if (contrattiInsert != null)
                            contrattiInsert.insert = true;

                        DataGridViewRow servizioRow = servizi.Rows[servizi.Rows.Add()];
                        servizioRow.Cells["servizioID"].Value = servizioID;
                        servizioRow.Cells["moduloID"].Value = null;
                        servizioRow.Cells["descrizione"].Value = result.dataTable.Rows[0]["nome"].ToString();
                        servizioRow.Cells["tipo"].Value = "Prezzo erog.";
                        servizioRow.Cells["tipo"].Tag = "PS";
                        // PS rows keep an editable price and periodicity, but the discount stays a
                        // locked percentage.
                        servizioRow.Cells["prezzo"].Value = PagamentiUtils.getPrezzoString(decimal.Parse(result.dataTable.Rows[0]["prezzoSingolo"].ToString()), false, false, false, false);
                        servizioRow.Cells["tipoSconto"].Value = "%";
                        ((DataGridViewComboBoxCell)servizioRow.Cells["tipoSconto"]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                        servizioRow.Cells["tipoSconto"].ReadOnly = true;
                        servizioRow.Cells["sconto"].Value = "0";
                        servizioRow.Cells["iva"].Value = decimal.Parse(result.dataTable.Rows[0]["iva"].ToString());
                        servizioRow.Cells["periodicita"].Value = result.dataTable.Rows[0]["periodicitaPS"].ToString();
                        servizioRow.Cells["modalita"].Value = result.dataTable.Rows[0]["modalitaPS"].ToString();
                        servizioRow.Cells["giornoInizio"].Value = PeriodicitaUtils.defaultGiornoInizioString(contrattiInsert.dataInizio.Value, result.dataTable.Rows[0]["periodicitaPS"].ToString());
                        servizioRow.Cells["giornoInizio"].ReadOnly = servizioRow.Cells["giornoInizio"].Value.ToString() == PeriodicitaUtils.giornoInizioNA();

                        servizioRow.Cells["clienteID"].Value = DBNull.Value;
                        servizioRow.Cells["tipoQuota"].Value = "€";
                        servizioRow.Cells["quota"].Value = 0;
                        servizioRow.Cells["metodoPag"].Value = MetodiPagUtils.defaultDBValue();
                        servizioRow.Cells["contoID"].Value = DBNull.Value;

                        servizioRow.Selected = true;
                    }
                }
                
                // Re-enables events and refreshes the panel for the rows selected while
                // suppressed.
                setFormInCorso = false;
                servizi_SelectionChanged(null, null);
                
                // Scrolls only when a single row is selected and hidden; any exception while
                // scrolling is ignored, since the rows are already added.
                try
                {
                    if (servizi.SelectedRows.Count == 1 && !servizi.SelectedRows[0].Displayed)
                        servizi.FirstDisplayedScrollingRowIndex = servizi.Rows.Count - 1;
                }
                catch (Exception)
                {
                } 
            }
        }

        /// <summary>
        /// Returns the client IDs of rows charged to a client, one entry per row and with
        /// duplicates kept. The IDs are joined with "%%%" and split with empty entries removed, so
        /// rows "4", "", "9", "4" give {"4", "9", "4"}, and an empty grid gives an empty array.
        /// </summary>
        public string[] getClientiIntestatariID()
        {
            string str = "";

            foreach (DataGridViewRow row in servizi.Rows)
            {
                if (row.Cells["clienteID"].Value != null && row.Cells["clienteID"].Value.ToString().Length > 0)
                    str += row.Cells["clienteID"].Value.ToString() + "%%%";
            }
            return str.Split(new string[]{"%%%"}, StringSplitOptions.RemoveEmptyEntries);
        }
        
        private void clienteAddebitaCBox_CheckedChanged(object sender, EventArgs e)
        {
            // The panel shows only when the box is ticked and a client is chosen; this runs even
            // during a selection change.
            panelCliente.Visible = clienteAddebitaCBox.Checked && cliente.Tag != null && cliente.Tag.ToString().Length > 0;
            // During a selection change only the visibility above is updated, so loading a row
            // never opens the picker or clears its client.
            if (changingSelectedRow)
                return;
            
            if (clienteAddebitaCBox.Checked)
            {
                // Ticking the box with no client opens the client picker; if nothing is picked,
                // that handler unticks the box again and re-enters this method.
                if (cliente.Tag == null || cliente.Tag.ToString().Length == 0)
                    aggiungiClienteButton_Click(null, null);
            }

            // Unticking clears the displayed client and the selected row's clienteID, which
            // saveServizi then treats as no charge.
            if (!clienteAddebitaCBox.Checked)
            {
              cliente.Tag = null;
              cliente.Text = "";

                // elimina record se selezionato
                if (!changingSelectedRow && servizi.SelectedRows.Count == 1)
                    servizi.SelectedRows[0].Cells["clienteID"].Value = null;
            }
        }

        /// <summary>
        /// The wait window covers the picker's construction and closes before the modal dialog
        /// opens; the picker allows multiple selection.
        /// </summary>
        private void aggiungiServizioButton_Click(object sender, EventArgs e)
        {
            Attesa aw = new Attesa();
            aw.Show();
            aw.Refresh();
            ServiziSelect form = new ServiziSelect();
            form.setMultipleSelection();
            form.setDatabase(database);
            form.selezionaId += new EventHandler(servizio_selezionaId);
            aw.Close();
            form.ShowDialog();
        }

        private void servizio_selezionaId(object sender, EventArgs e)
        {
            // Adds each picked ID through addServizio, which skips kinds already present, then
            // closes the picker.
            SelectEventArgs sea = (SelectEventArgs)e;
            foreach (string id in sea.ids)
            {
                addServizio(id);
            }
            
            sea.window.Close();
        }
 
        /// <summary>
        /// Loads the selected row's charge into the panel. changingSelectedRow is set for the whole
        /// load, so the controls' change handlers do not write these values back into the row.
        /// </summary>
        private void servizi_SelectionChanged(object sender, EventArgs e)
        {
            if (setFormInCorso)
                return;
            changingSelectedRow = true;
            clienteAddebitaCBox.Enabled = true;
            // anagrafica colonna selezionata
            if (servizi.SelectedRows.Count == 1)
            {
                DataGridViewRow selRow = servizi.SelectedRows[0];
                try
                {
                    // With a client the name comes from clientiFornitori: ragioneSociale when not
                    // empty, otherwise "cognome nome". If the client is not found the button keeps
                    // its previous text.
                    if (selRow.Cells["clienteID"].Value != null && selRow.Cells["clienteID"].Value.ToString().Length > 0)
                    {
                        // cliente display
                        cliente.Tag = selRow.Cells["clienteID"].Value.ToString();
                        MySqlCommand cmd = new MySqlCommand("SELECT * FROM clientiFornitori WHERE ID=?ID");
                        cmd.Parameters.AddWithValue("?ID", cliente.Tag.ToString());
                        InfoNidoResult result = database.getResult(cmd);

                        if (result.dataTable.Rows.Count == 1)
                        {
                            if (!result.dataTable.Rows[0].IsNull("ragioneSociale") && result.dataTable.Rows[0]["ragioneSociale"].ToString().Length > 0)
                                cliente.Text = result.dataTable.Rows[0]["ragioneSociale"].ToString();
                            else
                                cliente.Text = result.dataTable.Rows[0]["cognome"].ToString() + " " + result.dataTable.Rows[0]["nome"].ToString();
                        }

                        cliente.Enabled = true;
                        // Ticking here only updates panel visibility, because CheckedChanged
                        // returns early while changingSelectedRow is set.
                        clienteAddebitaCBox.Checked = true;
                    }
                    else
                    {
                        cliente.Tag = null;
                        cliente.Text = "";
                        cliente.Enabled = false;
                        clienteAddebitaCBox.Checked = false;
                    }
                    
                    // Setting the quota type runs quotaCBox_SelectedIndexChanged, which sets the
                    // control's range and decimals and converts the current value; the stored
                    // quota is then written over that result.
                    quotaCBox.Text = selRow.Cells["tipoQuota"].Value.ToString();
                    quotaUDown.Value = 0;
                    // The row's VAT rate goes into the quota control, which the control may use
                    // for its VAT-inclusive tooltip.
                    quotaUDown.Iva = decimal.Parse(selRow.Cells["iva"].Value.ToString());
                    decimal quoteTmp;
                    // A quota that does not parse leaves the control at 0.
                    if (decimal.TryParse(selRow.Cells["quota"].Value.ToString(), out quoteTmp))
                        quotaUDown.Value = quoteTmp;
                    metodoPagCBox.Text = MetodiPagUtils.DBValueToString(selRow.Cells["metodoPag"].Value.ToString());
                    // A null contoID passes null, so impostaConto gets no account ID.
                    ContiUtils.impostaConto(contoCBox, conti, selRow.Cells["contoID"].Value == null ? null : selRow.Cells["contoID"].Value.ToString());
                }
                catch (System.Data.DeletedRowInaccessibleException)
                {
                    // On this exception the box is cleared and disabled, as when no single row is
                    // selected.
                    clienteAddebitaCBox.Checked = false;
                    clienteAddebitaCBox.Enabled = false;

                }
            }
            else
            {
                clienteAddebitaCBox.Checked = false;
                clienteAddebitaCBox.Enabled = false;
            }
            changingSelectedRow = false;
        }
                
        /// <summary>
        /// Validates and normalises the edited cell. Each problem goes into a cell's ErrorText,
        /// which checkError reads. Writing cell.Value here can raise this event again for the same
        /// cell. So every normalisation must give the same text when applied to its own output.
        /// </summary>
        // Writes a corrected value back into the edited cell. Mono raises CellValueChanged again
        // even when the value does not change, so the value is written only when it differs,
        // otherwise the handler would call itself without end.
        private static void correggiValore(DataGridViewCell cell, string valore)
        {
            // Equals compares the new string with the stored object, so a non-string value such as
            // a decimal 0 always counts as different and is replaced once by its text.
            if (!valore.Equals(cell.Value))
                cell.Value = valore;
        }

        private void servizi_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (setFormInCorso)
                return;

            // Any user edit marks the contract as changed, even one that fails validation.
            if (contrattiInsert != null)
                contrattiInsert.insert = true;

            decimal a;
            DateTime _t;
            DataGridViewCell cell = servizi[e.ColumnIndex, e.RowIndex];
            decimal _sconto;
                        
            // correggi prezzo, se non numero
            if (e.ColumnIndex == prezzo.Index)
            {
                // A valid price is rewritten in the standard price format and its error cleared;
                // anything else, including the "---" placeholder, gets an error.
                if (cell.Value != null && decimal.TryParse(cell.Value.ToString(), out a))
                {
                    correggiValore(cell, PagamentiUtils.getPrezzoString(a, false, false, false, false));
                    cell.ErrorText = "";

                    // verifica che lo sconto non superi il nuovo prezzo
                    if (servizi["tipoSconto", e.RowIndex].Value.ToString() == "€" && decimal.TryParse(servizi["sconto", e.RowIndex].Value.ToString(), out _sconto))
                    {
                        if (_sconto > a)
                            servizi["sconto", e.RowIndex].ErrorText = "Lo sconto è superiore al prezzo";
                        else
                            servizi["sconto", e.RowIndex].ErrorText = "";
                    }
                }
                else
                    cell.ErrorText = "Formato importo non corretto";
            }
            
            if (e.ColumnIndex == giornoInizio.Index)
            {
                // With manual periodicity the date is not used, so any error is cleared; otherwise
                // the date must parse and is rewritten as a short date.
                if (servizi[periodicita.Index, e.RowIndex].Value.ToString() != PeriodicitaUtils.periodicitaManuale())
                {
                    if (cell.Value != null && DateTime.TryParse(cell.Value.ToString(), out _t))
                    {
                        correggiValore(cell, _t.ToShortDateString());
                        cell.ErrorText = "";
                    }
                    else
                        cell.ErrorText = "Data non corretta: la data deve essere espresse nel formato \"gg/mm/aaaa\"";
                }
                else
                    cell.ErrorText = "";
            }
            
            decimal quotaVal, prezzoSconto;
            
            // Runs when quota, client or price changes. With a client, a quota of 0 or a
            // non-numeric quota is an error, and for a PB row with a euro quota above a positive
            // price, such as 120 against 100, so is the quota. Errors go on the descrizione cell,
            // which checkError also reads.
            if (e.ColumnIndex == quota.Index || e.ColumnIndex == clienteID.Index || e.ColumnIndex == prezzo.Index)
            {
                if (servizi[clienteID.Index, e.RowIndex].Value != null && !(servizi[clienteID.Index, e.RowIndex].Value is DBNull) && servizi[clienteID.Index, e.RowIndex].Value.ToString().Length > 0)
                {
                    if (servizi[quota.Index, e.RowIndex].Value != null && decimal.TryParse(servizi[quota.Index, e.RowIndex].Value.ToString(), out quotaVal))
                    {
                        if (quotaVal == 0)
                        {
                            servizi[descrizione.Index, e.RowIndex].ErrorText = "Addebito ad un cliente con quota a 0";
                        }
                        else
                            if (servizi[tipo.Index, e.RowIndex].Tag.ToString() == "PB" && decimal.TryParse(servizi[prezzo.Index, e.RowIndex].Value.ToString(), out prezzoSconto) && quotaCBox.Text == "€" && prezzoSconto > 0 && quotaVal > prezzoSconto)
                            {
                                servizi[descrizione.Index, e.RowIndex].ErrorText = "Addebito ad un cliente una quota superiore al prezzo";
                            }
                            else
                            {
                                servizi[descrizione.Index, e.RowIndex].ErrorText = "";
                            }
                    }
                    else
                    {
                        servizi[descrizione.Index, e.RowIndex].ErrorText = "Addebito ad un cliente con quota a 0";
                    }
                }
                else
                {
                    servizi[descrizione.Index, e.RowIndex].ErrorText = "";
                }
            }
            
            // servizi - correggi giorno di inizio se è manuale
            if (e.ColumnIndex == periodicita.Index)
            {
                // Manual periodicity sets the date to "---" and locks it; writing that cell
                // re-enters this handler for the date column.
                if (cell.Value.ToString() == PeriodicitaUtils.periodicitaManuale())
                {
                    servizi[giornoInizio.Index, e.RowIndex].Value = "---";
                    servizi[giornoInizio.Index, e.RowIndex].ReadOnly = true;
                }
                else
                {
                    // se la periodicità precedente era manuale, imposta il giorno di inizio predefinito
                    if (servizi[giornoInizio.Index, e.RowIndex].Value.ToString() == "---")
                    {
                        servizi[giornoInizio.Index, e.RowIndex].Value = PeriodicitaUtils.defaultGiornoInizioString(contrattiInsert.dataInizio.Value, cell.Value.ToString());
                    }

                    servizi[giornoInizio.Index, e.RowIndex].ReadOnly = false;
                }
            }
            
            decimal prezzoVal;
            int scontoVal;
            
            // servizi - correggi tipo sconto
            if (e.ColumnIndex == tipoSconto.Index && decimal.TryParse(servizi["prezzo", e.RowIndex].Value.ToString(), out prezzoVal) && decimal.TryParse(servizi["sconto", e.RowIndex].Value.ToString(), out _sconto))
            {
                if (servizi["tipoSconto", e.RowIndex].Value.ToString() == "%")
                {
                    scontoVal = prezzoVal != 0 ? int.Parse(decimal.Round(_sconto / prezzoVal * 100, 0).ToString()) : 0;
                    if (scontoVal >= 0 && scontoVal <= 100)
                        servizi["sconto", e.RowIndex].Value = scontoVal.ToString("0");
                    else if (scontoVal > 100)
                        servizi["sconto", e.RowIndex].Value = "100";
                    else
                        servizi["sconto", e.RowIndex].Value = "0";
                }
                else
                {
                    servizi["sconto", e.RowIndex].Value = PagamentiUtils.getPrezzoString(prezzoVal * _sconto / 100, false, false, false, false);
                }
            }

            decimal scontoPerc;
            
            // servizi - correggi sconto, se non numero
            if (e.ColumnIndex == sconto.Index)
            {
                if (servizi["sconto", e.RowIndex].Value != null && decimal.TryParse(servizi["sconto", e.RowIndex].Value.ToString(), out scontoPerc))
                {
                    servizi["sconto", e.RowIndex].ErrorText = "";

                    // correggi gli intervalli
                    scontoPerc = servizi["tipoSconto", e.RowIndex].Value.ToString() == "€" ? decimal.Round(scontoPerc, 3) : decimal.Round(scontoPerc, 0);
                    scontoPerc = servizi["tipoSconto", e.RowIndex].Value.ToString() == "%" && scontoPerc > 100 ? 100 : scontoPerc;
                    scontoPerc = servizi["tipoSconto", e.RowIndex].Value.ToString() == "%" && scontoPerc < 0 ? 0 : scontoPerc;

                    // Written back only when the text changes; the normalised text normalises to
                    // itself when the handler re-enters.
                    if (servizi["tipoSconto", e.RowIndex].Value.ToString() == "€")
                        correggiValore(servizi["sconto", e.RowIndex], PagamentiUtils.getPrezzoString(scontoPerc, false, false, false, false));
                    else
                        correggiValore(servizi["sconto", e.RowIndex], scontoPerc.ToString("0"));

                    //esegui calcoli
                    if (servizi["tipoSconto", e.RowIndex].Value.ToString() == "€" && decimal.TryParse(servizi["prezzo", e.RowIndex].Value.ToString(), out prezzoSconto) && scontoPerc > prezzoSconto)
                        servizi["sconto", e.RowIndex].ErrorText = "Lo sconto è superiore al prezzo";
                }
                else
                    servizi["sconto", e.RowIndex].ErrorText = "Inserire un numero tra 0 e 100 se in percentuale, o un numero con due cifre decimali se si specifica l'importo in Euro";
            }
        }

        /// <summary>
        /// Converts the panel quota between percentage and euro using the selected row's price,
        /// after storing the new type in the row.
        /// </summary>
        private void quotaCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both the quota and the row price are read before the control's limits are changed
            // below.
            decimal prezzoIndiv = quotaUDown.Value;
            decimal prezzoSN = 0;
            bool s = false;
            // A price that does not parse, such as "---", leaves s false and prezzoSN 0.
            if (servizi.SelectedRows.Count == 1 && servizi.SelectedRows[0].Cells["prezzo"].Value != null)
                s = decimal.TryParse(servizi.SelectedRows[0].Cells["prezzo"].Value.ToString(), out prezzoSN);

            // Stores the new type only outside a selection change and only when it differs from
            // the row's value.
            if (!changingSelectedRow && servizi.SelectedRows.Count == 1 && servizi.SelectedRows[0].Cells["tipoQuota"].Value.ToString().CompareTo(quotaCBox.Text) != 0)
            {
                servizi.SelectedRows[0].Cells["tipoQuota"].Value = quotaCBox.Text;
            }
            
            // Index 0 is "%": whole numbers from 0 to 100. The euro quota is converted to
            // round(quota / price × 100), so 50 € on a price of 200 gives 25; above 100 gives 100,
            // and without a usable price the quota becomes 0.
            if (quotaCBox.SelectedIndex == 0)
            {
                quotaUDown.EnableToolTip_PrezzoIvato = false;
                quotaUDown.DecimalPlaces = 0;
                quotaUDown.Maximum = 100;
                quotaUDown.Minimum = 0;
                int percInd = prezzoSN != 0 ? int.Parse(decimal.Round(prezzoIndiv / prezzoSN * 100, 0).ToString()) : 0;
                if (s && percInd >= 0 && percInd <= 100)
                    quotaUDown.Value = percInd;
                else if (s && percInd > 100)
                    quotaUDown.Value = 100;
                else 
                    quotaUDown.Value = 0;
            }
            else
            {
                // Euro: two decimals within -9999 to 1000000, and the percentage is converted to
                // price × quota / 100, so 25% of 200 gives 50; without a usable price the quota
                // becomes 0.
                quotaUDown.EnableToolTip_PrezzoIvato = true;
                quotaUDown.DecimalPlaces = 2;
                quotaUDown.Maximum = 1000000;
                quotaUDown.Minimum = -9999;
                if (s)
                    quotaUDown.Value = prezzoSN * prezzoIndiv / 100;
                else
                    quotaUDown.Value = 0;
            }
        }

        /// <summary>
        /// Stores the method as a database code in the selected row; during a selection change
        /// nothing is written.
        /// </summary>
        private void metodoPagCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!changingSelectedRow && servizi.SelectedRows.Count == 1)
                servizi.SelectedRows[0].Cells["metodoPag"].Value = MetodiPagUtils.stringToDBValue(metodoPagCBox.Text);
        }


        // individua il conto corrispondente
        private void metodoPagCBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox m = (ComboBox)sender;
            ComboBox c = contoCBox;
            
            // aggiorna direttamente anche il record
            DataTable dtAcc = RagSocialiUtils.getDfMetodiPag(ragSocialeID, database);
            bool found = false;
            foreach (DataRow rAcc in dtAcc.Rows)
            {
                if (rAcc["metodoPag"].ToString().CompareTo(m.Text) == 0)
                {
                    found = true;
                    ContiUtils.impostaConto(c, conti, rAcc["contoID"].ToString());
                }
            }
            
            if (!found || c.SelectedItem == null || c.SelectedItem.ToString() == "")
            {
                c.Tag = null;
                c.SelectedItem = "Non specificato";
            }
        }

        /// <summary>
        /// Copies the combo's Tag, the account ID or null, into the selected row's contoID outside
        /// a selection change.
        /// </summary>
        private void contoCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!changingSelectedRow && servizi.SelectedRows.Count == 1)
                servizi.SelectedRows[0].Cells["contoID"].Value = contoCBox.Tag;
        }

        /// <summary>
        /// "Non specificato" clears the account, "Modifica lista..." puts back the previous account
        /// and opens the list editor, and any other item takes its ID from conti.listaID at the
        /// same index.
        /// </summary>
        private void contoCBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox c = (ComboBox)sender;
            if (c.SelectedItem.ToString().CompareTo("Non specificato") == 0)
            {
                c.Tag = null;
            }
            else if (c.SelectedItem.ToString().CompareTo("Modifica lista...") == 0)
            {
                ContiUtils.impostaConto(c, conti, (string)c.Tag);
                aggiornaListaConti(true);
            }
            else
            {
                c.Tag = conti.listaID[c.SelectedIndex];
            }
        }

        /// <summary>
        /// Copies the panel quota into the selected row outside a selection change; the new cell
        /// value triggers the quota validation.
        /// </summary>
        private void quotaUDown_ValueChanged(object sender, EventArgs e)
        {
            if (!changingSelectedRow && servizi.SelectedRows.Count == 1)
                servizi.SelectedRows[0].Cells["quota"].Value = quotaUDown.Value;
        }

        /// <summary>
        /// Opens the details of the client held in the button's Tag.
        /// </summary>
        private void cliente_Click(object sender, EventArgs e)
        {
            ClientiFornitoriVisi cfForm = new ClientiFornitoriVisi();
            cfForm.setDatabase(database);
            cfForm.setId((string)cliente.Tag);
            cfForm.ShowDialog();
        }

        /// <summary>
        /// Opens the client picker filtered to clients; if the dialog closes with no client chosen,
        /// the charge box is unticked again.
        /// </summary>
        private void aggiungiClienteButton_Click(object sender, EventArgs e)
        {
            if (contrattiInsert != null)
                contrattiInsert.insert = true;
            
            Attesa aw = new Attesa();
            aw.Show();
            aw.Refresh();
            ClientiFornitoriSelect cfForm = new ClientiFornitoriSelect();
            cfForm.setDatabase(database);
            cfForm.setFilter(clientiFornitoriSearch.filterType.CLIENTI, true, true, false);
            cfForm.selezionaId += new EventHandler(cliente_selezionaId);
            aw.Close();
            cfForm.ShowDialog();
            if (cliente.Tag == null || cliente.Tag.ToString().Length == 0)
                clienteAddebitaCBox.Checked = false;
        }

        /// <summary>
        /// Stores the picked client on the button and, outside a selection change, in the selected
        /// row, then ticks the box and shows the panel.
        /// </summary>
        private void cliente_selezionaId(object sender, System.EventArgs e)
        {
            SelectEventArgs sea = (SelectEventArgs)e;

            cliente.Tag = sea.id;
            sea.window.Close();
            if (!changingSelectedRow && servizi.SelectedRows.Count == 1)
                servizi.SelectedRows[0].Cells["clienteID"].Value = cliente.Tag.ToString();
            clienteAddebitaCBox.Checked = true;
            cliente.Text = sea.clienteNome;
            // A zero quota defaults to 50, read as percent or euro according to the current quota
            // type.
            if (quotaUDown.Value == 0)
                quotaUDown.Value = 50;
            panelCliente.Visible = true;
        }
        
        /// <summary>
        /// After confirmation, unticking the box lets CheckedChanged clear the row's client.
        /// </summary>
        private void cancellaClienteButton_Click(object sender, EventArgs e)
        {
            DialogResult risultato = MessageBox.Show(Resources.contrattiCancellaSelezione, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (risultato == DialogResult.Yes)
                clienteAddebitaCBox.Checked = false;
        }

        /// <summary>
        /// Removes the selected service row after confirmation; module rows are refused, since the
        /// module is changed through the module selection. Removed rows are deleted from the
        /// database by the next saveServizi.
        /// </summary>
        private void cancellaServizioButton_Click(object sender, EventArgs e)
        {
            if (servizi.SelectedRows.Count == 0)
                return;
            if (servizi.SelectedRows[0].Cells["moduloID"].Value != null && servizi.SelectedRows[0].Cells["moduloID"].Value.ToString().Length > 0)
            {
                MessageBox.Show("Per rimuovere il modulo, eliminarlo dall'apposito box di selezione in alto a sinistra.", titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DialogResult risultato = MessageBox.Show(Resources.contrattiCancellaSelezione, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (risultato == DialogResult.Yes)
            {
                servizi.Rows.Remove(servizi.SelectedRows[0]);
                if (contrattiInsert != null)
                    contrattiInsert.insert = true;
            }
        }

        /// <summary>
        /// Sets a VAT-inclusive tooltip on the price cell, and on the discount cell for euro
        /// discounts, when the row's VAT rate is not zero; header cells (row index -1) and other
        /// columns are skipped.
        /// </summary>
        private void servizi_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex != prezzo.Index && e.ColumnIndex != sconto.Index) || e.RowIndex >= servizi.Rows.Count || e.RowIndex < 0)
                return;

            decimal prezzoVal = 0;
            // The hidden iva cell is filled on every row creation path, so it parses here.
            decimal iva = decimal.Parse(servizi["iva", e.RowIndex].Value.ToString());
            
            if (e.ColumnIndex == prezzo.Index)
            {
                servizi[e.ColumnIndex, e.RowIndex].ToolTipText = "";
                if (servizi["prezzo", e.RowIndex].Value != null && decimal.TryParse(servizi["prezzo", e.RowIndex].Value.ToString(), out prezzoVal) && iva != 0)
                    servizi["prezzo", e.RowIndex].ToolTipText = PagamentiUtils.getTotaleIvatoString(prezzoVal, iva, true, true, false);
            }
            if (e.ColumnIndex == sconto.Index)
            {
                servizi[e.ColumnIndex, e.RowIndex].ToolTipText = "";
                if (servizi["tipoSconto", e.RowIndex].Value.ToString() == "€" && servizi["sconto", e.RowIndex].Value != null && decimal.TryParse(servizi["sconto", e.RowIndex].Value.ToString(), out prezzoVal) && iva != 0)
                    servizi["sconto", e.RowIndex].ToolTipText = PagamentiUtils.getTotaleIvatoString(prezzoVal, iva, true, true, false);
            }
        }

        //2020-05-08 https://stackoverflow.com/a/32443601
        private void comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            //sopprime il comportamento default della combo in DropDownList, che ricerca il testo per primo su un lettera dell'alfabeto
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Disposes the designer-created components before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the grid, combo and button events. The grid uses full-row
        /// selection with MultiSelect off, which the SelectedRows[0] logic relies on, and enters
        /// edit mode on focus; users cannot add or delete rows directly.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(contrattiServMod));
            this.servizi = new System.Windows.Forms.DataGridView();
            this.servizioID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.moduloID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descrizione = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prezzo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sconto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipoSconto = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.iva = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.periodicita = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.modalita = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.giornoInizio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clienteID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipoQuota = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quota = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.metodoPag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contoID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gestioneServiziButton = new System.Windows.Forms.Button();
            this.cancellaServizioButton = new System.Windows.Forms.Button();
            this.aggiungiServizioButton = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.cliente = new System.Windows.Forms.Button();
            this.cancellaClienteButton = new System.Windows.Forms.Button();
            this.aggiungiClienteButton = new System.Windows.Forms.Button();
            this.label41 = new System.Windows.Forms.Label();
            this.contoCBox = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.metodoPagCBox = new System.Windows.Forms.ComboBox();
            this.quotaCBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.clienteAddebitaCBox = new System.Windows.Forms.CheckBox();
            this.panelCliente = new System.Windows.Forms.Panel();
            this.quotaUDown = new InfoAsiloComponents.PrezzoBox();
            ((System.ComponentModel.ISupportInitialize)(this.servizi)).BeginInit();
            this.panelCliente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quotaUDown)).BeginInit();
            this.SuspendLayout();
            // 
            // servizi
            // 
            this.servizi.AllowUserToAddRows = false;
            this.servizi.AllowUserToDeleteRows = false;
            this.servizi.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.servizi.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.servizi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.servizi.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.servizi.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.servizi.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.servizi.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.servizi.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.servizi.ColumnHeadersHeight = 20;
            this.servizi.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.servizi.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.servizioID,
            this.moduloID,
            this.descrizione,
            this.tipo,
            this.prezzo,
            this.sconto,
            this.tipoSconto,
            this.iva,
            this.periodicita,
            this.modalita,
            this.giornoInizio,
            this.clienteID,
            this.tipoQuota,
            this.quota,
            this.metodoPag,
            this.contoID});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.servizi.DefaultCellStyle = dataGridViewCellStyle3;
            this.servizi.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.servizi.Location = new System.Drawing.Point(0, 0);
            this.servizi.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.servizi.MultiSelect = false;
            this.servizi.Name = "servizi";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.servizi.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.servizi.RowHeadersVisible = false;
            this.servizi.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.servizi.Size = new System.Drawing.Size(685, 210);
            this.servizi.TabIndex = 156;
            this.servizi.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.servizi_CellMouseEnter);
            this.servizi.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.servizi_CellValueChanged);
            this.servizi.SelectionChanged += new System.EventHandler(this.servizi_SelectionChanged);
            // 
            // servizioID
            // 
            this.servizioID.HeaderText = "servizioID";
            this.servizioID.Name = "servizioID";
            this.servizioID.ReadOnly = true;
            this.servizioID.Visible = false;
            // 
            // moduloID
            // 
            this.moduloID.HeaderText = "moduloID";
            this.moduloID.Name = "moduloID";
            this.moduloID.ReadOnly = true;
            this.moduloID.Visible = false;
            // 
            // descrizione
            // 
            this.descrizione.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.descrizione.FillWeight = 28.88978F;
            this.descrizione.HeaderText = "Rette e Servizi, Anticipi-Ritardi, Costo orario";
            this.descrizione.MinimumWidth = 10;
            this.descrizione.Name = "descrizione";
            this.descrizione.ReadOnly = true;
            // 
            // tipo
            // 
            this.tipo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.tipo.FillWeight = 67.81726F;
            this.tipo.HeaderText = "Tipo";
            this.tipo.Name = "tipo";
            this.tipo.ReadOnly = true;
            this.tipo.Width = 80;
            // 
            // prezzo
            // 
            this.prezzo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.prezzo.DefaultCellStyle = dataGridViewCellStyle5;
            this.prezzo.FillWeight = 64.515F;
            this.prezzo.HeaderText = "Importo (€)";
            this.prezzo.Name = "prezzo";
            this.prezzo.Width = 70;
            // 
            // sconto
            // 
            this.sconto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sconto.DefaultCellStyle = dataGridViewCellStyle6;
            this.sconto.HeaderText = "Sconto";
            this.sconto.MinimumWidth = 60;
            this.sconto.Name = "sconto";
            this.sconto.Width = 60;
            // 
            // tipoSconto
            // 
            this.tipoSconto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.tipoSconto.DefaultCellStyle = dataGridViewCellStyle7;
            this.tipoSconto.HeaderText = "Sc.";
            this.tipoSconto.Items.AddRange(new object[] {
            "%",
            "€"});
            this.tipoSconto.MinimumWidth = 35;
            this.tipoSconto.Name = "tipoSconto";
            this.tipoSconto.Width = 35;
            // 
            // iva
            // 
            this.iva.HeaderText = "Iva (%)";
            this.iva.Name = "iva";
            this.iva.Visible = false;
            // 
            // periodicita
            // 
            this.periodicita.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.periodicita.HeaderText = "Periodicità";
            this.periodicita.Name = "periodicita";
            this.periodicita.Width = 85;
            // 
            // modalita
            // 
            this.modalita.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.modalita.HeaderText = "Modalità";
            this.modalita.Name = "modalita";
            this.modalita.Width = 85;
            // 
            // giornoInizio
            // 
            this.giornoInizio.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.giornoInizio.DefaultCellStyle = dataGridViewCellStyle8;
            this.giornoInizio.HeaderText = "Inizio addebito";
            this.giornoInizio.Name = "giornoInizio";
            this.giornoInizio.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.giornoInizio.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.giornoInizio.Width = 85;
            // 
            // clienteID
            // 
            this.clienteID.HeaderText = "clienteID";
            this.clienteID.Name = "clienteID";
            this.clienteID.Visible = false;
            // 
            // tipoQuota
            // 
            this.tipoQuota.HeaderText = "tipoQuota";
            this.tipoQuota.Name = "tipoQuota";
            this.tipoQuota.Visible = false;
            // 
            // quota
            // 
            this.quota.HeaderText = "quota";
            this.quota.Name = "quota";
            this.quota.Visible = false;
            // 
            // metodoPag
            // 
            this.metodoPag.HeaderText = "metodoPag";
            this.metodoPag.Name = "metodoPag";
            this.metodoPag.Visible = false;
            // 
            // contoID
            // 
            this.contoID.HeaderText = "contoID";
            this.contoID.Name = "contoID";
            this.contoID.Visible = false;
            // 
            // gestioneServiziButton
            // 
            this.gestioneServiziButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gestioneServiziButton.Image = global::InfoNido_Admin.Properties.Resources.Servizi_smallp;
            this.gestioneServiziButton.Location = new System.Drawing.Point(691, 57);
            this.gestioneServiziButton.Name = "gestioneServiziButton";
            this.gestioneServiziButton.Size = new System.Drawing.Size(22, 22);
            this.gestioneServiziButton.TabIndex = 161;
            this.gestioneServiziButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.gestioneServiziButton.UseVisualStyleBackColor = true;
            // 
            // cancellaServizioButton
            // 
            this.cancellaServizioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancellaServizioButton.AutoSize = true;
            this.cancellaServizioButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaServizioButton.Image")));
            this.cancellaServizioButton.Location = new System.Drawing.Point(691, 29);
            this.cancellaServizioButton.Name = "cancellaServizioButton";
            this.cancellaServizioButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaServizioButton.TabIndex = 160;
            this.cancellaServizioButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaServizioButton.UseVisualStyleBackColor = true;
            this.cancellaServizioButton.Click += new System.EventHandler(this.cancellaServizioButton_Click);
            // 
            // aggiungiServizioButton
            // 
            this.aggiungiServizioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aggiungiServizioButton.AutoSize = true;
            this.aggiungiServizioButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiServizioButton.Image")));
            this.aggiungiServizioButton.Location = new System.Drawing.Point(691, 1);
            this.aggiungiServizioButton.Name = "aggiungiServizioButton";
            this.aggiungiServizioButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiServizioButton.TabIndex = 159;
            this.aggiungiServizioButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiServizioButton.UseVisualStyleBackColor = true;
            this.aggiungiServizioButton.Click += new System.EventHandler(this.aggiungiServizioButton_Click);
            // 
            // label31
            // 
            this.label31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(3, 28);
            this.label31.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(42, 13);
            this.label31.TabIndex = 168;
            this.label31.Text = "Cliente:";
            // 
            // cliente
            // 
            this.cliente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cliente.AutoEllipsis = true;
            this.cliente.Enabled = false;
            this.cliente.Location = new System.Drawing.Point(49, 23);
            this.cliente.Name = "cliente";
            this.cliente.Size = new System.Drawing.Size(157, 22);
            this.cliente.TabIndex = 162;
            this.cliente.Text = "(dato)";
            this.cliente.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cliente.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cliente.UseVisualStyleBackColor = true;
            this.cliente.Click += new System.EventHandler(this.cliente_Click);
            // 
            // cancellaClienteButton
            // 
            this.cancellaClienteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cancellaClienteButton.AutoSize = true;
            this.cancellaClienteButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaClienteButton.Image")));
            this.cancellaClienteButton.Location = new System.Drawing.Point(230, 23);
            this.cancellaClienteButton.Name = "cancellaClienteButton";
            this.cancellaClienteButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaClienteButton.TabIndex = 164;
            this.cancellaClienteButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaClienteButton.UseVisualStyleBackColor = true;
            this.cancellaClienteButton.Click += new System.EventHandler(this.cancellaClienteButton_Click);
            // 
            // aggiungiClienteButton
            // 
            this.aggiungiClienteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.aggiungiClienteButton.AutoSize = true;
            this.aggiungiClienteButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiClienteButton.Image")));
            this.aggiungiClienteButton.Location = new System.Drawing.Point(207, 23);
            this.aggiungiClienteButton.Name = "aggiungiClienteButton";
            this.aggiungiClienteButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiClienteButton.TabIndex = 163;
            this.aggiungiClienteButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiClienteButton.UseVisualStyleBackColor = true;
            this.aggiungiClienteButton.Click += new System.EventHandler(this.aggiungiClienteButton_Click);
            // 
            // label41
            // 
            this.label41.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(554, 3);
            this.label41.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(40, 13);
            this.label41.TabIndex = 175;
            this.label41.Text = "Conto";
            // 
            // contoCBox
            // 
            this.contoCBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.contoCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.contoCBox.Location = new System.Drawing.Point(554, 24);
            this.contoCBox.Name = "contoCBox";
            this.contoCBox.Size = new System.Drawing.Size(127, 21);
            this.contoCBox.TabIndex = 174;
            this.contoCBox.SelectedIndexChanged += new System.EventHandler(this.contoCBox_SelectedIndexChanged);
            this.contoCBox.SelectionChangeCommitted += new System.EventHandler(this.contoCBox_SelectionChangeCommitted);
            this.contoCBox.KeyDown += new KeyEventHandler(this.comboBox_KeyDown);
            // 
            // label26
            // 
            this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(414, 3);
            this.label26.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(129, 13);
            this.label26.TabIndex = 173;
            this.label26.Text = "Metodo di pagamento";
            // 
            // metodoPagCBox
            // 
            this.metodoPagCBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.metodoPagCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.metodoPagCBox.Location = new System.Drawing.Point(414, 24);
            this.metodoPagCBox.Name = "metodoPagCBox";
            this.metodoPagCBox.Size = new System.Drawing.Size(134, 21);
            this.metodoPagCBox.TabIndex = 172;
            this.metodoPagCBox.SelectedIndexChanged += new System.EventHandler(this.metodoPagCBox_SelectedIndexChanged);
            this.metodoPagCBox.SelectionChangeCommitted += new System.EventHandler(this.metodoPagCBox_SelectionChangeCommitted);
            this.metodoPagCBox.KeyDown += new KeyEventHandler(this.comboBox_KeyDown);
            // 
            // quotaCBox
            // 
            this.quotaCBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.quotaCBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.quotaCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.quotaCBox.FormattingEnabled = true;
            this.quotaCBox.Items.AddRange(new object[] {
            "%",
            "€"});
            this.quotaCBox.Location = new System.Drawing.Point(285, 24);
            this.quotaCBox.Name = "quotaCBox";
            this.quotaCBox.Size = new System.Drawing.Size(31, 21);
            this.quotaCBox.TabIndex = 177;
            this.quotaCBox.SelectedIndexChanged += new System.EventHandler(this.quotaCBox_SelectedIndexChanged);
            this.quotaCBox.KeyDown += new KeyEventHandler(this.comboBox_KeyDown);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(284, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 179;
            this.label2.Text = "Quota";
            // 
            // clienteAddebitaCBox
            // 
            this.clienteAddebitaCBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.clienteAddebitaCBox.AutoSize = true;
            this.clienteAddebitaCBox.Enabled = false;
            this.clienteAddebitaCBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clienteAddebitaCBox.Location = new System.Drawing.Point(7, 216);
            this.clienteAddebitaCBox.Name = "clienteAddebitaCBox";
            this.clienteAddebitaCBox.Size = new System.Drawing.Size(205, 17);
            this.clienteAddebitaCBox.TabIndex = 180;
            this.clienteAddebitaCBox.Text = "Addebita quota su convenzione";
            this.clienteAddebitaCBox.UseVisualStyleBackColor = true;
            this.clienteAddebitaCBox.CheckedChanged += new System.EventHandler(this.clienteAddebitaCBox_CheckedChanged);
            // 
            // panelCliente
            // 
            this.panelCliente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelCliente.Controls.Add(this.quotaUDown);
            this.panelCliente.Controls.Add(this.label2);
            this.panelCliente.Controls.Add(this.aggiungiClienteButton);
            this.panelCliente.Controls.Add(this.quotaCBox);
            this.panelCliente.Controls.Add(this.cancellaClienteButton);
            this.panelCliente.Controls.Add(this.cliente);
            this.panelCliente.Controls.Add(this.label31);
            this.panelCliente.Controls.Add(this.label41);
            this.panelCliente.Controls.Add(this.metodoPagCBox);
            this.panelCliente.Controls.Add(this.contoCBox);
            this.panelCliente.Controls.Add(this.label26);
            this.panelCliente.Location = new System.Drawing.Point(4, 214);
            this.panelCliente.Name = "panelCliente";
            this.panelCliente.Size = new System.Drawing.Size(706, 49);
            this.panelCliente.TabIndex = 181;
            this.panelCliente.Visible = false;
            // 
            // quotaUDown
            // 
            this.quotaUDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.quotaUDown.DecimalPlaces = 2;
            this.quotaUDown.EnableToolTip_PrezzoIvato = false;
            this.quotaUDown.Location = new System.Drawing.Point(322, 24);
            this.quotaUDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.quotaUDown.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.quotaUDown.Name = "quotaUDown";
            this.quotaUDown.Size = new System.Drawing.Size(62, 20);
            this.quotaUDown.TabIndex = 178;
            this.quotaUDown.ValueChanged += new System.EventHandler(this.quotaUDown_ValueChanged);
            // 
            // contrattiServMod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clienteAddebitaCBox);
            this.Controls.Add(this.panelCliente);
            this.Controls.Add(this.gestioneServiziButton);
            this.Controls.Add(this.cancellaServizioButton);
            this.Controls.Add(this.aggiungiServizioButton);
            this.Controls.Add(this.servizi);
            this.Name = "contrattiServMod";
            this.Size = new System.Drawing.Size(714, 261);
            ((System.ComponentModel.ISupportInitialize)(this.servizi)).EndInit();
            this.panelCliente.ResumeLayout(false);
            this.panelCliente.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quotaUDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
