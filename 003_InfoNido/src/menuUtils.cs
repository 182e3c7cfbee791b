/*
 * Loads the menus for one school (asilo) plus those marked 'NidoMaterna' into a DataTable sorted
 * by name, tagging shared menus in their displayed name, and looks up a menu name by ID in a pair
 * of parallel arrays.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace InfoNido
{
    public static class MenuUtils
    {
        /// <summary>
        /// Parallel arrays: the name at index i belongs to the ID at the same index in listaID.
        /// </summary>
        public struct _menu
        {
            public string[] listaID;
            public string[] listaNomi;
        }

        public static DataTable getMenuDT(string asiloString, InfoNidoDB database)
        {
            // Shared 'NidoMaterna' menus are returned alongside the requested school's own menus.
            string conditionSede = " WHERE (m.asilo=?asiloMenu OR m.asilo='NidoMaterna')";

            MySqlCommand cm = new MySqlCommand(
                @"SELECT DISTINCT m.* FROM menu AS m " + 
                    SediUtils.queryJoin(SediBoxUtils.TipoTabella.Menu, "m.ID") +
                    conditionSede + SediUtils.queryCondition(true, false) + " ORDER BY m.nome ASC");
            cm.Parameters.AddWithValue("?asiloMenu", asiloString);
            InfoNidoResult res = database.getResult(cm);
            foreach (DataRow row in res.dataTable.Rows)
            {
                // Only the in-memory DataTable is changed; the suffix is not written back to the
                // menu table.
                if (row["asilo"].ToString().CompareTo("NidoMaterna") == 0)
                {
                    DataRow rr = row;
                    rr["nome"] = rr["nome"] + " (nido/materna)";
                }
            }

            return res.dataTable;
        }

        public static string getMenuNome(string menuID, MenuUtils._menu menu)
        {
            // Linear search; listaNomi must be at least as long as listaID. A missing ID gives
            // null, and duplicates resolve to the first match.
            for (int i = 0; i < menu.listaID.Length; i++)
            {
                if (menu.listaID[i].CompareTo(menuID) == 0)
                    return menu.listaNomi[i];
            }
            return null;
        }
    }
}
