using System;
using System.Data;

using MySql.Data.MySqlClient;

using InfoAsiloComponents;

namespace InfoNido
{
    /// <summary>
    /// Frammenti di query per il filtro sulle sedi, con la stessa forma di quelli di RagSocialiUtils:
    /// queryJoin unisce la tabella di collegamento (rifID, sedeID) del tipo di record con alias "sedi"
    /// (o quello indicato), queryCondition filtra su alias.sedeID le sedi selezionate
    /// (SediSelectionBox.itemAttuale), lasciando passare i record senza sede.
    /// </summary>
    public static class SediUtils
    {
        /// <summary>
        /// Interruttore globale (preferenza SediEnable) letto dalle maschere.
        /// </summary>
        public static bool sediEnable = false;

        /// <summary>
        /// Sedi in uso, caricate da setListeSedi; null se non ce ne sono.
        /// </summary>
        private static DataTable sediInUso = null;

        /// <summary>
        /// setta la lista delle sedi in uso da utilizzare successivamente per filtri e query
        /// </summary>
        /// <param name="database"></param>
        public static void setListeSedi(InfoNidoDB database)
        {
            MySqlCommand commandSediInUso = new MySqlCommand("SELECT s.* FROM sedi AS s ORDER BY s.nome ASC");
            InfoNidoResult risultato = database.getResult(commandSediInUso);
            sediInUso = risultato.dataTable.Rows.Count == 0 ? null : risultato.dataTable.Copy();
        }

        /// <summary>
        /// restituisce la lista delle sedi in uso (copia), null se non ce ne sono
        /// </summary>
        /// <returns></returns>
        public static DataTable getSediInUso()
        {
            if (sediInUso != null)
                return sediInUso.Copy();
            else
                return null;
        }

        /// <summary>
        /// ritorna la stringa di join per l'id (nullable) della tabella specificata, con alias "sedi"
        /// </summary>
        public static string queryJoin(SediBoxUtils.TipoTabella tipoTabella, string campoRif)
        {
            return queryJoin(tipoTabella, campoRif, "sedi");
        }

        /// <summary>
        /// ritorna la stringa di join per l'id (nullable) della tabella specificata, con l'alias indicato
        /// </summary>
        public static string queryJoin(SediBoxUtils.TipoTabella tipoTabella, string campoRif, string alias)
        {
            return " LEFT OUTER JOIN " + SediBoxUtils.getNomeTabella(tipoTabella) + " AS " + alias + " ON " + campoRif + "=" + alias + ".rifID ";
        }

        /// <summary>
        /// Come queryJoin, più la tabella sedi (alias "tabellaSedi") da cui leggono i nomi le
        /// queryAttributo_*
        /// </summary>
        public static string queryJoinDoppio(SediBoxUtils.TipoTabella tipoTabella, string campoRif)
        {
            return queryJoin(tipoTabella, campoRif) + "LEFT OUTER JOIN sedi AS tabellaSedi ON sedi.sedeID=tabellaSedi.sedeID ";
        }

        /// <summary>
        /// Ritorna la condizione per le sedi selezionate, booleani per and iniziale e and finale
        /// </summary>
        public static string queryCondition(bool andIniziale, bool andFinale)
        {
            return queryCondition(andIniziale, andFinale, "sedi");
        }

        /// <summary>
        /// Ritorna la condizione per le sedi selezionate sulla colonna sedeID dell'alias indicato
        /// </summary>
        public static string queryCondition(bool andIniziale, bool andFinale, string alias)
        {
            return queryCondition(andIniziale, andFinale, alias, SediSelectionBox.itemAttuale == null ? null : SediSelectionBox.itemAttuale.ID);
        }

        /// <summary>
        /// Ritorna la condizione per le sedi indicate (es. le sedi del database tampone);
        /// senza sedi indicate passano i record di tutte le sedi
        /// </summary>
        public static string queryCondition(bool andIniziale, bool andFinale, objSedeItem sedi)
        {
            if (sedi == null || sedi.ID == null || sedi.ID.Length == 0)
                return (andIniziale ? " AND" : "") + " TRUE " + (andFinale ? "AND " : "");
            return queryCondition(andIniziale, andFinale, "sedi", sedi.ID);
        }

        /// <summary>
        /// Ritorna la condizione per le sedi in uso
        /// </summary>
        public static string queryCondition_SediInUso(bool andIniziale, bool andFinale)
        {
            return queryCondition_SediInUso(andIniziale, andFinale, "sedi");
        }

        /// <summary>
        /// Ritorna la condizione per le sedi in uso sulla colonna sedeID dell'alias indicato
        /// </summary>
        public static string queryCondition_SediInUso(bool andIniziale, bool andFinale, string alias)
        {
            string[] listaID = null;
            if (sediInUso != null)
            {
                listaID = new string[sediInUso.Rows.Count];
                for (int i = 0; i < sediInUso.Rows.Count; i++)
                    listaID[i] = sediInUso.Rows[i]["sedeID"].ToString();
            }
            return queryCondition(andIniziale, andFinale, alias, listaID);
        }

        /// <summary>
        /// "(alias.sedeID='1' OR ... OR alias.sedeID IS NULL)": i record senza sede passano sempre;
        /// senza sedi indicate passano solo quelli.
        /// </summary>
        private static string queryCondition(bool andIniziale, bool andFinale, string alias, string[] listaSediID)
        {
            string ris = "";
            if (listaSediID == null || listaSediID.Length == 0)
                ris = " " + alias + ".sedeID IS NULL ";
            else
            {
                ris = " (";
                foreach (string sedeID in listaSediID)
                {
                    if (sedeID != null && sedeID.Length > 0)
                        ris += alias + ".sedeID='" + MySqlHelper.EscapeString(sedeID) + "' OR ";
                }
                ris += alias + ".sedeID IS NULL) ";
            }
            return (andIniziale ? " AND" : "") + ris + (andFinale ? "AND " : "");
        }

        /// <summary>
        /// Attributo di SELECT con i nomi brevi delle sedi (colonna sediNomeAbbreviato, da tabellaSedi);
        /// i booleani aggiungono la virgola iniziale e finale
        /// </summary>
        public static string queryAttributo_sediNomeAbbreviato(bool virgolaIniziale, bool virgolaFinale)
        {
            return (virgolaIniziale ? ", " : "") + "GROUP_CONCAT(DISTINCT tabellaSedi.nomeBreve ORDER BY tabellaSedi.nomeBreve SEPARATOR ', ') AS sediNomeAbbreviato " + (virgolaFinale ? ", " : "");
        }

        /// <summary>
        /// Attributo di SELECT con i nomi delle sedi (colonna sediNomi, da tabellaSedi)
        /// </summary>
        public static string queryAttributo_sediNomi(bool virgolaIniziale, bool virgolaFinale)
        {
            return (virgolaIniziale ? ", " : "") + "GROUP_CONCAT(DISTINCT tabellaSedi.nome ORDER BY tabellaSedi.nome SEPARATOR ', ') AS sediNomi " + (virgolaFinale ? ", " : "");
        }
    }
}
