/*
 * Builds a fixed, always-on-top notice window centred on screen, with a 64-pixel-wide image on the
 * left and a two-line waiting message beside it. All of the layout happens in the constructor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace InfoAsilo_Sync
{
    /// <summary>
    /// Avviso mostrato da SistemaTampone mentre aggiorna il database tampone.
    /// </summary>
    public class AggiornamentoView : Form
    {
        public AggiornamentoView()
        {
            PictureBox immagine = new PictureBox();
            immagine.Image = Properties.Resources.aggiornamento;
            immagine.SizeMode = PictureBoxSizeMode.CenterImage;
            immagine.Dock = DockStyle.Left;
            immagine.Width = 64;

            Label testo = new Label();
            testo.Text = "Aggiornamento del database tampone in corso.\r\nAttendere il termine dell'operazione...";
            testo.TextAlign = ContentAlignment.MiddleLeft;
            testo.Dock = DockStyle.Fill;

            // The label is added before the image. Docking is laid out from the last control in
            // the collection backwards, so the image claims its Left strip first and the Fill
            // label gets only the remaining width.
            this.Controls.Add(testo);
            this.Controls.Add(immagine);
            this.ClientSize = new Size(380, 80);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "InfoAsilo Sync - Aggiornamento";
            // TopMost keeps the notice visible above other windows until the caller closes it.
            this.TopMost = true;
        }
    }
}
