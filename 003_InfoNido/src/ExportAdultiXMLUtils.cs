/*
 * Builds an XML string of adult records for a given set of ids. A DataSet named "adulti" gets one
 * table, "adulto", with one column per field the query selects. Each id is looked up in the adulti
 * table through InfoNidoDB.getResult. The first row found is appended, and the whole set is then
 * written out with DataSet.WriteXml.
 */
using System.Data;
using System.IO;

namespace InfoNido {
    public static class ExportAdultiXMLUtils {
        /// <summary>
        /// A null param returns an empty string rather than an XML document.
        /// </summary>
        public static string export(InfoNidoDB database, object[] param) {
            if (param == null) return "";
            InfoNidoResult r;
            DataSet _adulto = new DataSet("adulti");
            _adulto.Tables.Add("adulto");
            _adulto.Tables["adulto"].Columns.Add("id");
            _adulto.Tables["adulto"].Columns.Add("tipo");
            _adulto.Tables["adulto"].Columns.Add("cognome");
            _adulto.Tables["adulto"].Columns.Add("nome");
            _adulto.Tables["adulto"].Columns.Add("sesso");
            _adulto.Tables["adulto"].Columns.Add("cittadinanza");
            _adulto.Tables["adulto"].Columns.Add("dataNascita");
            _adulto.Tables["adulto"].Columns.Add("cittaNascita");
            _adulto.Tables["adulto"].Columns.Add("provNascita");
            _adulto.Tables["adulto"].Columns.Add("codFiscale");
            _adulto.Tables["adulto"].Columns.Add("tipoDoc");
            _adulto.Tables["adulto"].Columns.Add("numeroDoc");
            _adulto.Tables["adulto"].Columns.Add("indirizzo");
            _adulto.Tables["adulto"].Columns.Add("cap");
            _adulto.Tables["adulto"].Columns.Add("citta");
            _adulto.Tables["adulto"].Columns.Add("prov");
            _adulto.Tables["adulto"].Columns.Add("telCasa");
            _adulto.Tables["adulto"].Columns.Add("telLavoro");
            _adulto.Tables["adulto"].Columns.Add("cellulare");
            _adulto.Tables["adulto"].Columns.Add("email");
            _adulto.Tables["adulto"].Columns.Add("condizione");
            _adulto.Tables["adulto"].Columns.Add("professione");
            _adulto.Tables["adulto"].Columns.Add("professioneNote");
            _adulto.Tables["adulto"].Columns.Add("dataAssunzione");
            _adulto.Tables["adulto"].Columns.Add("matricola");
            _adulto.Tables["adulto"].Columns.Add("bannato");
            _adulto.Tables["adulto"].Columns.Add("username");
            _adulto.Tables["adulto"].Columns.Add("password");
            // Every element of param must be an InfoAsiloStamp.AdultoParam, or the implicit cast
            // in foreach throws InvalidCastException.
            foreach (InfoAsiloStamp.AdultoParam adultoParam in param) {
                MySql.Data.MySqlClient.MySqlCommand _c = new MySql.Data.MySqlClient.MySqlCommand("SELECT id, tipo, cognome, nome, sesso, cittadinanza, dataNascita, cittaNascita, provNascita, codFiscale, tipoDoc, numeroDoc, indirizzo, cap, citta, prov, telCasa, telLavoro, cellulare, email, condizione, professione, professioneNote, dataAssunzione, matricola, bannato, username, password FROM adulti WHERE id = ?aid ORDER BY cognome ASC, nome ASC");
                _c.Parameters.AddWithValue("?aid", adultoParam.adultoID);
                r = database.getResult(_c);
                // An id with no matching row is skipped without error, and only the first returned
                // row is kept per id.
                if (r.dataTable.Rows.Count > 0) {
                    _adulto.Tables["adulto"].Rows.Add(r.dataTable.Rows[0].ItemArray);
                }
            }
            // WriteXml emits the "adulti" root with one "adulto" element per appended row, and the
            // result comes back as a string.
            StringWriter sw = new StringWriter();
            _adulto.WriteXml(sw);
            return sw.ToString();
        }
    }
}
