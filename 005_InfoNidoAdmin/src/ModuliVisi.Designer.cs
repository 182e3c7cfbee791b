namespace InfoNido_Admin
{
    partial class ModuliVisi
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

        #region Codice generato da Progettazione Windows Form

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuliVisi));
            this.moduliSearch = new moduliSearch();
            this.chiudiButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // moduliSearch
            // 
            this.moduliSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.moduliSearch.BackColor = System.Drawing.Color.Transparent;
            this.moduliSearch.Location = new System.Drawing.Point(8, 8);
            this.moduliSearch.Name = "moduliSearch";
            this.moduliSearch.Padding = new System.Windows.Forms.Padding(8);
            this.moduliSearch.Size = new System.Drawing.Size(638, 331);
            this.moduliSearch.TabIndex = 0;
            // 
            // chiudiButton
            // 
            this.chiudiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chiudiButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
            this.chiudiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chiudiButton.Location = new System.Drawing.Point(560, 345);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Size = new System.Drawing.Size(81, 32);
            this.chiudiButton.TabIndex = 4;
            this.chiudiButton.Text = "Chiudi";
            this.chiudiButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chiudiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chiudiButton.UseVisualStyleBackColor = true;
            this.chiudiButton.Click += new System.EventHandler(this.chiudiButton_Click);
            // 
            // ModuliVisi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 389);
            this.Controls.Add(this.chiudiButton);
            this.Controls.Add(this.moduliSearch);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(669, 427);
            this.Name = "ModuliVisi";
            this.ShowInTaskbar = false;
            this.Text = "Visualizza scheda Modulo";
            this.Load += new System.EventHandler(this.ModuliVisi_Load);
            this.Shown += new System.EventHandler(this.ModuliVisi_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private moduliSearch moduliSearch;
        private System.Windows.Forms.Button chiudiButton;
    }
}
