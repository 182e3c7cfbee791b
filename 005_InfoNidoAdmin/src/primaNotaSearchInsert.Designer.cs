namespace InfoNido_Admin
{
    partial class primaNotaSearchInsert
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(primaNotaSearchInsert));
            this.nascondiFattureCeBox = new System.Windows.Forms.CheckBox();
            this.meseCoBox = new System.Windows.Forms.ComboBox();
            this.annoNUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.meseRButton = new System.Windows.Forms.RadioButton();
            this.daARButton = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.daDTPicker = new System.Windows.Forms.DateTimePicker();
            this.aDTPicker = new System.Windows.Forms.DateTimePicker();
            this.contoCoBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pagatoCoBox = new System.Windows.Forms.ComboBox();
            this.opDGView = new System.Windows.Forms.DataGridView();
            this.pnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dfID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.operazione = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clienteID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.adultoID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bimboID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.soggettoTipo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.soggettoNome = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ragSocialeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contoID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contoNome = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.centriCosto = new System.Windows.Forms.DataGridViewButtonColumn();
            this.entrate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uscite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iva = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.pagato = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.modify = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.entrateTotTBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.usciteTotTBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.saldoTotTBox = new System.Windows.Forms.TextBox();
            this.delOpButton = new System.Windows.Forms.Button();
            this.addOpButton = new System.Windows.Forms.Button();
            this.contiButton = new System.Windows.Forms.Button();
            this.ivaTotLabel = new System.Windows.Forms.Label();
            this.ivaTotTBox = new System.Windows.Forms.TextBox();
            this.totTitoloLabel = new System.Windows.Forms.Label();
            this.totLabel = new System.Windows.Forms.Label();
            this.entUscCoBox = new System.Windows.Forms.ComboBox();
            this.separatorLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.soggettoRicercaCoBox = new System.Windows.Forms.ComboBox();
            this.operazioneTBox = new InfoAsiloComponents.SearchTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.annoNUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.opDGView)).BeginInit();
            this.SuspendLayout();
            // 
            // nascondiFattureCeBox
            // 
            this.nascondiFattureCeBox.Location = new System.Drawing.Point(769, 35);
            this.nascondiFattureCeBox.Name = "nascondiFattureCeBox";
            this.nascondiFattureCeBox.Size = new System.Drawing.Size(152, 18);
            this.nascondiFattureCeBox.TabIndex = 148;
            this.nascondiFattureCeBox.Text = "Nascondi documenti fiscali";
            this.nascondiFattureCeBox.UseVisualStyleBackColor = true;
            this.nascondiFattureCeBox.CheckedChanged += new System.EventHandler(this.search_ValueChanged);
            // 
            // meseCoBox
            // 
            this.meseCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.meseCoBox.FormattingEnabled = true;
            this.meseCoBox.Items.AddRange(new object[] {
            "Gennaio",
            "Febbraio",
            "Marzo",
            "Aprile",
            "Maggio",
            "Giugno",
            "Luglio",
            "Agosto",
            "Settembre",
            "Ottobre",
            "Novembre",
            "Dicembre"});
            this.meseCoBox.Location = new System.Drawing.Point(65, 7);
            this.meseCoBox.Name = "meseCoBox";
            this.meseCoBox.Size = new System.Drawing.Size(82, 21);
            this.meseCoBox.TabIndex = 151;
            this.meseCoBox.SelectedIndexChanged += new System.EventHandler(this.setSearchMonth_Event);
            this.meseCoBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // annoNUpDown
            // 
            this.annoNUpDown.Location = new System.Drawing.Point(65, 34);
            this.annoNUpDown.Maximum = new decimal(new int[] {
            2200,
            0,
            0,
            0});
            this.annoNUpDown.Minimum = new decimal(new int[] {
            1985,
            0,
            0,
            0});
            this.annoNUpDown.Name = "annoNUpDown";
            this.annoNUpDown.Size = new System.Drawing.Size(82, 20);
            this.annoNUpDown.TabIndex = 152;
            this.annoNUpDown.Value = new decimal(new int[] {
            2011,
            0,
            0,
            0});
            this.annoNUpDown.ValueChanged += new System.EventHandler(this.setSearchMonth_Event);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(19, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 14);
            this.label2.TabIndex = 154;
            this.label2.Text = "Anno:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // meseRButton
            // 
            this.meseRButton.AutoSize = true;
            this.meseRButton.Checked = true;
            this.meseRButton.Location = new System.Drawing.Point(8, 8);
            this.meseRButton.Name = "meseRButton";
            this.meseRButton.Size = new System.Drawing.Size(54, 17);
            this.meseRButton.TabIndex = 155;
            this.meseRButton.TabStop = true;
            this.meseRButton.Text = "Mese:";
            this.meseRButton.UseVisualStyleBackColor = true;
            this.meseRButton.CheckedChanged += new System.EventHandler(this.meseRButton_CheckedChanged);
            // 
            // daARButton
            // 
            this.daARButton.AutoSize = true;
            this.daARButton.Location = new System.Drawing.Point(163, 8);
            this.daARButton.Name = "daARButton";
            this.daARButton.Size = new System.Drawing.Size(44, 17);
            this.daARButton.TabIndex = 156;
            this.daARButton.Text = "Dal:";
            this.daARButton.UseVisualStyleBackColor = true;
            this.daARButton.CheckedChanged += new System.EventHandler(this.daARButton_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(181, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 14);
            this.label3.TabIndex = 160;
            this.label3.Text = "Al:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // daDTPicker
            // 
            this.daDTPicker.CustomFormat = "dd/MM/yyyy";
            this.daDTPicker.Enabled = false;
            this.daDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.daDTPicker.Location = new System.Drawing.Point(209, 7);
            this.daDTPicker.Name = "daDTPicker";
            this.daDTPicker.Size = new System.Drawing.Size(99, 20);
            this.daDTPicker.TabIndex = 161;
            this.daDTPicker.Value = new System.DateTime(2011, 9, 5, 0, 0, 0, 0);
            this.daDTPicker.ValueChanged += new System.EventHandler(this.search_ValueChanged);
            // 
            // aDTPicker
            // 
            this.aDTPicker.CustomFormat = "dd/MM/yyyy";
            this.aDTPicker.Enabled = false;
            this.aDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDTPicker.Location = new System.Drawing.Point(209, 34);
            this.aDTPicker.Name = "aDTPicker";
            this.aDTPicker.Size = new System.Drawing.Size(99, 20);
            this.aDTPicker.TabIndex = 162;
            this.aDTPicker.Value = new System.DateTime(2011, 9, 5, 0, 0, 0, 0);
            this.aDTPicker.ValueChanged += new System.EventHandler(this.search_ValueChanged);
            // 
            // contoCoBox
            // 
            this.contoCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.contoCoBox.FormattingEnabled = true;
            this.contoCoBox.Location = new System.Drawing.Point(800, 7);
            this.contoCoBox.Name = "contoCoBox";
            this.contoCoBox.Size = new System.Drawing.Size(117, 21);
            this.contoCoBox.TabIndex = 163;
            this.contoCoBox.SelectedIndexChanged += new System.EventHandler(this.search_ValueChanged);
            this.contoCoBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(758, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 14);
            this.label5.TabIndex = 164;
            this.label5.Text = "Conto:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pagatoCoBox
            // 
            this.pagatoCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pagatoCoBox.FormattingEnabled = true;
            this.pagatoCoBox.Items.AddRange(new object[] {
            "Pagate e Non pagate",
            "Pagate",
            "Non pagate"});
            this.pagatoCoBox.Location = new System.Drawing.Point(612, 33);
            this.pagatoCoBox.Name = "pagatoCoBox";
            this.pagatoCoBox.Size = new System.Drawing.Size(135, 21);
            this.pagatoCoBox.TabIndex = 168;
            this.pagatoCoBox.SelectedIndexChanged += new System.EventHandler(this.search_ValueChanged);
            this.pagatoCoBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // opDGView
            // 
            this.opDGView.AllowUserToAddRows = false;
            this.opDGView.AllowUserToDeleteRows = false;
            this.opDGView.AllowUserToResizeColumns = false;
            this.opDGView.AllowUserToResizeRows = false;
            this.opDGView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.opDGView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.opDGView.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.opDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.opDGView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.opDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.opDGView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pnID,
            this.dfID,
            this.data,
            this.operazione,
            this.clienteID,
            this.adultoID,
            this.bimboID,
            this.soggettoTipo,
            this.soggettoNome,
            this.ragSocialeID,
            this.contoID,
            this.contoNome,
            this.centriCosto,
            this.entrate,
            this.uscite,
            this.iva,
            this.pagato,
            this.modify});
            this.opDGView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.opDGView.Location = new System.Drawing.Point(15, 74);
            this.opDGView.MultiSelect = false;
            this.opDGView.Name = "opDGView";
            this.opDGView.RowHeadersVisible = false;
            this.opDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.opDGView.Size = new System.Drawing.Size(872, 396);
            this.opDGView.TabIndex = 171;
            this.opDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.opDGView_CellClick);
            this.opDGView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.opDGView_CellMouseEnter);
            this.opDGView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.opDGView_CellPainting);
            this.opDGView.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.opDGView_CellValidated);
            this.opDGView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.opDGView_CellValidating);
            this.opDGView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.opDGView_CellValueChanged);
            this.opDGView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.opDGView_EditingControlShowing);
            this.opDGView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.opDGView_RowPostPaint);
            this.opDGView.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.opDGView_SortCompare);
            this.opDGView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.opDGView_MouseClick);
            // 
            // pnID
            // 
            this.pnID.HeaderText = "ID prima nota";
            this.pnID.Name = "pnID";
            this.pnID.Visible = false;
            // 
            // dfID
            // 
            this.dfID.HeaderText = "ID doc. fiscale";
            this.dfID.Name = "dfID";
            this.dfID.Visible = false;
            // 
            // data
            // 
            this.data.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.data.FillWeight = 75F;
            this.data.HeaderText = "Data";
            this.data.MinimumWidth = 75;
            this.data.Name = "data";
            this.data.Width = 75;
            // 
            // operazione
            // 
            this.operazione.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.operazione.DefaultCellStyle = dataGridViewCellStyle1;
            this.operazione.HeaderText = "Operazione";
            this.operazione.Name = "operazione";
            // 
            // clienteID
            // 
            this.clienteID.HeaderText = "ID cliente";
            this.clienteID.Name = "clienteID";
            this.clienteID.Visible = false;
            // 
            // adultoID
            // 
            this.adultoID.HeaderText = "ID adulto";
            this.adultoID.Name = "adultoID";
            this.adultoID.Visible = false;
            // 
            // bimboID
            // 
            this.bimboID.HeaderText = "ID bambino";
            this.bimboID.Name = "bimboID";
            this.bimboID.Visible = false;
            // 
            // soggettoTipo
            // 
            this.soggettoTipo.FillWeight = 80F;
            this.soggettoTipo.HeaderText = "Cat. sogg.";
            this.soggettoTipo.MinimumWidth = 80;
            this.soggettoTipo.Name = "soggettoTipo";
            this.soggettoTipo.Visible = false;
            this.soggettoTipo.Width = 80;
            // 
            // soggettoNome
            // 
            this.soggettoNome.FillWeight = 140F;
            this.soggettoNome.HeaderText = "Soggetto";
            this.soggettoNome.MinimumWidth = 140;
            this.soggettoNome.Name = "soggettoNome";
            this.soggettoNome.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.soggettoNome.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.soggettoNome.Width = 140;
            // 
            // ragSocialeID
            // 
            this.ragSocialeID.HeaderText = "ID ragione sociale";
            this.ragSocialeID.Name = "ragSocialeID";
            this.ragSocialeID.Visible = false;
            // 
            // contoID
            // 
            this.contoID.HeaderText = "Conto ID";
            this.contoID.Name = "contoID";
            this.contoID.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.contoID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.contoID.Visible = false;
            // 
            // contoNome
            // 
            this.contoNome.FillWeight = 120F;
            this.contoNome.HeaderText = "Conto";
            this.contoNome.MinimumWidth = 120;
            this.contoNome.Name = "contoNome";
            this.contoNome.Width = 120;
            // 
            // centriCosto
            // 
            this.centriCosto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.centriCosto.FillWeight = 25F;
            this.centriCosto.HeaderText = "CC";
            this.centriCosto.MinimumWidth = 25;
            this.centriCosto.Name = "centriCosto";
            this.centriCosto.ToolTipText = "Centri di costo";
            this.centriCosto.Width = 25;
            // 
            // entrate
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.ForestGreen;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.entrate.DefaultCellStyle = dataGridViewCellStyle2;
            this.entrate.FillWeight = 70F;
            this.entrate.HeaderText = "Entrate (€)";
            this.entrate.MinimumWidth = 70;
            this.entrate.Name = "entrate";
            this.entrate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.entrate.Width = 70;
            // 
            // uscite
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.DarkRed;
            this.uscite.DefaultCellStyle = dataGridViewCellStyle3;
            this.uscite.FillWeight = 70F;
            this.uscite.HeaderText = "Uscite (€)";
            this.uscite.MinimumWidth = 70;
            this.uscite.Name = "uscite";
            this.uscite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.uscite.Width = 70;
            // 
            // iva
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.iva.DefaultCellStyle = dataGridViewCellStyle4;
            this.iva.FillWeight = 70F;
            this.iva.HeaderText = "Iva (€)";
            this.iva.MinimumWidth = 70;
            this.iva.Name = "iva";
            this.iva.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.iva.Width = 70;
            // 
            // pagato
            // 
            this.pagato.FillWeight = 22F;
            this.pagato.HeaderText = "P";
            this.pagato.MinimumWidth = 22;
            this.pagato.Name = "pagato";
            this.pagato.ToolTipText = "Pagato";
            this.pagato.Width = 22;
            // 
            // modify
            // 
            this.modify.HeaderText = "Modificata";
            this.modify.Name = "modify";
            this.modify.Visible = false;
            // 
            // entrateTotTBox
            // 
            this.entrateTotTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.entrateTotTBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.entrateTotTBox.ForeColor = System.Drawing.Color.ForestGreen;
            this.entrateTotTBox.Location = new System.Drawing.Point(58, 480);
            this.entrateTotTBox.Name = "entrateTotTBox";
            this.entrateTotTBox.ReadOnly = true;
            this.entrateTotTBox.Size = new System.Drawing.Size(100, 20);
            this.entrateTotTBox.TabIndex = 172;
            this.entrateTotTBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.Location = new System.Drawing.Point(10, 483);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 14);
            this.label9.TabIndex = 173;
            this.label9.Text = "Entrate:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label10.Location = new System.Drawing.Point(163, 483);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(47, 14);
            this.label10.TabIndex = 175;
            this.label10.Text = "Uscite:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // usciteTotTBox
            // 
            this.usciteTotTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.usciteTotTBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.usciteTotTBox.ForeColor = System.Drawing.Color.DarkRed;
            this.usciteTotTBox.Location = new System.Drawing.Point(211, 480);
            this.usciteTotTBox.Name = "usciteTotTBox";
            this.usciteTotTBox.ReadOnly = true;
            this.usciteTotTBox.Size = new System.Drawing.Size(100, 20);
            this.usciteTotTBox.TabIndex = 174;
            this.usciteTotTBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(739, 483);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(47, 14);
            this.label11.TabIndex = 177;
            this.label11.Text = "Saldo:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // saldoTotTBox
            // 
            this.saldoTotTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saldoTotTBox.BackColor = System.Drawing.Color.PeachPuff;
            this.saldoTotTBox.Location = new System.Drawing.Point(787, 480);
            this.saldoTotTBox.Name = "saldoTotTBox";
            this.saldoTotTBox.ReadOnly = true;
            this.saldoTotTBox.Size = new System.Drawing.Size(100, 20);
            this.saldoTotTBox.TabIndex = 176;
            this.saldoTotTBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // delOpButton
            // 
            this.delOpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.delOpButton.AutoSize = true;
            this.delOpButton.Image = ((System.Drawing.Image)(resources.GetObject("delOpButton.Image")));
            this.delOpButton.Location = new System.Drawing.Point(893, 102);
            this.delOpButton.Name = "delOpButton";
            this.delOpButton.Size = new System.Drawing.Size(22, 22);
            this.delOpButton.TabIndex = 179;
            this.delOpButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.delOpButton.UseVisualStyleBackColor = true;
            this.delOpButton.Click += new System.EventHandler(this.delOpButton_Click);
            // 
            // addOpButton
            // 
            this.addOpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addOpButton.AutoSize = true;
            this.addOpButton.Image = ((System.Drawing.Image)(resources.GetObject("addOpButton.Image")));
            this.addOpButton.Location = new System.Drawing.Point(893, 74);
            this.addOpButton.Name = "addOpButton";
            this.addOpButton.Size = new System.Drawing.Size(22, 22);
            this.addOpButton.TabIndex = 178;
            this.addOpButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addOpButton.UseVisualStyleBackColor = true;
            this.addOpButton.Click += new System.EventHandler(this.addOpButton_Click);
            // 
            // contiButton
            // 
            this.contiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.contiButton.AutoSize = true;
            this.contiButton.Image = global::InfoNido_Admin.Properties.Resources.Bank_smallp;
            this.contiButton.Location = new System.Drawing.Point(893, 140);
            this.contiButton.Name = "contiButton";
            this.contiButton.Size = new System.Drawing.Size(22, 22);
            this.contiButton.TabIndex = 180;
            this.contiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.contiButton.UseVisualStyleBackColor = true;
            this.contiButton.Click += new System.EventHandler(this.contiButton_Click);
            // 
            // ivaTotLabel
            // 
            this.ivaTotLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivaTotLabel.Location = new System.Drawing.Point(365, 483);
            this.ivaTotLabel.Name = "ivaTotLabel";
            this.ivaTotLabel.Size = new System.Drawing.Size(27, 14);
            this.ivaTotLabel.TabIndex = 182;
            this.ivaTotLabel.Text = "Iva:";
            this.ivaTotLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ivaTotTBox
            // 
            this.ivaTotTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivaTotTBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ivaTotTBox.Location = new System.Drawing.Point(393, 480);
            this.ivaTotTBox.Name = "ivaTotTBox";
            this.ivaTotTBox.ReadOnly = true;
            this.ivaTotTBox.Size = new System.Drawing.Size(100, 20);
            this.ivaTotTBox.TabIndex = 181;
            this.ivaTotTBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // totTitoloLabel
            // 
            this.totTitoloLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.totTitoloLabel.AutoSize = true;
            this.totTitoloLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.totTitoloLabel.Location = new System.Drawing.Point(890, 435);
            this.totTitoloLabel.Name = "totTitoloLabel";
            this.totTitoloLabel.Size = new System.Drawing.Size(29, 13);
            this.totTitoloLabel.TabIndex = 183;
            this.totTitoloLabel.Text = "Tot.:";
            // 
            // totLabel
            // 
            this.totLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.totLabel.AutoSize = true;
            this.totLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.totLabel.Location = new System.Drawing.Point(890, 453);
            this.totLabel.Name = "totLabel";
            this.totLabel.Size = new System.Drawing.Size(25, 13);
            this.totLabel.TabIndex = 184;
            this.totLabel.Text = "000";
            // 
            // entUscCoBox
            // 
            this.entUscCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.entUscCoBox.FormattingEnabled = true;
            this.entUscCoBox.Items.AddRange(new object[] {
            "Entrate e Uscite",
            "Entrate",
            "Uscite"});
            this.entUscCoBox.Location = new System.Drawing.Point(612, 7);
            this.entUscCoBox.Name = "entUscCoBox";
            this.entUscCoBox.Size = new System.Drawing.Size(135, 21);
            this.entUscCoBox.TabIndex = 185;
            this.entUscCoBox.SelectedIndexChanged += new System.EventHandler(this.search_ValueChanged);
            this.entUscCoBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // separatorLabel
            // 
            this.separatorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorLabel.BackColor = System.Drawing.Color.LightGray;
            this.separatorLabel.Location = new System.Drawing.Point(-3, 62);
            this.separatorLabel.Name = "separatorLabel";
            this.separatorLabel.Size = new System.Drawing.Size(933, 1);
            this.separatorLabel.TabIndex = 196;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.LightGray;
            this.label1.Location = new System.Drawing.Point(602, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1, 63);
            this.label1.TabIndex = 197;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.LightGray;
            this.label4.Location = new System.Drawing.Point(317, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(1, 63);
            this.label4.TabIndex = 198;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(324, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 14);
            this.label6.TabIndex = 199;
            this.label6.Text = "Operazione:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(324, 36);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 14);
            this.label7.TabIndex = 201;
            this.label7.Text = "Soggetto:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // soggettoRicercaCoBox
            // 
            this.soggettoRicercaCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.soggettoRicercaCoBox.FormattingEnabled = true;
            this.soggettoRicercaCoBox.Location = new System.Drawing.Point(394, 33);
            this.soggettoRicercaCoBox.Name = "soggettoRicercaCoBox";
            this.soggettoRicercaCoBox.Size = new System.Drawing.Size(199, 21);
            this.soggettoRicercaCoBox.TabIndex = 202;
            this.soggettoRicercaCoBox.SelectionChangeCommitted += new System.EventHandler(this.soggettoRicercaCoBox_SelectionChangeCommitted);
            this.soggettoRicercaCoBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // operazioneTBox
            // 
            this.operazioneTBox.Location = new System.Drawing.Point(394, 7);
            this.operazioneTBox.Name = "operazioneTBox";
            this.operazioneTBox.Size = new System.Drawing.Size(199, 20);
            this.operazioneTBox.TabIndex = 203;
            this.operazioneTBox.TextChangedDelayTimer = 900;
            this.operazioneTBox.TextChangedDelay += new System.EventHandler(this.search_ValueChanged);
            // 
            // primaNotaSearchInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.operazioneTBox);
            this.Controls.Add(this.soggettoRicercaCoBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.entUscCoBox);
            this.Controls.Add(this.totLabel);
            this.Controls.Add(this.totTitoloLabel);
            this.Controls.Add(this.ivaTotLabel);
            this.Controls.Add(this.ivaTotTBox);
            this.Controls.Add(this.contiButton);
            this.Controls.Add(this.delOpButton);
            this.Controls.Add(this.addOpButton);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.saldoTotTBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.usciteTotTBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.entrateTotTBox);
            this.Controls.Add(this.opDGView);
            this.Controls.Add(this.pagatoCoBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.contoCoBox);
            this.Controls.Add(this.aDTPicker);
            this.Controls.Add(this.daDTPicker);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.daARButton);
            this.Controls.Add(this.meseRButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.annoNUpDown);
            this.Controls.Add(this.meseCoBox);
            this.Controls.Add(this.nascondiFattureCeBox);
            this.Name = "primaNotaSearchInsert";
            this.Size = new System.Drawing.Size(930, 510);
            ((System.ComponentModel.ISupportInitialize)(this.annoNUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.opDGView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox nascondiFattureCeBox;
        private System.Windows.Forms.ComboBox meseCoBox;
        private System.Windows.Forms.NumericUpDown annoNUpDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton meseRButton;
        private System.Windows.Forms.RadioButton daARButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker daDTPicker;
        private System.Windows.Forms.DateTimePicker aDTPicker;
        private System.Windows.Forms.ComboBox contoCoBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox pagatoCoBox;
        private System.Windows.Forms.DataGridView opDGView;
        private System.Windows.Forms.TextBox entrateTotTBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox usciteTotTBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox saldoTotTBox;
        private System.Windows.Forms.Button delOpButton;
        private System.Windows.Forms.Button addOpButton;
        private System.Windows.Forms.Button contiButton;
        private System.Windows.Forms.Label ivaTotLabel;
        private System.Windows.Forms.TextBox ivaTotTBox;
        private System.Windows.Forms.Label totTitoloLabel;
        private System.Windows.Forms.Label totLabel;
        private System.Windows.Forms.ComboBox entUscCoBox;
        private System.Windows.Forms.Label separatorLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox soggettoRicercaCoBox;
        private InfoAsiloComponents.SearchTextBox operazioneTBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn pnID;
        private System.Windows.Forms.DataGridViewTextBoxColumn dfID;
        private System.Windows.Forms.DataGridViewTextBoxColumn data;
        private System.Windows.Forms.DataGridViewTextBoxColumn operazione;
        private System.Windows.Forms.DataGridViewTextBoxColumn clienteID;
        private System.Windows.Forms.DataGridViewTextBoxColumn adultoID;
        private System.Windows.Forms.DataGridViewTextBoxColumn bimboID;
        private System.Windows.Forms.DataGridViewComboBoxColumn soggettoTipo;
        private System.Windows.Forms.DataGridViewComboBoxColumn soggettoNome;
        private System.Windows.Forms.DataGridViewTextBoxColumn ragSocialeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn contoID;
        private System.Windows.Forms.DataGridViewComboBoxColumn contoNome;
        private System.Windows.Forms.DataGridViewButtonColumn centriCosto;
        private System.Windows.Forms.DataGridViewTextBoxColumn entrate;
        private System.Windows.Forms.DataGridViewTextBoxColumn uscite;
        private System.Windows.Forms.DataGridViewComboBoxColumn iva;
        private System.Windows.Forms.DataGridViewCheckBoxColumn pagato;
        private System.Windows.Forms.DataGridViewCheckBoxColumn modify;
    }
}
