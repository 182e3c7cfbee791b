namespace InfoNido_Admin
{
    partial class ElenchiEdit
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElenchiEdit));
            this.righeDataGrid = new System.Windows.Forms.DataGridView();
            this.cancellaRigaButton = new System.Windows.Forms.Button();
            this.aggiungiRigaButton = new System.Windows.Forms.Button();
            this.chiudiButton = new System.Windows.Forms.Button();
            this.salvaButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.righeDataGrid)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // righeDataGrid
            // 
            this.righeDataGrid.AllowUserToAddRows = false;
            this.righeDataGrid.AllowUserToDeleteRows = false;
            this.righeDataGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.righeDataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.righeDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.righeDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.righeDataGrid.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.righeDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.righeDataGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.righeDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.righeDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.righeDataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.righeDataGrid.Location = new System.Drawing.Point(13, 26);
            this.righeDataGrid.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.righeDataGrid.MultiSelect = false;
            this.righeDataGrid.Name = "righeDataGrid";
            this.righeDataGrid.RowHeadersVisible = false;
            this.righeDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.righeDataGrid.Size = new System.Drawing.Size(302, 256);
            this.righeDataGrid.TabIndex = 66;
            this.righeDataGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.righeDataGridView_EditingControlShowing);
            // 
            // cancellaRigaButton
            // 
            this.cancellaRigaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancellaRigaButton.AutoSize = true;
            this.cancellaRigaButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaRigaButton.Image")));
            this.cancellaRigaButton.Location = new System.Drawing.Point(321, 54);
            this.cancellaRigaButton.Name = "cancellaRigaButton";
            this.cancellaRigaButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaRigaButton.TabIndex = 67;
            this.cancellaRigaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaRigaButton.UseVisualStyleBackColor = true;
            this.cancellaRigaButton.Click += new System.EventHandler(this.cancellaRigaButton_Click);
            // 
            // aggiungiRigaButton
            // 
            this.aggiungiRigaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aggiungiRigaButton.AutoSize = true;
            this.aggiungiRigaButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiRigaButton.Image")));
            this.aggiungiRigaButton.Location = new System.Drawing.Point(321, 26);
            this.aggiungiRigaButton.Name = "aggiungiRigaButton";
            this.aggiungiRigaButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiRigaButton.TabIndex = 68;
            this.aggiungiRigaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiRigaButton.UseVisualStyleBackColor = true;
            this.aggiungiRigaButton.Click += new System.EventHandler(this.aggiungiRigaButton_Click);
            // 
            // chiudiButton
            // 
            this.chiudiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chiudiButton.AutoSize = true;
            this.chiudiButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.chiudiButton.Image = ((System.Drawing.Image)(resources.GetObject("chiudiButton.Image")));
            this.chiudiButton.Location = new System.Drawing.Point(293, 322);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Size = new System.Drawing.Size(75, 30);
            this.chiudiButton.TabIndex = 70;
            this.chiudiButton.Text = "Chiudi";
            this.chiudiButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chiudiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chiudiButton.UseVisualStyleBackColor = true;
            this.chiudiButton.Click += new System.EventHandler(this.chiudiButton_Click);
            // 
            // salvaButton
            // 
            this.salvaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.salvaButton.AutoSize = true;
            this.salvaButton.Image = ((System.Drawing.Image)(resources.GetObject("salvaButton.Image")));
            this.salvaButton.Location = new System.Drawing.Point(212, 322);
            this.salvaButton.Name = "salvaButton";
            this.salvaButton.Size = new System.Drawing.Size(75, 30);
            this.salvaButton.TabIndex = 69;
            this.salvaButton.Text = "Salva";
            this.salvaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.salvaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.salvaButton.UseVisualStyleBackColor = true;
            this.salvaButton.Click += new System.EventHandler(this.salvaButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.righeDataGrid);
            this.groupBox1.Controls.Add(this.aggiungiRigaButton);
            this.groupBox1.Controls.Add(this.cancellaRigaButton);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox1.Size = new System.Drawing.Size(356, 298);
            this.groupBox1.TabIndex = 71;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Modifica elenco ";
            // 
            // ElenchiEdit
            // 
            this.AcceptButton = this.salvaButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.chiudiButton;
            this.ClientSize = new System.Drawing.Size(380, 364);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chiudiButton);
            this.Controls.Add(this.salvaButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ElenchiEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Elenco ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ElenchiEdit_FormClosing);
            this.Load += new System.EventHandler(this.ElenchiEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.righeDataGrid)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView righeDataGrid;
        private System.Windows.Forms.Button cancellaRigaButton;
        private System.Windows.Forms.Button aggiungiRigaButton;
        private System.Windows.Forms.Button chiudiButton;
        private System.Windows.Forms.Button salvaButton;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
