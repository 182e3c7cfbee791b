namespace InfoMaterna_Edu
{
    partial class AutoCompleteUC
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

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuDGView = new System.Windows.Forms.DataGridView();
            this.menu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.titoloACLabel = new System.Windows.Forms.Label();
            this.nessunMenuLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.menuDGView)).BeginInit();
            this.SuspendLayout();
            // 
            // menuDGView
            // 
            this.menuDGView.AllowUserToAddRows = false;
            this.menuDGView.AllowUserToDeleteRows = false;
            this.menuDGView.AllowUserToOrderColumns = true;
            this.menuDGView.AllowUserToResizeColumns = false;
            this.menuDGView.AllowUserToResizeRows = false;
            this.menuDGView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.menuDGView.BackgroundColor = System.Drawing.Color.White;
            this.menuDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.menuDGView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedHorizontal;
            this.menuDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.menuDGView.ColumnHeadersVisible = false;
            this.menuDGView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.menu});
            this.menuDGView.Location = new System.Drawing.Point(3, 30);
            this.menuDGView.Name = "menuDGView";
            this.menuDGView.RowHeadersVisible = false;
            this.menuDGView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.menuDGView.RowTemplate.Height = 20;
            this.menuDGView.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.menuDGView.Size = new System.Drawing.Size(194, 21);
            this.menuDGView.TabIndex = 56;
            this.menuDGView.DragOver += new System.Windows.Forms.DragEventHandler(this.menuDGView_DragOver);
            this.menuDGView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.menuDGView_MouseDown);
            this.menuDGView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.menuDGView_MouseMove);
            // 
            // menu
            // 
            this.menu.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.menu.HeaderText = "Menu";
            this.menu.Name = "menu";
            this.menu.ReadOnly = true;
            // 
            // titoloACLabel
            // 
            this.titoloACLabel.BackColor = System.Drawing.Color.Transparent;
            this.titoloACLabel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titoloACLabel.ForeColor = System.Drawing.Color.Black;
            this.titoloACLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.titoloACLabel.Location = new System.Drawing.Point(3, 2);
            this.titoloACLabel.Name = "titoloACLabel";
            this.titoloACLabel.Size = new System.Drawing.Size(157, 23);
            this.titoloACLabel.TabIndex = 57;
            this.titoloACLabel.Text = "Menu cucina";
            this.titoloACLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nessunMenuLabel
            // 
            this.nessunMenuLabel.AutoSize = true;
            this.nessunMenuLabel.BackColor = System.Drawing.Color.White;
            this.nessunMenuLabel.Location = new System.Drawing.Point(4, 35);
            this.nessunMenuLabel.Name = "nessunMenuLabel";
            this.nessunMenuLabel.Size = new System.Drawing.Size(138, 13);
            this.nessunMenuLabel.TabIndex = 58;
            this.nessunMenuLabel.Text = "Non è presente alcun menu";
            // 
            // AutoCompleteUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.nessunMenuLabel);
            this.Controls.Add(this.titoloACLabel);
            this.Controls.Add(this.menuDGView);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AutoCompleteUC";
            this.Size = new System.Drawing.Size(200, 53);
            this.Tag = "";
            ((System.ComponentModel.ISupportInitialize)(this.menuDGView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView menuDGView;
        private System.Windows.Forms.DataGridViewTextBoxColumn menu;
        private System.Windows.Forms.Label titoloACLabel;
        private System.Windows.Forms.Label nessunMenuLabel;
    }
}
