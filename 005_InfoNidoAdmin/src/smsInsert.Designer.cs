namespace InfoNido_Admin
{
    partial class smsInsert
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox testoGBox;
        private System.Windows.Forms.Label caratteriLabel;
        private System.Windows.Forms.TextBox testoTBox;
        private System.Windows.Forms.GroupBox mittenteGBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox mittenteCBox;
        private System.Windows.Forms.GroupBox destinatariGBox;
        private System.Windows.Forms.DataGridView destDGView;
        private System.Windows.Forms.Label destLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label inviatiLabel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button DellAllDestButton;
        private System.Windows.Forms.Label addDestLabel;
        private System.Windows.Forms.Button addDestButton;
        private System.Windows.Forms.ComboBox addDestCBox;
        private InfoAsiloComponents.SediBox sediBox;
        private System.Windows.Forms.Label sedeTitoloLabel;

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

        #region Codice generato da Progettazione componenti

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(smsInsert));
            this.testoGBox = new System.Windows.Forms.GroupBox();
            this.caratteriLabel = new System.Windows.Forms.Label();
            this.testoTBox = new System.Windows.Forms.TextBox();
            this.mittenteGBox = new System.Windows.Forms.GroupBox();
            this.mittenteCBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.destinatariGBox = new System.Windows.Forms.GroupBox();
            this.DellAllDestButton = new System.Windows.Forms.Button();
            this.addDestLabel = new System.Windows.Forms.Label();
            this.addDestButton = new System.Windows.Forms.Button();
            this.addDestCBox = new System.Windows.Forms.ComboBox();
            this.inviatiLabel = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.destLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.destDGView = new System.Windows.Forms.DataGridView();
            this.sediBox = new InfoAsiloComponents.SediBox();
            this.sedeTitoloLabel = new System.Windows.Forms.Label();
            this.testoGBox.SuspendLayout();
            this.mittenteGBox.SuspendLayout();
            this.destinatariGBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.destDGView)).BeginInit();
            this.SuspendLayout();
            // 
            // testoGBox
            // 
            this.testoGBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.testoGBox.Controls.Add(this.caratteriLabel);
            this.testoGBox.Controls.Add(this.testoTBox);
            this.testoGBox.Location = new System.Drawing.Point(221, 390);
            this.testoGBox.Name = "testoGBox";
            this.testoGBox.Size = new System.Drawing.Size(582, 108);
            this.testoGBox.TabIndex = 3;
            this.testoGBox.TabStop = false;
            this.testoGBox.Text = "Testo del messaggio";
            // 
            // caratteriLabel
            // 
            this.caratteriLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.caratteriLabel.Location = new System.Drawing.Point(520, 16);
            this.caratteriLabel.Name = "caratteriLabel";
            this.caratteriLabel.Size = new System.Drawing.Size(56, 18);
            this.caratteriLabel.TabIndex = 6;
            this.caratteriLabel.Text = "0/640";
            this.caratteriLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // testoTBox
            // 
            this.testoTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.testoTBox.Location = new System.Drawing.Point(9, 19);
            this.testoTBox.MaxLength = 640;
            this.testoTBox.Multiline = true;
            this.testoTBox.Name = "testoTBox";
            this.testoTBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.testoTBox.Size = new System.Drawing.Size(505, 80);
            this.testoTBox.TabIndex = 0;
            this.testoTBox.TextChanged += new System.EventHandler(this.testoTBox_TextChanged);
            // 
            // mittenteGBox
            // 
            this.mittenteGBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mittenteGBox.Controls.Add(this.mittenteCBox);
            this.mittenteGBox.Controls.Add(this.label5);
            this.mittenteGBox.Location = new System.Drawing.Point(8, 390);
            this.mittenteGBox.Name = "mittenteGBox";
            this.mittenteGBox.Size = new System.Drawing.Size(203, 75);
            this.mittenteGBox.TabIndex = 2;
            this.mittenteGBox.TabStop = false;
            this.mittenteGBox.Text = " Mittente ";
            // 
            // mittenteCBox
            // 
            this.mittenteCBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.mittenteCBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.mittenteCBox.FormattingEnabled = true;
            this.mittenteCBox.Location = new System.Drawing.Point(15, 41);
            this.mittenteCBox.MaxLength = 11;
            this.mittenteCBox.Name = "mittenteCBox";
            this.mittenteCBox.Size = new System.Drawing.Size(171, 21);
            this.mittenteCBox.TabIndex = 0;
            this.mittenteCBox.TextChanged += new System.EventHandler(this.mittenteCBox_TextChanged);
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.label5.Location = new System.Drawing.Point(10, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(178, 15);
            this.label5.TabIndex = 3;
            this.label5.Text = "Numero/nome visualizzato:";
            // 
            // destinatariGBox
            // 
            this.destinatariGBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.destinatariGBox.Controls.Add(this.DellAllDestButton);
            this.destinatariGBox.Controls.Add(this.addDestLabel);
            this.destinatariGBox.Controls.Add(this.addDestButton);
            this.destinatariGBox.Controls.Add(this.addDestCBox);
            this.destinatariGBox.Controls.Add(this.inviatiLabel);
            this.destinatariGBox.Controls.Add(this.label6);
            this.destinatariGBox.Controls.Add(this.destLabel);
            this.destinatariGBox.Controls.Add(this.label4);
            this.destinatariGBox.Controls.Add(this.destDGView);
            this.destinatariGBox.Location = new System.Drawing.Point(8, 8);
            this.destinatariGBox.Name = "destinatariGBox";
            this.destinatariGBox.Size = new System.Drawing.Size(795, 376);
            this.destinatariGBox.TabIndex = 1;
            this.destinatariGBox.TabStop = false;
            this.destinatariGBox.Text = " Destinatari ";
            // 
            // DellAllDestButton
            // 
            this.DellAllDestButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DellAllDestButton.AutoSize = true;
            this.DellAllDestButton.Image = ((System.Drawing.Image)(resources.GetObject("DellAllDestButton.Image")));
            this.DellAllDestButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DellAllDestButton.Location = new System.Drawing.Point(626, 20);
            this.DellAllDestButton.Name = "DellAllDestButton";
            this.DellAllDestButton.Size = new System.Drawing.Size(155, 23);
            this.DellAllDestButton.TabIndex = 151;
            this.DellAllDestButton.Text = " Elimina tutti i destinatari";
            this.DellAllDestButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DellAllDestButton.UseVisualStyleBackColor = true;
            this.DellAllDestButton.Click += new System.EventHandler(this.delAllButton_Click);
            // 
            // addDestLabel
            // 
            this.addDestLabel.AutoSize = true;
            this.addDestLabel.Enabled = false;
            this.addDestLabel.Location = new System.Drawing.Point(11, 24);
            this.addDestLabel.Name = "addDestLabel";
            this.addDestLabel.Size = new System.Drawing.Size(102, 13);
            this.addDestLabel.TabIndex = 150;
            this.addDestLabel.Text = "Aggiungi destinatari:";
            // 
            // addDestButton
            // 
            this.addDestButton.AutoSize = true;
            this.addDestButton.Image = ((System.Drawing.Image)(resources.GetObject("addDestButton.Image")));
            this.addDestButton.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.addDestButton.Location = new System.Drawing.Point(420, 20);
            this.addDestButton.Name = "addDestButton";
            this.addDestButton.Size = new System.Drawing.Size(23, 23);
            this.addDestButton.TabIndex = 149;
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
            "Nuovo destinatario"});
            this.addDestCBox.Location = new System.Drawing.Point(117, 21);
            this.addDestCBox.Name = "addDestCBox";
            this.addDestCBox.Size = new System.Drawing.Size(297, 21);
            this.addDestCBox.TabIndex = 148;
            this.addDestCBox.SelectedIndexChanged += new System.EventHandler(this.addDestCBox_SelectedIndexChanged);
            this.addDestCBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // inviatiLabel
            // 
            this.inviatiLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.inviatiLabel.AutoSize = true;
            this.inviatiLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.inviatiLabel.Location = new System.Drawing.Point(547, 356);
            this.inviatiLabel.Name = "inviatiLabel";
            this.inviatiLabel.Size = new System.Drawing.Size(13, 13);
            this.inviatiLabel.TabIndex = 13;
            this.inviatiLabel.Text = "0";
            this.inviatiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label6.Location = new System.Drawing.Point(503, 356);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Inviati:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // destLabel
            // 
            this.destLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.destLabel.AutoSize = true;
            this.destLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.destLabel.Location = new System.Drawing.Point(722, 356);
            this.destLabel.Name = "destLabel";
            this.destLabel.Size = new System.Drawing.Size(13, 13);
            this.destLabel.TabIndex = 8;
            this.destLabel.Text = "0";
            this.destLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label4.Location = new System.Drawing.Point(625, 356);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(91, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Totale destinatari:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.destDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.destDGView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.destDGView.Location = new System.Drawing.Point(13, 51);
            this.destDGView.Name = "destDGView";
            this.destDGView.RowHeadersVisible = false;
            this.destDGView.RowTemplate.ReadOnly = true;
            this.destDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.destDGView.Size = new System.Drawing.Size(768, 300);
            this.destDGView.TabIndex = 0;
            this.destDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.destDGView_CellClick);
            this.destDGView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.destDGView_CellValueChanged);
            this.destDGView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.destDGView_RowPostPaint);
            // 
            // sediBox
            // 
            this.sediBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sediBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sediBox.FormattingEnabled = true;
            this.sediBox.Location = new System.Drawing.Point(46, 475);
            this.sediBox.Name = "sediBox";
            this.sediBox.Size = new System.Drawing.Size(165, 21);
            this.sediBox.TabIndex = 4;
            // 
            // sedeTitoloLabel
            // 
            this.sedeTitoloLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sedeTitoloLabel.AutoSize = true;
            this.sedeTitoloLabel.Enabled = false;
            this.sedeTitoloLabel.ForeColor = System.Drawing.Color.Black;
            this.sedeTitoloLabel.Location = new System.Drawing.Point(8, 478);
            this.sedeTitoloLabel.Name = "sedeTitoloLabel";
            this.sedeTitoloLabel.Size = new System.Drawing.Size(35, 13);
            this.sedeTitoloLabel.TabIndex = 152;
            this.sedeTitoloLabel.Text = "Sede:";
            // 
            // smsInsert
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.sedeTitoloLabel);
            this.Controls.Add(this.sediBox);
            this.Controls.Add(this.destinatariGBox);
            this.Controls.Add(this.mittenteGBox);
            this.Controls.Add(this.testoGBox);
            this.Name = "smsInsert";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(811, 506);
            this.testoGBox.ResumeLayout(false);
            this.testoGBox.PerformLayout();
            this.mittenteGBox.ResumeLayout(false);
            this.destinatariGBox.ResumeLayout(false);
            this.destinatariGBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.destDGView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
