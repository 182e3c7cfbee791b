namespace InfoAsiloComponents
{
    partial class RFIDForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RFIDForm));
            this.chiudiButton = new System.Windows.Forms.Button();
            this.disassociaTuttiButton = new System.Windows.Forms.Button();
            this.RFIDControlComp = new InfoAsiloComponents.RFIDControl();
            this.SuspendLayout();
            // 
            // chiudiButton
            // 
            this.chiudiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chiudiButton.AutoSize = true;
            this.chiudiButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.chiudiButton.Image = ((System.Drawing.Image)(resources.GetObject("chiudiButton.Image")));
            this.chiudiButton.Location = new System.Drawing.Point(499, 373);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Size = new System.Drawing.Size(75, 30);
            this.chiudiButton.TabIndex = 71;
            this.chiudiButton.Text = "Chiudi";
            this.chiudiButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chiudiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chiudiButton.UseVisualStyleBackColor = true;
            this.chiudiButton.Click += new System.EventHandler(this.chiudiButton_Click);
            // 
            // disassociaTuttiButton
            // 
            this.disassociaTuttiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.disassociaTuttiButton.AutoSize = true;
            this.disassociaTuttiButton.Image = global::InfoAsiloComponents.Properties.Resources.Clear_small;
            this.disassociaTuttiButton.Location = new System.Drawing.Point(12, 373);
            this.disassociaTuttiButton.Name = "disassociaTuttiButton";
            this.disassociaTuttiButton.Size = new System.Drawing.Size(133, 30);
            this.disassociaTuttiButton.TabIndex = 72;
            this.disassociaTuttiButton.Text = "Disassocia tutti i tag";
            this.disassociaTuttiButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.disassociaTuttiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.disassociaTuttiButton.UseVisualStyleBackColor = true;
            this.disassociaTuttiButton.Visible = false;
            this.disassociaTuttiButton.Click += new System.EventHandler(this.disassociaTuttiButton_Click);
            // 
            // RFIDControlComp
            // 
            this.RFIDControlComp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.RFIDControlComp.Location = new System.Drawing.Point(0, 0);
            this.RFIDControlComp.Name = "RFIDControlComp";
            this.RFIDControlComp.Padding = new System.Windows.Forms.Padding(10);
            this.RFIDControlComp.Size = new System.Drawing.Size(586, 367);
            this.RFIDControlComp.TabIndex = 0;
            // 
            // RFIDForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 413);
            this.Controls.Add(this.disassociaTuttiButton);
            this.Controls.Add(this.chiudiButton);
            this.Controls.Add(this.RFIDControlComp);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(594, 447);
            this.Name = "RFIDForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configurazione tag RFID";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RFIDForm_FormClosing);
            this.Shown += new System.EventHandler(this.RFIDForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private RFIDControl RFIDControlComp;
        private System.Windows.Forms.Button chiudiButton;
        private System.Windows.Forms.Button disassociaTuttiButton;
    }
}
