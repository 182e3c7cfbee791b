/*
 * A modal dialog for choosing who a child's fiscal document is made out to. After construction,
 * setForm must be called. It stores the database and the NewClienteBimboParam it is given, and
 * queries the child's payment holders not yet tied to a document. It then fills the grid with one
 * row per distinct holder combination, plus two "---" rows for picking any adult or any client.
 * Seleziona or a double-click writes the chosen IDs and the cancel flag into that parameter
 * object. For a "---" row, the IDs come from a secondary picker through an event callback.
 */
namespace InfoNido_Admin {
    using InfoAsiloComponents;
    using InfoNido;
    using MySql.Data.MySqlClient;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    
    public class DocFiscaliClienteBimboSelect : Form {
        
        private IContainer components;
        
        private Label message;
        
        private Label titoloLabel;
        
        private Button selezionaButton;
        
        private DataGridView clientiDGView;
        
        private Button annullaButton;
        
        private DataGridViewTextBoxColumn tipologia;
        
        private DataGridViewTextBoxColumn cliente;
        
        private DataGridViewTextBoxColumn adulto1ID;
        
        private DataGridViewTextBoxColumn adulto2ID;
        
        private DataGridViewTextBoxColumn clienteID;
        
        private InfoNidoDB database;
        
        /// <summary>
        /// Object given to setForm; the selection handlers and picker callbacks write their result
        /// into it rather than returning one.
        /// </summary>
        private NewClienteBimboParam clienteSelezionato;
        
        /// <summary>
        /// Releases the designer container, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((components != null)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        

        /// <summary>
        /// Designer layout; the adulto1ID, adulto2ID and clienteID columns are hidden and carry the
        /// IDs that selezionaButton_Click copies out.
        /// </summary>
        private void InitializeComponent() {
            this.message = new Label();
            this.titoloLabel = new Label();
            this.selezionaButton = new Button();
            this.clientiDGView = new DataGridView();
            this.annullaButton = new Button();
            this.tipologia = new DataGridViewTextBoxColumn();
            this.cliente = new DataGridViewTextBoxColumn();
            this.adulto1ID = new DataGridViewTextBoxColumn();
            this.adulto2ID = new DataGridViewTextBoxColumn();
            this.clienteID = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.clientiDGView)).BeginInit();
            this.SuspendLayout();
            this.message.Location = new System.Drawing.Point(12, 42);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(350, 39);
            this.message.TabIndex = 74;
            this.message.Text = "Indicare il clinte al quale intestare il documento fiscale del bambino";
            this.titoloLabel.AutoSize = true;
            this.titoloLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.titoloLabel.Location = new System.Drawing.Point(12, 9);
            this.titoloLabel.Name = "titoloLabel";
            this.titoloLabel.Size = new System.Drawing.Size(315, 20);
            this.titoloLabel.TabIndex = 73;
            this.titoloLabel.Text = "Selezione del cliente per il doc. fiscale";
            this.selezionaButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.selezionaButton.DialogResult = DialogResult.Cancel;
            this.selezionaButton.Image = global::InfoNido_Admin.Properties.Resources.Conferma_small;
            this.selezionaButton.ImageAlign = ContentAlignment.MiddleRight;
            this.selezionaButton.Location = new System.Drawing.Point(269, 261);
            this.selezionaButton.Name = "selezionaButton";
            this.selezionaButton.Padding = new Padding(2);
            this.selezionaButton.Size = new System.Drawing.Size(93, 34);
            this.selezionaButton.TabIndex = 77;
            this.selezionaButton.Text = "Seleziona";
            this.selezionaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.selezionaButton.UseVisualStyleBackColor = true;
            this.selezionaButton.Click += new System.EventHandler(this.selezionaButton_Click);
            this.clientiDGView.AllowUserToAddRows = false;
            this.clientiDGView.AllowUserToDeleteRows = false;
            this.clientiDGView.AllowUserToResizeRows = false;
            this.clientiDGView.BackgroundColor = Color.White;
            this.clientiDGView.BorderStyle = BorderStyle.Fixed3D;
            this.clientiDGView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.clientiDGView.Columns.AddRange(new DataGridViewColumn[] {
                        this.tipologia,
                        this.cliente,
                        this.adulto1ID,
                        this.adulto2ID,
                        this.clienteID});
            this.clientiDGView.Location = new System.Drawing.Point(16, 84);
            this.clientiDGView.MultiSelect = false;
            this.clientiDGView.Name = "clientiDGView";
            this.clientiDGView.ReadOnly = true;
            this.clientiDGView.RowHeadersVisible = false;
            this.clientiDGView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.clientiDGView.Size = new System.Drawing.Size(343, 150);
            this.clientiDGView.TabIndex = 78;
            this.clientiDGView.CellDoubleClick += new DataGridViewCellEventHandler(this.clientiDGView_CellDoubleClick);
            this.annullaButton.DialogResult = DialogResult.Cancel;
            this.annullaButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
            this.annullaButton.ImageAlign = ContentAlignment.MiddleRight;
            this.annullaButton.Location = new System.Drawing.Point(175, 261);
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.Padding = new Padding(2);
            this.annullaButton.Size = new System.Drawing.Size(88, 34);
            this.annullaButton.TabIndex = 79;
            this.annullaButton.Text = "Annulla";
            this.annullaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.annullaButton.UseVisualStyleBackColor = true;
            this.annullaButton.Click += new System.EventHandler(this.annullaButton_Click);
            this.tipologia.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.tipologia.HeaderText = "Tipologia";
            this.tipologia.MinimumWidth = 100;
            this.tipologia.Name = "tipologia";
            this.tipologia.ReadOnly = true;
            this.tipologia.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.cliente.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.cliente.HeaderText = "Cliente";
            this.cliente.Name = "cliente";
            this.cliente.ReadOnly = true;
            this.cliente.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.adulto1ID.HeaderText = "adulto1ID";
            this.adulto1ID.Name = "adulto1ID";
            this.adulto1ID.ReadOnly = true;
            this.adulto1ID.Visible = false;
            this.adulto2ID.HeaderText = "adulto2ID";
            this.adulto2ID.Name = "adulto2ID";
            this.adulto2ID.ReadOnly = true;
            this.adulto2ID.Visible = false;
            this.clienteID.HeaderText = "clienteID";
            this.clienteID.Name = "clienteID";
            this.clienteID.ReadOnly = true;
            this.clienteID.Visible = false;
            this.AcceptButton = this.selezionaButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.annullaButton;
            this.ClientSize = new System.Drawing.Size(374, 307);
            this.Controls.Add(this.annullaButton);
            this.Controls.Add(this.clientiDGView);
            this.Controls.Add(this.selezionaButton);
            this.Controls.Add(this.message);
            this.Controls.Add(this.titoloLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocFiscaliClienteBimboSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Selezione cliente";
            ((ISupportInitialize)(this.clientiDGView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        public DocFiscaliClienteBimboSelect() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Must run before the form is shown. filtroNonArretrati is concatenated unescaped into the
        /// Anticipato branch of the WHERE clause, so it must be empty or a valid SQL fragment. Only
        /// holders with docID IS NULL are listed. An Anticipato payment qualifies if it starts by
        /// the period end, and a Posticipato one if it ends by the period start. DISTINCT merges
        /// identical holder combinations repeated across payments.
        /// </summary>
        public void setForm(string bimboID, string ragSocialeID, string tipoAsilo, DateTime dataInizioPeriodo, DateTime dataFinePeriodo, string filtroNonArretrati, NewClienteBimboParam param, InfoNidoDB db) {
            this.database = db;
            this.clienteSelezionato = param;

            MySqlCommand cmd = new MySqlCommand(
                "SELECT DISTINCT i.adulto1ID, a1.nome AS adulto1Nome, a1.cognome AS adulto1Cognome, i.adulto2ID, a2.nome AS adulto2Nome, a2.cognome AS adulto2Cognome, i.clienteID, c.nome AS clienteNome, c.cognome AS clienteCognome, c.ragioneSociale "
                + "FROM pagamenti AS p JOIN intestatari AS i ON p.ID=i.pagamentoID "
                + "  LEFT OUTER JOIN adulti AS a1 ON i.adulto1ID=a1.ID "
                + "  LEFT OUTER JOIN adulti AS a2 ON i.adulto2ID=a2.ID "
                + "  LEFT OUTER JOIN clientiFornitori AS c ON i.clienteID=c.ID "
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "p.servizioID", "sediServizi")
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Moduli, "p.moduloID", "sediModuli")
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "a1.ID", "sediAdulti1")
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "a2.ID", "sediAdulti2")
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.ClientiFornitori, "c.ID", "sediClienti")
                + "WHERE p.asilo=?asilo AND p.bimboID=?bimboID AND i.docID IS NULL "
                + "AND ((p.modalita='Anticipato' AND p.dataInizio<=?dataFinePeriodo" + filtroNonArretrati
                + ") OR (p.modalita='Posticipato' AND p.dataFine<=?dataInizioPeriodo)) "
                + "AND p.ragSocialeID=?ragSocialeID "
                + SediUtils.queryCondition(true, false, "sediServizi")
                + SediUtils.queryCondition(true, false, "sediModuli")
                + SediUtils.queryCondition(true, false, "sediAdulti1")
                + SediUtils.queryCondition(true, false, "sediAdulti2")
                + SediUtils.queryCondition(true, false, "sediClienti")
               );
            cmd.Parameters.AddWithValue("?bimboID", bimboID);
            cmd.Parameters.AddWithValue("?ragSocialeID", ragSocialeID);
            cmd.Parameters.AddWithValue("?asilo", tipoAsilo);
            // Dates are sent as zero-padded year-month-day strings (four, two and two digits), so
            // any time part is dropped.
            cmd.Parameters.AddWithValue("?dataInizioPeriodo", dataInizioPeriodo.Year.ToString("0000") + "-" + dataInizioPeriodo.Month.ToString("00") + "-" + dataInizioPeriodo.Day.ToString("00"));
            cmd.Parameters.AddWithValue("?dataFinePeriodo", dataFinePeriodo.Year.ToString("0000") + "-" + dataFinePeriodo.Month.ToString("00") + "-" + dataFinePeriodo.Day.ToString("00"));
            InfoNidoResult res = database.getResult(cmd);
            foreach (DataRow dr in res.dataTable.Rows) {
                int indice = this.clientiDGView.Rows.Add();
                this.clientiDGView["adulto1ID", indice].Value = dr.IsNull("adulto1ID") ? null : dr["adulto1ID"].ToString();
                this.clientiDGView["adulto2ID", indice].Value = dr.IsNull("adulto2ID") ? null : dr["adulto2ID"].ToString();
                this.clientiDGView["clienteID", indice].Value = dr.IsNull("clienteID") ? null : dr["clienteID"].ToString();

                // Two adults give Cointestato and one adult gives Adulto; with no adult the row is
                // Cliente even when clienteID is also null.
                this.clientiDGView["tipologia", indice].Value = !dr.IsNull("adulto1ID") && !dr.IsNull("adulto2ID") ? "Cointestato" : !dr.IsNull("adulto1ID") || !dr.IsNull("adulto2ID") ? "Adulto" : "Cliente";
                // The display name is built in three appends: adult 1 as "nome cognome", then
                // adult 2 with a leading ", ", then the client's ragioneSociale if non-empty,
                // otherwise "nome cognome". The client part has no separator before it.
                this.clientiDGView["cliente", indice].Value = dr.IsNull("adulto1ID") ? "" : (dr["adulto1Nome"].ToString() + " " + (dr["adulto1Cognome"].ToString()));
                this.clientiDGView["cliente", indice].Value += dr.IsNull("adulto2ID") ? "" : (", " + dr["adulto2Nome"].ToString() + " " + (dr["adulto2Cognome"].ToString()));
                this.clientiDGView["cliente", indice].Value += dr.IsNull("clienteID") ? "" : (!dr.IsNull("ragioneSociale") && dr["ragioneSociale"].ToString().Length > 0 ? dr["ragioneSociale"].ToString() : (dr["clienteNome"].ToString() + " " + (dr["clienteCognome"].ToString())));
            }

            // Sentinel rows with null IDs and "---" as the name; selezionaButton_Click recognises
            // them by that text and opens the matching picker.
            int id = this.clientiDGView.Rows.Add();
            this.clientiDGView["adulto1ID", id].Value = null;
            this.clientiDGView["adulto2ID", id].Value = null;
            this.clientiDGView["clienteID", id].Value = null;
            this.clientiDGView["tipologia", id].Value = "Adulto";
            this.clientiDGView["cliente", id].Value = "---";

            id = this.clientiDGView.Rows.Add();
            this.clientiDGView["adulto1ID", id].Value = null;
            this.clientiDGView["adulto2ID", id].Value = null;
            this.clientiDGView["clienteID", id].Value = null;
            this.clientiDGView["tipologia", id].Value = "Cliente";
            this.clientiDGView["cliente", id].Value = "---";
        }
        
        private void selezionaButton_Click(object sender, EventArgs e) {
            this.TopMost = false;

            // With no selected row nothing is written and the form just closes.
            if (clientiDGView.SelectedRows.Count == 1) {
                if (clientiDGView.SelectedRows[0].Cells["cliente"].Value.ToString() == "---") {
                    // Waiting window shown while the picker is built; it is closed just before the
                    // picker's ShowDialog blocks.
                    Attesa wdgAttnd = new Attesa();
                    wdgAttnd.Show();
                    wdgAttnd.Refresh();
                    if (clientiDGView.SelectedRows[0].Cells["tipologia"].Value.ToString() == "Adulto") {
                        AdultiSelect wdgSelect = new AdultiSelect();
                        wdgSelect.setDatabase(database);
                        wdgSelect.selezionaId += new EventHandler(this.adulto_selezionaId);
                        wdgAttnd.Close();
                        wdgSelect.ShowDialog();
                        // cancel is true when adulto1ID is still null after the picker returns,
                        // i.e. adulto_selezionaId never set one.
                        this.clienteSelezionato.cancel = this.clienteSelezionato.adulto1ID == null;
                    } else if (clientiDGView.SelectedRows[0].Cells["tipologia"].Value.ToString() == "Cliente") {
                        ClientiFornitoriSelect wdgSelect = new ClientiFornitoriSelect();
                        wdgSelect.setDatabase(database);
                        // Restricts the picker to clients; the meaning of the three flags is
                        // defined by ClientiFornitoriSelect.
                        wdgSelect.setFilter(clientiFornitoriSearch.filterType.CLIENTI, true, true, false);
                        wdgSelect.selezionaId += new EventHandler(this.cliente_selezionaId);
                        wdgAttnd.Close();
                        wdgSelect.ShowDialog();
                        this.clienteSelezionato.cancel = this.clienteSelezionato.clienteID == null;
                    }
                } else {
                    // A real holder row: its hidden IDs are copied as strings, and null cells stay
                    // null, so only the columns that row filled are set.
                    this.clienteSelezionato.adulto1ID = clientiDGView.SelectedRows[0].Cells["adulto1ID"].Value == null ? null : clientiDGView.SelectedRows[0].Cells["adulto1ID"].Value.ToString();
                    this.clienteSelezionato.adulto2ID = clientiDGView.SelectedRows[0].Cells["adulto2ID"].Value == null ? null : clientiDGView.SelectedRows[0].Cells["adulto2ID"].Value.ToString();
                    this.clienteSelezionato.clienteID = clientiDGView.SelectedRows[0].Cells["clienteID"].Value == null ? null : clientiDGView.SelectedRows[0].Cells["clienteID"].Value.ToString();
                    this.clienteSelezionato.cancel = false;
                }
            }
            // The form closes in every branch. selezionaButton has DialogResult Cancel, like
            // annullaButton, so the caller must read clienteSelezionato.cancel rather than the
            // dialog result.
            Close();
        }
        
        /// <summary>
        /// Picker callback: stores the chosen ID as adulto1ID only and closes the picker window,
        /// which ends its ShowDialog in selezionaButton_Click.
        /// </summary>
        private void adulto_selezionaId(object sender, System.EventArgs e) {
            SelectEventArgs se = (SelectEventArgs)e;
            this.clienteSelezionato.adulto1ID = se.id;
            se.window.Close();
        }
        
        /// <summary>
        /// Same as the adult callback, but stores the ID as clienteID.
        /// </summary>
        private void cliente_selezionaId(object sender, System.EventArgs e) {
            SelectEventArgs se = (SelectEventArgs)e;
            this.clienteSelezionato.clienteID = se.id;
            se.window.Close();
        }
        
        /// <summary>
        /// Leaves clienteSelezionato untouched, so cancel keeps whatever value it had before.
        /// </summary>
        private void annullaButton_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Reuses the Seleziona logic. With FullRowSelect and MultiSelect off, the double-clicked
        /// row is the single selected row.
        /// </summary>
        private void clientiDGView_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            selezionaButton_Click(null, null);
        }
    }
}
