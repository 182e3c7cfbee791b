namespace InfoAsiloComponents
{
    partial class Stampe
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Stampe));
            this.stampeTab = new System.Windows.Forms.TabControl();
            this.stampaButton = new System.Windows.Forms.Button();
            this.chiudiTabButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.rightFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.rightFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // stampeTab
            // 
            this.stampeTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stampeTab.Location = new System.Drawing.Point(0, 40);
            this.stampeTab.Margin = new System.Windows.Forms.Padding(0);
            this.stampeTab.Multiline = true;
            this.stampeTab.Name = "stampeTab";
            this.stampeTab.SelectedIndex = 0;
            this.stampeTab.ShowToolTips = true;
            this.stampeTab.Size = new System.Drawing.Size(892, 526);
            this.stampeTab.TabIndex = 0;
            this.stampeTab.SelectedIndexChanged += new System.EventHandler(this.stampeTab_SelectedIndexChanged);
            // 
            // stampaButton
            // 
            this.stampaButton.AutoSize = true;
            this.stampaButton.Image = InfoAsiloComponents.Comuni.StampeResource.Stampe_small;
            this.stampaButton.Location = new System.Drawing.Point(503, 3);
            this.stampaButton.Name = "stampaButton";
            this.stampaButton.Size = new System.Drawing.Size(75, 34);
            this.stampaButton.TabIndex = 26;
            this.stampaButton.Text = "Stampa";
            this.stampaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.stampaButton.UseVisualStyleBackColor = true;
            this.stampaButton.Click += new System.EventHandler(this.stampaButton_Click);
            // 
            // chiudiTabButton
            // 
            this.chiudiTabButton.AutoSize = true;
            this.chiudiTabButton.Image = InfoAsiloComponents.Comuni.StampeResource.Clear_small;
            this.chiudiTabButton.Location = new System.Drawing.Point(584, 3);
            this.chiudiTabButton.Name = "chiudiTabButton";
            this.chiudiTabButton.Size = new System.Drawing.Size(105, 34);
            this.chiudiTabButton.TabIndex = 27;
            this.chiudiTabButton.Text = "Chiudi stampa";
            this.chiudiTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chiudiTabButton.UseVisualStyleBackColor = true;
            this.chiudiTabButton.Click += new System.EventHandler(this.chiudiTabButton_Click);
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
            this.tableLayoutPanel.Size = new System.Drawing.Size(892, 40);
            this.tableLayoutPanel.TabIndex = 28;
            // 
            // rightFlowLayoutPanel
            // 
            this.rightFlowLayoutPanel.AutoSize = true;
            this.rightFlowLayoutPanel.Controls.Add(this.chiudiTabButton);
            this.rightFlowLayoutPanel.Controls.Add(this.stampaButton);
            this.rightFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.rightFlowLayoutPanel.Location = new System.Drawing.Point(200, 0);
            this.rightFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.rightFlowLayoutPanel.Name = "rightFlowLayoutPanel";
            this.rightFlowLayoutPanel.Size = new System.Drawing.Size(692, 40);
            this.rightFlowLayoutPanel.TabIndex = 2;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(200, 40);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // Stampe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 566);
            this.Controls.Add(this.stampeTab);
            this.Controls.Add(this.tableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(900, 600);
            this.Name = "Stampe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Stampe";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Stampe_FormClosing);
            this.Shown += new System.EventHandler(this.Stampe_Shown);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.rightFlowLayoutPanel.ResumeLayout(false);
            this.rightFlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl stampeTab;
        private System.Windows.Forms.Button stampaButton;
        private System.Windows.Forms.Button chiudiTabButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel rightFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
