/*
 * Header strip for the record tabs: a 39-pixel zoomed icon on the left, a bold title and a grey
 * info line to its right. The three setters only replace the image or a label's text, so callers
 * can update the header at any time after construction.
 */
using System.Drawing;
using System.Windows.Forms;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Intestazione delle schede: icona, titolo in grassetto e una riga di informazioni.
    /// </summary>
    public class HeaderSchedeUC : UserControl
    {
        private PictureBox pictureBox;
        private Label titleLabel;
        private Label infoLabel;

        public HeaderSchedeUC()
        {
            this.pictureBox = new PictureBox();
            this.titleLabel = new Label();
            this.infoLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            this.pictureBox.Location = new Point(3, 3);
            this.pictureBox.Size = new Size(39, 39);
            this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox.TabStop = false;
            this.titleLabel.AutoEllipsis = true;
            this.titleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.titleLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.titleLabel.Location = new Point(48, 4);
            // Width is the control's width at this point, so left 48 plus Width-51 leaves a
            // 3-pixel right margin; the right anchor keeps that margin when Size becomes 500x45
            // below and on later resizes, and AutoEllipsis trims text that does not fit.
            this.titleLabel.Size = new Size(this.Width - 51, 18);
            this.infoLabel.AutoEllipsis = true;
            this.infoLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.infoLabel.ForeColor = Color.DimGray;
            this.infoLabel.Location = new Point(48, 24);
            this.infoLabel.Size = new Size(this.Width - 51, 16);
            this.BackColor = Color.White;
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.infoLabel);
            this.Name = "HeaderSchedeUC";
            this.Size = new Size(500, 45);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        public void setPicture(Image image)
        {
            pictureBox.Image = image;
        }

        public void setTitle(string title)
        {
            titleLabel.Text = title;
        }

        public void setInfo(string info)
        {
            infoLabel.Text = info;
        }
    }
}
