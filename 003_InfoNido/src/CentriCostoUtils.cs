using System;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using MySql.Data;

namespace InfoNido
{
    /// <summary>
    /// Classe con metodi di utilità relativi alle Super Categorie.
    /// </summary>
    public static class CentriCostoUtils
    {
        /// <summary>
        /// Crea la parte visualizzata dal controllo TypeValue presente nelle pagine dei Servizi, per gli utenti.
        /// Una lista di soli nomi, separati da virgola.
        /// </summary>
        /// <param name="tipo">Il tipo di tabella delle categorie da approfondire.</param>
        /// <param name="riferimentoID">L'ID di riferimento nella tabella esterna. Può essere null.</param>
        /// <returns>La stringa ottenuta.</returns>
        public static String getListaCompleta(TipoTabella tipo, String riferimentoID, InfoNidoDB database)
        {
            String ris = "";

            // The WHERE on r.rifID discards the unmatched rows of the outer join, so only cost
            // centres linked to riferimentoID are listed; a null riferimentoID matches nothing.
            MySqlCommand select = new MySqlCommand("SELECT c.ID, c.nome FROM centriCosto c LEFT OUTER JOIN " + getNomeTabella(tipo) + " r ON c.ID=r.cCostoID WHERE r.rifID=?rifID ORDER BY c.nome ASC");
            select.Parameters.AddWithValue("?rifID", riferimentoID);
            InfoNidoResult res = database.getResult(select);

            foreach (DataRow r in res.dataTable.Rows)
            {
                ris += ", " + r["nome"].ToString();
            }

            // Every name was prefixed with ", ", so dropping the first two characters gives "A,
            // B"; with no rows the result is "Nessuno".
            ris = ris.Length > 2 ? ris.Substring(2) : "Nessuno";

            return ris;
        }

        /// <summary>
        /// Ottiene il nome della tabella di associazione delle super categorie, in base al tipo specificato.
        /// </summary>
        /// <param name="tipo">Il tipo del componente InfoAsiloCategorieSelectBox da cui richiedere.</param>
        /// <returns>La stringa indicante il nome della tabella.</returns>
        public static String getNomeTabella(TipoTabella tipo)
        {
            // Any value other than the four tested, PrimaNota included, falls through to
            // cCostoPrimaNota.
            if (tipo == TipoTabella.Modulo)
                return "cCostoModuli";
            else if (tipo == TipoTabella.ServizioPB)
                return "cCostoServiziPB";
            else if (tipo == TipoTabella.ServizioPS)
                return "cCostoServiziPS";
            else if (tipo == TipoTabella.Intestatari)
                return "cCostoIntestatari";
            else
                return "cCostoPrimaNota";
        }

        /// <summary>
        /// Each value picks one association table in getNomeTabella; a new value needs its own
        /// branch there or it will use cCostoPrimaNota.
        /// </summary>
        public enum TipoTabella
        {
            ServizioPB,
            ServizioPS,
            Modulo,
            Intestatari,
            PrimaNota
        }
    }
}
