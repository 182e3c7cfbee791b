namespace InfoNido_Admin
{
    partial class presenzeDipendentiSearchInsert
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
            this.searchPanel = new System.Windows.Forms.Panel();
            this.escludiBloccatiFilter = new System.Windows.Forms.RadioButton();
            this.tuttiFilter = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.searchBox = new InfoAsiloComponents.SearchTextBox();
            this.dipendentiDataGrid = new System.Windows.Forms.DataGridView();
            this.mesePanel = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.presenzePanel = new System.Windows.Forms.Panel();
            this.naviToolStrip = new System.Windows.Forms.ToolStrip();
            this.spaceToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.menoAnnoTSButton = new System.Windows.Forms.ToolStripButton();
            this.menoMeseTSButton = new System.Windows.Forms.ToolStripButton();
            this.dataTSTBox = new System.Windows.Forms.ToolStripTextBox();
            this.addMeseTSButton = new System.Windows.Forms.ToolStripButton();
            this.addAnnoTSButton = new System.Windows.Forms.ToolStripButton();
            this.label2 = new System.Windows.Forms.Label();
            this.totTitoloLabel = new System.Windows.Forms.Label();
            this.totLabel = new System.Windows.Forms.Label();
            this.searchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dipendentiDataGrid)).BeginInit();
            this.mesePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.naviToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchPanel
            // 
            this.searchPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchPanel.Controls.Add(this.escludiBloccatiFilter);
            this.searchPanel.Controls.Add(this.tuttiFilter);
            this.searchPanel.Controls.Add(this.label1);
            this.searchPanel.Controls.Add(this.searchBox);
            this.searchPanel.Location = new System.Drawing.Point(11, 11);
            this.searchPanel.Name = "searchPanel";
            this.searchPanel.Size = new System.Drawing.Size(294, 45);
            this.searchPanel.TabIndex = 34;
            // 
            // escludiBloccatiFilter
            // 
            this.escludiBloccatiFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.escludiBloccatiFilter.AutoSize = true;
            this.escludiBloccatiFilter.Checked = true;
            this.escludiBloccatiFilter.Location = new System.Drawing.Point(140, 25);
            this.escludiBloccatiFilter.Name = "escludiBloccatiFilter";
            this.escludiBloccatiFilter.Size = new System.Drawing.Size(99, 17);
            this.escludiBloccatiFilter.TabIndex = 12;
            this.escludiBloccatiFilter.TabStop = true;
            this.escludiBloccatiFilter.Text = "Escludi bloccati";
            this.escludiBloccatiFilter.UseVisualStyleBackColor = true;
            this.escludiBloccatiFilter.Click += new System.EventHandler(this.filters_Click);
            // 
            // tuttiFilter
            // 
            this.tuttiFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tuttiFilter.AutoSize = true;
            this.tuttiFilter.Location = new System.Drawing.Point(245, 25);
            this.tuttiFilter.Name = "tuttiFilter";
            this.tuttiFilter.Size = new System.Drawing.Size(46, 17);
            this.tuttiFilter.TabIndex = 11;
            this.tuttiFilter.Text = "Tutti";
            this.tuttiFilter.UseVisualStyleBackColor = true;
            this.tuttiFilter.Click += new System.EventHandler(this.filters_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label1.Location = new System.Drawing.Point(50, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Cerca:";
            // 
            // searchBox
            // 
            this.searchBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchBox.Location = new System.Drawing.Point(94, 0);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(200, 20);
            this.searchBox.TabIndex = 0;
            this.searchBox.TextChangedDelayTimer = 900;
            this.searchBox.TextChangedDelay += new System.EventHandler(this.searchBox_TextChangedDelay);
            // 
            // dipendentiDataGrid
            // 
            this.dipendentiDataGrid.AllowUserToAddRows = false;
            this.dipendentiDataGrid.AllowUserToDeleteRows = false;
            this.dipendentiDataGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dipendentiDataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dipendentiDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dipendentiDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dipendentiDataGrid.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.dipendentiDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dipendentiDataGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.dipendentiDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dipendentiDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dipendentiDataGrid.Location = new System.Drawing.Point(11, 63);
            this.dipendentiDataGrid.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.dipendentiDataGrid.Name = "dipendentiDataGrid";
            this.dipendentiDataGrid.ReadOnly = true;
            this.dipendentiDataGrid.RowHeadersVisible = false;
            this.dipendentiDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dipendentiDataGrid.Size = new System.Drawing.Size(294, 407);
            this.dipendentiDataGrid.TabIndex = 33;
            this.dipendentiDataGrid.SelectionChanged += new System.EventHandler(this.dipendentiDataGrid_SelectionChanged);
            // 
            // mesePanel
            // 
            this.mesePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mesePanel.BackColor = System.Drawing.Color.White;
            this.mesePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mesePanel.Controls.Add(this.pictureBox2);
            this.mesePanel.Controls.Add(this.presenzePanel);
            this.mesePanel.Controls.Add(this.naviToolStrip);
            this.mesePanel.Location = new System.Drawing.Point(317, 11);
            this.mesePanel.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.mesePanel.Name = "mesePanel";
            this.mesePanel.Size = new System.Drawing.Size(578, 445);
            this.mesePanel.TabIndex = 35;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::InfoNido_Admin.Properties.Resources.titGiornoPresenzeDipendenti;
            this.pictureBox2.Location = new System.Drawing.Point(56, 49);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(494, 31);
            this.pictureBox2.TabIndex = 21;
            this.pictureBox2.TabStop = false;
            // 
            // presenzePanel
            // 
            this.presenzePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.presenzePanel.AutoScroll = true;
            this.presenzePanel.Location = new System.Drawing.Point(-1, 79);
            this.presenzePanel.Name = "presenzePanel";
            this.presenzePanel.Size = new System.Drawing.Size(574, 359);
            this.presenzePanel.TabIndex = 13;
            // 
            // naviToolStrip
            // 
            this.naviToolStrip.AutoSize = false;
            this.naviToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.naviToolStrip.BackgroundImage = global::InfoNido_Admin.Properties.Resources.sfondo_pixel;
            this.naviToolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.naviToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.naviToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.spaceToolStripLabel,
            this.menoAnnoTSButton,
            this.menoMeseTSButton,
            this.dataTSTBox,
            this.addMeseTSButton,
            this.addAnnoTSButton});
            this.naviToolStrip.Location = new System.Drawing.Point(0, 0);
            this.naviToolStrip.Name = "naviToolStrip";
            this.naviToolStrip.Size = new System.Drawing.Size(574, 40);
            this.naviToolStrip.TabIndex = 12;
            this.naviToolStrip.Text = "toolStrip1";
            // 
            // spaceToolStripLabel
            // 
            this.spaceToolStripLabel.AutoSize = false;
            this.spaceToolStripLabel.Name = "spaceToolStripLabel";
            this.spaceToolStripLabel.Size = new System.Drawing.Size(115, 37);
            // 
            // menoAnnoTSButton
            // 
            this.menoAnnoTSButton.AutoToolTip = false;
            this.menoAnnoTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.menoAnnoTSButton.Image = global::InfoNido_Admin.Properties.Resources._3leftarrow;
            this.menoAnnoTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.menoAnnoTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menoAnnoTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menoAnnoTSButton.Name = "menoAnnoTSButton";
            this.menoAnnoTSButton.Size = new System.Drawing.Size(36, 37);
            this.menoAnnoTSButton.Text = "Anno";
            this.menoAnnoTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.menoAnnoTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.menoAnnoTSButton.ToolTipText = "Anno precedente";
            this.menoAnnoTSButton.Click += new System.EventHandler(this.menoAnnoTSButton_Click);
            // 
            // menoMeseTSButton
            // 
            this.menoMeseTSButton.AutoToolTip = false;
            this.menoMeseTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.menoMeseTSButton.Image = global::InfoNido_Admin.Properties.Resources._2leftarrow;
            this.menoMeseTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.menoMeseTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menoMeseTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menoMeseTSButton.Name = "menoMeseTSButton";
            this.menoMeseTSButton.Size = new System.Drawing.Size(36, 37);
            this.menoMeseTSButton.Text = "Mese";
            this.menoMeseTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.menoMeseTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.menoMeseTSButton.ToolTipText = "Mese precedente";
            this.menoMeseTSButton.Click += new System.EventHandler(this.menoMeseTSButton_Click);
            // 
            // dataTSTBox
            // 
            this.dataTSTBox.AutoSize = false;
            this.dataTSTBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dataTSTBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.dataTSTBox.Name = "dataTSTBox";
            this.dataTSTBox.ReadOnly = true;
            this.dataTSTBox.Size = new System.Drawing.Size(200, 27);
            this.dataTSTBox.Text = "Aprile 2008";
            this.dataTSTBox.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // addMeseTSButton
            // 
            this.addMeseTSButton.AutoToolTip = false;
            this.addMeseTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.addMeseTSButton.Image = global::InfoNido_Admin.Properties.Resources._2rightarrow;
            this.addMeseTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.addMeseTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.addMeseTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addMeseTSButton.Name = "addMeseTSButton";
            this.addMeseTSButton.Size = new System.Drawing.Size(36, 37);
            this.addMeseTSButton.Text = "Mese";
            this.addMeseTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.addMeseTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.addMeseTSButton.ToolTipText = "Mese successivo";
            this.addMeseTSButton.Click += new System.EventHandler(this.addMeseTSButton_Click);
            // 
            // addAnnoTSButton
            // 
            this.addAnnoTSButton.AutoToolTip = false;
            this.addAnnoTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.addAnnoTSButton.Image = global::InfoNido_Admin.Properties.Resources._3rightarrow;
            this.addAnnoTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.addAnnoTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.addAnnoTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addAnnoTSButton.Name = "addAnnoTSButton";
            this.addAnnoTSButton.Size = new System.Drawing.Size(36, 37);
            this.addAnnoTSButton.Text = "Anno";
            this.addAnnoTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.addAnnoTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.addAnnoTSButton.ToolTipText = "Anno successivo";
            this.addAnnoTSButton.Click += new System.EventHandler(this.addAnnoTSButton_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Location = new System.Drawing.Point(314, 462);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(334, 13);
            this.label2.TabIndex = 36;
            this.label2.Text = "Premere sul numero del giorno per aprire la finestra di modifica dei dati";
            // 
            // totTitoloLabel
            // 
            this.totTitoloLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.totTitoloLabel.AutoSize = true;
            this.totTitoloLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.totTitoloLabel.Location = new System.Drawing.Point(8, 472);
            this.totTitoloLabel.Name = "totTitoloLabel";
            this.totTitoloLabel.Size = new System.Drawing.Size(26, 13);
            this.totTitoloLabel.TabIndex = 37;
            this.totTitoloLabel.Text = "Tot:";
            // 
            // totLabel
            // 
            this.totLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.totLabel.AutoSize = true;
            this.totLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.totLabel.Location = new System.Drawing.Point(31, 472);
            this.totLabel.Name = "totLabel";
            this.totLabel.Size = new System.Drawing.Size(25, 13);
            this.totLabel.TabIndex = 38;
            this.totLabel.Text = "000";
            // 
            // presenzeDipendentiSearchInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.totTitoloLabel);
            this.Controls.Add(this.totLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mesePanel);
            this.Controls.Add(this.searchPanel);
            this.Controls.Add(this.dipendentiDataGrid);
            this.Name = "presenzeDipendentiSearchInsert";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(906, 489);
            this.Load += new System.EventHandler(this.presenzeDipendentiSearchInsert_Load);
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dipendentiDataGrid)).EndInit();
            this.mesePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.naviToolStrip.ResumeLayout(false);
            this.naviToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel searchPanel;
        private System.Windows.Forms.Label label1;
        private InfoAsiloComponents.SearchTextBox searchBox;
        private System.Windows.Forms.DataGridView dipendentiDataGrid;
        private System.Windows.Forms.Panel mesePanel;
        private System.Windows.Forms.ToolStrip naviToolStrip;
        private System.Windows.Forms.ToolStripLabel spaceToolStripLabel;
        private System.Windows.Forms.ToolStripButton menoAnnoTSButton;
        private System.Windows.Forms.ToolStripButton menoMeseTSButton;
        private System.Windows.Forms.ToolStripTextBox dataTSTBox;
        private System.Windows.Forms.ToolStripButton addMeseTSButton;
        private System.Windows.Forms.ToolStripButton addAnnoTSButton;
        private System.Windows.Forms.Panel presenzePanel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton escludiBloccatiFilter;
        private System.Windows.Forms.RadioButton tuttiFilter;
        private System.Windows.Forms.Label totTitoloLabel;
        private System.Windows.Forms.Label totLabel;
    }
}
