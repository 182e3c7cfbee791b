/*
 * Provides two searches limited to the program's school type: fees and services with an
 * in-use/obsolete filter, and sections for a selection window sorted newest first.
 */
using System;
using MySql.Data.MySqlClient;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Ricerca delle rette e dei servizi
    /// </summary>
    public class serviziSearch : SchedeSearch
    {
        public serviziSearch()
        {
            // Index 0 shows services in use, 1 obsolete ones and 2 all, matching the checks in
            // getQuery.
            filterBox.Items.AddRange(new object[] { "Servizi in uso", "Servizi obsoleti", "Tutti" });
            filterBox.SelectedIndex = 0;
            filterBox.Visible = true;
        }

        protected override MySqlCommand getQuery()
        {
            string filtro = "";
            // Skipped when visiID is set, so a requested service is found even when it is
            // obsolete.
            if (filterBox.SelectedIndex == 0 && visiID == null) filtro = " AND s.obsoleto='0'";
            if (filterBox.SelectedIndex == 1) filtro = " AND s.obsoleto='1'";
            MySqlCommand cmd = new MySqlCommand(
                "SELECT DISTINCT s.ID, s.nome AS Nome, s.prezzoBase AS 'Prezzo base', s.prezzoSingolo AS 'Prezzo singolo', s.um AS 'U.M.', s.descrizione AS Descrizione " +
                "FROM servizi s " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "s.ID") +
                "WHERE s.asilo=?asilo AND (s.nome LIKE ?search OR s.descrizione LIKE ?search)" + filtro +
                (visiID != null ? " AND s.ID=?visiID" : "") + SediUtils.queryCondition(true, false) +
                " ORDER BY s.nome");
            // Nido only under VER_INFONIDO_ADMIN, Materna otherwise.
            cmd.Parameters.AddWithValue("?asilo", SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? "Nido" : "Materna");
            return cmd;
        }
    }

    /// <summary>
    /// Ricerca delle sezioni (gruppi al nido) per la finestra di scelta
    /// </summary>
    public class sezioniSelectSearch : SchedeSearch
    {
        protected override MySqlCommand getQuery()
        {
            // Matches on name only and has no filter combo or visiID condition. It orders by start
            // date descending, so the latest sections come first.
            MySqlCommand cmd = new MySqlCommand(
                "SELECT DISTINCT z.ID, z.nome AS Nome, z.dataInizio AS 'Data inizio', z.dataFine AS 'Data fine' " +
                "FROM sezioni z " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Sezioni, "z.ID") +
                "WHERE z.asilo=?asilo AND z.nome LIKE ?search" + SediUtils.queryCondition(true, false) +
                " ORDER BY z.dataInizio DESC, z.nome");
            // Same school-type rule as serviziSearch: Nido under VER_INFONIDO_ADMIN, Materna
            // otherwise.
            cmd.Parameters.AddWithValue("?asilo", SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? "Nido" : "Materna");
            return cmd;
        }
    }
}
