/*
 * Modal dialog asking whether a value already present in a personal record should replace the
 * earlier assignment, offering Yes, No and Yes-to-all. The caller fills in the name, the value and
 * the kind of entry with setStringhe, which picks the icon and wording, then shows the dialog and
 * reads DialogResult. Yes and No come from the buttons' DialogResult settings. Yes-to-all is set
 * by a click handler. The closing handler turns every other way of closing into No.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace InfoMaterna_Edu {
    public class SostMessageBox : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label message;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label nomeCognomeLabel;
        private System.Windows.Forms.Button siButton;
        private System.Windows.Forms.Button noButton;
        /// <summary>
        /// "Yes to all" returns DialogResult.Cancel, so callers must read Cancel as yes for every
        /// remaining entry; closing the window by its close box gives DialogResult.No.
        /// </summary>
        private System.Windows.Forms.Button tuttiButton;
        /// <summary>
        /// Records that Cancel came from the Yes-to-all button, so FormClosing does not turn it
        /// into No.
        /// </summary>
        private bool tuttiScelto;
        private System.Windows.Forms.Label valLabel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent() {
            this.message = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.nomeCognomeLabel = new System.Windows.Forms.Label();
            this.siButton = new System.Windows.Forms.Button();
            this.noButton = new System.Windows.Forms.Button();
            this.tuttiButton = new System.Windows.Forms.Button();
            this.valLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // message
            // 
            this.message.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.message.Location = new System.Drawing.Point(12, 59);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(476, 95);
            this.message.TabIndex = 8;
            this.message.Text = "#1 è già presente nella scheda personale.\r\n\r\nSi vuole sostituire l\'assegnazione p" +
                "recedente?";
            this.message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox
            // 
            this.pictureBox.Image = global::InfoMaterna_Edu.Properties.Resources.z_43x;
            this.pictureBox.Location = new System.Drawing.Point(12, 12);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(43, 43);
            this.pictureBox.TabIndex = 6;
            this.pictureBox.TabStop = false;
            // 
            // nomeCognomeLabel
            // 
            this.nomeCognomeLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nomeCognomeLabel.Location = new System.Drawing.Point(61, 12);
            this.nomeCognomeLabel.Name = "nomeCognomeLabel";
            this.nomeCognomeLabel.Size = new System.Drawing.Size(356, 20);
            this.nomeCognomeLabel.TabIndex = 7;
            this.nomeCognomeLabel.Text = "Nome Cognome";
            // 
            // siButton
            // 
            this.siButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.siButton.Image = global::InfoMaterna_Edu.Properties.Resources.Conferma_small;
            this.siButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.siButton.Location = new System.Drawing.Point(117, 171);
            this.siButton.Name = "siButton";
            this.siButton.Padding = new System.Windows.Forms.Padding(2);
            this.siButton.Size = new System.Drawing.Size(82, 34);
            this.siButton.TabIndex = 72;
            this.siButton.Text = " Sì";
            this.siButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.siButton.UseVisualStyleBackColor = true;
            // 
            // noButton
            // 
            this.noButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.noButton.Image = global::InfoMaterna_Edu.Properties.Resources.Clear2_small;
            this.noButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.noButton.Location = new System.Drawing.Point(310, 171);
            this.noButton.Name = "noButton";
            this.noButton.Padding = new System.Windows.Forms.Padding(2);
            this.noButton.Size = new System.Drawing.Size(74, 34);
            this.noButton.TabIndex = 71;
            this.noButton.Text = " No";
            this.noButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.noButton.UseVisualStyleBackColor = true;
            // 
            // tuttiButton
            // 
            this.tuttiButton.Image = global::InfoMaterna_Edu.Properties.Resources.Conferma_small;
            this.tuttiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tuttiButton.Location = new System.Drawing.Point(205, 171);
            this.tuttiButton.Name = "tuttiButton";
            this.tuttiButton.Padding = new System.Windows.Forms.Padding(2);
            this.tuttiButton.Size = new System.Drawing.Size(99, 34);
            this.tuttiButton.TabIndex = 73;
            this.tuttiButton.Text = " Sì, a tutti";
            this.tuttiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tuttiButton.UseVisualStyleBackColor = true;
            // 
            // valLabel
            // 
            this.valLabel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valLabel.Location = new System.Drawing.Point(61, 35);
            this.valLabel.Name = "valLabel";
            this.valLabel.Size = new System.Drawing.Size(356, 20);
            this.valLabel.TabIndex = 75;
            this.valLabel.Text = "Valore";
            // 
            // SostMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 221);
            this.Controls.Add(this.valLabel);
            this.Controls.Add(this.tuttiButton);
            this.Controls.Add(this.siButton);
            this.Controls.Add(this.noButton);
            this.Controls.Add(this.message);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.nomeCognomeLabel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SostMessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sostituzione";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public SostMessageBox() {
            InitializeComponent();
            // tuttiButton has no DialogResult of its own; setting DialogResult in its click
            // handler is what ends the modal dialog.
            this.tuttiButton.Click += new EventHandler(tuttiButton_Click);
            this.FormClosing += new FormClosingEventHandler(SostMessageBox_FormClosing);
        }

        private void tuttiButton_Click(object sender, EventArgs e) {
            tuttiScelto = true;
            this.DialogResult = DialogResult.Cancel;
        }

        private void SostMessageBox_FormClosing(object sender, FormClosingEventArgs e) {
            // Any result other than Yes or a Yes-to-all choice, such as the close box, is reported
            // as No.
            if (this.DialogResult != DialogResult.Yes && !tuttiScelto) {
                this.DialogResult = DialogResult.No;
            }
            // Cleared on every close, so a reused instance does not carry an earlier Yes-to-all
            // into its next showing.
            tuttiScelto = false;
        }

        /// <summary>
        /// Each case swaps the #1 marker in the message for a phrase naming the value. For example,
        /// Pranzo with val Pasta gives L'alimento "Pasta" è già presente nella scheda personale. A
        /// kind not listed leaves the icon and message unchanged.
        /// </summary>
        public void setStringhe(String nomeCognome, String val, TipoEdit tipoEdit) {
            nomeCognomeLabel.Text = nomeCognome;
            valLabel.Text = val;
            switch (tipoEdit) {
                case TipoEdit.Attivita:
                        pictureBox.Image = global::InfoMaterna_Edu.Properties.Resources.games_43x;
                        message.Text = message.Text.Replace("#1", "L'attività \"" + val + "\"");
                        break;
                case TipoEdit.Pranzo:
                        pictureBox.Image = global::InfoMaterna_Edu.Properties.Resources.pane_43x;
                        message.Text = message.Text.Replace("#1", "L'alimento \"" + val + "\"");
                        break;
                case TipoEdit.Cena:
                        pictureBox.Image = global::InfoMaterna_Edu.Properties.Resources.pane_43x;
                        message.Text = message.Text.Replace("#1", "L'alimento \"" + val + "\"");
                        break;
                case TipoEdit.SpunMat:
                        pictureBox.Image = global::InfoMaterna_Edu.Properties.Resources.cookie_43x;
                        message.Text = message.Text.Replace("#1", "L'alimento \"" + val + "\"");
                        break;
                case TipoEdit.SpunPom:
                        pictureBox.Image = global::InfoMaterna_Edu.Properties.Resources.cookie_43x;
                        message.Text = message.Text.Replace("#1", "L'alimento \"" + val + "\"");
                        break;
                case TipoEdit.Riposi:
                        pictureBox.Image = global::InfoMaterna_Edu.Properties.Resources.z_43x;
                        message.Text = message.Text.Replace("#1", "Il riposo delle ore \"" + val + "\"");
                        break;
                case TipoEdit.Scariche:
                        pictureBox.Image = global::InfoMaterna_Edu.Properties.Resources.gabinetto_43x;
                        message.Text = message.Text.Replace("#1", "La voce \"" + val + "\"");
                        break;
            }
        }
    }
}
