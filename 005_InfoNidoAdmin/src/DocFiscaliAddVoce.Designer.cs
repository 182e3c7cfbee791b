namespace InfoNido_Admin
{
    partial class DocFiscaliAddVoce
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocFiscaliAddVoce));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bambino = new System.Windows.Forms.Button();
            this.aggiungiBambinoButton = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pagBambinoRButton = new System.Windows.Forms.RadioButton();
            this.voceGenericaRButton = new System.Windows.Forms.RadioButton();
            this.pagGroupBox = new System.Windows.Forms.GroupBox();
            this.pagamentiDataGrid = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.intestatarioID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.periodo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.totali = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataPagamento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pagato = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipoCoBox = new System.Windows.Forms.ComboBox();
            this.backButton = new System.Windows.Forms.Button();
            this.selezionaButton = new System.Windows.Forms.Button();
            this.pagGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pagamentiDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // bambino
            // 
            this.bambino.AutoEllipsis = true;
            this.bambino.Enabled = false;
            this.bambino.Location = new System.Drawing.Point(108, 32);
            this.bambino.Name = "bambino";
            this.bambino.Size = new System.Drawing.Size(194, 22);
            this.bambino.TabIndex = 95;
            this.bambino.Text = "(dato)";
            this.bambino.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bambino.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bambino.UseVisualStyleBackColor = true;
            this.bambino.Click += new System.EventHandler(this.bambino_Click);
            // 
            // aggiungiBambinoButton
            // 
            this.aggiungiBambinoButton.AutoSize = true;
            this.aggiungiBambinoButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiBambinoButton.Image")));
            this.aggiungiBambinoButton.Location = new System.Drawing.Point(308, 32);
            this.aggiungiBambinoButton.Name = "aggiungiBambinoButton";
            this.aggiungiBambinoButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiBambinoButton.TabIndex = 96;
            this.aggiungiBambinoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiBambinoButton.UseVisualStyleBackColor = true;
            this.aggiungiBambinoButton.Click += new System.EventHandler(this.aggiungiBambinoButton_Click);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(54, 37);
            this.label29.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(51, 13);
            this.label29.TabIndex = 97;
            this.label29.Text = "Bambino:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 98;
            this.label2.Text = "Modulo/Servizio:";
            // 
            // pagBambinoRButton
            // 
            this.pagBambinoRButton.AutoSize = true;
            this.pagBambinoRButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pagBambinoRButton.Location = new System.Drawing.Point(25, 44);
            this.pagBambinoRButton.Name = "pagBambinoRButton";
            this.pagBambinoRButton.Size = new System.Drawing.Size(139, 17);
            this.pagBambinoRButton.TabIndex = 101;
            this.pagBambinoRButton.TabStop = true;
            this.pagBambinoRButton.Text = "Pagamento bambino";
            this.pagBambinoRButton.UseVisualStyleBackColor = true;
            this.pagBambinoRButton.CheckedChanged += new System.EventHandler(this.pagBambinoRButton_CheckedChanged);
            // 
            // voceGenericaRButton
            // 
            this.voceGenericaRButton.AutoSize = true;
            this.voceGenericaRButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.voceGenericaRButton.Location = new System.Drawing.Point(25, 19);
            this.voceGenericaRButton.Name = "voceGenericaRButton";
            this.voceGenericaRButton.Size = new System.Drawing.Size(107, 17);
            this.voceGenericaRButton.TabIndex = 102;
            this.voceGenericaRButton.TabStop = true;
            this.voceGenericaRButton.Text = "Voce generica";
            this.voceGenericaRButton.UseVisualStyleBackColor = true;
            // 
            // pagGroupBox
            // 
            this.pagGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pagGroupBox.Controls.Add(this.pagamentiDataGrid);
            this.pagGroupBox.Controls.Add(this.tipoCoBox);
            this.pagGroupBox.Controls.Add(this.bambino);
            this.pagGroupBox.Controls.Add(this.label29);
            this.pagGroupBox.Controls.Add(this.aggiungiBambinoButton);
            this.pagGroupBox.Controls.Add(this.label2);
            this.pagGroupBox.Location = new System.Drawing.Point(13, 47);
            this.pagGroupBox.Name = "pagGroupBox";
            this.pagGroupBox.Size = new System.Drawing.Size(532, 363);
            this.pagGroupBox.TabIndex = 103;
            this.pagGroupBox.TabStop = false;
            this.pagGroupBox.Text = "       ";
            // 
            // pagamentiDataGrid
            // 
            this.pagamentiDataGrid.AllowUserToAddRows = false;
            this.pagamentiDataGrid.AllowUserToDeleteRows = false;
            this.pagamentiDataGrid.AllowUserToResizeRows = false;
            this.pagamentiDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pagamentiDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.pagamentiDataGrid.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.pagamentiDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pagamentiDataGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedHorizontal;
            this.pagamentiDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.pagamentiDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pagamentiDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.intestatarioID,
            this.periodo,
            this.tipo,
            this.qta,
            this.totali,
            this.dataPagamento,
            this.pagato,
            this.note});
            this.pagamentiDataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.pagamentiDataGrid.Location = new System.Drawing.Point(19, 98);
            this.pagamentiDataGrid.Margin = new System.Windows.Forms.Padding(10);
            this.pagamentiDataGrid.MultiSelect = false;
            this.pagamentiDataGrid.Name = "pagamentiDataGrid";
            this.pagamentiDataGrid.RowHeadersVisible = false;
            this.pagamentiDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.pagamentiDataGrid.Size = new System.Drawing.Size(493, 247);
            this.pagamentiDataGrid.TabIndex = 107;
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ID.Visible = false;
            // 
            // intestatarioID
            // 
            this.intestatarioID.HeaderText = "intestatarioID";
            this.intestatarioID.Name = "intestatarioID";
            this.intestatarioID.Visible = false;
            // 
            // periodo
            // 
            this.periodo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.periodo.DefaultCellStyle = dataGridViewCellStyle1;
            this.periodo.FillWeight = 406.0914F;
            this.periodo.HeaderText = "Periodo";
            this.periodo.MaxInputLength = 10;
            this.periodo.MinimumWidth = 135;
            this.periodo.Name = "periodo";
            this.periodo.ReadOnly = true;
            this.periodo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.periodo.Width = 135;
            // 
            // tipo
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.tipo.DefaultCellStyle = dataGridViewCellStyle2;
            this.tipo.HeaderText = "Tipo / Intestatario";
            this.tipo.Name = "tipo";
            this.tipo.ReadOnly = true;
            this.tipo.Visible = false;
            // 
            // qta
            // 
            this.qta.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.qta.DefaultCellStyle = dataGridViewCellStyle3;
            this.qta.FillWeight = 65.86581F;
            this.qta.HeaderText = "Q.tà";
            this.qta.MinimumWidth = 50;
            this.qta.Name = "qta";
            this.qta.ReadOnly = true;
            this.qta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.qta.Width = 50;
            // 
            // totali
            // 
            this.totali.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            this.totali.DefaultCellStyle = dataGridViewCellStyle4;
            this.totali.FillWeight = 65.86581F;
            this.totali.HeaderText = "Totali (€)";
            this.totali.MinimumWidth = 80;
            this.totali.Name = "totali";
            this.totali.ReadOnly = true;
            this.totali.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.totali.Width = 80;
            // 
            // dataPagamento
            // 
            this.dataPagamento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.NullValue = null;
            this.dataPagamento.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataPagamento.FillWeight = 65.86581F;
            this.dataPagamento.HeaderText = "Data pag.";
            this.dataPagamento.MinimumWidth = 75;
            this.dataPagamento.Name = "dataPagamento";
            this.dataPagamento.ReadOnly = true;
            this.dataPagamento.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataPagamento.Visible = false;
            this.dataPagamento.Width = 75;
            // 
            // pagato
            // 
            this.pagato.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.NullValue = false;
            this.pagato.DefaultCellStyle = dataGridViewCellStyle6;
            this.pagato.FillWeight = 65.86581F;
            this.pagato.HeaderText = "P";
            this.pagato.MinimumWidth = 20;
            this.pagato.Name = "pagato";
            this.pagato.Visible = false;
            this.pagato.Width = 20;
            // 
            // note
            // 
            this.note.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.note.DefaultCellStyle = dataGridViewCellStyle7;
            this.note.FillWeight = 65.86581F;
            this.note.HeaderText = "Note";
            this.note.Name = "note";
            this.note.ReadOnly = true;
            this.note.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tipoCoBox
            // 
            this.tipoCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tipoCoBox.FormattingEnabled = true;
            this.tipoCoBox.Location = new System.Drawing.Point(109, 60);
            this.tipoCoBox.Name = "tipoCoBox";
            this.tipoCoBox.Size = new System.Drawing.Size(220, 21);
            this.tipoCoBox.TabIndex = 106;
            this.tipoCoBox.SelectedIndexChanged += new System.EventHandler(this.tipoCoBox_SelectedIndexChanged);
            this.tipoCoBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backButton.AutoSize = true;
            this.backButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
            this.backButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.backButton.Location = new System.Drawing.Point(370, 439);
            this.backButton.Name = "backButton";
            this.backButton.Padding = new System.Windows.Forms.Padding(2);
            this.backButton.Size = new System.Drawing.Size(78, 34);
            this.backButton.TabIndex = 105;
            this.backButton.Text = "Indietro";
            this.backButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.backButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // selezionaButton
            // 
            this.selezionaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.selezionaButton.AutoSize = true;
            this.selezionaButton.Image = global::InfoNido_Admin.Properties.Resources.Conferma_small;
            this.selezionaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.selezionaButton.Location = new System.Drawing.Point(454, 439);
            this.selezionaButton.Name = "selezionaButton";
            this.selezionaButton.Padding = new System.Windows.Forms.Padding(2);
            this.selezionaButton.Size = new System.Drawing.Size(89, 34);
            this.selezionaButton.TabIndex = 104;
            this.selezionaButton.Text = "Seleziona";
            this.selezionaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.selezionaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.selezionaButton.UseVisualStyleBackColor = true;
            this.selezionaButton.Click += new System.EventHandler(this.selezionaButton_Click);
            // 
            // DocFiscaliAddVoce
            // 
            this.AcceptButton = this.selezionaButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 485);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.selezionaButton);
            this.Controls.Add(this.voceGenericaRButton);
            this.Controls.Add(this.pagBambinoRButton);
            this.Controls.Add(this.pagGroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(500, 500);
            this.Name = "DocFiscaliAddVoce";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aggiungi voce";
            this.pagGroupBox.ResumeLayout(false);
            this.pagGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pagamentiDataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bambino;
        private System.Windows.Forms.Button aggiungiBambinoButton;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton pagBambinoRButton;
        private System.Windows.Forms.RadioButton voceGenericaRButton;
        private System.Windows.Forms.GroupBox pagGroupBox;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button selezionaButton;
        private System.Windows.Forms.ComboBox tipoCoBox;
        private System.Windows.Forms.DataGridView pagamentiDataGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn intestatarioID;
        private System.Windows.Forms.DataGridViewTextBoxColumn periodo;
        private System.Windows.Forms.DataGridViewTextBoxColumn tipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn qta;
        private System.Windows.Forms.DataGridViewTextBoxColumn totali;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataPagamento;
        private System.Windows.Forms.DataGridViewCheckBoxColumn pagato;
        private System.Windows.Forms.DataGridViewTextBoxColumn note;
    }
}
