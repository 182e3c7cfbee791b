namespace InfoNido_Admin {
    partial class ricaricheSearchInsert {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ricaricheSearchInsert));
            this.searchPanel = new System.Windows.Forms.Panel();
            this.eccedentiFilter = new System.Windows.Forms.RadioButton();
            this.contrattoAttFilter = new System.Windows.Forms.RadioButton();
            this.tuttiFilter = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.searchBox = new InfoAsiloComponents.SearchTextBox();
            this.alNascondiLabel = new System.Windows.Forms.Label();
            this.bimbiDataGrid = new System.Windows.Forms.DataGridView();
            this.warningPBox = new System.Windows.Forms.PictureBox();
            this.contrattoLabel = new System.Windows.Forms.Label();
            this.saldoLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.serviziCoBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ricaricheDGView = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ragSocialeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataEmissione = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataScadenza = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.importo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saldoIniziale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saldoProgressivo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saldoFinale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.freccia = new System.Windows.Forms.DataGridViewImageColumn();
            this.info = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modifica = new System.Windows.Forms.DataGridViewImageColumn();
            this.docFiscale = new System.Windows.Forms.DataGridViewImageColumn();
            this.elimina = new System.Windows.Forms.DataGridViewImageColumn();
            this.periodoComboBox = new System.Windows.Forms.ComboBox();
            this.periodoRButton = new System.Windows.Forms.RadioButton();
            this.dalAlRButton = new System.Windows.Forms.RadioButton();
            this.dalDTPicker = new System.Windows.Forms.DateTimePicker();
            this.alDTPicker = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dalNascondiLabel = new System.Windows.Forms.Label();
            this.totTitoloLabel = new System.Windows.Forms.Label();
            this.totLabel = new System.Windows.Forms.Label();
            this.separatorLabel = new System.Windows.Forms.Label();
            this.searchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bimbiDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricaricheDGView)).BeginInit();
            this.SuspendLayout();
            // 
            // searchPanel
            // 
            this.searchPanel.Controls.Add(this.eccedentiFilter);
            this.searchPanel.Controls.Add(this.contrattoAttFilter);
            this.searchPanel.Controls.Add(this.tuttiFilter);
            this.searchPanel.Controls.Add(this.label1);
            this.searchPanel.Controls.Add(this.searchBox);
            this.searchPanel.Location = new System.Drawing.Point(45, 11);
            this.searchPanel.Name = "searchPanel";
            this.searchPanel.Size = new System.Drawing.Size(294, 49);
            this.searchPanel.TabIndex = 37;
            // 
            // eccedentiFilter
            // 
            this.eccedentiFilter.AutoSize = true;
            this.eccedentiFilter.Location = new System.Drawing.Point(134, 27);
            this.eccedentiFilter.Name = "eccedentiFilter";
            this.eccedentiFilter.Size = new System.Drawing.Size(96, 17);
            this.eccedentiFilter.TabIndex = 11;
            this.eccedentiFilter.Text = "Saldo negativo";
            this.eccedentiFilter.UseVisualStyleBackColor = true;
            this.eccedentiFilter.CheckedChanged += new System.EventHandler(this.Filter_CheckedChanged);
            // 
            // contrattoAttFilter
            // 
            this.contrattoAttFilter.AutoSize = true;
            this.contrattoAttFilter.Location = new System.Drawing.Point(30, 27);
            this.contrattoAttFilter.Name = "contrattoAttFilter";
            this.contrattoAttFilter.Size = new System.Drawing.Size(97, 17);
            this.contrattoAttFilter.TabIndex = 10;
            this.contrattoAttFilter.Text = "Contratto attivo";
            this.contrattoAttFilter.UseVisualStyleBackColor = true;
            this.contrattoAttFilter.CheckedChanged += new System.EventHandler(this.Filter_CheckedChanged);
            // 
            // tuttiFilter
            // 
            this.tuttiFilter.AutoSize = true;
            this.tuttiFilter.Checked = true;
            this.tuttiFilter.Location = new System.Drawing.Point(245, 27);
            this.tuttiFilter.Name = "tuttiFilter";
            this.tuttiFilter.Size = new System.Drawing.Size(46, 17);
            this.tuttiFilter.TabIndex = 9;
            this.tuttiFilter.TabStop = true;
            this.tuttiFilter.Text = "Tutti";
            this.tuttiFilter.UseVisualStyleBackColor = true;
            this.tuttiFilter.CheckedChanged += new System.EventHandler(this.Filter_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label1.Location = new System.Drawing.Point(31, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Cerca:";
            // 
            // searchBox
            // 
            this.searchBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchBox.Location = new System.Drawing.Point(75, 0);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(219, 20);
            this.searchBox.TabIndex = 0;
            this.searchBox.TextChangedDelayTimer = 900;
            this.searchBox.TextChangedDelay += new System.EventHandler(this.searchBox_TextChangedDelay);
            // 
            // alNascondiLabel
            // 
            this.alNascondiLabel.BackColor = System.Drawing.SystemColors.Control;
            this.alNascondiLabel.Location = new System.Drawing.Point(828, 13);
            this.alNascondiLabel.Name = "alNascondiLabel";
            this.alNascondiLabel.Size = new System.Drawing.Size(95, 16);
            this.alNascondiLabel.TabIndex = 191;
            // 
            // bimbiDataGrid
            // 
            this.bimbiDataGrid.AllowUserToAddRows = false;
            this.bimbiDataGrid.AllowUserToDeleteRows = false;
            this.bimbiDataGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bimbiDataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.bimbiDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.bimbiDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.bimbiDataGrid.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.bimbiDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bimbiDataGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.bimbiDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.bimbiDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.bimbiDataGrid.Location = new System.Drawing.Point(11, 66);
            this.bimbiDataGrid.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.bimbiDataGrid.MultiSelect = false;
            this.bimbiDataGrid.Name = "bimbiDataGrid";
            this.bimbiDataGrid.ReadOnly = true;
            this.bimbiDataGrid.RowHeadersVisible = false;
            this.bimbiDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.bimbiDataGrid.Size = new System.Drawing.Size(328, 375);
            this.bimbiDataGrid.TabIndex = 36;
            this.bimbiDataGrid.SelectionChanged += new System.EventHandler(this.bimbiDataGrid_SelectionChanged);
            // 
            // warningPBox
            // 
            this.warningPBox.Image = global::InfoNido_Admin.Properties.Resources.Warning_small;
            this.warningPBox.Location = new System.Drawing.Point(891, 60);
            this.warningPBox.Name = "warningPBox";
            this.warningPBox.Size = new System.Drawing.Size(32, 28);
            this.warningPBox.TabIndex = 189;
            this.warningPBox.TabStop = false;
            this.warningPBox.Visible = false;
            // 
            // contrattoLabel
            // 
            this.contrattoLabel.AutoSize = true;
            this.contrattoLabel.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.contrattoLabel.Location = new System.Drawing.Point(470, 74);
            this.contrattoLabel.Name = "contrattoLabel";
            this.contrattoLabel.Size = new System.Drawing.Size(71, 13);
            this.contrattoLabel.TabIndex = 188;
            this.contrattoLabel.Text = "Dati contratto";
            // 
            // saldoLabel
            // 
            this.saldoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saldoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.saldoLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.saldoLabel.Location = new System.Drawing.Point(786, 58);
            this.saldoLabel.Name = "saldoLabel";
            this.saldoLabel.Size = new System.Drawing.Size(132, 30);
            this.saldoLabel.TabIndex = 187;
            this.saldoLabel.Text = "€ 0,00";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(786, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 13);
            this.label4.TabIndex = 186;
            this.label4.Text = "Saldo aggiornato ad oggi:";
            // 
            // serviziCoBox
            // 
            this.serviziCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serviziCoBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serviziCoBox.FormattingEnabled = true;
            this.serviziCoBox.Location = new System.Drawing.Point(468, 48);
            this.serviziCoBox.Name = "serviziCoBox";
            this.serviziCoBox.Size = new System.Drawing.Size(265, 21);
            this.serviziCoBox.TabIndex = 39;
            this.serviziCoBox.SelectedIndexChanged += new System.EventHandler(this.serviziCoBox_SelectedIndexChanged);
            this.serviziCoBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(358, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 13);
            this.label2.TabIndex = 38;
            this.label2.Text = "Modulo/Servizio:";
            // 
            // ricaricheDGView
            // 
            this.ricaricheDGView.AllowUserToAddRows = false;
            this.ricaricheDGView.AllowUserToDeleteRows = false;
            this.ricaricheDGView.AllowUserToResizeColumns = false;
            this.ricaricheDGView.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ricaricheDGView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.ricaricheDGView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ricaricheDGView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ricaricheDGView.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.ricaricheDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ricaricheDGView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedHorizontal;
            this.ricaricheDGView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.ricaricheDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ricaricheDGView.ColumnHeadersVisible = false;
            this.ricaricheDGView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.ragSocialeID,
            this.dataEmissione,
            this.dataScadenza,
            this.qta,
            this.importo,
            this.saldoIniziale,
            this.saldoProgressivo,
            this.saldoFinale,
            this.freccia,
            this.info,
            this.modifica,
            this.docFiscale,
            this.elimina});
            this.ricaricheDGView.Location = new System.Drawing.Point(361, 98);
            this.ricaricheDGView.Margin = new System.Windows.Forms.Padding(5);
            this.ricaricheDGView.MultiSelect = false;
            this.ricaricheDGView.Name = "ricaricheDGView";
            this.ricaricheDGView.RowHeadersVisible = false;
            this.ricaricheDGView.RowTemplate.ReadOnly = true;
            this.ricaricheDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ricaricheDGView.Size = new System.Drawing.Size(569, 343);
            this.ricaricheDGView.TabIndex = 37;
            this.ricaricheDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ricaricheDGView_CellClick);
            this.ricaricheDGView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ricaricheDGView_CellMouseEnter);
            this.ricaricheDGView.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.ricaricheDGView_CellMouseLeave);
            this.ricaricheDGView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.ricaricheDGView_RowPostPaint);
            this.ricaricheDGView.SelectionChanged += new System.EventHandler(this.ricaricheDGView_SelectionChanged);
            this.ricaricheDGView.MouseLeave += new System.EventHandler(this.ricaricheDGView_MouseLeave);
            this.ricaricheDGView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ricaricheDGView_MouseMove);
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            // 
            // ragSocialeID
            // 
            this.ragSocialeID.HeaderText = "ragSocialeID";
            this.ragSocialeID.Name = "ragSocialeID";
            this.ragSocialeID.ReadOnly = true;
            this.ragSocialeID.Visible = false;
            // 
            // dataEmissione
            // 
            this.dataEmissione.HeaderText = "dataEmissione";
            this.dataEmissione.Name = "dataEmissione";
            this.dataEmissione.ReadOnly = true;
            this.dataEmissione.Visible = false;
            // 
            // dataScadenza
            // 
            this.dataScadenza.HeaderText = "dataScadenza";
            this.dataScadenza.Name = "dataScadenza";
            this.dataScadenza.ReadOnly = true;
            this.dataScadenza.Visible = false;
            // 
            // qta
            // 
            this.qta.HeaderText = "qta";
            this.qta.Name = "qta";
            this.qta.ReadOnly = true;
            this.qta.Visible = false;
            // 
            // importo
            // 
            this.importo.HeaderText = "importo";
            this.importo.Name = "importo";
            this.importo.ReadOnly = true;
            this.importo.Visible = false;
            // 
            // saldoIniziale
            // 
            this.saldoIniziale.HeaderText = "saldoIniziale";
            this.saldoIniziale.Name = "saldoIniziale";
            this.saldoIniziale.ReadOnly = true;
            this.saldoIniziale.Visible = false;
            // 
            // saldoProgressivo
            // 
            this.saldoProgressivo.HeaderText = "saldoProgressivo";
            this.saldoProgressivo.Name = "saldoProgressivo";
            this.saldoProgressivo.ReadOnly = true;
            this.saldoProgressivo.Visible = false;
            // 
            // saldoFinale
            // 
            this.saldoFinale.HeaderText = "saldoFinale";
            this.saldoFinale.Name = "saldoFinale";
            this.saldoFinale.ReadOnly = true;
            this.saldoFinale.Visible = false;
            // 
            // freccia
            // 
            this.freccia.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.freccia.Description = "Espandi/Nascondi";
            this.freccia.FillWeight = 22F;
            this.freccia.HeaderText = "freccia";
            this.freccia.Image = ((System.Drawing.Image)(resources.GetObject("freccia.Image")));
            this.freccia.MinimumWidth = 22;
            this.freccia.Name = "freccia";
            this.freccia.ReadOnly = true;
            this.freccia.ToolTipText = "Espandi/Nascondi";
            this.freccia.Width = 22;
            // 
            // info
            // 
            this.info.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.info.FillWeight = 147.8261F;
            this.info.HeaderText = "info";
            this.info.Name = "info";
            this.info.ReadOnly = true;
            // 
            // modifica
            // 
            this.modifica.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.modifica.Description = "Modifica dati ricarica";
            this.modifica.FillWeight = 30F;
            this.modifica.HeaderText = "modifica";
            this.modifica.Image = ((System.Drawing.Image)(resources.GetObject("modifica.Image")));
            this.modifica.MinimumWidth = 30;
            this.modifica.Name = "modifica";
            this.modifica.ToolTipText = "Modifica dati ricarica";
            this.modifica.Width = 30;
            // 
            // docFiscale
            // 
            this.docFiscale.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.docFiscale.Description = "Emetti documento fiscale";
            this.docFiscale.FillWeight = 30F;
            this.docFiscale.HeaderText = "docFiscale";
            this.docFiscale.Image = ((System.Drawing.Image)(resources.GetObject("docFiscale.Image")));
            this.docFiscale.MinimumWidth = 30;
            this.docFiscale.Name = "docFiscale";
            this.docFiscale.ToolTipText = "Emetti documento fiscale";
            this.docFiscale.Width = 30;
            // 
            // elimina
            // 
            this.elimina.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.elimina.Description = "Elimina ricarica";
            this.elimina.FillWeight = 30F;
            this.elimina.HeaderText = "elimina";
            this.elimina.Image = ((System.Drawing.Image)(resources.GetObject("elimina.Image")));
            this.elimina.MinimumWidth = 30;
            this.elimina.Name = "elimina";
            this.elimina.ToolTipText = "Elimina ricarica";
            this.elimina.Width = 30;
            // 
            // periodoComboBox
            // 
            this.periodoComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.periodoComboBox.FormattingEnabled = true;
            this.periodoComboBox.Items.AddRange(new object[] {
            "Elenco completo",
            "Ultime 3 ricariche",
            "Ultima ricarica"});
            this.periodoComboBox.Location = new System.Drawing.Point(440, 10);
            this.periodoComboBox.Name = "periodoComboBox";
            this.periodoComboBox.Size = new System.Drawing.Size(170, 21);
            this.periodoComboBox.TabIndex = 40;
            this.periodoComboBox.SelectedIndexChanged += new System.EventHandler(this.rieseguiRicerca_FilterChanged);
            this.periodoComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // periodoRButton
            // 
            this.periodoRButton.AutoSize = true;
            this.periodoRButton.Checked = true;
            this.periodoRButton.Location = new System.Drawing.Point(364, 11);
            this.periodoRButton.Name = "periodoRButton";
            this.periodoRButton.Size = new System.Drawing.Size(74, 17);
            this.periodoRButton.TabIndex = 41;
            this.periodoRButton.TabStop = true;
            this.periodoRButton.Text = "Visualizza:";
            this.periodoRButton.UseVisualStyleBackColor = true;
            this.periodoRButton.CheckedChanged += new System.EventHandler(this.rieseguiRicerca_FilterChanged);
            // 
            // dalAlRButton
            // 
            this.dalAlRButton.AutoSize = true;
            this.dalAlRButton.Location = new System.Drawing.Point(648, 11);
            this.dalAlRButton.Name = "dalAlRButton";
            this.dalAlRButton.Size = new System.Drawing.Size(41, 17);
            this.dalAlRButton.TabIndex = 42;
            this.dalAlRButton.TabStop = true;
            this.dalAlRButton.Text = "Dal";
            this.dalAlRButton.UseVisualStyleBackColor = true;
            this.dalAlRButton.CheckedChanged += new System.EventHandler(this.dalAlRButton_CheckedChanged);
            // 
            // dalDTPicker
            // 
            this.dalDTPicker.Enabled = false;
            this.dalDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dalDTPicker.Location = new System.Drawing.Point(695, 11);
            this.dalDTPicker.Name = "dalDTPicker";
            this.dalDTPicker.Size = new System.Drawing.Size(99, 20);
            this.dalDTPicker.TabIndex = 43;
            this.dalDTPicker.ValueChanged += new System.EventHandler(this.rieseguiRicerca_FilterChanged);
            // 
            // alDTPicker
            // 
            this.alDTPicker.Enabled = false;
            this.alDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.alDTPicker.Location = new System.Drawing.Point(826, 11);
            this.alDTPicker.Name = "alDTPicker";
            this.alDTPicker.Size = new System.Drawing.Size(99, 20);
            this.alDTPicker.TabIndex = 44;
            this.alDTPicker.ValueChanged += new System.EventHandler(this.rieseguiRicerca_FilterChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(803, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "al";
            // 
            // dalNascondiLabel
            // 
            this.dalNascondiLabel.BackColor = System.Drawing.SystemColors.Control;
            this.dalNascondiLabel.Location = new System.Drawing.Point(697, 13);
            this.dalNascondiLabel.Name = "dalNascondiLabel";
            this.dalNascondiLabel.Size = new System.Drawing.Size(95, 16);
            this.dalNascondiLabel.TabIndex = 192;
            // 
            // totTitoloLabel
            // 
            this.totTitoloLabel.AutoSize = true;
            this.totTitoloLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.totTitoloLabel.Location = new System.Drawing.Point(13, 50);
            this.totTitoloLabel.Name = "totTitoloLabel";
            this.totTitoloLabel.Size = new System.Drawing.Size(26, 13);
            this.totTitoloLabel.TabIndex = 193;
            this.totTitoloLabel.Text = "Tot:";
            // 
            // totLabel
            // 
            this.totLabel.AutoSize = true;
            this.totLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.totLabel.Location = new System.Drawing.Point(36, 50);
            this.totLabel.Name = "totLabel";
            this.totLabel.Size = new System.Drawing.Size(25, 13);
            this.totLabel.TabIndex = 194;
            this.totLabel.Text = "000";
            // 
            // separatorLabel
            // 
            this.separatorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.separatorLabel.BackColor = System.Drawing.Color.LightGray;
            this.separatorLabel.Location = new System.Drawing.Point(349, 0);
            this.separatorLabel.Name = "separatorLabel";
            this.separatorLabel.Size = new System.Drawing.Size(1, 452);
            this.separatorLabel.TabIndex = 195;
            // 
            // ricaricheSearchInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.warningPBox);
            this.Controls.Add(this.totTitoloLabel);
            this.Controls.Add(this.contrattoLabel);
            this.Controls.Add(this.totLabel);
            this.Controls.Add(this.saldoLabel);
            this.Controls.Add(this.dalNascondiLabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.alNascondiLabel);
            this.Controls.Add(this.serviziCoBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ricaricheDGView);
            this.Controls.Add(this.alDTPicker);
            this.Controls.Add(this.dalDTPicker);
            this.Controls.Add(this.dalAlRButton);
            this.Controls.Add(this.periodoRButton);
            this.Controls.Add(this.periodoComboBox);
            this.Controls.Add(this.searchPanel);
            this.Controls.Add(this.bimbiDataGrid);
            this.Name = "ricaricheSearchInsert";
            this.Size = new System.Drawing.Size(940, 452);
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bimbiDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricaricheDGView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel searchPanel;
        private System.Windows.Forms.RadioButton eccedentiFilter;
        private System.Windows.Forms.RadioButton contrattoAttFilter;
        private System.Windows.Forms.RadioButton tuttiFilter;
        private System.Windows.Forms.Label label1;
        private InfoAsiloComponents.SearchTextBox searchBox;
        private System.Windows.Forms.DataGridView bimbiDataGrid;
        private System.Windows.Forms.ComboBox serviziCoBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView ricaricheDGView;
        private System.Windows.Forms.Label saldoLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label contrattoLabel;
        private System.Windows.Forms.ComboBox periodoComboBox;
        private System.Windows.Forms.RadioButton periodoRButton;
        private System.Windows.Forms.RadioButton dalAlRButton;
        private System.Windows.Forms.DateTimePicker dalDTPicker;
        private System.Windows.Forms.DateTimePicker alDTPicker;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label alNascondiLabel;
        private System.Windows.Forms.Label dalNascondiLabel;
        private System.Windows.Forms.PictureBox warningPBox;
        private System.Windows.Forms.Label totTitoloLabel;
        private System.Windows.Forms.Label totLabel;
        private System.Windows.Forms.Label separatorLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ragSocialeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataEmissione;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataScadenza;
        private System.Windows.Forms.DataGridViewTextBoxColumn qta;
        private System.Windows.Forms.DataGridViewTextBoxColumn importo;
        private System.Windows.Forms.DataGridViewTextBoxColumn saldoIniziale;
        private System.Windows.Forms.DataGridViewTextBoxColumn saldoProgressivo;
        private System.Windows.Forms.DataGridViewTextBoxColumn saldoFinale;
        private System.Windows.Forms.DataGridViewImageColumn freccia;
        private System.Windows.Forms.DataGridViewTextBoxColumn info;
        private System.Windows.Forms.DataGridViewImageColumn modifica;
        private System.Windows.Forms.DataGridViewImageColumn docFiscale;
        private System.Windows.Forms.DataGridViewImageColumn elimina;
    }
}
