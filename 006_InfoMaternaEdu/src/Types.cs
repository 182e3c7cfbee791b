using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace InfoMaterna_Edu
{
    /// <summary>
    /// Only carries whether the license activation succeeded; regOk defaults to false until set.
    /// </summary>
    public class AttivazioneLicenzaResult
    {
        public bool regOk;
    }
    
    /// <summary>
    /// Argomenti per la finestra.
    /// </summary>
    public class PresentationEventArgs : EventArgs {
        /// <summary>
        /// Database con cui lavorare.
        /// </summary>
        public InfoNido.InfoNidoDB database;
        /// <summary>
        /// Finestra da visualizzare.
        /// </summary>
        public Form window;
        /// <summary>
        /// Costruttore.
        /// </summary>
        /// <param name="db">Database da utilizzare.</param>
        /// <param name="win">Finestra da visualizzare.</param>
        public PresentationEventArgs(InfoNido.InfoNidoDB db, Form win) {
            // Both references are stored as given, with no null check.
            this.database = db;
            this.window = win;
        }
    }
    
    /// <summary>
    /// Tipo di asilo del programma (da SoftwareUtils.checkVersion).
    /// </summary>
    public enum TipoAsilo { Nido, Materna }

    /// <summary>
    /// Elenco dei tipi di editing che possono essere eseguiti.
    /// </summary>
    public enum TipoEdit {
        /// <summary>
        /// Values are implicit and start at 0, so inserting or reordering members shifts the
        /// numeric value of every later one; any code storing or comparing these as integers would
        /// change meaning.
        /// </summary>
        Comunicazioni,
        Attivita,
        SpunMat,
        SpunPom,
        Pranzo,
        Cena,
        Riposi,
        Scariche,
    }

    /// <summary>
    /// Elenco dei tipi di scheda disponibili.
    /// </summary>
    public enum TipoScheda {
        /// <summary>
        /// Nessuna selezione.
        /// </summary>
        Nessuna = 0,
        /// <summary>
        /// Scheda di una sezione.
        /// </summary>
        Sezione,
        /// <summary>
        /// Scheda di un bambino.
        /// </summary>
        Bambino,
    };
}
