/*
 * Declares the four categories that setTipo maps to tipo column values.
 */
using System.Windows.Forms;

namespace InfoNido_Admin {
    public partial class TipiUC : UserControl {
        public enum Tipo {
            Attivita,
            Alimenti,
            Spuntini,
            Scariche
        }
    }
}
