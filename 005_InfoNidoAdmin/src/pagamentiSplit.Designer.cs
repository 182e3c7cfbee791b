namespace InfoNido_Admin
{
    partial class pagamentiSplit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pagamentiSplit));
            this.clienteAddebitaCBox = new System.Windows.Forms.CheckBox();
            this.panelCliente = new System.Windows.Forms.Panel();
            this.quotaUDown = new InfoAsiloComponents.PrezzoBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aggiungiClienteButton = new System.Windows.Forms.Button();
            this.quotaCBox = new System.Windows.Forms.ComboBox();
            this.cancellaCliente2Button = new System.Windows.Forms.Button();
            this.cliente = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.metodoPagCBox = new System.Windows.Forms.ComboBox();
            this.contoCBox = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.adulto2 = new System.Windows.Forms.Button();
            this.adulto1 = new System.Windows.Forms.Button();
            this.splitDividiAdulti = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.conto2 = new System.Windows.Forms.ComboBox();
            this.metodoPag2 = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.conto1 = new System.Windows.Forms.ComboBox();
            this.metodoPag1 = new System.Windows.Forms.ComboBox();
            this.aggiungiAdulto1Button = new System.Windows.Forms.Button();
            this.cancellaAdulto1Button = new System.Windows.Forms.Button();
            this.cancellaAdulto2Button = new System.Windows.Forms.Button();
            this.aggiungiAdulto2Button = new System.Windows.Forms.Button();
            this.splitPercLabel2 = new System.Windows.Forms.Label();
            this.splitPercLabel1 = new System.Windows.Forms.Label();
            this.splitPercAdulto2 = new System.Windows.Forms.NumericUpDown();
            this.splitPercAdulto1 = new System.Windows.Forms.NumericUpDown();
            this.ragSocialiBox = new InfoAsiloComponents.RagSocialiBox_Single();
            this.ragSocialeTitoloLabel = new System.Windows.Forms.Label();
            this.panelCliente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quotaUDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPercAdulto2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPercAdulto1)).BeginInit();
            this.SuspendLayout();
            // 
            // clienteAddebitaCBox
            // 
            this.clienteAddebitaCBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.clienteAddebitaCBox.AutoSize = true;
            this.clienteAddebitaCBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clienteAddebitaCBox.Location = new System.Drawing.Point(17, 126);
            this.clienteAddebitaCBox.Name = "clienteAddebitaCBox";
            this.clienteAddebitaCBox.Size = new System.Drawing.Size(205, 17);
            this.clienteAddebitaCBox.TabIndex = 280;
            this.clienteAddebitaCBox.Text = "Addebita quota su convenzione";
            this.clienteAddebitaCBox.UseVisualStyleBackColor = true;
            this.clienteAddebitaCBox.CheckedChanged += new System.EventHandler(this.clienteAddebitaCBox_CheckedChanged);
            // 
            // panelCliente
            // 
            this.panelCliente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelCliente.Controls.Add(this.quotaUDown);
            this.panelCliente.Controls.Add(this.label2);
            this.panelCliente.Controls.Add(this.aggiungiClienteButton);
            this.panelCliente.Controls.Add(this.quotaCBox);
            this.panelCliente.Controls.Add(this.cancellaCliente2Button);
            this.panelCliente.Controls.Add(this.cliente);
            this.panelCliente.Controls.Add(this.label31);
            this.panelCliente.Controls.Add(this.label1);
            this.panelCliente.Controls.Add(this.metodoPagCBox);
            this.panelCliente.Controls.Add(this.contoCBox);
            this.panelCliente.Controls.Add(this.label26);
            this.panelCliente.Location = new System.Drawing.Point(13, 124);
            this.panelCliente.Name = "panelCliente";
            this.panelCliente.Size = new System.Drawing.Size(697, 49);
            this.panelCliente.TabIndex = 279;
            this.panelCliente.Visible = false;
            // 
            // quotaUDown
            // 
            this.quotaUDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.quotaUDown.DecimalPlaces = 2;
            this.quotaUDown.EnableToolTip_PrezzoIvato = false;
            this.quotaUDown.Location = new System.Drawing.Point(332, 24);
            this.quotaUDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.quotaUDown.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.quotaUDown.Name = "quotaUDown";
            this.quotaUDown.Size = new System.Drawing.Size(62, 20);
            this.quotaUDown.TabIndex = 178;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(294, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 179;
            this.label2.Text = "Quota";
            // 
            // aggiungiClienteButton
            // 
            this.aggiungiClienteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.aggiungiClienteButton.AutoSize = true;
            this.aggiungiClienteButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiClienteButton.Image")));
            this.aggiungiClienteButton.Location = new System.Drawing.Point(229, 23);
            this.aggiungiClienteButton.Name = "aggiungiClienteButton";
            this.aggiungiClienteButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiClienteButton.TabIndex = 163;
            this.aggiungiClienteButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiClienteButton.UseVisualStyleBackColor = true;
            this.aggiungiClienteButton.Click += new System.EventHandler(this.aggiungiClienteButton_Click);
            // 
            // quotaCBox
            // 
            this.quotaCBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.quotaCBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.quotaCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.quotaCBox.FormattingEnabled = true;
            this.quotaCBox.Items.AddRange(new object[] {
            "%",
            "€"});
            this.quotaCBox.Location = new System.Drawing.Point(295, 24);
            this.quotaCBox.Name = "quotaCBox";
            this.quotaCBox.Size = new System.Drawing.Size(31, 21);
            this.quotaCBox.TabIndex = 177;
            this.quotaCBox.SelectedIndexChanged += new System.EventHandler(this.quotaCBox_SelectedIndexChanged);
            // 
            // cancellaCliente2Button
            // 
            this.cancellaCliente2Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cancellaCliente2Button.AutoSize = true;
            this.cancellaCliente2Button.Image = ((System.Drawing.Image)(resources.GetObject("cancellaCliente2Button.Image")));
            this.cancellaCliente2Button.Location = new System.Drawing.Point(255, 23);
            this.cancellaCliente2Button.Name = "cancellaCliente2Button";
            this.cancellaCliente2Button.Size = new System.Drawing.Size(22, 22);
            this.cancellaCliente2Button.TabIndex = 164;
            this.cancellaCliente2Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaCliente2Button.UseVisualStyleBackColor = true;
            this.cancellaCliente2Button.Click += new System.EventHandler(this.cancellaClienteButton_Click);
            // 
            // cliente
            // 
            this.cliente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cliente.AutoEllipsis = true;
            this.cliente.Enabled = false;
            this.cliente.Location = new System.Drawing.Point(66, 23);
            this.cliente.Name = "cliente";
            this.cliente.Size = new System.Drawing.Size(157, 22);
            this.cliente.TabIndex = 162;
            this.cliente.Text = "(dato)";
            this.cliente.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cliente.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cliente.UseVisualStyleBackColor = true;
            this.cliente.Click += new System.EventHandler(this.cliente_Click);
            // 
            // label31
            // 
            this.label31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(20, 28);
            this.label31.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(42, 13);
            this.label31.TabIndex = 168;
            this.label31.Text = "Cliente:";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(554, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 175;
            this.label1.Text = "Conto";
            // 
            // metodoPagCBox
            // 
            this.metodoPagCBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.metodoPagCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.metodoPagCBox.Location = new System.Drawing.Point(414, 24);
            this.metodoPagCBox.Name = "metodoPagCBox";
            this.metodoPagCBox.Size = new System.Drawing.Size(134, 21);
            this.metodoPagCBox.TabIndex = 172;
            this.metodoPagCBox.SelectionChangeCommitted += new System.EventHandler(this.metodoPagCBox_SelectionChangeCommitted);
            this.metodoPagCBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // contoCBox
            // 
            this.contoCBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.contoCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.contoCBox.Location = new System.Drawing.Point(554, 24);
            this.contoCBox.Name = "contoCBox";
            this.contoCBox.Size = new System.Drawing.Size(127, 21);
            this.contoCBox.TabIndex = 174;
            this.contoCBox.SelectionChangeCommitted += new System.EventHandler(this.contoCBox_SelectionChangeCommitted);
            this.contoCBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // label26
            // 
            this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(414, 3);
            this.label26.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(129, 13);
            this.label26.TabIndex = 173;
            this.label26.Text = "Metodo di pagamento";
            // 
            // adulto2
            // 
            this.adulto2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.adulto2.AutoEllipsis = true;
            this.adulto2.Enabled = false;
            this.adulto2.Location = new System.Drawing.Point(79, 84);
            this.adulto2.Name = "adulto2";
            this.adulto2.Size = new System.Drawing.Size(157, 22);
            this.adulto2.TabIndex = 278;
            this.adulto2.Text = "(dato)";
            this.adulto2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.adulto2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.adulto2.UseVisualStyleBackColor = true;
            this.adulto2.Click += new System.EventHandler(this.adulto2_Click);
            // 
            // adulto1
            // 
            this.adulto1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.adulto1.AutoEllipsis = true;
            this.adulto1.Enabled = false;
            this.adulto1.Location = new System.Drawing.Point(79, 56);
            this.adulto1.Name = "adulto1";
            this.adulto1.Size = new System.Drawing.Size(157, 22);
            this.adulto1.TabIndex = 277;
            this.adulto1.Text = "(dato)";
            this.adulto1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.adulto1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.adulto1.UseVisualStyleBackColor = true;
            this.adulto1.Click += new System.EventHandler(this.adulto1_Click);
            // 
            // splitDividiAdulti
            // 
            this.splitDividiAdulti.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.splitDividiAdulti.AutoSize = true;
            this.splitDividiAdulti.Checked = true;
            this.splitDividiAdulti.CheckState = System.Windows.Forms.CheckState.Checked;
            this.splitDividiAdulti.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitDividiAdulti.Location = new System.Drawing.Point(366, 37);
            this.splitDividiAdulti.Name = "splitDividiAdulti";
            this.splitDividiAdulti.Size = new System.Drawing.Size(58, 17);
            this.splitDividiAdulti.TabIndex = 276;
            this.splitDividiAdulti.Text = "Dividi";
            this.splitDividiAdulti.UseVisualStyleBackColor = true;
            this.splitDividiAdulti.CheckedChanged += new System.EventHandler(this.splitDividiAdulti_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(27, 88);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(49, 13);
            this.label6.TabIndex = 272;
            this.label6.Text = "Adulto 2:";
            // 
            // conto2
            // 
            this.conto2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.conto2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.conto2.Location = new System.Drawing.Point(567, 84);
            this.conto2.Name = "conto2";
            this.conto2.Size = new System.Drawing.Size(127, 21);
            this.conto2.TabIndex = 275;
            this.conto2.SelectionChangeCommitted += new System.EventHandler(this.contoCBox_SelectionChangeCommitted);
            this.conto2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // metodoPag2
            // 
            this.metodoPag2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.metodoPag2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.metodoPag2.IntegralHeight = false;
            this.metodoPag2.Location = new System.Drawing.Point(427, 84);
            this.metodoPag2.Name = "metodoPag2";
            this.metodoPag2.Size = new System.Drawing.Size(134, 21);
            this.metodoPag2.TabIndex = 271;
            this.metodoPag2.SelectionChangeCommitted += new System.EventHandler(this.metodoPagCBox_SelectionChangeCommitted);
            this.metodoPag2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // label41
            // 
            this.label41.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(568, 38);
            this.label41.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(40, 13);
            this.label41.TabIndex = 270;
            this.label41.Text = "Conto";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(428, 38);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(129, 13);
            this.label5.TabIndex = 269;
            this.label5.Text = "Metodo di pagamento";
            // 
            // label22
            // 
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(27, 61);
            this.label22.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(49, 13);
            this.label22.TabIndex = 265;
            this.label22.Text = "Adulto 1:";
            // 
            // conto1
            // 
            this.conto1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.conto1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.conto1.Location = new System.Drawing.Point(567, 57);
            this.conto1.Name = "conto1";
            this.conto1.Size = new System.Drawing.Size(127, 21);
            this.conto1.TabIndex = 268;
            this.conto1.SelectionChangeCommitted += new System.EventHandler(this.contoCBox_SelectionChangeCommitted);
            this.conto1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // metodoPag1
            // 
            this.metodoPag1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.metodoPag1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.metodoPag1.IntegralHeight = false;
            this.metodoPag1.Location = new System.Drawing.Point(427, 57);
            this.metodoPag1.Name = "metodoPag1";
            this.metodoPag1.Size = new System.Drawing.Size(134, 21);
            this.metodoPag1.TabIndex = 264;
            this.metodoPag1.SelectionChangeCommitted += new System.EventHandler(this.metodoPagCBox_SelectionChangeCommitted);
            this.metodoPag1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // aggiungiAdulto1Button
            // 
            this.aggiungiAdulto1Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.aggiungiAdulto1Button.AutoSize = true;
            this.aggiungiAdulto1Button.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiAdulto1Button.Image")));
            this.aggiungiAdulto1Button.Location = new System.Drawing.Point(242, 56);
            this.aggiungiAdulto1Button.Name = "aggiungiAdulto1Button";
            this.aggiungiAdulto1Button.Size = new System.Drawing.Size(22, 22);
            this.aggiungiAdulto1Button.TabIndex = 281;
            this.aggiungiAdulto1Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiAdulto1Button.UseVisualStyleBackColor = true;
            this.aggiungiAdulto1Button.Click += new System.EventHandler(this.aggiungiAdulto1Button_Click);
            // 
            // cancellaAdulto1Button
            // 
            this.cancellaAdulto1Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cancellaAdulto1Button.AutoSize = true;
            this.cancellaAdulto1Button.Image = ((System.Drawing.Image)(resources.GetObject("cancellaAdulto1Button.Image")));
            this.cancellaAdulto1Button.Location = new System.Drawing.Point(268, 56);
            this.cancellaAdulto1Button.Name = "cancellaAdulto1Button";
            this.cancellaAdulto1Button.Size = new System.Drawing.Size(22, 22);
            this.cancellaAdulto1Button.TabIndex = 282;
            this.cancellaAdulto1Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaAdulto1Button.UseVisualStyleBackColor = true;
            this.cancellaAdulto1Button.Click += new System.EventHandler(this.cancellaAdulto1Button_Click);
            // 
            // cancellaAdulto2Button
            // 
            this.cancellaAdulto2Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cancellaAdulto2Button.AutoSize = true;
            this.cancellaAdulto2Button.Image = ((System.Drawing.Image)(resources.GetObject("cancellaAdulto2Button.Image")));
            this.cancellaAdulto2Button.Location = new System.Drawing.Point(268, 84);
            this.cancellaAdulto2Button.Name = "cancellaAdulto2Button";
            this.cancellaAdulto2Button.Size = new System.Drawing.Size(22, 22);
            this.cancellaAdulto2Button.TabIndex = 284;
            this.cancellaAdulto2Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaAdulto2Button.UseVisualStyleBackColor = true;
            this.cancellaAdulto2Button.Click += new System.EventHandler(this.cancellaAdulto2Button_Click);
            // 
            // aggiungiAdulto2Button
            // 
            this.aggiungiAdulto2Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.aggiungiAdulto2Button.AutoSize = true;
            this.aggiungiAdulto2Button.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiAdulto2Button.Image")));
            this.aggiungiAdulto2Button.Location = new System.Drawing.Point(242, 84);
            this.aggiungiAdulto2Button.Name = "aggiungiAdulto2Button";
            this.aggiungiAdulto2Button.Size = new System.Drawing.Size(22, 22);
            this.aggiungiAdulto2Button.TabIndex = 283;
            this.aggiungiAdulto2Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiAdulto2Button.UseVisualStyleBackColor = true;
            this.aggiungiAdulto2Button.Click += new System.EventHandler(this.aggiungiAdulto2Button_Click);
            // 
            // splitPercLabel2
            // 
            this.splitPercLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.splitPercLabel2.AutoSize = true;
            this.splitPercLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitPercLabel2.Location = new System.Drawing.Point(407, 89);
            this.splitPercLabel2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.splitPercLabel2.Name = "splitPercLabel2";
            this.splitPercLabel2.Size = new System.Drawing.Size(15, 13);
            this.splitPercLabel2.TabIndex = 288;
            this.splitPercLabel2.Text = "%";
            // 
            // splitPercLabel1
            // 
            this.splitPercLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.splitPercLabel1.AutoSize = true;
            this.splitPercLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitPercLabel1.Location = new System.Drawing.Point(407, 61);
            this.splitPercLabel1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.splitPercLabel1.Name = "splitPercLabel1";
            this.splitPercLabel1.Size = new System.Drawing.Size(15, 13);
            this.splitPercLabel1.TabIndex = 287;
            this.splitPercLabel1.Text = "%";
            // 
            // splitPercAdulto2
            // 
            this.splitPercAdulto2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.splitPercAdulto2.Location = new System.Drawing.Point(366, 85);
            this.splitPercAdulto2.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.splitPercAdulto2.Name = "splitPercAdulto2";
            this.splitPercAdulto2.Size = new System.Drawing.Size(41, 20);
            this.splitPercAdulto2.TabIndex = 286;
            this.splitPercAdulto2.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.splitPercAdulto2.ValueChanged += new System.EventHandler(this.splitPercAdulti_ValueChanged);
            // 
            // splitPercAdulto1
            // 
            this.splitPercAdulto1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.splitPercAdulto1.Location = new System.Drawing.Point(366, 57);
            this.splitPercAdulto1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.splitPercAdulto1.Name = "splitPercAdulto1";
            this.splitPercAdulto1.Size = new System.Drawing.Size(41, 20);
            this.splitPercAdulto1.TabIndex = 285;
            this.splitPercAdulto1.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.splitPercAdulto1.ValueChanged += new System.EventHandler(this.splitPercAdulti_ValueChanged);
            // 
            // ragSocialiBox
            // 
            this.ragSocialiBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ragSocialiBox.FormattingEnabled = true;
            this.ragSocialiBox.Location = new System.Drawing.Point(80, 10);
            this.ragSocialiBox.Name = "ragSocialiBox";
            this.ragSocialiBox.Size = new System.Drawing.Size(155, 21);
            this.ragSocialiBox.TabIndex = 290;
            this.ragSocialiBox.SelectionChangeCommitted += new System.EventHandler(this.ragSocialiBox_SelectionChangeCommitted);
            this.ragSocialiBox.EnabledChanged += new System.EventHandler(this.ragSocialiBox_EnabledChanged);
            // 
            // ragSocialeTitoloLabel
            // 
            this.ragSocialeTitoloLabel.AutoSize = true;
            this.ragSocialeTitoloLabel.Location = new System.Drawing.Point(7, 13);
            this.ragSocialeTitoloLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.ragSocialeTitoloLabel.Name = "ragSocialeTitoloLabel";
            this.ragSocialeTitoloLabel.Size = new System.Drawing.Size(69, 13);
            this.ragSocialeTitoloLabel.TabIndex = 289;
            this.ragSocialeTitoloLabel.Text = "Rag. sociale:";
            // 
            // pagamentiSplit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ragSocialiBox);
            this.Controls.Add(this.ragSocialeTitoloLabel);
            this.Controls.Add(this.splitPercLabel2);
            this.Controls.Add(this.splitPercLabel1);
            this.Controls.Add(this.splitPercAdulto2);
            this.Controls.Add(this.splitPercAdulto1);
            this.Controls.Add(this.aggiungiAdulto1Button);
            this.Controls.Add(this.cancellaAdulto1Button);
            this.Controls.Add(this.cancellaAdulto2Button);
            this.Controls.Add(this.aggiungiAdulto2Button);
            this.Controls.Add(this.clienteAddebitaCBox);
            this.Controls.Add(this.panelCliente);
            this.Controls.Add(this.adulto2);
            this.Controls.Add(this.adulto1);
            this.Controls.Add(this.splitDividiAdulti);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.conto2);
            this.Controls.Add(this.metodoPag2);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.conto1);
            this.Controls.Add(this.metodoPag1);
            this.Name = "pagamentiSplit";
            this.Size = new System.Drawing.Size(720, 184);
            this.panelCliente.ResumeLayout(false);
            this.panelCliente.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quotaUDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPercAdulto2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPercAdulto1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox clienteAddebitaCBox;
        private System.Windows.Forms.Panel panelCliente;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button aggiungiClienteButton;
        private System.Windows.Forms.ComboBox quotaCBox;
        private System.Windows.Forms.Button cancellaCliente2Button;
        private System.Windows.Forms.Button cliente;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox metodoPagCBox;
        private System.Windows.Forms.ComboBox contoCBox;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button adulto2;
        private System.Windows.Forms.Button adulto1;
        private System.Windows.Forms.CheckBox splitDividiAdulti;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox conto2;
        private System.Windows.Forms.ComboBox metodoPag2;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox conto1;
        private System.Windows.Forms.ComboBox metodoPag1;
        private System.Windows.Forms.Button aggiungiAdulto1Button;
        private System.Windows.Forms.Button cancellaAdulto1Button;
        private System.Windows.Forms.Button cancellaAdulto2Button;
        private System.Windows.Forms.Button aggiungiAdulto2Button;
        private System.Windows.Forms.Label splitPercLabel2;
        private System.Windows.Forms.Label splitPercLabel1;
        private System.Windows.Forms.NumericUpDown splitPercAdulto2;
        private System.Windows.Forms.NumericUpDown splitPercAdulto1;
        private InfoAsiloComponents.RagSocialiBox_Single ragSocialiBox;
        private System.Windows.Forms.Label ragSocialeTitoloLabel;
        private InfoAsiloComponents.PrezzoBox quotaUDown;
    }
}
