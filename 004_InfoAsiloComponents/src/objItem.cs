namespace InfoAsiloComponents
{
    /// <summary>
    /// Permette la costruzione di una classe di selezione, che incorpora le proprietà del Nome, dell'ID e della classe che genera l'evento
    /// di selezione.
    /// </summary>
    public class objItem
    {
        /// <summary>
        /// Nome dell'elemento selezionato
        /// </summary>
        public string nome;

        /// <summary>
        /// Id dell'elemento selezionato
        /// </summary>
        public string ID;

        /// <summary>
        /// Nome della classe da cui genera l'evento
        /// </summary>
        public string generaEvento;

        /// <summary>
        /// Crea un nuovo elemento di selezione
        /// </summary>
        /// <param name="_nome">Nome dell'elemento selezionato</param>
        /// <param name="_ID">Id dell'elemento selezionato</param>
        /// <param name="_generaEvento">Nome dell'interfaccia di selezione da cui l'elemento viene selezionato</param>
        public objItem(string _nome, string _ID, string _generaEvento)
        {
            nome = _nome;
            ID = _ID;
            generaEvento = _generaEvento;
        }

        public override string ToString()
        {
            return nome;
        }
    }
}
