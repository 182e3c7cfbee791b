namespace InfoAsilo_View
{
    partial class Eccezione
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Eccezione));
            this.progrName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.inviaNotifica = new System.Windows.Forms.Button();
            this.esci = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progrName
            // 
            this.progrName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progrName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progrName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(84)))), ((int)(((byte)(148)))));
            this.progrName.Location = new System.Drawing.Point(18, 15);
            this.progrName.Name = "progrName";
            this.progrName.Size = new System.Drawing.Size(470, 23);
            this.progrName.TabIndex = 0;
            this.progrName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(18, 111);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(470, 72);
            this.label2.TabIndex = 1;
            this.label2.Text = resources.GetString("label2.Text");
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // inviaNotifica
            // 
            this.inviaNotifica.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.inviaNotifica.AutoSize = true;
            this.inviaNotifica.Image = global::InfoAsilo_View.Properties.Resources.Conferma_small;
            this.inviaNotifica.Location = new System.Drawing.Point(164, 204);
            this.inviaNotifica.Name = "inviaNotifica";
            this.inviaNotifica.Size = new System.Drawing.Size(99, 30);
            this.inviaNotifica.TabIndex = 47;
            this.inviaNotifica.Text = "Invia notifica";
            this.inviaNotifica.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.inviaNotifica.UseVisualStyleBackColor = true;
            this.inviaNotifica.Click += new System.EventHandler(this.inviaNotifica_Click);
            // 
            // esci
            // 
            this.esci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.esci.AutoSize = true;
            this.esci.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.esci.Image = global::InfoAsilo_View.Properties.Resources.Clear_small;
            this.esci.Location = new System.Drawing.Point(269, 204);
            this.esci.Name = "esci";
            this.esci.Size = new System.Drawing.Size(73, 30);
            this.esci.TabIndex = 49;
            this.esci.Text = "Esci";
            this.esci.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.esci.UseVisualStyleBackColor = true;
            this.esci.Click += new System.EventHandler(this.esci_Click);
            // 
            // label18
            // 
            this.label18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label18.Location = new System.Drawing.Point(18, 42);
            this.label18.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(470, 2);
            this.label18.TabIndex = 50;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(18, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(470, 32);
            this.label3.TabIndex = 51;
            this.label3.Text = "L\'applicazione ha generato un errore inaspettato.\r\nRiavviare il programma.";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Eccezione
            // 
            this.AcceptButton = this.esci;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.esci;
            this.ClientSize = new System.Drawing.Size(506, 250);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.esci);
            this.Controls.Add(this.inviaNotifica);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.progrName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Eccezione";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Errore";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Eccezione_FormClosed);
            this.Load += new System.EventHandler(this.Eccezione_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label progrName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button inviaNotifica;
        private System.Windows.Forms.Button esci;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label3;
    }
}
