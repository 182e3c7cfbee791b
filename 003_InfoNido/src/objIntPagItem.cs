namespace InfoNido
{
    /// <summary>
    /// An item in the payer list; tID puts "A" before adult IDs and "C" before company IDs, for
    /// example "A12".
    /// </summary>
    public class objIntPagItem
    {
        /// <summary>
        /// ID del cliente \ adulto
        /// </summary>
        public string ID;
 
        /// <summary>
        /// ID di riferimento nelle tabelle: Utilizzato per il centro di costo
        /// A"ID" per gli adulti
        /// C"ID" per i clienti
        /// </summary>
        public string tID;

        /// <summary>
        /// Nome e cognome dell'intestatario
        /// </summary>
        public string nomeCognome;
        public bool adulto;

        public objIntPagItem(string _ID, string _nomeCognome, bool _adulto)
        {
            ID = _ID; 
            // With no ID, tID is null as well.
            tID = _ID == null 
                    ? null 
                    : (_adulto ? "A" + _ID : "C" + _ID);

            nomeCognome = _nomeCognome;
            adulto = _adulto;
        }

        public override string ToString()
        {
            return nomeCognome;
        }
    }
}
