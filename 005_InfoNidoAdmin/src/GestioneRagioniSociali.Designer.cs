namespace InfoNido_Admin
{
    partial class GestioneRagioniSociali
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GestioneRagioniSociali));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.elencoRSPanel = new System.Windows.Forms.Panel();
            this.addButton = new System.Windows.Forms.Button();
            this.delButton = new System.Windows.Forms.Button();
            this.rsDGView = new System.Windows.Forms.DataGridView();
            this.chiudiButton = new System.Windows.Forms.Button();
            this.salvaButton = new System.Windows.Forms.Button();
            this.label42 = new System.Windows.Forms.Label();
            this.abilitaPiuRagioneSociali = new System.Windows.Forms.CheckBox();
            this.message = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.datiRSPanel = new System.Windows.Forms.Panel();
            this.titoloLabel = new System.Windows.Forms.Label();
            this.ragioniSocialiTabControl = new System.Windows.Forms.TabControl();
            this.tabGenerali = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cancellaButton = new System.Windows.Forms.Button();
            this.apriButton = new System.Windows.Forms.Button();
            this.logoPBox = new System.Windows.Forms.PictureBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.ibanPBox = new System.Windows.Forms.PictureBox();
            this.codiceSIA = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.IBAN = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.banca = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.indirizzoGBox = new System.Windows.Forms.GroupBox();
            this.indirizzo = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.prov = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.citta = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cap = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.recapitiGBox = new System.Windows.Forms.GroupBox();
            this.sitoWeb = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.eMail = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.fax = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.telefono = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.generaliGBox = new System.Windows.Forms.GroupBox();
            this.codFiscale = new System.Windows.Forms.TextBox();
            this.nomeBreve = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.obsoleto = new System.Windows.Forms.CheckBox();
            this.label27 = new System.Windows.Forms.Label();
            this.nome = new System.Windows.Forms.TextBox();
            this.partitaIva = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.tabDfIntestazione = new System.Windows.Forms.TabPage();
            this.label13 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.DfIntestazioneImgRButton = new System.Windows.Forms.RadioButton();
            this.DfIntestazioneAutoRButton = new System.Windows.Forms.RadioButton();
            this.DfIntestazGBox = new System.Windows.Forms.GroupBox();
            this.intestDFCancellaButton = new System.Windows.Forms.Button();
            this.intestDFApriButton = new System.Windows.Forms.Button();
            this.intestDF_PBox = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabDfNumerazione = new System.Windows.Forms.TabPage();
            this.DfModNumRicevuteComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dfNumRicevuteAbilitato = new System.Windows.Forms.CheckBox();
            this.dfCodRicevute = new System.Windows.Forms.TextBox();
            this.dfCodRicevuteAbilitato = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.dfCodFatture = new System.Windows.Forms.TextBox();
            this.dfCodFattureAbilitato = new System.Windows.Forms.CheckBox();
            this.labelSeparator = new System.Windows.Forms.Label();
            this.tabDfOpzioni = new System.Windows.Forms.TabPage();
            this.DfGARaggruppaIntestatariCBox = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.DfGADividiPerMetodoPagCBox = new System.Windows.Forms.CheckBox();
            this.DfAddRicaricheCBox = new System.Windows.Forms.CheckBox();
            this.DfSAddTotaliPrePostCBox = new System.Windows.Forms.CheckBox();
            this.label40 = new System.Windows.Forms.Label();
            this.tabDfVociStandard = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.DFVociStandardLabelButton = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.DfRemoveVoceStandardButton = new System.Windows.Forms.Button();
            this.DfAddVoceStandardButton = new System.Windows.Forms.Button();
            this.DfVociStandardDGView = new System.Windows.Forms.DataGridView();
            this.descrizione = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quantita = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prezzoUnita = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iva = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabDfMetodiPag = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.DfContiButton = new System.Windows.Forms.Button();
            this.DfRemoveMetodoPagButton = new System.Windows.Forms.Button();
            this.DfAddMetodoPagButton = new System.Windows.Forms.Button();
            this.DfMetodiPagDGView = new System.Windows.Forms.DataGridView();
            this.MetodoPag = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.conto = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.descMetodo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.speseCommissioni = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ivaMetodo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label65 = new System.Windows.Forms.Label();
            this.tabDfAltre = new System.Windows.Forms.TabPage();
            this.label14 = new System.Windows.Forms.Label();
            this.dfTestoLibero = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dfAnnotazioni = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.elencoRSPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rsDGView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.datiRSPanel.SuspendLayout();
            this.ragioniSocialiTabControl.SuspendLayout();
            this.tabGenerali.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPBox)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ibanPBox)).BeginInit();
            this.indirizzoGBox.SuspendLayout();
            this.recapitiGBox.SuspendLayout();
            this.generaliGBox.SuspendLayout();
            this.tabDfIntestazione.SuspendLayout();
            this.DfIntestazGBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intestDF_PBox)).BeginInit();
            this.tabDfNumerazione.SuspendLayout();
            this.tabDfOpzioni.SuspendLayout();
            this.tabDfVociStandard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DfVociStandardDGView)).BeginInit();
            this.tabDfMetodiPag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DfMetodiPagDGView)).BeginInit();
            this.tabDfAltre.SuspendLayout();
            this.SuspendLayout();
            // 
            // elencoRSPanel
            // 
            this.elencoRSPanel.Controls.Add(this.addButton);
            this.elencoRSPanel.Controls.Add(this.delButton);
            this.elencoRSPanel.Controls.Add(this.rsDGView);
            this.elencoRSPanel.Location = new System.Drawing.Point(15, 148);
            this.elencoRSPanel.Name = "elencoRSPanel";
            this.elencoRSPanel.Size = new System.Drawing.Size(191, 393);
            this.elencoRSPanel.TabIndex = 87;
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.addButton.Image = global::InfoNido_Admin.Properties.Resources.Piu_smallp;
            this.addButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.addButton.Location = new System.Drawing.Point(3, 335);
            this.addButton.Name = "addButton";
            this.addButton.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.addButton.Size = new System.Drawing.Size(185, 25);
            this.addButton.TabIndex = 2;
            this.addButton.TabStop = false;
            this.addButton.Text = "Aggiungi nuova ragione sociale";
            this.addButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // delButton
            // 
            this.delButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.delButton.Image = global::InfoNido_Admin.Properties.Resources.Meno_smallp;
            this.delButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.delButton.Location = new System.Drawing.Point(3, 363);
            this.delButton.Name = "delButton";
            this.delButton.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.delButton.Size = new System.Drawing.Size(185, 25);
            this.delButton.TabIndex = 3;
            this.delButton.TabStop = false;
            this.delButton.Text = " Elimina ragione sociale";
            this.delButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.delButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.delButton.UseVisualStyleBackColor = true;
            this.delButton.Click += new System.EventHandler(this.delButton_Click);
            // 
            // rsDGView
            // 
            this.rsDGView.AllowUserToAddRows = false;
            this.rsDGView.AllowUserToDeleteRows = false;
            this.rsDGView.AllowUserToResizeColumns = false;
            this.rsDGView.AllowUserToResizeRows = false;
            this.rsDGView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rsDGView.BackgroundColor = System.Drawing.Color.White;
            this.rsDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.rsDGView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.rsDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.rsDGView.Location = new System.Drawing.Point(3, 3);
            this.rsDGView.MultiSelect = false;
            this.rsDGView.Name = "rsDGView";
            this.rsDGView.ReadOnly = true;
            this.rsDGView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.rsDGView.RowHeadersVisible = false;
            this.rsDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.rsDGView.Size = new System.Drawing.Size(185, 325);
            this.rsDGView.TabIndex = 1;
            this.rsDGView.TabStop = false;
            this.rsDGView.SelectionChanged += new System.EventHandler(this.rsDGView_SelectionChanged);
            // 
            // chiudiButton
            // 
            this.chiudiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chiudiButton.AutoSize = true;
            this.chiudiButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.chiudiButton.Image = ((System.Drawing.Image)(resources.GetObject("chiudiButton.Image")));
            this.chiudiButton.Location = new System.Drawing.Point(792, 583);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Size = new System.Drawing.Size(75, 30);
            this.chiudiButton.TabIndex = 86;
            this.chiudiButton.Text = "Chiudi";
            this.chiudiButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chiudiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chiudiButton.UseVisualStyleBackColor = true;
            // 
            // salvaButton
            // 
            this.salvaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.salvaButton.AutoSize = true;
            this.salvaButton.Image = ((System.Drawing.Image)(resources.GetObject("salvaButton.Image")));
            this.salvaButton.Location = new System.Drawing.Point(711, 583);
            this.salvaButton.Name = "salvaButton";
            this.salvaButton.Size = new System.Drawing.Size(75, 30);
            this.salvaButton.TabIndex = 85;
            this.salvaButton.Text = "Salva";
            this.salvaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.salvaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.salvaButton.UseVisualStyleBackColor = true;
            this.salvaButton.Click += new System.EventHandler(this.salvaButton_Click);
            // 
            // label42
            // 
            this.label42.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label42.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label42.Location = new System.Drawing.Point(15, 128);
            this.label42.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(849, 2);
            this.label42.TabIndex = 84;
            // 
            // abilitaPiuRagioneSociali
            // 
            this.abilitaPiuRagioneSociali.AutoSize = true;
            this.abilitaPiuRagioneSociali.Checked = true;
            this.abilitaPiuRagioneSociali.CheckState = System.Windows.Forms.CheckState.Checked;
            this.abilitaPiuRagioneSociali.Location = new System.Drawing.Point(17, 104);
            this.abilitaPiuRagioneSociali.Name = "abilitaPiuRagioneSociali";
            this.abilitaPiuRagioneSociali.Size = new System.Drawing.Size(182, 17);
            this.abilitaPiuRagioneSociali.TabIndex = 80;
            this.abilitaPiuRagioneSociali.TabStop = false;
            this.abilitaPiuRagioneSociali.Text = "Utilizza più di una ragione sociale";
            this.abilitaPiuRagioneSociali.UseVisualStyleBackColor = true;
            this.abilitaPiuRagioneSociali.CheckedChanged += new System.EventHandler(this.abilitaPiuRagioneSociale_CheckedChanged);
            // 
            // message
            // 
            this.message.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.message.Location = new System.Drawing.Point(96, 42);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(765, 42);
            this.message.TabIndex = 83;
            this.message.Text = resources.GetString("message.Text");
            // 
            // pictureBox
            // 
            this.pictureBox.Image = global::InfoNido_Admin.Properties.Resources.GestioneSedi_big;
            this.pictureBox.Location = new System.Drawing.Point(12, 12);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(77, 72);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 81;
            this.pictureBox.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(95, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(196, 20);
            this.label1.TabIndex = 82;
            this.label1.Text = "Gestione ragioni sociali";
            // 
            // datiRSPanel
            // 
            this.datiRSPanel.Controls.Add(this.titoloLabel);
            this.datiRSPanel.Controls.Add(this.ragioniSocialiTabControl);
            this.datiRSPanel.Location = new System.Drawing.Point(219, 131);
            this.datiRSPanel.Name = "datiRSPanel";
            this.datiRSPanel.Size = new System.Drawing.Size(654, 446);
            this.datiRSPanel.TabIndex = 88;
            // 
            // titoloLabel
            // 
            this.titoloLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.titoloLabel.AutoSize = true;
            this.titoloLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titoloLabel.ForeColor = System.Drawing.Color.DimGray;
            this.titoloLabel.Location = new System.Drawing.Point(3, 7);
            this.titoloLabel.Name = "titoloLabel";
            this.titoloLabel.Size = new System.Drawing.Size(223, 20);
            this.titoloLabel.TabIndex = 84;
            this.titoloLabel.Text = "Nominativo ragione sociale";
            // 
            // ragioniSocialiTabControl
            // 
            this.ragioniSocialiTabControl.Controls.Add(this.tabGenerali);
            this.ragioniSocialiTabControl.Controls.Add(this.tabDfIntestazione);
            this.ragioniSocialiTabControl.Controls.Add(this.tabDfNumerazione);
            this.ragioniSocialiTabControl.Controls.Add(this.tabDfOpzioni);
            this.ragioniSocialiTabControl.Controls.Add(this.tabDfVociStandard);
            this.ragioniSocialiTabControl.Controls.Add(this.tabDfMetodiPag);
            this.ragioniSocialiTabControl.Controls.Add(this.tabDfAltre);
            this.ragioniSocialiTabControl.Location = new System.Drawing.Point(3, 35);
            this.ragioniSocialiTabControl.Name = "ragioniSocialiTabControl";
            this.ragioniSocialiTabControl.SelectedIndex = 0;
            this.ragioniSocialiTabControl.Size = new System.Drawing.Size(645, 407);
            this.ragioniSocialiTabControl.TabIndex = 70;
            // 
            // tabGenerali
            // 
            this.tabGenerali.Controls.Add(this.groupBox3);
            this.tabGenerali.Controls.Add(this.groupBox6);
            this.tabGenerali.Controls.Add(this.indirizzoGBox);
            this.tabGenerali.Controls.Add(this.recapitiGBox);
            this.tabGenerali.Controls.Add(this.generaliGBox);
            this.tabGenerali.Location = new System.Drawing.Point(4, 22);
            this.tabGenerali.Name = "tabGenerali";
            this.tabGenerali.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabGenerali.Size = new System.Drawing.Size(637, 381);
            this.tabGenerali.TabIndex = 10;
            this.tabGenerali.Text = "Generali";
            this.tabGenerali.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cancellaButton);
            this.groupBox3.Controls.Add(this.apriButton);
            this.groupBox3.Controls.Add(this.logoPBox);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(322, 275);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(291, 97);
            this.groupBox3.TabIndex = 29;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Logo ";
            // 
            // cancellaButton
            // 
            this.cancellaButton.AutoSize = true;
            this.cancellaButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancellaButton.Image = global::InfoNido_Admin.Properties.Resources.Cestino_small;
            this.cancellaButton.Location = new System.Drawing.Point(89, 54);
            this.cancellaButton.Name = "cancellaButton";
            this.cancellaButton.Size = new System.Drawing.Size(105, 30);
            this.cancellaButton.TabIndex = 2;
            this.cancellaButton.TabStop = false;
            this.cancellaButton.Text = "Cancella";
            this.cancellaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cancellaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaButton.UseVisualStyleBackColor = true;
            this.cancellaButton.Click += new System.EventHandler(this.cancellaButton_Click);
            // 
            // apriButton
            // 
            this.apriButton.AutoSize = true;
            this.apriButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.apriButton.Image = global::InfoNido_Admin.Properties.Resources.Lente_Documento_small;
            this.apriButton.Location = new System.Drawing.Point(89, 18);
            this.apriButton.Name = "apriButton";
            this.apriButton.Size = new System.Drawing.Size(105, 30);
            this.apriButton.TabIndex = 1;
            this.apriButton.TabStop = false;
            this.apriButton.Text = "Apri...";
            this.apriButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.apriButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.apriButton.UseVisualStyleBackColor = true;
            this.apriButton.Click += new System.EventHandler(this.apriButton_Click);
            // 
            // logoPBox
            // 
            this.logoPBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.logoPBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.logoPBox.Location = new System.Drawing.Point(10, 17);
            this.logoPBox.Name = "logoPBox";
            this.logoPBox.Size = new System.Drawing.Size(69, 69);
            this.logoPBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoPBox.TabIndex = 0;
            this.logoPBox.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.ibanPBox);
            this.groupBox6.Controls.Add(this.codiceSIA);
            this.groupBox6.Controls.Add(this.label62);
            this.groupBox6.Controls.Add(this.IBAN);
            this.groupBox6.Controls.Add(this.label63);
            this.groupBox6.Controls.Add(this.banca);
            this.groupBox6.Controls.Add(this.label64);
            this.groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(13, 272);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(297, 100);
            this.groupBox6.TabIndex = 28;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = " Dati bancari ";
            // 
            // ibanPBox
            // 
            this.ibanPBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ibanPBox.BackColor = System.Drawing.Color.Transparent;
            this.ibanPBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ibanPBox.Image = global::InfoNido_Admin.Properties.Resources.GuideInLinea_small;
            this.ibanPBox.Location = new System.Drawing.Point(267, 44);
            this.ibanPBox.Name = "ibanPBox";
            this.ibanPBox.Size = new System.Drawing.Size(20, 20);
            this.ibanPBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ibanPBox.TabIndex = 29;
            this.ibanPBox.TabStop = false;
            // 
            // codiceSIA
            // 
            this.codiceSIA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.codiceSIA.BackColor = System.Drawing.SystemColors.Window;
            this.codiceSIA.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codiceSIA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.codiceSIA.Location = new System.Drawing.Point(80, 71);
            this.codiceSIA.MaxLength = 5;
            this.codiceSIA.Name = "codiceSIA";
            this.codiceSIA.Size = new System.Drawing.Size(207, 20);
            this.codiceSIA.TabIndex = 3;
            this.codiceSIA.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label62.Location = new System.Drawing.Point(14, 74);
            this.label62.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(63, 13);
            this.label62.TabIndex = 27;
            this.label62.Text = "Codice SIA:";
            this.label62.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // IBAN
            // 
            this.IBAN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.IBAN.BackColor = System.Drawing.SystemColors.Window;
            this.IBAN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.IBAN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IBAN.Location = new System.Drawing.Point(80, 44);
            this.IBAN.MaxLength = 30;
            this.IBAN.Name = "IBAN";
            this.IBAN.Size = new System.Drawing.Size(181, 20);
            this.IBAN.TabIndex = 2;
            this.IBAN.TextChanged += new System.EventHandler(this.IBAN_TextChanged);
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label63.Location = new System.Drawing.Point(42, 47);
            this.label63.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(35, 13);
            this.label63.TabIndex = 25;
            this.label63.Text = "IBAN:";
            this.label63.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // banca
            // 
            this.banca.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.banca.BackColor = System.Drawing.SystemColors.Window;
            this.banca.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.banca.Location = new System.Drawing.Point(80, 18);
            this.banca.MaxLength = 100;
            this.banca.Name = "banca";
            this.banca.Size = new System.Drawing.Size(207, 20);
            this.banca.TabIndex = 1;
            this.banca.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label64.Location = new System.Drawing.Point(39, 21);
            this.label64.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(38, 13);
            this.label64.TabIndex = 23;
            this.label64.Text = "Nome:";
            this.label64.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // indirizzoGBox
            // 
            this.indirizzoGBox.Controls.Add(this.indirizzo);
            this.indirizzoGBox.Controls.Add(this.label15);
            this.indirizzoGBox.Controls.Add(this.prov);
            this.indirizzoGBox.Controls.Add(this.label16);
            this.indirizzoGBox.Controls.Add(this.citta);
            this.indirizzoGBox.Controls.Add(this.label17);
            this.indirizzoGBox.Controls.Add(this.cap);
            this.indirizzoGBox.Controls.Add(this.label18);
            this.indirizzoGBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indirizzoGBox.Location = new System.Drawing.Point(13, 145);
            this.indirizzoGBox.Name = "indirizzoGBox";
            this.indirizzoGBox.Size = new System.Drawing.Size(297, 122);
            this.indirizzoGBox.TabIndex = 6;
            this.indirizzoGBox.TabStop = false;
            this.indirizzoGBox.Text = " Indirizzo ";
            // 
            // indirizzo
            // 
            this.indirizzo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.indirizzo.BackColor = System.Drawing.SystemColors.Window;
            this.indirizzo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indirizzo.Location = new System.Drawing.Point(80, 16);
            this.indirizzo.MaxLength = 150;
            this.indirizzo.Name = "indirizzo";
            this.indirizzo.Size = new System.Drawing.Size(207, 20);
            this.indirizzo.TabIndex = 1;
            this.indirizzo.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(29, 19);
            this.label15.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(48, 13);
            this.label15.TabIndex = 15;
            this.label15.Text = "Indirizzo:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // prov
            // 
            this.prov.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.prov.BackColor = System.Drawing.SystemColors.Window;
            this.prov.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.prov.Location = new System.Drawing.Point(80, 94);
            this.prov.MaxLength = 30;
            this.prov.Name = "prov";
            this.prov.Size = new System.Drawing.Size(207, 20);
            this.prov.TabIndex = 4;
            this.prov.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(46, 45);
            this.label16.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(31, 13);
            this.label16.TabIndex = 16;
            this.label16.Text = "CAP:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // citta
            // 
            this.citta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.citta.BackColor = System.Drawing.SystemColors.Window;
            this.citta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.citta.Location = new System.Drawing.Point(80, 68);
            this.citta.MaxLength = 30;
            this.citta.Name = "citta";
            this.citta.Size = new System.Drawing.Size(207, 20);
            this.citta.TabIndex = 3;
            this.citta.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(46, 71);
            this.label17.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(31, 13);
            this.label17.TabIndex = 19;
            this.label17.Text = "Città:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cap
            // 
            this.cap.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cap.BackColor = System.Drawing.SystemColors.Window;
            this.cap.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cap.Location = new System.Drawing.Point(80, 42);
            this.cap.MaxLength = 5;
            this.cap.Name = "cap";
            this.cap.Size = new System.Drawing.Size(207, 20);
            this.cap.TabIndex = 2;
            this.cap.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(23, 97);
            this.label18.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(54, 13);
            this.label18.TabIndex = 21;
            this.label18.Text = "Provincia:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // recapitiGBox
            // 
            this.recapitiGBox.Controls.Add(this.sitoWeb);
            this.recapitiGBox.Controls.Add(this.label19);
            this.recapitiGBox.Controls.Add(this.eMail);
            this.recapitiGBox.Controls.Add(this.label20);
            this.recapitiGBox.Controls.Add(this.fax);
            this.recapitiGBox.Controls.Add(this.label21);
            this.recapitiGBox.Controls.Add(this.telefono);
            this.recapitiGBox.Controls.Add(this.label22);
            this.recapitiGBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.recapitiGBox.Location = new System.Drawing.Point(322, 145);
            this.recapitiGBox.Name = "recapitiGBox";
            this.recapitiGBox.Size = new System.Drawing.Size(291, 124);
            this.recapitiGBox.TabIndex = 7;
            this.recapitiGBox.TabStop = false;
            this.recapitiGBox.Text = " Recapiti ";
            // 
            // sitoWeb
            // 
            this.sitoWeb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sitoWeb.BackColor = System.Drawing.SystemColors.Window;
            this.sitoWeb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sitoWeb.Location = new System.Drawing.Point(80, 95);
            this.sitoWeb.MaxLength = 200;
            this.sitoWeb.Name = "sitoWeb";
            this.sitoWeb.Size = new System.Drawing.Size(201, 20);
            this.sitoWeb.TabIndex = 4;
            this.sitoWeb.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(26, 98);
            this.label19.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(51, 13);
            this.label19.TabIndex = 29;
            this.label19.Text = "Sito web:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // eMail
            // 
            this.eMail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.eMail.BackColor = System.Drawing.SystemColors.Window;
            this.eMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eMail.Location = new System.Drawing.Point(80, 69);
            this.eMail.MaxLength = 200;
            this.eMail.Name = "eMail";
            this.eMail.Size = new System.Drawing.Size(201, 20);
            this.eMail.TabIndex = 3;
            this.eMail.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(39, 72);
            this.label20.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(38, 13);
            this.label20.TabIndex = 27;
            this.label20.Text = "E-mail:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fax
            // 
            this.fax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fax.BackColor = System.Drawing.SystemColors.Window;
            this.fax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fax.Location = new System.Drawing.Point(80, 43);
            this.fax.MaxLength = 15;
            this.fax.Name = "fax";
            this.fax.Size = new System.Drawing.Size(201, 20);
            this.fax.TabIndex = 2;
            this.fax.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(50, 46);
            this.label21.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(27, 13);
            this.label21.TabIndex = 25;
            this.label21.Text = "Fax:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // telefono
            // 
            this.telefono.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.telefono.BackColor = System.Drawing.SystemColors.Window;
            this.telefono.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.telefono.Location = new System.Drawing.Point(80, 17);
            this.telefono.MaxLength = 15;
            this.telefono.Name = "telefono";
            this.telefono.Size = new System.Drawing.Size(201, 20);
            this.telefono.TabIndex = 1;
            this.telefono.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(25, 20);
            this.label22.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(52, 13);
            this.label22.TabIndex = 23;
            this.label22.Text = "Telefono:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // generaliGBox
            // 
            this.generaliGBox.Controls.Add(this.codFiscale);
            this.generaliGBox.Controls.Add(this.nomeBreve);
            this.generaliGBox.Controls.Add(this.label23);
            this.generaliGBox.Controls.Add(this.obsoleto);
            this.generaliGBox.Controls.Add(this.label27);
            this.generaliGBox.Controls.Add(this.nome);
            this.generaliGBox.Controls.Add(this.partitaIva);
            this.generaliGBox.Controls.Add(this.label28);
            this.generaliGBox.Controls.Add(this.label25);
            this.generaliGBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.generaliGBox.Location = new System.Drawing.Point(13, 11);
            this.generaliGBox.Name = "generaliGBox";
            this.generaliGBox.Size = new System.Drawing.Size(600, 128);
            this.generaliGBox.TabIndex = 5;
            this.generaliGBox.TabStop = false;
            this.generaliGBox.Text = " Generali ";
            // 
            // codFiscale
            // 
            this.codFiscale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.codFiscale.BackColor = System.Drawing.SystemColors.Window;
            this.codFiscale.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codFiscale.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.codFiscale.Location = new System.Drawing.Point(80, 99);
            this.codFiscale.MaxLength = 25;
            this.codFiscale.Name = "codFiscale";
            this.codFiscale.Size = new System.Drawing.Size(207, 20);
            this.codFiscale.TabIndex = 3;
            this.codFiscale.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // nomeBreve
            // 
            this.nomeBreve.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.nomeBreve.BackColor = System.Drawing.SystemColors.Window;
            this.nomeBreve.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nomeBreve.Location = new System.Drawing.Point(80, 47);
            this.nomeBreve.MaxLength = 200;
            this.nomeBreve.Name = "nomeBreve";
            this.nomeBreve.Size = new System.Drawing.Size(207, 20);
            this.nomeBreve.TabIndex = 78;
            this.nomeBreve.TextChanged += new System.EventHandler(this.val_TextChanged);
            this.nomeBreve.Validating += new System.ComponentModel.CancelEventHandler(this.nomeBreve_Validating);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(9, 50);
            this.label23.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(68, 13);
            this.label23.TabIndex = 79;
            this.label23.Text = "Nome breve:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // obsoleto
            // 
            this.obsoleto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.obsoleto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.obsoleto.Location = new System.Drawing.Point(472, 16);
            this.obsoleto.Name = "obsoleto";
            this.obsoleto.Size = new System.Drawing.Size(106, 31);
            this.obsoleto.TabIndex = 3;
            this.obsoleto.TabStop = false;
            this.obsoleto.Text = "Ragione sociale obsoleta";
            this.obsoleto.UseVisualStyleBackColor = true;
            this.obsoleto.CheckedChanged += new System.EventHandler(this.obsoleto_CheckedChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(8, 102);
            this.label27.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(68, 13);
            this.label27.TabIndex = 27;
            this.label27.Text = "Cod. Fiscale:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nome
            // 
            this.nome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.nome.BackColor = System.Drawing.SystemColors.Window;
            this.nome.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nome.Location = new System.Drawing.Point(80, 21);
            this.nome.MaxLength = 200;
            this.nome.Name = "nome";
            this.nome.Size = new System.Drawing.Size(340, 20);
            this.nome.TabIndex = 1;
            this.nome.TextChanged += new System.EventHandler(this.nome_TextChanged);
            this.nome.Validating += new System.ComponentModel.CancelEventHandler(this.nome_Validating);
            // 
            // partitaIva
            // 
            this.partitaIva.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.partitaIva.BackColor = System.Drawing.SystemColors.Window;
            this.partitaIva.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.partitaIva.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.partitaIva.Location = new System.Drawing.Point(80, 73);
            this.partitaIva.MaxLength = 11;
            this.partitaIva.Name = "partitaIva";
            this.partitaIva.Size = new System.Drawing.Size(207, 20);
            this.partitaIva.TabIndex = 2;
            this.partitaIva.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(16, 76);
            this.label28.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(60, 13);
            this.label28.TabIndex = 25;
            this.label28.Text = "Partita IVA:";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(14, 24);
            this.label25.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(63, 13);
            this.label25.TabIndex = 23;
            this.label25.Text = "Nominativo:";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabDfIntestazione
            // 
            this.tabDfIntestazione.Controls.Add(this.label13);
            this.tabDfIntestazione.Controls.Add(this.label4);
            this.tabDfIntestazione.Controls.Add(this.DfIntestazioneImgRButton);
            this.tabDfIntestazione.Controls.Add(this.DfIntestazioneAutoRButton);
            this.tabDfIntestazione.Controls.Add(this.DfIntestazGBox);
            this.tabDfIntestazione.Location = new System.Drawing.Point(4, 22);
            this.tabDfIntestazione.Name = "tabDfIntestazione";
            this.tabDfIntestazione.Padding = new System.Windows.Forms.Padding(3);
            this.tabDfIntestazione.Size = new System.Drawing.Size(637, 381);
            this.tabDfIntestazione.TabIndex = 9;
            this.tabDfIntestazione.Text = "Intestazione";
            this.tabDfIntestazione.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(10, 15);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(110, 17);
            this.label13.TabIndex = 98;
            this.label13.Text = "Intestatazione";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Location = new System.Drawing.Point(10, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(614, 15);
            this.label4.TabIndex = 93;
            this.label4.Text = "Scegli come generare l\'intestazione della stampa dei documenti fiscali.";
            // 
            // DfIntestazioneImgRButton
            // 
            this.DfIntestazioneImgRButton.AutoSize = true;
            this.DfIntestazioneImgRButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DfIntestazioneImgRButton.Location = new System.Drawing.Point(26, 101);
            this.DfIntestazioneImgRButton.Name = "DfIntestazioneImgRButton";
            this.DfIntestazioneImgRButton.Size = new System.Drawing.Size(128, 17);
            this.DfIntestazioneImgRButton.TabIndex = 81;
            this.DfIntestazioneImgRButton.Text = "Usa una immagine";
            this.DfIntestazioneImgRButton.UseVisualStyleBackColor = true;
            this.DfIntestazioneImgRButton.CheckedChanged += new System.EventHandler(this.DfIntestazioneImgRButton_CheckedChanged);
            // 
            // DfIntestazioneAutoRButton
            // 
            this.DfIntestazioneAutoRButton.AutoSize = true;
            this.DfIntestazioneAutoRButton.Checked = true;
            this.DfIntestazioneAutoRButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DfIntestazioneAutoRButton.Location = new System.Drawing.Point(26, 75);
            this.DfIntestazioneAutoRButton.Name = "DfIntestazioneAutoRButton";
            this.DfIntestazioneAutoRButton.Size = new System.Drawing.Size(166, 17);
            this.DfIntestazioneAutoRButton.TabIndex = 80;
            this.DfIntestazioneAutoRButton.TabStop = true;
            this.DfIntestazioneAutoRButton.Text = "Genera automaticamente";
            this.DfIntestazioneAutoRButton.UseVisualStyleBackColor = true;
            // 
            // DfIntestazGBox
            // 
            this.DfIntestazGBox.Controls.Add(this.intestDFCancellaButton);
            this.DfIntestazGBox.Controls.Add(this.intestDFApriButton);
            this.DfIntestazGBox.Controls.Add(this.intestDF_PBox);
            this.DfIntestazGBox.Controls.Add(this.label2);
            this.DfIntestazGBox.Enabled = false;
            this.DfIntestazGBox.Location = new System.Drawing.Point(13, 105);
            this.DfIntestazGBox.Name = "DfIntestazGBox";
            this.DfIntestazGBox.Size = new System.Drawing.Size(611, 216);
            this.DfIntestazGBox.TabIndex = 82;
            this.DfIntestazGBox.TabStop = false;
            this.DfIntestazGBox.Text = "           ";
            // 
            // intestDFCancellaButton
            // 
            this.intestDFCancellaButton.AutoSize = true;
            this.intestDFCancellaButton.Image = global::InfoNido_Admin.Properties.Resources.Cestino_small;
            this.intestDFCancellaButton.Location = new System.Drawing.Point(440, 85);
            this.intestDFCancellaButton.Name = "intestDFCancellaButton";
            this.intestDFCancellaButton.Size = new System.Drawing.Size(88, 30);
            this.intestDFCancellaButton.TabIndex = 78;
            this.intestDFCancellaButton.Text = "Cancella";
            this.intestDFCancellaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.intestDFCancellaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.intestDFCancellaButton.UseVisualStyleBackColor = true;
            this.intestDFCancellaButton.Click += new System.EventHandler(this.intestDFCancellaButton_Click);
            // 
            // intestDFApriButton
            // 
            this.intestDFApriButton.AutoSize = true;
            this.intestDFApriButton.Image = global::InfoNido_Admin.Properties.Resources.Lente_Documento_small;
            this.intestDFApriButton.Location = new System.Drawing.Point(440, 49);
            this.intestDFApriButton.Name = "intestDFApriButton";
            this.intestDFApriButton.Size = new System.Drawing.Size(88, 30);
            this.intestDFApriButton.TabIndex = 77;
            this.intestDFApriButton.Text = "Apri...";
            this.intestDFApriButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.intestDFApriButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.intestDFApriButton.UseVisualStyleBackColor = true;
            this.intestDFApriButton.Click += new System.EventHandler(this.intestDFApriButton_Click);
            // 
            // intestDF_PBox
            // 
            this.intestDF_PBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.intestDF_PBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.intestDF_PBox.Enabled = false;
            this.intestDF_PBox.Location = new System.Drawing.Point(16, 51);
            this.intestDF_PBox.Name = "intestDF_PBox";
            this.intestDF_PBox.Size = new System.Drawing.Size(406, 150);
            this.intestDF_PBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.intestDF_PBox.TabIndex = 76;
            this.intestDF_PBox.TabStop = false;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(8, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(593, 18);
            this.label2.TabIndex = 75;
            this.label2.Text = "Seleziona l\'immagine che si desidera utilizzare come intestazione dei documenti fi" +
    "scali (dimensione consigliata: 600x220 pixel)";
            // 
            // tabDfNumerazione
            // 
            this.tabDfNumerazione.Controls.Add(this.DfModNumRicevuteComboBox);
            this.tabDfNumerazione.Controls.Add(this.label3);
            this.tabDfNumerazione.Controls.Add(this.dfNumRicevuteAbilitato);
            this.tabDfNumerazione.Controls.Add(this.dfCodRicevute);
            this.tabDfNumerazione.Controls.Add(this.dfCodRicevuteAbilitato);
            this.tabDfNumerazione.Controls.Add(this.label10);
            this.tabDfNumerazione.Controls.Add(this.label9);
            this.tabDfNumerazione.Controls.Add(this.dfCodFatture);
            this.tabDfNumerazione.Controls.Add(this.dfCodFattureAbilitato);
            this.tabDfNumerazione.Controls.Add(this.labelSeparator);
            this.tabDfNumerazione.Location = new System.Drawing.Point(4, 22);
            this.tabDfNumerazione.Name = "tabDfNumerazione";
            this.tabDfNumerazione.Padding = new System.Windows.Forms.Padding(3);
            this.tabDfNumerazione.Size = new System.Drawing.Size(637, 381);
            this.tabDfNumerazione.TabIndex = 1;
            this.tabDfNumerazione.Text = "Numerazione";
            this.tabDfNumerazione.UseVisualStyleBackColor = true;
            // 
            // DfModNumRicevuteComboBox
            // 
            this.DfModNumRicevuteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DfModNumRicevuteComboBox.FormattingEnabled = true;
            this.DfModNumRicevuteComboBox.Items.AddRange(new object[] {
            "Standard",
            "Riferimento interno"});
            this.DfModNumRicevuteComboBox.Location = new System.Drawing.Point(408, 86);
            this.DfModNumRicevuteComboBox.Name = "DfModNumRicevuteComboBox";
            this.DfModNumRicevuteComboBox.Size = new System.Drawing.Size(167, 21);
            this.DfModNumRicevuteComboBox.TabIndex = 91;
            this.DfModNumRicevuteComboBox.SelectionChangeCommitted += new System.EventHandler(this.DfModNumRicevuteComboBox_SelectionChangeCommitted);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(358, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 92;
            this.label3.Text = "Modalità:";
            // 
            // dfNumRicevuteAbilitato
            // 
            this.dfNumRicevuteAbilitato.AutoSize = true;
            this.dfNumRicevuteAbilitato.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dfNumRicevuteAbilitato.Location = new System.Drawing.Point(340, 57);
            this.dfNumRicevuteAbilitato.Name = "dfNumRicevuteAbilitato";
            this.dfNumRicevuteAbilitato.Size = new System.Drawing.Size(136, 17);
            this.dfNumRicevuteAbilitato.TabIndex = 93;
            this.dfNumRicevuteAbilitato.Text = "Abilita numerazione";
            this.dfNumRicevuteAbilitato.UseVisualStyleBackColor = true;
            this.dfNumRicevuteAbilitato.CheckedChanged += new System.EventHandler(this.dfNumRicevuteAbilitato_CheckedChanged);
            // 
            // dfCodRicevute
            // 
            this.dfCodRicevute.Enabled = false;
            this.dfCodRicevute.Location = new System.Drawing.Point(519, 144);
            this.dfCodRicevute.MaxLength = 10;
            this.dfCodRicevute.Name = "dfCodRicevute";
            this.dfCodRicevute.Size = new System.Drawing.Size(90, 20);
            this.dfCodRicevute.TabIndex = 90;
            this.dfCodRicevute.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // dfCodRicevuteAbilitato
            // 
            this.dfCodRicevuteAbilitato.AutoSize = true;
            this.dfCodRicevuteAbilitato.Location = new System.Drawing.Point(340, 146);
            this.dfCodRicevuteAbilitato.Name = "dfCodRicevuteAbilitato";
            this.dfCodRicevuteAbilitato.Size = new System.Drawing.Size(177, 17);
            this.dfCodRicevuteAbilitato.TabIndex = 88;
            this.dfCodRicevuteAbilitato.Text = "Aggiungi codice dopo il numero:";
            this.dfCodRicevuteAbilitato.UseVisualStyleBackColor = true;
            this.dfCodRicevuteAbilitato.CheckedChanged += new System.EventHandler(this.dfCodRicevuteAbilitato_CheckedChanged);
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(326, 15);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 17);
            this.label10.TabIndex = 94;
            this.label10.Text = "Ricevute";
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(10, 15);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 17);
            this.label9.TabIndex = 93;
            this.label9.Text = "Fatture";
            // 
            // dfCodFatture
            // 
            this.dfCodFatture.Enabled = false;
            this.dfCodFatture.Location = new System.Drawing.Point(199, 55);
            this.dfCodFatture.MaxLength = 10;
            this.dfCodFatture.Name = "dfCodFatture";
            this.dfCodFatture.Size = new System.Drawing.Size(90, 20);
            this.dfCodFatture.TabIndex = 89;
            this.dfCodFatture.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // dfCodFattureAbilitato
            // 
            this.dfCodFattureAbilitato.AutoSize = true;
            this.dfCodFattureAbilitato.Location = new System.Drawing.Point(20, 57);
            this.dfCodFattureAbilitato.Name = "dfCodFattureAbilitato";
            this.dfCodFattureAbilitato.Size = new System.Drawing.Size(177, 17);
            this.dfCodFattureAbilitato.TabIndex = 87;
            this.dfCodFattureAbilitato.Text = "Aggiungi codice dopo il numero:";
            this.dfCodFattureAbilitato.UseVisualStyleBackColor = true;
            this.dfCodFattureAbilitato.CheckedChanged += new System.EventHandler(this.dfCodFattureAbilitato_CheckedChanged);
            // 
            // labelSeparator
            // 
            this.labelSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSeparator.Location = new System.Drawing.Point(312, 11);
            this.labelSeparator.Name = "labelSeparator";
            this.labelSeparator.Size = new System.Drawing.Size(2, 317);
            this.labelSeparator.TabIndex = 84;
            this.labelSeparator.Text = "label62";
            // 
            // tabDfOpzioni
            // 
            this.tabDfOpzioni.Controls.Add(this.DfGARaggruppaIntestatariCBox);
            this.tabDfOpzioni.Controls.Add(this.label6);
            this.tabDfOpzioni.Controls.Add(this.DfGADividiPerMetodoPagCBox);
            this.tabDfOpzioni.Controls.Add(this.DfAddRicaricheCBox);
            this.tabDfOpzioni.Controls.Add(this.DfSAddTotaliPrePostCBox);
            this.tabDfOpzioni.Controls.Add(this.label40);
            this.tabDfOpzioni.Location = new System.Drawing.Point(4, 22);
            this.tabDfOpzioni.Name = "tabDfOpzioni";
            this.tabDfOpzioni.Padding = new System.Windows.Forms.Padding(3);
            this.tabDfOpzioni.Size = new System.Drawing.Size(637, 381);
            this.tabDfOpzioni.TabIndex = 2;
            this.tabDfOpzioni.Text = "Opzioni";
            this.tabDfOpzioni.UseVisualStyleBackColor = true;
            // 
            // DfGARaggruppaIntestatariCBox
            // 
            this.DfGARaggruppaIntestatariCBox.AutoSize = true;
            this.DfGARaggruppaIntestatariCBox.Location = new System.Drawing.Point(48, 112);
            this.DfGARaggruppaIntestatariCBox.Name = "DfGARaggruppaIntestatariCBox";
            this.DfGARaggruppaIntestatariCBox.Size = new System.Drawing.Size(250, 17);
            this.DfGARaggruppaIntestatariCBox.TabIndex = 94;
            this.DfGARaggruppaIntestatariCBox.Text = "Raggruppa documenti con lo stesso intestatario";
            this.DfGARaggruppaIntestatariCBox.UseVisualStyleBackColor = true;
            this.DfGARaggruppaIntestatariCBox.CheckedChanged += new System.EventHandler(this.DfGARaggruppaIntestatariCBox_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(10, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(269, 17);
            this.label6.TabIndex = 96;
            this.label6.Text = "Opzioni di generazione automantica";
            // 
            // DfGADividiPerMetodoPagCBox
            // 
            this.DfGADividiPerMetodoPagCBox.AutoSize = true;
            this.DfGADividiPerMetodoPagCBox.Location = new System.Drawing.Point(48, 89);
            this.DfGADividiPerMetodoPagCBox.Name = "DfGADividiPerMetodoPagCBox";
            this.DfGADividiPerMetodoPagCBox.Size = new System.Drawing.Size(208, 17);
            this.DfGADividiPerMetodoPagCBox.TabIndex = 93;
            this.DfGADividiPerMetodoPagCBox.Text = "Dividi fatture per metodo di pagamento";
            this.DfGADividiPerMetodoPagCBox.UseVisualStyleBackColor = true;
            this.DfGADividiPerMetodoPagCBox.CheckedChanged += new System.EventHandler(this.DfGADividiPerMetodoPagCBox_CheckedChanged);
            // 
            // DfAddRicaricheCBox
            // 
            this.DfAddRicaricheCBox.AutoSize = true;
            this.DfAddRicaricheCBox.Location = new System.Drawing.Point(48, 158);
            this.DfAddRicaricheCBox.Name = "DfAddRicaricheCBox";
            this.DfAddRicaricheCBox.Size = new System.Drawing.Size(143, 17);
            this.DfAddRicaricheCBox.TabIndex = 92;
            this.DfAddRicaricheCBox.Text = "Inserisci il totale ricariche";
            this.DfAddRicaricheCBox.UseVisualStyleBackColor = true;
            this.DfAddRicaricheCBox.CheckedChanged += new System.EventHandler(this.DfAddRicaricheCBox_CheckedChanged);
            // 
            // DfSAddTotaliPrePostCBox
            // 
            this.DfSAddTotaliPrePostCBox.AutoSize = true;
            this.DfSAddTotaliPrePostCBox.Location = new System.Drawing.Point(48, 135);
            this.DfSAddTotaliPrePostCBox.Name = "DfSAddTotaliPrePostCBox";
            this.DfSAddTotaliPrePostCBox.Size = new System.Drawing.Size(166, 17);
            this.DfSAddTotaliPrePostCBox.TabIndex = 92;
            this.DfSAddTotaliPrePostCBox.Text = "Inserisci il totale anticipi/ritardi";
            this.DfSAddTotaliPrePostCBox.UseVisualStyleBackColor = true;
            this.DfSAddTotaliPrePostCBox.CheckedChanged += new System.EventHandler(this.DfSAddTotaliPrePostCBox_CheckedChanged);
            // 
            // label40
            // 
            this.label40.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label40.ForeColor = System.Drawing.Color.DimGray;
            this.label40.Location = new System.Drawing.Point(10, 47);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(614, 18);
            this.label40.TabIndex = 71;
            this.label40.Text = "Selezionare le regole che si desira applicare alla generazione automatica dei doc" +
    "umenti fiscali.";
            // 
            // tabDfVociStandard
            // 
            this.tabDfVociStandard.Controls.Add(this.label11);
            this.tabDfVociStandard.Controls.Add(this.DFVociStandardLabelButton);
            this.tabDfVociStandard.Controls.Add(this.label5);
            this.tabDfVociStandard.Controls.Add(this.DfRemoveVoceStandardButton);
            this.tabDfVociStandard.Controls.Add(this.DfAddVoceStandardButton);
            this.tabDfVociStandard.Controls.Add(this.DfVociStandardDGView);
            this.tabDfVociStandard.Location = new System.Drawing.Point(4, 22);
            this.tabDfVociStandard.Name = "tabDfVociStandard";
            this.tabDfVociStandard.Padding = new System.Windows.Forms.Padding(3);
            this.tabDfVociStandard.Size = new System.Drawing.Size(637, 381);
            this.tabDfVociStandard.TabIndex = 4;
            this.tabDfVociStandard.Text = "Voci standard";
            this.tabDfVociStandard.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(10, 15);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(108, 17);
            this.label11.TabIndex = 97;
            this.label11.Text = "Voci standard";
            // 
            // DFVociStandardLabelButton
            // 
            this.DFVociStandardLabelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DFVociStandardLabelButton.AutoSize = true;
            this.DFVociStandardLabelButton.Image = global::InfoNido_Admin.Properties.Resources.etichetta_smallp;
            this.DFVociStandardLabelButton.Location = new System.Drawing.Point(602, 155);
            this.DFVociStandardLabelButton.Name = "DFVociStandardLabelButton";
            this.DFVociStandardLabelButton.Size = new System.Drawing.Size(23, 23);
            this.DFVociStandardLabelButton.TabIndex = 91;
            this.DFVociStandardLabelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DFVociStandardLabelButton.UseVisualStyleBackColor = true;
            this.DFVociStandardLabelButton.Click += new System.EventHandler(this.DFVociStandardLabelButton_Click);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Location = new System.Drawing.Point(10, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(614, 28);
            this.label5.TabIndex = 71;
            this.label5.Text = "Voci riportate di default nei documenti fiscali relativi ai pagamenti.\r\nL\'Iva non " +
    "è conteggiata nelle Ricevute in cui non è selezionata l\'opzione \"Dettaglio Iva\".";
            // 
            // DfRemoveVoceStandardButton
            // 
            this.DfRemoveVoceStandardButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DfRemoveVoceStandardButton.AutoSize = true;
            this.DfRemoveVoceStandardButton.Image = ((System.Drawing.Image)(resources.GetObject("DfRemoveVoceStandardButton.Image")));
            this.DfRemoveVoceStandardButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DfRemoveVoceStandardButton.Location = new System.Drawing.Point(602, 116);
            this.DfRemoveVoceStandardButton.Name = "DfRemoveVoceStandardButton";
            this.DfRemoveVoceStandardButton.Size = new System.Drawing.Size(22, 22);
            this.DfRemoveVoceStandardButton.TabIndex = 48;
            this.DfRemoveVoceStandardButton.UseVisualStyleBackColor = true;
            this.DfRemoveVoceStandardButton.Click += new System.EventHandler(this.DfRemoveVoceStandardButton_Click);
            // 
            // DfAddVoceStandardButton
            // 
            this.DfAddVoceStandardButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DfAddVoceStandardButton.AutoSize = true;
            this.DfAddVoceStandardButton.Image = ((System.Drawing.Image)(resources.GetObject("DfAddVoceStandardButton.Image")));
            this.DfAddVoceStandardButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DfAddVoceStandardButton.Location = new System.Drawing.Point(602, 88);
            this.DfAddVoceStandardButton.Name = "DfAddVoceStandardButton";
            this.DfAddVoceStandardButton.Size = new System.Drawing.Size(22, 22);
            this.DfAddVoceStandardButton.TabIndex = 47;
            this.DfAddVoceStandardButton.UseVisualStyleBackColor = true;
            this.DfAddVoceStandardButton.Click += new System.EventHandler(this.DfAddVoceStandardButton_Click);
            // 
            // DfVociStandardDGView
            // 
            this.DfVociStandardDGView.AllowUserToAddRows = false;
            this.DfVociStandardDGView.AllowUserToDeleteRows = false;
            this.DfVociStandardDGView.AllowUserToResizeRows = false;
            this.DfVociStandardDGView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DfVociStandardDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DfVociStandardDGView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.DfVociStandardDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DfVociStandardDGView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.descrizione,
            this.quantita,
            this.prezzoUnita,
            this.iva});
            this.DfVociStandardDGView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DfVociStandardDGView.Location = new System.Drawing.Point(13, 88);
            this.DfVociStandardDGView.Margin = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.DfVociStandardDGView.MultiSelect = false;
            this.DfVociStandardDGView.Name = "DfVociStandardDGView";
            this.DfVociStandardDGView.RowHeadersVisible = false;
            this.DfVociStandardDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DfVociStandardDGView.Size = new System.Drawing.Size(576, 236);
            this.DfVociStandardDGView.TabIndex = 46;
            this.DfVociStandardDGView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DfVociStandardDGView_CellMouseEnter);
            this.DfVociStandardDGView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DfVociStandardDGView_CellValueChanged);
            // 
            // descrizione
            // 
            this.descrizione.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.descrizione.DefaultCellStyle = dataGridViewCellStyle1;
            this.descrizione.FillWeight = 207.2617F;
            this.descrizione.HeaderText = "Descrizione";
            this.descrizione.Name = "descrizione";
            // 
            // quantita
            // 
            this.quantita.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.quantita.DefaultCellStyle = dataGridViewCellStyle2;
            this.quantita.HeaderText = "Quantità";
            this.quantita.Name = "quantita";
            this.quantita.Width = 80;
            // 
            // prezzoUnita
            // 
            this.prezzoUnita.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "C2";
            dataGridViewCellStyle3.NullValue = null;
            this.prezzoUnita.DefaultCellStyle = dataGridViewCellStyle3;
            this.prezzoUnita.FillWeight = 117.0034F;
            this.prezzoUnita.HeaderText = "Prezzo (€)";
            this.prezzoUnita.Name = "prezzoUnita";
            this.prezzoUnita.Width = 90;
            // 
            // iva
            // 
            this.iva.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = null;
            this.iva.DefaultCellStyle = dataGridViewCellStyle4;
            this.iva.FillWeight = 113.7991F;
            this.iva.HeaderText = "Iva (%)";
            this.iva.Name = "iva";
            this.iva.Width = 70;
            // 
            // tabDfMetodiPag
            // 
            this.tabDfMetodiPag.Controls.Add(this.label12);
            this.tabDfMetodiPag.Controls.Add(this.DfContiButton);
            this.tabDfMetodiPag.Controls.Add(this.DfRemoveMetodoPagButton);
            this.tabDfMetodiPag.Controls.Add(this.DfAddMetodoPagButton);
            this.tabDfMetodiPag.Controls.Add(this.DfMetodiPagDGView);
            this.tabDfMetodiPag.Controls.Add(this.label65);
            this.tabDfMetodiPag.Location = new System.Drawing.Point(4, 22);
            this.tabDfMetodiPag.Name = "tabDfMetodiPag";
            this.tabDfMetodiPag.Padding = new System.Windows.Forms.Padding(3);
            this.tabDfMetodiPag.Size = new System.Drawing.Size(637, 381);
            this.tabDfMetodiPag.TabIndex = 7;
            this.tabDfMetodiPag.Text = "Metodi di pagamento";
            this.tabDfMetodiPag.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(10, 15);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(159, 17);
            this.label12.TabIndex = 182;
            this.label12.Text = "Metodi di pagamento";
            // 
            // DfContiButton
            // 
            this.DfContiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DfContiButton.AutoSize = true;
            this.DfContiButton.Image = global::InfoNido_Admin.Properties.Resources.Bank_smallp;
            this.DfContiButton.Location = new System.Drawing.Point(602, 155);
            this.DfContiButton.Name = "DfContiButton";
            this.DfContiButton.Size = new System.Drawing.Size(22, 22);
            this.DfContiButton.TabIndex = 181;
            this.DfContiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DfContiButton.UseVisualStyleBackColor = true;
            this.DfContiButton.Click += new System.EventHandler(this.DfContiButton_Click);
            // 
            // DfRemoveMetodoPagButton
            // 
            this.DfRemoveMetodoPagButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DfRemoveMetodoPagButton.AutoSize = true;
            this.DfRemoveMetodoPagButton.Image = ((System.Drawing.Image)(resources.GetObject("DfRemoveMetodoPagButton.Image")));
            this.DfRemoveMetodoPagButton.Location = new System.Drawing.Point(602, 116);
            this.DfRemoveMetodoPagButton.Name = "DfRemoveMetodoPagButton";
            this.DfRemoveMetodoPagButton.Size = new System.Drawing.Size(22, 22);
            this.DfRemoveMetodoPagButton.TabIndex = 75;
            this.DfRemoveMetodoPagButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DfRemoveMetodoPagButton.UseVisualStyleBackColor = true;
            this.DfRemoveMetodoPagButton.Click += new System.EventHandler(this.DfRemoveMetodoPagButton_Click);
            // 
            // DfAddMetodoPagButton
            // 
            this.DfAddMetodoPagButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DfAddMetodoPagButton.AutoSize = true;
            this.DfAddMetodoPagButton.Image = ((System.Drawing.Image)(resources.GetObject("DfAddMetodoPagButton.Image")));
            this.DfAddMetodoPagButton.Location = new System.Drawing.Point(602, 88);
            this.DfAddMetodoPagButton.Name = "DfAddMetodoPagButton";
            this.DfAddMetodoPagButton.Size = new System.Drawing.Size(22, 22);
            this.DfAddMetodoPagButton.TabIndex = 74;
            this.DfAddMetodoPagButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DfAddMetodoPagButton.UseVisualStyleBackColor = true;
            this.DfAddMetodoPagButton.Click += new System.EventHandler(this.DfAddMetodoPagButton_Click);
            // 
            // DfMetodiPagDGView
            // 
            this.DfMetodiPagDGView.AllowUserToAddRows = false;
            this.DfMetodiPagDGView.AllowUserToDeleteRows = false;
            this.DfMetodiPagDGView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DfMetodiPagDGView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DfMetodiPagDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DfMetodiPagDGView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.DfMetodiPagDGView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DfMetodiPagDGView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.DfMetodiPagDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DfMetodiPagDGView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MetodoPag,
            this.conto,
            this.descMetodo,
            this.speseCommissioni,
            this.ivaMetodo});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DfMetodiPagDGView.DefaultCellStyle = dataGridViewCellStyle6;
            this.DfMetodiPagDGView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DfMetodiPagDGView.Location = new System.Drawing.Point(13, 88);
            this.DfMetodiPagDGView.Margin = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.DfMetodiPagDGView.MultiSelect = false;
            this.DfMetodiPagDGView.Name = "DfMetodiPagDGView";
            this.DfMetodiPagDGView.RowHeadersVisible = false;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DfMetodiPagDGView.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.DfMetodiPagDGView.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DfMetodiPagDGView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DfMetodiPagDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DfMetodiPagDGView.Size = new System.Drawing.Size(576, 236);
            this.DfMetodiPagDGView.TabIndex = 73;
            this.DfMetodiPagDGView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DfMetodiPagDGView_CellMouseEnter);
            this.DfMetodiPagDGView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DfMetodiPagDGView_CellValueChanged);
            this.DfMetodiPagDGView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DfMetodiPagDGView_EditingControlShowing);
            // 
            // MetodoPag
            // 
            this.MetodoPag.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.MetodoPag.HeaderText = "Metodo pagamento";
            this.MetodoPag.MaxDropDownItems = 15;
            this.MetodoPag.MinimumWidth = 145;
            this.MetodoPag.Name = "metodoPag";
            this.MetodoPag.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.MetodoPag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.MetodoPag.ToolTipText = "Metodo di pagamento";
            this.MetodoPag.Width = 145;
            // 
            // conto
            // 
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.conto.DefaultCellStyle = dataGridViewCellStyle8;
            this.conto.FillWeight = 110F;
            this.conto.HeaderText = "Conto";
            this.conto.Name = "conto";
            this.conto.ToolTipText = "Conto";
            this.conto.Width = 110;
            // 
            // descMetodo
            // 
            this.descMetodo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.descMetodo.DefaultCellStyle = dataGridViewCellStyle9;
            this.descMetodo.FillWeight = 207.2617F;
            this.descMetodo.HeaderText = "Descrizione";
            this.descMetodo.Name = "descMetodo";
            this.descMetodo.ToolTipText = "Descrizione";
            // 
            // speseCommissioni
            // 
            this.speseCommissioni.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "C2";
            dataGridViewCellStyle10.NullValue = null;
            this.speseCommissioni.DefaultCellStyle = dataGridViewCellStyle10;
            this.speseCommissioni.FillWeight = 117.0034F;
            this.speseCommissioni.HeaderText = "Spese (€)";
            this.speseCommissioni.Name = "speseCommissioni";
            this.speseCommissioni.ToolTipText = "Spese commissioni (€)";
            this.speseCommissioni.Width = 70;
            // 
            // ivaMetodo
            // 
            this.ivaMetodo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N0";
            dataGridViewCellStyle11.NullValue = null;
            this.ivaMetodo.DefaultCellStyle = dataGridViewCellStyle11;
            this.ivaMetodo.FillWeight = 113.7991F;
            this.ivaMetodo.HeaderText = "Iva (%)";
            this.ivaMetodo.Name = "ivaMetodo";
            this.ivaMetodo.ToolTipText = "Iva (%)";
            this.ivaMetodo.Width = 45;
            // 
            // label65
            // 
            this.label65.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label65.ForeColor = System.Drawing.Color.DimGray;
            this.label65.Location = new System.Drawing.Point(10, 47);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(614, 28);
            this.label65.TabIndex = 72;
            this.label65.Text = resources.GetString("label65.Text");
            // 
            // tabDfAltre
            // 
            this.tabDfAltre.Controls.Add(this.label14);
            this.tabDfAltre.Controls.Add(this.dfTestoLibero);
            this.tabDfAltre.Controls.Add(this.label7);
            this.tabDfAltre.Controls.Add(this.dfAnnotazioni);
            this.tabDfAltre.Controls.Add(this.label8);
            this.tabDfAltre.Location = new System.Drawing.Point(4, 22);
            this.tabDfAltre.Name = "tabDfAltre";
            this.tabDfAltre.Padding = new System.Windows.Forms.Padding(3);
            this.tabDfAltre.Size = new System.Drawing.Size(637, 381);
            this.tabDfAltre.TabIndex = 5;
            this.tabDfAltre.Text = "Altre";
            this.tabDfAltre.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(10, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(298, 17);
            this.label14.TabIndex = 183;
            this.label14.Text = "Annotazioni e Testo libero a fine fattura";
            // 
            // dfTestoLibero
            // 
            this.dfTestoLibero.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dfTestoLibero.Location = new System.Drawing.Point(29, 182);
            this.dfTestoLibero.Multiline = true;
            this.dfTestoLibero.Name = "dfTestoLibero";
            this.dfTestoLibero.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dfTestoLibero.Size = new System.Drawing.Size(579, 48);
            this.dfTestoLibero.TabIndex = 13;
            this.dfTestoLibero.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(27, 159);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(124, 13);
            this.label7.TabIndex = 98;
            this.label7.Text = "Testo libero a fine fattura";
            // 
            // dfAnnotazioni
            // 
            this.dfAnnotazioni.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dfAnnotazioni.Location = new System.Drawing.Point(29, 94);
            this.dfAnnotazioni.Multiline = true;
            this.dfAnnotazioni.Name = "dfAnnotazioni";
            this.dfAnnotazioni.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dfAnnotazioni.Size = new System.Drawing.Size(579, 48);
            this.dfAnnotazioni.TabIndex = 11;
            this.dfAnnotazioni.TextChanged += new System.EventHandler(this.val_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(27, 71);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 13);
            this.label8.TabIndex = 97;
            this.label8.Text = "Annotazioni";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = resources.GetString("openFileDialog.Filter");
            // 
            // GestioneRagioniSociali
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.chiudiButton;
            this.ClientSize = new System.Drawing.Size(879, 625);
            this.Controls.Add(this.datiRSPanel);
            this.Controls.Add(this.elencoRSPanel);
            this.Controls.Add(this.chiudiButton);
            this.Controls.Add(this.salvaButton);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.abilitaPiuRagioneSociali);
            this.Controls.Add(this.message);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GestioneRagioniSociali";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gestione ragioni sociali";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.GestioneRagioniSociali_Load);
            this.Shown += new System.EventHandler(this.GestioneRagioniSociali_Shown);
            this.elencoRSPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rsDGView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.datiRSPanel.ResumeLayout(false);
            this.datiRSPanel.PerformLayout();
            this.ragioniSocialiTabControl.ResumeLayout(false);
            this.tabGenerali.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPBox)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ibanPBox)).EndInit();
            this.indirizzoGBox.ResumeLayout(false);
            this.indirizzoGBox.PerformLayout();
            this.recapitiGBox.ResumeLayout(false);
            this.recapitiGBox.PerformLayout();
            this.generaliGBox.ResumeLayout(false);
            this.generaliGBox.PerformLayout();
            this.tabDfIntestazione.ResumeLayout(false);
            this.tabDfIntestazione.PerformLayout();
            this.DfIntestazGBox.ResumeLayout(false);
            this.DfIntestazGBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intestDF_PBox)).EndInit();
            this.tabDfNumerazione.ResumeLayout(false);
            this.tabDfNumerazione.PerformLayout();
            this.tabDfOpzioni.ResumeLayout(false);
            this.tabDfOpzioni.PerformLayout();
            this.tabDfVociStandard.ResumeLayout(false);
            this.tabDfVociStandard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DfVociStandardDGView)).EndInit();
            this.tabDfMetodiPag.ResumeLayout(false);
            this.tabDfMetodiPag.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DfMetodiPagDGView)).EndInit();
            this.tabDfAltre.ResumeLayout(false);
            this.tabDfAltre.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel elencoRSPanel;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button delButton;
        private System.Windows.Forms.DataGridView rsDGView;
        private System.Windows.Forms.Button chiudiButton;
        private System.Windows.Forms.Button salvaButton;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.CheckBox abilitaPiuRagioneSociali;
        private System.Windows.Forms.Label message;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel datiRSPanel;
        private System.Windows.Forms.TabControl ragioniSocialiTabControl;
        private System.Windows.Forms.TabPage tabDfIntestazione;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton DfIntestazioneImgRButton;
        private System.Windows.Forms.RadioButton DfIntestazioneAutoRButton;
        private System.Windows.Forms.GroupBox DfIntestazGBox;
        private System.Windows.Forms.Button intestDFCancellaButton;
        private System.Windows.Forms.Button intestDFApriButton;
        private System.Windows.Forms.PictureBox intestDF_PBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabDfNumerazione;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox dfCodRicevute;
        private System.Windows.Forms.TextBox dfCodFatture;
        private System.Windows.Forms.ComboBox DfModNumRicevuteComboBox;
        private System.Windows.Forms.CheckBox dfCodRicevuteAbilitato;
        private System.Windows.Forms.CheckBox dfCodFattureAbilitato;
        private System.Windows.Forms.Label labelSeparator;
        private System.Windows.Forms.TabPage tabDfOpzioni;
        private System.Windows.Forms.CheckBox DfGARaggruppaIntestatariCBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox DfGADividiPerMetodoPagCBox;
        private System.Windows.Forms.CheckBox DfAddRicaricheCBox;
        private System.Windows.Forms.CheckBox DfSAddTotaliPrePostCBox;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TabPage tabDfVociStandard;
        private System.Windows.Forms.Button DFVociStandardLabelButton;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button DfRemoveVoceStandardButton;
        private System.Windows.Forms.Button DfAddVoceStandardButton;
        private System.Windows.Forms.DataGridView DfVociStandardDGView;
        private System.Windows.Forms.DataGridViewTextBoxColumn descrizione;
        private System.Windows.Forms.DataGridViewTextBoxColumn quantita;
        private System.Windows.Forms.DataGridViewTextBoxColumn prezzoUnita;
        private System.Windows.Forms.DataGridViewTextBoxColumn iva;
        private System.Windows.Forms.TabPage tabDfMetodiPag;
        private System.Windows.Forms.Button DfContiButton;
        private System.Windows.Forms.Button DfRemoveMetodoPagButton;
        private System.Windows.Forms.Button DfAddMetodoPagButton;
        private System.Windows.Forms.DataGridView DfMetodiPagDGView;
        private System.Windows.Forms.DataGridViewComboBoxColumn MetodoPag;
        private System.Windows.Forms.DataGridViewComboBoxColumn conto;
        private System.Windows.Forms.DataGridViewTextBoxColumn descMetodo;
        private System.Windows.Forms.DataGridViewTextBoxColumn speseCommissioni;
        private System.Windows.Forms.DataGridViewTextBoxColumn ivaMetodo;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TabPage tabDfAltre;
        private System.Windows.Forms.TextBox dfTestoLibero;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox dfAnnotazioni;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TabPage tabGenerali;
        private System.Windows.Forms.GroupBox indirizzoGBox;
        private System.Windows.Forms.TextBox indirizzo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox prov;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox citta;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox cap;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox recapitiGBox;
        private System.Windows.Forms.TextBox sitoWeb;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox eMail;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox fax;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox telefono;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.GroupBox generaliGBox;
        private System.Windows.Forms.TextBox nomeBreve;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.CheckBox obsoleto;
        private System.Windows.Forms.TextBox nome;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.PictureBox ibanPBox;
        private System.Windows.Forms.TextBox codiceSIA;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox IBAN;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.TextBox banca;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.TextBox codFiscale;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox partitaIva;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label titoloLabel;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button cancellaButton;
        private System.Windows.Forms.Button apriButton;
        private System.Windows.Forms.PictureBox logoPBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.CheckBox dfNumRicevuteAbilitato;
    }
}
