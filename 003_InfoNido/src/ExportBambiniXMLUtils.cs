/*
 * Exports the chosen children and their kinship rows as one XML string. It fills a DataSet named
 * "bambini" with two tables, bambino and parentela, one row per record, and then serializes it
 * with DataSet.WriteXml. Rows are copied by position from ItemArray, so each table's column list
 * must match the order of its SELECT. XML text fields of a child are Base64-encoded from UTF-8, so
 * they appear in the output as plain element text.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using MySql.Data.MySqlClient;
using InfoAsiloStamp;

namespace InfoNido
{
    /// <summary>
    /// Classe di utility per la gestione di esportazione di bambini su formato XML.
    /// </summary>
    public static class ExportBambiniXMLUtils
    {
        /// <summary>
        /// Esporta in formato XML in base a parametri in ingresso.
        /// </summary>
        /// <param name="database">Il database da prelevare.</param>
        /// <param name="param">I parametri di esportazione. array di InfoAsiloStamp.BambinoParam</param>
        /// <returns>La stringa, in formato xml.</returns>
        public static string export(InfoNidoDB database, Object[] param)
        {
            // A null parameter gives an empty string, not an XML document.
            if (param == null) return "";

            MySqlCommand select;
            InfoNidoResult res;

            DataSet ds = new DataSet("bambini");

            // Columns added by name alone hold strings, so query values are stored as text; this
            // is why the XML fields can be cast to String below. The order must match the SELECT
            // at 392.
            ds.Tables.Add("bambino");
            ds.Tables["bambino"].Columns.Add("id");
            ds.Tables["bambino"].Columns.Add("cognome");
            ds.Tables["bambino"].Columns.Add("nome");
            ds.Tables["bambino"].Columns.Add("sesso");
            ds.Tables["bambino"].Columns.Add("cittadinanza");
            ds.Tables["bambino"].Columns.Add("dataNascita");
            ds.Tables["bambino"].Columns.Add("cittaNascita");
            ds.Tables["bambino"].Columns.Add("provNascita");
            ds.Tables["bambino"].Columns.Add("codFiscale");
            ds.Tables["bambino"].Columns.Add("indirizzo");
            ds.Tables["bambino"].Columns.Add("cap");
            ds.Tables["bambino"].Columns.Add("citta");
            ds.Tables["bambino"].Columns.Add("prov");
            ds.Tables["bambino"].Columns.Add("domIndirizzo");
            ds.Tables["bambino"].Columns.Add("domCap");
            ds.Tables["bambino"].Columns.Add("domCitta");
            ds.Tables["bambino"].Columns.Add("domProv");
            ds.Tables["bambino"].Columns.Add("nucleoFamXML");
            ds.Tables["bambino"].Columns.Add("recapitiXML");
            ds.Tables["bambino"].Columns.Add("gruppoSang");
            ds.Tables["bambino"].Columns.Add("pediatraID");
            ds.Tables["bambino"].Columns.Add("vaccinazioniXML");
            ds.Tables["bambino"].Columns.Add("intolleranzeXML");
            ds.Tables["bambino"].Columns.Add("noteLibere");
            ds.Tables["bambino"].Columns.Add("consensoFoto");


            // Column order must match the SELECT of the parentele query at 411.
            ds.Tables.Add("parentela");
            ds.Tables["parentela"].Columns.Add("adultoID");
            ds.Tables["parentela"].Columns.Add("bimboID");
            ds.Tables["parentela"].Columns.Add("tipo");
            ds.Tables["parentela"].Columns.Add("tipoDescrizione");
            ds.Tables["parentela"].Columns.Add("friendly");
            ds.Tables["parentela"].Columns.Add("autorizzato");
            ds.Tables["parentela"].Columns.Add("webAccess");
            ds.Tables["parentela"].Columns.Add("convivente");

            DataRow dr;

            foreach (Object p in param)
            {
                // Each element of param must be a BambinoParam, or the cast throws
                // InvalidCastException. Only the first row is used, so the ORDER BY has no effect
                // for a single id.
                select = new MySqlCommand("SELECT id, cognome, nome, sesso, cittadinanza, dataNascita, cittaNascita, provNascita, codFiscale, indirizzo, cap, citta, prov, domIndirizzo, domCap, domCitta, domProv, nucleoFamXML, recapitiXML, gruppoSang, pediatraID, vaccinazioniXML, intolleranzeXML, noteLibere, consensoFoto FROM bimbi WHERE id = ?bid ORDER BY cognome ASC, nome ASC");
                select.Parameters.AddWithValue("?bid", ((BambinoParam)p).bambinoID);
                res = database.getResult(select);

                // A child ID with no row is skipped silently, but its kinship rows are still
                // exported by the second loop.
                if (res.dataTable.Rows.Count > 0)
                {
                    dr = ds.Tables["bambino"].Rows.Add(res.dataTable.Rows[0].ItemArray);
                    // DBNull values stay null. Others are Base64-encoded from UTF-8 bytes, for
                    // example "ab" becomes "YWI=".
                    if (!(dr["nucleoFamXML"] is System.DBNull))
                        dr["nucleoFamXML"] = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes((String)dr["nucleoFamXML"]));
                    if (!(dr["recapitiXML"] is System.DBNull))
                        dr["recapitiXML"] = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes((String)dr["recapitiXML"]));
                    if (!(dr["vaccinazioniXML"] is System.DBNull))
                        dr["vaccinazioniXML"] = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes((String)dr["vaccinazioniXML"]));
                    if (!(dr["intolleranzeXML"] is System.DBNull))
                        dr["intolleranzeXML"] = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes((String)dr["intolleranzeXML"]));
                }
            }
            // This second pass places all bambino rows before any parentela rows, so the two
            // tables do not interleave in the output.
            foreach (Object p in param)
            {
                select = new MySqlCommand("SELECT adultoID, bimboID, tipo, tipoDescrizione, friendly, autorizzato, webAccess, convivente FROM parentele WHERE bimboID = ?bid ORDER BY adultoID ASC");
                select.Parameters.AddWithValue("?bid", ((BambinoParam)p).bambinoID);
                res = database.getResult(select);

                foreach (DataRow r in res.dataTable.Rows)
                    ds.Tables["parentela"].Rows.Add(r.ItemArray);
            }

            // Without a schema, the output has "bambini" as its root element and one element per
            // row, named after its table, with child elements per column.
            StringWriter writer = new StringWriter();
            ds.WriteXml(writer);

            return writer.ToString();
        }
    }
}
