/*
 * Tells the user how many starts remain before the licence must be revalidated, and offers a
 * renewal. The caller passes the database with setDatabase and the count with SetAvviiRimanenti
 * before showing the form. The renew button opens a modal renewal dialog with that database, and
 * Chiudi just closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Avvii rimanenti prima che la licenza completa debba essere convalidata di nuovo (variante
    /// della finestra AvviiRimanentiDemo della versione di prova).
    /// </summary>
    public class AvviiRimanenti : Form
    {
        private InfoNidoDB database = null;

        private Label title;
        private Label message;
        private Label numAvviiLabel;
        private Button rinnovaButton;
        private Button ignoraButton;

        public AvviiRimanenti()
        {
            InitializeComponent();
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        public void SetAvviiRimanenti(int num)
        {
            numAvviiLabel.Text = "Numero di avvii rimanenti: " + num.ToString();
        }

        private void rinnovaButton_Click(object sender, EventArgs e)
        {
            // A new AttivazioneLicenza is built on each click and configured before ShowDialog,
            // and this window stays open after it returns.
            AttivazioneLicenza attiv = new AttivazioneLicenza();
            attiv.setClose(AttivazioneLicenza.close.CURRENT);
            attiv.setDatabase(database);
            attiv.setType(AttivazioneLicenza.type.RINNOVO);
            attiv.ShowDialog();
        }

        private void ignoraButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.title = new Label();
            this.message = new Label();
            this.numAvviiLabel = new Label();
            this.rinnovaButton = new Button();
            this.ignoraButton = new Button();
            this.SuspendLayout();
            // 
            // title
            // 
            this.title.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.title.Location = new Point(12, 20);
            this.title.Name = "title";
            this.title.Size = new Size(542, 22);
            this.title.Text = "Convalida della licenza";
            this.title.TextAlign = ContentAlignment.TopCenter;
            // 
            // message
            // 
            this.message.Location = new Point(12, 60);
            this.message.Name = "message";
            this.message.Size = new Size(542, 60);
            this.message.Text = "La licenza deve essere convalidata collegandosi a Internet: il programma lo fa da solo quando la connessione è disponibile. Esaurito il numero di avvii rimanenti sarà necessario rinnovare la licenza.";
            this.message.TextAlign = ContentAlignment.TopCenter;
            // 
            // numAvviiLabel
            // 
            this.numAvviiLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.numAvviiLabel.Location = new Point(12, 130);
            this.numAvviiLabel.Name = "numAvviiLabel";
            this.numAvviiLabel.Size = new Size(542, 23);
            this.numAvviiLabel.Text = "Numero di avvii rimanenti:";
            this.numAvviiLabel.TextAlign = ContentAlignment.TopCenter;
            // 
            // rinnovaButton
            // 
            this.rinnovaButton.Image = Properties.Resources.Rinnova_small;
            this.rinnovaButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.rinnovaButton.Location = new Point(314, 170);
            this.rinnovaButton.Name = "rinnovaButton";
            this.rinnovaButton.Size = new Size(150, 40);
            this.rinnovaButton.Text = "Rinnova licenza";
            this.rinnovaButton.TextAlign = ContentAlignment.MiddleRight;
            this.rinnovaButton.Click += new EventHandler(this.rinnovaButton_Click);
            // 
            // ignoraButton
            // 
            this.ignoraButton.Image = Properties.Resources.Back_small;
            this.ignoraButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.ignoraButton.Location = new Point(475, 170);
            this.ignoraButton.Name = "ignoraButton";
            this.ignoraButton.Size = new Size(79, 40);
            this.ignoraButton.Text = "Chiudi";
            this.ignoraButton.TextAlign = ContentAlignment.MiddleRight;
            this.ignoraButton.Click += new EventHandler(this.ignoraButton_Click);
            // 
            // AvviiRimanenti
            // 
            this.ClientSize = new Size(566, 222);
            this.Controls.Add(this.title);
            this.Controls.Add(this.message);
            this.Controls.Add(this.numAvviiLabel);
            this.Controls.Add(this.rinnovaButton);
            this.Controls.Add(this.ignoraButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = Properties.Resources.InfoNidoAdmin;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AvviiRimanenti";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Avvii rimanenti";
            this.ResumeLayout(false);
        }
    }
}
