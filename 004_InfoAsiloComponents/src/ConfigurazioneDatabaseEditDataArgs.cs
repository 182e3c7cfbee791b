using System;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Classe base per gli eventi scatenati in seguito a una modifica sui dati
    /// </summary>
    public class ConfigurazioneDatabaseEditDataArgs : EventArgs
    {
        /// <summary>
        /// A public field that stays null unless the raiser sets it.
        /// </summary>
        public String testo;
    }
}
