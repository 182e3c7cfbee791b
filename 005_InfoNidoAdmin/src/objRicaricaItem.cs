using System;
using System.Windows.Forms;

namespace InfoNido_Admin
{
    /// <summary>
    /// Voce della lista dei moduli e servizi ricaricabili di un bambino: un modulo (moduloID)
    /// o un servizio (servizioID) di un contratto. Le voci senza l'uno e l'altro sono titoli.
    /// </summary>
    public class objRicaricaItem
    {
        public string nome;
        public string servizioID;
        public string moduloID;
        public string tipoModulo;
        public string um;
        public decimal iva;
        public string contrattoID;
        public DateTime dataInizio;
        public DateTime dataFine;
        public bool attivo;

        public objRicaricaItem(string _nome, string _servizioID, string _moduloID, string _tipoModulo, string _um,
            decimal _iva, string _contrattoID, DateTime _dataInizio, DateTime _dataFine, bool _attivo)
        {
            nome = _nome;
            servizioID = _servizioID;
            moduloID = _moduloID;
            tipoModulo = _tipoModulo;
            um = _um;
            iva = _iva;
            contrattoID = _contrattoID;
            dataInizio = _dataInizio;
            dataFine = _dataFine;
            attivo = _attivo;
        }

        /// <summary>
        /// Periodo del contratto a cui appartiene la voce
        /// </summary>
        public string datiContratto()
        {
            if (contrattoID == null) return "";
            return "Contratto dal " + dataInizio.ToShortDateString() + " al " + dataFine.ToShortDateString() + (attivo ? "" : " (scaduto)");
        }

        public override string ToString()
        {
            return nome;
        }
    }

    /// <summary>
    /// Dati passati alla finestra di nuova ricarica: bambino e voci ricaricabili
    /// </summary>
    public class ricaricheNewParam
    {
        public string bimboID;
        public objRicaricaItem[] objRicaricaItems;
        public int selectedIndex;
        public ComboBox.ObjectCollection items;
    }
}
