/*
 * A first-run welcome dialog. Its constructor replaces the designer texts with the product name
 * from SoftwareUtils.getNameVersion() and picks the logo, website link and thanks line by testing
 * whether that name contains a fixed substring. Clicking the link passes its URL to Process.Start,
 * and Continua closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using InfoNido;

namespace InfoNido_Admin
{
    public class Benvenuto : Form
    {
        private IContainer components = null;
        private Label titleLabel;
        private Label introLabel;
        private Label label2;
        private LinkLabel linkLabel;
        private Label label18;
        private Label thanksLabel;
        private Button continuaButton;
        private PictureBox image;

        public Benvenuto()
        {
            InitializeComponent();
            // The same substring test is repeated three times below. Keep all branches in step
            // when adding a variant.
            if (SoftwareUtils.getNameVersion().Contains("InfoNido"))
            {
                image.Image = Properties.Resources.loghi_InfoNido;
            }
            else
            {
                image.Image = Properties.Resources.loghi_InfoMaterna;
            }
            this.Text = "Benvenuto in " + SoftwareUtils.getNameVersion() + "!";
            titleLabel.Text = "Benvenuto in " + SoftwareUtils.getNameVersion() + "!";
            introLabel.Text = "Questa è la prima volta che utilizzi il programma, ed " + SoftwareUtils.getNameVersion() + " ti guiderà ora alla configurazione del database di sistema e alla registrazione della tua licenza software.\r\nLe procedure di configurazione sono semplici e veloci, segui le istruzioni a video!";
            // Clears the designer's default link so that exactly one link, added below, exists.
            linkLabel.Links.Clear();
            if (SoftwareUtils.getNameVersion().Contains("InfoNido"))
            {
                linkLabel.Text = "http://www.nursery-app.example";
                // The link spans the whole text, from 0 to its length. Its LinkData carries the
                // URL that linkLabel_LinkClicked reads.
                linkLabel.Links.Add(0, linkLabel.Text.Length, "http://www.nursery-app.example");
            }
            else
            {
                linkLabel.Text = "http://www.preschool-app.example";
                linkLabel.Links.Add(0, linkLabel.Text.Length, "http://www.preschool-app.example");
            }
            if (SoftwareUtils.getNameVersion().Contains("InfoNido"))
            {
                thanksLabel.Text = "Buon lavoro e grazie per aver scelto InfoNido!";
            }
            else
            {
                thanksLabel.Text = "Buon lavoro e grazie per aver scelto InfoMaterna!";
            }
        }

        private void continuaButton_Click(object sender, EventArgs e)
        {
            // Enter also lands here, because this button is the form's AcceptButton.
            this.Close();
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The URL comes from the clicked link's LinkData, set in the constructor, not from the
            // label text.
            ProcessStartInfo sInfo = new ProcessStartInfo(e.Link.LinkData.ToString());
            Process.Start(sInfo);
        } 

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Benvenuto));
            this.titleLabel = new Label();
            this.introLabel = new Label();
            this.label2 = new Label();
            this.linkLabel = new LinkLabel();
            this.label18 = new Label();
            this.thanksLabel = new Label();
            this.continuaButton = new Button();
            this.image = new PictureBox();
            ((ISupportInitialize)(this.image)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.ForeColor = Color.FromArgb(64, 64, 64);
            this.titleLabel.Location = new Point(12, 93);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(443, 33);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "Benvenuto in ";
            this.titleLabel.TextAlign = ContentAlignment.TopCenter;
            // 
            // introLabel
            // 
            this.introLabel.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.introLabel.Location = new Point(12, 150);
            this.introLabel.Name = "introLabel";
            this.introLabel.Size = new Size(443, 106);
            this.introLabel.TabIndex = 1;
            this.introLabel.Text = resources.GetString("introLabel.Text");
            this.introLabel.TextAlign = ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(12, 268);
            this.label2.Name = "label2";
            this.label2.Size = new Size(443, 39);
            this.label2.TabIndex = 2;
            this.label2.Text = "Ti ricordiamo che per essere costantemente informato sulle novità offerte dal sistema puoi visitare il sito web";
            this.label2.TextAlign = ContentAlignment.TopCenter;
            // 
            // linkLabel
            // 
            this.linkLabel.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel.Location = new Point(16, 307);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new Size(439, 23);
            this.linkLabel.TabIndex = 3;
            this.linkLabel.TabStop = true;
            this.linkLabel.Text = "http://www.nursery-app.example";
            this.linkLabel.TextAlign = ContentAlignment.TopCenter;
            this.linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // label18
            // 
            this.label18.BorderStyle = BorderStyle.Fixed3D;
            this.label18.Location = new Point(8, 122);
            this.label18.Margin = new Padding(3, 3, 0, 3);
            this.label18.Name = "label18";
            this.label18.Size = new Size(450, 2);
            this.label18.TabIndex = 51;
            // 
            // thanksLabel
            // 
            this.thanksLabel.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.thanksLabel.Location = new Point(12, 354);
            this.thanksLabel.Name = "thanksLabel";
            this.thanksLabel.Size = new Size(443, 25);
            this.thanksLabel.TabIndex = 52;
            this.thanksLabel.Text = "Buon lavoro e grazie per aver scelto InfoNido!";
            this.thanksLabel.TextAlign = ContentAlignment.TopCenter;
            // 
            // continuaButton
            // 
            this.continuaButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.continuaButton.AutoSize = true;
            this.continuaButton.Image = Properties.Resources.Conferma_small;
            this.continuaButton.Location = new Point(192, 397);
            this.continuaButton.Name = "continuaButton";
            this.continuaButton.Size = new Size(82, 30);
            this.continuaButton.TabIndex = 53;
            this.continuaButton.Text = "Continua";
            this.continuaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.continuaButton.UseVisualStyleBackColor = true;
            this.continuaButton.Click += new EventHandler(this.continuaButton_Click);
            // 
            // image
            // 
            this.image.Image = Properties.Resources.loghi_InfoNido;
            this.image.Location = new Point(123, 12);
            this.image.Name = "image";
            this.image.Size = new Size(220, 80);
            this.image.SizeMode = PictureBoxSizeMode.CenterImage;
            this.image.TabIndex = 54;
            this.image.TabStop = false;
            // 
            // Benvenuto
            // 
            this.AcceptButton = this.continuaButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.ClientSize = new Size(467, 439);
            this.Controls.Add(this.image);
            this.Controls.Add(this.continuaButton);
            this.Controls.Add(this.thanksLabel);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.linkLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.introLabel);
            this.Controls.Add(this.titleLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Benvenuto";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Benvenuto in ";
            ((ISupportInitialize)(this.image)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
