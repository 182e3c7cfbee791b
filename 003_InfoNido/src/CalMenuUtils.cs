/*
 * Converts a menu's food list between an XML string and a DataSet whose table m has one row per
 * item, with column p shown as Pasto and d as Alimento. The query methods read the menu calendar
 * through InfoNidoDB and parse each stored alimentiXML with AlimentiToDataSet. One method collects
 * the menus for a date into one DataSet with a table per menu. The other fills a label, a grid and
 * a notes box for one menu on one day.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using MySql.Data.MySqlClient;

namespace InfoNido
{
    static public class CalMenuUtils
    {
        public static DataSet AlimentiToDataSet(string datiXML)
        {
            DataSet alimenti = new DataSet();

            if (datiXML is DBNull == false && datiXML.Length > 0)
            {
                System.IO.StringReader sReader = new System.IO.StringReader(datiXML);
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTD processing is prohibited and no resolver is set, so the stored text is read
                // only as plain XML.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                alimenti.ReadXml(XmlReader.Create(sReader, settings), XmlReadMode.InferSchema);
            }

            // Naming the set alimenti makes WriteXml in DataSetToDatiXML use alimenti as the root
            // element, with each row written as an m element.
            alimenti.DataSetName = "alimenti";
            // Table m and columns d and p are added when missing, so an empty string still gives a
            // set that callers can iterate without checks.
            if (alimenti.Tables.Contains("m") == false)
                alimenti.Tables.Add("m");

            if (alimenti.Tables["m"].Columns.Contains("d") == false)
                alimenti.Tables["m"].Columns.Add("d");

            if (alimenti.Tables["m"].Columns.Contains("p") == false)
                alimenti.Tables["m"].Columns.Add("p");

            return alimenti;
        }

        public static string DataSetToDatiXML(DataSet alimenti)
        {
            System.IO.StringWriter stWriter = new System.IO.StringWriter();
            alimenti.WriteXml(stWriter);

            return stWriter.ToString();
        }

        public static DataSet GetListaMenuDSetInData(DateTime data, string asiloString, InfoNidoDB database)
        {
            // Menus for the requested asilo are returned together with those stored under
            // NidoMaterna.
            MySqlCommand cmd = new MySqlCommand("SELECT * FROM menu AS m JOIN calMenu AS cm ON m.ID=cm.menuID " +
                                                "WHERE cm.data=?data AND (m.asilo=?asilo OR m.asilo='NidoMaterna') " +
                                                "ORDER BY m.nome ASC");
            // Only the Date part is passed, so the time of the argument has no effect on the
            // match.
            cmd.Parameters.AddWithValue("?data", data.Date);
            cmd.Parameters.AddWithValue("?asilo", asiloString);
            InfoNidoResult res = database.getResult(cmd);

            DataSet lista = new DataSet("listaMenu");

            foreach (DataRow row in res.dataTable.Rows)
            {
                DataSet menu = AlimentiToDataSet(row["alimentiXML"].ToString());
                // A menu whose first table has no rows is left out of the list.
                if (menu.Tables.Count > 0 && menu.Tables[0].Rows.Count > 0)
                {
                    if (row["descrizione"] == DBNull.Value) row["descrizione"] = "";
                    // The table name packs both fields: nome Pranzo with descrizione Base becomes
                    // Pranzo%%%Base.
                    menu.Tables[0].TableName = row["nome"].ToString() + "%%%" + row["descrizione"].ToString();
                    // A copy is added because the original table still belongs to the menu
                    // DataSet, and a table can belong to only one DataSet.
                    lista.Tables.Add(menu.Tables[0].Copy());
                }
            }

            return lista;
        }

        public static string getDayOfWeek(DateTime dateTime)
        {
            switch (dateTime.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return "Lunedì";
                case DayOfWeek.Tuesday:
                    return "Martedì";
                case DayOfWeek.Wednesday:
                    return "Mercoledì";
                case DayOfWeek.Thursday:
                    return "Giovedì";
                case DayOfWeek.Friday:
                    return "Venerdì";
                case DayOfWeek.Saturday:
                    return "Sabato";
                case DayOfWeek.Sunday:
                    return "Domenica";
                default:
                    return "";
            }
        }

        public static void menuPreview(DateTime day, string menuID, System.Windows.Forms.Label dataLabel,
                                       DataGridView DGView, RichTextBox noteRTBox, InfoNidoDB database)
        {
            // For a Monday the 5th the label reads Da Lunedì 5.
            dataLabel.Text = "Da " + getDayOfWeek(day) + " " + day.Day.ToString(); // date

            MySqlCommand cmd = new MySqlCommand("SELECT * FROM calMenu WHERE data=?data AND menuID=?menuID");
            cmd.Parameters.AddWithValue("?data", day.Date);
            cmd.Parameters.AddWithValue("?menuID", menuID);
            InfoNidoResult result = database.getResult(cmd);

            DataSet alimenti;
            // Zero or several matching rows fall back to an empty item list and empty notes.
            if (result.dataTable.Rows.Count == 1)
            {
                alimenti = CalMenuUtils.AlimentiToDataSet(result.dataTable.Rows[0]["alimentiXML"].ToString()); // alimenti
                noteRTBox.Text = result.dataTable.Rows[0]["note"].ToString();
            }
            else
            {
                alimenti = CalMenuUtils.AlimentiToDataSet("");
                noteRTBox.Text = "";
            }

            DGView.Rows.Clear();
            // Table m always exists here because AlimentiToDataSet adds it, so the loop runs zero
            // times when there are no items.
            foreach (DataRow row in alimenti.Tables["m"].Rows)
            {
                int index = DGView.Rows.Add();
                DataGridViewRow newRow = DGView.Rows[index];

                newRow.Cells["Pasto"].Value = row["p"];
                newRow.Cells["Alimento"].Value = row["d"];
            }

            DGView.ClearSelection();
        }
    }
}
