namespace InfoNido_Admin {
    partial class emailInsert {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(emailInsert));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabDestinatari = new System.Windows.Forms.TabPage();
            this.panelDestinatari = new System.Windows.Forms.Panel();
            this.destDGView = new System.Windows.Forms.DataGridView();
            this.inviatiLabel = new System.Windows.Forms.Label();
            this.inviatiTitoloLabel = new System.Windows.Forms.Label();
            this.destLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.DellAllDestButton = new System.Windows.Forms.Button();
            this.addDestLabel = new System.Windows.Forms.Label();
            this.addDestButton = new System.Windows.Forms.Button();
            this.addDestCBox = new System.Windows.Forms.ComboBox();
            this.tabMessaggio = new System.Windows.Forms.TabPage();
            this.panelMessaggio = new System.Windows.Forms.Panel();
            this.llCliente1Desc = new System.Windows.Forms.Button();
            this.messaggioTBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mittenteTBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.oggettoTBox = new System.Windows.Forms.TextBox();
            this.tabAllegati = new System.Windows.Forms.TabPage();
            this.panelAllegati = new System.Windows.Forms.Panel();
            this.allegatiLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.delAllAllegatiButton = new System.Windows.Forms.Button();
            this.allegatiDGView = new System.Windows.Forms.DataGridView();
            this.addAllegatoButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabControl.SuspendLayout();
            this.tabDestinatari.SuspendLayout();
            this.panelDestinatari.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.destDGView)).BeginInit();
            this.tabMessaggio.SuspendLayout();
            this.panelMessaggio.SuspendLayout();
            this.tabAllegati.SuspendLayout();
            this.panelAllegati.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.allegatiDGView)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabDestinatari);
            this.tabControl.Controls.Add(this.tabMessaggio);
            this.tabControl.Controls.Add(this.tabAllegati);
            this.tabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl.Location = new System.Drawing.Point(10, 10);
            this.tabControl.Margin = new System.Windows.Forms.Padding(10);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(789, 462);
            this.tabControl.TabIndex = 0;
            // 
            // tabDestinatari
            // 
            this.tabDestinatari.BackColor = System.Drawing.Color.Transparent;
            this.tabDestinatari.Controls.Add(this.panelDestinatari);
            this.tabDestinatari.Location = new System.Drawing.Point(4, 27);
            this.tabDestinatari.Name = "tabDestinatari";
            this.tabDestinatari.Padding = new System.Windows.Forms.Padding(3);
            this.tabDestinatari.Size = new System.Drawing.Size(781, 431);
            this.tabDestinatari.TabIndex = 0;
            this.tabDestinatari.Text = "   Destinatari   ";
            // 
            // panelDestinatari
            // 
            this.panelDestinatari.BackColor = System.Drawing.Color.Transparent;
            this.panelDestinatari.Controls.Add(this.destDGView);
            this.panelDestinatari.Controls.Add(this.inviatiLabel);
            this.panelDestinatari.Controls.Add(this.inviatiTitoloLabel);
            this.panelDestinatari.Controls.Add(this.destLabel);
            this.panelDestinatari.Controls.Add(this.label4);
            this.panelDestinatari.Controls.Add(this.DellAllDestButton);
            this.panelDestinatari.Controls.Add(this.addDestLabel);
            this.panelDestinatari.Controls.Add(this.addDestButton);
            this.panelDestinatari.Controls.Add(this.addDestCBox);
            this.panelDestinatari.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDestinatari.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDestinatari.Location = new System.Drawing.Point(3, 3);
            this.panelDestinatari.Name = "panelDestinatari";
            this.panelDestinatari.Size = new System.Drawing.Size(775, 425);
            this.panelDestinatari.TabIndex = 1;
            // 
            // destDGView
            // 
            this.destDGView.AllowUserToAddRows = false;
            this.destDGView.AllowUserToDeleteRows = false;
            this.destDGView.AllowUserToOrderColumns = true;
            this.destDGView.AllowUserToResizeRows = false;
            this.destDGView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.destDGView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.destDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.destDGView.DefaultCellStyle = dataGridViewCellStyle2;
            this.destDGView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.destDGView.Location = new System.Drawing.Point(19, 48);
            this.destDGView.Margin = new System.Windows.Forms.Padding(10);
            this.destDGView.Name = "destDGView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.destDGView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.destDGView.RowHeadersVisible = false;
            this.destDGView.RowTemplate.ReadOnly = true;
            this.destDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.destDGView.Size = new System.Drawing.Size(737, 351);
            this.destDGView.TabIndex = 152;
            this.destDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.destDGView_CellClick);
            this.destDGView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.destDGView_CellValueChanged);
            this.destDGView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.destDGView_RowPostPaint);
            // 
            // inviatiLabel
            // 
            this.inviatiLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.inviatiLabel.AutoSize = true;
            this.inviatiLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.inviatiLabel.Location = new System.Drawing.Point(531, 405);
            this.inviatiLabel.Name = "inviatiLabel";
            this.inviatiLabel.Size = new System.Drawing.Size(13, 13);
            this.inviatiLabel.TabIndex = 151;
            this.inviatiLabel.Text = "0";
            this.inviatiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.inviatiLabel.Visible = false;
            // 
            // inviatiTitoloLabel
            // 
            this.inviatiTitoloLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.inviatiTitoloLabel.AutoSize = true;
            this.inviatiTitoloLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.inviatiTitoloLabel.Location = new System.Drawing.Point(483, 405);
            this.inviatiTitoloLabel.Name = "inviatiTitoloLabel";
            this.inviatiTitoloLabel.Size = new System.Drawing.Size(42, 13);
            this.inviatiTitoloLabel.TabIndex = 150;
            this.inviatiTitoloLabel.Text = "Inviate:";
            this.inviatiTitoloLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.inviatiTitoloLabel.Visible = false;
            // 
            // destLabel
            // 
            this.destLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.destLabel.AutoSize = true;
            this.destLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.destLabel.Location = new System.Drawing.Point(695, 405);
            this.destLabel.Name = "destLabel";
            this.destLabel.Size = new System.Drawing.Size(13, 13);
            this.destLabel.TabIndex = 149;
            this.destLabel.Text = "0";
            this.destLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label4.Location = new System.Drawing.Point(598, 405);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(91, 13);
            this.label4.TabIndex = 148;
            this.label4.Text = "Totale destinatari:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DellAllDestButton
            // 
            this.DellAllDestButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DellAllDestButton.AutoSize = true;
            this.DellAllDestButton.Image = ((System.Drawing.Image)(resources.GetObject("DellAllDestButton.Image")));
            this.DellAllDestButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DellAllDestButton.Location = new System.Drawing.Point(601, 14);
            this.DellAllDestButton.Name = "DellAllDestButton";
            this.DellAllDestButton.Size = new System.Drawing.Size(155, 23);
            this.DellAllDestButton.TabIndex = 147;
            this.DellAllDestButton.Text = " Elimina tutti i destinatari";
            this.DellAllDestButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DellAllDestButton.UseVisualStyleBackColor = true;
            this.DellAllDestButton.Click += new System.EventHandler(this.DellAllDestButton_Click);
            // 
            // addDestLabel
            // 
            this.addDestLabel.AutoSize = true;
            this.addDestLabel.Enabled = false;
            this.addDestLabel.Location = new System.Drawing.Point(16, 18);
            this.addDestLabel.Name = "addDestLabel";
            this.addDestLabel.Size = new System.Drawing.Size(102, 13);
            this.addDestLabel.TabIndex = 146;
            this.addDestLabel.Text = "Aggiungi destinatari:";
            // 
            // addDestButton
            // 
            this.addDestButton.AutoSize = true;
            this.addDestButton.Image = ((System.Drawing.Image)(resources.GetObject("addDestButton.Image")));
            this.addDestButton.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.addDestButton.Location = new System.Drawing.Point(425, 14);
            this.addDestButton.Name = "addDestButton";
            this.addDestButton.Size = new System.Drawing.Size(23, 23);
            this.addDestButton.TabIndex = 145;
            this.addDestButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addDestButton.UseVisualStyleBackColor = true;
            this.addDestButton.Click += new System.EventHandler(this.addDestButton_Click);
            // 
            // addDestCBox
            // 
            this.addDestCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.addDestCBox.FormattingEnabled = true;
            this.addDestCBox.Items.AddRange(new object[] {
            "Bambini con contratto attivo",
            "Bambini di ---",
            "Bambini con fatture/ricevute in sospeso",
            "Bambini con fatture/ricevute scadute",
            "Bambini con pagamenti in sospeso",
            "Bambini con saldo ricariche in esaurimento/negativo",
            "Bambini",
            "Adulti",
            "Clienti/Fornitori",
            "Nuovo destinatario"});
            this.addDestCBox.Location = new System.Drawing.Point(122, 15);
            this.addDestCBox.Name = "addDestCBox";
            this.addDestCBox.Size = new System.Drawing.Size(297, 21);
            this.addDestCBox.TabIndex = 144;
            this.addDestCBox.SelectionChangeCommitted += new System.EventHandler(this.addDestCBox_SelectionChangeCommitted);
            this.addDestCBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // tabMessaggio
            // 
            this.tabMessaggio.BackColor = System.Drawing.Color.Transparent;
            this.tabMessaggio.Controls.Add(this.panelMessaggio);
            this.tabMessaggio.Location = new System.Drawing.Point(4, 27);
            this.tabMessaggio.Name = "tabMessaggio";
            this.tabMessaggio.Padding = new System.Windows.Forms.Padding(3);
            this.tabMessaggio.Size = new System.Drawing.Size(781, 431);
            this.tabMessaggio.TabIndex = 1;
            this.tabMessaggio.Text = "   Messaggio   ";
            // 
            // panelMessaggio
            // 
            this.panelMessaggio.BackColor = System.Drawing.Color.Transparent;
            this.panelMessaggio.Controls.Add(this.llCliente1Desc);
            this.panelMessaggio.Controls.Add(this.messaggioTBox);
            this.panelMessaggio.Controls.Add(this.label2);
            this.panelMessaggio.Controls.Add(this.mittenteTBox);
            this.panelMessaggio.Controls.Add(this.label1);
            this.panelMessaggio.Controls.Add(this.oggettoTBox);
            this.panelMessaggio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMessaggio.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelMessaggio.Location = new System.Drawing.Point(3, 3);
            this.panelMessaggio.Name = "panelMessaggio";
            this.panelMessaggio.Size = new System.Drawing.Size(775, 425);
            this.panelMessaggio.TabIndex = 0;
            // 
            // llCliente1Desc
            // 
            this.llCliente1Desc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llCliente1Desc.Image = ((System.Drawing.Image)(resources.GetObject("llCliente1Desc.Image")));
            this.llCliente1Desc.Location = new System.Drawing.Point(742, 96);
            this.llCliente1Desc.Name = "llCliente1Desc";
            this.llCliente1Desc.Size = new System.Drawing.Size(23, 23);
            this.llCliente1Desc.TabIndex = 145;
            this.llCliente1Desc.Tag = "1d";
            this.llCliente1Desc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.llCliente1Desc.UseVisualStyleBackColor = true;
            this.llCliente1Desc.Click += new System.EventHandler(this.llButton_Click);
            // 
            // messaggioTBox
            // 
            this.messaggioTBox.AcceptsTab = true;
            this.messaggioTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.messaggioTBox.Location = new System.Drawing.Point(10, 96);
            this.messaggioTBox.Margin = new System.Windows.Forms.Padding(10);
            this.messaggioTBox.Multiline = true;
            this.messaggioTBox.Name = "messaggioTBox";
            this.messaggioTBox.Size = new System.Drawing.Size(725, 319);
            this.messaggioTBox.TabIndex = 4;
            this.messaggioTBox.TextChanged += new System.EventHandler(this.TBox_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Mittente:";
            // 
            // mittenteTBox
            // 
            this.mittenteTBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mittenteTBox.Enabled = false;
            this.mittenteTBox.Location = new System.Drawing.Point(69, 22);
            this.mittenteTBox.Name = "mittenteTBox";
            this.mittenteTBox.Size = new System.Drawing.Size(666, 22);
            this.mittenteTBox.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Oggetto:";
            // 
            // oggettoTBox
            // 
            this.oggettoTBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.oggettoTBox.Location = new System.Drawing.Point(69, 50);
            this.oggettoTBox.Name = "oggettoTBox";
            this.oggettoTBox.Size = new System.Drawing.Size(666, 22);
            this.oggettoTBox.TabIndex = 0;
            this.oggettoTBox.TextChanged += new System.EventHandler(this.TBox_TextChanged);
            // 
            // tabAllegati
            // 
            this.tabAllegati.BackColor = System.Drawing.Color.Transparent;
            this.tabAllegati.Controls.Add(this.panelAllegati);
            this.tabAllegati.Location = new System.Drawing.Point(4, 27);
            this.tabAllegati.Name = "tabAllegati";
            this.tabAllegati.Padding = new System.Windows.Forms.Padding(3);
            this.tabAllegati.Size = new System.Drawing.Size(781, 431);
            this.tabAllegati.TabIndex = 2;
            this.tabAllegati.Text = "   Allegati   ";
            // 
            // panelAllegati
            // 
            this.panelAllegati.BackColor = System.Drawing.Color.Transparent;
            this.panelAllegati.Controls.Add(this.allegatiLabel);
            this.panelAllegati.Controls.Add(this.label5);
            this.panelAllegati.Controls.Add(this.delAllAllegatiButton);
            this.panelAllegati.Controls.Add(this.allegatiDGView);
            this.panelAllegati.Controls.Add(this.addAllegatoButton);
            this.panelAllegati.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAllegati.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelAllegati.Location = new System.Drawing.Point(3, 3);
            this.panelAllegati.Name = "panelAllegati";
            this.panelAllegati.Size = new System.Drawing.Size(775, 425);
            this.panelAllegati.TabIndex = 0;
            // 
            // allegatiLabel
            // 
            this.allegatiLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.allegatiLabel.AutoSize = true;
            this.allegatiLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.allegatiLabel.Location = new System.Drawing.Point(695, 405);
            this.allegatiLabel.Name = "allegatiLabel";
            this.allegatiLabel.Size = new System.Drawing.Size(13, 13);
            this.allegatiLabel.TabIndex = 154;
            this.allegatiLabel.Text = "0";
            this.allegatiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label5.Location = new System.Drawing.Point(613, 405);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 13);
            this.label5.TabIndex = 153;
            this.label5.Text = "Totale allegati:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // delAllAllegatiButton
            // 
            this.delAllAllegatiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.delAllAllegatiButton.AutoSize = true;
            this.delAllAllegatiButton.Image = ((System.Drawing.Image)(resources.GetObject("delAllAllegatiButton.Image")));
            this.delAllAllegatiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.delAllAllegatiButton.Location = new System.Drawing.Point(601, 14);
            this.delAllAllegatiButton.Name = "delAllAllegatiButton";
            this.delAllAllegatiButton.Size = new System.Drawing.Size(155, 23);
            this.delAllAllegatiButton.TabIndex = 152;
            this.delAllAllegatiButton.Text = " Elimina tutti gli allegati";
            this.delAllAllegatiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.delAllAllegatiButton.UseVisualStyleBackColor = true;
            this.delAllAllegatiButton.Click += new System.EventHandler(this.delAllAllegatiButton_Click);
            // 
            // allegatiDGView
            // 
            this.allegatiDGView.AllowUserToAddRows = false;
            this.allegatiDGView.AllowUserToDeleteRows = false;
            this.allegatiDGView.AllowUserToOrderColumns = true;
            this.allegatiDGView.AllowUserToResizeRows = false;
            this.allegatiDGView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.allegatiDGView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.allegatiDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.allegatiDGView.DefaultCellStyle = dataGridViewCellStyle5;
            this.allegatiDGView.Location = new System.Drawing.Point(19, 48);
            this.allegatiDGView.Margin = new System.Windows.Forms.Padding(10);
            this.allegatiDGView.Name = "allegatiDGView";
            this.allegatiDGView.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.allegatiDGView.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.allegatiDGView.RowHeadersVisible = false;
            this.allegatiDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.allegatiDGView.Size = new System.Drawing.Size(737, 351);
            this.allegatiDGView.TabIndex = 148;
            this.allegatiDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.allegatiDGView_CellClick);
            // 
            // addAllegatoButton
            // 
            this.addAllegatoButton.AutoSize = true;
            this.addAllegatoButton.Image = ((System.Drawing.Image)(resources.GetObject("addAllegatoButton.Image")));
            this.addAllegatoButton.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.addAllegatoButton.Location = new System.Drawing.Point(19, 14);
            this.addAllegatoButton.Name = "addAllegatoButton";
            this.addAllegatoButton.Size = new System.Drawing.Size(116, 23);
            this.addAllegatoButton.TabIndex = 150;
            this.addAllegatoButton.Text = "Aggiungi allegato";
            this.addAllegatoButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addAllegatoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addAllegatoButton.UseVisualStyleBackColor = true;
            this.addAllegatoButton.Click += new System.EventHandler(this.addAllegatoButton_Click);
            // 
            // emailInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "emailInsert";
            this.Size = new System.Drawing.Size(809, 482);
            this.tabControl.ResumeLayout(false);
            this.tabDestinatari.ResumeLayout(false);
            this.panelDestinatari.ResumeLayout(false);
            this.panelDestinatari.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.destDGView)).EndInit();
            this.tabMessaggio.ResumeLayout(false);
            this.panelMessaggio.ResumeLayout(false);
            this.panelMessaggio.PerformLayout();
            this.tabAllegati.ResumeLayout(false);
            this.panelAllegati.ResumeLayout(false);
            this.panelAllegati.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.allegatiDGView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabDestinatari;
        private System.Windows.Forms.TabPage tabMessaggio;
        private System.Windows.Forms.Label addDestLabel;
        private System.Windows.Forms.ComboBox addDestCBox;
        private System.Windows.Forms.Button addDestButton;
        private System.Windows.Forms.Button DellAllDestButton;
        private System.Windows.Forms.Panel panelDestinatari;
        private System.Windows.Forms.Panel panelMessaggio;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox mittenteTBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox oggettoTBox;
        private System.Windows.Forms.TabPage tabAllegati;
        private System.Windows.Forms.Panel panelAllegati;
        private System.Windows.Forms.Button delAllAllegatiButton;
        private System.Windows.Forms.DataGridView allegatiDGView;
        private System.Windows.Forms.Button addAllegatoButton;
        private System.Windows.Forms.TextBox messaggioTBox;
        private System.Windows.Forms.Label inviatiLabel;
        private System.Windows.Forms.Label inviatiTitoloLabel;
        private System.Windows.Forms.Label destLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridView destDGView;
        private System.Windows.Forms.Label allegatiLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button llCliente1Desc;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
