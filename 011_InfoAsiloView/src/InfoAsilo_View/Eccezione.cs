/*
 * Error dialog shown after an unexpected failure. The caller stores the exception with
 * setException before showing it. "Invia notifica" mails that exception and then closes the
 * dialog, while "Esci" only closes it. Every close path runs the FormClosed handler, which ends
 * the program.
 */
using System;
using System.Windows.Forms;
using InfoNido;
using InfoAsilo_View.Properties;

namespace InfoAsilo_View
{
    public partial class Eccezione : Form
    {
        private Exception formEx;

        public Eccezione()
        {
            InitializeComponent();
            this.Text = SoftwareUtils.getNameVersion();
            progrName.Text = SoftwareUtils.getNameVersion();
            ToolTip message = new ToolTip();
            message.IsBalloon = false;
            message.ToolTipIcon = ToolTipIcon.None;
            message.SetToolTip(inviaNotifica, "Invia notifica");
            message.SetToolTip(esci, "Esci dal programma");

        }
        /// <summary>
        /// Must be called before the user clicks inviaNotifica, otherwise formEx is still null when
        /// it is passed to SendExceptionMail.
        /// </summary>
        public void setException(Exception ex)
        {
            this.formEx = ex;
        }

        private void inviaNotifica_Click(object sender, EventArgs e)
        {            
            LogUtils.SendExceptionMail(formEx);
            MessageBox.Show(Resources.logMailSend, "Invio notifica", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }

        private void esci_Click(object sender, EventArgs e)
        {
            this.Close();            
        }

        private void Eccezione_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The shared exit flag is set before Program.esci runs.
            Program.exitRun = true;            
            Program.esci();
            Cursor.Hide();
        }

        private void Eccezione_Load(object sender, EventArgs e)
        {
            // Shown on load and hidden again on close, so the pointer is visible only while this
            // dialog is open.
            Cursor.Show();
        }
    }
}
