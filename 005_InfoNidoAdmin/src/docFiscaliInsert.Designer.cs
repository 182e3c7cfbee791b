namespace InfoNido_Admin
{
    partial class docFiscaliInsert
    {
        /* Contenitore dei componenti */
        private System.ComponentModel.IContainer components = null;

        /* Dispose
         *
         * Libero le risorse utilizzate
         */
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(docFiscaliInsert));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.addVoceButton = new System.Windows.Forms.Button();
            this.vociDGView = new System.Windows.Forms.DataGridView();
            this.codice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descrizione = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prezzo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sconto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipoSconto = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.iva = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.elimina = new System.Windows.Forms.DataGridViewImageColumn();
            this.contoCoBox = new System.Windows.Forms.ComboBox();
            this.metodoPagComboBox = new System.Windows.Forms.ComboBox();
            this.annotazioniTBox = new System.Windows.Forms.TextBox();
            this.testoFineFatturaTBox = new System.Windows.Forms.TextBox();
            this.dataScadNascondiLabel = new System.Windows.Forms.Label();
            this.dataScadenzaDTPicker = new System.Windows.Forms.DateTimePicker();
            this.dataDTPicker = new System.Windows.Forms.DateTimePicker();
            this.dataLabel = new System.Windows.Forms.Label();
            this.dataScadCheckBox = new System.Windows.Forms.CheckBox();
            this.numeroUDown = new System.Windows.Forms.NumericUpDown();
            this.cliente1Button = new System.Windows.Forms.Button();
            this.addCliente1Button = new System.Windows.Forms.Button();
            this.cliente2Button = new System.Windows.Forms.Button();
            this.addCliente2Button = new System.Windows.Forms.Button();
            this.numeroCBox = new System.Windows.Forms.CheckBox();
            this.backPanel = new System.Windows.Forms.Panel();
            this.dataPagNascondiLabel = new System.Windows.Forms.Label();
            this.dataPagDTPicker = new System.Windows.Forms.DateTimePicker();
            this.dataPagCBox = new System.Windows.Forms.CheckBox();
            this.pagatoCBox = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panelAvanzate = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.noteVoceTBox = new System.Windows.Forms.TextBox();
            this.opzAvanzateButton = new System.Windows.Forms.Button();
            this.centriCosto = new InfoAsiloComponents.CentriCostoBox();
            this.label12 = new System.Windows.Forms.Label();
            this.infoLabel = new System.Windows.Forms.Label();
            this.vociDataInizioNascondiLabel = new System.Windows.Forms.Label();
            this.vociDataInizioLabel = new System.Windows.Forms.Label();
            this.vociDataFineNascondiLabel = new System.Windows.Forms.Label();
            this.vociDataFineLabel = new System.Windows.Forms.Label();
            this.vociDataFineDTPicker = new System.Windows.Forms.DateTimePicker();
            this.vociDataInizioDTPicker = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttomLabel = new System.Windows.Forms.Label();
            this.buttomPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.totaleImponibileTBox = new System.Windows.Forms.TextBox();
            this.totaleIvaLabel = new System.Windows.Forms.Label();
            this.totaleIvaTBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.totaleTBox = new System.Windows.Forms.TextBox();
            this.tipoDocTBox = new System.Windows.Forms.Label();
            this.noteTBox = new System.Windows.Forms.TextBox();
            this.cliente2CBox = new System.Windows.Forms.CheckBox();
            this.cliente1Label = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.separatorRightLabel = new System.Windows.Forms.Label();
            this.numeroNascondiLabel = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.ragSocialiBox = new InfoAsiloComponents.RagSocialiBox_Single();
            this.ragSocialeTitoloLabel = new System.Windows.Forms.Label();
            this.autoNumButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.vociDGView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeroUDown)).BeginInit();
            this.backPanel.SuspendLayout();
            this.panelAvanzate.SuspendLayout();
            this.buttomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // addVoceButton
            // 
            this.addVoceButton.AutoSize = true;
            this.addVoceButton.Image = ((System.Drawing.Image)(resources.GetObject("addVoceButton.Image")));
            this.addVoceButton.Location = new System.Drawing.Point(16, 9);
            this.addVoceButton.Name = "addVoceButton";
            this.addVoceButton.Size = new System.Drawing.Size(109, 25);
            this.addVoceButton.TabIndex = 2;
            this.addVoceButton.Text = " Aggiungi voce";
            this.addVoceButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addVoceButton.UseVisualStyleBackColor = true;
            this.addVoceButton.Click += new System.EventHandler(this.addVoceButton_Click);
            // 
            // vociDGView
            // 
            this.vociDGView.AllowUserToAddRows = false;
            this.vociDGView.AllowUserToDeleteRows = false;
            this.vociDGView.AllowUserToResizeColumns = false;
            this.vociDGView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.vociDGView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.vociDGView.BackgroundColor = System.Drawing.Color.White;
            this.vociDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.vociDGView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.vociDGView.ColumnHeadersHeight = 20;
            this.vociDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.vociDGView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.codice,
            this.tipo,
            this.descrizione,
            this.qta,
            this.prezzo,
            this.sconto,
            this.tipoSconto,
            this.iva,
            this.elimina});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.vociDGView.DefaultCellStyle = dataGridViewCellStyle1;
            this.vociDGView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.vociDGView.Location = new System.Drawing.Point(14, 45);
            this.vociDGView.Margin = new System.Windows.Forms.Padding(10);
            this.vociDGView.MultiSelect = false;
            this.vociDGView.Name = "vociDGView";
            this.vociDGView.RowHeadersVisible = false;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.vociDGView.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.vociDGView.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.vociDGView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.vociDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.vociDGView.Size = new System.Drawing.Size(738, 240);
            this.vociDGView.TabIndex = 5;
            this.vociDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.vociDGView_CellClick);
            this.vociDGView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.vociDGView_CellMouseEnter);
            this.vociDGView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.vociDGView_CellValueChanged);
            this.vociDGView.SelectionChanged += new System.EventHandler(this.vociDGView_SelectionChanged);
            this.vociDGView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.vociDGView_MouseClick);
            // 
            // codice
            // 
            this.codice.HeaderText = "codice";
            this.codice.Name = "codice";
            this.codice.Visible = false;
            // 
            // tipo
            // 
            this.tipo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tipo.DefaultCellStyle = dataGridViewCellStyle3;
            this.tipo.HeaderText = "Tipo";
            this.tipo.MinimumWidth = 90;
            this.tipo.Name = "tipo";
            this.tipo.ReadOnly = true;
            this.tipo.Width = 90;
            // 
            // descrizione
            // 
            this.descrizione.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.descrizione.DefaultCellStyle = dataGridViewCellStyle4;
            this.descrizione.FillWeight = 207.2617F;
            this.descrizione.HeaderText = "Descrizione";
            this.descrizione.Name = "descrizione";
            // 
            // qta
            // 
            this.qta.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N0";
            dataGridViewCellStyle5.NullValue = null;
            this.qta.DefaultCellStyle = dataGridViewCellStyle5;
            this.qta.HeaderText = "Quantità";
            this.qta.MinimumWidth = 75;
            this.qta.Name = "qta";
            this.qta.Width = 75;
            // 
            // prezzo
            // 
            this.prezzo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "C2";
            dataGridViewCellStyle6.NullValue = null;
            this.prezzo.DefaultCellStyle = dataGridViewCellStyle6;
            this.prezzo.FillWeight = 117.0034F;
            this.prezzo.HeaderText = "Prezzo (€)";
            this.prezzo.MinimumWidth = 80;
            this.prezzo.Name = "prezzo";
            this.prezzo.Width = 80;
            // 
            // sconto
            // 
            this.sconto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sconto.DefaultCellStyle = dataGridViewCellStyle7;
            this.sconto.HeaderText = "Sconto";
            this.sconto.MinimumWidth = 70;
            this.sconto.Name = "sconto";
            this.sconto.Width = 70;
            // 
            // tipoSconto
            // 
            this.tipoSconto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.tipoSconto.DefaultCellStyle = dataGridViewCellStyle8;
            this.tipoSconto.HeaderText = "Sc.";
            this.tipoSconto.Items.AddRange(new object[] {
            "%",
            "€"});
            this.tipoSconto.MinimumWidth = 35;
            this.tipoSconto.Name = "tipoSconto";
            this.tipoSconto.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.tipoSconto.Width = 35;
            // 
            // iva
            // 
            this.iva.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N0";
            dataGridViewCellStyle9.NullValue = null;
            this.iva.DefaultCellStyle = dataGridViewCellStyle9;
            this.iva.FillWeight = 113.7991F;
            this.iva.HeaderText = "Iva (%)";
            this.iva.MinimumWidth = 65;
            this.iva.Name = "iva";
            this.iva.Width = 65;
            // 
            // elimina
            // 
            this.elimina.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.elimina.HeaderText = "";
            this.elimina.Image = global::InfoNido_Admin.Properties.Resources.X_15x;
            this.elimina.MinimumWidth = 20;
            this.elimina.Name = "elimina";
            this.elimina.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.elimina.Width = 20;
            // 
            // contoCoBox
            // 
            this.contoCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.contoCoBox.Location = new System.Drawing.Point(6, 337);
            this.contoCoBox.Name = "contoCoBox";
            this.contoCoBox.Size = new System.Drawing.Size(160, 21);
            this.contoCoBox.TabIndex = 184;
            this.contoCoBox.SelectionChangeCommitted += new System.EventHandler(this.conto_SelectionChangeCommitted);
            this.contoCoBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // metodoPagComboBox
            // 
            this.metodoPagComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.metodoPagComboBox.Location = new System.Drawing.Point(6, 291);
            this.metodoPagComboBox.Name = "metodoPagComboBox";
            this.metodoPagComboBox.Size = new System.Drawing.Size(160, 21);
            this.metodoPagComboBox.TabIndex = 1;
            this.metodoPagComboBox.SelectionChangeCommitted += new System.EventHandler(this.metodoPag_SelectionChangeCommitted);
            this.metodoPagComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // annotazioniTBox
            // 
            this.annotazioniTBox.AcceptsReturn = true;
            this.annotazioniTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.annotazioniTBox.Location = new System.Drawing.Point(14, 418);
            this.annotazioniTBox.Margin = new System.Windows.Forms.Padding(5);
            this.annotazioniTBox.Multiline = true;
            this.annotazioniTBox.Name = "annotazioniTBox";
            this.annotazioniTBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.annotazioniTBox.Size = new System.Drawing.Size(364, 46);
            this.annotazioniTBox.TabIndex = 1;
            // 
            // testoFineFatturaTBox
            // 
            this.testoFineFatturaTBox.AcceptsReturn = true;
            this.testoFineFatturaTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.testoFineFatturaTBox.Location = new System.Drawing.Point(386, 418);
            this.testoFineFatturaTBox.Margin = new System.Windows.Forms.Padding(5);
            this.testoFineFatturaTBox.Multiline = true;
            this.testoFineFatturaTBox.Name = "testoFineFatturaTBox";
            this.testoFineFatturaTBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.testoFineFatturaTBox.Size = new System.Drawing.Size(371, 46);
            this.testoFineFatturaTBox.TabIndex = 1;
            // 
            // dataScadNascondiLabel
            // 
            this.dataScadNascondiLabel.BackColor = System.Drawing.SystemColors.Control;
            this.dataScadNascondiLabel.Location = new System.Drawing.Point(65, 56);
            this.dataScadNascondiLabel.Name = "dataScadNascondiLabel";
            this.dataScadNascondiLabel.Size = new System.Drawing.Size(100, 16);
            this.dataScadNascondiLabel.TabIndex = 194;
            // 
            // dataScadenzaDTPicker
            // 
            this.dataScadenzaDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dataScadenzaDTPicker.Location = new System.Drawing.Point(63, 54);
            this.dataScadenzaDTPicker.Name = "dataScadenzaDTPicker";
            this.dataScadenzaDTPicker.Size = new System.Drawing.Size(104, 20);
            this.dataScadenzaDTPicker.TabIndex = 192;
            this.dataScadenzaDTPicker.ValueChanged += new System.EventHandler(this.dataScadenzaDTPicker_ValueChanged);
            // 
            // dataDTPicker
            // 
            this.dataDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dataDTPicker.Location = new System.Drawing.Point(63, 28);
            this.dataDTPicker.Name = "dataDTPicker";
            this.dataDTPicker.Size = new System.Drawing.Size(104, 20);
            this.dataDTPicker.TabIndex = 77;
            this.dataDTPicker.ValueChanged += new System.EventHandler(this.dataDTPicker_ValueChanged);
            // 
            // dataLabel
            // 
            this.dataLabel.AutoSize = true;
            this.dataLabel.Location = new System.Drawing.Point(28, 31);
            this.dataLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.dataLabel.Name = "dataLabel";
            this.dataLabel.Size = new System.Drawing.Size(33, 13);
            this.dataLabel.TabIndex = 38;
            this.dataLabel.Text = "Data:";
            this.dataLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dataScadCheckBox
            // 
            this.dataScadCheckBox.AutoSize = true;
            this.dataScadCheckBox.Location = new System.Drawing.Point(8, 56);
            this.dataScadCheckBox.Name = "dataScadCheckBox";
            this.dataScadCheckBox.Size = new System.Drawing.Size(57, 17);
            this.dataScadCheckBox.TabIndex = 193;
            this.dataScadCheckBox.Text = "Scad.:";
            this.dataScadCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dataScadCheckBox.UseVisualStyleBackColor = true;
            this.dataScadCheckBox.CheckedChanged += new System.EventHandler(this.dataScadCheckBox_CheckedChanged);
            // 
            // numeroUDown
            // 
            this.numeroUDown.Location = new System.Drawing.Point(63, 80);
            this.numeroUDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numeroUDown.Name = "numeroUDown";
            this.numeroUDown.Size = new System.Drawing.Size(78, 20);
            this.numeroUDown.TabIndex = 1;
            this.numeroUDown.ValueChanged += new System.EventHandler(this.numeroUDown_ValueChanged);
            // 
            // cliente1Button
            // 
            this.cliente1Button.AutoEllipsis = true;
            this.cliente1Button.Location = new System.Drawing.Point(6, 132);
            this.cliente1Button.Name = "cliente1Button";
            this.cliente1Button.Size = new System.Drawing.Size(135, 22);
            this.cliente1Button.TabIndex = 93;
            this.cliente1Button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cliente1Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cliente1Button.UseVisualStyleBackColor = true;
            this.cliente1Button.Click += new System.EventHandler(this.intestatariButton_Click);
            // 
            // addCliente1Button
            // 
            this.addCliente1Button.AutoSize = true;
            this.addCliente1Button.Image = ((System.Drawing.Image)(resources.GetObject("addCliente1Button.Image")));
            this.addCliente1Button.Location = new System.Drawing.Point(145, 132);
            this.addCliente1Button.Name = "addCliente1Button";
            this.addCliente1Button.Size = new System.Drawing.Size(22, 22);
            this.addCliente1Button.TabIndex = 59;
            this.addCliente1Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addCliente1Button.UseVisualStyleBackColor = true;
            this.addCliente1Button.Click += new System.EventHandler(this.addClienteButton_Click);
            // 
            // cliente2Button
            // 
            this.cliente2Button.AutoEllipsis = true;
            this.cliente2Button.Location = new System.Drawing.Point(6, 180);
            this.cliente2Button.Name = "cliente2Button";
            this.cliente2Button.Size = new System.Drawing.Size(135, 22);
            this.cliente2Button.TabIndex = 1;
            this.cliente2Button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cliente2Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cliente2Button.UseVisualStyleBackColor = true;
            this.cliente2Button.Visible = false;
            this.cliente2Button.Click += new System.EventHandler(this.intestatariButton_Click);
            // 
            // addCliente2Button
            // 
            this.addCliente2Button.AutoSize = true;
            this.addCliente2Button.Image = ((System.Drawing.Image)(resources.GetObject("addCliente2Button.Image")));
            this.addCliente2Button.Location = new System.Drawing.Point(145, 180);
            this.addCliente2Button.Name = "addCliente2Button";
            this.addCliente2Button.Size = new System.Drawing.Size(22, 22);
            this.addCliente2Button.TabIndex = 2;
            this.addCliente2Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addCliente2Button.UseVisualStyleBackColor = true;
            this.addCliente2Button.Visible = false;
            this.addCliente2Button.Click += new System.EventHandler(this.addClienteButton_Click);
            // 
            // numeroCBox
            // 
            this.numeroCBox.AutoSize = true;
            this.numeroCBox.Location = new System.Drawing.Point(8, 81);
            this.numeroCBox.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.numeroCBox.Name = "numeroCBox";
            this.numeroCBox.Size = new System.Drawing.Size(54, 17);
            this.numeroCBox.TabIndex = 1;
            this.numeroCBox.Text = "Num.:";
            this.numeroCBox.UseVisualStyleBackColor = true;
            this.numeroCBox.CheckedChanged += new System.EventHandler(this.numeroCBox_CheckedChanged);
            // 
            // backPanel
            // 
            this.backPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.backPanel.Controls.Add(this.dataPagNascondiLabel);
            this.backPanel.Controls.Add(this.dataPagDTPicker);
            this.backPanel.Controls.Add(this.dataPagCBox);
            this.backPanel.Controls.Add(this.pagatoCBox);
            this.backPanel.Controls.Add(this.label9);
            this.backPanel.Controls.Add(this.panelAvanzate);
            this.backPanel.Controls.Add(this.label7);
            this.backPanel.Controls.Add(this.label4);
            this.backPanel.Controls.Add(this.testoFineFatturaTBox);
            this.backPanel.Controls.Add(this.annotazioniTBox);
            this.backPanel.Controls.Add(this.buttomLabel);
            this.backPanel.Controls.Add(this.vociDGView);
            this.backPanel.Controls.Add(this.buttomPanel);
            this.backPanel.Controls.Add(this.addVoceButton);
            this.backPanel.Location = new System.Drawing.Point(171, 0);
            this.backPanel.Name = "backPanel";
            this.backPanel.Size = new System.Drawing.Size(767, 510);
            this.backPanel.TabIndex = 146;
            // 
            // dataPagNascondiLabel
            // 
            this.dataPagNascondiLabel.BackColor = System.Drawing.SystemColors.Control;
            this.dataPagNascondiLabel.Location = new System.Drawing.Point(650, 9);
            this.dataPagNascondiLabel.Name = "dataPagNascondiLabel";
            this.dataPagNascondiLabel.Size = new System.Drawing.Size(100, 16);
            this.dataPagNascondiLabel.TabIndex = 229;
            // 
            // dataPagDTPicker
            // 
            this.dataPagDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dataPagDTPicker.Location = new System.Drawing.Point(648, 7);
            this.dataPagDTPicker.MinDate = new System.DateTime(1950, 1, 1, 0, 0, 0, 0);
            this.dataPagDTPicker.Name = "dataPagDTPicker";
            this.dataPagDTPicker.Size = new System.Drawing.Size(104, 20);
            this.dataPagDTPicker.TabIndex = 229;
            this.dataPagDTPicker.ValueChanged += new System.EventHandler(this.dataPagDTPicker_ValueChanged);
            // 
            // dataPagCBox
            // 
            this.dataPagCBox.AutoSize = true;
            this.dataPagCBox.Location = new System.Drawing.Point(573, 9);
            this.dataPagCBox.Name = "dataPagCBox";
            this.dataPagCBox.Size = new System.Drawing.Size(76, 17);
            this.dataPagCBox.TabIndex = 230;
            this.dataPagCBox.Text = "Data pag.:";
            this.dataPagCBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dataPagCBox.UseVisualStyleBackColor = true;
            this.dataPagCBox.CheckStateChanged += new System.EventHandler(this.dataPagCBox_CheckStateChanged);
            // 
            // pagatoCBox
            // 
            this.pagatoCBox.AutoSize = true;
            this.pagatoCBox.Location = new System.Drawing.Point(507, 9);
            this.pagatoCBox.Name = "pagatoCBox";
            this.pagatoCBox.Size = new System.Drawing.Size(60, 17);
            this.pagatoCBox.TabIndex = 229;
            this.pagatoCBox.Text = "Pagato";
            this.pagatoCBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pagatoCBox.UseVisualStyleBackColor = true;
            this.pagatoCBox.CheckStateChanged += new System.EventHandler(this.pagatoCBox_CheckStateChanged);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoEllipsis = true;
            this.label9.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.label9.Location = new System.Drawing.Point(-3, 395);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(770, 1);
            this.label9.TabIndex = 226;
            this.label9.Text = "label2";
            // 
            // panelAvanzate
            // 
            this.panelAvanzate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelAvanzate.Controls.Add(this.label5);
            this.panelAvanzate.Controls.Add(this.noteVoceTBox);
            this.panelAvanzate.Controls.Add(this.opzAvanzateButton);
            this.panelAvanzate.Controls.Add(this.centriCosto);
            this.panelAvanzate.Controls.Add(this.label12);
            this.panelAvanzate.Controls.Add(this.infoLabel);
            this.panelAvanzate.Controls.Add(this.vociDataInizioNascondiLabel);
            this.panelAvanzate.Controls.Add(this.vociDataInizioLabel);
            this.panelAvanzate.Controls.Add(this.vociDataFineNascondiLabel);
            this.panelAvanzate.Controls.Add(this.vociDataFineLabel);
            this.panelAvanzate.Controls.Add(this.vociDataFineDTPicker);
            this.panelAvanzate.Controls.Add(this.vociDataInizioDTPicker);
            this.panelAvanzate.Location = new System.Drawing.Point(14, 293);
            this.panelAvanzate.Name = "panelAvanzate";
            this.panelAvanzate.Size = new System.Drawing.Size(738, 99);
            this.panelAvanzate.TabIndex = 225;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(60, 60);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 13);
            this.label5.TabIndex = 232;
            this.label5.Text = "Note:";
            // 
            // noteVoceTBox
            // 
            this.noteVoceTBox.AcceptsReturn = true;
            this.noteVoceTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.noteVoceTBox.Location = new System.Drawing.Point(96, 57);
            this.noteVoceTBox.Margin = new System.Windows.Forms.Padding(5);
            this.noteVoceTBox.Multiline = true;
            this.noteVoceTBox.Name = "noteVoceTBox";
            this.noteVoceTBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.noteVoceTBox.Size = new System.Drawing.Size(207, 33);
            this.noteVoceTBox.TabIndex = 231;
            this.noteVoceTBox.TextChanged += new System.EventHandler(this.noteVoceTBox_TextChanged);
            // 
            // opzAvanzateButton
            // 
            this.opzAvanzateButton.Image = global::InfoNido_Admin.Properties.Resources.Opzioni_small;
            this.opzAvanzateButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.opzAvanzateButton.Location = new System.Drawing.Point(610, 9);
            this.opzAvanzateButton.Name = "opzAvanzateButton";
            this.opzAvanzateButton.Size = new System.Drawing.Size(122, 36);
            this.opzAvanzateButton.TabIndex = 230;
            this.opzAvanzateButton.Text = "Report calcolo automatico";
            this.opzAvanzateButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.opzAvanzateButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.opzAvanzateButton.UseVisualStyleBackColor = true;
            this.opzAvanzateButton.Click += new System.EventHandler(this.opzAvanzateButton_Click);
            // 
            // centriCosto
            // 
            this.centriCosto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.centriCosto.FormattingEnabled = true;
            this.centriCosto.Location = new System.Drawing.Point(96, 29);
            this.centriCosto.Name = "centriCosto";
            this.centriCosto.Size = new System.Drawing.Size(207, 21);
            this.centriCosto.TabIndex = 229;
            this.centriCosto.SelectionChangeCommitted += new System.EventHandler(this.centriCosto_SelectionChangeCommitted);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(16, 32);
            this.label12.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 13);
            this.label12.TabIndex = 228;
            this.label12.Text = "Centri di costo:";
            // 
            // infoLabel
            // 
            this.infoLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.infoLabel.Location = new System.Drawing.Point(330, 1);
            this.infoLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(237, 48);
            this.infoLabel.TabIndex = 227;
            this.infoLabel.Text = "Info (Cognome Nome bimbo / Nome e tipo Servizio, Modulo o Spese commissione) ";
            // 
            // vociDataInizioNascondiLabel
            // 
            this.vociDataInizioNascondiLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vociDataInizioNascondiLabel.BackColor = System.Drawing.SystemColors.Control;
            this.vociDataInizioNascondiLabel.Location = new System.Drawing.Point(98, 5);
            this.vociDataInizioNascondiLabel.Name = "vociDataInizioNascondiLabel";
            this.vociDataInizioNascondiLabel.Size = new System.Drawing.Size(92, 16);
            this.vociDataInizioNascondiLabel.TabIndex = 203;
            // 
            // vociDataInizioLabel
            // 
            this.vociDataInizioLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vociDataInizioLabel.AutoSize = true;
            this.vociDataInizioLabel.Location = new System.Drawing.Point(47, 6);
            this.vociDataInizioLabel.Name = "vociDataInizioLabel";
            this.vociDataInizioLabel.Size = new System.Drawing.Size(46, 13);
            this.vociDataInizioLabel.TabIndex = 200;
            this.vociDataInizioLabel.Text = "Periodo:";
            // 
            // vociDataFineNascondiLabel
            // 
            this.vociDataFineNascondiLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vociDataFineNascondiLabel.BackColor = System.Drawing.SystemColors.Control;
            this.vociDataFineNascondiLabel.Location = new System.Drawing.Point(209, 5);
            this.vociDataFineNascondiLabel.Name = "vociDataFineNascondiLabel";
            this.vociDataFineNascondiLabel.Size = new System.Drawing.Size(92, 16);
            this.vociDataFineNascondiLabel.TabIndex = 205;
            // 
            // vociDataFineLabel
            // 
            this.vociDataFineLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vociDataFineLabel.AutoSize = true;
            this.vociDataFineLabel.Location = new System.Drawing.Point(195, 6);
            this.vociDataFineLabel.Name = "vociDataFineLabel";
            this.vociDataFineLabel.Size = new System.Drawing.Size(10, 13);
            this.vociDataFineLabel.TabIndex = 201;
            this.vociDataFineLabel.Text = "-";
            // 
            // vociDataFineDTPicker
            // 
            this.vociDataFineDTPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vociDataFineDTPicker.CustomFormat = "dd/MM/yyyy";
            this.vociDataFineDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.vociDataFineDTPicker.Location = new System.Drawing.Point(207, 3);
            this.vociDataFineDTPicker.Name = "vociDataFineDTPicker";
            this.vociDataFineDTPicker.Size = new System.Drawing.Size(96, 20);
            this.vociDataFineDTPicker.TabIndex = 204;
            this.vociDataFineDTPicker.ValueChanged += new System.EventHandler(this.vociDataFineDTPicker_ValueChanged);
            // 
            // vociDataInizioDTPicker
            // 
            this.vociDataInizioDTPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vociDataInizioDTPicker.CustomFormat = "dd/MM/yyyy";
            this.vociDataInizioDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.vociDataInizioDTPicker.Location = new System.Drawing.Point(96, 3);
            this.vociDataInizioDTPicker.Name = "vociDataInizioDTPicker";
            this.vociDataInizioDTPicker.Size = new System.Drawing.Size(96, 20);
            this.vociDataInizioDTPicker.TabIndex = 202;
            this.vociDataInizioDTPicker.ValueChanged += new System.EventHandler(this.vociDataInizioDTPicker_ValueChanged);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.Location = new System.Drawing.Point(13, 402);
            this.label7.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 13);
            this.label7.TabIndex = 199;
            this.label7.Text = "Annotazioni:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.Location = new System.Drawing.Point(385, 402);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 13);
            this.label4.TabIndex = 198;
            this.label4.Text = "Testo libero a fine fattura:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttomLabel
            // 
            this.buttomLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttomLabel.AutoEllipsis = true;
            this.buttomLabel.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.buttomLabel.Location = new System.Drawing.Point(-3, 474);
            this.buttomLabel.Name = "buttomLabel";
            this.buttomLabel.Size = new System.Drawing.Size(770, 1);
            this.buttomLabel.TabIndex = 153;
            this.buttomLabel.Text = "label2";
            // 
            // buttomPanel
            // 
            this.buttomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttomPanel.Controls.Add(this.label1);
            this.buttomPanel.Controls.Add(this.totaleImponibileTBox);
            this.buttomPanel.Controls.Add(this.totaleIvaLabel);
            this.buttomPanel.Controls.Add(this.totaleIvaTBox);
            this.buttomPanel.Controls.Add(this.label3);
            this.buttomPanel.Controls.Add(this.totaleTBox);
            this.buttomPanel.Location = new System.Drawing.Point(3, 481);
            this.buttomPanel.Name = "buttomPanel";
            this.buttomPanel.Size = new System.Drawing.Size(754, 29);
            this.buttomPanel.TabIndex = 160;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 165;
            this.label1.Text = "Imponibile:";
            // 
            // totaleImponibileTBox
            // 
            this.totaleImponibileTBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.totaleImponibileTBox.Location = new System.Drawing.Point(71, 5);
            this.totaleImponibileTBox.Name = "totaleImponibileTBox";
            this.totaleImponibileTBox.ReadOnly = true;
            this.totaleImponibileTBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.totaleImponibileTBox.Size = new System.Drawing.Size(121, 20);
            this.totaleImponibileTBox.TabIndex = 164;
            // 
            // totaleIvaLabel
            // 
            this.totaleIvaLabel.AutoSize = true;
            this.totaleIvaLabel.Location = new System.Drawing.Point(210, 8);
            this.totaleIvaLabel.Name = "totaleIvaLabel";
            this.totaleIvaLabel.Size = new System.Drawing.Size(58, 13);
            this.totaleIvaLabel.TabIndex = 163;
            this.totaleIvaLabel.Text = "Totale Iva:";
            // 
            // totaleIvaTBox
            // 
            this.totaleIvaTBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.totaleIvaTBox.Location = new System.Drawing.Point(274, 5);
            this.totaleIvaTBox.Name = "totaleIvaTBox";
            this.totaleIvaTBox.ReadOnly = true;
            this.totaleIvaTBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.totaleIvaTBox.Size = new System.Drawing.Size(121, 20);
            this.totaleIvaTBox.TabIndex = 162;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(483, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 13);
            this.label3.TabIndex = 161;
            this.label3.Text = "Totale documento:";
            // 
            // totaleTBox
            // 
            this.totaleTBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.totaleTBox.Location = new System.Drawing.Point(602, 5);
            this.totaleTBox.Name = "totaleTBox";
            this.totaleTBox.ReadOnly = true;
            this.totaleTBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.totaleTBox.Size = new System.Drawing.Size(121, 20);
            this.totaleTBox.TabIndex = 160;
            // 
            // tipoDocTBox
            // 
            this.tipoDocTBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tipoDocTBox.Location = new System.Drawing.Point(6, 7);
            this.tipoDocTBox.Name = "tipoDocTBox";
            this.tipoDocTBox.Size = new System.Drawing.Size(158, 13);
            this.tipoDocTBox.TabIndex = 156;
            this.tipoDocTBox.Text = "Fattura/Ricevuta";
            // 
            // noteTBox
            // 
            this.noteTBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.noteTBox.Location = new System.Drawing.Point(-1, 395);
            this.noteTBox.Multiline = true;
            this.noteTBox.Name = "noteTBox";
            this.noteTBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.noteTBox.Size = new System.Drawing.Size(176, 116);
            this.noteTBox.TabIndex = 148;
            // 
            // cliente2CBox
            // 
            this.cliente2CBox.AutoSize = true;
            this.cliente2CBox.Location = new System.Drawing.Point(8, 160);
            this.cliente2CBox.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.cliente2CBox.Name = "cliente2CBox";
            this.cliente2CBox.Size = new System.Drawing.Size(126, 17);
            this.cliente2CBox.TabIndex = 2;
            this.cliente2CBox.Text = "Secondo intestatario:";
            this.cliente2CBox.UseVisualStyleBackColor = true;
            this.cliente2CBox.CheckedChanged += new System.EventHandler(this.cliente2CBox_CheckedChanged);
            // 
            // cliente1Label
            // 
            this.cliente1Label.Location = new System.Drawing.Point(6, 113);
            this.cliente1Label.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cliente1Label.Name = "cliente1Label";
            this.cliente1Label.Size = new System.Drawing.Size(133, 13);
            this.cliente1Label.TabIndex = 195;
            this.cliente1Label.Text = "Adulto/Cliente intestatario:";
            this.cliente1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 273);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 13);
            this.label2.TabIndex = 196;
            this.label2.Text = "Metodo di pagamento:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 318);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 197;
            this.label6.Text = "Conto:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(7, 378);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 13);
            this.label8.TabIndex = 198;
            this.label8.Text = "Note:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.label11.AutoEllipsis = true;
            this.label11.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.label11.Location = new System.Drawing.Point(174, -4);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(1, 517);
            this.label11.TabIndex = 227;
            this.label11.Text = "label2";
            // 
            // separatorRightLabel
            // 
            this.separatorRightLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.separatorRightLabel.AutoEllipsis = true;
            this.separatorRightLabel.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.separatorRightLabel.Location = new System.Drawing.Point(937, -3);
            this.separatorRightLabel.Name = "separatorRightLabel";
            this.separatorRightLabel.Size = new System.Drawing.Size(1, 517);
            this.separatorRightLabel.TabIndex = 228;
            this.separatorRightLabel.Text = "label2";
            // 
            // numeroNascondiLabel
            // 
            this.numeroNascondiLabel.BackColor = System.Drawing.SystemColors.Control;
            this.numeroNascondiLabel.Location = new System.Drawing.Point(64, 81);
            this.numeroNascondiLabel.Name = "numeroNascondiLabel";
            this.numeroNascondiLabel.Size = new System.Drawing.Size(76, 18);
            this.numeroNascondiLabel.TabIndex = 229;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(24, 82);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(36, 13);
            this.label10.TabIndex = 230;
            this.label10.Text = "Num.:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ragSocialiBox
            // 
            this.ragSocialiBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ragSocialiBox.FormattingEnabled = true;
            this.ragSocialiBox.Location = new System.Drawing.Point(6, 243);
            this.ragSocialiBox.Name = "ragSocialiBox";
            this.ragSocialiBox.Size = new System.Drawing.Size(160, 21);
            this.ragSocialiBox.TabIndex = 232;
            this.ragSocialiBox.SelectionChangeCommitted += new System.EventHandler(this.ragSocialiBox_SelectionChangeCommitted);
            this.ragSocialiBox.EnabledChanged += new System.EventHandler(this.ragSocialiBox_EnabledChanged);
            // 
            // ragSocialeTitoloLabel
            // 
            this.ragSocialeTitoloLabel.Location = new System.Drawing.Point(6, 225);
            this.ragSocialeTitoloLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.ragSocialeTitoloLabel.Name = "ragSocialeTitoloLabel";
            this.ragSocialeTitoloLabel.Size = new System.Drawing.Size(95, 13);
            this.ragSocialeTitoloLabel.TabIndex = 231;
            this.ragSocialeTitoloLabel.Text = "Ragione sociale:";
            // 
            // autoNumButton
            // 
            this.autoNumButton.AutoSize = true;
            this.autoNumButton.Enabled = false;
            this.autoNumButton.Image = global::InfoNido_Admin.Properties.Resources.Stella_smallp;
            this.autoNumButton.Location = new System.Drawing.Point(145, 79);
            this.autoNumButton.Name = "autoNumButton";
            this.autoNumButton.Size = new System.Drawing.Size(22, 22);
            this.autoNumButton.TabIndex = 233;
            this.autoNumButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.autoNumButton.UseVisualStyleBackColor = true;
            this.autoNumButton.Click += new System.EventHandler(this.autoNumButton_Click);
            // 
            // docFiscaliInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.autoNumButton);
            this.Controls.Add(this.ragSocialiBox);
            this.Controls.Add(this.ragSocialeTitoloLabel);
            this.Controls.Add(this.numeroCBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.numeroNascondiLabel);
            this.Controls.Add(this.separatorRightLabel);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.noteTBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.contoCoBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numeroUDown);
            this.Controls.Add(this.metodoPagComboBox);
            this.Controls.Add(this.cliente2Button);
            this.Controls.Add(this.addCliente2Button);
            this.Controls.Add(this.dataScadNascondiLabel);
            this.Controls.Add(this.cliente1Button);
            this.Controls.Add(this.cliente2CBox);
            this.Controls.Add(this.addCliente1Button);
            this.Controls.Add(this.cliente1Label);
            this.Controls.Add(this.dataScadenzaDTPicker);
            this.Controls.Add(this.dataDTPicker);
            this.Controls.Add(this.dataLabel);
            this.Controls.Add(this.dataScadCheckBox);
            this.Controls.Add(this.tipoDocTBox);
            this.Controls.Add(this.backPanel);
            this.Name = "docFiscaliInsert";
            this.Size = new System.Drawing.Size(938, 510);
            ((System.ComponentModel.ISupportInitialize)(this.vociDGView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeroUDown)).EndInit();
            this.backPanel.ResumeLayout(false);
            this.backPanel.PerformLayout();
            this.panelAvanzate.ResumeLayout(false);
            this.panelAvanzate.PerformLayout();
            this.buttomPanel.ResumeLayout(false);
            this.buttomPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox annotazioniTBox;
        private System.Windows.Forms.TextBox testoFineFatturaTBox;
        private System.Windows.Forms.Button addCliente1Button;
        private System.Windows.Forms.Button cliente1Button;
        private System.Windows.Forms.Button cliente2Button;
        private System.Windows.Forms.Button addCliente2Button;
        private System.Windows.Forms.CheckBox numeroCBox;
        private System.Windows.Forms.Label dataLabel;
        private System.Windows.Forms.Panel backPanel;
        private System.Windows.Forms.NumericUpDown numeroUDown;
        private System.Windows.Forms.Label tipoDocTBox;
        private System.Windows.Forms.Label buttomLabel;
        private System.Windows.Forms.Panel buttomPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox totaleImponibileTBox;
        private System.Windows.Forms.Label totaleIvaLabel;
        private System.Windows.Forms.TextBox totaleIvaTBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox totaleTBox;
        private System.Windows.Forms.ComboBox metodoPagComboBox;
        private System.Windows.Forms.Button addVoceButton;
        private System.Windows.Forms.DataGridView vociDGView;
        private System.Windows.Forms.TextBox noteTBox;
        private System.Windows.Forms.ComboBox contoCoBox;
        private System.Windows.Forms.DateTimePicker dataDTPicker;
        private System.Windows.Forms.Label dataScadNascondiLabel;
        private System.Windows.Forms.DateTimePicker dataScadenzaDTPicker;
        private System.Windows.Forms.CheckBox dataScadCheckBox;
        private System.Windows.Forms.Label cliente1Label;
        private System.Windows.Forms.CheckBox cliente2CBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panelAvanzate;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.Label vociDataInizioNascondiLabel;
        private System.Windows.Forms.Label vociDataInizioLabel;
        private System.Windows.Forms.Label vociDataFineNascondiLabel;
        private System.Windows.Forms.Label vociDataFineLabel;
        private System.Windows.Forms.DateTimePicker vociDataFineDTPicker;
        private System.Windows.Forms.DateTimePicker vociDataInizioDTPicker;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label separatorRightLabel;
        private System.Windows.Forms.DateTimePicker dataPagDTPicker;
        private System.Windows.Forms.CheckBox pagatoCBox;
        private System.Windows.Forms.Label dataPagNascondiLabel;
        private System.Windows.Forms.CheckBox dataPagCBox;
        private InfoAsiloComponents.CentriCostoBox centriCosto;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button opzAvanzateButton;
        private System.Windows.Forms.Label numeroNascondiLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox noteVoceTBox;
        private System.Windows.Forms.Label label10;
        private InfoAsiloComponents.RagSocialiBox_Single ragSocialiBox;
        private System.Windows.Forms.Label ragSocialeTitoloLabel;
        private System.Windows.Forms.Button autoNumButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn codice;
        private System.Windows.Forms.DataGridViewTextBoxColumn tipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn descrizione;
        private System.Windows.Forms.DataGridViewTextBoxColumn qta;
        private System.Windows.Forms.DataGridViewTextBoxColumn prezzo;
        private System.Windows.Forms.DataGridViewTextBoxColumn sconto;
        private System.Windows.Forms.DataGridViewComboBoxColumn tipoSconto;
        private System.Windows.Forms.DataGridViewTextBoxColumn iva;
        private System.Windows.Forms.DataGridViewImageColumn elimina;
    }
}
