/*
 * Reports that an assistance session has ended in a dialog that opens compact (539x179) with its
 * text panel hidden. Double-clicking the picture enlarges it to 539x355 and shows the text box for
 * typing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace InfoAsilo_Sync
{
    public partial class EsitoAssistenza : Form
    {
        public EsitoAssistenza()
        {
            InitializeComponent();
            this.Size = new Size(539, 179);
            this.testoPanel.Visible = false;
        }

        private void continuaButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void pictureBox_DoubleClick(object sender, EventArgs e)
        {
            this.Size = new Size(539, 355);
            this.testoPanel.Visible = true;
            this.testoRTBox.Focus();
        }

        /// <summary>
        /// Locks the text so it can no longer be edited, scrolls back to its start and moves focus
        /// to the Continua button, whose click closes the form.
        /// </summary>
        private void terminaButton_Click(object sender, EventArgs e)
        {
            this.terminaButton.Visible = false;
            this.testoRTBox.ReadOnly = true;
            this.testoRTBox.BackColor = Color.LightGray;
            this.testoRTBox.SelectionStart = 0;
            this.testoRTBox.ScrollToCaret();
            this.continuaButton.Focus();
        }
    }
}
