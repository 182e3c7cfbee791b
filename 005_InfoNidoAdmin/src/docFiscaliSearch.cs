/*
 * Lists fiscal documents from a MySQL database in a grid and lets the user filter them, edit the
 * payment flag, payment date and notes, mark rows for deletion, and then save. Every filter
 * control ends up in searchRButton_CheckedChanged. That handler asks about unsaved edits, records
 * the current filter values in paramRicerca and calls executeSearch. executeSearch builds the SQL
 * from the period filter and the radio-button filter, refills the grid, recomputes the totals
 * through aggiornaTotali and restores the previous selection. Grid edits only set the hidden
 * modify and delete checkbox columns; insertState reads those flags, and saveModify writes the
 * flagged rows back and then searches again. setDatabase must be called before any search can run,
 * and the parent form must be a DocFiscali, because delete, restore and selection changes call its
 * setElimina and setRipristina.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;
using InfoNido;
using InfoAsiloStamp;

namespace InfoNido_Admin
{
    /// <summary>
    /// UserControl para buscar documentos fiscales
    /// </summary>
    public partial class docFiscaliSearch : UserControl
    {

        #region CONSTANTES_Y_VARIABLES_LOCALES_DE_ESTA_FORMA

        //Título del formulario
        private const string titoloForm = "Documenti fiscali";

        //VARIABLES GENERALES

        //Objeto tipo BDInfoNido
        private InfoNidoDB database;

        //String para tipo de asilo
        private string asiloString;

        //Valor usado para filtrar entre el estado del control automatico (true) o manual (false) de la tabla
        private bool docFiscaliDGView_SoftwareState = false;

        //Evento para doble click en DataGridView
        private EventHandler ac;

        //Objeto ToolTip para campo de Totales
        private ToolTip tipTotali;

        //Objeto tipo ErrorProvider
        private ErrorProvider error;

        //variable per saltare la ricerca
        private bool skipRicerca = false;

        //Variable per forzare che la ricerca non venga eseguita. Utile per la stampa riepilogativa
        public bool enableSearch = true;

        /// <summary>
        /// Holds a copy of every filter control's value, taken just before each search. If the user
        /// chooses to save pending edits and the save fails, searchRButton_CheckedChanged puts all
        /// the controls back to these values, so the grid and the filters stay consistent with the
        /// unsaved rows.
        /// </summary>
        private struct ParamRicerca
        {
            /// <summary>
            /// The main radio button that was checked. The restore sets it back to Checked, and
            /// that unchecks the other radio buttons that share its container.
            /// </summary>
            public RadioButton lastRadioButton;
            public bool periodoRButton_Checked;
            public int periodoComboBox_Index;
            public DateTime dalDTPicker_Value;
            public DateTime alDTPicker_Value;
            public bool RAnumero_Checked;
            public string RAnumero_Value;
            public bool RAbambino_Checked;
            public string RABambino_ID;
            public bool RAintestatario_Checked;
            public string RAintestatario_ID;
            public bool RAnonPagati_Checked;
            public bool RAmetodoPag_Checked;
            /// <summary>
            /// Stored as the database value rather than the displayed text; the restore converts it
            /// back with MetodiPagUtils.DBValueToString before selecting it in the combo box.
            /// </summary>
            public string RAmetodoPag_DBValue;
        }

        //Parametri di ricerca
        private ParamRicerca paramRicerca;

        #endregion

        #region OPERACIONES_DE_ESTAS_FORMA

        /// <summary>
        /// Evento para doble click en DataGridView
        /// </summary>
        public event EventHandler resultDoubleClick
        {
            // Adds a handler without a lock. It combines the new handler with the current
            // delegate, and CompareExchange stores the result only if ac still holds the delegate
            // that was read. If another thread changed ac in between, the loop retries with the
            // newer value, so no handler is lost.
            add
            {
                EventHandler handler = ac;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler desired = (EventHandler)Delegate.Combine(assumed, value);
                    // CompareExchange returns the value ac had before the call; the exchange
                    // succeeded exactly when that value equals assumed.
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref ac, desired, assumed);
                } while (handler != assumed);
            }
            // Same compare-and-swap loop as add, but with Delegate.Remove. Removing the last
            // handler leaves ac null.
            remove
            {
                EventHandler handler = ac;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler desired = (EventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref ac, desired, assumed);
                } while (handler != assumed);
            }
        }

        /// <summary>
        /// Constructor predefinido
        /// </summary>
        public docFiscaliSearch()
        {
            // Must run first, because the lines below set values on controls that
            // InitializeComponent creates.
            InitializeComponent();

            //Inicializar variables miembro
            tipTotali = new ToolTip();
            tipTotali.IsBalloon = false;
            tipTotali.ToolTipIcon = ToolTipIcon.None;

            // Binding the list and setting the pickers and the period index below all raise events
            // that reach searchRButton_CheckedChanged. That handler records paramRicerca, but
            // executeSearch returns at once because database is still null, so no query runs
            // during construction.
            RAmetodoPagBox.DataSource = MetodiPagUtils.getListaArray();
            RAmetodoPagBox.Text = MetodiPagUtils.defaultStringValue();

            error = new ErrorProvider();
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            // Default custom range runs from now to one month ahead. Both pickers stay disabled
            // until the "Dal" radio button is chosen.
            dalDTPicker.Value = DateTime.Now;
            alDTPicker.Value = DateTime.Now.AddMonths(1);
            // Index 1 is the second item in the designer's list, so the default period is the last
            // year.
            periodoComboBox.SelectedIndex = 1;
        }

        /// <summary>
        /// Establece la conexión para las consultas en la Base de Datos
        /// </summary>
        /// <param name="db">Base de Datos</param>
        public void setDatabase(InfoNidoDB db)
        {
            // Until this is set, executeSearch does nothing. The same connection is passed on to
            // the selection and detail dialogs opened from this control.
            this.database = db;
        }

        /// <summary>
        /// Especifica el tipo de asilo
        /// </summary>
        /// <param name="tipoAsilo"></param>
        public void setTipoAsilo(string tipoAsilo)
        {
            // Bound as the ?asilo parameter; executeSearch keeps rows whose p.asilo equals this
            // value or 'ND'.
            this.asiloString = tipoAsilo;
        }

        /// <summary>
        /// Muestra si la pagina DocFiscalesSearch contiene cambios no guardados
        /// </summary>
        /// <returns></returns>
        public bool insertState()
        {
            // Returns true as soon as any row has its hidden modify or delete flag set, and false
            // for an empty grid. Both cells are cast to bool, and executeSearch sets both to false
            // on every row it adds.
            foreach (DataGridViewRow row in docFiscaliDGView.Rows)
            {
                //muestra si hay cambios no guardados
                if ((bool)row.Cells["modify"].Value || (bool)row.Cells["delete"].Value)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Muestra los resultados de la ultima busqueda
        /// </summary>
        public void executeSearch()
        {
            // With enableSearch off the grid keeps its current rows, so a summary print sees the
            // same data. Under Mono the payment-method list binds in the constructor and raises
            // its change event before setDatabase, so no search runs without a database.
            if (!enableSearch || database == null)
                return;

            //Fenetre d'attente
            Attesa shadowForm = new Attesa();
            // Refresh paints the wait window straight away, because the query below blocks the UI
            // thread before the message loop can paint it. The window is closed on the early
            // return for no selected filter and at the end.
            shadowForm.Show();
            shadowForm.Refresh();

            //guardar datos de la fila selecionada
            string docID = getSelectedID();

            //avoid handling events
            docFiscaliDGView_SoftwareState = true;

            //clear all rows
            docFiscaliDGView.Rows.Clear();

            //conseguir string filtro temporal
            string filtroPeriodo = getStringFilterPeriodo();

            //string for radiobutton filtering
            string radioButtonFilter = "";

            //parametri del filtro
            List<MySqlParameter> filterParams = new List<MySqlParameter>();

            // By this point the selected ID has been saved for selectID, the software-state flag
            // makes CellValueChanged ignore the cell fills below, and the grid is empty. With
            // "Tutti" checked, radioButtonFilter stays empty and only the period filter applies.
            // Each fragment starts with "AND " and ends with a space, because the fragments are
            // joined directly into the WHERE clause.
            if (!tuttiRButton.Checked)
            {
                if (bambiniRButton.Checked)
                {
                    // Keeps documents that have at least one intestatari row whose payment refers
                    // to a child (bimboID not null).
                    radioButtonFilter = "AND f.ID IN (SELECT DISTINCT i2.docID FROM pagamenti AS p2 JOIN intestatari AS i2 ON p2.ID=i2.pagamentoID WHERE p2.bimboID IS NOT NULL) ";
                }
                else if (clientiRButton.Checked)
                {
                    // Filters on the clienteID of the row aliased i in
                    // DocFiscaliUtils.selectDocFiscali, not through a subquery like the other
                    // cases.
                    radioButtonFilter = "AND i.clienteID IS NOT NULL ";
                }
                else if (nonPagatiRButton.Checked)
                {
                    // Keeps documents with at least one intestatari row that is still unpaid
                    // (pagato='0').
                    radioButtonFilter = "AND f.ID IN (SELECT DISTINCT i2.docID FROM intestatari AS i2 WHERE i2.pagato='0') ";
                }
                else if (ricercaAvanzataRButton.Checked)
                {
                    //filtro sulla base della ricerca avanzata
                    if (RAnumeroCBox.Checked && RAnumeroTBox.Text.Length > 0)
                    {
                        // Advanced filters add up with AND, and each applies only when its
                        // checkbox is checked and it has a value. For example, with Numero checked
                        // and "12" typed, plus Non pagati checked, the result is "AND
                        // f.numero=?numero AND f.ID IN (...pagato='0') ". User values go in as
                        // parameters, not as SQL text.
                        radioButtonFilter += "AND f.numero=?numero ";
                        filterParams.Add(new MySqlParameter("?numero", RAnumeroTBox.Text));
                    }
                    // The Tag holds the child ID set by bambino_selezionaId. A checked box with an
                    // empty Tag adds no condition.
                    if (RAbambinoCBox.Checked && RAbambinoButton.Tag != null && RAbambinoButton.Tag.ToString().Length > 0)
                    {
                        radioButtonFilter += "AND f.ID IN (SELECT DISTINCT i2.docID FROM pagamenti AS p2 JOIN intestatari AS i2 ON p2.ID=i2.pagamentoID WHERE p2.bimboID=?bimboID) ";
                        filterParams.Add(new MySqlParameter("?bimboID", RAbambinoButton.Tag.ToString()));
                    }
                    if (RAintestatarioCBox.Checked && RAintestatarioButton.Tag != null && RAintestatarioButton.Tag.ToString().Length > 0)
                    {
                        // The alias i5 differs from i, i2, i3 and i4, so this subquery does not
                        // clash with the others that can appear in the same statement.
                        radioButtonFilter += "AND f.ID IN (SELECT DISTINCT i5.docID FROM intestatari AS i5 WHERE i5.clienteID=?clienteID) ";
                        filterParams.Add(new MySqlParameter("?clienteID", RAintestatarioButton.Tag.ToString()));
                    }
                    if (RAnonPagatiCBox.Checked)
                        radioButtonFilter += "AND f.ID IN (SELECT DISTINCT i3.docID FROM intestatari AS i3 WHERE i3.pagato='0') ";
                    if (RAmetodoPagCBox.Checked)
                    {
                        radioButtonFilter += "AND f.ID IN (SELECT DISTINCT i4.docID FROM intestatari AS i4 WHERE i4.metodoPag=?metodoPag) ";
                        // The combo box shows display text; stringToDBValue turns it into the
                        // value stored in intestatari.metodoPag.
                        filterParams.Add(new MySqlParameter("?metodoPag", MetodiPagUtils.stringToDBValue(RAmetodoPagBox.Text)));
                    }
                }
                else //ninguno en concreto seleccionado
                {
                    // No radio button is checked, which can happen for a moment while the group
                    // switches. No query runs, and the rows cleared above stay cleared.
                    shadowForm.Close();
                    return;
                }
            }


            //command for tha Database
            MySqlCommand comm = new MySqlCommand(DocFiscaliUtils.selectDocFiscali + "WHERE (p.asilo=?asilo OR p.asilo='ND') " + filtroPeriodo + radioButtonFilter + DocFiscaliUtils.queryConditionSediERagSociale(false, true, false) + "GROUP BY f.ID ORDER BY f.data DESC, f.numero DESC");
            // Parameters are added after the command text is complete. The text is the base
            // select, the asilo condition, the period fragment, the radio fragment and
            // DocFiscaliUtils' extra condition, grouped per document and ordered newest first,
            // then by highest number.
            comm.Parameters.AddWithValue("?asilo", asiloString);
            foreach (MySqlParameter param in filterParams)
                comm.Parameters.Add(param);

            //obtain query result
            InfoNidoResult result = database.getResult(comm);

            // One grid row per document. Amounts are stored as formatted strings, and
            // aggiornaTotali parses them back with decimal.Parse, so both steps rely on the same
            // current culture.
            foreach (DataRow dr in result.dataTable.Rows)
            {
                int rowindx = docFiscaliDGView.Rows.Add();
                DataGridViewRow row = docFiscaliDGView.Rows[rowindx];
                row.Cells["ID"].Value = dr["ID"];
                row.Cells["tipo"].Value = dr["tipo"];

                // A null date leaves the cell empty instead of throwing on the cast.
                if (!dr.IsNull("data"))
                    row.Cells["data"].Value = ((DateTime)dr["data"]).ToShortDateString();

                row.Cells["numero"].Value = dr["numero"];
                row.Cells["bambino"].Value = DocFiscaliUtils.getBambinoString(dr);
                row.Cells["intestatari"].Value = DocFiscaliUtils.getIntestatarioString(dr);

                // These four hidden columns hold each document's paid and unpaid net amounts and
                // their VAT. aggiornaTotali uses them to split the totals.
                row.Cells["pagati"].Value = decimal.Parse(dr["pagati"].ToString()).ToString("#,##0.00");
                row.Cells["pagatiIva"].Value = decimal.Parse(dr["pagatiIva"].ToString()).ToString("#,##0.00");
                row.Cells["nonPagati"].Value = decimal.Parse(dr["nonPagati"].ToString()).ToString("#,##0.00");
                row.Cells["nonPagatiIva"].Value = decimal.Parse(dr["nonPagatiIva"].ToString()).ToString("#,##0.00");

                // imponibile is the net total, and totaleDoc adds VAT. For example, totale 100 and
                // totaleIva 22 show "122.00", with the tooltip "100.00 +Iva"; the text after the
                // digits in the format string is a literal.
                row.Cells["imponibile"].Value = decimal.Parse(dr["totale"].ToString()).ToString("#,##0.00");
                row.Cells["totaleIva"].Value = decimal.Parse(dr["totaleIva"].ToString()).ToString("#,##0.00");
                row.Cells["totaleDoc"].Value = (decimal.Parse(dr["totale"].ToString()) + decimal.Parse(dr["totaleIva"].ToString())).ToString("#,##0.00");
                row.Cells["totaleDoc"].ToolTipText = decimal.Parse(dr["totale"].ToString()).ToString("#,##0.00 +Iva");

                // datePagDiverse of 0 or 1 shows the single payment date, or an empty cell; higher
                // values show "Diverse". The Tag keeps the same text as the last accepted value,
                // which CellValueChanged uses to undo an invalid edit.
                if (int.Parse(dr["datePagDiverse"].ToString()) <= 1)
                {
                    row.Cells["dataPagamento"].Value = (!dr.IsNull("dataPagamento") ? ((DateTime)dr["dataPagamento"]).ToString("dd/MM/yy") : "");
                    row.Cells["dataPagamento"].Tag = (!dr.IsNull("dataPagamento") ? ((DateTime)dr["dataPagamento"]).ToString("dd/MM/yy") : "");
                }
                else
                {
                    row.Cells["dataPagamento"].Value = "Diverse";
                    row.Cells["dataPagamento"].Tag = "Diverse";
                }

                // A pagamentiDistinti value of 2 makes the cell three-state with the string
                // "Indeterminate". saveModify then leaves pagato untouched, and aggiornaTotali
                // splits that row's amounts between paid and unpaid.
                if (int.Parse(dr["pagamentiDistinti"].ToString()) == 2)
                {
                    ((DataGridViewCheckBoxCell)row.Cells["pagato"]).ThreeState = true;
                    row.Cells["pagato"].Value = "Indeterminate";
                }
                else if (dr["pagato"].ToString() == "0")
                {
                    // Otherwise the cell is a plain boolean: "0" from the database is unpaid, and
                    // any other value is paid.
                    row.Cells["pagato"].Value = false;
                }
                else
                {
                    row.Cells["pagato"].Value = true;
                }

                row.Cells["note"].Value = dr["noteinterne"];
                // Both flags must be set to real booleans on every row, because insertState,
                // saveModify and aggiornaTotali cast them to bool.
                row.Cells["modify"].Value = false;
                row.Cells["delete"].Value = false;
            }

            // An empty result disables the grid, so no cell can be entered or edited.
            if (result.dataTable.Rows.Count == 0)
            {
                docFiscaliDGView.Enabled = false;
            }
            else
            {
                docFiscaliDGView.Enabled = true;
            }

            // Totals are computed while the flag still suppresses CellValueChanged. The flag is
            // cleared before restoring the selection, so later user edits are tracked again.
            aggiornaTotali();
            //restart handling events
            docFiscaliDGView_SoftwareState = false;

            //seleccionar fila que se ha modificado
            selectID(docID);

            shadowForm.Close();
        }

        /// <summary>
        /// Busca y muestra la fila específica en el control DataGridView
        /// </summary>
        /// <param name="docID">ID del documento</param>
        public void selectID(string docID)
        {
            //nada que hacer
            if (docID == null)
                return;

            //select proper id
            foreach (DataGridViewRow dr in docFiscaliDGView.Rows)
            {
                // IDs are compared as strings. Each match clears the selection first, so at most
                // one row ends up selected.
                if (dr.Cells["ID"].Value.ToString().CompareTo(docID) == 0)
                {
                    //seleccionar
                    docFiscaliDGView.ClearSelection();
                    docFiscaliDGView.Rows[dr.Index].Selected = true;
                }
            }

            //mover el display del control hacia abajo, para que la fila seleccionada esta visible
            try
            {
                // Scrolls only when exactly one row is selected and it is off screen. Any
                // exception from setting the first displayed row is swallowed, so selection still
                // works even if the scroll fails.
                if (docFiscaliDGView.SelectedRows.Count == 1 && !docFiscaliDGView.SelectedRows[0].Displayed)
                {
                    docFiscaliDGView.FirstDisplayedScrollingRowIndex = docFiscaliDGView.SelectedRows[0].Index;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Guarda los cambios no guardados
        /// </summary>
        /// <returns></returns>
        public bool saveModify()
        {
            // Runs in three phases: validation and counting of deletions, confirmation, then the
            // writes. A failure in the first two phases returns false before anything is written.
            error.Clear();
            bool ret = true;

            int toDel = 0;

            //lista de errores
            foreach (DataGridViewRow row in docFiscaliDGView.Rows)
            {
                if ((bool)row.Cells["delete"].Value)
                {
                    toDel++;
                }
                else if ((bool)row.Cells["modify"].Value)
                {
                    // Only modified rows that are not marked for deletion are checked. A note
                    // longer than 65535 characters makes the whole save fail, and the message
                    // names the same limit.
                    if (row.Cells["note"].Value != null && row.Cells["note"].Value.ToString().Length > 65535 )
                    {
                        ret = false;
                    }
                }
            }

            //errores
            if (!ret)
            {
                // The error icon is attached to the invisible errorLabel in the top-right corner
                // of the control, not to a specific grid cell.
                error.SetIconAlignment(errorLabel, ErrorIconAlignment.TopRight);
                error.SetError(errorLabel, "Il campo \"Note\" non può contenere più di 65535 caratteri");
                MessageBox.Show(Documenti_Fiscali.ResourceDocFiscali.docFiscaliNoteLength, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            //messaggio conferma
            if (toDel == 1)
            {
                // One deletion uses a single-item confirmation. Several deletions use a text whose
                // #num# placeholder is replaced by the count, so three marked rows show "3".
                // Answering No cancels the whole save, including modifications.
                if (MessageBox.Show(Documenti_Fiscali.ResourceDocFiscali.delConfirm, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                    return false;
            }
            else if( toDel > 1)
            {
                if (MessageBox.Show(Documenti_Fiscali.ResourceDocFiscali.delConfirmSel.Replace("#num#", toDel.ToString()), titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                    return false;
            }

            //Fenetre d'attente
            Attesa shadowForm = new Attesa();
            shadowForm.Show();
            shadowForm.Refresh();

            MySqlCommand comm;
            foreach (DataGridViewRow row in docFiscaliDGView.Rows)
            {
                // A row marked for deletion is deleted even if it is also modified; its edits are
                // not written.
                if ((bool)row.Cells["modify"].Value || (bool)row.Cells["delete"].Value)
                {
                    //========== ELIMINACION ==========
                    if ((bool)row.Cells["delete"].Value)
                    {
                        // A failed delete sets ret to false, but the loop goes on, so the
                        // remaining rows are still saved.
                        if (!DocFiscaliUtils.deleteDocFiscaleFromDB(row.Cells["ID"].Value.ToString(), database))
                            ret = false;
                    }//eliminar
                    else
                    {
                        //========== MODIFICACION DE CAMPOS EDITABLES ==========
                        comm = new MySqlCommand("UPDATE docFiscali SET noteInterne=?note WHERE ID=?ID");

                        // A null note is written as an empty string, not as NULL.
                        comm.Parameters.AddWithValue("?note", row.Cells["note"].Value == null ? "" : row.Cells["note"].Value.ToString());
                        comm.Parameters.AddWithValue("?ID", row.Cells["ID"].Value.ToString());
                        if (!database.update(comm))
                            ret = false;
                        else
                        {

                            comm = null;
                            // Picks the intestatari UPDATE for the row. pagato is written unless
                            // the three-state cell still shows "Indeterminate", and dataPagamento
                            // is written unless the cell shows "Diverse". If both are skipped,
                            // comm stays null and only the note update above runs.
                            if (!((DataGridViewCheckBoxCell)row.Cells["pagato"]).ThreeState || row.Cells["pagato"].Value.ToString() != "Indeterminate")
                            {
                                if (row.Cells["dataPagamento"].Value == null || row.Cells["dataPagamento"].Value.ToString() != "Diverse")
                                {
                                    comm = new MySqlCommand("UPDATE intestatari SET pagato=?pagato, dataPagamento=?dataPagamento WHERE docID=?ID");
                                }
                                else
                                {
                                    comm = new MySqlCommand("UPDATE intestatari SET pagato=?pagato WHERE docID=?ID");
                                }
                            }
                            else if (row.Cells["dataPagamento"].Value == null || row.Cells["dataPagamento"].Value.ToString() != "Diverse")
                            {
                                comm = new MySqlCommand("UPDATE intestatari SET dataPagamento=?dataPagamento WHERE docID=?ID");
                            }

                            if (comm != null)
                            {
                                // Parameters are added only for the columns present in the chosen
                                // SQL. "True" (two-state) and "Checked" (three-state) become "1",
                                // and anything else becomes "0".
                                if (!((DataGridViewCheckBoxCell)row.Cells["pagato"]).ThreeState || row.Cells["pagato"].Value.ToString() != "Indeterminate")
                                    comm.Parameters.AddWithValue("?pagato", (row.Cells["pagato"].Value.ToString() == "True" || row.Cells["pagato"].Value.ToString() == "Checked" ? "1" : "0"));

                                // An empty or null date is stored as NULL. Otherwise the
                                // "dd/MM/yy" text is parsed with DateTime.Parse under the current
                                // culture.
                                if (row.Cells["dataPagamento"].Value == null || row.Cells["dataPagamento"].Value.ToString() != "Diverse")
                                    comm.Parameters.AddWithValue("?dataPagamento", row.Cells["dataPagamento"].Value == null || row.Cells["dataPagamento"].Value.ToString().Length == 0 ? DBNull.Value : (object)DateTime.Parse(row.Cells["dataPagamento"].Value.ToString()));

                                // The UPDATE targets every intestatari row of the document, so all
                                // holders of one document get the same flag and date.
                                comm.Parameters.AddWithValue("?ID", row.Cells["ID"].Value.ToString());
                                if (!database.update(comm))
                                    ret = false;
                            }
                        }//comando no actualisable
                    }//actualisable

                }//si no modificado
            }

            shadowForm.Close();

            // On any failure the grid is not reloaded, so the flagged rows stay marked and the
            // user can retry. On success executeSearch reloads the grid, which also resets every
            // modify and delete flag.
            if (!ret)
            {
                MessageBox.Show(Properties.Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            //update list
            executeSearch();
            return true;
        }

        /// <summary>
        /// Retorna el ID de la fila seleccionada
        /// </summary>
        /// <returns></returns>
        public string getSelectedID()
        {
            // Returns null when nothing is selected; executeSearch and selectID treat null as "no
            // row to restore".
            if (docFiscaliDGView.SelectedRows.Count == 0)
                return null;

            // With several rows selected, only the first entry of SelectedRows is used.
            return docFiscaliDGView.SelectedRows[0].Cells["ID"].Value.ToString();
        }

        /// <summary>
        /// Retorna el numero de filas seleccionadas
        /// </summary>
        /// <returns></returns>
        public int getSelectedRowsCount()
        {
            return docFiscaliDGView.SelectedRows.Count;
        }

        /// <summary>
        /// One selected row goes into singleParam and several go into multipleParam. With no
        /// selection the option is returned unchanged.
        /// </summary>
        public StampOption getStampOption(StampOption option)
        {
            object[] obj = getDocFiscaleParam();

            if (obj != null && obj.Length == 1)
            {
                option.singleParam = obj[0];
            }
            else if (obj != null && obj.Length > 1)
            {
                option.multipleParam = obj;
            }
            return option;
        }

        public object[] getDocFiscaleParam()
        {
            object[] param = null;
            int total = docFiscaliDGView.SelectedRows.Count;
            if (total > 0)
            {
                param = new object[total];
                for (int i = 0; i < total; i++)
                {
                    // Each entry carries only the document ID; the table argument is null, unlike
                    // the summary print.
                    param[i] = new DocFiscaleParam(docFiscaliDGView.SelectedRows[i].Cells["ID"].Value.ToString(), null);
                }
            }
            return param;
        }

        /// <summary>
        /// Builds a table for the summary print from the selected rows, copying every visible
        /// column plus the hidden imponibile column. With no selection, the table has no columns or
        /// rows but is still passed.
        /// </summary>
        public StampOption getStampOption_StampaRiepilogativa(StampOption option)
        {
            DataTable dataTab = new DataTable("DocFiscaliList");
            int total = docFiscaliDGView.SelectedRows.Count;
            if (total > 0)
            {
                foreach (DataGridViewColumn col in docFiscaliDGView.Columns)
                {
                    if (col.Visible || col.Equals(imponibile))
                    {
                        dataTab.Columns.Add(col.Name);
                    }
                }

                foreach (DataGridViewRow row in docFiscaliDGView.SelectedRows)
                {
                    DataRow dataRow = dataTab.NewRow();
                    int x = 0;
                    for (int i = 0; i < row.Cells.Count; i++)
                    {
                        // x counts only the copied columns, so values land in the same order in
                        // which the columns were added above. The hidden ID column is skipped, so
                        // the visible tipo column fills dataRow[0].
                        if (docFiscaliDGView.Columns[i].Visible || docFiscaliDGView.Columns[i].Equals(imponibile))
                        {
                            dataRow[x++] = row.Cells[i].Value;
                        }
                    }
                    dataTab.Rows.Add(dataRow);
                }
            }
            option.singleParam = new DocFiscaleParam(null, dataTab);
            return option;
        }

        /// <summary>
        /// Retorna ID de las filas seleccionadas (como enteros)
        /// </summary>
        /// <returns></returns>
        public int[] getSelectedDocFiscaliID()
        {
            // Parses each selected ID as an int, in the order of SelectedRows.
            int[] selectedIDs = new int[docFiscaliDGView.SelectedRows.Count];
            for (int i = 0; i < docFiscaliDGView.SelectedRows.Count; i++)
                selectedIDs[i] = int.Parse(docFiscaliDGView.SelectedRows[i].Cells["ID"].Value.ToString());
            return selectedIDs;
        }

        /// <summary>
        /// Retorna ID de las filas seleccionadas (como strings)
        /// </summary>
        /// <returns></returns>
        public string[] getSelectedIDs()
        {
            string[] selectedIDs = new string[docFiscaliDGView.SelectedRows.Count];
            for (int i = 0; i < docFiscaliDGView.SelectedRows.Count; i++)
                selectedIDs[i] = docFiscaliDGView.SelectedRows[i].Cells["ID"].Value.ToString();
            return selectedIDs;
        }

        /// <summary>
        /// Elimina todos lor documentos seleccionados
        /// </summary>
        /// <returns></returns>
        public bool delSelectedDocument()
        {
            foreach (DataGridViewRow dgvr in docFiscaliDGView.SelectedRows)
            {
                // Only marks the rows: strike-through text plus the hidden delete flag. Nothing is
                // removed from the database until saveModify. CellValueChanged ignores the delete
                // column, so these rows do not also get the modify flag.
                dgvr.DefaultCellStyle.Font = new Font(docFiscaliDGView.DefaultCellStyle.Font, FontStyle.Strikeout);
                dgvr.Cells["delete"].Value = true;
            }

            ((DocFiscali)this.ParentForm).setRipristina();
            // Totals skip rows flagged for deletion, so they shrink at once. The parent form
            // switches its button to restore.
            aggiornaTotali();

            return true;
        }

        /// <summary>
        /// Recupera todos lor documentos seleccionados
        /// </summary>
        /// <returns></returns>
        public bool ripristinaSelectedDocument()
        {
            foreach (DataGridViewRow dgvr in docFiscaliDGView.SelectedRows)
            {
                // Reverses delSelectedDocument for the selected rows: regular font and delete flag
                // cleared. The totals include the rows again.
                dgvr.DefaultCellStyle.Font = new Font(docFiscaliDGView.DefaultCellStyle.Font, FontStyle.Regular);
                dgvr.Cells["delete"].Value = false;
            }

            ((DocFiscali)this.ParentForm).setElimina();
            aggiornaTotali();

            return true;
        }

        #endregion

        #region OPERACIONES_LOCALES_DE_ESTA_CLASE

        /// <summary>
        /// Retorna el campo WHERE del querry
        /// </summary>
        /// <returns></returns>
        private string getStringFilterPeriodo()
        {
            // Period index 0 ("Elenco completo") returns an empty string, so there is no date
            // limit.
            string query = "";

            if (periodoRButton.Checked)
            {
                if (periodoComboBox.SelectedIndex == 1)
                {
                    // Index 1 keeps documents from the last year, and index 2 below keeps the last
                    // three months. Both are computed by MySQL from CURRENT_DATE, not from the
                    // client clock.
                    query = "AND data>=DATE_SUB(CURRENT_DATE, INTERVAL \'1-0\' YEAR_MONTH) ";
                }
                else if (periodoComboBox.SelectedIndex == 2)
                {
                    query = "AND data>=DATE_SUB(CURRENT_DATE, INTERVAL \'0-3\' YEAR_MONTH) ";
                }
            }
            else
            {
                // The custom range includes both ends. Each picker value is written by hand as
                // year-month-day with zero padding, so month 3 and day 5 become "-03-05" whatever
                // the culture.
                query += "AND data<=\'#dataFine\' AND data>=\'#dataInizio\' ";
                query = query.Replace("#dataInizio", dalDTPicker.Value.Year.ToString("0000") + "-" + dalDTPicker.Value.Month.ToString("00") + "-" + dalDTPicker.Value.Day.ToString("00"));
                query = query.Replace("#dataFine", alDTPicker.Value.Year.ToString("0000") + "-" + alDTPicker.Value.Month.ToString("00") + "-" + alDTPicker.Value.Day.ToString("00"));
            }

            return query;
        }

        /// <summary>
        /// Ajornar campo de Totales
        /// </summary>
        private void aggiornaTotali()
        {
            //convert to decimal
            int totNum = 0;

            // Deleted rows are skipped. totNum counts all the other rows, and totPagati counts
            // only rows whose checkbox is fully checked.
            int totPagati = 0;
            decimal totPagatiImpon = 0;
            decimal totPagatiTot = 0;

            decimal totNonPagatiImpon = 0;
            decimal totNonPagatiTot = 0;

            // Clears old tooltips first, because a tooltip is set below only when its total
            // includes VAT.
            tipTotali.RemoveAll();

            foreach (DataGridViewRow row in docFiscaliDGView.Rows)
            {
                if (!(bool)row.Cells["delete"].Value)
                {
                    totNum++;

                    // A checked row puts all its amounts into the paid totals, even the part the
                    // database holds as unpaid, so ticking the box moves the whole document into
                    // paid.
                    if (row.Cells["pagato"].Value.ToString() == "True" || row.Cells["pagato"].Value.ToString() == "Checked")
                    {
                        totPagati++;
                        totPagatiImpon += decimal.Parse(row.Cells["pagati"].Value.ToString());
                        totPagatiTot += decimal.Parse(row.Cells["pagati"].Value.ToString()) + decimal.Parse(row.Cells["pagatiIva"].Value.ToString());
                        totPagatiImpon += decimal.Parse(row.Cells["nonPagati"].Value.ToString());
                        totPagatiTot += decimal.Parse(row.Cells["nonPagati"].Value.ToString()) + decimal.Parse(row.Cells["nonPagatiIva"].Value.ToString());
                    }
                    else if (row.Cells["pagato"].Value.ToString() == "False" || row.Cells["pagato"].Value.ToString() == "Unchecked")
                    {
                        totNonPagatiImpon += decimal.Parse(row.Cells["pagati"].Value.ToString());
                        totNonPagatiTot += decimal.Parse(row.Cells["pagati"].Value.ToString()) + decimal.Parse(row.Cells["pagatiIva"].Value.ToString());
                        totNonPagatiImpon += decimal.Parse(row.Cells["nonPagati"].Value.ToString());
                        totNonPagatiTot += decimal.Parse(row.Cells["nonPagati"].Value.ToString()) + decimal.Parse(row.Cells["nonPagatiIva"].Value.ToString());
                    }
                    else
                    {
                        // Indeterminate rows are split. For example, pagati 50, pagatiIva 11,
                        // nonPagati 30 and nonPagatiIva 0 add 61 to the paid total and 30 to the
                        // unpaid total, and the row is not counted in totPagati.
                        totPagatiImpon += decimal.Parse(row.Cells["pagati"].Value.ToString());
                        totPagatiTot += decimal.Parse(row.Cells["pagati"].Value.ToString()) + decimal.Parse(row.Cells["pagatiIva"].Value.ToString());

                        totNonPagatiImpon += decimal.Parse(row.Cells["nonPagati"].Value.ToString());
                        totNonPagatiTot += decimal.Parse(row.Cells["nonPagati"].Value.ToString()) + decimal.Parse(row.Cells["nonPagatiIva"].Value.ToString());
                    }
                }
             }

            //update form
            numDocLabel.Text = totNum.ToString();
            numPagatiLabel.Text = totPagati.ToString();

            totalePagatiTBox.Text = totPagatiTot.ToString("€ #,##0.00");
            // The net "+Iva" tooltip appears only when net and gross differ, which means some VAT
            // was included.
            if (totPagatiImpon != totPagatiTot)
            {
                tipTotali.SetToolTip(totalePagatiTBox, totPagatiImpon.ToString("€ #,##0.00 +Iva"));
            }

            totaleNonPagatiTBox.Text = totNonPagatiTot.ToString("€ #,##0.00");
            if (totNonPagatiImpon != totNonPagatiTot)
            {
                tipTotali.SetToolTip(totaleNonPagatiTBox, totNonPagatiImpon.ToString("€ #,##0.00 +Iva"));
            }

            totaleTBox.Text = (totPagatiTot + totNonPagatiTot).ToString("€ #,##0.00");
            if (totPagatiImpon + totNonPagatiImpon != totPagatiTot + totNonPagatiTot)
            {
                tipTotali.SetToolTip(totaleTBox, (totPagatiImpon + totNonPagatiImpon).ToString("€ #,##0.00 +Iva"));
            }
        }

        /// <summary>
        /// Sets the modify flag on user edits, normalizes payment dates and refreshes totals when
        /// the paid box changes. The guards below skip changes made by executeSearch, changes to
        /// header or out-of-range rows, and the delete flag set by delete and restore.
        /// </summary>
        private void docFiscaliDGView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //return if form state is automatic and not manual
            if (docFiscaliDGView_SoftwareState)
                return;

            //return acction is not called by user
            if (e.RowIndex == -1 || e.RowIndex >= docFiscaliDGView.Rows.Count)
                return;

            //return if cell is deleted
            if (e.ColumnIndex == delete.Index)
                return;

            //indicar que la ficha se ha modificado (setting the flag raises this event again, under
            // Mono even when it does not change, so it is only set when not already true)
            if (!true.Equals(docFiscaliDGView.Rows[e.RowIndex].Cells["modify"].Value))
                docFiscaliDGView.Rows[e.RowIndex].Cells["modify"].Value = true;

            //procesar especificamente cada campo
            if (e.ColumnIndex == dataPagamento.Index)
            {
                // Writing the reformatted value below raises CellValueChanged again (under Mono
                // even for the same text), so it is written only when it differs.
                if (docFiscaliDGView["dataPagamento", e.RowIndex].Value != null && docFiscaliDGView["dataPagamento", e.RowIndex].Value.ToString().Length > 0)
                {
                    if (docFiscaliDGView["dataPagamento", e.RowIndex].Value == null || docFiscaliDGView["dataPagamento", e.RowIndex].Value.ToString().Length == 0)
                    {
                        docFiscaliDGView["dataPagamento", e.RowIndex].Value = "";
                    }
                    else
                    {
                        DateTime value;

                        // A parsable date is rewritten in the short "dd/MM/yy" form that
                        // saveModify later parses.
                        if (DateTime.TryParse(docFiscaliDGView["dataPagamento", e.RowIndex].Value.ToString(), out value))
                        {
                            //value is a valid date
                            if (!value.ToString("dd/MM/yy").Equals(docFiscaliDGView["dataPagamento", e.RowIndex].Value))
                                docFiscaliDGView["dataPagamento", e.RowIndex].Value = value.ToString("dd/MM/yy");
                        }
                        else
                        {
                            // Unparsable text is replaced by the Tag, which is the last accepted
                            // value: empty, "Diverse", or that date reformatted. A message then
                            // tells the user the date was invalid.
                            docFiscaliDGView["dataPagamento", e.RowIndex].Value = (docFiscaliDGView["dataPagamento", e.RowIndex].Tag == null || docFiscaliDGView["dataPagamento", e.RowIndex].Tag.ToString().Length == 0 ? "" : docFiscaliDGView["dataPagamento", e.RowIndex].Tag.ToString() == "Diverse" ? "Diverse" : DateTime.Parse(docFiscaliDGView["dataPagamento", e.RowIndex].Tag.ToString()).ToString("dd/MM/yy"));
                            MessageBox.Show(Documenti_Fiscali.ResourceDocFiscali.docFiscaliSearch_DataNonValida, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }

                // Records the accepted value, including an empty cell, as the new fallback for the
                // next invalid entry.
                docFiscaliDGView["dataPagamento", e.RowIndex].Tag = docFiscaliDGView["dataPagamento", e.RowIndex].Value;
            }
            else if (e.ColumnIndex == pagato.Index)
            {
                // Because CurrentCellDirtyStateChanged commits checkbox edits at once, the totals
                // update on the click, not when the cell loses focus.
                aggiornaTotali();
            }
        }

        /// <summary>
        /// Hace que los cambios de CHECK en los Radiobutton activan la consulta de datos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void searchRButton_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling is recomputed on every event, so the advanced group and its inputs follow
            // their radio button and checkboxes even when no search runs.
            searchGBox.Enabled = ricercaAvanzataRButton.Checked;
            RAnumeroTBox.Enabled = RAnumeroCBox.Checked;
            RAmetodoPagBox.Enabled = RAmetodoPagCBox.Checked;

            //todos los casos en q no debe buscar, para saltar el bloque siguiente.
            if( (sender is RadioButton && !((RadioButton)sender).Checked) && ((RadioButton)sender).Name != periodoRButton.Name)
                return;

            // Both radio buttons of a switch raise this event, but only the newly checked one gets
            // here, so one switch runs one search. periodoRButton is exempt because checking "Dal"
            // runs no search in its own handler; periodoRButton's unchecked event performs it.
            // Calls with a null sender always pass. skipRicerca, set during a restore, makes the
            // next event that reaches this point return once and then resets itself.
            if (skipRicerca)
            {
                skipRicerca = false;
                return;
            }

            // With unsaved edits, Yes saves them; a successful saveModify already reloads, and the
            // search below runs again. No goes straight on to the search, which discards the edits
            // by reloading the grid.
            if (insertState())
            {
                DialogResult result = MessageBox.Show(Documenti_Fiscali.ResourceDocFiscali.docFiscaliExitUnsaved, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes && !this.saveModify())
                {
                    //ripristinar ricerca anteriore
                    skipRicerca = true;

                    // The save failed, so the previous filters are put back from the snapshot, and
                    // the grid keeps the unsaved rows that match them.
                    paramRicerca.lastRadioButton.Checked = true;

                    periodoRButton.Checked = paramRicerca.periodoRButton_Checked;
                    periodoComboBox.SelectedIndex = paramRicerca.periodoComboBox_Index;
                    dalDTPicker.Value = paramRicerca.dalDTPicker_Value;
                    alDTPicker.Value = paramRicerca.alDTPicker_Value;
                    RAnumeroCBox.Checked = paramRicerca.RAnumero_Checked;
                    RAnumeroTBox.Text = paramRicerca.RAnumero_Value;
                    RAbambinoCBox.Checked = paramRicerca.RAbambino_Checked;
                    RAbambinoButton.Tag = paramRicerca.RABambino_ID;
                    // Only the IDs are in the snapshot, so the child and client names are read
                    // again from the database for the button text.
                    RAbambinoButton.Text = DBUtils.getNomeBimbo(paramRicerca.RABambino_ID, database);
                    RAintestatarioCBox.Checked = paramRicerca.RAintestatario_Checked;
                    RAintestatarioButton.Tag = paramRicerca.RAintestatario_ID;
                    RAintestatarioButton.Text = DBUtils.getNomeClienteFornitore(paramRicerca.RAintestatario_ID, database);
                    RAnonPagatiCBox.Checked = paramRicerca.RAnonPagati_Checked;
                    RAmetodoPagCBox.Checked = paramRicerca.RAmetodoPag_Checked;
                    RAmetodoPagBox.SelectedItem = InfoNido.MetodiPagUtils.DBValueToString(paramRicerca.RAmetodoPag_DBValue);

                    return;
                }
            }

            //memorizzare i dati di ricerca (nel caso di annullamento della proxima ricerca)
            paramRicerca.lastRadioButton = tuttiRButton.Checked ? tuttiRButton :
                bambiniRButton.Checked ? bambiniRButton : 
                clientiRButton.Checked ? clientiRButton : 
                nonPagatiRButton.Checked ? nonPagatiRButton : 
                ricercaAvanzataRButton.Checked ? ricercaAvanzataRButton : 
                tuttiRButton;
            // The snapshot is taken just before searching, so it always describes the filters
            // behind the rows currently in the grid. If no radio button is checked,
            // lastRadioButton falls back to "Tutti".
            paramRicerca.periodoRButton_Checked = periodoRButton.Checked;
            paramRicerca.periodoComboBox_Index = periodoComboBox.SelectedIndex;
            paramRicerca.dalDTPicker_Value = dalDTPicker.Value;
            paramRicerca.alDTPicker_Value = alDTPicker.Value;
            paramRicerca.RAnumero_Checked = RAnumeroCBox.Checked;
            paramRicerca.RAnumero_Value = RAnumeroTBox.Text;
            paramRicerca.RAbambino_Checked = RAbambinoCBox.Checked;
            paramRicerca.RABambino_ID = RAbambinoButton.Tag == null ? null : RAbambinoButton.Tag.ToString();
            paramRicerca.RAintestatario_Checked = RAintestatarioCBox.Checked;
            paramRicerca.RAintestatario_ID = RAintestatarioButton.Tag == null ? null : RAintestatarioButton.Tag.ToString();
            paramRicerca.RAnonPagati_Checked = RAnonPagatiCBox.Checked;
            paramRicerca.RAmetodoPag_Checked = RAmetodoPagCBox.Checked;
            // The selected item's text is stored as its database value.
            paramRicerca.RAmetodoPag_DBValue = InfoNido.MetodiPagUtils.stringToDBValue(RAmetodoPagBox.SelectedItem.ToString());

            this.executeSearch();
        }

        private void RAbambinoCBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box with no child chosen opens the selection dialog at once. If the
            // dialog closes without a choice, aggiungiBambinoButton_Click unchecks the box, which
            // re-enters this handler.
            if (RAbambinoCBox.Checked)
            {
                if (RAbambinoButton.Tag == null || RAbambinoButton.Tag.ToString().Length == 0)
                {
                    aggiungiBambinoButton_Click(null, null);
                }
            }

            // Unchecking clears the chosen child, disables both buttons and searches again. The
            // null sender gets past the radio-button test in searchRButton_CheckedChanged.
            if (!RAbambinoCBox.Checked)
            {
                RAbambinoButton.Tag = null;
                RAbambinoButton.Text = "";
                RAbambinoButton.Enabled = false;
                aggiungiBambinoButton.Enabled = false;
                this.searchRButton_CheckedChanged(null, null);
            }
        }

        private void RAclienteCBox_CheckedChanged(object sender, EventArgs e)
        {
            // Same flow as the child filter, using the client selection dialog and the holder
            // buttons.
            if (RAintestatarioCBox.Checked)
            {
                if (RAintestatarioButton.Tag == null || RAintestatarioButton.Tag.ToString().Length == 0)
                {
                    aggiungiClienteButton_Click(null, null);
                }
            }

            if (!RAintestatarioCBox.Checked)
            {
                RAintestatarioButton.Tag = null;
                RAintestatarioButton.Text = "";
                RAintestatarioButton.Enabled = false;
                aggiungiIntestatarioButton.Enabled = false;
                this.searchRButton_CheckedChanged(null, null);
            }
        }

        private void dalAlRButton_CheckedChanged(object sender, EventArgs e)
        {
            // The "nascondi" labels have the control's background colour and sit over the date
            // pickers, so they hide the pickers while the period combo box is in use. No search
            // runs here; periodoRButton's CheckedChanged triggers it.
            if (dalAlRButton.Checked)
            {
                dalNascondiLabel.Visible = false;
                alNascondiLabel.Visible = false;
                dalDTPicker.Enabled = true;
                alDTPicker.Enabled = true;
                periodoComboBox.Enabled = false;
            }
            else
            {
                dalNascondiLabel.Visible = true;
                alNascondiLabel.Visible = true;
                dalDTPicker.Enabled = false;
                alDTPicker.Enabled = false;
                periodoComboBox.Enabled = true;
            }
        }

        private void cliente_Click(object sender, EventArgs e)
        {
            // Opens the detail window, modal, for the client whose ID is in the button's Tag.
            ClientiFornitoriVisi fr = new ClientiFornitoriVisi();
            fr.setDatabase(this.database);
            fr.setId((string)RAintestatarioButton.Tag);
            fr.ShowDialog();
        }

        private void aggiungiClienteButton_Click(object sender, EventArgs e)
        {
            //Ventana de espera
            Attesa shadowForm = new Attesa();
            shadowForm.Show();
            shadowForm.Refresh();

            // The dialog is filtered to clients. The choice arrives through selezionaId, which
            // runs cliente_selezionaId while the dialog is still open.
            ClientiFornitoriSelect select = new ClientiFornitoriSelect();
            select.setDatabase(database);
            select.setFilter(clientiFornitoriSearch.filterType.CLIENTI, true, true, false);
            select.selezionaId += new EventHandler(cliente_selezionaId);

            shadowForm.Close();
            select.ShowDialog();

            // After the modal dialog returns, an empty Tag means nothing was chosen, so the filter
            // is switched off again.
            if (RAintestatarioButton.Tag == null || RAintestatarioButton.Tag.ToString().Length == 0)
            {
                RAintestatarioCBox.Checked = false;
                RAintestatarioButton.Enabled = false;
                aggiungiIntestatarioButton.Enabled = false;
            }
        }

        private void cliente_selezionaId(object sender, EventArgs e)
        {
            // The event args carry the chosen ID, the client name and the dialog window, which is
            // closed here. The search then runs with the new client filter.
            SelectEventArgs args = e as SelectEventArgs;
            RAintestatarioButton.Tag = args.id;
            args.window.Close();

            RAintestatarioButton.Enabled = true;
            aggiungiIntestatarioButton.Enabled = true;
            RAintestatarioButton.Text = args.clienteNome;
            this.searchRButton_CheckedChanged(null, null);
        }

        private void RAbambinoButton_Click(object sender, EventArgs e)
        {
            // Opens the detail window, modal, for the child whose ID is in the button's Tag.
            BambiniVisi fr = new BambiniVisi();
            fr.setDatabase(this.database);
            fr.setId((string)RAbambinoButton.Tag);
            fr.ShowDialog();
        }

        private void aggiungiBambinoButton_Click(object sender, EventArgs e)
        {
            //Ventana de espera
            Attesa shadowForm = new Attesa();
            shadowForm.Show();
            shadowForm.Refresh();

            // The child picker reports its choice through selezionaId before ShowDialog returns.
            BambiniSelect select = new BambiniSelect();
            select.setDatabase(database);
            select.selezionaId += new EventHandler(bambino_selezionaId);

            shadowForm.Close();
            select.ShowDialog();

            // An empty Tag after the dialog means no child was chosen, so the filter is turned
            // off.
            if (RAbambinoButton.Tag == null || RAbambinoButton.Tag.ToString().Length == 0)
            {
                RAbambinoCBox.Checked = false;
                RAbambinoButton.Enabled = false;
                aggiungiBambinoButton.Enabled = false;
            }
        }

        private void bambino_selezionaId(object sender, EventArgs e)
        {
            SelectEventArgs args = e as SelectEventArgs;
            RAbambinoButton.Tag = args.id;
            args.window.Close();

            RAbambinoButton.Enabled = true;
            aggiungiBambinoButton.Enabled = true;
            // The button shows surname then first name, and the Tag keeps the ID used as ?bimboID.
            RAbambinoButton.Text = args.cognome + " " + args.nome;
            this.searchRButton_CheckedChanged(null, null);
        }

        /// <summary>
        /// Forwards double-clicks on data rows to resultDoubleClick subscribers. The editable
        /// columns are excluded so that editing a cell does not also trigger the double-click
        /// action.
        /// </summary>
        private void docFiscaliDGView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //no ejecutar si hago doubleclick su un campo especial
            if (e.ColumnIndex == docFiscaliDGView.Columns["dataPagamento"].Index ||
                e.ColumnIndex == docFiscaliDGView.Columns["pagato"].Index ||
                e.ColumnIndex == docFiscaliDGView.Columns["note"].Index)
            {
                return;
            }

            //no ejecutar si hago doubleclick sulla prima riga
            if (e.RowIndex == -1)
            {
                return;
            }

            // The stored delegate is called directly with the grid's own sender and event args.
            ac(sender, e);
        }

        /// <summary>
        /// Called when grid selection changes, to show Riprista/Elimina buttons properly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void docFiscaliDGView_SelectionChanged(object sender, EventArgs e)
        {
            // A null delete flag counts as not deleted. If nothing is selected or any selected row
            // is not deleted, the parent offers deletion; otherwise it offers restore.
            bool atLeastOneNotDeleted = false;
            foreach (DataGridViewRow row in docFiscaliDGView.SelectedRows)
            {
                if (row.Cells["delete"].Value == null || !(bool)row.Cells["delete"].Value)
                    atLeastOneNotDeleted = true;
            }
            // Mono also raises this while the window is being disposed, when it has no parent.
            if (this.ParentForm == null)
                return;
            if (docFiscaliDGView.SelectedRows.Count == 0 || atLeastOneNotDeleted)
                ((DocFiscali)this.ParentForm).setElimina();
            else
                ((DocFiscali)this.ParentForm).setRipristina();
        }

        private void docFiscaliDGView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to data cells in the child column.
            if (e.ColumnIndex != bambino.Index ||e.RowIndex < 0 || e.RowIndex >= docFiscaliDGView.Rows.Count)
                return;

            // Child names are loaded on first hover, only for cells whose text contains "bambini".
            // Storing the result in ToolTipText caches it, so each cell queries once per load.
            if (docFiscaliDGView["bambino", e.RowIndex].Value.ToString().Contains("bambini") && docFiscaliDGView["bambino", e.RowIndex].ToolTipText.Length == 0)
            {
                MySqlCommand comm = new MySqlCommand("SELECT DISTINCT b.ID, b.nome, b.cognome FROM pagamenti AS p JOIN intestatari AS i ON p.ID=i.pagamentoID JOIN bimbi AS b ON p.bimboID=b.ID WHERE i.docID=?docID ORDER BY cognome ASC, nome ASC");
                comm.Parameters.AddWithValue("?docID", docFiscaliDGView["ID", e.RowIndex].Value.ToString());

                InfoNidoResult result = database.getResult(comm);

                string nomi = "";
                for (int i = 0; i < result.dataTable.Rows.Count; i++)
                {
                    nomi += result.dataTable.Rows[i]["cognome"].ToString() + " " + result.dataTable.Rows[i]["nome"].ToString() + "\n";
                    // The list is capped: at the 11th name (i is 10), if more rows remain, "..."
                    // is added and the loop stops. So 15 children show 11 names and "...".
                    if (i == 10 && i + 1 < result.dataTable.Rows.Count)
                    {
                        nomi += "...\n";
                        break;
                    }
                }

                // Drops the trailing newline. An empty result leaves the tooltip empty, so the
                // query runs again on the next hover.
                if (nomi.Length > 1)
                    docFiscaliDGView["bambino", e.RowIndex].ToolTipText = nomi.Substring(0, nomi.Length - 1);
            }
        }

        private void docFiscaliDGView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits paid-checkbox clicks immediately, so CellValueChanged fires and the totals
            // update without leaving the cell.
            if (docFiscaliDGView.CurrentCell != null && docFiscaliDGView.CurrentCell.ColumnIndex == pagato.Index && docFiscaliDGView.IsCurrentCellDirty)
            {
                docFiscaliDGView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Discards every key press in the combo boxes, so the keyboard cannot change the
            // selection and trigger a search. Only the mouse can pick an item.
            e.SuppressKeyPress = true;
        }

        #endregion
    }
}
