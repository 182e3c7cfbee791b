/*
 * Lists paediatrician records, matched on surname, name, or surname followed by name.
 */
using System;
using MySql.Data.MySqlClient;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Ricerca delle schede dei pediatri
    /// </summary>
    public class pediatriSearch : SchedeSearch
    {
        protected override MySqlCommand getQuery()
        {
            // With visiID set, only that paediatrician can match. DISTINCT lists each one once
            // even if the join repeats it.
            return new MySqlCommand(
                "SELECT DISTINCT p.ID, p.cognome AS Cognome, p.nome AS Nome, p.citta AS 'Città', p.telStudio AS 'Tel. studio', p.cellulare AS Cellulare " +
                "FROM pediatri p " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Pediatri, "p.ID") +
                "WHERE (p.cognome LIKE ?search OR p.nome LIKE ?search OR CONCAT(p.cognome,' ',p.nome) LIKE ?search)" +
                (visiID != null ? " AND p.ID=?visiID" : "") + SediUtils.queryCondition(true, false) +
                " ORDER BY p.cognome, p.nome");
        }
    }
}
