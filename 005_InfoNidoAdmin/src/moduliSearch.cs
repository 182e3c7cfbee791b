/*
 * Lists the hourly modules of the program's school type, matched on name or description and
 * filtered by the obsolete flag.
 */
using System;
using MySql.Data.MySqlClient;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Ricerca dei moduli orari
    /// </summary>
    public class moduliSearch : SchedeSearch
    {
        public moduliSearch()
        {
            // Index 0 shows modules in use, 1 obsolete ones and 2 all; the checks in getQuery
            // depend on this order.
            filterBox.Items.AddRange(new object[] { "Moduli in uso", "Moduli obsoleti", "Tutti" });
            filterBox.SelectedIndex = 0;
            filterBox.Visible = true;
        }

        protected override MySqlCommand getQuery()
        {
            string filtro = "";
            // With visiID set, the in-use condition is skipped, so a requested module still
            // appears even if it is marked obsolete.
            if (filterBox.SelectedIndex == 0 && visiID == null) filtro = " AND m.obsoleto='0'";
            if (filterBox.SelectedIndex == 1) filtro = " AND m.obsoleto='1'";
            MySqlCommand cmd = new MySqlCommand(
                "SELECT DISTINCT m.ID, m.nome AS Nome, m.tipo AS Tipo, m.periodicita AS 'Periodicità', m.descrizione AS Descrizione " +
                "FROM moduli m " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Moduli, "m.ID") +
                "WHERE m.asilo=?asilo AND (m.nome LIKE ?search OR m.descrizione LIKE ?search)" + filtro +
                (visiID != null ? " AND m.ID=?visiID" : "") + SediUtils.queryCondition(true, false) +
                " ORDER BY m.nome");
            // Nido for the VER_INFONIDO_ADMIN version, Materna for any other.
            cmd.Parameters.AddWithValue("?asilo", SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? "Nido" : "Materna");
            return cmd;
        }
    }
}
