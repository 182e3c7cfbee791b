/*
 * A Windows Forms user control that lists and edits the rows of one table: accounts, menus or cost
 * centres. Each row has a name, a description and an asilo value, plus links to sedi (for menus)
 * or ragioni sociali (for the other two), kept as an object in the grid row's Tag. Call setTipo
 * first, because it fixes the table name and captions. Then call setDatabase, which reads the
 * integration option for that type and loads the grid, and then setTipoAsilo, whose choices depend
 * on that option. The grid itself is read-only: the side editors write into the selected row,
 * deleting only hides rows already saved, and saveModify writes everything back while the insert
 * flag tracks unsaved work.
 */
namespace InfoAsiloComponents
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Drawing;
    using MySql.Data.MySqlClient;
    using MySql.Data.Types;
    using InfoNido;

    public class listeEditSearchInsert : UserControl
    {
        /// <summary>
        /// Caption used as the name column header and as the title of every message box, set by
        /// setTipo.
        /// </summary>
        private string titoloForm;
        private InfoNido.InfoNidoDB database;
        /// <summary>
        /// Chooses the table name, the kind of links (sedi for Menu, ragioni sociali otherwise) and
        /// the join used by the query.
        /// </summary>
        private ListeEdit.TipoTabella tipo;
        /// <summary>
        /// Concatenated directly into every SQL statement built here.
        /// </summary>
        private string nomeTabella;
        /// <summary>
        /// Asilo filter for the query and default asilo for new rows; "Nido" selects the Nido
        /// choices, any other value the Materna ones.
        /// </summary>
        public string asiloString;
        /// <summary>
        /// Unsaved-changes flag: set by any cell change, add or delete, cleared by resetCheckInsert
        /// after a load or a successful save, read through insertState.
        /// </summary>
        private bool insert;
        /// <summary>
        /// True only for Conti or CentriCosto when the integration option is on; then the query
        /// skips the asilo filter and all three asilo choices are offered.
        /// </summary>
        private bool integrazione;
        /// <summary>
        /// Result of the last load, handed back to database.saveResult at the end of saveModify.
        /// </summary>
        private InfoNidoResult resultConti;
        /// <summary>
        /// While true, contiMenuDGView_SelectionChanged only enables or disables the editors and
        /// does not read the selected row, so rows being built are never copied into the editors
        /// half-filled.
        /// </summary>
        private bool inizializzazioneInCorso = true;

        private System.ComponentModel.IContainer components = null;
        private Button delButton;
        private Button addButton;
        private DataGridView contiMenuDGView;
        private SediBox sediBox;
        private Label labelSedi;
        private RagSocialiBox ragSocialiBox;
        private Label labelRagSociali;
        private TextBox nomeTBox;
        private Label label12;
        private Label label13;
        private TextBox descrizioneTBox;
        /// <summary>
        /// Filled by setTipoAsilo with plain asilo strings; only Items and SelectedItem are used
        /// here.
        /// </summary>
        private SediBox asiloBox;
        private Label label1;
        private Label titoloLabel;

        public listeEditSearchInsert()
        {
            InitializeComponent();
        }

        #region public methods

        /// <summary>
        /// Must follow setTipo, since both the integration decision and the query depend on tipo.
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            database = db;

            sediBox.setDatabase(db);
            ragSocialiBox.setDatabase(db);

            if (tipo == ListeEdit.TipoTabella.Conti || tipo == ListeEdit.TipoTabella.CentriCosto)
            {
                string integrazionePrimaNota;
                integrazionePrimaNota = OpzioniUtils.getValue("integrazione", "primaNota");
                // Only the exact string "1" turns integration on; a missing (null) option or any
                // other value leaves it off.
                if ((integrazionePrimaNota != null) && integrazionePrimaNota.CompareTo("1") == 0)
                {
                    this.integrazione = true;
                }
                else
                {
                    this.integrazione = false;
                }
            }
            else
            {
                this.integrazione = false;
            }

            // executeSearch adds grid columns without clearing them, so any later reload must
            // clear Rows and Columns first, as setTipoAsilo does.
            executeSearch();
        }

        /// <summary>
        /// Any value other than Conti or Menu falls into the cost-centres branch.
        /// </summary>
        public void setTipo(ListeEdit.TipoTabella tipoTab)
        {
            tipo = tipoTab;

            if (tipo == ListeEdit.TipoTabella.Conti)
            {
                titoloForm = "Conti";
                this.Text = "Conti";
                nomeTabella = "conti";
                this.addButton.Text = "Aggiungi conto";
                this.delButton.Text = "Elimina conto";
            }
            else if (tipo == ListeEdit.TipoTabella.Menu)
            {
                titoloForm = "Menu";
                this.Text = "Menu";
                nomeTabella = "menu";
                this.addButton.Text = "Aggiungi menu";
				this.delButton.Text = "Elimina menu";
            }
            else
            {
                titoloForm = "Centri di costo";
                this.Text = "Centri di costo";
                nomeTabella = "centriCosto";
                this.addButton.Text = "Aggiungi centro di costo";
                this.delButton.Text = "Elimina centro di costo";
            }
        }

        public void setTipoAsilo(string asilo)
        {
            asiloString = asilo;
            // Without integration only the current asilo and the shared "Nido e Materna" choice
            // are offered; with it, all three.
            if (!this.integrazione)
            {
                if (asiloString.CompareTo("Nido") == 0)
                {
                    this.asiloBox.Items.AddRange(new object[] {
				                             	"Nido",
				                             	"Nido e Materna"});
                }
                else
                {
                    this.asiloBox.Items.AddRange(new object[] {
				                             	"Materna",
				                             	"Nido e Materna"});
                }
            }
            else
            {
                this.asiloBox.Items.AddRange(new object[] {
				                             	"Nido",
				                             	"Materna",
				                             	"Nido e Materna"});
            }

            // Before setDatabase there is nothing to reload. Afterwards the grid is emptied, with
            // the flag raised so selection events fired by the clearing do not read rows, and is
            // loaded again for the new asilo.
            if (database != null)
            {
                inizializzazioneInCorso = true;
                contiMenuDGView.Rows.Clear();
                contiMenuDGView.Columns.Clear();
                executeSearch();
            }
        }

        /// <summary>
        /// Called after each load and each successful save.
        /// </summary>
        public void resetCheckInsert()
        {
            insert = false;
        }

        /// <summary>
        /// Walks every grid row: hidden rows are deleted by ID, and visible rows are upserted with
        /// their links saved from the Tag. Row failures only accumulate in errore and are reported
        /// once; the return value depends only on saveResult.
        /// </summary>
        public bool saveModify()
        {
            bool errore = false;
            MySqlCommand cmd;
            SediParam sedi;
            RagSocialiParam ragSociali;

            foreach (DataGridViewRow riga in contiMenuDGView.Rows)
            {
                if (riga.Visible == false)
                {
                    // Only delButton_Click hides rows, and it hides only rows that already have an
                    // ID, so the ID cell is filled here.
                    cmd = new MySqlCommand("DELETE FROM " + nomeTabella + " WHERE ID=?ID");
                    cmd.Parameters.AddWithValue("?ID", riga.Cells["ID"].Value.ToString());
                    errore |= !(database.delete(cmd));
                }
                else
                {
                    // Upsert: a new row sends a NULL ID and gets one assigned; an existing ID hits
                    // the duplicate key and its fields are updated. E.g. a new row inserts and
                    // gets, say, 42, while the row with ID 7 has its name, description and asilo
                    // overwritten.
                    cmd = new MySqlCommand("INSERT INTO " + nomeTabella + " (ID, nome, descrizione, asilo) VALUES (?ID, ?nome, ?descrizione, ?asilo) ON DUPLICATE KEY UPDATE ID=VALUES(ID), nome=VALUES(nome), descrizione=VALUES(descrizione), asilo=VALUES(asilo)");
                    // A null or empty ID cell becomes a NULL parameter, which is what marks the
                    // row as new below.
                    cmd.Parameters.AddWithValue("?ID", (riga.Cells["ID"].Value == null || riga.Cells["ID"].Value.ToString().Length == 0) ? null : riga.Cells["ID"].Value.ToString());
                    cmd.Parameters.AddWithValue("?nome", riga.Cells["nome"].Value.ToString());
                    cmd.Parameters.AddWithValue("?descrizione", riga.Cells["descrizione"].Value.ToString());
                    cmd.Parameters.AddWithValue("?asilo", riga.Cells["asilo"].Value.ToString());

                    if (!database.insert(cmd))
                    {
                        errore = true;
                        // A failed row keeps no new ID and has no links saved.
                        continue;
                    }

                    // Writing the assigned ID back makes the next save update this row instead of
                    // inserting it again.
                    if (riga.Cells["ID"].Value == null || riga.Cells["ID"].Value.ToString().Length == 0)
                        riga.Cells["ID"].Value = cmd.LastInsertedId;

                    // A row that was never selected has no Tag, so it has no links to save.
                    if (riga.Tag == null)
                        continue;

                    // MENU
                    if (tipo == ListeEdit.TipoTabella.Menu)
                    {
                        sedi = (SediParam)riga.Tag;
                        // A NULL ?ID means the row was just inserted, so the links object takes
                        // the new ID through rifID and replaceRifID before it is saved.
                        if (cmd.Parameters["?ID"].Value == null)
                            sedi.replaceRifID(sedi.rifID = cmd.LastInsertedId.ToString());

                        // Saved links are not written again by a later save.
                        if (!sedi.saveToDB(database))
                            errore = true;
                        else
                            sedi.queryDelete = sedi.queryInsert = null;
                    }
                    // CENTRI DI COSTO
                    else if (tipo == ListeEdit.TipoTabella.CentriCosto
                    || tipo == ListeEdit.TipoTabella.Conti)
                    {
                        ragSociali = (RagSocialiParam)riga.Tag;
                        // Same ID hand-over as for menus, for ragioni sociali links.
                        if (cmd.Parameters["?ID"].Value == null)
                            ragSociali.replaceRifID(ragSociali.rifID = cmd.LastInsertedId.ToString());

                        if (!ragSociali.saveToDB(database))
                            errore = true;
                        else
                            ragSociali.queryDelete = ragSociali.queryInsert = null;
                    }
                }
            }

            if (errore)
                MessageBox.Show(InfoAsiloComponents.Properties.Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Runs even when some rows failed; its status alone decides the return value.
            InfoNidoDB.SaveResultStatus risultatoSave = database.saveResult(resultConti);
            if (risultatoSave == InfoNidoDB.SaveResultStatus.CONCURRENCY)
            { //controllo se ci sono stati conflitti di modifica (record cambiati)
                MessageBox.Show(InfoAsiloComponents.Properties.Resources.databaseSaveResultConcurrency, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (risultatoSave == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
            { //se non ci sono stati conflitti di modifica viene verificato che non ci sia stato un errore di update
                MessageBox.Show(InfoAsiloComponents.Properties.Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Reached only when saveResult reports neither CONCURRENCY nor GENERAL_ERROR.
            resetCheckInsert();
            return true;
        }

        public bool insertState()
        {
            // EndEdit commits any pending cell edit first, so its CellValueChanged has already set
            // insert before the flag is read.
            contiMenuDGView.EndEdit();
            return insert;
        }
        #endregion

        #region private methods

        // Esegue la ricerca delle voci della tabella.
        private void executeSearch()
        {
            // Nothing is loaded until setDatabase has run.
            if (database == null)
                return;

            MySqlCommand cmd;
            // The join and the in-use condition are pasted right before "WHERE " and "ORDER BY",
            // so those helper strings must carry their own spacing. Without integration and with
            // asiloString "Nido", rows whose asilo is 'Nido' or 'NidoMaterna' are kept.
            cmd = new MySqlCommand(
                  "SELECT DISTINCT t.* FROM " + nomeTabella + " AS t " +
                  (tipo == ListeEdit.TipoTabella.Menu
                  ? SediUtils.queryJoin(SediBoxUtils.TipoTabella.Menu, "t.ID")
                  : RagSocialiUtils.queryJoin(tipo == ListeEdit.TipoTabella.CentriCosto
                    ? RagSocialiBoxUtils.TipoTabella.CentriCosto : RagSocialiBoxUtils.TipoTabella.Conti, "t.ID"))
                  + "WHERE " + (integrazione ? "" : "(t.asilo=?asilo OR t.asilo='NidoMaterna') AND ")
                  + (tipo == ListeEdit.TipoTabella.Menu
                  ? SediUtils.queryCondition_SediInUso(false, false)
                  : RagSocialiUtils.queryCondition_RagSocialiInUso(false, false))
                  + "ORDER BY t.nome ASC");
            if (!integrazione)
                cmd.Parameters.AddWithValue("?asilo", asiloString);


            // Grid columns take the result's column names, so the lookups of "ID", "nome",
            // "descrizione" and "asilo" elsewhere rely on the table having those columns.
            resultConti = database.getResult(cmd);				// carico i record dal DB
            foreach (DataColumn c in resultConti.dataTable.Columns)
                contiMenuDGView.Columns.Add(c.ColumnName, c.ColumnName);

            DataGridViewRow r;
            foreach (DataRow row in resultConti.dataTable.Rows)
            {
                // Each loaded row gets a links object bound to its ID in Tag; SelectionChanged
                // hands it to the box and saveModify saves it.
                r = contiMenuDGView.Rows[contiMenuDGView.Rows.Add()];
                if (tipo == ListeEdit.TipoTabella.Menu)
                    r.Tag = new InfoNido.SediParam(InfoNido.SediBoxUtils.TipoTabella.Menu, row["ID"].ToString(), database);
                else if (tipo == ListeEdit.TipoTabella.CentriCosto)
                    r.Tag = new InfoNido.RagSocialiParam(InfoNido.RagSocialiBoxUtils.TipoTabella.CentriCosto, row["ID"].ToString(), database);
                else if (tipo == ListeEdit.TipoTabella.Conti)
                    r.Tag = new InfoNido.RagSocialiParam(InfoNido.RagSocialiBoxUtils.TipoTabella.Conti, row["ID"].ToString(), database);

                // Cells are copied by position, which matches because the columns were added from
                // this same table in the same order.
                for (int i = 0; i < resultConti.dataTable.Columns.Count; i++)
                    r.Cells[i].Value = row[i];
            }

            // Only the name column is shown, headed with the form title; the other values stay in
            // hidden cells.
            foreach (DataGridViewColumn col in contiMenuDGView.Columns)
            {
                if (col.Name == "nome")
                {
                    col.Visible = true;
                    col.HeaderText = titoloForm;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                else
                {
                    col.Visible = false;
                }
            }

            // SEDI E RAGIONI SOCIALI
            if (tipo == ListeEdit.TipoTabella.Menu)
            {
                // The sedi box appears only for menus, and only when SediUtils.sediEnable is set.
                labelSedi.Visible = SediUtils.sediEnable;
                sediBox.Visible = SediUtils.sediEnable;
                labelRagSociali.Visible = false;
                ragSocialiBox.Visible = false;
            }
            else if (tipo == ListeEdit.TipoTabella.CentriCosto || tipo == ListeEdit.TipoTabella.Conti)
            {
                // The ragioni sociali box appears only when more than one ragione sociale is in
                // use.
                bool visibilita = RagSocialiUtils.getRagSocialiInUso() != null && RagSocialiUtils.getRagSocialiInUso().Rows.Count > 1;
                labelRagSociali.Visible = visibilita;
                ragSocialiBox.Visible = visibilita;
                labelSedi.Visible = false;
                sediBox.Visible = false;
            }

            // Filling cells fired CellValueChanged, so the flag is reset only after loading. The
            // manual SelectionChanged call, made after the guard drops, puts the editors into
            // their no-selection state.
            contiMenuDGView.ClearSelection();
            resetCheckInsert();
            inizializzazioneInCorso = false;
            contiMenuDGView_SelectionChanged(null, null);
        }

        private void contiDGView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Also fires for the writes that the side editors make into the selected row.
            insert = true;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // Guards SelectionChanged while the new row is added and still empty.
            inizializzazioneInCorso = true;

            // The new row has no ID and no Tag; the empty ID later makes saveModify insert it.
            DataGridViewRow row = contiMenuDGView.Rows[contiMenuDGView.Rows.Add()];

            row.Cells["nome"].Value = "Inserisci nome";
            row.Cells["descrizione"].Value = "";
            row.Cells["asilo"].Value = asiloString;

            // Mono's grid keeps the row selected before even with MultiSelect off, and the name
            // box writes only into a single selected row.
            contiMenuDGView.ClearSelection();
            row.Selected = true;

            // Calling the handler by hand now loads the new row into the editors and gives it
            // fresh links as its Tag.
            inizializzazioneInCorso = false;
            contiMenuDGView_SelectionChanged(null, null);

            nomeTBox.Focus();

            insert = true;
        }

        /// <summary>
        /// Saved rows, those with an ID, are only hidden after confirmation so saveModify can
        /// delete them by ID; unsaved rows are removed outright.
        /// </summary>
        private void delButton_Click(object sender, EventArgs e)
        {
            if (contiMenuDGView.SelectedRows.Count == 0) return;
            if (contiMenuDGView.SelectedRows[0].Cells["ID"].Value != null
                && contiMenuDGView.SelectedRows[0].Cells["ID"].Value.ToString().Length > 0)
            {
                if (DialogResult.No == MessageBox.Show("Attenzione: eliminando la voce selezionata "
                                    + "verranno persi tutti i legami con essa."
                                    + "\n\nSi desidera procedere con l'eliminazione?",
                                    titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    return;
                contiMenuDGView.SelectedRows[0].Visible = false;
                contiMenuDGView.SelectedRows[0].Selected = false;
            }
            else
            {
                contiMenuDGView.Rows.RemoveAt(contiMenuDGView.SelectedRows[0].Index);
            }

            // If any rows are still displayed, the first visible one is selected so the editors
            // keep a row to show.
            if (contiMenuDGView.DisplayedRowCount(true) >= 1)
            {
                foreach (DataGridViewRow riga in contiMenuDGView.Rows)
                {
                    if (riga.Visible)
                    {
                        riga.Selected = true;
                        break;
                    }
                }
            }

            insert = true;
        }

        // gestisce la validità dell'input utente: le celle non possono essere vuote
        private void contiDGView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Columns named "sedi" or headed "ragSociali" are exempt from the empty check.
            if (contiMenuDGView.CurrentCell.OwningColumn.Name == "sedi" || contiMenuDGView.CurrentCell.OwningColumn.HeaderText == "ragSociali")
                return;
            if (contiMenuDGView.CurrentCell == null || contiMenuDGView.CurrentCell.Value == null || contiMenuDGView.CurrentCell.Value.ToString().Length == 0)
            {
                contiMenuDGView.CurrentCell.ErrorText = "Completare il campo";
                return;
            }

            contiMenuDGView.CurrentCell.ErrorText = "";
        }

        /// <summary>
        /// The editors are enabled only while a row is selected; this runs before the guard, so it
        /// also applies while loading.
        /// </summary>
        private void contiMenuDGView_SelectionChanged(object sender, EventArgs e)
        {
            nomeTBox.Enabled = contiMenuDGView.SelectedRows.Count > 0;
            descrizioneTBox.Enabled = contiMenuDGView.SelectedRows.Count > 0;
            asiloBox.Enabled = contiMenuDGView.SelectedRows.Count > 0;
            sediBox.Enabled = contiMenuDGView.SelectedRows.Count > 0;
            ragSocialiBox.Enabled = contiMenuDGView.SelectedRows.Count > 0;

            if (inizializzazioneInCorso)
                return;

            if (contiMenuDGView.SelectedRows.Count > 0)
            {
                titoloLabel.Text = contiMenuDGView.SelectedRows[0].Cells["nome"].Value.ToString();
                nomeTBox.Text = contiMenuDGView.SelectedRows[0].Cells["nome"].Value.ToString();
                descrizioneTBox.Text = contiMenuDGView.SelectedRows[0].Cells["descrizione"].Value.ToString();
                // Stored "NidoMaterna" is shown as the combo item "Nido e Materna"; other values
                // pass through unchanged.
                asiloBox.SelectedItem = contiMenuDGView.SelectedRows[0].Cells["asilo"].Value.ToString().Replace("NidoMaterna", "Nido e Materna");
                if (tipo == ListeEdit.TipoTabella.Menu)
                {
                    // A row without a Tag (a new row) gets a fresh links object in the box instead
                    // of a saved one.
                    if (contiMenuDGView.SelectedRows[0].Tag == null)
                        this.sediBox.setParam(SediBoxUtils.TipoTabella.Menu, true);
                    else
                        this.sediBox.setParam((SediParam)contiMenuDGView.SelectedRows[0].Tag);
                }
                else if (tipo == ListeEdit.TipoTabella.CentriCosto)
                {
                    if (contiMenuDGView.SelectedRows[0].Tag == null)
                        this.ragSocialiBox.setParam(RagSocialiBoxUtils.TipoTabella.CentriCosto, true);
                    else
                        this.ragSocialiBox.setParam((RagSocialiParam)contiMenuDGView.SelectedRows[0].Tag);
                }
                else if (tipo == ListeEdit.TipoTabella.Conti)
                {
                    if (contiMenuDGView.SelectedRows[0].Tag == null)
                        this.ragSocialiBox.setParam(RagSocialiBoxUtils.TipoTabella.Conti, true);
                    else
                        this.ragSocialiBox.setParam((RagSocialiParam)contiMenuDGView.SelectedRows[0].Tag);
                }
                // A new row keeps the links proposed by the box; saveModify saves them under its new ID.
                if (contiMenuDGView.SelectedRows[0].Tag == null)
                    contiMenuDGView.SelectedRows[0].Tag = tipo == ListeEdit.TipoTabella.Menu ? (object)sediBox.param : ragSocialiBox.param;

            }
            else
            {
                // With no row selected the editors are cleared and the box gets empty links of the
                // current type.
                nomeTBox.Text = "";
                descrizioneTBox.Text = "";
                asiloBox.SelectedItem = asiloString;
                if (tipo == ListeEdit.TipoTabella.Menu)
                {
                    titoloLabel.Text = "Modifica Menu";
                    this.sediBox.setParam(SediBoxUtils.TipoTabella.Menu, true);
                }
                else if (tipo == ListeEdit.TipoTabella.CentriCosto)
                {
                    titoloLabel.Text = "Modifica Centri di costo";
                    this.ragSocialiBox.setParam(RagSocialiBoxUtils.TipoTabella.CentriCosto, true);
                }
                else if (tipo == ListeEdit.TipoTabella.Conti)
                {
                    titoloLabel.Text = "Modifica Conti";
                    this.ragSocialiBox.setParam(RagSocialiBoxUtils.TipoTabella.Conti, true);
                }
            }
        }

        private void nomeTBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Keeps focus in the name box while it is empty, so a row cannot be left with an empty
            // name through this editor.
            if (nomeTBox.Text.Length == 0)
            {
                MessageBox.Show("Attenzione: il nome deve essere completato.\nInserire almeno un carattere per continuare.", this.titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
            }
        }

        private void nomeTBox_TextChanged(object sender, EventArgs e)
        {
            // Writes through only when exactly one row is selected; the cell write also marks the
            // control as changed.
            if (contiMenuDGView.SelectedRows.Count == 1)
            {
                titoloLabel.Text = nomeTBox.Text;
                contiMenuDGView.SelectedRows[0].Cells["nome"].Value = nomeTBox.Text;
            }
        }

        private void descrizioneTBox_TextChanged(object sender, EventArgs e)
        {
            if (contiMenuDGView.SelectedRows.Count == 1)
                contiMenuDGView.SelectedRows[0].Cells["descrizione"].Value = descrizioneTBox.Text;
        }

        private void asiloBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Converts the shown "Nido e Materna" back to the stored "NidoMaterna".
            // SelectionChangeCommitted fires only on user choices, so setting SelectedItem in
            // SelectionChanged does not write back.
            if (contiMenuDGView.SelectedRows.Count == 1)
                contiMenuDGView.SelectedRows[0].Cells["asilo"].Value = asiloBox.SelectedItem.ToString().Replace("Nido e Materna", "NidoMaterna");
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only, single-select, full-row and blocks user adds and deletes, so all
        /// edits pass through the side editors and buttons. The editors start disabled, and setTipo
        /// replaces the button captions.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(listeEditSearchInsert));
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.delButton = new Button();
            this.addButton = new Button();
            this.contiMenuDGView = new DataGridView();
            this.labelSedi = new Label();
            this.labelRagSociali = new Label();
            this.nomeTBox = new TextBox();
            this.label12 = new Label();
            this.label13 = new Label();
            this.descrizioneTBox = new TextBox();
            this.label1 = new Label();
            this.titoloLabel = new Label();
            this.asiloBox = new SediBox();
            this.sediBox = new SediBox();
            this.ragSocialiBox = new RagSocialiBox();
            ((System.ComponentModel.ISupportInitialize)(this.contiMenuDGView)).BeginInit();
            this.SuspendLayout();
            //
            // delButton
            //
            this.delButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.delButton.Image = (Image)resources.GetObject("delButton.Image");
            this.delButton.ImageAlign = ContentAlignment.MiddleRight;
            this.delButton.Location = new Point(10, 303);
            this.delButton.Name = "delButton";
            this.delButton.Size = new Size(198, 23);
            this.delButton.TabIndex = 184;
            this.delButton.Text = " Elimina --------------";
            this.delButton.TextAlign = ContentAlignment.MiddleLeft;
            this.delButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.delButton.UseVisualStyleBackColor = true;
            this.delButton.Click += new EventHandler(this.delButton_Click);
            //
            // addButton
            //
            this.addButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.addButton.Image = (Image)resources.GetObject("addButton.Image");
            this.addButton.ImageAlign = ContentAlignment.MiddleRight;
            this.addButton.Location = new Point(10, 274);
            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(198, 23);
            this.addButton.TabIndex = 183;
            this.addButton.Text = " Aggiungi nuovo --------------";
            this.addButton.TextAlign = ContentAlignment.MiddleLeft;
            this.addButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new EventHandler(this.addButton_Click);
            //
            // contiMenuDGView
            //
            this.contiMenuDGView.AllowUserToAddRows = false;
            this.contiMenuDGView.AllowUserToDeleteRows = false;
            this.contiMenuDGView.AllowUserToResizeRows = false;
            this.contiMenuDGView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.contiMenuDGView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.contiMenuDGView.BackgroundColor = SystemColors.ControlLight;
            this.contiMenuDGView.BorderStyle = BorderStyle.Fixed3D;
            this.contiMenuDGView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.contiMenuDGView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.True;
            this.contiMenuDGView.DefaultCellStyle = cellStyle;
            this.contiMenuDGView.EditMode = DataGridViewEditMode.EditOnEnter;
            this.contiMenuDGView.Location = new Point(10, 10);
            this.contiMenuDGView.MultiSelect = false;
            this.contiMenuDGView.Name = "contiMenuDGView";
            this.contiMenuDGView.ReadOnly = true;
            this.contiMenuDGView.RowHeadersVisible = false;
            this.contiMenuDGView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.contiMenuDGView.Size = new Size(198, 256);
            this.contiMenuDGView.TabIndex = 182;
            this.contiMenuDGView.CellValidated += new DataGridViewCellEventHandler(this.contiDGView_CellValidated);
            this.contiMenuDGView.CellValueChanged += new DataGridViewCellEventHandler(this.contiDGView_CellValueChanged);
            this.contiMenuDGView.SelectionChanged += new EventHandler(this.contiMenuDGView_SelectionChanged);
            //
            // labelSedi
            //
            this.labelSedi.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelSedi.AutoSize = true;
            this.labelSedi.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelSedi.Location = new Point(258, 171);
            this.labelSedi.Margin = new Padding(3, 3, 0, 3);
            this.labelSedi.Name = "labelSedi";
            this.labelSedi.Size = new Size(35, 13);
            this.labelSedi.TabIndex = 186;
            this.labelSedi.Text = "Sede:";
            this.labelSedi.TextAlign = ContentAlignment.TopRight;
            this.labelSedi.Visible = false;
            //
            // labelRagSociali
            //
            this.labelRagSociali.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelRagSociali.AutoSize = true;
            this.labelRagSociali.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelRagSociali.Location = new Point(224, 171);
            this.labelRagSociali.Margin = new Padding(3, 3, 0, 3);
            this.labelRagSociali.Name = "labelRagSociali";
            this.labelRagSociali.Size = new Size(69, 13);
            this.labelRagSociali.TabIndex = 188;
            this.labelRagSociali.Text = "Rag. sociale:";
            this.labelRagSociali.TextAlign = ContentAlignment.TopRight;
            this.labelRagSociali.Visible = false;
            //
            // nomeTBox
            //
            this.nomeTBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.nomeTBox.BackColor = SystemColors.Window;
            this.nomeTBox.Enabled = false;
            this.nomeTBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nomeTBox.Location = new Point(296, 49);
            this.nomeTBox.MaxLength = 200;
            this.nomeTBox.Name = "nomeTBox";
            this.nomeTBox.Size = new Size(197, 20);
            this.nomeTBox.TabIndex = 189;
            this.nomeTBox.TextChanged += new EventHandler(this.nomeTBox_TextChanged);
            this.nomeTBox.Validating += new System.ComponentModel.CancelEventHandler(this.nomeTBox_Validating);
            //
            // label12
            //
            this.label12.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new Point(255, 52);
            this.label12.Margin = new Padding(3, 3, 0, 3);
            this.label12.Name = "label12";
            this.label12.Size = new Size(38, 13);
            this.label12.TabIndex = 191;
            this.label12.Text = "Nome:";
            this.label12.TextAlign = ContentAlignment.MiddleRight;
            //
            // label13
            //
            this.label13.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new Point(228, 79);
            this.label13.Margin = new Padding(3, 3, 0, 3);
            this.label13.Name = "label13";
            this.label13.Size = new Size(65, 13);
            this.label13.TabIndex = 192;
            this.label13.Text = "Descrizione:";
            this.label13.TextAlign = ContentAlignment.MiddleRight;
            //
            // descrizioneTBox
            //
            this.descrizioneTBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.descrizioneTBox.BackColor = SystemColors.Window;
            this.descrizioneTBox.Enabled = false;
            this.descrizioneTBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.descrizioneTBox.Location = new Point(296, 76);
            this.descrizioneTBox.MaxLength = 1000;
            this.descrizioneTBox.Multiline = true;
            this.descrizioneTBox.Name = "descrizioneTBox";
            this.descrizioneTBox.Size = new Size(197, 53);
            this.descrizioneTBox.TabIndex = 190;
            this.descrizioneTBox.TextChanged += new EventHandler(this.descrizioneTBox_TextChanged);
            //
            // label1
            //
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(261, 140);
            this.label1.Margin = new Padding(3, 3, 0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(32, 13);
            this.label1.TabIndex = 194;
            this.label1.Text = "Asilo:";
            this.label1.TextAlign = ContentAlignment.TopRight;
            //
            // titoloLabel
            //
            this.titoloLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.titoloLabel.AutoSize = true;
            this.titoloLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.titoloLabel.ForeColor = Color.DimGray;
            this.titoloLabel.Location = new Point(225, 10);
            this.titoloLabel.Name = "titoloLabel";
            this.titoloLabel.Size = new Size(136, 20);
            this.titoloLabel.TabIndex = 195;
            this.titoloLabel.Text = "Nome selezione";
            //
            // asiloBox
            //
            this.asiloBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.asiloBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.asiloBox.Enabled = false;
            this.asiloBox.FormattingEnabled = true;
            this.asiloBox.Location = new Point(296, 137);
            this.asiloBox.Name = "asiloBox";
            this.asiloBox.Size = new Size(197, 21);
            this.asiloBox.TabIndex = 193;
            this.asiloBox.TabStop = false;
            this.asiloBox.SelectionChangeCommitted += new EventHandler(this.asiloBox_SelectionChangeCommitted);
            //
            // sediBox
            //
            this.sediBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sediBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sediBox.Enabled = false;
            this.sediBox.FormattingEnabled = true;
            this.sediBox.Location = new Point(296, 168);
            this.sediBox.Name = "sediBox";
            this.sediBox.Size = new Size(197, 21);
            this.sediBox.TabIndex = 185;
            this.sediBox.TabStop = false;
            this.sediBox.Visible = false;
            //
            // ragSocialiBox
            //
            this.ragSocialiBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ragSocialiBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ragSocialiBox.Enabled = false;
            this.ragSocialiBox.FormattingEnabled = true;
            this.ragSocialiBox.Location = new Point(296, 168);
            this.ragSocialiBox.Name = "ragSocialiBox";
            this.ragSocialiBox.Size = new Size(197, 21);
            this.ragSocialiBox.TabIndex = 187;
            this.ragSocialiBox.Visible = false;
            //
            // listeEditSearchInsert
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.titoloLabel);
            this.Controls.Add(this.asiloBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nomeTBox);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.descrizioneTBox);
            this.Controls.Add(this.sediBox);
            this.Controls.Add(this.labelSedi);
            this.Controls.Add(this.delButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.contiMenuDGView);
            this.Controls.Add(this.labelRagSociali);
            this.Controls.Add(this.ragSocialiBox);
            this.Name = "listeEditSearchInsert";
            this.Padding = new Padding(7);
            this.Size = new Size(514, 334);
            ((System.ComponentModel.ISupportInitialize)(this.contiMenuDGView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
