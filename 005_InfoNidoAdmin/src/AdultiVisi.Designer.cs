using InfoAsiloComponents;

namespace InfoNido_Admin {
    partial class AdultiVisi {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdultiVisi));
            this.chiudiButton = new System.Windows.Forms.Button();
            this.adultiSearch = new adultiSearch();
            this.SuspendLayout();
            // 
            // chiudiButton
            // 
            this.chiudiButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
            this.chiudiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chiudiButton.Location = new System.Drawing.Point(593, 342);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Size = new System.Drawing.Size(81, 32);
            this.chiudiButton.TabIndex = 2;
            this.chiudiButton.Text = "Chiudi";
            this.chiudiButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chiudiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chiudiButton.UseVisualStyleBackColor = true;
            this.chiudiButton.Click += new System.EventHandler(this.chiudiButton_Click);
            // 
            // adultiSearch
            // 
            this.adultiSearch.BackColor = System.Drawing.Color.Transparent;
            this.adultiSearch.Location = new System.Drawing.Point(12, 12);
            this.adultiSearch.Name = "adultiSearch";
            this.adultiSearch.Padding = new System.Windows.Forms.Padding(8);
            this.adultiSearch.Size = new System.Drawing.Size(660, 325);
            this.adultiSearch.TabIndex = 0;
            // 
            // AdultiVisi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(682, 382);
            this.Controls.Add(this.chiudiButton);
            this.Controls.Add(this.adultiSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdultiVisi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Visualizza scheda Adulto";
            this.Load += new System.EventHandler(this.AdultiVisi_Load);
            this.Shown += new System.EventHandler(this.AdultiVisi_Shown);
            this.ResumeLayout(false);
        }

        private adultiSearch adultiSearch;
        private System.Windows.Forms.Button chiudiButton;
    }
}
