namespace InfoMaterna_Edu
{
    partial class NoteEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoteEdit));
            this.noteDGView = new System.Windows.Forms.DataGridView();
            this.weekRButton = new System.Windows.Forms.RadioButton();
            this.monthRButton = new System.Windows.Forms.RadioButton();
            this.yearRButton = new System.Windows.Forms.RadioButton();
            this.allRButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.infoLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.oreTBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dataTBox = new System.Windows.Forms.TextBox();
            this.eliminaButton = new System.Windows.Forms.Button();
            this.salvaButton = new System.Windows.Forms.Button();
            this.editTBox = new System.Windows.Forms.TextBox();
            this.modificaRButton = new System.Windows.Forms.RadioButton();
            this.nuovoRButton = new System.Windows.Forms.RadioButton();
            this.stampaButton = new System.Windows.Forms.Button();
            this.headerUC = new InfoAsiloComponents.HeaderSchedeUC();
            ((System.ComponentModel.ISupportInitialize)(this.noteDGView)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // noteDGView
            // 
            this.noteDGView.AllowUserToAddRows = false;
            this.noteDGView.AllowUserToDeleteRows = false;
            this.noteDGView.AllowUserToResizeColumns = false;
            this.noteDGView.AllowUserToResizeRows = false;
            this.noteDGView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.noteDGView.BackgroundColor = System.Drawing.Color.White;
            this.noteDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.noteDGView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.noteDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.noteDGView.Location = new System.Drawing.Point(12, 96);
            this.noteDGView.Name = "noteDGView";
            this.noteDGView.ReadOnly = true;
            this.noteDGView.RowHeadersVisible = false;
            this.noteDGView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.noteDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.noteDGView.ShowCellToolTips = false;
            this.noteDGView.Size = new System.Drawing.Size(525, 255);
            this.noteDGView.TabIndex = 63;
            this.noteDGView.SelectionChanged += new System.EventHandler(this.noteDGView_SelectionChanged);
            // 
            // weekRButton
            // 
            this.weekRButton.AutoSize = true;
            this.weekRButton.Checked = true;
            this.weekRButton.Location = new System.Drawing.Point(121, 73);
            this.weekRButton.Name = "weekRButton";
            this.weekRButton.Size = new System.Drawing.Size(102, 17);
            this.weekRButton.TabIndex = 64;
            this.weekRButton.TabStop = true;
            this.weekRButton.Text = "Ultima settimana";
            this.weekRButton.UseVisualStyleBackColor = true;
            this.weekRButton.CheckedChanged += new System.EventHandler(this.RButton_CheckedChanged);
            // 
            // monthRButton
            // 
            this.monthRButton.AutoSize = true;
            this.monthRButton.Location = new System.Drawing.Point(229, 73);
            this.monthRButton.Name = "monthRButton";
            this.monthRButton.Size = new System.Drawing.Size(82, 17);
            this.monthRButton.TabIndex = 65;
            this.monthRButton.Text = "Ultimo mese";
            this.monthRButton.UseVisualStyleBackColor = true;
            this.monthRButton.CheckedChanged += new System.EventHandler(this.RButton_CheckedChanged);
            // 
            // yearRButton
            // 
            this.yearRButton.AutoSize = true;
            this.yearRButton.Location = new System.Drawing.Point(317, 73);
            this.yearRButton.Name = "yearRButton";
            this.yearRButton.Size = new System.Drawing.Size(81, 17);
            this.yearRButton.TabIndex = 66;
            this.yearRButton.Text = "Ultimo anno";
            this.yearRButton.UseVisualStyleBackColor = true;
            this.yearRButton.CheckedChanged += new System.EventHandler(this.RButton_CheckedChanged);
            // 
            // allRButton
            // 
            this.allRButton.AutoSize = true;
            this.allRButton.Location = new System.Drawing.Point(404, 73);
            this.allRButton.Name = "allRButton";
            this.allRButton.Size = new System.Drawing.Size(50, 17);
            this.allRButton.TabIndex = 67;
            this.allRButton.Text = "Tutte";
            this.allRButton.UseVisualStyleBackColor = true;
            this.allRButton.CheckedChanged += new System.EventHandler(this.RButton_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 13);
            this.label1.TabIndex = 68;
            this.label1.Text = "Periodo visualizzato:";
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.infoLabel);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.oreTBox);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.dataTBox);
            this.groupBox5.Controls.Add(this.eliminaButton);
            this.groupBox5.Controls.Add(this.salvaButton);
            this.groupBox5.Controls.Add(this.editTBox);
            this.groupBox5.Controls.Add(this.modificaRButton);
            this.groupBox5.Controls.Add(this.nuovoRButton);
            this.groupBox5.Location = new System.Drawing.Point(12, 368);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(525, 221);
            this.groupBox5.TabIndex = 71;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = " Edit ";
            // 
            // label6
            // 
            this.label6.AutoEllipsis = true;
            this.label6.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label6.Location = new System.Drawing.Point(6, 153);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(117, 17);
            this.label6.TabIndex = 18;
            this.label6.Text = "Formato: hh:mm";
            // 
            // label5
            // 
            this.label5.AutoEllipsis = true;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label5.Location = new System.Drawing.Point(6, 86);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(117, 17);
            this.label5.TabIndex = 17;
            this.label5.Text = "Formato: gg/mm/aaaa";
            // 
            // infoLabel
            // 
            this.infoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoLabel.AutoEllipsis = true;
            this.infoLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.infoLabel.Location = new System.Drawing.Point(335, 19);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(182, 17);
            this.infoLabel.TabIndex = 16;
            this.infoLabel.Text = "Informazioni Informazioni Informazioni";
            this.infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(139, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Testo:";
            // 
            // oreTBox
            // 
            this.oreTBox.Location = new System.Drawing.Point(9, 130);
            this.oreTBox.MaxLength = 5;
            this.oreTBox.Name = "oreTBox";
            this.oreTBox.Size = new System.Drawing.Size(114, 20);
            this.oreTBox.TabIndex = 2;
            this.oreTBox.TextChanged += new System.EventHandler(this.TBox_TextChanged);
            this.oreTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBox_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Ora:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Data:";
            // 
            // dataTBox
            // 
            this.dataTBox.Location = new System.Drawing.Point(9, 63);
            this.dataTBox.MaxLength = 10;
            this.dataTBox.Name = "dataTBox";
            this.dataTBox.Size = new System.Drawing.Size(114, 20);
            this.dataTBox.TabIndex = 1;
            this.dataTBox.TextChanged += new System.EventHandler(this.TBox_TextChanged);
            this.dataTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBox_KeyPress);
            // 
            // eliminaButton
            // 
            this.eliminaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.eliminaButton.Image = global::InfoMaterna_Edu.Properties.Resources.Cestino_small;
            this.eliminaButton.Location = new System.Drawing.Point(359, 183);
            this.eliminaButton.Name = "eliminaButton";
            this.eliminaButton.Size = new System.Drawing.Size(76, 30);
            this.eliminaButton.TabIndex = 5;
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
            this.salvaButton.Image = global::InfoMaterna_Edu.Properties.Resources.Floppy_small;
            this.salvaButton.Location = new System.Drawing.Point(441, 183);
            this.salvaButton.Name = "salvaButton";
            this.salvaButton.Size = new System.Drawing.Size(76, 30);
            this.salvaButton.TabIndex = 4;
            this.salvaButton.Text = " &Salva";
            this.salvaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.salvaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.salvaButton.UseVisualStyleBackColor = true;
            this.salvaButton.Click += new System.EventHandler(this.salvaButton_Click);
            // 
            // editTBox
            // 
            this.editTBox.AcceptsReturn = true;
            this.editTBox.AcceptsTab = true;
            this.editTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editTBox.Location = new System.Drawing.Point(142, 63);
            this.editTBox.MaxLength = 35000;
            this.editTBox.Multiline = true;
            this.editTBox.Name = "editTBox";
            this.editTBox.Size = new System.Drawing.Size(374, 107);
            this.editTBox.TabIndex = 3;
            this.editTBox.TextChanged += new System.EventHandler(this.TBox_TextChanged);
            // 
            // modificaRButton
            // 
            this.modificaRButton.AutoSize = true;
            this.modificaRButton.Checked = true;
            this.modificaRButton.Location = new System.Drawing.Point(8, 19);
            this.modificaRButton.Name = "modificaRButton";
            this.modificaRButton.Size = new System.Drawing.Size(95, 17);
            this.modificaRButton.TabIndex = 0;
            this.modificaRButton.TabStop = true;
            this.modificaRButton.Text = "Visualizza nota";
            this.modificaRButton.UseVisualStyleBackColor = true;
            this.modificaRButton.CheckedChanged += new System.EventHandler(this.modificaRButton_CheckedChanged);
            // 
            // nuovoRButton
            // 
            this.nuovoRButton.AutoSize = true;
            this.nuovoRButton.Location = new System.Drawing.Point(109, 19);
            this.nuovoRButton.Name = "nuovoRButton";
            this.nuovoRButton.Size = new System.Drawing.Size(90, 17);
            this.nuovoRButton.TabIndex = 0;
            this.nuovoRButton.Text = "Aggiungi nota";
            this.nuovoRButton.UseVisualStyleBackColor = true;
            // 
            // stampaButton
            // 
            this.stampaButton.AutoSize = true;
            this.stampaButton.Image = global::InfoMaterna_Edu.Properties.Resources.Stampe_small;
            this.stampaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.stampaButton.Location = new System.Drawing.Point(457, 5);
            this.stampaButton.Name = "stampaButton";
            this.stampaButton.Size = new System.Drawing.Size(80, 34);
            this.stampaButton.TabIndex = 72;
            this.stampaButton.Text = "Stampa";
            this.stampaButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stampaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.stampaButton.UseVisualStyleBackColor = true;
            this.stampaButton.Click += new System.EventHandler(this.stampaButton_Click);
            // 
            // headerUC
            // 
            this.headerUC.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerUC.Location = new System.Drawing.Point(0, 0);
            this.headerUC.Name = "headerUC";
            this.headerUC.Size = new System.Drawing.Size(549, 45);
            this.headerUC.TabIndex = 0;
            // 
            // NoteEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(549, 601);
            this.Controls.Add(this.stampaButton);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.allRButton);
            this.Controls.Add(this.yearRButton);
            this.Controls.Add(this.monthRButton);
            this.Controls.Add(this.weekRButton);
            this.Controls.Add(this.noteDGView);
            this.Controls.Add(this.headerUC);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(471, 487);
            this.Name = "NoteEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Note [";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NoteEdit_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.noteDGView)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private InfoAsiloComponents.HeaderSchedeUC headerUC;
        private System.Windows.Forms.DataGridView noteDGView;
        private System.Windows.Forms.RadioButton weekRButton;
        private System.Windows.Forms.RadioButton monthRButton;
        private System.Windows.Forms.RadioButton yearRButton;
        private System.Windows.Forms.RadioButton allRButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button eliminaButton;
        private System.Windows.Forms.Button salvaButton;
        private System.Windows.Forms.TextBox editTBox;
        private System.Windows.Forms.RadioButton modificaRButton;
        private System.Windows.Forms.RadioButton nuovoRButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox oreTBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox dataTBox;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button stampaButton;
    }
}
