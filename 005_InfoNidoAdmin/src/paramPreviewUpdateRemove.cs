/*
 * Bundles two DatiPagamenti values, a date and two flags as public fields, handed around as one
 * object.
 */
using System;
using InfoNido;

namespace InfoNido_Admin {
    public class paramPreviewUpdateRemove {
        public Boolean aggiornamento;
        public PagamentiUtils.DatiPagamenti datiPag;
        public PagamentiUtils.DatiPagamenti datiPagPrec;
        public DateTime dataSelezionata;
        public Boolean esito;
    }
}
