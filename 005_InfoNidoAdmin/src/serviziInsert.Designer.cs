namespace InfoNido_Admin
{
    partial class serviziInsert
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelGenerali = new System.Windows.Forms.Panel();
            this.predefinito = new System.Windows.Forms.CheckBox();
            this.nome = new System.Windows.Forms.TextBox();
            this.obsoleto = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.descrizione = new System.Windows.Forms.TextBox();
            this.iva = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelSedi = new System.Windows.Forms.Label();
            this.prezziGroupBox = new System.Windows.Forms.GroupBox();
            this.prezzoSingoloIvato = new System.Windows.Forms.Label();
            this.prezzoBaseIvato = new System.Windows.Forms.Label();
            this.autoErogCB = new System.Windows.Forms.CheckBox();
            this.autoErogGB = new System.Windows.Forms.GroupBox();
            this.autoErogInOutBlock = new System.Windows.Forms.CheckBox();
            this.autoErogTimeBeforeCB = new System.Windows.Forms.CheckBox();
            this.autoErogTimeAfterCB = new System.Windows.Forms.CheckBox();
            this.autoErogInOutType = new System.Windows.Forms.ComboBox();
            this.autoErogInOutTypeLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.autoErogType = new System.Windows.Forms.ComboBox();
            this.modalitaPS = new System.Windows.Forms.ComboBox();
            this.periodicitaPS = new System.Windows.Forms.ComboBox();
            this.centriCostoPSLabel = new System.Windows.Forms.Label();
            this.periodicitaPSLabel = new System.Windows.Forms.Label();
            this.modalitaPB = new System.Windows.Forms.ComboBox();
            this.periodicitaPB = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.llSingolo = new System.Windows.Forms.Button();
            this.llBase = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.um = new System.Windows.Forms.ComboBox();
            this.descDFSingolo = new System.Windows.Forms.TextBox();
            this.descDFSingoloLabel = new System.Windows.Forms.Label();
            this.prezzoSingoloLabel = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.descDFBase = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.prezzoBaseLabel = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tipologiaCoBox = new System.Windows.Forms.ComboBox();
            this.prezzoSingolo = new InfoAsiloComponents.PrezzoBox();
            this.prezzoBase = new InfoAsiloComponents.PrezzoBox();
            this.autoErogTimeBefore = new InfoAsiloComponents.TimeBox();
            this.autoErogTimeAfter = new InfoAsiloComponents.TimeBox();
            this.centriCostoPS = new InfoAsiloComponents.CentriCostoBox();
            this.centriCostoPB = new InfoAsiloComponents.CentriCostoBox();
            this.sediBox = new InfoAsiloComponents.SediBox();
            this.groupBox1.SuspendLayout();
            this.panelGenerali.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iva)).BeginInit();
            this.prezziGroupBox.SuspendLayout();
            this.autoErogGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prezzoSingolo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prezzoBase)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.panelGenerali);
            this.groupBox1.Controls.Add(this.sediBox);
            this.groupBox1.Controls.Add(this.labelSedi);
            this.groupBox1.Location = new System.Drawing.Point(11, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(679, 129);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Generali ";
            // 
            // panelGenerali
            // 
            this.panelGenerali.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelGenerali.Controls.Add(this.predefinito);
            this.panelGenerali.Controls.Add(this.nome);
            this.panelGenerali.Controls.Add(this.obsoleto);
            this.panelGenerali.Controls.Add(this.label5);
            this.panelGenerali.Controls.Add(this.descrizione);
            this.panelGenerali.Controls.Add(this.iva);
            this.panelGenerali.Controls.Add(this.label2);
            this.panelGenerali.Controls.Add(this.label3);
            this.panelGenerali.Location = new System.Drawing.Point(6, 16);
            this.panelGenerali.Name = "panelGenerali";
            this.panelGenerali.Size = new System.Drawing.Size(667, 103);
            this.panelGenerali.TabIndex = 140;
            // 
            // predefinito
            // 
            this.predefinito.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.predefinito.AutoSize = true;
            this.predefinito.Location = new System.Drawing.Point(212, 85);
            this.predefinito.Name = "predefinito";
            this.predefinito.Size = new System.Drawing.Size(115, 17);
            this.predefinito.TabIndex = 139;
            this.predefinito.TabStop = false;
            this.predefinito.Text = "Servizio predefinito";
            this.predefinito.UseVisualStyleBackColor = true;
            this.predefinito.Click += new System.EventHandler(this.boxes_Click);
            // 
            // nome
            // 
            this.nome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nome.BackColor = System.Drawing.SystemColors.Window;
            this.nome.Location = new System.Drawing.Point(72, 3);
            this.nome.MaxLength = 200;
            this.nome.Name = "nome";
            this.nome.Size = new System.Drawing.Size(555, 20);
            this.nome.TabIndex = 1;
            this.nome.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // obsoleto
            // 
            this.obsoleto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.obsoleto.AutoSize = true;
            this.obsoleto.Location = new System.Drawing.Point(371, 84);
            this.obsoleto.Name = "obsoleto";
            this.obsoleto.Size = new System.Drawing.Size(106, 17);
            this.obsoleto.TabIndex = 3;
            this.obsoleto.TabStop = false;
            this.obsoleto.Text = "Servizio obsoleto";
            this.obsoleto.UseVisualStyleBackColor = true;
            this.obsoleto.Click += new System.EventHandler(this.boxes_Click);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(27, 83);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 138;
            this.label5.Text = "Iva (%):";
            // 
            // descrizione
            // 
            this.descrizione.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descrizione.Location = new System.Drawing.Point(72, 29);
            this.descrizione.MaxLength = 1000;
            this.descrizione.Multiline = true;
            this.descrizione.Name = "descrizione";
            this.descrizione.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.descrizione.Size = new System.Drawing.Size(555, 46);
            this.descrizione.TabIndex = 2;
            this.descrizione.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // iva
            // 
            this.iva.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.iva.Location = new System.Drawing.Point(72, 81);
            this.iva.Name = "iva";
            this.iva.Size = new System.Drawing.Size(54, 20);
            this.iva.TabIndex = 3;
            this.iva.ValueChanged += new System.EventHandler(this.boxes_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(31, 6);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Nome:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(4, 32);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Descrizione:";
            // 
            // labelSedi
            // 
            this.labelSedi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSedi.AutoSize = true;
            this.labelSedi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSedi.Location = new System.Drawing.Point(40, 101);
            this.labelSedi.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.labelSedi.Name = "labelSedi";
            this.labelSedi.Size = new System.Drawing.Size(35, 13);
            this.labelSedi.TabIndex = 142;
            this.labelSedi.Text = "Sede:";
            this.labelSedi.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // prezziGroupBox
            // 
            this.prezziGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prezziGroupBox.Controls.Add(this.prezzoSingoloIvato);
            this.prezziGroupBox.Controls.Add(this.prezzoSingolo);
            this.prezziGroupBox.Controls.Add(this.prezzoBase);
            this.prezziGroupBox.Controls.Add(this.prezzoBaseIvato);
            this.prezziGroupBox.Controls.Add(this.autoErogCB);
            this.prezziGroupBox.Controls.Add(this.autoErogGB);
            this.prezziGroupBox.Controls.Add(this.centriCostoPS);
            this.prezziGroupBox.Controls.Add(this.centriCostoPB);
            this.prezziGroupBox.Controls.Add(this.modalitaPS);
            this.prezziGroupBox.Controls.Add(this.periodicitaPS);
            this.prezziGroupBox.Controls.Add(this.centriCostoPSLabel);
            this.prezziGroupBox.Controls.Add(this.periodicitaPSLabel);
            this.prezziGroupBox.Controls.Add(this.modalitaPB);
            this.prezziGroupBox.Controls.Add(this.periodicitaPB);
            this.prezziGroupBox.Controls.Add(this.label9);
            this.prezziGroupBox.Controls.Add(this.label7);
            this.prezziGroupBox.Controls.Add(this.llSingolo);
            this.prezziGroupBox.Controls.Add(this.llBase);
            this.prezziGroupBox.Controls.Add(this.label26);
            this.prezziGroupBox.Controls.Add(this.um);
            this.prezziGroupBox.Controls.Add(this.descDFSingolo);
            this.prezziGroupBox.Controls.Add(this.descDFSingoloLabel);
            this.prezziGroupBox.Controls.Add(this.prezzoSingoloLabel);
            this.prezziGroupBox.Controls.Add(this.label6);
            this.prezziGroupBox.Controls.Add(this.descDFBase);
            this.prezziGroupBox.Controls.Add(this.label1);
            this.prezziGroupBox.Controls.Add(this.prezzoBaseLabel);
            this.prezziGroupBox.Location = new System.Drawing.Point(11, 183);
            this.prezziGroupBox.Name = "prezziGroupBox";
            this.prezziGroupBox.Size = new System.Drawing.Size(679, 329);
            this.prezziGroupBox.TabIndex = 2;
            this.prezziGroupBox.TabStop = false;
            this.prezziGroupBox.Text = " Prezzi e dati fiscali ";
            this.prezziGroupBox.SizeChanged += new System.EventHandler(this.prezziGroupBox_SizeChanged);
            // 
            // prezzoSingoloIvato
            // 
            this.prezzoSingoloIvato.AutoSize = true;
            this.prezzoSingoloIvato.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.prezzoSingoloIvato.Location = new System.Drawing.Point(199, 163);
            this.prezzoSingoloIvato.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.prezzoSingoloIvato.Name = "prezzoSingoloIvato";
            this.prezzoSingoloIvato.Size = new System.Drawing.Size(70, 13);
            this.prezzoSingoloIvato.TabIndex = 176;
            this.prezzoSingoloIvato.Text = "(€ 0,00 Ivato)";
            // 
            // prezzoBaseIvato
            // 
            this.prezzoBaseIvato.AutoSize = true;
            this.prezzoBaseIvato.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.prezzoBaseIvato.Location = new System.Drawing.Point(199, 34);
            this.prezzoBaseIvato.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.prezzoBaseIvato.Name = "prezzoBaseIvato";
            this.prezzoBaseIvato.Size = new System.Drawing.Size(70, 13);
            this.prezzoBaseIvato.TabIndex = 175;
            this.prezzoBaseIvato.Text = "(€ 0,00 Ivato)";
            // 
            // autoErogCB
            // 
            this.autoErogCB.AutoSize = true;
            this.autoErogCB.Location = new System.Drawing.Point(27, 251);
            this.autoErogCB.Name = "autoErogCB";
            this.autoErogCB.Size = new System.Drawing.Size(147, 17);
            this.autoErogCB.TabIndex = 173;
            this.autoErogCB.Text = "Erogazione automatizzata";
            this.autoErogCB.UseVisualStyleBackColor = true;
            this.autoErogCB.CheckedChanged += new System.EventHandler(this.autoErogCB_CheckedChanged);
            this.autoErogCB.Click += new System.EventHandler(this.boxes_Click);
            // 
            // autoErogGB
            // 
            this.autoErogGB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.autoErogGB.Controls.Add(this.autoErogInOutBlock);
            this.autoErogGB.Controls.Add(this.autoErogTimeBefore);
            this.autoErogGB.Controls.Add(this.autoErogTimeBeforeCB);
            this.autoErogGB.Controls.Add(this.autoErogTimeAfter);
            this.autoErogGB.Controls.Add(this.autoErogTimeAfterCB);
            this.autoErogGB.Controls.Add(this.autoErogInOutType);
            this.autoErogGB.Controls.Add(this.autoErogInOutTypeLabel);
            this.autoErogGB.Controls.Add(this.label4);
            this.autoErogGB.Controls.Add(this.autoErogType);
            this.autoErogGB.Location = new System.Drawing.Point(15, 253);
            this.autoErogGB.Name = "autoErogGB";
            this.autoErogGB.Size = new System.Drawing.Size(649, 59);
            this.autoErogGB.TabIndex = 174;
            this.autoErogGB.TabStop = false;
            // 
            // autoErogInOutBlock
            // 
            this.autoErogInOutBlock.AutoSize = true;
            this.autoErogInOutBlock.Location = new System.Drawing.Point(514, 29);
            this.autoErogInOutBlock.Name = "autoErogInOutBlock";
            this.autoErogInOutBlock.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.autoErogInOutBlock.Size = new System.Drawing.Size(126, 17);
            this.autoErogInOutBlock.TabIndex = 175;
            this.autoErogInOutBlock.Text = "Blocca reg. presenze";
            this.autoErogInOutBlock.UseVisualStyleBackColor = true;
            this.autoErogInOutBlock.Click += new System.EventHandler(this.boxes_Click);
            // 
            // autoErogTimeBeforeCB
            // 
            this.autoErogTimeBeforeCB.AutoSize = true;
            this.autoErogTimeBeforeCB.Location = new System.Drawing.Point(492, 29);
            this.autoErogTimeBeforeCB.Name = "autoErogTimeBeforeCB";
            this.autoErogTimeBeforeCB.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.autoErogTimeBeforeCB.Size = new System.Drawing.Size(80, 17);
            this.autoErogTimeBeforeCB.TabIndex = 179;
            this.autoErogTimeBeforeCB.Text = "Entro le ore";
            this.autoErogTimeBeforeCB.UseVisualStyleBackColor = true;
            this.autoErogTimeBeforeCB.CheckedChanged += new System.EventHandler(this.autoErogTimeAfterBeforeCB_CheckedChanged);
            // 
            // autoErogTimeAfterCB
            // 
            this.autoErogTimeAfterCB.AutoSize = true;
            this.autoErogTimeAfterCB.Location = new System.Drawing.Point(345, 29);
            this.autoErogTimeAfterCB.Name = "autoErogTimeAfterCB";
            this.autoErogTimeAfterCB.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.autoErogTimeAfterCB.Size = new System.Drawing.Size(81, 17);
            this.autoErogTimeAfterCB.TabIndex = 175;
            this.autoErogTimeAfterCB.Text = "Dopo le ore";
            this.autoErogTimeAfterCB.UseVisualStyleBackColor = true;
            this.autoErogTimeAfterCB.CheckedChanged += new System.EventHandler(this.autoErogTimeAfterBeforeCB_CheckedChanged);
            this.autoErogTimeAfterCB.Click += new System.EventHandler(this.boxes_Click);
            // 
            // autoErogInOutType
            // 
            this.autoErogInOutType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.autoErogInOutType.FormattingEnabled = true;
            this.autoErogInOutType.Items.AddRange(new object[] {
            "entrata",
            "uscita",
            "presenza"});
            this.autoErogInOutType.Location = new System.Drawing.Point(274, 27);
            this.autoErogInOutType.Name = "autoErogInOutType";
            this.autoErogInOutType.Size = new System.Drawing.Size(66, 21);
            this.autoErogInOutType.TabIndex = 177;
            this.autoErogInOutType.SelectionChangeCommitted += new System.EventHandler(this.boxes_SelectionChangeCommitted);
            this.autoErogInOutType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // autoErogInOutTypeLabel
            // 
            this.autoErogInOutTypeLabel.AutoSize = true;
            this.autoErogInOutTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.autoErogInOutTypeLabel.Location = new System.Drawing.Point(211, 30);
            this.autoErogInOutTypeLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.autoErogInOutTypeLabel.Name = "autoErogInOutTypeLabel";
            this.autoErogInOutTypeLabel.Size = new System.Drawing.Size(60, 13);
            this.autoErogInOutTypeLabel.TabIndex = 176;
            this.autoErogInOutTypeLabel.Text = "Nel caso di";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(13, 30);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 13);
            this.label4.TabIndex = 175;
            this.label4.Text = "Modalità:";
            // 
            // autoErogType
            // 
            this.autoErogType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.autoErogType.FormattingEnabled = true;
            this.autoErogType.Items.AddRange(new object[] {
            "In base alle presenze",
            "Con tessere RFID"});
            this.autoErogType.Location = new System.Drawing.Point(66, 27);
            this.autoErogType.Name = "autoErogType";
            this.autoErogType.Size = new System.Drawing.Size(127, 21);
            this.autoErogType.TabIndex = 174;
            this.autoErogType.SelectionChangeCommitted += new System.EventHandler(this.autoErogType_SelectionChangeCommitted);
            this.autoErogType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // modalitaPS
            // 
            this.modalitaPS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modalitaPS.FormattingEnabled = true;
            this.modalitaPS.Location = new System.Drawing.Point(214, 187);
            this.modalitaPS.Name = "modalitaPS";
            this.modalitaPS.Size = new System.Drawing.Size(88, 21);
            this.modalitaPS.TabIndex = 11;
            this.modalitaPS.SelectionChangeCommitted += new System.EventHandler(this.boxes_SelectionChangeCommitted);
            this.modalitaPS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // periodicitaPS
            // 
            this.periodicitaPS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.periodicitaPS.FormattingEnabled = true;
            this.periodicitaPS.Location = new System.Drawing.Point(115, 187);
            this.periodicitaPS.Name = "periodicitaPS";
            this.periodicitaPS.Size = new System.Drawing.Size(93, 21);
            this.periodicitaPS.TabIndex = 10;
            this.periodicitaPS.SelectionChangeCommitted += new System.EventHandler(this.boxes_SelectionChangeCommitted);
            this.periodicitaPS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // centriCostoPSLabel
            // 
            this.centriCostoPSLabel.AutoSize = true;
            this.centriCostoPSLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.centriCostoPSLabel.Location = new System.Drawing.Point(34, 217);
            this.centriCostoPSLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.centriCostoPSLabel.Name = "centriCostoPSLabel";
            this.centriCostoPSLabel.Size = new System.Drawing.Size(77, 13);
            this.centriCostoPSLabel.TabIndex = 167;
            this.centriCostoPSLabel.Text = "Centri di costo:";
            // 
            // periodicitaPSLabel
            // 
            this.periodicitaPSLabel.AutoSize = true;
            this.periodicitaPSLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.periodicitaPSLabel.Location = new System.Drawing.Point(59, 190);
            this.periodicitaPSLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.periodicitaPSLabel.Name = "periodicitaPSLabel";
            this.periodicitaPSLabel.Size = new System.Drawing.Size(52, 13);
            this.periodicitaPSLabel.TabIndex = 166;
            this.periodicitaPSLabel.Text = "Addebito:";
            // 
            // modalitaPB
            // 
            this.modalitaPB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modalitaPB.FormattingEnabled = true;
            this.modalitaPB.Location = new System.Drawing.Point(214, 58);
            this.modalitaPB.Name = "modalitaPB";
            this.modalitaPB.Size = new System.Drawing.Size(88, 21);
            this.modalitaPB.TabIndex = 6;
            this.modalitaPB.SelectionChangeCommitted += new System.EventHandler(this.boxes_SelectionChangeCommitted);
            this.modalitaPB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // periodicitaPB
            // 
            this.periodicitaPB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.periodicitaPB.FormattingEnabled = true;
            this.periodicitaPB.Items.AddRange(new object[] {
            "primo elemento",
            "secondo elemento",
            "terzo elemento"});
            this.periodicitaPB.Location = new System.Drawing.Point(115, 58);
            this.periodicitaPB.Name = "periodicitaPB";
            this.periodicitaPB.Size = new System.Drawing.Size(93, 21);
            this.periodicitaPB.TabIndex = 5;
            this.periodicitaPB.SelectionChangeCommitted += new System.EventHandler(this.boxes_SelectionChangeCommitted);
            this.periodicitaPB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(34, 88);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 13);
            this.label9.TabIndex = 161;
            this.label9.Text = "Centri di costo:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(59, 61);
            this.label7.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 13);
            this.label7.TabIndex = 160;
            this.label7.Text = "Addebito:";
            // 
            // llSingolo
            // 
            this.llSingolo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llSingolo.Image = global::InfoNido_Admin.Properties.Resources.etichetta_smallp;
            this.llSingolo.Location = new System.Drawing.Point(639, 160);
            this.llSingolo.Name = "llSingolo";
            this.llSingolo.Size = new System.Drawing.Size(23, 23);
            this.llSingolo.TabIndex = 159;
            this.llSingolo.TabStop = false;
            this.llSingolo.Tag = "sing";
            this.llSingolo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.llSingolo.UseVisualStyleBackColor = true;
            this.llSingolo.Click += new System.EventHandler(this.llButton_Click);
            // 
            // llBase
            // 
            this.llBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llBase.Image = global::InfoNido_Admin.Properties.Resources.etichetta_smallp;
            this.llBase.Location = new System.Drawing.Point(639, 31);
            this.llBase.Name = "llBase";
            this.llBase.Size = new System.Drawing.Size(23, 23);
            this.llBase.TabIndex = 158;
            this.llBase.TabStop = false;
            this.llBase.Tag = "base";
            this.llBase.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.llBase.UseVisualStyleBackColor = true;
            this.llBase.Click += new System.EventHandler(this.llButton_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(32, 137);
            this.label26.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(79, 13);
            this.label26.TabIndex = 145;
            this.label26.Text = "Unità di misura:";
            // 
            // um
            // 
            this.um.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.um.Location = new System.Drawing.Point(115, 134);
            this.um.Name = "um";
            this.um.Size = new System.Drawing.Size(187, 21);
            this.um.TabIndex = 8;
            this.um.SelectionChangeCommitted += new System.EventHandler(this.um_SelectionChangeCommitted);
            this.um.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // descDFSingolo
            // 
            this.descDFSingolo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descDFSingolo.Location = new System.Drawing.Point(421, 160);
            this.descDFSingolo.MaxLength = 1000;
            this.descDFSingolo.Multiline = true;
            this.descDFSingolo.Name = "descDFSingolo";
            this.descDFSingolo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.descDFSingolo.Size = new System.Drawing.Size(212, 75);
            this.descDFSingolo.TabIndex = 12;
            this.descDFSingolo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // descDFSingoloLabel
            // 
            this.descDFSingoloLabel.AutoSize = true;
            this.descDFSingoloLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descDFSingoloLabel.Location = new System.Drawing.Point(356, 163);
            this.descDFSingoloLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.descDFSingoloLabel.Name = "descDFSingoloLabel";
            this.descDFSingoloLabel.Size = new System.Drawing.Size(62, 26);
            this.descDFSingoloLabel.TabIndex = 140;
            this.descDFSingoloLabel.Text = "Descrizione\r\ndoc. fiscali:";
            // 
            // prezzoSingoloLabel
            // 
            this.prezzoSingoloLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.prezzoSingoloLabel.Location = new System.Drawing.Point(6, 163);
            this.prezzoSingoloLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.prezzoSingoloLabel.Name = "prezzoSingoloLabel";
            this.prezzoSingoloLabel.Size = new System.Drawing.Size(105, 13);
            this.prezzoSingoloLabel.TabIndex = 143;
            this.prezzoSingoloLabel.Text = "Prezzo erogazione:";
            this.prezzoSingoloLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Location = new System.Drawing.Point(6, 120);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(667, 2);
            this.label6.TabIndex = 139;
            // 
            // descDFBase
            // 
            this.descDFBase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descDFBase.Location = new System.Drawing.Point(421, 31);
            this.descDFBase.MaxLength = 1000;
            this.descDFBase.Multiline = true;
            this.descDFBase.Name = "descDFBase";
            this.descDFBase.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.descDFBase.Size = new System.Drawing.Size(212, 75);
            this.descDFBase.TabIndex = 7;
            this.descDFBase.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(356, 34);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 26);
            this.label1.TabIndex = 98;
            this.label1.Text = "Descrizione\r\ndoc. fiscali:";
            // 
            // prezzoBaseLabel
            // 
            this.prezzoBaseLabel.AutoSize = true;
            this.prezzoBaseLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.prezzoBaseLabel.Location = new System.Drawing.Point(16, 34);
            this.prezzoBaseLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.prezzoBaseLabel.Name = "prezzoBaseLabel";
            this.prezzoBaseLabel.Size = new System.Drawing.Size(95, 13);
            this.prezzoBaseLabel.TabIndex = 136;
            this.prezzoBaseLabel.Text = "    Prezzo base (€):";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(14, 157);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 13);
            this.label11.TabIndex = 3;
            this.label11.Text = "Tipologia:";
            // 
            // tipologiaCoBox
            // 
            this.tipologiaCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tipologiaCoBox.FormattingEnabled = true;
            this.tipologiaCoBox.Items.AddRange(new object[] {
            "Seleziona una tipologia...",
            "Standard",
            "Su ricarica"});
            this.tipologiaCoBox.Location = new System.Drawing.Point(73, 154);
            this.tipologiaCoBox.Name = "tipologiaCoBox";
            this.tipologiaCoBox.Size = new System.Drawing.Size(187, 21);
            this.tipologiaCoBox.TabIndex = 4;
            this.tipologiaCoBox.TabStop = false;
            this.tipologiaCoBox.SelectedIndexChanged += new System.EventHandler(this.tipologiaCoBox_SelectedIndexChanged);
            this.tipologiaCoBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // prezzoSingolo
            // 
            this.prezzoSingolo.DecimalPlaces = 2;
            this.prezzoSingolo.EnableToolTip_PrezzoIvato = true;
            this.prezzoSingolo.Location = new System.Drawing.Point(115, 161);
            this.prezzoSingolo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.prezzoSingolo.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.prezzoSingolo.Name = "prezzoSingolo";
            this.prezzoSingolo.Size = new System.Drawing.Size(78, 20);
            this.prezzoSingolo.TabIndex = 9;
            this.prezzoSingolo.ValueChanged += new System.EventHandler(this.boxes_ValueChanged);
            // 
            // prezzoBase
            // 
            this.prezzoBase.DecimalPlaces = 2;
            this.prezzoBase.EnableToolTip_PrezzoIvato = true;
            this.prezzoBase.Location = new System.Drawing.Point(115, 32);
            this.prezzoBase.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.prezzoBase.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.prezzoBase.Name = "prezzoBase";
            this.prezzoBase.Size = new System.Drawing.Size(78, 20);
            this.prezzoBase.TabIndex = 4;
            this.prezzoBase.ValueChanged += new System.EventHandler(this.boxes_ValueChanged);
            // 
            // autoErogTimeBefore
            // 
            this.autoErogTimeBefore.CustomFormat = " ";
            this.autoErogTimeBefore.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.autoErogTimeBefore.Location = new System.Drawing.Point(578, 26);
            this.autoErogTimeBefore.Name = "autoErogTimeBefore";
            this.autoErogTimeBefore.ReadOnly = false;
            this.autoErogTimeBefore.ShowUpDown = true;
            this.autoErogTimeBefore.Size = new System.Drawing.Size(56, 20);
            this.autoErogTimeBefore.TabIndex = 180;
            this.autoErogTimeBefore.ValueChanged += new System.EventHandler(this.boxes_ValueChanged);
            // 
            // autoErogTimeAfter
            // 
            this.autoErogTimeAfter.CustomFormat = " ";
            this.autoErogTimeAfter.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.autoErogTimeAfter.Location = new System.Drawing.Point(431, 27);
            this.autoErogTimeAfter.Name = "autoErogTimeAfter";
            this.autoErogTimeAfter.ReadOnly = false;
            this.autoErogTimeAfter.ShowUpDown = true;
            this.autoErogTimeAfter.Size = new System.Drawing.Size(56, 20);
            this.autoErogTimeAfter.TabIndex = 178;
            this.autoErogTimeAfter.ValueChanged += new System.EventHandler(this.boxes_ValueChanged);
            // 
            // centriCostoPS
            // 
            this.centriCostoPS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.centriCostoPS.FormattingEnabled = true;
            this.centriCostoPS.Location = new System.Drawing.Point(115, 214);
            this.centriCostoPS.Name = "centriCostoPS";
            this.centriCostoPS.Size = new System.Drawing.Size(187, 21);
            this.centriCostoPS.TabIndex = 172;
            this.centriCostoPS.TabStop = false;
            this.centriCostoPS.ListaCCModificata += new InfoAsiloComponents.CentriCostoBox.listaCCModificata(this.centriCostoPS_ListaCCModificata);
            // 
            // centriCostoPB
            // 
            this.centriCostoPB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.centriCostoPB.FormattingEnabled = true;
            this.centriCostoPB.Location = new System.Drawing.Point(115, 85);
            this.centriCostoPB.Name = "centriCostoPB";
            this.centriCostoPB.Size = new System.Drawing.Size(187, 21);
            this.centriCostoPB.TabIndex = 171;
            this.centriCostoPB.TabStop = false;
            this.centriCostoPB.ListaCCModificata += new InfoAsiloComponents.CentriCostoBox.listaCCModificata(this.centriCostoPB_ListaCCModificata);
            // 
            // sediBox
            // 
            this.sediBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sediBox.FormattingEnabled = true;
            this.sediBox.Location = new System.Drawing.Point(78, 98);
            this.sediBox.Name = "sediBox";
            this.sediBox.Size = new System.Drawing.Size(243, 21);
            this.sediBox.TabIndex = 141;
            this.sediBox.TabStop = false;
            this.sediBox.SelectionChangeCommitted += new System.EventHandler(this.sediBox_SelectionChangeCommitted);
            // 
            // serviziInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tipologiaCoBox);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.prezziGroupBox);
            this.Controls.Add(this.groupBox1);
            this.Name = "serviziInsert";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(701, 523);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelGenerali.ResumeLayout(false);
            this.panelGenerali.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iva)).EndInit();
            this.prezziGroupBox.ResumeLayout(false);
            this.prezziGroupBox.PerformLayout();
            this.autoErogGB.ResumeLayout(false);
            this.autoErogGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prezzoSingolo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prezzoBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox obsoleto;
        private System.Windows.Forms.TextBox descrizione;
        private System.Windows.Forms.TextBox nome;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox prezziGroupBox;
        private System.Windows.Forms.TextBox descDFBase;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown iva;
        private System.Windows.Forms.Label prezzoBaseLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox descDFSingolo;
        private System.Windows.Forms.Label descDFSingoloLabel;
        private System.Windows.Forms.Label prezzoSingoloLabel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox um;
        private System.Windows.Forms.Button llSingolo;
        private System.Windows.Forms.Button llBase;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox tipologiaCoBox;
        private System.Windows.Forms.ComboBox modalitaPS;
        private System.Windows.Forms.ComboBox periodicitaPS;
        private System.Windows.Forms.Label centriCostoPSLabel;
        private System.Windows.Forms.Label periodicitaPSLabel;
        private System.Windows.Forms.ComboBox modalitaPB;
        private System.Windows.Forms.ComboBox periodicitaPB;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox predefinito;
        private InfoAsiloComponents.CentriCostoBox centriCostoPB;
        private InfoAsiloComponents.CentriCostoBox centriCostoPS;
        private System.Windows.Forms.Panel panelGenerali;
        private InfoAsiloComponents.SediBox sediBox;
        private System.Windows.Forms.Label labelSedi;
        private System.Windows.Forms.GroupBox autoErogGB;
        private System.Windows.Forms.CheckBox autoErogCB;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox autoErogType;
        private System.Windows.Forms.CheckBox autoErogTimeAfterCB;
        private System.Windows.Forms.ComboBox autoErogInOutType;
        private System.Windows.Forms.Label autoErogInOutTypeLabel;
        private InfoAsiloComponents.TimeBox autoErogTimeBefore;
        private System.Windows.Forms.CheckBox autoErogTimeBeforeCB;
        private InfoAsiloComponents.TimeBox autoErogTimeAfter;
        private System.Windows.Forms.CheckBox autoErogInOutBlock;
        private System.Windows.Forms.Label prezzoBaseIvato;
        private InfoAsiloComponents.PrezzoBox prezzoBase;
        private InfoAsiloComponents.PrezzoBox prezzoSingolo;
        private System.Windows.Forms.Label prezzoSingoloIvato;
    }
}
