/*
 * Shows a borderless, centred splash window with a logo and a status label. When the window is
 * first shown, it connects to the database with the host, user, password and schema read from the
 * options, all on the UI thread. It then passes the database to the connectionDbFinish handler in
 * the event arguments, or closes itself if no handler is subscribed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;

namespace InfoAsilo_View
{
    /// <summary>
    /// Finestra di presentazione dell'avvio: si connette al database con le impostazioni del file
    /// delle opzioni e, riuscita o no la connessione, solleva connectionDbFinish con il database
    /// (PresentationEventArgs); il gestore (MainForm.manageDbConnection) chiude la finestra.
    /// </summary>
    public class PresentationForm : Form
    {
        public event EventHandler connectionDbFinish;

        private PictureBox logoPBox;
        private Label statoLabel;

        public PresentationForm()
        {
            InitializeComponent();
        }

        private void PresentationForm_Shown(object sender, EventArgs e)
        {
            // Refresh forces the logo and status text to paint now, because the Connect call below
            // holds the UI thread and the window would otherwise stay unpainted until it returns.
            Refresh();

            InfoNidoDB db = new InfoNidoDB();
            db.Connect(OpzioniUtils.getValue("database", "host"),
                       OpzioniUtils.getValue("database", "user"),
                       OpzioniUtils.getValue("database", "pass"),
                       OpzioniUtils.getValue("database", "schema"));

            // L'evento parte sempre: il chiamante legge LastConnectResultStatus del database.
            if (connectionDbFinish != null)
                connectionDbFinish(this, new PresentationEventArgs(db, this));
            else
                Close();
        }

        private void InitializeComponent()
        {
            this.logoPBox = new PictureBox();
            this.statoLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.logoPBox)).BeginInit();
            this.SuspendLayout();
            // 
            // logoPBox
            // 
            this.logoPBox.Dock = DockStyle.Fill;
            this.logoPBox.Image = Properties.Resources.PresentationFrom_InfoNidoView;
            this.logoPBox.Name = "logoPBox";
            this.logoPBox.SizeMode = PictureBoxSizeMode.CenterImage;
            // 
            // statoLabel
            // 
            this.statoLabel.Dock = DockStyle.Bottom;
            this.statoLabel.Name = "statoLabel";
            this.statoLabel.Size = new Size(480, 24);
            this.statoLabel.Text = "Connessione al database di sistema in corso...";
            this.statoLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // PresentationForm
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(480, 300);
            this.Controls.Add(this.logoPBox);
            this.Controls.Add(this.statoLabel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "PresentationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "InfoNido View";
            this.Shown += new EventHandler(this.PresentationForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.logoPBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
