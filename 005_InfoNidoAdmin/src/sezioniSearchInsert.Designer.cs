namespace InfoNido_Admin
{
	partial class sezioniSearchInsert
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sezioniSearchInsert));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.searchPanel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.searchBox = new InfoAsiloComponents.SearchTextBox();
			this.sezioniDataGrid = new System.Windows.Forms.DataGridView();
			this.totBambiniLabel = new System.Windows.Forms.Label();
			this.totInsegnantiLabel = new System.Windows.Forms.Label();
			this.dataInizioBox = new System.Windows.Forms.DateTimePicker();
			this.dataFineBox = new System.Windows.Forms.DateTimePicker();
			this.removeSottogruppiButton = new System.Windows.Forms.Button();
			this.addSottogruppiButton = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.sottogruppi = new System.Windows.Forms.DataGridView();
			this.nome = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.removeBimboButton = new System.Windows.Forms.Button();
			this.addBimboButton = new System.Windows.Forms.Button();
			this.removeInsegnanteButton = new System.Windows.Forms.Button();
			this.addInsegnanteButton = new System.Windows.Forms.Button();
			this.listaInsegnanti = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.insegnantiDataGrid = new System.Windows.Forms.DataGridView();
			this.nomeBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.nomeLabel = new System.Windows.Forms.Label();
			this.alunniDataGrid = new System.Windows.Forms.DataGridView();
			this.bimboID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cognomeNome = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataNascita = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.sottogruppo = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.tutteRButton = new System.Windows.Forms.RadioButton();
			this.sezAttiveRButton = new System.Windows.Forms.RadioButton();
			this.totTitoloLabel = new System.Windows.Forms.Label();
			this.totLabel = new System.Windows.Forms.Label();
			this.separatorLabel = new System.Windows.Forms.Label();
			this.labelSedi = new System.Windows.Forms.Label();
			this.sediBox = new InfoAsiloComponents.SediBox();
			this.panelGenerali = new System.Windows.Forms.Panel();
			this.searchPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sezioniDataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sottogruppi)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.insegnantiDataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alunniDataGrid)).BeginInit();
			this.panelGenerali.SuspendLayout();
			this.SuspendLayout();
			// 
			// searchPanel
			// 
			this.searchPanel.Controls.Add(this.label1);
			this.searchPanel.Controls.Add(this.searchBox);
			this.searchPanel.Location = new System.Drawing.Point(95, 11);
			this.searchPanel.Name = "searchPanel";
			this.searchPanel.Size = new System.Drawing.Size(294, 23);
			this.searchPanel.TabIndex = 33;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label1.Location = new System.Drawing.Point(13, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Cerca:";
			// 
			// searchBox
			// 
			this.searchBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.searchBox.Location = new System.Drawing.Point(57, 0);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new System.Drawing.Size(237, 20);
			this.searchBox.TabIndex = 0;
			this.searchBox.TextChangedDelayTimer = 900;
			this.searchBox.TextChangedDelay += new System.EventHandler(this.searchBox_TextChangedDelay);
			// 
			// sezioniDataGrid
			// 
			this.sezioniDataGrid.AllowUserToAddRows = false;
			this.sezioniDataGrid.AllowUserToDeleteRows = false;
			this.sezioniDataGrid.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.sezioniDataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.sezioniDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.sezioniDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.sezioniDataGrid.BackgroundColor = System.Drawing.SystemColors.ControlLight;
			this.sezioniDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sezioniDataGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
			this.sezioniDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			this.sezioniDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.sezioniDataGrid.Location = new System.Drawing.Point(11, 62);
			this.sezioniDataGrid.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.sezioniDataGrid.MultiSelect = false;
			this.sezioniDataGrid.Name = "sezioniDataGrid";
			this.sezioniDataGrid.ReadOnly = true;
			this.sezioniDataGrid.RowHeadersVisible = false;
			this.sezioniDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.sezioniDataGrid.Size = new System.Drawing.Size(378, 379);
			this.sezioniDataGrid.TabIndex = 34;
			this.sezioniDataGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.sezioniDataGrid_CellDoubleClick);
			this.sezioniDataGrid.SelectionChanged += new System.EventHandler(this.sezioniDataGrid_SelectionChanged);
			// 
			// totBambiniLabel
			// 
			this.totBambiniLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.totBambiniLabel.AutoEllipsis = true;
			this.totBambiniLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.totBambiniLabel.Location = new System.Drawing.Point(713, 237);
			this.totBambiniLabel.Name = "totBambiniLabel";
			this.totBambiniLabel.Size = new System.Drawing.Size(70, 13);
			this.totBambiniLabel.TabIndex = 50;
			this.totBambiniLabel.Text = "Tot: 000";
			this.totBambiniLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// totInsegnantiLabel
			// 
			this.totInsegnantiLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.totInsegnantiLabel.AutoEllipsis = true;
			this.totInsegnantiLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.totInsegnantiLabel.Location = new System.Drawing.Point(713, 136);
			this.totInsegnantiLabel.Name = "totInsegnantiLabel";
			this.totInsegnantiLabel.Size = new System.Drawing.Size(70, 13);
			this.totInsegnantiLabel.TabIndex = 48;
			this.totInsegnantiLabel.Text = "Tot: 000";
			this.totInsegnantiLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// dataInizioBox
			// 
			this.dataInizioBox.CustomFormat = "dd/MM/yyyy";
			this.dataInizioBox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dataInizioBox.Location = new System.Drawing.Point(64, 41);
			this.dataInizioBox.Name = "dataInizioBox";
			this.dataInizioBox.Size = new System.Drawing.Size(140, 20);
			this.dataInizioBox.TabIndex = 44;
			this.dataInizioBox.Value = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
			this.dataInizioBox.ValueChanged += new System.EventHandler(this.TextBox_TextChanged);
			// 
			// dataFineBox
			// 
			this.dataFineBox.CustomFormat = "dd/MM/yyyy";
			this.dataFineBox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dataFineBox.Location = new System.Drawing.Point(64, 67);
			this.dataFineBox.Name = "dataFineBox";
			this.dataFineBox.Size = new System.Drawing.Size(140, 20);
			this.dataFineBox.TabIndex = 43;
			this.dataFineBox.Value = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
			this.dataFineBox.ValueChanged += new System.EventHandler(this.TextBox_TextChanged);
			// 
			// removeSottogruppiButton
			// 
			this.removeSottogruppiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.removeSottogruppiButton.AutoSize = true;
			this.removeSottogruppiButton.Image = ((System.Drawing.Image)(resources.GetObject("removeSottogruppiButton.Image")));
			this.removeSottogruppiButton.Location = new System.Drawing.Point(789, 56);
			this.removeSottogruppiButton.Name = "removeSottogruppiButton";
			this.removeSottogruppiButton.Size = new System.Drawing.Size(22, 22);
			this.removeSottogruppiButton.TabIndex = 42;
			this.removeSottogruppiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.removeSottogruppiButton.UseVisualStyleBackColor = true;
			this.removeSottogruppiButton.Click += new System.EventHandler(this.removeSottogruppiButton_Click);
			// 
			// addSottogruppiButton
			// 
			this.addSottogruppiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addSottogruppiButton.AutoSize = true;
			this.addSottogruppiButton.Image = ((System.Drawing.Image)(resources.GetObject("addSottogruppiButton.Image")));
			this.addSottogruppiButton.Location = new System.Drawing.Point(789, 28);
			this.addSottogruppiButton.Name = "addSottogruppiButton";
			this.addSottogruppiButton.Size = new System.Drawing.Size(22, 22);
			this.addSottogruppiButton.TabIndex = 41;
			this.addSottogruppiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.addSottogruppiButton.UseVisualStyleBackColor = true;
			this.addSottogruppiButton.Click += new System.EventHandler(this.addSottogruppiButton_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(643, 10);
			this.label5.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(113, 13);
			this.label5.TabIndex = 40;
			this.label5.Text = "Sottogruppi omogenei:";
			// 
			// sottogruppi
			// 
			this.sottogruppi.AllowUserToAddRows = false;
			this.sottogruppi.AllowUserToDeleteRows = false;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.sottogruppi.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
			this.sottogruppi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sottogruppi.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.sottogruppi.BackgroundColor = System.Drawing.SystemColors.ControlLight;
			this.sottogruppi.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sottogruppi.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
			this.sottogruppi.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			this.sottogruppi.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.sottogruppi.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nome});
			this.sottogruppi.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.sottogruppi.Location = new System.Drawing.Point(646, 29);
			this.sottogruppi.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.sottogruppi.MultiSelect = false;
			this.sottogruppi.Name = "sottogruppi";
			this.sottogruppi.RowHeadersVisible = false;
			this.sottogruppi.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.sottogruppi.Size = new System.Drawing.Size(137, 94);
			this.sottogruppi.TabIndex = 39;
			this.sottogruppi.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.sottogruppi_CellEnter);
			this.sottogruppi.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.sottogruppi_CellValidated);
			this.sottogruppi.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.sottogruppi_CellValidating);
			// 
			// nome
			// 
			this.nome.HeaderText = "Nome";
			this.nome.MaxInputLength = 30;
			this.nome.Name = "nome";
			// 
			// removeBimboButton
			// 
			this.removeBimboButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.removeBimboButton.AutoSize = true;
			this.removeBimboButton.Image = ((System.Drawing.Image)(resources.GetObject("removeBimboButton.Image")));
			this.removeBimboButton.Location = new System.Drawing.Point(789, 281);
			this.removeBimboButton.Name = "removeBimboButton";
			this.removeBimboButton.Size = new System.Drawing.Size(22, 22);
			this.removeBimboButton.TabIndex = 38;
			this.removeBimboButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.removeBimboButton.UseVisualStyleBackColor = true;
			this.removeBimboButton.Click += new System.EventHandler(this.removeBimboButton_Click);
			// 
			// addBimboButton
			// 
			this.addBimboButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addBimboButton.AutoSize = true;
			this.addBimboButton.Image = ((System.Drawing.Image)(resources.GetObject("addBimboButton.Image")));
			this.addBimboButton.Location = new System.Drawing.Point(789, 253);
			this.addBimboButton.Name = "addBimboButton";
			this.addBimboButton.Size = new System.Drawing.Size(22, 22);
			this.addBimboButton.TabIndex = 37;
			this.addBimboButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.addBimboButton.UseVisualStyleBackColor = true;
			this.addBimboButton.Click += new System.EventHandler(this.addBimboButton_Click);
			// 
			// removeInsegnanteButton
			// 
			this.removeInsegnanteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.removeInsegnanteButton.AutoSize = true;
			this.removeInsegnanteButton.Image = ((System.Drawing.Image)(resources.GetObject("removeInsegnanteButton.Image")));
			this.removeInsegnanteButton.Location = new System.Drawing.Point(789, 180);
			this.removeInsegnanteButton.Name = "removeInsegnanteButton";
			this.removeInsegnanteButton.Size = new System.Drawing.Size(22, 22);
			this.removeInsegnanteButton.TabIndex = 36;
			this.removeInsegnanteButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.removeInsegnanteButton.UseVisualStyleBackColor = true;
			this.removeInsegnanteButton.Click += new System.EventHandler(this.removeInsegnanteButton_Click);
			// 
			// addInsegnanteButton
			// 
			this.addInsegnanteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addInsegnanteButton.AutoSize = true;
			this.addInsegnanteButton.Image = ((System.Drawing.Image)(resources.GetObject("addInsegnanteButton.Image")));
			this.addInsegnanteButton.Location = new System.Drawing.Point(789, 152);
			this.addInsegnanteButton.Name = "addInsegnanteButton";
			this.addInsegnanteButton.Size = new System.Drawing.Size(22, 22);
			this.addInsegnanteButton.TabIndex = 35;
			this.addInsegnanteButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.addInsegnanteButton.UseVisualStyleBackColor = true;
			this.addInsegnanteButton.Click += new System.EventHandler(this.addInsegnanteButton_Click);
			// 
			// listaInsegnanti
			// 
			this.listaInsegnanti.AutoSize = true;
			this.listaInsegnanti.Location = new System.Drawing.Point(411, 133);
			this.listaInsegnanti.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.listaInsegnanti.Name = "listaInsegnanti";
			this.listaInsegnanti.Size = new System.Drawing.Size(59, 13);
			this.listaInsegnanti.TabIndex = 34;
			this.listaInsegnanti.Text = "Insegnanti:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(411, 234);
			this.label4.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(47, 13);
			this.label4.TabIndex = 33;
			this.label4.Text = "Bambini:";
			// 
			// insegnantiDataGrid
			// 
			this.insegnantiDataGrid.AllowUserToAddRows = false;
			this.insegnantiDataGrid.AllowUserToDeleteRows = false;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.insegnantiDataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
			this.insegnantiDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.insegnantiDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.insegnantiDataGrid.BackgroundColor = System.Drawing.SystemColors.ControlLight;
			this.insegnantiDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.insegnantiDataGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
			this.insegnantiDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			this.insegnantiDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.insegnantiDataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.insegnantiDataGrid.Location = new System.Drawing.Point(415, 152);
			this.insegnantiDataGrid.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.insegnantiDataGrid.MultiSelect = false;
			this.insegnantiDataGrid.Name = "insegnantiDataGrid";
			this.insegnantiDataGrid.RowHeadersVisible = false;
			this.insegnantiDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.insegnantiDataGrid.Size = new System.Drawing.Size(368, 73);
			this.insegnantiDataGrid.TabIndex = 32;
			this.insegnantiDataGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.insegnantiDataGrid_CellValueChanged);
			this.insegnantiDataGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataGrid_KeyUp);
			// 
			// nomeBox
			// 
			this.nomeBox.Location = new System.Drawing.Point(64, 15);
			this.nomeBox.MaxLength = 30;
			this.nomeBox.Name = "nomeBox";
			this.nomeBox.Size = new System.Drawing.Size(140, 20);
			this.nomeBox.TabIndex = 29;
			this.nomeBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(3, 71);
			this.label3.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 13);
			this.label3.TabIndex = 28;
			this.label3.Text = "Data fine:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(3, 45);
			this.label2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(59, 13);
			this.label2.TabIndex = 27;
			this.label2.Text = "Data inizio:";
			// 
			// nomeLabel
			// 
			this.nomeLabel.AutoSize = true;
			this.nomeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nomeLabel.Location = new System.Drawing.Point(3, 18);
			this.nomeLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.nomeLabel.Name = "nomeLabel";
			this.nomeLabel.Size = new System.Drawing.Size(38, 13);
			this.nomeLabel.TabIndex = 26;
			this.nomeLabel.Text = "Nome:";
			// 
			// alunniDataGrid
			// 
			this.alunniDataGrid.AllowUserToAddRows = false;
			this.alunniDataGrid.AllowUserToDeleteRows = false;
			this.alunniDataGrid.AllowUserToResizeRows = false;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.alunniDataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
			this.alunniDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.alunniDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.alunniDataGrid.BackgroundColor = System.Drawing.SystemColors.ControlLight;
			this.alunniDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.alunniDataGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
			this.alunniDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			this.alunniDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.alunniDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.bimboID,
            this.cognomeNome,
            this.dataNascita,
            this.sottogruppo});
			this.alunniDataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.alunniDataGrid.Location = new System.Drawing.Point(415, 253);
			this.alunniDataGrid.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.alunniDataGrid.MultiSelect = false;
			this.alunniDataGrid.Name = "alunniDataGrid";
			this.alunniDataGrid.RowHeadersVisible = false;
			this.alunniDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.alunniDataGrid.Size = new System.Drawing.Size(368, 188);
			this.alunniDataGrid.TabIndex = 25;
			this.alunniDataGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.alunniDataGrid_EditingControlShowing);
			this.alunniDataGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataGrid_KeyUp);
			// 
			// bimboID
			// 
			this.bimboID.HeaderText = "bimboID";
			this.bimboID.Name = "bimboID";
			this.bimboID.Visible = false;
			// 
			// cognomeNome
			// 
			this.cognomeNome.FillWeight = 40F;
			this.cognomeNome.HeaderText = "Cognome e Nome";
			this.cognomeNome.Name = "cognomeNome";
			this.cognomeNome.ReadOnly = true;
			// 
			// dataNascita
			// 
			this.dataNascita.FillWeight = 30F;
			this.dataNascita.HeaderText = "Data di nascita";
			this.dataNascita.Name = "dataNascita";
			this.dataNascita.ReadOnly = true;
			// 
			// sottogruppo
			// 
			this.sottogruppo.FillWeight = 30F;
			this.sottogruppo.HeaderText = "Sottogruppo";
			this.sottogruppo.Name = "sottogruppo";
			// 
			// tutteRButton
			// 
			this.tutteRButton.AutoSize = true;
			this.tutteRButton.Location = new System.Drawing.Point(339, 39);
			this.tutteRButton.Name = "tutteRButton";
			this.tutteRButton.Size = new System.Drawing.Size(50, 17);
			this.tutteRButton.TabIndex = 36;
			this.tutteRButton.Text = "Tutte";
			this.tutteRButton.UseVisualStyleBackColor = true;
			this.tutteRButton.CheckedChanged += new System.EventHandler(this.sezAttiveRButton_CheckedChanged);
			// 
			// sezAttiveRButton
			// 
			this.sezAttiveRButton.AutoSize = true;
			this.sezAttiveRButton.Checked = true;
			this.sezAttiveRButton.Location = new System.Drawing.Point(245, 40);
			this.sezAttiveRButton.Name = "sezAttiveRButton";
			this.sezAttiveRButton.Size = new System.Drawing.Size(88, 17);
			this.sezAttiveRButton.TabIndex = 37;
			this.sezAttiveRButton.TabStop = true;
			this.sezAttiveRButton.Text = "Sezioni attive";
			this.sezAttiveRButton.UseVisualStyleBackColor = true;
			this.sezAttiveRButton.CheckedChanged += new System.EventHandler(this.sezAttiveRButton_CheckedChanged);
			// 
			// totTitoloLabel
			// 
			this.totTitoloLabel.AutoSize = true;
			this.totTitoloLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.totTitoloLabel.Location = new System.Drawing.Point(13, 46);
			this.totTitoloLabel.Name = "totTitoloLabel";
			this.totTitoloLabel.Size = new System.Drawing.Size(26, 13);
			this.totTitoloLabel.TabIndex = 45;
			this.totTitoloLabel.Text = "Tot:";
			// 
			// totLabel
			// 
			this.totLabel.AutoSize = true;
			this.totLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.totLabel.Location = new System.Drawing.Point(36, 46);
			this.totLabel.Name = "totLabel";
			this.totLabel.Size = new System.Drawing.Size(25, 13);
			this.totLabel.TabIndex = 46;
			this.totLabel.Text = "000";
			// 
			// separatorLabel
			// 
			this.separatorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.separatorLabel.BackColor = System.Drawing.Color.LightGray;
			this.separatorLabel.Location = new System.Drawing.Point(401, 0);
			this.separatorLabel.Name = "separatorLabel";
			this.separatorLabel.Size = new System.Drawing.Size(1, 452);
			this.separatorLabel.TabIndex = 196;
			// 
			// labelSedi
			// 
			this.labelSedi.AutoSize = true;
			this.labelSedi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSedi.Location = new System.Drawing.Point(411, 105);
			this.labelSedi.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.labelSedi.Name = "labelSedi";
			this.labelSedi.Size = new System.Drawing.Size(35, 13);
			this.labelSedi.TabIndex = 144;
			this.labelSedi.Text = "Sede:";
			this.labelSedi.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// sediBox
			// 
			this.sediBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.sediBox.FormattingEnabled = true;
			this.sediBox.Location = new System.Drawing.Point(448, 102);
			this.sediBox.Name = "sediBox";
			this.sediBox.Size = new System.Drawing.Size(164, 21);
			this.sediBox.TabIndex = 143;
			this.sediBox.TabStop = false;
			// 
			// panelGenerali
			// 
			this.panelGenerali.Controls.Add(this.nomeBox);
			this.panelGenerali.Controls.Add(this.label3);
			this.panelGenerali.Controls.Add(this.label2);
			this.panelGenerali.Controls.Add(this.nomeLabel);
			this.panelGenerali.Controls.Add(this.dataFineBox);
			this.panelGenerali.Controls.Add(this.dataInizioBox);
			this.panelGenerali.Location = new System.Drawing.Point(408, 3);
			this.panelGenerali.Name = "panelGenerali";
			this.panelGenerali.Size = new System.Drawing.Size(232, 91);
			this.panelGenerali.TabIndex = 197;
			// 
			// sezioniSearchInsert
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.panelGenerali);
			this.Controls.Add(this.sediBox);
			this.Controls.Add(this.separatorLabel);
			this.Controls.Add(this.labelSedi);
			this.Controls.Add(this.totTitoloLabel);
			this.Controls.Add(this.totBambiniLabel);
			this.Controls.Add(this.sezioniDataGrid);
			this.Controls.Add(this.totInsegnantiLabel);
			this.Controls.Add(this.totLabel);
			this.Controls.Add(this.sezAttiveRButton);
			this.Controls.Add(this.tutteRButton);
			this.Controls.Add(this.removeSottogruppiButton);
			this.Controls.Add(this.addSottogruppiButton);
			this.Controls.Add(this.searchPanel);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.sottogruppi);
			this.Controls.Add(this.alunniDataGrid);
			this.Controls.Add(this.removeBimboButton);
			this.Controls.Add(this.addBimboButton);
			this.Controls.Add(this.removeInsegnanteButton);
			this.Controls.Add(this.addInsegnanteButton);
			this.Controls.Add(this.insegnantiDataGrid);
			this.Controls.Add(this.listaInsegnanti);
			this.Controls.Add(this.label4);
			this.Name = "sezioniSearchInsert";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.Size = new System.Drawing.Size(822, 452);
			this.Load += new System.EventHandler(this.sezioniSearchInsert_Load);
			this.searchPanel.ResumeLayout(false);
			this.searchPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sezioniDataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sottogruppi)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.insegnantiDataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alunniDataGrid)).EndInit();
			this.panelGenerali.ResumeLayout(false);
			this.panelGenerali.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Panel searchPanel;
		private System.Windows.Forms.Label label1;
		private InfoAsiloComponents.SearchTextBox searchBox;
		private System.Windows.Forms.DataGridView sezioniDataGrid;
		private System.Windows.Forms.DataGridView alunniDataGrid;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label nomeLabel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox nomeBox;
		private System.Windows.Forms.DataGridView insegnantiDataGrid;
		private System.Windows.Forms.Label listaInsegnanti;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton tutteRButton;
		private System.Windows.Forms.RadioButton sezAttiveRButton;
		private System.Windows.Forms.Button removeBimboButton;
		private System.Windows.Forms.Button addBimboButton;
		private System.Windows.Forms.Button removeInsegnanteButton;
		private System.Windows.Forms.Button addInsegnanteButton;
		private System.Windows.Forms.Button removeSottogruppiButton;
		private System.Windows.Forms.Button addSottogruppiButton;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DataGridView sottogruppi;
		private System.Windows.Forms.DataGridViewTextBoxColumn bimboID;
		private System.Windows.Forms.DataGridViewTextBoxColumn cognomeNome;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataNascita;
		private System.Windows.Forms.DataGridViewComboBoxColumn sottogruppo;
		private System.Windows.Forms.DataGridViewTextBoxColumn nome;
		public System.Windows.Forms.DateTimePicker dataInizioBox;
		public System.Windows.Forms.DateTimePicker dataFineBox;
		private System.Windows.Forms.Label totBambiniLabel;
		private System.Windows.Forms.Label totInsegnantiLabel;
		private System.Windows.Forms.Label totTitoloLabel;
		private System.Windows.Forms.Label totLabel;
		private System.Windows.Forms.Label separatorLabel;
		private System.Windows.Forms.Label labelSedi;
		private InfoAsiloComponents.SediBox sediBox;
		private System.Windows.Forms.Panel panelGenerali;
	}
}
