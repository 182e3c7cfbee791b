/*
 * Loads rows from the conti table and shows their names in combo boxes. setListeConti picks an
 * asilo value from the software version and an option flag, gets the rows from getContiDT, and
 * fills both the combo items and a _conti value of parallel ID and name arrays. impostaConto later
 * uses that _conti value, through getContoNome, to select the name for a stored ID. The combo Tag
 * holds the selected ID, or null when the default entry is chosen.
 */
using System;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;

namespace InfoNido
{
    public static class ContiUtils
    {
        /// <summary>
        /// Parallel arrays: listaNomi[i] is the name for listaID[i], and both are sized to the row
        /// count by setListeConti.
        /// </summary>
        public struct _conti
        {
            public string[] listaID;
            public string[] listaNomi;
        }


        /// <summary>
        /// Must equal the fixed "Non specificato" item added to each combo, or setting SelectedItem
        /// to it selects nothing.
        /// </summary>
        static string defaultConto = "Non specificato";
        public static string defaultStringValue()
        {
            return defaultConto;
        }

        /// <summary>
        /// Names are changed only in the returned table. For example, with integrazione true, a row
        /// with asilo "Nido" and nome "Cassa" becomes "Cassa (nido)".
        /// </summary>
        public static DataTable getContiDT(string asiloString, bool integrazione, string ragSocialeID, InfoNidoDB database)
        {
            string condition = "";
            if (!integrazione)
                condition = " (c.asilo=@asilo OR c.asilo='NidoMaterna') AND ";
            MySqlCommand command;

            // A null ragSocialeID uses the queryCondition overload that takes no ID list.
            if (ragSocialeID == null)
                command = new MySqlCommand("SELECT DISTINCT c.* FROM conti AS c " + RagSocialiUtils.queryJoin(RagSocialiBoxUtils.TipoTabella.Conti, "c.ID") + "WHERE " + condition + RagSocialiUtils.queryCondition(false, false) + "ORDER BY c.nome ASC");
            else
                command = new MySqlCommand("SELECT DISTINCT c.* FROM conti AS c " + RagSocialiUtils.queryJoin(RagSocialiBoxUtils.TipoTabella.Conti, "c.ID") + "WHERE " + condition + RagSocialiUtils.queryCondition(new string[] { ragSocialeID }, false, false) + "ORDER BY c.nome ASC");

            // The parameter is needed only when condition references @asilo.
            if (!integrazione)
                command.Parameters.AddWithValue("@asilo", asiloString);

            InfoNidoResult result = database.getResult(command);
            foreach (DataRow row in result.dataTable.Rows)
            {
                if (integrazione)
                {
                    if (row["asilo"].ToString().CompareTo("Nido") == 0)
                        row["nome"] = row["nome"] + " (nido)";
                    else if (row["asilo"].ToString().CompareTo("Materna") == 0)
                        row["nome"] = row["nome"] + " (materna)";
                }
                else
                {
                    if (row["asilo"].ToString().CompareTo("NidoMaterna") == 0)
                        row["nome"] = row["nome"] + " (nido/materna)";
                }
            }
            return result.dataTable;
        }

        /// <summary>
        /// Linear search that returns the first matching name, or null if no ID matches. A default
        /// _conti with null arrays throws here.
        /// </summary>
        public static string getContoNome(string contoID, _conti conti)
        {
            for (int ii = 0; ii < conti.listaID.Length; ii++)
            {
                if (conti.listaID[ii].CompareTo(contoID) == 0)
                    return conti.listaNomi[ii];
            }
            return null;
        }

        public static _conti setListeConti(ComboBox[] contiCoBoxList, string ragSocialeID, InfoNidoDB database)
        {
            string asiloString;
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                asiloString = "Nido";
            else
                asiloString = "Materna";

            bool integrazione = false;
            // Only the exact string "1" enables integrazione. A missing option (null) or any other
            // value leaves it false.
            string string_option = OpzioniUtils.getValue("integrazione", "primaNota");
            if (string_option != null && string_option.CompareTo("1") == 0)
                integrazione = true;

            DataTable contiDT = getContiDT(asiloString, integrazione, ragSocialeID, database);
            _conti returnValue;
            returnValue.listaID = new string[contiDT.Rows.Count];
            returnValue.listaNomi = new string[contiDT.Rows.Count];

            // Clearing first keeps repeated calls from stacking duplicate items.
            foreach (ComboBox cobox in contiCoBoxList)
                cobox.Items.Clear();

            for (int ii = 0; ii < contiDT.Rows.Count; ii++)
            {
                returnValue.listaID[ii] = contiDT.Rows[ii]["ID"].ToString();
                returnValue.listaNomi[ii] = contiDT.Rows[ii]["nome"].ToString();
                // Nothing comes before these items, so item index ii in every combo matches
                // listaID[ii].
                foreach (ComboBox cobox in contiCoBoxList)
                    cobox.Items.Add(contiDT.Rows[ii]["nome"].ToString());
            }

            // With N rows, "Non specificato" ends up at index N and "Modifica lista..." at N+1.
            foreach (ComboBox cobox in contiCoBoxList)
                cobox.Items.Add("Non specificato");

            foreach (ComboBox cobox in contiCoBoxList)
                cobox.Items.Add("Modifica lista...");

            // Seleziono il defaultConto
            foreach (ComboBox cobox in contiCoBoxList)
                cobox.SelectedItem = defaultConto;

            return returnValue;
        }

        /// <summary>
        /// Tag keeps contoID only when it is non-empty and found in the list. For example, a
        /// contoID of "7" that is missing from listaID leaves Tag null and selects "Non
        /// specificato".
        /// </summary>
        public static void impostaConto(ComboBox contoCoBox, _conti listaConti, string contoID)
        {
            contoCoBox.Tag = contoID;
            if (contoID != null && contoID.ToString() != String.Empty)
            {
                string nomeConto = getContoNome(contoID, listaConti);
                if (nomeConto != null)
                {
                    contoCoBox.Tag = contoID;
                    contoCoBox.SelectedItem = nomeConto;
                }
                else
                {
                    contoCoBox.Tag = null;
                    contoCoBox.SelectedItem = ContiUtils.defaultStringValue();
                }
            }
            else
            {
                contoCoBox.Tag = null;
                contoCoBox.SelectedItem = ContiUtils.defaultStringValue();
            }
        }

    }
}
