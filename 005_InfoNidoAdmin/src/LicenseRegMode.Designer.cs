namespace InfoNido_Admin
{
    partial class LicenseRegMode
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
            this.titleLabel = new System.Windows.Forms.Label();
            this.firstLabel = new System.Windows.Forms.Label();
            this.secondLabel = new System.Windows.Forms.Label();
            this.licenseButton = new System.Windows.Forms.Button();
            this.buyButton = new System.Windows.Forms.Button();
            this.demoButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(80)))), ((int)(((byte)(123)))));
            this.titleLabel.Location = new System.Drawing.Point(12, 15);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(566, 28);
            this.titleLabel.TabIndex = 1;
            this.titleLabel.Text = "Desideri avviare %name% in versione di prova?";
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // firstLabel
            // 
            this.firstLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.firstLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.firstLabel.ForeColor = System.Drawing.Color.Black; 
            this.firstLabel.Location = new System.Drawing.Point(12, 128);
            this.firstLabel.Name = "firstLabel";
            this.firstLabel.Size = new System.Drawing.Size(566, 44);
            this.firstLabel.TabIndex = 2;
            this.firstLabel.Text = "Premi questo pulsante se non hai ancora acquistato una copia di %name% e " +
                "desideri provarlo gratuitamente per 40 avvii";
            this.firstLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // secondLabel
            // 
            this.secondLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.secondLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.secondLabel.ForeColor = System.Drawing.Color.Black;
            this.secondLabel.Location = new System.Drawing.Point(12, 254);
            this.secondLabel.Name = "secondLabel";
            this.secondLabel.Size = new System.Drawing.Size(566, 41);
            this.secondLabel.TabIndex = 55;
            this.secondLabel.Text = "Premi uno di questi pulsanti se desideri collegarti al sito per acquistare un" +
                "a copia di %name% o se desideri procedere con l\'attivazione di un seriale di lice" +
                "nza acquistato";
            this.secondLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // licenseButton
            // 
            this.licenseButton.AutoSize = true;
            this.licenseButton.Image = InfoNido_Admin.Properties.Resources.RegistrazioneSoftware_small;
            this.licenseButton.Location = new System.Drawing.Point(142, 194);
            this.licenseButton.Name = "licenseButton";
            this.licenseButton.Size = new System.Drawing.Size(150, 49);
            this.licenseButton.TabIndex = 56;
            this.licenseButton.Text = "Attiva licenza\r\nacquistata";
            this.licenseButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.licenseButton.UseVisualStyleBackColor = true;
            this.licenseButton.Click += new System.EventHandler(this.licenseButton_Click);
            // 
            // buyButton
            // 
            this.buyButton.AutoSize = true;
            this.buyButton.Image = InfoNido_Admin.Properties.Resources.Carrello_small;
            this.buyButton.Location = new System.Drawing.Point(298, 194);
            this.buyButton.Name = "buyButton";
            this.buyButton.Size = new System.Drawing.Size(150, 49);
            this.buyButton.TabIndex = 57;
            this.buyButton.Text = "Acquista una\r\nnuova licenza";
            this.buyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buyButton.UseVisualStyleBackColor = true;
            this.buyButton.Click += new System.EventHandler(this.buyButton_Click);
            // 
            // demoButton
            // 
            this.demoButton.AutoSize = true;
            this.demoButton.Image = global::InfoNido_Admin.Properties.Resources.Stella_small;
            this.demoButton.Location = new System.Drawing.Point(235, 68);
            this.demoButton.Name = "demoButton";
            this.demoButton.Size = new System.Drawing.Size(121, 49);
            this.demoButton.TabIndex = 59;
            this.demoButton.Text = "Prova per\r\n40 avvii";
            this.demoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.demoButton.UseVisualStyleBackColor = true;
            this.demoButton.Click += new System.EventHandler(this.demoButton_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(14, 51);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(562, 2);
            this.label2.TabIndex = 60;
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label18.Location = new System.Drawing.Point(14, 175);
            this.label18.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(562, 2);
            this.label18.TabIndex = 58;
            // 
            // LicenseRegMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(590, 309);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.demoButton);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.buyButton);
            this.Controls.Add(this.licenseButton);
            this.Controls.Add(this.secondLabel);
            this.Controls.Add(this.firstLabel);
            this.Controls.Add(this.titleLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseRegMode";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modalità di avvio del programma";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LicenseRegMode_FormClosed);
            this.Shown += new System.EventHandler(this.LicenseRegMode_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LicenseRegMode_FormClosing);
            this.Load += new System.EventHandler(this.LicenseRegMode_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label firstLabel;
        private System.Windows.Forms.Label secondLabel;
        private System.Windows.Forms.Button licenseButton;
        private System.Windows.Forms.Button buyButton;
        private System.Windows.Forms.Button demoButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label18;
    }
}
