/*
 * Lists customer and supplier records, filtered by the type chosen in the combo box and by the
 * search text. The combo items added in the constructor follow filterType, which setFilter and
 * getQuery use as indexes.
 */
using System;
using MySql.Data.MySqlClient;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Ricerca delle schede di clienti e fornitori
    /// </summary>
    public class clientiFornitoriSearch : SchedeSearch
    {
        /// <summary>
        /// Filtri della ricerca, nell'ordine della lista dei filtri
        /// </summary>
        public enum filterType
        {
            TUTTI = 0,
            CLIENTI = 1,
            FORNITORI = 2
        }

        public clientiFornitoriSearch()
        {
            filterBox.Items.AddRange(new object[] { "Tutti", "Clienti", "Fornitori" });
            filterBox.SelectedIndex = 0;
            filterBox.Visible = true;
        }

        public void setFilter(filterType type, bool cancelSearchBox, bool blockFilter, bool refreshSearch)
        {
            if (cancelSearchBox) searchBox.Text = "";
            // Assigned before executeSearch so the refreshed list already uses the new filter and
            // the cleared text.
            filterBox.SelectedIndex = (int)type;
            filterBox.Enabled = !blockFilter;
            if (refreshSearch) executeSearch();
        }

        protected override MySqlCommand getQuery()
        {
            string filtro = "";
            // Records typed "Cliente e Fornitore" pass both the CLIENTI and the FORNITORI filter.
            // TUTTI, or index -1, adds no condition.
            if (filterBox.SelectedIndex == (int)filterType.CLIENTI) filtro = " AND c.tipo IN ('Cliente', 'Cliente e Fornitore')";
            if (filterBox.SelectedIndex == (int)filterType.FORNITORI) filtro = " AND c.tipo IN ('Fornitore', 'Cliente e Fornitore')";
            // ragioneSociale, cognome and nome are each matched on their own. Unlike the other
            // searches, there is no combined surname-name term.
            return new MySqlCommand(
                "SELECT DISTINCT c.ID, c.ragioneSociale AS 'Ragione sociale', c.cognome AS Cognome, c.nome AS Nome, c.tipo AS Tipo, c.citta AS 'Città' " +
                "FROM clientiFornitori c " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.ClientiFornitori, "c.ID") +
                "WHERE (c.ragioneSociale LIKE ?search OR c.cognome LIKE ?search OR c.nome LIKE ?search)" + filtro +
                (visiID != null ? " AND c.ID=?visiID" : "") + SediUtils.queryCondition(true, false) +
                " ORDER BY c.ragioneSociale, c.cognome, c.nome");
        }
    }
}
