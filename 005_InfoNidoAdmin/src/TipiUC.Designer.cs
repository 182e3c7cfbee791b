namespace InfoNido_Admin {
    partial class TipiUC {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.tipiDGView = new System.Windows.Forms.DataGridView();
            this.searchTBox = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.eliminaButton = new System.Windows.Forms.Button();
            this.salvaButton = new System.Windows.Forms.Button();
            this.infoLabel = new System.Windows.Forms.Label();
            this.editTBox = new System.Windows.Forms.TextBox();
            this.modificaRButton = new System.Windows.Forms.RadioButton();
            this.nuovoRButton = new System.Windows.Forms.RadioButton();
            this.editPanel = new System.Windows.Forms.Panel();
            this.editButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tipiDGView)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.editPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tipiDGView
            // 
            this.tipiDGView.AllowDrop = true;
            this.tipiDGView.AllowUserToAddRows = false;
            this.tipiDGView.AllowUserToDeleteRows = false;
            this.tipiDGView.AllowUserToResizeColumns = false;
            this.tipiDGView.AllowUserToResizeRows = false;
            this.tipiDGView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tipiDGView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.tipiDGView.BackgroundColor = System.Drawing.Color.White;
            this.tipiDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tipiDGView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedHorizontal;
            this.tipiDGView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.tipiDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tipiDGView.ColumnHeadersVisible = false;
            this.tipiDGView.EnableHeadersVisualStyles = false;
            this.tipiDGView.Location = new System.Drawing.Point(3, 29);
            this.tipiDGView.Name = "tipiDGView";
            this.tipiDGView.ReadOnly = true;
            this.tipiDGView.RowHeadersVisible = false;
            this.tipiDGView.RowTemplate.Height = 20;
            this.tipiDGView.RowTemplate.ReadOnly = true;
            this.tipiDGView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tipiDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tipiDGView.Size = new System.Drawing.Size(194, 316);
            this.tipiDGView.StandardTab = true;
            this.tipiDGView.TabIndex = 1;
            this.tipiDGView.TabStop = false;
            this.tipiDGView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tipiDGView_MouseDown);
            this.tipiDGView.DragOver += new System.Windows.Forms.DragEventHandler(this.tipiDGView_DragOver);
            this.tipiDGView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tipiDGView_MouseMove);
            this.tipiDGView.SelectionChanged += new System.EventHandler(this.tipiDGView_SelectionChanged);
            // 
            // searchTBox
            // 
            this.searchTBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.searchTBox.ForeColor = System.Drawing.SystemColors.GrayText;
            this.searchTBox.Location = new System.Drawing.Point(3, 3);
            this.searchTBox.MaxLength = 50;
            this.searchTBox.Name = "searchTBox";
            this.searchTBox.Size = new System.Drawing.Size(194, 20);
            this.searchTBox.TabIndex = 0;
            this.searchTBox.Text = "Ricerca...";
            this.searchTBox.Enter += new System.EventHandler(this.searchTBox_Enter);
            this.searchTBox.Validated += new System.EventHandler(this.searchTBox_Validated);
            this.searchTBox.TextChanged += new System.EventHandler(this.searchTBox_TextChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.eliminaButton);
            this.groupBox5.Controls.Add(this.salvaButton);
            this.groupBox5.Controls.Add(this.infoLabel);
            this.groupBox5.Controls.Add(this.editTBox);
            this.groupBox5.Controls.Add(this.modificaRButton);
            this.groupBox5.Controls.Add(this.nuovoRButton);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Location = new System.Drawing.Point(0, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(194, 125);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = " Edit ";
            // 
            // eliminaButton
            // 
            this.eliminaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.eliminaButton.Image = global::InfoNido_Admin.Properties.Resources.Cestino_small;
            this.eliminaButton.Location = new System.Drawing.Point(30, 89);
            this.eliminaButton.Name = "eliminaButton";
            this.eliminaButton.Size = new System.Drawing.Size(76, 30);
            this.eliminaButton.TabIndex = 7;
            this.eliminaButton.Text = " &Elimina";
            this.eliminaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.eliminaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.eliminaButton.UseVisualStyleBackColor = true;
            this.eliminaButton.Click += new System.EventHandler(this.eliminaButton_Click);
            // 
            // salvaButton
            // 
            this.salvaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.salvaButton.Enabled = false;
            this.salvaButton.Image = global::InfoNido_Admin.Properties.Resources.Floppy_small;
            this.salvaButton.Location = new System.Drawing.Point(112, 89);
            this.salvaButton.Name = "salvaButton";
            this.salvaButton.Size = new System.Drawing.Size(76, 30);
            this.salvaButton.TabIndex = 6;
            this.salvaButton.Text = " &Salva";
            this.salvaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.salvaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.salvaButton.UseVisualStyleBackColor = true;
            this.salvaButton.Click += new System.EventHandler(this.salvaButton_Click);
            // 
            // infoLabel
            // 
            this.infoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.infoLabel.AutoEllipsis = true;
            this.infoLabel.ForeColor = System.Drawing.Color.DimGray;
            this.infoLabel.Location = new System.Drawing.Point(3, 65);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(182, 17);
            this.infoLabel.TabIndex = 10;
            this.infoLabel.Text = "Informazioni Informazioni Informazioni";
            // 
            // editTBox
            // 
            this.editTBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.editTBox.Location = new System.Drawing.Point(6, 42);
            this.editTBox.MaxLength = 50;
            this.editTBox.Name = "editTBox";
            this.editTBox.Size = new System.Drawing.Size(182, 20);
            this.editTBox.TabIndex = 5;
            this.editTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.editTBox_KeyPress);
            this.editTBox.TextChanged += new System.EventHandler(this.editTBox_TextChanged);
            // 
            // modificaRButton
            // 
            this.modificaRButton.AutoSize = true;
            this.modificaRButton.Checked = true;
            this.modificaRButton.Location = new System.Drawing.Point(6, 19);
            this.modificaRButton.Name = "modificaRButton";
            this.modificaRButton.Size = new System.Drawing.Size(63, 17);
            this.modificaRButton.TabIndex = 8;
            this.modificaRButton.TabStop = true;
            this.modificaRButton.Text = "Modfica";
            this.modificaRButton.UseVisualStyleBackColor = true;
            this.modificaRButton.CheckedChanged += new System.EventHandler(this.modificaRButton_CheckedChanged);
            // 
            // nuovoRButton
            // 
            this.nuovoRButton.AutoSize = true;
            this.nuovoRButton.Location = new System.Drawing.Point(75, 19);
            this.nuovoRButton.Name = "nuovoRButton";
            this.nuovoRButton.Size = new System.Drawing.Size(57, 17);
            this.nuovoRButton.TabIndex = 9;
            this.nuovoRButton.Text = "Nuovo";
            this.nuovoRButton.UseVisualStyleBackColor = true;
            // 
            // editPanel
            // 
            this.editPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.editPanel.Controls.Add(this.groupBox5);
            this.editPanel.Location = new System.Drawing.Point(3, 375);
            this.editPanel.Name = "editPanel";
            this.editPanel.Size = new System.Drawing.Size(194, 125);
            this.editPanel.TabIndex = 9;
            this.editPanel.Visible = false;
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.editButton.Image = global::InfoNido_Admin.Properties.Resources.giu_h10;
            this.editButton.Location = new System.Drawing.Point(2, 351);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(196, 18);
            this.editButton.TabIndex = 3;
            this.editButton.TabStop = false;
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // TipiUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.editPanel);
            this.Controls.Add(this.searchTBox);
            this.Controls.Add(this.tipiDGView);
            this.Name = "TipiUC";
            this.Size = new System.Drawing.Size(200, 500);
            ((System.ComponentModel.ISupportInitialize)(this.tipiDGView)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.editPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView tipiDGView;
        private System.Windows.Forms.TextBox searchTBox;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox editTBox;
        private System.Windows.Forms.RadioButton nuovoRButton;
        private System.Windows.Forms.RadioButton modificaRButton;
        private System.Windows.Forms.Panel editPanel;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.Button salvaButton;
        private System.Windows.Forms.Button eliminaButton;
        private System.Windows.Forms.Button editButton;
    }
}
