/*
 * Shows the product name and version from SoftwareUtils, and the serial number from the local
 * licence table, with a trial suffix when checkLocalDemo reports a demo. The constructor fills the
 * labels once, Load copies the owner's TopMost setting, and OK closes the dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;

namespace InfoAsilo_View
{
    /// <summary>
    /// Informazioni sul programma (menu di configurazione): nome, versione e numero di serie della
    /// licenza in uso.
    /// </summary>
    public class AboutBox : Form
    {
        private PictureBox logoPBox;
        private Label nomeLabel;
        private Label versioneLabel;
        private Label serialeLabel;
        private Button okButton;

        public AboutBox()
        {
            // The labels are created here, so assigning their Text before this call would throw a
            // NullReferenceException.
            InitializeComponent();
            Text = "Informazioni su " + SoftwareUtils.getNameVersion();
            nomeLabel.Text = SoftwareUtils.getNameVersion();
            versioneLabel.Text = "Versione " + SoftwareUtils.getVersionNumber();

            DataTable serial = CodLicenzeUtils.getLocalSerial();
            // Only the first row's "seriale" value is shown. A null table, an empty table or one
            // without that column shows "Licenza non registrata" instead.
            if (serial != null && serial.Rows.Count > 0 && serial.Columns.Contains("seriale"))
                serialeLabel.Text = "Numero di serie: " + serial.Rows[0]["seriale"].ToString()
                    + (CodLicenzeUtils.checkLocalDemo() ? " (versione di prova)" : "");
            else
                serialeLabel.Text = "Licenza non registrata";
        }

        private void AboutBox_Load(object sender, EventArgs e)
        {
            // A dialog shown without an owner keeps its default TopMost value.
            if (Owner != null)
                TopMost = Owner.TopMost;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.logoPBox = new PictureBox();
            this.nomeLabel = new Label();
            this.versioneLabel = new Label();
            this.serialeLabel = new Label();
            this.okButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.logoPBox)).BeginInit();
            this.SuspendLayout();
            // 
            // logoPBox
            // 
            this.logoPBox.Image = Properties.Resources.AboutBox_InfoNidoView;
            this.logoPBox.Location = new Point(12, 12);
            this.logoPBox.Name = "logoPBox";
            this.logoPBox.Size = new Size(128, 128);
            this.logoPBox.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // nomeLabel
            // 
            this.nomeLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.nomeLabel.Location = new Point(150, 20);
            this.nomeLabel.Name = "nomeLabel";
            this.nomeLabel.Size = new Size(270, 24);
            // 
            // versioneLabel
            // 
            this.versioneLabel.Location = new Point(150, 54);
            this.versioneLabel.Name = "versioneLabel";
            this.versioneLabel.Size = new Size(270, 20);
            // 
            // serialeLabel
            // 
            this.serialeLabel.Location = new Point(150, 80);
            this.serialeLabel.Name = "serialeLabel";
            this.serialeLabel.Size = new Size(270, 36);
            // 
            // okButton
            // 
            this.okButton.Image = Properties.Resources.Conferma_small;
            this.okButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.okButton.Location = new Point(330, 120);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(90, 28);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // AboutBox
            // 
            this.AcceptButton = this.okButton;
            this.ClientSize = new Size(432, 160);
            this.Controls.Add(this.logoPBox);
            this.Controls.Add(this.nomeLabel);
            this.Controls.Add(this.versioneLabel);
            this.Controls.Add(this.serialeLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.AboutBox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.logoPBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
