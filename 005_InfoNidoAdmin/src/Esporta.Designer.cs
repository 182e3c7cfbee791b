namespace InfoNido_Admin
{
    partial class Esporta
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Esporta));
            this.formatList = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.esportaButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // formatList
            // 
            this.formatList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formatList.FormattingEnabled = true;
            this.formatList.Location = new System.Drawing.Point(15, 35);
            this.formatList.Name = "formatList";
            this.formatList.Size = new System.Drawing.Size(313, 21);
            this.formatList.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(175, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Seleziona il formato di esportazione:";
            // 
            // esportaButton
            // 
            this.esportaButton.AutoSize = true;
            this.esportaButton.Image = global::InfoNido_Admin.Properties.Resources.Conferma_small;
            this.esportaButton.Location = new System.Drawing.Point(249, 71);
            this.esportaButton.Name = "esportaButton";
            this.esportaButton.Padding = new System.Windows.Forms.Padding(2);
            this.esportaButton.Size = new System.Drawing.Size(79, 34);
            this.esportaButton.TabIndex = 31;
            this.esportaButton.Text = "Esporta";
            this.esportaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.esportaButton.UseVisualStyleBackColor = true;
            this.esportaButton.Click += new System.EventHandler(this.esportaButton_Click);
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backButton.AutoSize = true;
            this.backButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.backButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
            this.backButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.backButton.Location = new System.Drawing.Point(165, 71);
            this.backButton.Name = "backButton";
            this.backButton.Padding = new System.Windows.Forms.Padding(2);
            this.backButton.Size = new System.Drawing.Size(78, 34);
            this.backButton.TabIndex = 32;
            this.backButton.Text = "Indietro";
            this.backButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.backButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // Esporta
            // 
            this.AcceptButton = this.esportaButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.backButton;
            this.ClientSize = new System.Drawing.Size(340, 119);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.esportaButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.formatList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Esporta";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Esporta";
            this.Load += new System.EventHandler(this.Esporta_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox formatList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button esportaButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;

    }
}
