/*
 * A small top-most window with no title text or control box, centred on screen and kept off the
 * taskbar, showing a wait image beside a bold message; LongWait replaces the message with a
 * longer-wait notice.
 */
using System.Drawing;
using System.Windows.Forms;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Finestra di attesa senza bordi mostrata da Attesa mentre il programma lavora sul thread
    /// dell'interfaccia.
    /// </summary>
    public class AttesaF : Form
    {
        private PictureBox waitPicture;
        private Label messaggioLabel;

        public AttesaF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Avvisa che l'operazione potrebbe richiedere parecchio tempo.
        /// </summary>
        public void LongWait()
        {
            messaggioLabel.Text = "Operazione in corso, l'attesa potrebbe essere lunga...";
        }

        private void InitializeComponent()
        {
            this.waitPicture = new PictureBox();
            this.messaggioLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.waitPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // waitPicture
            // 
            this.waitPicture.Image = Properties.Resources.wait;
            this.waitPicture.Location = new Point(12, 12);
            this.waitPicture.Name = "waitPicture";
            this.waitPicture.Size = new Size(48, 48);
            this.waitPicture.SizeMode = PictureBoxSizeMode.CenterImage;
            this.waitPicture.TabStop = false;
            // 
            // messaggioLabel
            // 
            this.messaggioLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.messaggioLabel.Location = new Point(70, 12);
            this.messaggioLabel.Name = "messaggioLabel";
            this.messaggioLabel.Size = new Size(230, 48);
            this.messaggioLabel.Text = "Attendere prego...";
            this.messaggioLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // AttesaF
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(312, 72);
            this.ControlBox = false;
            this.Controls.Add(this.waitPicture);
            this.Controls.Add(this.messaggioLabel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "AttesaF";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            this.UseWaitCursor = true;
            ((System.ComponentModel.ISupportInitialize)(this.waitPicture)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
