/*
 * Lists the program's school-type contracts with their child, subscriber and module, searchable by
 * child or subscriber name and filtered by end date. The first selected row supplies the contract
 * ID, child ID and start date. All selected IDs become ContrattoParam objects for printing.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoAsiloStamp;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Ricerca dei contratti (per bambino o sottoscrittore)
    /// </summary>
    public class contrattiSearch : SchedeSearch
    {
        public contrattiSearch()
        {
            // Index 0 keeps contracts ending today or later, including ones not yet started. Index
            // 1 adds no condition, and index 2 keeps contracts that ended before today.
            filterBox.Items.AddRange(new object[] { "Contratti attivi", "Tutti i contratti", "Contratti scaduti" });
            filterBox.SelectedIndex = 0;
            filterBox.Visible = true;
        }

        protected override MySqlCommand getQuery()
        {
            string filtro = "";
            if (filterBox.SelectedIndex == 0) filtro = " AND c.dataFine>=CURDATE()";
            if (filterBox.SelectedIndex == 2) filtro = " AND c.dataFine<CURDATE()";
            // The INNER JOIN drops contracts with no matching child. The LEFT joins keep contracts
            // that lack a subscriber or module, which then show NULL in those columns. Rows are
            // sorted by child, with the newest contract first.
            MySqlCommand cmd = new MySqlCommand(
                "SELECT DISTINCT c.ID, c.bimboID, CONCAT(b.cognome,' ',b.nome) AS Bambino, CONCAT(a.cognome,' ',a.nome) AS Sottoscrittore, " +
                "c.dataInizio AS 'Data inizio', c.dataFine AS 'Data fine', m.nome AS Modulo " +
                "FROM contratti c INNER JOIN bimbi b ON c.bimboID=b.ID LEFT OUTER JOIN adulti a ON c.sottoscrittoreID=a.ID " +
                "LEFT OUTER JOIN moduli m ON c.moduloID=m.ID " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID") +
                "WHERE c.asilo=?asilo AND (b.cognome LIKE ?search OR b.nome LIKE ?search OR CONCAT(b.cognome,' ',b.nome) LIKE ?search " +
                "OR a.cognome LIKE ?search OR CONCAT(a.cognome,' ',a.nome) LIKE ?search)" + filtro + SediUtils.queryCondition(true, false) +
                " ORDER BY b.cognome, b.nome, c.dataInizio DESC");
            // asilo is "Nido" only for the VER_INFONIDO_ADMIN version and "Materna" otherwise.
            cmd.Parameters.AddWithValue("?asilo", SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? "Nido" : "Materna");
            return cmd;
        }

        public void selectContrattoID(string id)
        {
            resultDataGrid.ClearSelection();
            selectID(id);
        }

        public string getSelectedIdContratti()
        {
            return getSelectedID();
        }

        public string getSelectedIdBimbi()
        {
            return getSelectedValue("bimboID");
        }

        public DateTime getSelectedDataInizioContratti()
        {
            // Needs at least one selected row with a non-null date, and reads the "Data inizio"
            // cell of the first selected row.
            return (DateTime)resultDataGrid.SelectedRows[0].Cells["Data inizio"].Value;
        }

        public object[] getContrattoParam()
        {
            string[] ids = getSelectedIDs();
            object[] param = new object[ids.Length];
            for (int i = 0; i < ids.Length; i++)
                param[i] = new ContrattoParam(ids[i]);
            return param;
        }

        public StampOption getStampOption(StampOption stampOption)
        {
            stampOption.tipoStampa = Stamp.Contratto;
            stampOption.multipleParam = getContrattoParam();
            return stampOption;
        }
    }
}
