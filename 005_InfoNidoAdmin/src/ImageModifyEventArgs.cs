using System;

namespace InfoNido_Admin
{
    /// <summary>
    /// Event data for a logo change; fields are public and settable, so handlers receive these
    /// exact references rather than copies.
    /// </summary>
    public class ImageModifyEventArgs: EventArgs
    {
        public System.Drawing.Image img;
        public System.Windows.Forms.Form window;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="immagine">Il nuovo logo della scuola</param>
        /// <param name="win"> Il riferimento alla finestra da cui è stato lanciato l'evento</param>
        public ImageModifyEventArgs(System.Drawing.Image immagine, System.Windows.Forms.Form win)
        {
            // The image and form are stored as passed, with no null check.
            img = immagine;
            window = win;
        }
    }
}
