/*
 * Shows how many launches the demo version has left and offers three ways out: activate a full
 * licence, open the purchase page in the system's default handler, or close. The caller sets the
 * count with SetAvviiRimanenti and should call setDatabase before showing the dialog, since the
 * activation window gets that database. The cursor is shown on Load and hidden again on
 * FormClosing, and Shown swaps the product name into the message text.
 */
using System;
using System.Windows.Forms;
using System.Media;

namespace InfoMaterna_Edu
{
    public partial class AvviiRimanentiDemo : Form
    {
        /// <summary>
        /// Kept only so it can be passed on to the activation window; nothing else here reads it.
        /// </summary>
        private InfoNido.InfoNidoDB database = null;

        public AvviiRimanentiDemo()
        {
            InitializeComponent();
        }

        public void setDatabase(InfoNido.InfoNidoDB db)
        {
            database = db;
        }
        private void rinnovaButton_Click(object sender, EventArgs e)
        {
            AttivazioneLicenza attiv = new AttivazioneLicenza();
            attiv.setClose(AttivazioneLicenza.close.CURRENT);

            // Settiamo il database
            attiv.setDatabase(database);

            // Settiamo il tipo della finestra di registrazione
            attiv.setType(AttivazioneLicenza.type.REG);
            // Opens modally on top of this dialog, which stays open after the activation window
            // closes.
            attiv.ShowDialog();
        }
        private void ignoraButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        public void SetAvviiRimanenti(int num)
        {
            // Overwrites the whole label, so calling this more than once does not stack counts.
            numAvviiLabel.Text = "Numero di avvii rimanenti: " + num.ToString();
        }

        private void AvviiRimanentiDemo_Load(object sender, EventArgs e)
        {
            Cursor.Show();
            // The dialog is kept on top only for these two checkVersion results.
            if (InfoNido.SoftwareUtils.checkVersion() == 2 ||
                InfoNido.SoftwareUtils.checkVersion() == 5 )
                TopMost = true;
        }

        private void AvviiRimanentiDemo_FormClosing(object sender, FormClosingEventArgs e)
        {
            Cursor.Hide();
        }

        private void AvviiRimanentiDemo_Shown(object sender, EventArgs e)
        {
            string nameSoftware = InfoNido.SoftwareUtils.getNameVersion();
            // Done on Shown rather than in the constructor, so the "%name%" placeholder from the
            // resource text is replaced after the form is built.
            message.Text = message.Text.Replace("%name%", nameSoftware);
        }

        private void buyButton_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.ProcessStartInfo sitoproc;
                // The purchase page is picked by whether the product name contains "InfoNido".
                if (InfoNido.SoftwareUtils.getNameVersion().Contains("InfoNido"))
                    sitoproc = new System.Diagnostics.ProcessStartInfo("http://www.nursery-shop.example/ordina/");
                else
                    sitoproc = new System.Diagnostics.ProcessStartInfo("http://www.preschool-shop.example/ordina/");
                // If the page cannot be opened, the empty catch drops the error and the user sees
                // nothing.
                System.Diagnostics.Process.Start(sitoproc);
            }
            catch (Exception)
            {
            }

        }
    }
}
