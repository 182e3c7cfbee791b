using System;
using System.Windows.Forms;
using System.Drawing;

namespace InfoAsilo_Sync
{
    public partial class EsitoAssistenza : Form
    {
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
            this.continuaButton = new System.Windows.Forms.Button();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.testoPanel = new System.Windows.Forms.Panel();
            this.terminaButton = new System.Windows.Forms.Button();
            this.testoRTBox = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.testoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // continuaButton
            // 
            this.continuaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.continuaButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.continuaButton.Image = global::InfoAsilo_Sync.Properties.Resources.Conferma_small;
            this.continuaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.continuaButton.Location = new System.Drawing.Point(192, 256);
            this.continuaButton.Name = "continuaButton";
            this.continuaButton.Size = new System.Drawing.Size(147, 40);
            this.continuaButton.TabIndex = 0;
            this.continuaButton.Text = "  Continua";
            this.continuaButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.continuaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.continuaButton.UseVisualStyleBackColor = true;
            this.continuaButton.Click += new System.EventHandler(this.continuaButton_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.Image = global::InfoAsilo_Sync.Properties.Resources.AssistenzaRemota;
            this.pictureBox.Location = new System.Drawing.Point(12, 12);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(51, 48);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 1;
            this.pictureBox.TabStop = false;
            this.pictureBox.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(77, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(439, 25);
            this.label1.TabIndex = 2;
            this.label1.Text = "Servizio di assistenza di InfoAsilo";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // testoPanel
            // 
            this.testoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.testoPanel.Controls.Add(this.terminaButton);
            this.testoPanel.Controls.Add(this.testoRTBox);
            this.testoPanel.Location = new System.Drawing.Point(12, 83);
            this.testoPanel.Name = "testoPanel";
            this.testoPanel.Size = new System.Drawing.Size(507, 154);
            this.testoPanel.TabIndex = 4;
            // 
            // terminaButton
            // 
            this.terminaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.terminaButton.Location = new System.Drawing.Point(358, 127);
            this.terminaButton.Name = "terminaButton";
            this.terminaButton.Size = new System.Drawing.Size(145, 23);
            this.terminaButton.TabIndex = 5;
            this.terminaButton.Text = "Termina inserimento";
            this.terminaButton.UseVisualStyleBackColor = true;
            this.terminaButton.Click += new System.EventHandler(this.terminaButton_Click);
            // 
            // testoRTBox
            // 
            this.testoRTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.testoRTBox.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.testoRTBox.Location = new System.Drawing.Point(3, 3);
            this.testoRTBox.Name = "testoRTBox";
            this.testoRTBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.testoRTBox.Size = new System.Drawing.Size(501, 148);
            this.testoRTBox.TabIndex = 0;
            this.testoRTBox.Text = "";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(77, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(439, 25);
            this.label2.TabIndex = 5;
            this.label2.Text = "L\'intervento è terminato!";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EsitoAssistenza
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 308);
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.testoPanel);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.continuaButton);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "EsitoAssistenza";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Servizio di assistenza";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.testoPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.ComponentModel.IContainer components;
        private Button continuaButton;
        private PictureBox pictureBox;
        private Label label1;
        private Panel testoPanel;
        private RichTextBox testoRTBox;
        private Button terminaButton;
        private Label label2;
    }
}
