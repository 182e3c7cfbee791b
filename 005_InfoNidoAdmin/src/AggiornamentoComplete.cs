/*
 * Shows a fixed notice that an update has finished, with the product name and version number
 * filled in from SoftwareUtils when the form is built; OK only closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Avviso mostrato al primo avvio dopo un aggiornamento (file uc.ias lasciato
    /// dall'installazione).
    /// </summary>
    public class AggiornamentoComplete : Form
    {
        private PictureBox iconaPBox;
        private Label message;
        private Button okButton;

        public AggiornamentoComplete()
        {
            InitializeComponent();
            // The two line breaks put a blank line between the message and the version.
            message.Text = "L'aggiornamento di " + SoftwareUtils.getNameVersion() + " è stato completato correttamente.\r\n\r\nVersione installata: " + SoftwareUtils.getVersionNumber();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.iconaPBox = new PictureBox();
            this.message = new Label();
            this.okButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.iconaPBox)).BeginInit();
            this.SuspendLayout();
            // 
            // iconaPBox
            // 
            this.iconaPBox.Image = Properties.Resources.aggiornamento;
            this.iconaPBox.Location = new Point(12, 12);
            this.iconaPBox.Name = "iconaPBox";
            this.iconaPBox.Size = new Size(64, 64);
            this.iconaPBox.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // message
            // 
            this.message.Location = new Point(88, 12);
            this.message.Name = "message";
            this.message.Size = new Size(330, 70);
            // 
            // okButton
            // 
            this.okButton.Image = Properties.Resources.Conferma_small;
            this.okButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.okButton.Location = new Point(338, 90);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(80, 28);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // AggiornamentoComplete
            // 
            this.AcceptButton = this.okButton;
            this.ClientSize = new Size(430, 130);
            this.Controls.Add(this.iconaPBox);
            this.Controls.Add(this.message);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AggiornamentoComplete";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Aggiornamento completato";
            ((System.ComponentModel.ISupportInitialize)(this.iconaPBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
