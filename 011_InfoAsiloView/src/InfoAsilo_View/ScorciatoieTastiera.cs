/*
 * Shows the keyboard-shortcut image as a dialog and reveals the mouse cursor while it is open,
 * hiding it again on closing. The OK button or the designer's 60-second timer closes it, and
 * closing with the checkbox ticked stores "0" for infoView/suggerimenti.
 */
namespace InfoAsilo_View {
    using System;
    using System.Windows.Forms;
    
    public partial class ScorciatoieTastiera : Form {
        
        public ScorciatoieTastiera() {
            InitializeComponent();
        }
        
        private void ScorciatoieTastiera_Load(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Show();
        }

        private void ScorciatoieTastiera_FormClosing(object sender, FormClosingEventArgs e)
        {
            if( this.suggerimentiCB.Checked )
            {
                InfoNido.OpzioniUtils.setValue("infoView", "suggerimenti", "0");
            }

            Cursor.Hide();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void exitTimer_Tick(object sender, EventArgs e)
        {
            // Stops further ticks so Close is not requested again.
            exitTimer.Enabled = false;
            this.Close();
        }

    }
}
