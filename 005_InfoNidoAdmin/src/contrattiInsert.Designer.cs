namespace InfoNido_Admin {
    partial class contrattiInsert {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(contrattiInsert));
            this.datiContrattoGroupBox = new System.Windows.Forms.GroupBox();
            this.ragSocialiBox = new InfoAsiloComponents.RagSocialiBox_Single();
            this.ragSocialeTitoloLabel = new System.Windows.Forms.Label();
            this.conto2 = new System.Windows.Forms.ComboBox();
            this.metodoPag2 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.dataFine = new System.Windows.Forms.DateTimePicker();
            this.label22 = new System.Windows.Forms.Label();
            this.conto1 = new System.Windows.Forms.ComboBox();
            this.dataSottoscrizione = new System.Windows.Forms.DateTimePicker();
            this.label26 = new System.Windows.Forms.Label();
            this.splitPercLabel2 = new System.Windows.Forms.Label();
            this.splitPercLabel1 = new System.Windows.Forms.Label();
            this.dataInizio = new System.Windows.Forms.DateTimePicker();
            this.metodoPag1 = new System.Windows.Forms.ComboBox();
            this.aggiungiAdulto1Button = new System.Windows.Forms.Button();
            this.cauzione = new System.Windows.Forms.NumericUpDown();
            this.cancellaAdulto1Button = new System.Windows.Forms.Button();
            this.nomeModulo = new System.Windows.Forms.Button();
            this.aggiungiModuloButton = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.splitPercAdulto2 = new System.Windows.Forms.NumericUpDown();
            this.cancellaModuloButton = new System.Windows.Forms.Button();
            this.splitPercAdulto1 = new System.Windows.Forms.NumericUpDown();
            this.cancellaAdulto2Button = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.splitDividiAdulti = new System.Windows.Forms.CheckBox();
            this.ID = new System.Windows.Forms.Label();
            this.aggiungiAdulto2Button = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.nomeCognomeSottoscrittore = new System.Windows.Forms.Button();
            this.adulto2 = new System.Windows.Forms.Button();
            this.aggiungiSottoscrittoreButton = new System.Windows.Forms.Button();
            this.adulto1 = new System.Windows.Forms.Button();
            this.cancellaSottoscrittoreButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.nomeCognomeBambino = new System.Windows.Forms.Button();
            this.aggiungiBambinoButton = new System.Windows.Forms.Button();
            this.cancellaBambinoButton = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.contrattiServ = new InfoNido_Admin.contrattiServMod();
            this.datiContrattoGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cauzione)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPercAdulto2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPercAdulto1)).BeginInit();
            this.SuspendLayout();
            // 
            // datiContrattoGroupBox
            // 
            this.datiContrattoGroupBox.Controls.Add(this.ragSocialiBox);
            this.datiContrattoGroupBox.Controls.Add(this.ragSocialeTitoloLabel);
            this.datiContrattoGroupBox.Controls.Add(this.conto2);
            this.datiContrattoGroupBox.Controls.Add(this.metodoPag2);
            this.datiContrattoGroupBox.Controls.Add(this.label1);
            this.datiContrattoGroupBox.Controls.Add(this.label23);
            this.datiContrattoGroupBox.Controls.Add(this.label41);
            this.datiContrattoGroupBox.Controls.Add(this.dataFine);
            this.datiContrattoGroupBox.Controls.Add(this.label22);
            this.datiContrattoGroupBox.Controls.Add(this.conto1);
            this.datiContrattoGroupBox.Controls.Add(this.dataSottoscrizione);
            this.datiContrattoGroupBox.Controls.Add(this.label26);
            this.datiContrattoGroupBox.Controls.Add(this.splitPercLabel2);
            this.datiContrattoGroupBox.Controls.Add(this.splitPercLabel1);
            this.datiContrattoGroupBox.Controls.Add(this.dataInizio);
            this.datiContrattoGroupBox.Controls.Add(this.metodoPag1);
            this.datiContrattoGroupBox.Controls.Add(this.aggiungiAdulto1Button);
            this.datiContrattoGroupBox.Controls.Add(this.cauzione);
            this.datiContrattoGroupBox.Controls.Add(this.cancellaAdulto1Button);
            this.datiContrattoGroupBox.Controls.Add(this.nomeModulo);
            this.datiContrattoGroupBox.Controls.Add(this.aggiungiModuloButton);
            this.datiContrattoGroupBox.Controls.Add(this.label14);
            this.datiContrattoGroupBox.Controls.Add(this.splitPercAdulto2);
            this.datiContrattoGroupBox.Controls.Add(this.cancellaModuloButton);
            this.datiContrattoGroupBox.Controls.Add(this.splitPercAdulto1);
            this.datiContrattoGroupBox.Controls.Add(this.cancellaAdulto2Button);
            this.datiContrattoGroupBox.Controls.Add(this.label16);
            this.datiContrattoGroupBox.Controls.Add(this.splitDividiAdulti);
            this.datiContrattoGroupBox.Controls.Add(this.ID);
            this.datiContrattoGroupBox.Controls.Add(this.aggiungiAdulto2Button);
            this.datiContrattoGroupBox.Controls.Add(this.label10);
            this.datiContrattoGroupBox.Controls.Add(this.label9);
            this.datiContrattoGroupBox.Controls.Add(this.label8);
            this.datiContrattoGroupBox.Controls.Add(this.nomeCognomeSottoscrittore);
            this.datiContrattoGroupBox.Controls.Add(this.adulto2);
            this.datiContrattoGroupBox.Controls.Add(this.aggiungiSottoscrittoreButton);
            this.datiContrattoGroupBox.Controls.Add(this.adulto1);
            this.datiContrattoGroupBox.Controls.Add(this.cancellaSottoscrittoreButton);
            this.datiContrattoGroupBox.Controls.Add(this.label4);
            this.datiContrattoGroupBox.Controls.Add(this.nomeCognomeBambino);
            this.datiContrattoGroupBox.Controls.Add(this.aggiungiBambinoButton);
            this.datiContrattoGroupBox.Controls.Add(this.cancellaBambinoButton);
            this.datiContrattoGroupBox.Controls.Add(this.label29);
            this.datiContrattoGroupBox.Location = new System.Drawing.Point(11, 11);
            this.datiContrattoGroupBox.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.datiContrattoGroupBox.Name = "datiContrattoGroupBox";
            this.datiContrattoGroupBox.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.datiContrattoGroupBox.Size = new System.Drawing.Size(714, 249);
            this.datiContrattoGroupBox.TabIndex = 0;
            this.datiContrattoGroupBox.TabStop = false;
            this.datiContrattoGroupBox.Text = " Dati contratto ";
            // 
            // ragSocialiBox
            // 
            this.ragSocialiBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ragSocialiBox.FormattingEnabled = true;
            this.ragSocialiBox.Location = new System.Drawing.Point(80, 129);
            this.ragSocialiBox.Name = "ragSocialiBox";
            this.ragSocialiBox.Size = new System.Drawing.Size(144, 21);
            this.ragSocialiBox.TabIndex = 187;
            this.ragSocialiBox.SelectionChangeCommitted += new System.EventHandler(this.ragSocialiBox_SelectionChangeCommitted);
            this.ragSocialiBox.EnabledChanged += new System.EventHandler(this.ragSocialiBox_EnabledChanged);
            // 
            // ragSocialeTitoloLabel
            // 
            this.ragSocialeTitoloLabel.AutoSize = true;
            this.ragSocialeTitoloLabel.Location = new System.Drawing.Point(8, 132);
            this.ragSocialeTitoloLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.ragSocialeTitoloLabel.Name = "ragSocialeTitoloLabel";
            this.ragSocialeTitoloLabel.Size = new System.Drawing.Size(69, 13);
            this.ragSocialeTitoloLabel.TabIndex = 186;
            this.ragSocialeTitoloLabel.Text = "Rag. sociale:";
            // 
            // conto2
            // 
            this.conto2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.conto2.Location = new System.Drawing.Point(570, 212);
            this.conto2.Name = "conto2";
            this.conto2.Size = new System.Drawing.Size(134, 21);
            this.conto2.TabIndex = 184;
            this.conto2.SelectionChangeCommitted += new System.EventHandler(this.conto_SelectionChangeCommitted);
            // 
            // metodoPag2
            // 
            this.metodoPag2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.metodoPag2.Location = new System.Drawing.Point(410, 212);
            this.metodoPag2.Name = "metodoPag2";
            this.metodoPag2.Size = new System.Drawing.Size(147, 21);
            this.metodoPag2.TabIndex = 183;
            this.metodoPag2.SelectionChangeCommitted += new System.EventHandler(this.metodoPag_SelectionChangeCommitted);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 162);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 13);
            this.label1.TabIndex = 161;
            this.label1.Text = "Intestatari dei pagamenti:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(28, 216);
            this.label23.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(49, 13);
            this.label23.TabIndex = 138;
            this.label23.Text = "Adulto 2:";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(570, 162);
            this.label41.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(40, 13);
            this.label41.TabIndex = 147;
            this.label41.Text = "Conto";
            // 
            // dataFine
            // 
            this.dataFine.CustomFormat = "dd/MM/yyyy";
            this.dataFine.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dataFine.Location = new System.Drawing.Point(466, 81);
            this.dataFine.Name = "dataFine";
            this.dataFine.Size = new System.Drawing.Size(91, 20);
            this.dataFine.TabIndex = 153;
            this.dataFine.Value = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.dataFine.ValueChanged += new System.EventHandler(this.boxes_TextValueChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(28, 188);
            this.label22.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(49, 13);
            this.label22.TabIndex = 137;
            this.label22.Text = "Adulto 1:";
            // 
            // conto1
            // 
            this.conto1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.conto1.Location = new System.Drawing.Point(570, 184);
            this.conto1.Name = "conto1";
            this.conto1.Size = new System.Drawing.Size(134, 21);
            this.conto1.TabIndex = 146;
            this.conto1.SelectionChangeCommitted += new System.EventHandler(this.conto_SelectionChangeCommitted);
            // 
            // dataSottoscrizione
            // 
            this.dataSottoscrizione.CustomFormat = "dd/MM/yyyy";
            this.dataSottoscrizione.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dataSottoscrizione.Location = new System.Drawing.Point(466, 29);
            this.dataSottoscrizione.Name = "dataSottoscrizione";
            this.dataSottoscrizione.Size = new System.Drawing.Size(91, 20);
            this.dataSottoscrizione.TabIndex = 152;
            this.dataSottoscrizione.Value = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.dataSottoscrizione.ValueChanged += new System.EventHandler(this.boxes_TextValueChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(410, 162);
            this.label26.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(129, 13);
            this.label26.TabIndex = 128;
            this.label26.Text = "Metodo di pagamento";
            // 
            // splitPercLabel2
            // 
            this.splitPercLabel2.AutoSize = true;
            this.splitPercLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitPercLabel2.Location = new System.Drawing.Point(384, 216);
            this.splitPercLabel2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.splitPercLabel2.Name = "splitPercLabel2";
            this.splitPercLabel2.Size = new System.Drawing.Size(15, 13);
            this.splitPercLabel2.TabIndex = 145;
            this.splitPercLabel2.Text = "%";
            // 
            // splitPercLabel1
            // 
            this.splitPercLabel1.AutoSize = true;
            this.splitPercLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitPercLabel1.Location = new System.Drawing.Point(384, 188);
            this.splitPercLabel1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.splitPercLabel1.Name = "splitPercLabel1";
            this.splitPercLabel1.Size = new System.Drawing.Size(15, 13);
            this.splitPercLabel1.TabIndex = 144;
            this.splitPercLabel1.Text = "%";
            // 
            // dataInizio
            // 
            this.dataInizio.CustomFormat = "dd/MM/yyyy";
            this.dataInizio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dataInizio.Location = new System.Drawing.Point(466, 55);
            this.dataInizio.Name = "dataInizio";
            this.dataInizio.Size = new System.Drawing.Size(91, 20);
            this.dataInizio.TabIndex = 151;
            this.dataInizio.Value = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.dataInizio.ValueChanged += new System.EventHandler(this.boxes_TextValueChanged);
            // 
            // metodoPag1
            // 
            this.metodoPag1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.metodoPag1.IntegralHeight = false;
            this.metodoPag1.Location = new System.Drawing.Point(410, 184);
            this.metodoPag1.Name = "metodoPag1";
            this.metodoPag1.Size = new System.Drawing.Size(147, 21);
            this.metodoPag1.TabIndex = 127;
            this.metodoPag1.SelectionChangeCommitted += new System.EventHandler(this.metodoPag_SelectionChangeCommitted);
            // 
            // aggiungiAdulto1Button
            // 
            this.aggiungiAdulto1Button.AutoSize = true;
            this.aggiungiAdulto1Button.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiAdulto1Button.Image")));
            this.aggiungiAdulto1Button.Location = new System.Drawing.Point(249, 183);
            this.aggiungiAdulto1Button.Name = "aggiungiAdulto1Button";
            this.aggiungiAdulto1Button.Size = new System.Drawing.Size(22, 22);
            this.aggiungiAdulto1Button.TabIndex = 18;
            this.aggiungiAdulto1Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiAdulto1Button.UseVisualStyleBackColor = true;
            this.aggiungiAdulto1Button.Click += new System.EventHandler(this.aggiungiAdulto1Button_Click);
            // 
            // cauzione
            // 
            this.cauzione.DecimalPlaces = 2;
            this.cauzione.Location = new System.Drawing.Point(466, 119);
            this.cauzione.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.cauzione.Name = "cauzione";
            this.cauzione.Size = new System.Drawing.Size(69, 20);
            this.cauzione.TabIndex = 154;
            this.cauzione.ValueChanged += new System.EventHandler(this.boxes_TextValueChanged);
            // 
            // cancellaAdulto1Button
            // 
            this.cancellaAdulto1Button.AutoSize = true;
            this.cancellaAdulto1Button.Image = ((System.Drawing.Image)(resources.GetObject("cancellaAdulto1Button.Image")));
            this.cancellaAdulto1Button.Location = new System.Drawing.Point(275, 183);
            this.cancellaAdulto1Button.Name = "cancellaAdulto1Button";
            this.cancellaAdulto1Button.Size = new System.Drawing.Size(22, 22);
            this.cancellaAdulto1Button.TabIndex = 19;
            this.cancellaAdulto1Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaAdulto1Button.UseVisualStyleBackColor = true;
            this.cancellaAdulto1Button.Click += new System.EventHandler(this.cancellaAdulto1Button_Click);
            // 
            // nomeModulo
            // 
            this.nomeModulo.AutoEllipsis = true;
            this.nomeModulo.Enabled = false;
            this.nomeModulo.Location = new System.Drawing.Point(80, 91);
            this.nomeModulo.Name = "nomeModulo";
            this.nomeModulo.Size = new System.Drawing.Size(144, 22);
            this.nomeModulo.TabIndex = 143;
            this.nomeModulo.Text = "(dato)";
            this.nomeModulo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.nomeModulo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.nomeModulo.UseVisualStyleBackColor = true;
            this.nomeModulo.Click += new System.EventHandler(this.nomeModulo_Click);
            // 
            // aggiungiModuloButton
            // 
            this.aggiungiModuloButton.AutoSize = true;
            this.aggiungiModuloButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiModuloButton.Image")));
            this.aggiungiModuloButton.Location = new System.Drawing.Point(249, 91);
            this.aggiungiModuloButton.Name = "aggiungiModuloButton";
            this.aggiungiModuloButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiModuloButton.TabIndex = 144;
            this.aggiungiModuloButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiModuloButton.UseVisualStyleBackColor = true;
            this.aggiungiModuloButton.Click += new System.EventHandler(this.aggiungiModuloButton_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(394, 121);
            this.label14.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(69, 13);
            this.label14.TabIndex = 156;
            this.label14.Text = "Cauzione (€):";
            // 
            // splitPercAdulto2
            // 
            this.splitPercAdulto2.Location = new System.Drawing.Point(343, 212);
            this.splitPercAdulto2.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.splitPercAdulto2.Name = "splitPercAdulto2";
            this.splitPercAdulto2.Size = new System.Drawing.Size(41, 20);
            this.splitPercAdulto2.TabIndex = 141;
            this.splitPercAdulto2.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.splitPercAdulto2.ValueChanged += new System.EventHandler(this.splitPercAdulti_ValueChanged);
            // 
            // cancellaModuloButton
            // 
            this.cancellaModuloButton.AutoSize = true;
            this.cancellaModuloButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaModuloButton.Image")));
            this.cancellaModuloButton.Location = new System.Drawing.Point(275, 91);
            this.cancellaModuloButton.Name = "cancellaModuloButton";
            this.cancellaModuloButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaModuloButton.TabIndex = 145;
            this.cancellaModuloButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaModuloButton.UseVisualStyleBackColor = true;
            this.cancellaModuloButton.Click += new System.EventHandler(this.cancellaModuloButton_Click);
            // 
            // splitPercAdulto1
            // 
            this.splitPercAdulto1.Location = new System.Drawing.Point(343, 184);
            this.splitPercAdulto1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.splitPercAdulto1.Name = "splitPercAdulto1";
            this.splitPercAdulto1.Size = new System.Drawing.Size(41, 20);
            this.splitPercAdulto1.TabIndex = 140;
            this.splitPercAdulto1.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.splitPercAdulto1.ValueChanged += new System.EventHandler(this.splitPercAdulti_ValueChanged);
            // 
            // cancellaAdulto2Button
            // 
            this.cancellaAdulto2Button.AutoSize = true;
            this.cancellaAdulto2Button.Image = ((System.Drawing.Image)(resources.GetObject("cancellaAdulto2Button.Image")));
            this.cancellaAdulto2Button.Location = new System.Drawing.Point(275, 211);
            this.cancellaAdulto2Button.Name = "cancellaAdulto2Button";
            this.cancellaAdulto2Button.Size = new System.Drawing.Size(22, 22);
            this.cancellaAdulto2Button.TabIndex = 23;
            this.cancellaAdulto2Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaAdulto2Button.UseVisualStyleBackColor = true;
            this.cancellaAdulto2Button.Click += new System.EventHandler(this.cancellaAdulto2Button_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(3, 96);
            this.label16.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(74, 13);
            this.label16.TabIndex = 147;
            this.label16.Text = "Modulo orario:";
            // 
            // splitDividiAdulti
            // 
            this.splitDividiAdulti.AutoSize = true;
            this.splitDividiAdulti.Checked = true;
            this.splitDividiAdulti.CheckState = System.Windows.Forms.CheckState.Checked;
            this.splitDividiAdulti.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitDividiAdulti.Location = new System.Drawing.Point(342, 161);
            this.splitDividiAdulti.Name = "splitDividiAdulti";
            this.splitDividiAdulti.Size = new System.Drawing.Size(58, 17);
            this.splitDividiAdulti.TabIndex = 139;
            this.splitDividiAdulti.Text = "Dividi";
            this.splitDividiAdulti.UseVisualStyleBackColor = true;
            this.splitDividiAdulti.CheckedChanged += new System.EventHandler(this.splitDividiAdulti_CheckedChanged);
            // 
            // ID
            // 
            this.ID.AutoEllipsis = true;
            this.ID.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ID.Location = new System.Drawing.Point(574, 28);
            this.ID.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.ID.Name = "ID";
            this.ID.Size = new System.Drawing.Size(122, 30);
            this.ID.TabIndex = 136;
            this.ID.Text = "N° 52456";
            this.ID.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // aggiungiAdulto2Button
            // 
            this.aggiungiAdulto2Button.AutoSize = true;
            this.aggiungiAdulto2Button.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiAdulto2Button.Image")));
            this.aggiungiAdulto2Button.Location = new System.Drawing.Point(249, 211);
            this.aggiungiAdulto2Button.Name = "aggiungiAdulto2Button";
            this.aggiungiAdulto2Button.Size = new System.Drawing.Size(22, 22);
            this.aggiungiAdulto2Button.TabIndex = 22;
            this.aggiungiAdulto2Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiAdulto2Button.UseVisualStyleBackColor = true;
            this.aggiungiAdulto2Button.Click += new System.EventHandler(this.aggiungiAdulto2Button_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(408, 84);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 13);
            this.label10.TabIndex = 115;
            this.label10.Text = "Data fine:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(402, 59);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 13);
            this.label9.TabIndex = 113;
            this.label9.Text = "Data inizio:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(385, 33);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(76, 13);
            this.label8.TabIndex = 111;
            this.label8.Text = "Sottoscrizione:";
            // 
            // nomeCognomeSottoscrittore
            // 
            this.nomeCognomeSottoscrittore.AutoEllipsis = true;
            this.nomeCognomeSottoscrittore.Enabled = false;
            this.nomeCognomeSottoscrittore.Location = new System.Drawing.Point(80, 54);
            this.nomeCognomeSottoscrittore.Name = "nomeCognomeSottoscrittore";
            this.nomeCognomeSottoscrittore.Size = new System.Drawing.Size(144, 22);
            this.nomeCognomeSottoscrittore.TabIndex = 1;
            this.nomeCognomeSottoscrittore.Text = "(dato)";
            this.nomeCognomeSottoscrittore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.nomeCognomeSottoscrittore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.nomeCognomeSottoscrittore.UseVisualStyleBackColor = true;
            this.nomeCognomeSottoscrittore.Click += new System.EventHandler(this.nomeCognomeSottoscrittore_Click);
            // 
            // adulto2
            // 
            this.adulto2.AutoEllipsis = true;
            this.adulto2.Enabled = false;
            this.adulto2.Location = new System.Drawing.Point(80, 211);
            this.adulto2.Name = "adulto2";
            this.adulto2.Size = new System.Drawing.Size(144, 22);
            this.adulto2.TabIndex = 21;
            this.adulto2.Text = "(dato)";
            this.adulto2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.adulto2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.adulto2.UseVisualStyleBackColor = true;
            this.adulto2.Click += new System.EventHandler(this.adulto2_Click);
            // 
            // aggiungiSottoscrittoreButton
            // 
            this.aggiungiSottoscrittoreButton.AutoSize = true;
            this.aggiungiSottoscrittoreButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiSottoscrittoreButton.Image")));
            this.aggiungiSottoscrittoreButton.Location = new System.Drawing.Point(249, 54);
            this.aggiungiSottoscrittoreButton.Name = "aggiungiSottoscrittoreButton";
            this.aggiungiSottoscrittoreButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiSottoscrittoreButton.TabIndex = 2;
            this.aggiungiSottoscrittoreButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiSottoscrittoreButton.UseVisualStyleBackColor = true;
            this.aggiungiSottoscrittoreButton.Click += new System.EventHandler(this.aggiungiSottoscrittoreButton_Click);
            // 
            // adulto1
            // 
            this.adulto1.AutoEllipsis = true;
            this.adulto1.Enabled = false;
            this.adulto1.Location = new System.Drawing.Point(80, 183);
            this.adulto1.Name = "adulto1";
            this.adulto1.Size = new System.Drawing.Size(144, 22);
            this.adulto1.TabIndex = 17;
            this.adulto1.Text = "(dato)";
            this.adulto1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.adulto1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.adulto1.UseVisualStyleBackColor = true;
            this.adulto1.Click += new System.EventHandler(this.adulto1_Click);
            // 
            // cancellaSottoscrittoreButton
            // 
            this.cancellaSottoscrittoreButton.AutoSize = true;
            this.cancellaSottoscrittoreButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaSottoscrittoreButton.Image")));
            this.cancellaSottoscrittoreButton.Location = new System.Drawing.Point(275, 54);
            this.cancellaSottoscrittoreButton.Name = "cancellaSottoscrittoreButton";
            this.cancellaSottoscrittoreButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaSottoscrittoreButton.TabIndex = 3;
            this.cancellaSottoscrittoreButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaSottoscrittoreButton.UseVisualStyleBackColor = true;
            this.cancellaSottoscrittoreButton.Click += new System.EventHandler(this.cancellaSottoscrittoreButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 59);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 101;
            this.label4.Text = "Sottoscrittore:";
            // 
            // nomeCognomeBambino
            // 
            this.nomeCognomeBambino.AutoEllipsis = true;
            this.nomeCognomeBambino.Enabled = false;
            this.nomeCognomeBambino.Location = new System.Drawing.Point(80, 28);
            this.nomeCognomeBambino.Name = "nomeCognomeBambino";
            this.nomeCognomeBambino.Size = new System.Drawing.Size(144, 22);
            this.nomeCognomeBambino.TabIndex = 5;
            this.nomeCognomeBambino.Text = "(dato)";
            this.nomeCognomeBambino.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.nomeCognomeBambino.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.nomeCognomeBambino.UseVisualStyleBackColor = true;
            this.nomeCognomeBambino.Click += new System.EventHandler(this.nomeCognomeBambino_Click);
            // 
            // aggiungiBambinoButton
            // 
            this.aggiungiBambinoButton.AutoSize = true;
            this.aggiungiBambinoButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiBambinoButton.Image")));
            this.aggiungiBambinoButton.Location = new System.Drawing.Point(249, 28);
            this.aggiungiBambinoButton.Name = "aggiungiBambinoButton";
            this.aggiungiBambinoButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiBambinoButton.TabIndex = 6;
            this.aggiungiBambinoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiBambinoButton.UseVisualStyleBackColor = true;
            this.aggiungiBambinoButton.Click += new System.EventHandler(this.aggiungiBambinoButton_Click);
            // 
            // cancellaBambinoButton
            // 
            this.cancellaBambinoButton.AutoSize = true;
            this.cancellaBambinoButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaBambinoButton.Image")));
            this.cancellaBambinoButton.Location = new System.Drawing.Point(275, 28);
            this.cancellaBambinoButton.Name = "cancellaBambinoButton";
            this.cancellaBambinoButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaBambinoButton.TabIndex = 7;
            this.cancellaBambinoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaBambinoButton.UseVisualStyleBackColor = true;
            this.cancellaBambinoButton.Click += new System.EventHandler(this.cancellaBambinoButton_Click);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(26, 33);
            this.label29.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(51, 13);
            this.label29.TabIndex = 94;
            this.label29.Text = "Bambino:";
            // 
            // contrattiServ
            // 
            this.contrattiServ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.contrattiServ.Location = new System.Drawing.Point(11, 271);
            this.contrattiServ.Name = "contrattiServ";
            this.contrattiServ.Size = new System.Drawing.Size(714, 245);
            this.contrattiServ.TabIndex = 163;
            // 
            // contrattiInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.contrattiServ);
            this.Controls.Add(this.datiContrattoGroupBox);
            this.MinimumSize = new System.Drawing.Size(736, 522);
            this.Name = "contrattiInsert";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(736, 522);
            this.datiContrattoGroupBox.ResumeLayout(false);
            this.datiContrattoGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cauzione)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPercAdulto2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPercAdulto1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox datiContrattoGroupBox;
        private System.Windows.Forms.Button nomeCognomeBambino;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button nomeCognomeSottoscrittore;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button adulto1;
        private System.Windows.Forms.Button adulto2;
        private System.Windows.Forms.Label ID;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox metodoPag1;
        private System.Windows.Forms.Button nomeModulo;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox splitDividiAdulti;
        private System.Windows.Forms.NumericUpDown splitPercAdulto2;
        private System.Windows.Forms.NumericUpDown splitPercAdulto1;
        private System.Windows.Forms.Label splitPercLabel2;
        private System.Windows.Forms.Label splitPercLabel1;
        private System.Windows.Forms.NumericUpDown cauzione;
        private System.Windows.Forms.Label label14;
        public System.Windows.Forms.DateTimePicker dataFine;
        public System.Windows.Forms.DateTimePicker dataSottoscrizione;
        public System.Windows.Forms.DateTimePicker dataInizio;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox conto1;
        private System.Windows.Forms.ComboBox conto2;
        private System.Windows.Forms.ComboBox metodoPag2;
        private System.Windows.Forms.Label label1;
        private contrattiServMod contrattiServ;
        private System.Windows.Forms.Button aggiungiAdulto1Button;
        private System.Windows.Forms.Button cancellaAdulto1Button;
        private System.Windows.Forms.Button aggiungiModuloButton;
        private System.Windows.Forms.Button cancellaModuloButton;
        private System.Windows.Forms.Button cancellaAdulto2Button;
        private System.Windows.Forms.Button aggiungiAdulto2Button;
        private System.Windows.Forms.Button aggiungiSottoscrittoreButton;
        private System.Windows.Forms.Button cancellaSottoscrittoreButton;
        private System.Windows.Forms.Button aggiungiBambinoButton;
        private System.Windows.Forms.Button cancellaBambinoButton;
        private System.Windows.Forms.Label ragSocialeTitoloLabel;
        private InfoAsiloComponents.RagSocialiBox_Single ragSocialiBox;
    }
}
