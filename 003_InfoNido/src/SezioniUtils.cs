/*
 * Stores a section's subgroup names as XML in sezioni.gruppiXML. It converts between that XML and
 * a string array through a DataSet named gruppi with an elenco table and a Nome column.
 * moduleToSottogruppi writes the XML and sottogruppiToArray reads it back in the same shape, so
 * the two must keep these names in step.
 */
using System;
using System.Data;
using System.IO;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using InfoAsiloComponents;

namespace InfoNido
{
    public static class SezioniUtils
    {
        public static string[] sottogruppiToArray(string sezioneID, InfoNidoDB database)
        {
            MySqlCommand selSezioni = new MySqlCommand("SELECT gruppiXML FROM sezioni WHERE ID=?sezioneID");
            selSezioni.Parameters.AddWithValue("?sezioneID", sezioneID);
            InfoNidoResult dsSezioni = database.getResult(selSezioni);
            // Any row count other than one is treated like an empty list.
            if (dsSezioni.dataTable.Rows.Count == 1)
                return sottogruppiToArray(dsSezioni.dataTable.Rows[0]["gruppiXML"].ToString());
            else
                return sottogruppiToArray("");
        }

        public static string[] sottogruppiToArray( string gruppi )
        {
            DataSet ds = new DataSet();

            if (!(gruppi is System.DBNull) && gruppi.Length > 0)
            {
                StringReader read = new StringReader( gruppi );
                // InferSchema builds tables and columns from the XML's element names, so the
                // elenco table and Nome column exist only if the XML contains them.
                ds.ReadXml(read, XmlReadMode.InferSchema);
                read.Close();
            }

            ds.DataSetName = "gruppi";
            // Adding the table and column when they are missing makes empty or unrelated XML yield
            // an empty array instead of a missing-table error.
            if (!ds.Tables.Contains("elenco"))
                ds.Tables.Add("elenco");
            if (!ds.Tables["elenco"].Columns.Contains("Nome"))
                ds.Tables["elenco"].Columns.Add("Nome");

            string[] ret = new string[0];
            if (ds.Tables["elenco"].Rows.Count > 0 )
                ret = new string[ds.Tables["elenco"].Rows.Count];

            for (int i = 0; i < ds.Tables["elenco"].Rows.Count; i++)
            {
                // A row without a Nome value converts to an empty string.
                ret[i] = ds.Tables["elenco"].Rows[i]["Nome"].ToString();
            }

            return ret;
        }

        public static string moduleToSottogruppi(string[] elenco)
        {
            DataSet ds = new DataSet();
            ds.DataSetName = "gruppi";
            ds.Tables.Add("elenco");
            ds.Tables["elenco"].Columns.Add("Nome");

            // A null list writes XML for a dataset with no rows.
            if (elenco != null)
                foreach (string g in elenco)
                    ds.Tables["elenco"].Rows.Add(new object[] { g });

            StringWriter sw = new StringWriter();
            ds.WriteXml(sw);
            {
                string ret = sw.ToString();
                sw.Close();
                return ret; 
            }
        }

        public static string getNomeSezione(string sezioneID, InfoNidoDB database)
        {
            MySqlCommand selSezioni = new MySqlCommand("SELECT nome FROM sezioni WHERE ID=?sezioneID");
            selSezioni.Parameters.AddWithValue("?sezioneID", sezioneID);
            InfoNidoResult dsSezioni = database.getResult(selSezioni);
            // No row, or more than one, gives an empty string.
            if (dsSezioni.dataTable.Rows.Count != 1)
                return "";
            else
                return dsSezioni.dataTable.Rows[0]["nome"].ToString();
        }
    }
}
