namespace InfoNido_Admin
{
    partial class WizardVerificaIscrizioneBimbo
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.desc = new System.Windows.Forms.Label();
            this.logo = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chiudiButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.nomeCognomeBox = new System.Windows.Forms.Button();
            this.selezionaButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.error = new System.Windows.Forms.DataGridView();
            this.scheda = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descrizione = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.effetto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.refreshButton = new System.Windows.Forms.Button();
            this.iscrizioneOk = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Location = new System.Drawing.Point(67, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(466, 20);
            this.label1.TabIndex = 11;
            this.label1.Text = "Procedura guidata di verifica dell\'iscrizione di un bambino";
            // 
            // desc
            // 
            this.desc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.desc.Location = new System.Drawing.Point(68, 37);
            this.desc.Name = "desc";
            this.desc.Size = new System.Drawing.Size(482, 32);
            this.desc.TabIndex = 10;
            this.desc.Text = "Questa è una procedura semplificata che consente di verificare la corretta iscriz" +
                "ione di un bambino. La procedura verifica anche la corretta abilitazione di tutti" +
                " i servizi software legati al bambino.";
            // 
            // logo
            // 
            this.logo.Image = global::InfoNido_Admin.WizardVerificaIscrizioneBimboResource.Wizard_big;
            this.logo.Location = new System.Drawing.Point(12, 12);
            this.logo.Name = "logo";
            this.logo.Size = new System.Drawing.Size(50, 50);
            this.logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logo.TabIndex = 9;
            this.logo.TabStop = false;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(7, 132);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(548, 2);
            this.label2.TabIndex = 178;
            // 
            // chiudiButton
            // 
            this.chiudiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chiudiButton.AutoSize = true;
            this.chiudiButton.Image = global::InfoNido_Admin.WizardVerificaIscrizioneBimboResource.Back_small;
            this.chiudiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chiudiButton.Location = new System.Drawing.Point(478, 367);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Padding = new System.Windows.Forms.Padding(2);
            this.chiudiButton.Size = new System.Drawing.Size(72, 34);
            this.chiudiButton.TabIndex = 179;
            this.chiudiButton.Text = "Chiudi";
            this.chiudiButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chiudiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chiudiButton.UseVisualStyleBackColor = true;
            this.chiudiButton.Click += new System.EventHandler(this.chiudiButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(114, 13);
            this.label3.TabIndex = 180;
            this.label3.Text = "Seleziona un bambino:";
            // 
            // nomeCognomeBox
            // 
            this.nomeCognomeBox.AutoEllipsis = true;
            this.nomeCognomeBox.Location = new System.Drawing.Point(129, 99);
            this.nomeCognomeBox.Name = "nomeCognomeBox";
            this.nomeCognomeBox.Size = new System.Drawing.Size(230, 22);
            this.nomeCognomeBox.TabIndex = 182;
            this.nomeCognomeBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.nomeCognomeBox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.nomeCognomeBox.UseVisualStyleBackColor = true;
            this.nomeCognomeBox.Click += new System.EventHandler(this.nomeCognomeBox_Click);
            // 
            // selezionaButton
            // 
            this.selezionaButton.AutoSize = true;
            this.selezionaButton.Image = global::InfoNido_Admin.WizardVerificaIscrizioneBimboResource.Piu_smallp;
            this.selezionaButton.Location = new System.Drawing.Point(365, 99);
            this.selezionaButton.Name = "selezionaButton";
            this.selezionaButton.Size = new System.Drawing.Size(22, 22);
            this.selezionaButton.TabIndex = 181;
            this.selezionaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.selezionaButton.UseVisualStyleBackColor = true;
            this.selezionaButton.Click += new System.EventHandler(this.selezionaButton_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Location = new System.Drawing.Point(7, 357);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(548, 2);
            this.label4.TabIndex = 183;
            // 
            // error
            // 
            this.error.AllowUserToAddRows = false;
            this.error.AllowUserToDeleteRows = false;
            this.error.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.error.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.error.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.error.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.error.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.error.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.error.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.error.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.error.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.error.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.error.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.scheda,
            this.descrizione,
            this.effetto});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.error.DefaultCellStyle = dataGridViewCellStyle4;
            this.error.Location = new System.Drawing.Point(12, 149);
            this.error.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.error.MultiSelect = false;
            this.error.Name = "error";
            this.error.ReadOnly = true;
            this.error.RowHeadersVisible = false;
            this.error.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.error.Size = new System.Drawing.Size(538, 193);
            this.error.TabIndex = 185;
            // 
            // scheda
            // 
            this.scheda.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.scheda.FillWeight = 20F;
            this.scheda.HeaderText = "Scheda";
            this.scheda.Name = "scheda";
            this.scheda.ReadOnly = true;
            // 
            // descrizione
            // 
            this.descrizione.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.descrizione.FillWeight = 40F;
            this.descrizione.HeaderText = "Descrizione";
            this.descrizione.Name = "descrizione";
            this.descrizione.ReadOnly = true;
            // 
            // effetto
            // 
            this.effetto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.effetto.FillWeight = 40F;
            this.effetto.HeaderText = "Effetto sulle funzioni software";
            this.effetto.Name = "effetto";
            this.effetto.ReadOnly = true;
            // 
            // refreshButton
            // 
            this.refreshButton.AutoSize = true;
            this.refreshButton.Image = global::InfoNido_Admin.WizardVerificaIscrizioneBimboResource.RotateRight_smallp;
            this.refreshButton.Location = new System.Drawing.Point(393, 99);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(22, 22);
            this.refreshButton.TabIndex = 186;
            this.refreshButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // iscrizioneOk
            // 
            this.iscrizioneOk.AutoSize = true;
            this.iscrizioneOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.iscrizioneOk.ForeColor = System.Drawing.Color.Gray;
            this.iscrizioneOk.Location = new System.Drawing.Point(12, 149);
            this.iscrizioneOk.Name = "iscrizioneOk";
            this.iscrizioneOk.Size = new System.Drawing.Size(448, 20);
            this.iscrizioneOk.TabIndex = 187;
            this.iscrizioneOk.Text = "Bambino iscritto correttamente. Nessun avviso rilevato.";
            this.iscrizioneOk.Visible = false;
            // 
            // WizardVerificaIscrizioneBimbo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 413);
            this.Controls.Add(this.iscrizioneOk);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.error);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.nomeCognomeBox);
            this.Controls.Add(this.selezionaButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chiudiButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.desc);
            this.Controls.Add(this.logo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "WizardVerificaIscrizioneBimbo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Verifica irregolarità iscrizione bambino";
            this.Shown += new System.EventHandler(this.WizardVerificaIscrizioneBimbo_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label desc;
        private System.Windows.Forms.PictureBox logo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button chiudiButton;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.Button nomeCognomeBox;
        private System.Windows.Forms.Button selezionaButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridView error;
        private System.Windows.Forms.DataGridViewTextBoxColumn scheda;
        private System.Windows.Forms.DataGridViewTextBoxColumn descrizione;
        private System.Windows.Forms.DataGridViewTextBoxColumn effetto;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Label iscrizioneOk;

        //Componenti operativi
        InfoNido.InfoNidoDB database;
    }
}
