namespace InfoMaterna_Edu
{
    partial class AssPopup
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button salvaButton;
        private System.Windows.Forms.Button annullaButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssPopup));
            this.salvaButton = new System.Windows.Forms.Button();
            this.annullaButton = new System.Windows.Forms.Button();
            this.attivita = new InfoMaterna_Edu.attivita();
            this.SuspendLayout();
            // 
            // salvaButton
            // 
            this.salvaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.salvaButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.salvaButton.Image = ((System.Drawing.Image)(resources.GetObject("salvaButton.Image")));
            this.salvaButton.Location = new System.Drawing.Point(138, 253);
            this.salvaButton.Name = "salvaButton";
            this.salvaButton.Size = new System.Drawing.Size(85, 30);
            this.salvaButton.TabIndex = 3;
            this.salvaButton.Text = "&Salva";
            this.salvaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.salvaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.salvaButton.UseVisualStyleBackColor = true;
            // 
            // annullaButton
            // 
            this.annullaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.annullaButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.annullaButton.Image = ((System.Drawing.Image)(resources.GetObject("annullaButton.Image")));
            this.annullaButton.Location = new System.Drawing.Point(229, 253);
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.Size = new System.Drawing.Size(85, 30);
            this.annullaButton.TabIndex = 4;
            this.annullaButton.Text = "&Annulla";
            this.annullaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.annullaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.annullaButton.UseVisualStyleBackColor = true;
            // 
            // attivita
            // 
            this.attivita.Location = new System.Drawing.Point(13, 13);
            this.attivita.Name = "attivita";
            this.attivita.Size = new System.Drawing.Size(426, 216);
            this.attivita.TabIndex = 0;
            // 
            // AssPopup
            // 
            this.AcceptButton = this.salvaButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(454, 294);
            this.Controls.Add(this.salvaButton);
            this.Controls.Add(this.annullaButton);
            this.Controls.Add(this.attivita);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(460, 326);
            this.Name = "AssPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Assegnazione a tutti i bambini";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
