
namespace InfoNido
{
    /// <summary>
    /// Oggetto elemento "TipoPagamento" (ID del servizio o modulo e tipoPag per i combobox)
    /// </summary>
    public class objTipoPagItem
    {
        /// <summary>
        /// Nome del servizio\modulo\tipoPag 
        /// </summary>
        public string nome;
        /// <summary>
        /// ID del servizio\modulo con prefisso "S" o "M"
        /// </summary>
        public string tID;
        /// <summary>
        /// At most one of servizioID and moduloID is expected; when both are given, tID uses the
        /// service with prefix "S".
        /// </summary>
        public string servizioID;
        public string moduloID;

        /// <remarks>
        /// Pagamento Base
        /// Pagamento Servizio
        /// Pagamento Modulo
        /// Ricarica Modulo
        /// </remarks>
        public string tipo;

        /// <summary>
        /// Sottotipo di modulo (determina se ricarica di un modulo, ecc..)
        /// </summary>
        public string tipoModulo;

        public string um;

        /// <summary>
        /// Flag di "nuovaVoce" (v. CostCtrlUtils)
        /// </summary>
        public bool nuovaVoce;

        public objTipoPagItem(string _nome, string _servizioID, string _moduloID, string _tipo, string _tipoModulo, string _um)
        {
            nome = _nome;
            servizioID = _servizioID;
            moduloID = _moduloID;
            // tID is null when neither a service nor a module is given.
            tID = _servizioID != null
                ? "S" + _servizioID
                    : (_moduloID != null
                        ? "M" + _moduloID
                        : null);
            tipo = _tipo;
            tipoModulo = _tipoModulo;
            um = _um;
        }

        /// <summary>
        /// For a service the label reads "PB" as base price, "PS" as deliveries and anything else
        /// as top-ups; for a module "PR" is a top-up, and any type other than "PB" or "PR" shows
        /// tipoModulo in brackets.
        /// </summary>
        public override string ToString()
        {
            if (servizioID != null)
                return nome + (tipo == "PB" ? " (Prezzo base)" : (
                                tipo == "PS" ? " (Erogazioni)" : " (Ricariche)"));
            else if (moduloID != null)
                return nome + (tipo == "PB" ? "" : (
                                tipo == "PR" ? " (Ricarica)" : " (" + tipoModulo + ")"));
            else
                return nome;
        }
    }
}
