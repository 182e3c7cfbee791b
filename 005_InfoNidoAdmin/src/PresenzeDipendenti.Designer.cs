namespace InfoNido_Admin
{
    partial class PresenzeDipendenti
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresenzeDipendenti));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.rightFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.calcoloOrdinarieButton = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.printButton = new System.Windows.Forms.Button();
            this.presenzeDipendentiSearchInsert = new InfoNido_Admin.presenzeDipendentiSearchInsert();
            this.tableLayoutPanel.SuspendLayout();
            this.rightFlowLayoutPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 280F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.rightFlowLayoutPanel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(910, 40);
            this.tableLayoutPanel.TabIndex = 6;
            // 
            // rightFlowLayoutPanel
            // 
            this.rightFlowLayoutPanel.AutoSize = true;
            this.rightFlowLayoutPanel.Controls.Add(this.calcoloOrdinarieButton);
            this.rightFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.rightFlowLayoutPanel.Location = new System.Drawing.Point(280, 0);
            this.rightFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.rightFlowLayoutPanel.Name = "rightFlowLayoutPanel";
            this.rightFlowLayoutPanel.Size = new System.Drawing.Size(630, 40);
            this.rightFlowLayoutPanel.TabIndex = 2;
            // 
            // calcoloOrdinarieButton
            // 
            this.calcoloOrdinarieButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.calcoloOrdinarieButton.AutoSize = true;
            this.calcoloOrdinarieButton.Image = global::InfoNido_Admin.Properties.Resources.Gestione_pasti_small;
            this.calcoloOrdinarieButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.calcoloOrdinarieButton.Location = new System.Drawing.Point(488, 3);
            this.calcoloOrdinarieButton.Name = "calcoloOrdinarieButton";
            this.calcoloOrdinarieButton.Padding = new System.Windows.Forms.Padding(2);
            this.calcoloOrdinarieButton.Size = new System.Drawing.Size(139, 34);
            this.calcoloOrdinarieButton.TabIndex = 9;
            this.calcoloOrdinarieButton.Text = "Calcolo ore ordinarie";
            this.calcoloOrdinarieButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.calcoloOrdinarieButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.calcoloOrdinarieButton.UseVisualStyleBackColor = true;
            this.calcoloOrdinarieButton.Click += new System.EventHandler(this.calcoloOrdinarieButton_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.printButton);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(280, 40);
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
            this.printButton.TabIndex = 4;
            this.printButton.Text = "Stampa...";
            this.printButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.printButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // presenzeDipendentiSearchInsert
            // 
            this.presenzeDipendentiSearchInsert.BackColor = System.Drawing.Color.Transparent;
            this.presenzeDipendentiSearchInsert.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.presenzeDipendentiSearchInsert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.presenzeDipendentiSearchInsert.Location = new System.Drawing.Point(0, 40);
            this.presenzeDipendentiSearchInsert.Name = "presenzeDipendentiSearchInsert";
            this.presenzeDipendentiSearchInsert.Padding = new System.Windows.Forms.Padding(8);
            this.presenzeDipendentiSearchInsert.Size = new System.Drawing.Size(910, 514);
            this.presenzeDipendentiSearchInsert.TabIndex = 7;
            // 
            // PresenzeDipendenti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(910, 554);
            this.Controls.Add(this.presenzeDipendentiSearchInsert);
            this.Controls.Add(this.tableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(926, 592);
            this.Name = "PresenzeDipendenti";
            this.Text = "Presenze dipendenti";
            this.Load += new System.EventHandler(this.PresenzeDipendenti_Load);
            this.Shown += new System.EventHandler(this.PresenzeDipendenti_Shown);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.rightFlowLayoutPanel.ResumeLayout(false);
            this.rightFlowLayoutPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel rightFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private presenzeDipendentiSearchInsert presenzeDipendentiSearchInsert;
        private System.Windows.Forms.Button calcoloOrdinarieButton;
        private System.Windows.Forms.Button printButton;
    }
}
