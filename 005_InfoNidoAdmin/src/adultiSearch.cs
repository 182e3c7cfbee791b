/*
 * Lists adult records, narrowed by the filter combo box and the search text. The constructor fills
 * the combo in filterType order, and getQuery turns the selected index into an extra SQL
 * condition. Selected rows become AdultoParam objects for printing.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoAsiloStamp;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Ricerca delle schede degli adulti (genitori, accompagnatori, personale)
    /// </summary>
    public class adultiSearch : SchedeSearch
    {
        /// <summary>
        /// Filtri della ricerca, nell'ordine della lista dei filtri
        /// </summary>
        public enum filterType
        {
            /// <summary>
            /// Each value is the index of an item added in the constructor, so the enum and the
            /// item list must keep the same order.
            /// </summary>
            TUTTI = 0,
            ACCOMPAGNATORI = 1,
            PERSONALE = 2,
            EDUCATORI = 3,
            CONTRATTOATT = 4
        }

        private string eduTipo = "Educatore";

        public adultiSearch()
        {
            filterBox.Items.AddRange(new object[] { "Tutti", "Accompagnatori", "Personale", "Educatori", "Con contratto attivo" });
            filterBox.SelectedIndex = 0;
            filterBox.Visible = true;
        }

        /// <summary>
        /// Nome con cui compaiono gli educatori (Educatori al nido, Insegnanti alla materna)
        /// </summary>
        public void setEduIns(string nome, int index)
        {
            // Only the label changes, so index 3 still means EDUCATORI. For example,
            // setEduIns("Insegnanti", 1) makes the query match a.tipo='Insegnante'.
            filterBox.Items[(int)filterType.EDUCATORI] = nome;
            eduTipo = index == 0 ? "Educatore" : "Insegnante";
        }

        public void setFilter(filterType type, bool cancelSearchBox, bool blockFilter, bool refreshSearch)
        {
            if (cancelSearchBox) searchBox.Text = "";
            filterBox.SelectedIndex = (int)type;
            filterBox.Enabled = !blockFilter;
            if (refreshSearch) executeSearch();
        }

        protected override MySqlCommand getQuery()
        {
            string filtro = "";
            // Math.Max maps SelectedIndex -1 (nothing selected) to TUTTI, which adds no condition.
            switch ((filterType)Math.Max(filterBox.SelectedIndex, 0))
            {
                case filterType.ACCOMPAGNATORI: filtro = " AND a.tipo='Accompagnatore'"; break;
                // This includes educators. A NULL tipo fails <> in SQL, so it is left out here but
                // kept by TUTTI.
                case filterType.PERSONALE: filtro = " AND a.tipo<>'Accompagnatore'"; break;
                case filterType.EDUCATORI: filtro = " AND a.tipo=?eduTipo"; break;
                // Active means today lies between dataInizio and dataFine, both days included.
                case filterType.CONTRATTOATT: filtro = " AND a.ID IN (SELECT sottoscrittoreID FROM contratti WHERE dataInizio<=CURDATE() AND dataFine>=CURDATE())"; break;
            }
            MySqlCommand cmd = new MySqlCommand(
                "SELECT DISTINCT a.ID, a.cognome AS Cognome, a.nome AS Nome, a.tipo AS Tipo, a.cellulare AS Cellulare, a.email AS Email " +
                "FROM adulti a " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "a.ID") +
                "WHERE (a.cognome LIKE ?search OR a.nome LIKE ?search OR CONCAT(a.cognome,' ',a.nome) LIKE ?search)" + filtro +
                (visiID != null ? " AND a.ID=?visiID" : "") + SediUtils.queryCondition(true, false) +
                " ORDER BY a.cognome, a.nome");
            // Bound whatever the filter. ?search and ?visiID are named in the SQL text but are not
            // bound here.
            cmd.Parameters.AddWithValue("?eduTipo", eduTipo);
            return cmd;
        }

        public object[] getAdultoParam()
        {
            // One AdultoParam per selected ID, in getSelectedIDs order; no selection gives an
            // empty array.
            string[] ids = getSelectedIDs();
            object[] param = new object[ids.Length];
            for (int i = 0; i < ids.Length; i++)
                param[i] = new AdultoParam(ids[i]);
            return param;
        }

        public StampOption getStampOption(StampOption stampOption)
        {
            // Fills and returns the same StampOption instance it was given.
            stampOption.tipoStampa = Stamp.Adulto;
            stampOption.multipleParam = getAdultoParam();
            return stampOption;
        }
    }
}
