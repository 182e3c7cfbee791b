namespace InfoMaterna_Edu
{
    partial class assTipiUC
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
            this.vertSeparator = new System.Windows.Forms.Label();
            this.titoloTipiLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.copyButton = new System.Windows.Forms.Button();
            this.clearButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.autoCompleteUC = new AutoCompleteUC();
            this.attivita = new attivita();
            this.listaBimbi = new listaBimbi();
            this.tipiUC = new TipiUC();
            this.SuspendLayout();
            // 
            // vertSeparator
            // 
            this.vertSeparator.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.vertSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.vertSeparator.Location = new System.Drawing.Point(429, 0);
            this.vertSeparator.Name = "vertSeparator";
            this.vertSeparator.Size = new System.Drawing.Size(2, 640);
            this.vertSeparator.TabIndex = 17;
            // 
            // titoloTipiLabel
            // 
            this.titoloTipiLabel.BackColor = System.Drawing.Color.Transparent;
            this.titoloTipiLabel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titoloTipiLabel.ForeColor = System.Drawing.Color.Black;
            this.titoloTipiLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.titoloTipiLabel.Location = new System.Drawing.Point(229, 64);
            this.titoloTipiLabel.Name = "titoloTipiLabel";
            this.titoloTipiLabel.Size = new System.Drawing.Size(192, 23);
            this.titoloTipiLabel.TabIndex = 19;
            this.titoloTipiLabel.Text = "Tipo";
            this.titoloTipiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(6, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(217, 632);
            this.label5.TabIndex = 26;
            // 
            // copyButton
            // 
            this.copyButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.copyButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.copyButton.Image = Properties.Resources.recupera_18x;
            this.copyButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.copyButton.Location = new System.Drawing.Point(560, 3);
            this.copyButton.Name = "copyButton";
            this.copyButton.Size = new System.Drawing.Size(142, 26);
            this.copyButton.TabIndex = 28;
            this.copyButton.Text = " Copia scheda sezione";
            this.copyButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.copyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.copyButton.UseVisualStyleBackColor = true;
            this.copyButton.Click += new System.EventHandler(this.copyButton_Click);
            // 
            // clearButton
            // 
            this.clearButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.clearButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clearButton.Image = Properties.Resources.X_15x;
            this.clearButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.clearButton.Location = new System.Drawing.Point(794, 3);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(70, 26);
            this.clearButton.TabIndex = 29;
            this.clearButton.Text = " Svuota";
            this.clearButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.clearButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // addButton
            // 
            this.addButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.addButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addButton.Image = Properties.Resources.Piu_17x;
            this.addButton.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.addButton.Location = new System.Drawing.Point(708, 3);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(80, 26);
            this.addButton.TabIndex = 30;
            this.addButton.Text = " Aggiungi";
            this.addButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.addButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // autoCompleteUC
            // 
            this.autoCompleteUC.BackColor = System.Drawing.Color.Transparent;
            this.autoCompleteUC.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.autoCompleteUC.Location = new System.Drawing.Point(226, 3);
            this.autoCompleteUC.Name = "autoCompleteUC";
            this.autoCompleteUC.Size = new System.Drawing.Size(200, 55);
            this.autoCompleteUC.TabIndex = 32;
            this.autoCompleteUC.Tag = "";
            // 
            // attivita
            // 
            this.attivita.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.attivita.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.attivita.Location = new System.Drawing.Point(437, 7);
            this.attivita.Name = "attivita";
            this.attivita.Size = new System.Drawing.Size(427, 626);
            this.attivita.TabIndex = 27;
            // 
            // listaBimbi
            // 
            this.listaBimbi.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.listaBimbi.FormPadre = null;
            this.listaBimbi.Location = new System.Drawing.Point(7, 4);
            this.listaBimbi.Name = "listaBimbi";
            this.listaBimbi.Size = new System.Drawing.Size(215, 630);
            this.listaBimbi.TabIndex = 23;
            // 
            // tipiUC
            // 
            this.tipiUC.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.tipiUC.BackColor = System.Drawing.Color.Transparent;
            this.tipiUC.Location = new System.Drawing.Point(226, 90);
            this.tipiUC.Name = "tipiUC";
            this.tipiUC.Size = new System.Drawing.Size(200, 544);
            this.tipiUC.TabIndex = 16;
            // 
            // assTipiUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.titoloTipiLabel);
            this.Controls.Add(this.autoCompleteUC);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.copyButton);
            this.Controls.Add(this.attivita);
            this.Controls.Add(this.listaBimbi);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tipiUC);
            this.Controls.Add(this.vertSeparator);
            this.Name = "assTipiUC";
            this.Size = new System.Drawing.Size(871, 640);
            this.ResumeLayout(false);

        }

        private TipiUC tipiUC;
        private System.Windows.Forms.Label vertSeparator;
        private System.Windows.Forms.Label titoloTipiLabel;
        private listaBimbi listaBimbi;
        private System.Windows.Forms.Label label5;
        private attivita attivita;
        private System.Windows.Forms.Button copyButton;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.Button addButton;
        private AutoCompleteUC autoCompleteUC;
    }
}
