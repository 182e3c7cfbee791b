/*
 * Two value holders that pair an InfoAsiloStamp.Stamp print type with an untyped parameter object.
 * stampaAllegata adds a title, RTF text and an attributes string.
 */
namespace InfoNido {
    public struct stampaAllegata {
        public string titolo;
        public InfoAsiloStamp.Stamp tipoStampa;
        public object param;
        public string rtf;
        public string attributi;

        /// <summary>
        /// Each argument is copied into its field. A default struct instance leaves every string
        /// and object field null.
        /// </summary>
        public stampaAllegata(string _titolo, InfoAsiloStamp.Stamp _tipoStampa, object _param, string _rtf, string _attributi) {
            this.titolo = _titolo;
            this.tipoStampa = _tipoStampa;
            this.param = _param;
            this.rtf = _rtf;
            this.attributi = _attributi;
        }
    }

    public struct paramStampaAllegata {
        public InfoAsiloStamp.Stamp tipoStampa;
        public object param;

        public paramStampaAllegata(InfoAsiloStamp.Stamp _tipoStampa, object _param) {
            this.tipoStampa = _tipoStampa;
            this.param = _param;
        }
    }
}
