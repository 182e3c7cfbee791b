namespace InfoNido_Admin
{
    partial class Contratti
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Contratti));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.rightFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.rinnovaButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.newButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.delButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.printButton = new System.Windows.Forms.Button();
            this.contrattiSplit = new System.Windows.Forms.SplitContainer();
            this.contrattiSearch = new InfoNido_Admin.contrattiSearch();
            this.contrattiInsert = new InfoNido_Admin.contrattiInsert();
            this.tableLayoutPanel.SuspendLayout();
            this.rightFlowLayoutPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.contrattiSplit.Panel1.SuspendLayout();
            this.contrattiSplit.Panel2.SuspendLayout();
            this.contrattiSplit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.rightFlowLayoutPanel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(740, 40);
            this.tableLayoutPanel.TabIndex = 4;
            // 
            // rightFlowLayoutPanel
            // 
            this.rightFlowLayoutPanel.AutoSize = true;
            this.rightFlowLayoutPanel.Controls.Add(this.rinnovaButton);
            this.rightFlowLayoutPanel.Controls.Add(this.editButton);
            this.rightFlowLayoutPanel.Controls.Add(this.newButton);
            this.rightFlowLayoutPanel.Controls.Add(this.backButton);
            this.rightFlowLayoutPanel.Controls.Add(this.delButton);
            this.rightFlowLayoutPanel.Controls.Add(this.saveButton);
            this.rightFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.rightFlowLayoutPanel.Location = new System.Drawing.Point(200, 0);
            this.rightFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.rightFlowLayoutPanel.Name = "rightFlowLayoutPanel";
            this.rightFlowLayoutPanel.Size = new System.Drawing.Size(540, 40);
            this.rightFlowLayoutPanel.TabIndex = 2;
            // 
            // rinnovaButton
            // 
            this.rinnovaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rinnovaButton.AutoSize = true;
            this.rinnovaButton.Image = global::InfoNido_Admin.Properties.Resources.Rinnova_small;
            this.rinnovaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rinnovaButton.Location = new System.Drawing.Point(455, 3);
            this.rinnovaButton.Name = "rinnovaButton";
            this.rinnovaButton.Padding = new System.Windows.Forms.Padding(2);
            this.rinnovaButton.Size = new System.Drawing.Size(82, 34);
            this.rinnovaButton.TabIndex = 9;
            this.rinnovaButton.Text = "Rinnova";
            this.rinnovaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rinnovaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rinnovaButton.UseVisualStyleBackColor = true;
            this.rinnovaButton.Click += new System.EventHandler(this.rinnovaButton_Click);
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editButton.AutoSize = true;
            this.editButton.Image = global::InfoNido_Admin.Properties.Resources.Edit_small;
            this.editButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.editButton.Location = new System.Drawing.Point(367, 3);
            this.editButton.Name = "editButton";
            this.editButton.Padding = new System.Windows.Forms.Padding(2);
            this.editButton.Size = new System.Drawing.Size(82, 34);
            this.editButton.TabIndex = 5;
            this.editButton.Text = "Modifica";
            this.editButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.editButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // newButton
            // 
            this.newButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.newButton.AutoSize = true;
            this.newButton.Image = global::InfoNido_Admin.Properties.Resources.New_small;
            this.newButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.newButton.Location = new System.Drawing.Point(284, 3);
            this.newButton.Name = "newButton";
            this.newButton.Padding = new System.Windows.Forms.Padding(2);
            this.newButton.Size = new System.Drawing.Size(77, 34);
            this.newButton.TabIndex = 4;
            this.newButton.Text = "Inserisci";
            this.newButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.newButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.newButton.UseVisualStyleBackColor = true;
            this.newButton.Click += new System.EventHandler(this.newButton_Click);
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backButton.AutoSize = true;
            this.backButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
            this.backButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.backButton.Location = new System.Drawing.Point(200, 3);
            this.backButton.Name = "backButton";
            this.backButton.Padding = new System.Windows.Forms.Padding(2);
            this.backButton.Size = new System.Drawing.Size(78, 34);
            this.backButton.TabIndex = 8;
            this.backButton.Text = "Indietro";
            this.backButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.backButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // delButton
            // 
            this.delButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.delButton.AutoSize = true;
            this.delButton.Image = ((System.Drawing.Image)(resources.GetObject("delButton.Image")));
            this.delButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.delButton.Location = new System.Drawing.Point(123, 3);
            this.delButton.Name = "delButton";
            this.delButton.Padding = new System.Windows.Forms.Padding(2);
            this.delButton.Size = new System.Drawing.Size(71, 34);
            this.delButton.TabIndex = 7;
            this.delButton.Text = "Elimina";
            this.delButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.delButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.delButton.UseVisualStyleBackColor = true;
            this.delButton.Click += new System.EventHandler(this.delButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.AutoSize = true;
            this.saveButton.Image = global::InfoNido_Admin.Properties.Resources.Floppy_small;
            this.saveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.saveButton.Location = new System.Drawing.Point(47, 3);
            this.saveButton.Name = "saveButton";
            this.saveButton.Padding = new System.Windows.Forms.Padding(2);
            this.saveButton.Size = new System.Drawing.Size(70, 34);
            this.saveButton.TabIndex = 6;
            this.saveButton.Text = "Salva";
            this.saveButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.printButton);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(200, 40);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // printButton
            // 
            this.printButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.printButton.AutoSize = true;
            this.printButton.Image = global::InfoNido_Admin.Properties.Resources.Stampe_small;
            this.printButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.printButton.Location = new System.Drawing.Point(3, 3);
            this.printButton.Name = "printButton";
            this.printButton.Padding = new System.Windows.Forms.Padding(2);
            this.printButton.Size = new System.Drawing.Size(88, 34);
            this.printButton.TabIndex = 3;
            this.printButton.Text = "Stampa...";
            this.printButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.printButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // contrattiSplit
            // 
            this.contrattiSplit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.contrattiSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contrattiSplit.Location = new System.Drawing.Point(0, 40);
            this.contrattiSplit.Name = "contrattiSplit";
            this.contrattiSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // contrattiSplit.Panel1
            // 
            this.contrattiSplit.Panel1.Controls.Add(this.contrattiSearch);
            // 
            // contrattiSplit.Panel2
            // 
            this.contrattiSplit.Panel2.Controls.Add(this.contrattiInsert);
            this.contrattiSplit.Panel2Collapsed = true;
            this.contrattiSplit.Size = new System.Drawing.Size(740, 526);
            this.contrattiSplit.SplitterDistance = 75;
            this.contrattiSplit.TabIndex = 0;
            // 
            // contrattiSearch
            // 
            this.contrattiSearch.BackColor = System.Drawing.Color.Transparent;
            this.contrattiSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contrattiSearch.Location = new System.Drawing.Point(0, 0);
            this.contrattiSearch.Name = "contrattiSearch";
            this.contrattiSearch.Padding = new System.Windows.Forms.Padding(8);
            this.contrattiSearch.Size = new System.Drawing.Size(736, 522);
            this.contrattiSearch.TabIndex = 0;
            // 
            // contrattiInsert
            // 
            this.contrattiInsert.BackColor = System.Drawing.Color.Transparent;
            this.contrattiInsert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contrattiInsert.Location = new System.Drawing.Point(0, 0);
            this.contrattiInsert.MinimumSize = new System.Drawing.Size(558, 503);
            this.contrattiInsert.Name = "contrattiInsert";
            this.contrattiInsert.Padding = new System.Windows.Forms.Padding(8);
            this.contrattiInsert.Size = new System.Drawing.Size(558, 503);
            this.contrattiInsert.TabIndex = 0;
            // 
            // Contratti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(740, 566);
            this.Controls.Add(this.contrattiSplit);
            this.Controls.Add(this.tableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(756, 604);
            this.Name = "Contratti";
            this.Text = "Contratti";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Contratti_FormClosing);
            this.Load += new System.EventHandler(this.Contratti_Load);
            this.Shown += new System.EventHandler(this.Contratti_Shown);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.rightFlowLayoutPanel.ResumeLayout(false);
            this.rightFlowLayoutPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.contrattiSplit.Panel1.ResumeLayout(false);
            this.contrattiSplit.Panel2.ResumeLayout(false);
            this.contrattiSplit.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer contrattiSplit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel rightFlowLayoutPanel;
        private System.Windows.Forms.Button rinnovaButton;
        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.Button newButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button delButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private contrattiSearch contrattiSearch;
        private contrattiInsert contrattiInsert;
        private System.Windows.Forms.Button printButton;
    }
}
