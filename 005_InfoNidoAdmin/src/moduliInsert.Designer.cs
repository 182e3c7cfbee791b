namespace InfoNido_Admin
{
    partial class moduliInsert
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(moduliInsert));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelGenerali = new System.Windows.Forms.Panel();
            this.nome = new System.Windows.Forms.TextBox();
            this.obsoleto = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.descrizione = new System.Windows.Forms.TextBox();
            this.iva = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.sediBox = new InfoAsiloComponents.SediBox();
            this.labelSedi = new System.Windows.Forms.Label();
            this.prezziGroupBox = new System.Windows.Forms.GroupBox();
            this.centriCosto = new InfoAsiloComponents.CentriCostoBox();
            this.modalita = new System.Windows.Forms.ComboBox();
            this.descDF = new System.Windows.Forms.TextBox();
            this.periodicita = new System.Windows.Forms.ComboBox();
            this.descDFLabel = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.llBase = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.tipo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tipologiaCoBox = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.fasceViewInsert = new InfoAsiloComponents.moduliViewInsert();
            this.groupBox1.SuspendLayout();
            this.panelGenerali.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iva)).BeginInit();
            this.prezziGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panelGenerali);
            this.groupBox1.Controls.Add(this.sediBox);
            this.groupBox1.Controls.Add(this.labelSedi);
            this.groupBox1.Location = new System.Drawing.Point(11, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(348, 129);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Generali ";
            // 
            // panelGenerali
            // 
            this.panelGenerali.Controls.Add(this.nome);
            this.panelGenerali.Controls.Add(this.obsoleto);
            this.panelGenerali.Controls.Add(this.label5);
            this.panelGenerali.Controls.Add(this.descrizione);
            this.panelGenerali.Controls.Add(this.iva);
            this.panelGenerali.Controls.Add(this.label2);
            this.panelGenerali.Controls.Add(this.label3);
            this.panelGenerali.Location = new System.Drawing.Point(6, 16);
            this.panelGenerali.Name = "panelGenerali";
            this.panelGenerali.Size = new System.Drawing.Size(336, 103);
            this.panelGenerali.TabIndex = 135;
            // 
            // nome
            // 
            this.nome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.nome.BackColor = System.Drawing.SystemColors.Window;
            this.nome.Location = new System.Drawing.Point(72, 3);
            this.nome.MaxLength = 200;
            this.nome.Name = "nome";
            this.nome.Size = new System.Drawing.Size(243, 20);
            this.nome.TabIndex = 1;
            this.nome.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // obsoleto
            // 
            this.obsoleto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.obsoleto.AutoSize = true;
            this.obsoleto.Location = new System.Drawing.Point(212, 85);
            this.obsoleto.Name = "obsoleto";
            this.obsoleto.Size = new System.Drawing.Size(104, 17);
            this.obsoleto.TabIndex = 3;
            this.obsoleto.Text = "Modulo obsoleto";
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
            this.label5.TabIndex = 134;
            this.label5.Text = "Iva (%):";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // descrizione
            // 
            this.descrizione.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.descrizione.Location = new System.Drawing.Point(72, 29);
            this.descrizione.MaxLength = 1000;
            this.descrizione.Multiline = true;
            this.descrizione.Name = "descrizione";
            this.descrizione.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.descrizione.Size = new System.Drawing.Size(243, 46);
            this.descrizione.TabIndex = 2;
            this.descrizione.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // iva
            // 
            this.iva.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.iva.Location = new System.Drawing.Point(72, 81);
            this.iva.Name = "iva";
            this.iva.Size = new System.Drawing.Size(54, 20);
            this.iva.TabIndex = 12;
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
            // sediBox
            // 
            this.sediBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sediBox.FormattingEnabled = true;
            this.sediBox.Location = new System.Drawing.Point(78, 98);
            this.sediBox.Name = "sediBox";
            this.sediBox.Size = new System.Drawing.Size(243, 21);
            this.sediBox.TabIndex = 14;
            this.sediBox.TabStop = false;
            this.sediBox.SelectionChangeCommitted += new System.EventHandler(this.sediBox_SelectionChangeCommitted);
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
            this.labelSedi.TabIndex = 135;
            this.labelSedi.Text = "Sede:";
            this.labelSedi.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // prezziGroupBox
            // 
            this.prezziGroupBox.Controls.Add(this.centriCosto);
            this.prezziGroupBox.Controls.Add(this.modalita);
            this.prezziGroupBox.Controls.Add(this.descDF);
            this.prezziGroupBox.Controls.Add(this.periodicita);
            this.prezziGroupBox.Controls.Add(this.descDFLabel);
            this.prezziGroupBox.Controls.Add(this.label9);
            this.prezziGroupBox.Controls.Add(this.llBase);
            this.prezziGroupBox.Controls.Add(this.label7);
            this.prezziGroupBox.Location = new System.Drawing.Point(365, 11);
            this.prezziGroupBox.Name = "prezziGroupBox";
            this.prezziGroupBox.Size = new System.Drawing.Size(325, 129);
            this.prezziGroupBox.TabIndex = 1;
            this.prezziGroupBox.TabStop = false;
            this.prezziGroupBox.Text = " Dati contrattuali e fiscali ";
            // 
            // centriCosto
            // 
            this.centriCosto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.centriCosto.FormattingEnabled = true;
            this.centriCosto.Location = new System.Drawing.Point(98, 99);
            this.centriCosto.Name = "centriCosto";
            this.centriCosto.Size = new System.Drawing.Size(187, 21);
            this.centriCosto.TabIndex = 172;
            // 
            // modalita
            // 
            this.modalita.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modalita.FormattingEnabled = true;
            this.modalita.Location = new System.Drawing.Point(197, 72);
            this.modalita.Name = "modalita";
            this.modalita.Size = new System.Drawing.Size(88, 21);
            this.modalita.TabIndex = 167;
            this.modalita.SelectionChangeCommitted += new System.EventHandler(this.boxes_SelectionChangeCommitted);
            this.modalita.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // descDF
            // 
            this.descDF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.descDF.Location = new System.Drawing.Point(98, 20);
            this.descDF.MaxLength = 1000;
            this.descDF.Multiline = true;
            this.descDF.Name = "descDF";
            this.descDF.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.descDF.Size = new System.Drawing.Size(189, 46);
            this.descDF.TabIndex = 144;
            // 
            // periodicita
            // 
            this.periodicita.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.periodicita.FormattingEnabled = true;
            this.periodicita.Location = new System.Drawing.Point(98, 72);
            this.periodicita.Name = "periodicita";
            this.periodicita.Size = new System.Drawing.Size(93, 21);
            this.periodicita.TabIndex = 164;
            this.periodicita.SelectionChangeCommitted += new System.EventHandler(this.boxes_SelectionChangeCommitted);
            this.periodicita.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // descDFLabel
            // 
            this.descDFLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descDFLabel.Location = new System.Drawing.Point(7, 23);
            this.descDFLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.descDFLabel.Name = "descDFLabel";
            this.descDFLabel.Size = new System.Drawing.Size(88, 26);
            this.descDFLabel.TabIndex = 145;
            this.descDFLabel.Text = "Desc. doc. fiscali\r\nprezzo ricarica:";
            this.descDFLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(18, 102);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 13);
            this.label9.TabIndex = 166;
            this.label9.Text = "Centri di costo:";
            // 
            // llBase
            // 
            this.llBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llBase.Image = ((System.Drawing.Image)(resources.GetObject("llBase.Image")));
            this.llBase.Location = new System.Drawing.Point(293, 19);
            this.llBase.Name = "llBase";
            this.llBase.Size = new System.Drawing.Size(23, 23);
            this.llBase.TabIndex = 159;
            this.llBase.Tag = "base";
            this.llBase.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.llBase.UseVisualStyleBackColor = true;
            this.llBase.Click += new System.EventHandler(this.llButton_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(43, 75);
            this.label7.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 13);
            this.label7.TabIndex = 165;
            this.label7.Text = "Addebito:";
            // 
            // tipo
            // 
            this.tipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tipo.FormattingEnabled = true;
            this.tipo.Items.AddRange(new object[] {
            "Anticipi-Ritardi",
            "Orario"});
            this.tipo.Location = new System.Drawing.Point(338, 154);
            this.tipo.Name = "tipo";
            this.tipo.Size = new System.Drawing.Size(138, 21);
            this.tipo.TabIndex = 4;
            this.tipo.SelectedIndexChanged += new System.EventHandler(this.tipo_SelectedIndexChanged);
            this.tipo.SelectionChangeCommitted += new System.EventHandler(this.tipo_SelectionChangeCommitted);
            this.tipo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(280, 157);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Addebito:";
            // 
            // tipologiaCoBox
            // 
            this.tipologiaCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tipologiaCoBox.FormattingEnabled = true;
            this.tipologiaCoBox.Items.AddRange(new object[] {
            "Standard",
            "Su ricarica"});
            this.tipologiaCoBox.Location = new System.Drawing.Point(73, 154);
            this.tipologiaCoBox.Name = "tipologiaCoBox";
            this.tipologiaCoBox.Size = new System.Drawing.Size(187, 21);
            this.tipologiaCoBox.TabIndex = 6;
            this.tipologiaCoBox.SelectedIndexChanged += new System.EventHandler(this.tipologiaCoBox_SelectedIndexChanged);
            this.tipologiaCoBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(14, 157);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 13);
            this.label11.TabIndex = 5;
            this.label11.Text = "Tipologia:";
            // 
            // fasceViewInsert
            // 
            this.fasceViewInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fasceViewInsert.Location = new System.Drawing.Point(8, 180);
            this.fasceViewInsert.Name = "fasceViewInsert";
            this.fasceViewInsert.Size = new System.Drawing.Size(685, 275);
            this.fasceViewInsert.TabIndex = 13;
            // 
            // moduliInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tipologiaCoBox);
            this.Controls.Add(this.prezziGroupBox);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tipo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.fasceViewInsert);
            this.Name = "moduliInsert";
            this.Size = new System.Drawing.Size(701, 461);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelGenerali.ResumeLayout(false);
            this.panelGenerali.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iva)).EndInit();
            this.prezziGroupBox.ResumeLayout(false);
            this.prezziGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox nome;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox descrizione;
        private System.Windows.Forms.CheckBox obsoleto;
        private System.Windows.Forms.GroupBox prezziGroupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox tipo;
        private System.Windows.Forms.NumericUpDown iva;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox tipologiaCoBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox descDF;
        private System.Windows.Forms.Label descDFLabel;
        private System.Windows.Forms.Button llBase;
        private InfoAsiloComponents.moduliViewInsert fasceViewInsert;
        private System.Windows.Forms.ComboBox modalita;
        private System.Windows.Forms.ComboBox periodicita;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private InfoAsiloComponents.CentriCostoBox centriCosto;
        private System.Windows.Forms.Panel panelGenerali;
        private InfoAsiloComponents.SediBox sediBox;
        private System.Windows.Forms.Label labelSedi;
    }
}
