namespace InfoNido_Admin
{
    partial class TotPresenzeServiziView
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.report = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mex = new System.Windows.Forms.Label();
            this.totale = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.stampaButton = new System.Windows.Forms.Button();
            this.ivaLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.report)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // report
            // 
            this.report.AllowUserToAddRows = false;
            this.report.AllowUserToDeleteRows = false;
            this.report.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.report.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.report.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.report.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.report.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.report.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.report.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.report.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.report.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.report.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.report.DefaultCellStyle = dataGridViewCellStyle2;
            this.report.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.report.Location = new System.Drawing.Point(12, 78);
            this.report.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.report.MultiSelect = false;
            this.report.Name = "report";
            this.report.ReadOnly = true;
            this.report.RowHeadersVisible = false;
            this.report.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.report.Size = new System.Drawing.Size(584, 290);
            this.report.TabIndex = 26;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "Totale:";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.mex);
            this.panel1.Controls.Add(this.totale);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(608, 65);
            this.panel1.TabIndex = 28;
            // 
            // mex
            // 
            this.mex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mex.AutoEllipsis = true;
            this.mex.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mex.ForeColor = System.Drawing.Color.DimGray;
            this.mex.Location = new System.Drawing.Point(8, 11);
            this.mex.Name = "mex";
            this.mex.Size = new System.Drawing.Size(588, 18);
            this.mex.TabIndex = 29;
            this.mex.Text = "Totale presenze/servizi di ... dal ... al ...";
            // 
            // totale
            // 
            this.totale.AutoSize = true;
            this.totale.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.totale.ForeColor = System.Drawing.Color.DarkRed;
            this.totale.Location = new System.Drawing.Point(54, 39);
            this.totale.Name = "totale";
            this.totale.Size = new System.Drawing.Size(43, 13);
            this.totale.TabIndex = 28;
            this.totale.Text = "€ 0,00";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.AutoSize = true;
            this.okButton.Image = global::InfoNido_Admin.Properties.Resources.Conferma_small;
            this.okButton.Location = new System.Drawing.Point(535, 377);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(61, 30);
            this.okButton.TabIndex = 54;
            this.okButton.Text = "OK";
            this.okButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // stampaButton
            // 
            this.stampaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.stampaButton.AutoSize = true;
            this.stampaButton.Image = global::InfoNido_Admin.Properties.Resources.Stampe_small;
            this.stampaButton.Location = new System.Drawing.Point(445, 377);
            this.stampaButton.Name = "stampaButton";
            this.stampaButton.Size = new System.Drawing.Size(84, 30);
            this.stampaButton.TabIndex = 55;
            this.stampaButton.Text = "Stampa";
            this.stampaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.stampaButton.UseVisualStyleBackColor = true;
            this.stampaButton.Click += new System.EventHandler(this.stampaButton_Click);
            // 
            // ivaLabel
            // 
            this.ivaLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivaLabel.AutoSize = true;
            this.ivaLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ivaLabel.Location = new System.Drawing.Point(12, 374);
            this.ivaLabel.Name = "ivaLabel";
            this.ivaLabel.Size = new System.Drawing.Size(254, 13);
            this.ivaLabel.TabIndex = 56;
            this.ivaLabel.Text = "I prezzi in tabella sono da intedersi Iva $$$% esclusa";
            this.ivaLabel.Visible = false;
            // 
            // TotPresenzeServiziView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 419);
            this.Controls.Add(this.ivaLabel);
            this.Controls.Add(this.stampaButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.report);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(624, 457);
            this.Name = "TotPresenzeServiziView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Visualizza totale presenze/servizi/ricariche";
            this.Shown += new System.EventHandler(this.TotPresenzeView_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.report)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        

        #endregion

        private System.Windows.Forms.DataGridView report;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label totale;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label mex;
        private System.Windows.Forms.Button stampaButton;
        private System.Windows.Forms.Label ivaLabel;
    }
}
