/*
 * Lists child records whose surname, name, or surname followed by name matches the search text,
 * and turns the selected rows into BambinoParam objects for printing as Stamp.Bambino.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoAsiloStamp;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Ricerca delle schede dei bambini
    /// </summary>
    public class bambiniSearch : SchedeSearch
    {
        private Bambini.tipoScheda tipoAsilo = Bambini.tipoScheda.Nido;

        public void setTipoAsilo(Bambini.tipoScheda tipo)
        {
            tipoAsilo = tipo;
        }

        protected override MySqlCommand getQuery()
        {
            string asilo = tipoAsilo == Bambini.tipoScheda.Nido ? "Nido" : "Materna";
            // DISTINCT lists a child once even if the join returns it more than once. With visiID
            // set, only that single child can match.
            MySqlCommand cmd = new MySqlCommand(
                "SELECT DISTINCT b.ID, b.cognome AS Cognome, b.nome AS Nome, b.dataNascita AS 'Data di nascita', b.codFiscale AS 'Codice fiscale' " +
                "FROM bimbi b " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID") +
                "WHERE (b.cognome LIKE ?search OR b.nome LIKE ?search OR CONCAT(b.cognome,' ',b.nome) LIKE ?search)" +
                (visiID != null ? " AND b.ID=?visiID" : "") + SediUtils.queryCondition(true, false) +
                " ORDER BY b.cognome, b.nome");
            return cmd;
        }

        public object[] getBambinoParam()
        {
            // One BambinoParam per selected ID, in getSelectedIDs order; an empty selection yields
            // an empty array.
            string[] ids = getSelectedIDs();
            object[] param = new object[ids.Length];
            for (int i = 0; i < ids.Length; i++)
                param[i] = new BambinoParam(ids[i]);
            return param;
        }

        public StampOption getStampOption(StampOption stampOption)
        {
            // Fills and returns the same StampOption instance it receives.
            stampOption.tipoStampa = Stamp.Bambino;
            stampOption.multipleParam = getBambinoParam();
            return stampOption;
        }
    }
}
