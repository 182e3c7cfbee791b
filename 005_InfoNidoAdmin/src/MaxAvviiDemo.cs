/*
 * A modal dialog shown when the demo has run its allowed number of times: it fills its text with
 * the product name and offers buying, activating a licence or quitting. The outcome is written
 * into a MaxAvviiDemoResult that the caller reads through Result. A successful activation sets
 * regOk and closes the form quietly. Any other close asks for confirmation and then shuts the
 * whole application down.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using InfoNido_Admin.Properties;
using InfoNido;

namespace InfoNido_Admin
{
    public class MaxAvviiDemo : Form
    {
        private InfoNidoDB database;
        /// <summary>
        /// Created with regOk false. The closing handler checks this flag to decide whether a
        /// confirmation prompt is needed.
        /// </summary>
        private MaxAvviiDemoResult formRegOk;

        private IContainer components = null;
        private Label label1;
        private Button buyButton;
        private Label thanks;
        private Button esciButton;
        private Button registraButton;
        private Label label18;
        private Label message;
        private Label title;

        public MaxAvviiDemo()
        {
            InitializeComponent();
            formRegOk = new MaxAvviiDemoResult();
            formRegOk.regOk = false;
        }

        public MaxAvviiDemoResult Result   // property
        {
            get { return formRegOk; }
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        private void esciButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Chooses the order page by whether the product name contains "InfoNido" and opens it with
        /// the system's default handler. A failure to start it is ignored.
        /// </summary>
        private void buyButton_Click(object sender, EventArgs e)
        {
            try
            {
                ProcessStartInfo startInfo;
                if (SoftwareUtils.getNameVersion().Contains("InfoNido"))
                {
                    startInfo = new ProcessStartInfo("http://www.nursery-shop.example/ordina/");
                }
                else
                {
                    startInfo = new ProcessStartInfo("http://www.maternity-shop.example/ordina/");
                }
                Process.Start(startInfo);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The result object is taken before ShowDialog, and its regOk is read after the modal
        /// activation dialog returns. On success, regOk is set before Close so the closing handler
        /// skips its prompt.
        /// </summary>
        private void registraButton_Click(object sender, EventArgs e)
        {
            AttivazioneLicenza attivazioneFormLicenza = new AttivazioneLicenza();
            AttivazioneLicenzaResult result = attivazioneFormLicenza.Result;
            attivazioneFormLicenza.setClose(AttivazioneLicenza.close.CURRENT);
            attivazioneFormLicenza.setDatabase(database);
            attivazioneFormLicenza.setType(AttivazioneLicenza.type.REG);
            attivazioneFormLicenza.ShowDialog();
            if (result.regOk)
            {
                formRegOk.regOk = true;
                Close();
            }
        }

        private void MaxAvviiDemo_Load(object sender, EventArgs e)
        {
            Cursor.Show();
            // The form is forced on top only when checkVersion returns 2 or 5.
            if (SoftwareUtils.checkVersion() == 2 || SoftwareUtils.checkVersion() == 5)
            {
                this.TopMost = true;
            }
        }

        private void MaxAvviiDemo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!formRegOk.regOk)
            {
                // Reached from Esci, the title-bar close, or anything else that closes the form
                // before activation. Answering No cancels the close and keeps the dialog open.
                DialogResult dr = MessageBox.Show(Resources.maxAvviiDemoObbligatorioExit, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                // Setting regOk before Application.Exit stops the prompt from appearing again when
                // Exit closes this form.
                formRegOk.regOk = true;
                Program.exitRun = true;
                Application.Exit();
            }
            // Pairs with Cursor.Show in the Load handler.
            Cursor.Hide();
        }

        /// <summary>
        /// Each placeholder is replaced only once, because the replacement removes it from the
        /// label text.
        /// </summary>
        private void MaxAvviiDemo_Shown(object sender, EventArgs e)
        {
            //first variables of strings
            string thisSw = SoftwareUtils.getNameVersion();
            //put data
            this.title.Text = this.title.Text.Replace("%name%", thisSw);
            if (SoftwareUtils.getNameVersion().Contains("InfoNido"))
                this.message.Text = this.message.Text.Replace("%nameVer%", "InfoNido");
            else
                this.message.Text = this.message.Text.Replace("%nameVer%", "InfoMaterna");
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MaxAvviiDemo));
            this.label1 = new Label();
            this.buyButton = new Button();
            this.thanks = new Label();
            this.esciButton = new Button();
            this.registraButton = new Button();
            this.label18 = new Label();
            this.message = new Label();
            this.title = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BorderStyle = BorderStyle.Fixed3D;
            this.label1.Location = new Point(12, 190);
            this.label1.Margin = new Padding(3, 3, 0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(542, 2);
            this.label1.TabIndex = 67;
            // 
            // buyButton
            // 
            this.buyButton.AutoSize = true;
            this.buyButton.Image = Resources.Carrello_small;
            this.buyButton.Location = new Point(147, 213);
            this.buyButton.Name = "buyButton";
            this.buyButton.Size = new Size(142, 40);
            this.buyButton.TabIndex = 66;
            this.buyButton.Text = "Acquista una\r\nlicenza completa";
            this.buyButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buyButton.UseVisualStyleBackColor = true;
            this.buyButton.Click += new EventHandler(this.buyButton_Click);
            // 
            // thanks
            // 
            this.thanks.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.thanks.Location = new Point(12, 156);
            this.thanks.Name = "thanks";
            this.thanks.Size = new Size(542, 23);
            this.thanks.TabIndex = 65;
            this.thanks.Text = "Acquista subito una licenza completa!";
            this.thanks.TextAlign = ContentAlignment.TopCenter;
            // 
            // esciButton
            // 
            this.esciButton.AutoSize = true;
            this.esciButton.Image = Resources.Back_small;
            this.esciButton.Location = new Point(477, 213);
            this.esciButton.Name = "esciButton";
            this.esciButton.Size = new Size(74, 40);
            this.esciButton.TabIndex = 64;
            this.esciButton.Text = "Esci";
            this.esciButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.esciButton.UseVisualStyleBackColor = true;
            this.esciButton.Click += new EventHandler(this.esciButton_Click);
            // 
            // registraButton
            // 
            this.registraButton.AutoSize = true;
            this.registraButton.Image = Resources.RegistrazioneSoftware_small;
            this.registraButton.Location = new Point(295, 213);
            this.registraButton.Name = "registraButton";
            this.registraButton.Size = new Size(126, 40);
            this.registraButton.TabIndex = 63;
            this.registraButton.Text = "Attiva licenza\r\ncompleta";
            this.registraButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.registraButton.UseVisualStyleBackColor = true;
            this.registraButton.Click += new EventHandler(this.registraButton_Click);
            // 
            // label18
            // 
            this.label18.BorderStyle = BorderStyle.Fixed3D;
            this.label18.Location = new Point(12, 48);
            this.label18.Margin = new Padding(3, 3, 0, 3);
            this.label18.Name = "label18";
            this.label18.Size = new Size(542, 2);
            this.label18.TabIndex = 62;
            // 
            // message
            // 
            this.message.Location = new Point(12, 73);
            this.message.Name = "message";
            this.message.Size = new Size(542, 73);
            this.message.TabIndex = 61;
            this.message.Text = resources.GetString("message.Text");
            this.message.TextAlign = ContentAlignment.TopCenter;
            // 
            // title
            // 
            this.title.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.title.ForeColor = Color.FromArgb(26, 80, 123);
            this.title.Location = new Point(12, 20);
            this.title.Name = "title";
            this.title.Size = new Size(542, 20);
            this.title.TabIndex = 60;
            this.title.Text = "La valutazione di %name% è terminata";
            this.title.TextAlign = ContentAlignment.TopCenter;
            // 
            // MaxAvviiDemo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.ClientSize = new Size(568, 270);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buyButton);
            this.Controls.Add(this.thanks);
            this.Controls.Add(this.esciButton);
            this.Controls.Add(this.registraButton);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.message);
            this.Controls.Add(this.title);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MaxAvviiDemo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Termine versione dimostrativa";
            this.Shown += new EventHandler(this.MaxAvviiDemo_Shown);
            this.FormClosing += new FormClosingEventHandler(this.MaxAvviiDemo_FormClosing);
            this.Load += new EventHandler(this.MaxAvviiDemo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Shared by reference through Result, so the caller sees regOk after the dialog closes.
    /// </summary>
    public class MaxAvviiDemoResult
    {
        public bool regOk = false;
    }
}
