/*
 * Plain holder of public fields for the parameters of a new DocFiscale, with no methods or logic
 * of its own.
 */
using System;
using System.Windows.Forms;
using InfoNido;
namespace InfoNido_Admin
{
    #region New Documenti Fiscali

    public class NewDocFiscaleParam
    {
        /// <summary>
        /// Starts at -1 until a value is assigned.
        /// </summary>
        public int numero = -1;
        public InfoNido.DocFiscale docFiscale;
        public TipoInsDocFiscale tipologia;
        public DateTime data;
        public DateTime dataScadenza;
        public DateTime dataInizio;
        public DateTime dataFine;
        public bool docVuoto;
        public bool arretrati;
        public InfoNido.RagSocialiUtils.DatiRagSociale ragSociale;
        public string metodoPagDBValue;
        public string sezioneID;
        public string ricaricaID;
        /// <summary>
        /// Starts true, so an instance counts as cancelled unless this is set to false.
        /// </summary>
        public bool cancel = true;
    }
    #endregion
}
