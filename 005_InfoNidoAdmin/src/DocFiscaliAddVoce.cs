/*
 * Lets the user attach an entry to a fiscal document by choosing a child, then either an existing
 * payment or a module/service for a new payment, or a generic entry, and passes the choice to
 * docFiscaliInsert. The caller must call setDatabase, then setRagSociale and setIntestatari,
 * before setBambino, because setBambino reads the combo box contents from the database using the
 * filter fragments and values those calls store. The combo box holds objTipoPagItem entries;
 * choosing one whose nuovaVoce is false loads that child's unbilled payments of the same
 * service/module into the grid. selezionaButton_Click then calls one of three docFiscaliInsert
 * methods and closes the window.
 */
using System;
using System.Data;
using System.Windows.Forms;
using InfoNido;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;

namespace InfoNido_Admin
{
    // finestra che permette all'utente di selezionare un pagamento già creato
    // e indirizzare la voce che verrà successivamente compilata
    public partial class DocFiscaliAddVoce : Form
    {
        /// <summary>
        /// Caption of the message box shown when nothing usable is selected.
        /// </summary>
        const string titoloForm = "Documenti fiscali";
        /// <summary>
        /// Alternating grid row colours, picked by rowPos % 2: row 0 white, row 1 azure, row 2
        /// white again.
        /// </summary>
        System.Drawing.Color[] backColorArray = { System.Drawing.Color.White, System.Drawing.Color.Azure };
        /// <summary>
        /// SQL fragments appended to the WHERE clauses; an empty or blank string means no
        /// restriction on holders or company name.
        /// </summary>
        private string filterIntestatari = "", filterRagSociale = "";
        /// <summary>
        /// Values bound to the ?filtro... parameters; a null value means aggiungiParametriFiltri
        /// does not add that parameter.
        /// </summary>
        private string filtroAdulto1ID, filtroAdulto2ID, filtroClienteID, filtroRagSocialeID;

        public DocFiscaliAddVoce()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Receives the chosen entry; it must be assigned before the user presses Seleziona, since
        /// selezionaButton_Click calls it directly.
        /// </summary>
        public docFiscaliInsert docFiscaliInsert;

        private InfoNidoDB database;
        /// <summary>
        /// Must be called before setBambino and before any click, because every lookup here goes
        /// through this connection.
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        // seleziona gli intestatari dei pagamenti
        // (si possono selezionare i pagamenti dell'intestatario 1 o dell'intestatario 2 o, per i clienti 
        // di soli dove non c'è un adulto intestatario, di un cliente esterno)
        private bool cliente;
        /// <summary>
        /// A null ID clears the filter, and a non-null ID restricts payments to that
        /// p.ragSocialeID. The value is kept so aggiungiParametriFiltri can bind it.
        /// </summary>
        public void setRagSociale(string ragSocialeID)
        {
            filterRagSociale = "";
            filtroRagSocialeID = ragSocialeID;
            if (ragSocialeID != null)
                filterRagSociale = " AND p.ragSocialeID=?filtroRagSocialeID ";
        }
        /// <summary>
        /// Only one holder condition is built, in priority order: both adults, adult 1, adult 2,
        /// then client. With both adults, e.g. 5 and 7, rows stored as (5,7) or (7,5) both match.
        /// With all three null the fragment is a single space and no holder filter applies.
        /// </summary>
        public void setIntestatari(string adulto1ID, string adulto2ID, string clienteID)
        {
            cliente = clienteID != null;

            filtroAdulto1ID = adulto1ID;
            filtroAdulto2ID = adulto2ID;
            filtroClienteID = clienteID;

            filterIntestatari = " ";
            // The adult-2-only case still compares against i.adulto1ID, so that adult is matched
            // only when stored as the first holder.
            if (adulto1ID != null && adulto2ID != null) // adulto 1 o adulto 2
                filterIntestatari = " AND ((i.adulto1ID=?filtroAdulto1ID AND i.adulto2ID=?filtroAdulto2ID) OR (i.adulto1ID=?filtroAdulto2ID AND i.adulto2ID=?filtroAdulto1ID)) ";
            else if (adulto1ID != null) // adulto 1
                filterIntestatari = " AND i.adulto1ID=?filtroAdulto1ID ";
            else if (adulto2ID != null) // adulto 2
                filterIntestatari = " AND i.adulto1ID=?filtroAdulto2ID ";
            else if (clienteID != null) // cliente
                filterIntestatari = " AND i.clienteID=?filtroClienteID ";
        }

        // aggiunge i parametri usati dai filtri su intestatari e ragione sociale
        private void aggiungiParametriFiltri(MySqlCommand command)
        {
            // Each parameter is added only when its value is non-null, matching how the fragments
            // above are built from the same values.
            if (filtroAdulto1ID != null)
                command.Parameters.AddWithValue("?filtroAdulto1ID", filtroAdulto1ID);
            if (filtroAdulto2ID != null)
                command.Parameters.AddWithValue("?filtroAdulto2ID", filtroAdulto2ID);
            if (filtroClienteID != null)
                command.Parameters.AddWithValue("?filtroClienteID", filtroClienteID);
            if (filtroRagSocialeID != null)
                command.Parameters.AddWithValue("?filtroRagSocialeID", filtroRagSocialeID);
        }

        // seleziona il bambino
        public void setBambino(string bimboID)
        {
            // The child ID lives in the button's Tag. A null ID disables the button and blanks its
            // text, and the combo box is then rebuilt for the new child.
            bambino.Tag = bimboID;
            bambino.Enabled = bimboID != null;
            bambino.Text = bimboID != null ? DBUtils.getNomeBimbo(bimboID, database) : "";
            aggiornaListaServizi();
        }

        // aggiorna la lista servizi di un determinato bambino
        private void aggiornaListaServizi()
        {
            // The list is rebuilt from scratch on every child change, so nothing from a previous
            // child remains.
            tipoCoBox.Items.Clear();
            int q = 0;

            // tipo di asilo
            string asilo = "Materna";
            // The asilo value depends on the running software version and is bound to every query
            // below.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN) asilo = "Nido";

            // controlla se il bambino è stato impostato
            if (bambino.Tag == null)
            {
                // Without a child there is only this placeholder. It is marked nuovaVoce so the
                // grid stays hidden, and the early return skips the module/service entries.
                objTipoPagItem item = (objTipoPagItem)tipoCoBox.Items[tipoCoBox.Items.Add(new objTipoPagItem("Selezionare prima un bambino", null, null, null, null, null))];
                item.nuovaVoce = true;
                tipoCoBox.SelectedIndex = 0;
                return;
            }
            else
            {
                // seleziona pagamenti già creati, ho aggiunto il parametro asilo perché non so per quale 
                // motivo se non c'è ed il bambino non è assegnato ad un asilo continua a visualizzare i 
                // pagamenti dell'asilo precedente o dell'ultimo a cui è stato assegnato
                objTipoPagItem item = (objTipoPagItem)tipoCoBox.Items[tipoCoBox.Items.Add(new objTipoPagItem("--- Seleziona un pagamento ---", null, null, null, null, null))];
                // Header rows are marked nuovaVoce and carry no IDs, so choosing them hides the
                // grid and Seleziona treats them as no selection.
                item.nuovaVoce = true;

                // Lists each distinct service/module of this child's payments whose holder row has
                // no docID yet, narrowed by the holder, company-name and site conditions.
                MySqlCommand command = new MySqlCommand(
                    "SELECT DISTINCT IFNULL(s.nome, m.nome) AS nome, p.servizioID, s.um, " +
                    "                p.moduloID, p.tipo, m.tipo AS moduloTipo " +
                    "FROM pagamenti AS p " +
                    "  JOIN intestatari AS i ON p.ID=i.pagamentoID " +
                    "  LEFT OUTER JOIN servizi AS s ON p.servizioID=s.ID " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "s.ID", "sediServizi") +
                    "  LEFT OUTER JOIN moduli AS m ON p.moduloID=m.ID " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Moduli, "m.ID", "sediModuli") +
                    "WHERE p.bimboID=?bimboID AND p.asilo=?asilo " +
                    " AND i.docID IS NULL " + filterIntestatari + filterRagSociale +
                    SediUtils.queryCondition(true, false, "sediServizi") + SediUtils.queryCondition(true, false, "sediModuli") +
                    "ORDER BY nome ASC");
                command.Parameters.AddWithValue("?bimboID", bambino.Tag.ToString());
                command.Parameters.AddWithValue("?asilo", asilo);
                aggiungiParametriFiltri(command);

                // Payment items are left without nuovaVoce set, unlike every other entry, which is
                // what makes choosing one load the grid.
                InfoNidoResult result = database.getResult(command);
                foreach (DataRow dr in result.dataTable.Rows)
                {
                    q++;

                    tipoCoBox.Items.Add(new objTipoPagItem(
                        dr["nome"].ToString(),
                        dr.IsNull("servizioID") ? null : dr["servizioID"].ToString(),
                        dr.IsNull("moduloID") ? null : dr["moduloID"].ToString(),
                        dr["tipo"].ToString(),
                        dr.IsNull("moduloTipo") ? null : dr["moduloTipo"].ToString(),
                        dr.IsNull("um") ? null : dr["um"].ToString()));
                }
                // When the child has no open payments, the lone header is removed too, so the list
                // continues straight with the new-entry section.
                if (q == 0) // se non ci sono pagamenti da selezionare cancella gli item caricati fino a questo punto (soltanto il primo item)
                    tipoCoBox.Items.Clear();

            }

            // seleziona i moduli e servizi disponibili, da aggiungere a quelli già eventualmente presenti
            q = 0;


            // aggiunge l'item "Seleziona una nuova voce"
            int newItemPos = tipoCoBox.Items.Add(new objTipoPagItem("--- Seleziona una nuova voce ---", null, null, null, null, null));
            ((objTipoPagItem)tipoCoBox.Items[newItemPos]).nuovaVoce = true; 


            // seleziona i moduli non obsoleti
            MySqlCommand command1 = new MySqlCommand(
                "SELECT DISTINCT nome, ID, tipo AS tipoModulo FROM moduli " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Moduli, "ID") +
                "WHERE obsoleto='0' AND ricarica='0' AND asilo=?asilo" + SediUtils.queryCondition(true, false) + "ORDER BY nome ASC");

            // Adds every module that is not obsolete, not a recharge and matches the asilo type
            // and site condition; each becomes a new-entry item of type PS.
            command1.Parameters.AddWithValue("?asilo", asilo);
            InfoNidoResult result1 = database.getResult(command1);
            foreach (DataRow dr1 in result1.dataTable.Rows)
            {
                q++;
                // Module items carry the module ID and module type, with an empty unit string.
                objTipoPagItem item = (objTipoPagItem)tipoCoBox.Items[tipoCoBox.Items.Add(new objTipoPagItem(
                    dr1["nome"].ToString(),
                    null,
                    dr1["ID"].ToString(),
                    "PS",
                    dr1["tipoModulo"].ToString(),
                    ""))];
                item.nuovaVoce = true;
            }



            // seleziona i servizi non obsoleti
            MySqlCommand command2 = new MySqlCommand(
                "SELECT DISTINCT nome, ID, ricarica FROM servizi " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "ID") +
                "WHERE obsoleto='0' AND asilo=?asilo" + SediUtils.queryCondition(true, false) + "ORDER BY nome ASC");

            // Services follow the modules, filtered the same way but keeping the ricarica column.
            command2.Parameters.AddWithValue("?asilo", asilo);
            InfoNidoResult result2 = database.getResult(command2);
            foreach (DataRow dr1 in result2.dataTable.Rows)
            {
                q++;

                // non ricariche su un servizio base
                if (dr1["ricarica"].ToString() == "0")
                {
                    // A service whose ricarica is "0" appears twice under the same name, first as
                    // PB and then as PS; any other service appears only as PS.
                    objTipoPagItem item0 = (objTipoPagItem)tipoCoBox.Items[tipoCoBox.Items.Add(new objTipoPagItem(
                            dr1["nome"].ToString(),
                            dr1["ID"].ToString(),
                            null,
                            "PB", null, null))];
                    item0.nuovaVoce = true;
                }

                // ricariche sui servizi
                objTipoPagItem item = (objTipoPagItem)tipoCoBox.Items[tipoCoBox.Items.Add(new objTipoPagItem(
                            dr1["nome"].ToString(),
                            dr1["ID"].ToString(),
                            null,
                            "PS", null, null))];
                item.nuovaVoce = true; 
            }

            // nessun servizio o modulo disponibile
            if (q == 0)
                tipoCoBox.Items.RemoveAt(newItemPos);
            
            // se non ci sono servizi/moduli disponibili lo comunica
            if(tipoCoBox.Items.Count == 0)
            {
                // Reached only when there are no open payments and no modules or services, so the
                // user still sees a non-empty list.
                objTipoPagItem item = (objTipoPagItem)tipoCoBox.Items[tipoCoBox.Items.Add(new objTipoPagItem("Nessun servizio/modulo", null, null, null, null, null))];
                item.nuovaVoce = true;
            }

            // Index 0 is always a nuovaVoce entry, so the SelectedIndexChanged handler hides the
            // grid until a real payment type is chosen.
            tipoCoBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the payment-type condition for the grid query. The default fragment applies when
        /// nothing is selected or the item has no IDs. If an item had both IDs, the module
        /// condition would win because it is assigned last.
        /// </summary>
        private string getStringFilterTipo()
        {
            string str = "AND p.servizioID=-1 ";
            if (tipoCoBox.SelectedItem != null)
            {
                objTipoPagItem tipoItem = (objTipoPagItem)tipoCoBox.SelectedItem;
                if (tipoItem.servizioID != null)
                    str = "AND p.servizioID=?filtroServizioID AND p.tipo=?filtroTipo ";
                if (tipoItem.moduloID != null)
                    str = "AND p.moduloID=?filtroModuloID AND p.tipo=?filtroTipo ";
            }
            return str;
        }

        // aggiunge i parametri usati dal filtro sul tipo di servizio/modulo
        private void aggiungiParametriTipo(MySqlCommand command)
        {
            // Must stay in step with getStringFilterTipo. ?filtroTipo is added for any selected
            // item, even when the fragment does not reference it.
            if (tipoCoBox.SelectedItem != null)
            {
                objTipoPagItem tipoItem = (objTipoPagItem)tipoCoBox.SelectedItem;
                if (tipoItem.servizioID != null)
                    command.Parameters.AddWithValue("?filtroServizioID", tipoItem.servizioID);
                if (tipoItem.moduloID != null)
                    command.Parameters.AddWithValue("?filtroModuloID", tipoItem.moduloID);
                command.Parameters.AddWithValue("?filtroTipo", tipoItem.tipo);
            }
        }

        // cerca pagamenti da selezionare in relazione all'elemento selezionato del tipo del servizio/modulo
        private void tipoCoBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Non-nuovaVoce items are existing-payment types, so the grid lists this child's
            // unbilled payments of that type. Rows are sorted by start date, payment ID and holder
            // ID, giving one row per holder record.
            if (!((objTipoPagItem)tipoCoBox.SelectedItem).nuovaVoce) // inserisce se stessa, non un servizio/modulo
            {
                pagamentiDataGrid.Visible = true;

                string filterTipoUtilizzo = "AND i.docID IS NULL " + getStringFilterTipo() + filterIntestatari + filterRagSociale;
                MySqlCommand command = new MySqlCommand(
                    PagamentiUtils.selectPagamenti +
                    "WHERE p.bimboID=?bimboID AND p.asilo=?asilo " + filterTipoUtilizzo +
                    "ORDER BY p.dataInizio ASC, p.ID ASC, i.ID ASC");
                command.Parameters.AddWithValue("?bimboID", bambino.Tag.ToString());
                aggiungiParametriTipo(command);
                aggiungiParametriFiltri(command);

                // tipo di asilo
                if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                    command.Parameters.AddWithValue("?asilo", "Nido");
                else
                    command.Parameters.AddWithValue("?asilo", "Materna");

                InfoNidoResult result = database.getResult(command);
                // Old rows are cleared before filling, so switching type never mixes results.
                pagamentiDataGrid.Rows.Clear();
                foreach (DataRow dr in result.dataTable.Rows)
                {
                    int rowPos = pagamentiDataGrid.Rows.Add();
                    DataGridViewRow dgr = pagamentiDataGrid.Rows[rowPos];
                    dgr.DefaultCellStyle.BackColor = backColorArray[rowPos % 2];

                    // The hidden ID and intestatarioID columns keep the keys; intestatarioID is
                    // what Seleziona passes on.
                    dgr.Cells["ID"].Value = dr["ID"].ToString();
                    dgr.Cells["intestatarioID"].Value = dr["intestatarioID"].ToString();

                    // periodo
                    dgr.Cells["periodo"].Value = ((DateTime)dr["dataInizio"]).ToString("dd/MM/yy") + " - " + ((DateTime)dr["dataFine"]).ToString("dd/MM/yy");

                    // descrizione e tipo del servizio/modulo
                    string tmpTipo = (!dr.IsNull("servizioID")) ? dr["servizioNome"].ToString() : dr["moduloNome"].ToString() + " (" + dr["moduloTipo"].ToString() + ")";
                    // Services of type PS get "(Erogazioni)" appended, while module rows already
                    // show the module type in brackets.
                    tmpTipo += ((!dr.IsNull("servizioID")) && dr["tipo"].ToString() == "PS") ? " (Erogazioni)" : "";
                    dgr.Cells["tipo"].Value = tmpTipo;

                    // quantità - importi totali
                    dgr.Cells["qta"].Value = decimal.Parse(dr["qta"].ToString()).ToString("0.00");
                    // Parsing and formatting use the current culture, so 1234.5 is shown as
                    // 1,234.50 or 1.234,50 depending on its separators.
                    dgr.Cells["totali"].Value = decimal.Parse(dr["prezzoTotale"].ToString()).ToString("#,##0.00");

                    // data pagamento
                    dgr.Cells["dataPagamento"].Value = (!dr.IsNull("dataPagamento")) ? ((DateTime)dr["dataPagamento"]).ToString("dd/MM/yy") : "";

                    // check di pagato
                    dgr.Cells["pagato"].Value = (dr["pagato"].ToString().CompareTo("1") == 0);

                    // note
                    dgr.Cells["note"].Value = dr["note"].ToString();
                }

                // se l'ultima query è vuota non mostra nulla nella listbox
                pagamentiDataGrid.Enabled = result.dataTable.Rows.Count != 0;
            }
            else
            {
                // Header and new-entry items have no payment rows to show.
                pagamentiDataGrid.Visible = false;
            }
        }

        private void pagBambinoRButton_CheckedChanged(object sender, EventArgs e)
        {
            // The group box is usable only while "Pagamento bambino" is checked; the two radio
            // buttons share the form as container, so checking one clears the other.
            pagGroupBox.Enabled = pagBambinoRButton.Checked;
        }

        private void bambino_Click(object sender, EventArgs e)
        {
            // Opens the detail window of the current child; the button is disabled while Tag is
            // null, so Tag is set here.
            BambiniVisi bambiniVisi = new BambiniVisi();
            bambiniVisi.setDatabase(database);
            bambiniVisi.setId(bambino.Tag.ToString());
            bambiniVisi.ShowDialog();
        }

        private void aggiungiBambinoButton_Click(object sender, EventArgs e)
        {
            // The wait window is painted with Refresh before the picker is built, and it closes
            // before the picker is shown modally.
            Attesa w = new Attesa();
            w.Show();
            w.Refresh();

            BambiniSelect bambiniSelect = new BambiniSelect();
            bambiniSelect.setDatabase(database);
            // The selection event returns the chosen child to this form.
            bambiniSelect.selezionaId += new EventHandler(bambino_selezionaId);
            w.Close();

            bambiniSelect.ShowDialog();
        }
        private void bambino_selezionaId(object sender, EventArgs e)
        {
            // Loads the chosen child, which rebuilds the combo box, then closes the picker window
            // so its ShowDialog returns.
            SelectEventArgs ev = (SelectEventArgs)e;
            setBambino(ev.id);
            ev.window.Close();
        }

        private void selezionaButton_Click(object sender, EventArgs e)
        {
            // aggiunge una voce generica
            if (voceGenericaRButton.Checked)
            {
                // A generic entry gets an empty text and three zero numbers, and no payment lookup
                // is done.
                docFiscaliInsert.aggiungiVoceGenerica("", 0, 0, 0);
                Close();
                return;
            }
            
            objTipoPagItem tipoItem = (objTipoPagItem)tipoCoBox.SelectedItem;

            // Nothing usable is selected when an existing-payment type has no grid row chosen, or
            // when the item has neither a service nor a module (headers and placeholders). Yes
            // adds a generic entry, No adds nothing, and Cancel keeps the window open.
            if ((!tipoItem.nuovaVoce && pagamentiDataGrid.SelectedRows.Count == 0) || // non è stato selezionato un pagamento esistente
                (tipoItem.servizioID == null && tipoItem.moduloID == null)) // nessun servizio/modulo impostato
            {
                DialogResult dr = MessageBox.Show("Non è stato selezionato alcun pagamento.\n\nSi desidera inserire una voce generica? Rispondere No per non inserire alcuna voce.", titoloForm, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.Cancel) // rinuncio all'inserimento
                    return;
                if (dr == DialogResult.Yes) // non voglio inserire il pagamento
                    docFiscaliInsert.aggiungiVoceGenerica("", 0, 0, 0);
                Close();
                return;
            }

            // crea un nuovo pagamento / usa un pagamento esistente
            if (tipoItem.nuovaVoce)
                docFiscaliInsert.aggiungiVoceNuovoPagamento(bambino.Tag == null ? null : bambino.Tag.ToString(), tipoItem.servizioID, tipoItem.moduloID, tipoItem.tipo);
            if (!tipoItem.nuovaVoce)
                docFiscaliInsert.aggiungiVocePagamento(pagamentiDataGrid.SelectedRows[0].Cells["intestatarioID"].Value.ToString());

            Close();
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress also marks the key as handled, so key presses are not passed on to
            // the drop-down list.
            e.SuppressKeyPress = true;
        }
    }
}
