using System;
using System.Windows.Forms;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Evento generato dalla classe di selezione definita in InfoNido_Admin.dll quando viene selezionato un elemento
    /// </summary>
    public class SelezionaEventArgs : EventArgs
    {
        /// <summary>
        /// Id dell'elemento selezionato
        /// </summary>
        public String id;

        /// <summary>
        /// Finestra di selezione degli elementi da cui viene eseguito l'evento di selezione
        /// </summary>
        public Form window;

        /// <summary>
        /// Crea un nuovo evento di selezione
        /// </summary>
        /// <param name="idd">Id dell'elemento selezionato</param>
        /// <param name="win">Oggetto inviante l'evento</param>
        public SelezionaEventArgs(String idd, Form win) { id = idd; window = win; }
    }
}
