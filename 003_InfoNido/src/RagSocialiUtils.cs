/*
 * Filters queries and settings by ragSociali records, using the IDs held in
 * RagSocialiSelectionBox.itemAttuale or a cached table of in-use ragSociali rows.
 * setListeRagSociali fills the static rsInUso table, which later feeds getRagSocialiInUso,
 * isRagSocialeInUso and the *_RagSocialiInUso condition builders; until it has run with a
 * non-empty result, those act as if the list were empty. queryJoin and the queryCondition
 * overloads produce SQL fragments that work together through the shared alias ragSociali. Other
 * methods read or update single columns of a ragSociali row, decode its stored images, and convert
 * its XML-stored item and payment tables to and from DataTables. DatiRagSociale loads one row into
 * fields, choosing the columns by TipoDati.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;

using MySql.Data.MySqlClient;


using InfoAsiloComponents;



namespace InfoNido
{
    /// <summary>
    /// Static helpers with one piece of shared state, rsInUso, declared at the bottom of the class
    /// and shared by every caller.
    /// </summary>
    public static class RagSocialiUtils
    {
        public static bool rsEnable = true;

        /// <summary>
        /// setta la lista delle ragioni sociali in uso da utilizzare successivamente per filtri e query
        /// </summary>
        /// <param name="database"></param>
        public static void setListeRagSociali(InfoNidoDB database)
        {
            // The fragment starts with " AND" because andIniziale is true, so it can follow the
            // s.obsoleto test directly in the WHERE clause.
            string queryCondition = SediUtils.queryCondition(true, false);
            // Each occurrence of "sedeID" becomes "rifID", the column through which ragSocialiSedi
            // refers to a sede, as the joins in the control methods below show
            // (s.sedeID=rs.rifID).
            queryCondition = queryCondition.Replace("sedeID", "rifID");
            // DISTINCT keeps a ragSociali row from repeating when several linked ragSocialiSedi
            // rows pass the condition. Only rows with obsoleto='0' are kept, and they are sorted
            // by nome.
            MySqlCommand commandRagSocialiInUso = new MySqlCommand("SELECT DISTINCT s.* FROM ragSociali AS s " +
                                                                   "NATURAL JOIN ragSocialiSedi AS sedi " +
                                                                   "WHERE s.obsoleto='0' " + queryCondition + "ORDER BY s.nome ASC");
            InfoNidoResult risultato = database.getResult(commandRagSocialiInUso);
            // A result with no rows is stored as null, not as an empty table, and every reader of
            // rsInUso tests for null. Otherwise a copy is stored, so the cache does not depend on
            // the result object.
            rsInUso = risultato.dataTable.Rows.Count == 0 ? null : risultato.dataTable.Copy();
        }

        /// <summary>
        /// restituisce la lista delle ragioni sociali in uso dall'utente
        /// </summary>
        /// <returns></returns>
        public static DataTable getRagSocialiInUso()
        {
            // A copy is returned each time, so a caller that adds, edits or removes rows does not
            // change the shared cache. The result is null when nothing is cached.
            if (rsInUso != null)
                return rsInUso.Copy();
            else
                return null;
        }

        /// <summary>
        /// Restituisce true se la ragione sociale è tra quelle abilitate in uso
        /// </summary>
        /// <param name="ragSocialeID"></param>
        /// <returns></returns>
        public static bool isRagSocialeInUso(string ragSocialeID)
        {
            // When the cache is null, because setListeRagSociali has not run or found no rows,
            // every ID gives false.
            if (rsInUso == null)
                return false;

            foreach (DataRow rigaRagSociale in rsInUso.Rows)
            {
                // The check compares text, so "7" matches a stored 7 but "07" or " 7" does not.
                // The scan goes row by row and stops at the first match.
                if (rigaRagSociale["ragSocialeID"].ToString() == ragSocialeID)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Controlla se la ragione sociale è associata alla sede del bimbo
        /// </summary>
        /// <param name="ragSocialeID"></param>
        /// <param name="bimboID"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static bool controlRagSocialeBimboSede(string ragSocialeID, string bimboID, InfoNidoDB database)
        {
            // The join runs from sedi through ragSocialiSedi to sediBimbi. It finds each sede
            // linked both to the given ragSocialeID and to the given bimbo, and only whether any
            // row comes back matters.
            MySqlCommand commandRagSocialiBimbo = new MySqlCommand("SELECT DISTINCT s.sedeID FROM sedi AS s JOIN ragSocialiSedi AS rs ON s.sedeID=rs.rifID " +
                                                                   "JOIN sediBimbi AS sb ON rs.rifID=sb.sedeID " +
                                                                   "WHERE rs.ragSocialeID=?ragSocialeID AND sb.rifID=?bimboID ");
            // Both values are bound as named parameters, so they stay out of the SQL text and the
            // order in which they are added has no effect.
            commandRagSocialiBimbo.Parameters.AddWithValue("?bimboID", bimboID);
            commandRagSocialiBimbo.Parameters.AddWithValue("?ragSocialeID", ragSocialeID);

            return (database.getResult(commandRagSocialiBimbo).dataTable.Rows.Count > 0);
        }

        /// <summary>
        /// Controlla se la ragione sociale è associata alla sede del genitore o dell'adulto
        /// </summary>
        /// <param name="ragSocialeID"></param>
        /// <param name="adultoID"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static bool controlRagSocialeAdultoSede(string ragSocialeID, string adultoID, InfoNidoDB database)
        {
            // The same check as controlRagSocialeBimboSede, but the join goes through sediAdulti,
            // with the adulto ID matched against sa.rifID.
            MySqlCommand commandRagSocialiAdulto = new MySqlCommand("SELECT DISTINCT s.sedeID FROM sedi AS s JOIN ragSocialiSedi AS rs ON s.sedeID=rs.rifID " +
                                                                    "JOIN sediAdulti AS sa ON rs.rifID=sa.sedeID " +
                                                                    "WHERE rs.ragSocialeID=?ragSocialeID AND sa.rifID=?adultoID ");
            commandRagSocialiAdulto.Parameters.AddWithValue("?adultoID", adultoID);
            commandRagSocialiAdulto.Parameters.AddWithValue("?ragSocialeID", ragSocialeID);

            return (database.getResult(commandRagSocialiAdulto).dataTable.Rows.Count > 0);
        }

        /// <summary>
        /// Controlla se la ragione sociale è associata alla sede del cliente o fornitore
        /// </summary>
        /// <param name="ragSocialeID"></param>
        /// <param name="clienteID"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static bool controlRagSocialeClienteSede(string ragSocialeID, string clienteID, InfoNidoDB database)
        {
            // The same check again, joined through sediClientiFornitori, with the cliente ID
            // matched against sc.rifID.
            MySqlCommand commandRagSocialiCliente = new MySqlCommand("SELECT DISTINCT s.sedeID FROM sedi AS s JOIN ragSocialiSedi AS rs ON s.sedeID=rs.rifID " +
                                                                     "JOIN sediClientiFornitori AS sc ON rs.rifID=sc.sedeID " +
                                                                     "WHERE rs.ragSocialeID=?ragSocialeID AND sc.rifID=?clienteID ");
            commandRagSocialiCliente.Parameters.AddWithValue("?clienteID", clienteID);
            commandRagSocialiCliente.Parameters.AddWithValue("?ragSocialeID", ragSocialeID);

            return (database.getResult(commandRagSocialiCliente).dataTable.Rows.Count > 0);
        }

        /// <summary>
        /// ritorna la stringa di join per l'id (nullable) della tabella specificata
        /// </summary>
        /// <param name="campoRif"></param>
        /// <param name="tipoTabella"></param>
        /// <returns></returns>
        public static string queryJoin(RagSocialiBoxUtils.TipoTabella tipoTabella, string campoRif)
        {
            // The joined table is aliased ragSociali because the queryCondition methods refer to
            // ragSociali.ragSocialeID. With LEFT OUTER JOIN, a row with no link still appears with
            // a NULL ragSocialeID, which the IS NULL branch of queryCondition keeps.
            return " LEFT OUTER JOIN " + RagSocialiBoxUtils.getNomeTabella(tipoTabella) + " AS ragSociali ON " + campoRif + "=ragSociali.rifID ";
        }

        /// <summary>
        /// Ritorna la stringa di query per la ragione sociale specificata, booleani per and iniziale e and finale e colonna specificata
        /// </summary>
        /// <param name="andIniziale"></param>
        /// <param name="andFinale"></param>
        /// <returns></returns>
        public static string queryCondition(bool andIniziale, bool andFinale)
        {
            string ris = "";
            // When nothing is selected, the condition becomes ragSocialeID=-1 with no IS NULL
            // branch, so rows without a link are dropped as well.
            if (RagSocialiSelectionBox.itemAttuale == null || RagSocialiSelectionBox.itemAttuale.ID == null || RagSocialiSelectionBox.itemAttuale.ID.Length == 0)
                ris = " ragSociali.ragSocialeID=-1 ";
            else
            {
                ris = " (";
                foreach (string rsID in RagSocialiSelectionBox.itemAttuale.ID)
                {
                    // Null or empty entries in the ID array are skipped, so a selection of {"3",
                    // "", "5"} produces only two equality tests.
                    if (rsID != null && rsID.Length > 0)
                        ris += "ragSociali.ragSocialeID=" + rsID + " OR ";
                }
                // The closing IS NULL test follows the last " OR ", so the chain never ends with a
                // dangling OR. It also keeps rows that have no ragSociali link.
                ris += "ragSociali.ragSocialeID IS NULL) ";
            }

            // For IDs {"3","5"} with andIniziale true and andFinale false, the result is " AND
            // (ragSociali.ragSocialeID=3 OR ragSociali.ragSocialeID=5 OR ragSociali.ragSocialeID
            // IS NULL) ". With andFinale true, "AND " is appended so more conditions can follow.
            return (andIniziale ? " AND" : "") + ris + (andFinale ? "AND " : "");
        }

        /// <summary>
        /// Ritorna la stringa di query per la ragione sociale specificata, booleani per and iniziale e and finale e colonna specificata
        /// </summary>
        /// <param name="andIniziale"></param>
        /// <param name="andFinale"></param>
        /// <returns></returns>
        public static string queryCondition(string[] listaRagSocialiID, bool andIniziale, bool andFinale)
        {
            string ris = "";
            // This overload follows the same rules as the one above, but takes the IDs from the
            // given array instead of the selection box. A null or empty array gives the -1
            // condition.
            if (listaRagSocialiID == null || listaRagSocialiID.Length == 0)
                ris = " ragSociali.ragSocialeID=-1 ";
            else
            {
                ris = " (";
                foreach (string rsID in listaRagSocialiID)
                {
                    if (rsID != null && rsID.Length > 0)
                        ris += "ragSociali.ragSocialeID=" + rsID + " OR ";
                }
                ris += "ragSociali.ragSocialeID IS NULL) ";
            }

            return (andIniziale ? " AND" : "") + ris + (andFinale ? "AND " : "");
        } 

        /// <summary>
        /// Ritorna la stringa di query per le ragioni sociali in uso
        /// </summary>
        /// <param name="andIniziale"></param>
        /// <param name="andFinale"></param>
        /// <returns></returns>
        public static string queryCondition_RagSocialiInUso(bool andIniziale, bool andFinale)
        {
            string ris = "";
            // A null cache or an empty one gives the -1 condition, which matches no linked row and
            // no unlinked row.
            if (rsInUso == null || rsInUso.Rows.Count == 0)
                ris = " ragSociali.ragSocialeID=-1 ";
            else
            {
                ris = " (";
                foreach (DataRow rigaRagSociale in rsInUso.Rows)
                {
                    // Rows whose ragSocialeID is DBNull or empty text are skipped, in the same way
                    // as empty entries in the array overloads.
                    if (!rigaRagSociale.IsNull("ragSocialeID") && rigaRagSociale["ragSocialeID"].ToString().Length > 0)
                        ris += "ragSociali.ragSocialeID=" + rigaRagSociale["ragSocialeID"].ToString() + " OR ";
                }
                ris += "ragSociali.ragSocialeID IS NULL) ";
            }

            return (andIniziale ? " AND" : "") + ris + (andFinale ? "AND " : "");
        }

        /// <summary>
        /// Come la funzione queryCondition, ma senza condizione sulle colonne delle tabelle
        /// - versione da applicare quando si effettua la JOIN di una singola tabella
        /// </summary>
        /// <param name="includeNull"></param>
        /// <param name="campoRagSocialeID"></param>
        /// <param name="andIniziale"></param>
        /// <param name="andFinale"></param>
        /// <returns></returns>
        public static string queryCondition_inTable(bool includeNull, string campoRagSocialeID, bool andIniziale, bool andFinale)
        {
            string ris = "";
            // The empty-selection case tests the given column against -1 instead of
            // ragSociali.ragSocialeID, so the fragment applies to whatever table holds that
            // column.
            if (RagSocialiSelectionBox.itemAttuale == null || RagSocialiSelectionBox.itemAttuale.ID == null || RagSocialiSelectionBox.itemAttuale.ID.Length == 0)
                ris = " " + campoRagSocialeID + "=-1 ";
            else
            {
                ris = " (";
                // Unlike queryCondition, this loop does not test entries for null or empty, so
                // every array entry is written in.
                foreach (string rsID in RagSocialiSelectionBox.itemAttuale.ID)
                    ris += campoRagSocialeID + "=" + rsID + " OR ";

                if (includeNull)
                    ris += campoRagSocialeID + " IS NULL) ";
                else
                    ris = ris.Substring(0, ris.Length - 3) + ") ";
            }
            return (andIniziale ? " AND" : "") + ris + (andFinale ? "AND " : "");
        }

        /// <summary>
        /// Come la funzione queryCondition_RagSocialiInUso, ma senza condizione sulle colonne delle tabelle.
        /// - versione da applicare quando si effettua la JOIN di una singola tabella
        /// </summary>
        /// <param name="andIniziale"></param>
        /// <param name="andFinale"></param>
        /// <returns></returns>
        public static string queryCondition_inTable_RagSocialiInUso(string campoRagSocialeID, bool andIniziale, bool andFinale)
        {
            string ris = "";
            // The guard reads the rsInUso cache, so setListeRagSociali must have run first, or the
            // result is the -1 condition.
            if (rsInUso == null || rsInUso.Rows.Count == 0)
                ris = " " + campoRagSocialeID + "=-1 ";
            else
            {
                ris = " (";
                // Every cached row is written in, with no null or empty check, and the IS NULL
                // branch is always added.
                foreach (DataRow rigaRagSociale in rsInUso.Rows)
                    ris += campoRagSocialeID + "=" + rigaRagSociale["ragSocialeID"].ToString() + " OR ";

                ris += campoRagSocialeID + " IS NULL) ";
            }
            return (andIniziale ? " AND" : "") + ris + (andFinale ? "AND " : "");
        }

        /// <summary>
        /// Restituisce il valore specificato per la ragione sociale associata alla sede attuale
        /// </summary>
        /// <param name="chiave"></param>
        /// <param name="ragSocialeID"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static string getValoreText(string chiave, string ragSocialeID, InfoNidoDB database)
        {
            // With a null or empty ID the method returns "" without querying, so callers never get
            // null back from here.
            if (ragSocialeID == null || ragSocialeID.Length == 0)
                return "";

            string ris = "";
            // chiave is written into the column list and also used to read the result row, so it
            // must be a column of ragSociali. The ID is bound as a parameter.
            MySqlCommand commandLogoRagSociale = new MySqlCommand("SELECT " + chiave + " FROM ragSociali WHERE ragSocialeID=?ragSocialeID");
            commandLogoRagSociale.Parameters.AddWithValue("?ragSocialeID", ragSocialeID);
            InfoNidoResult risultato = database.getResult(commandLogoRagSociale);

            // Anything other than exactly one row, or a NULL value, leaves the result as "".
            if (risultato.dataTable.Rows.Count == 1 && !risultato.dataTable.Rows[0].IsNull(chiave))
                ris = risultato.dataTable.Rows[0][chiave].ToString();

            return ris;
        }

        /// <summary>
        /// Restituisce il valore specificato per la ragione sociale associata alla sede attuale
        /// </summary>
        /// <param name="chiave"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static string getValoreText(string chiave, InfoNidoDB database)
        {
            if (RagSocialiSelectionBox.itemAttuale == null || RagSocialiSelectionBox.itemAttuale.ID == null || RagSocialiSelectionBox.itemAttuale.ID.Length == 0)
                return "";
            
            // Only the first selected ID is used. With a selection of {"4","9"}, the value comes
            // from the row with ragSocialeID 4.
            return getValoreText(chiave, RagSocialiSelectionBox.itemAttuale.ID[0], database);
        }

        /// <summary>
        /// Restituisce il valore specificato per la ragione sociale associata alla sede attuale
        /// </summary>
        /// <param name="chiave"></param>
        /// <param name="ragSocialeID"></param>
        /// <param name="defaultValue"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static bool getValoreBool(string chiave, string ragSocialeID, bool defaultValue, InfoNidoDB database)
        {
            // Only the exact text "1" gives true, so a stored "0" or "true" gives false rather
            // than defaultValue.
            string valoreText = getValoreText(chiave, ragSocialeID, database);
            // getValoreText returns "" rather than null when nothing is found, so a missing value
            // falls back to defaultValue here.
            if (valoreText != null && valoreText.Length > 0)
                return (valoreText.ToString().CompareTo("1") == 0);
            else
                return defaultValue;
        }

        /// <summary>
        /// Restituisce il logo per la ragione sociale associata alla sede attuale
        /// </summary>
        /// <param name="ragSocialeID"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static System.Drawing.Image getLogo(string ragSocialeID, InfoNidoDB database)
        {
            // An empty ID returns null before any query runs.
            if (ragSocialeID == null || ragSocialeID.Length == 0)
                return null;

            MySqlCommand commandLogo = new MySqlCommand("SELECT logo FROM ragSociali WHERE ragSocialeID=?ragSocialeID");
            commandLogo.Parameters.AddWithValue("?ragSocialeID", ragSocialeID);

            InfoNidoResult risultato = database.getResult(commandLogo);

            System.Drawing.Image image = null;
            // The logo is decoded only when exactly one row matches and the column is not NULL;
            // otherwise the result stays null.
            if (risultato.dataTable.Rows.Count == 1 && !risultato.dataTable.Rows[0].IsNull("logo"))
            {
                try
                {
                    MemoryStream ms = new MemoryStream((Byte[])risultato.dataTable.Rows[0]["logo"]);
                    // An Image created by Image.FromStream needs its stream to stay open. Copying
                    // it into a new Bitmap makes the returned image independent of the stream, so
                    // the stream can then be closed.
                    Bitmap immagine = new Bitmap(System.Drawing.Image.FromStream(ms));

                    image = new Bitmap(immagine);

                    immagine.Dispose();
                    ms.Close();
                }
                catch (Exception)
                {
                    // A failure to cast the value to a byte array or to read it as an image gives
                    // null rather than an exception.
                    return null;
                }
            }

            return image;
        }

        /// <summary>
        /// Restituisce il logo per la ragione sociale associata alla sede attuale
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        public static System.Drawing.Image getLogo(InfoNidoDB database)
        {
            if (RagSocialiSelectionBox.itemAttuale == null || RagSocialiSelectionBox.itemAttuale.ID == null || RagSocialiSelectionBox.itemAttuale.ID.Length == 0)
                return null;

            // As with getValoreText, only the first selected ID is used, and an empty selection
            // returns null.
            return getLogo(RagSocialiSelectionBox.itemAttuale.ID[0], database);
        }

        /// <summary>
        /// Restituisce la lettera con intestazione per la ragione sociale associata alla sede attuale
        /// </summary>
        /// <param name="ragSocialeID"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static System.Drawing.Image getDfIntestazImg(string ragSocialeID, InfoNidoDB database)
        {
            if (ragSocialeID == null || ragSocialeID.Length == 0)
                return null;

            // The same read and decode steps as getLogo, applied to the dfIntestImmagine column
            // instead of logo.
            MySqlCommand commandIntestazione = new MySqlCommand("SELECT dfIntestImmagine FROM ragSociali WHERE ragSocialeID=?ragSocialeID");
            commandIntestazione.Parameters.AddWithValue("?ragSocialeID", ragSocialeID);

            InfoNidoResult risultato = database.getResult(commandIntestazione);

            System.Drawing.Image image = null;
            // A missing row, more than one row, or a NULL column returns null. Any decoding
            // failure below also returns null.
            if (risultato.dataTable.Rows.Count == 1 && !risultato.dataTable.Rows[0].IsNull("dfIntestImmagine"))
            {
                try
                {
                    MemoryStream ms = new MemoryStream((Byte[])risultato.dataTable.Rows[0]["dfIntestImmagine"]);
                    Bitmap immagine = new Bitmap(System.Drawing.Image.FromStream(ms));

                    image = new Bitmap(immagine);

                    immagine.Dispose();
                    ms.Close();
                }
                catch (Exception)
                {
                    return null;
                }
            }

            return image;
        }

        /// <summary>
        /// Aggiorna i valori per la ragione sociale associata alla sede attuale
        /// </summary>
        /// <param name="chiavi"></param>
        /// <param name="valori"></param>
        /// <param name="ragSocialeID"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static bool setValoriObject(string[] chiavi, object[] valori, string ragSocialeID, InfoNidoDB database)
        {
            // With no keys, the method reports success without building or running an UPDATE.
            if (chiavi == null || chiavi.Length == 0)
                return true;

            string pezziQuery = "";
            foreach (string chiave in chiavi)
                pezziQuery += chiave + "=?" + chiave + ", ";

            pezziQuery = pezziQuery.Substring(0, pezziQuery.Length - 2) + " ";
            using (MySqlCommand commandAggiornaRagSociale = new MySqlCommand("UPDATE ragSociali SET " + pezziQuery + "WHERE ragSocialeID=?ragSocialeID"))
            {
                // Values are paired with keys by index, so valori must have at least as many
                // elements as chiavi. Each value is bound as a parameter, while the keys
                // themselves become column names in the SQL text.
                for (int i=0; i<chiavi.Length; i++)
                    commandAggiornaRagSociale.Parameters.AddWithValue("?" + chiavi[i], valori[i]);

                commandAggiornaRagSociale.Parameters.AddWithValue("?ragSocialeID", ragSocialeID);

                // The method returns whatever database.update reports, and the using block
                // disposes the command afterwards.
                return database.update(commandAggiornaRagSociale);
            }
        }

        /// <summary>
        /// Ritorna la DataTable contenente le voci standard
        /// </summary>
        /// <param name="ragSocialeID"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static DataTable getDfVociStandard(string ragSocialeID, InfoNidoDB database)
        {
            // getValoreText returns "" for a missing row or a NULL column, so the overload below
            // gets an empty string rather than null in those cases.
            string dfVociStandardXML = getValoreText("dfVociStandard", ragSocialeID, database);

            return getDfVociStandard(dfVociStandardXML);
        }

        /// <summary>
        /// Ritorna la DataTable contenente le voci standard
        /// </summary>
        /// <param name="vociStandardXML"></param>
        /// <returns></returns>
        public static DataTable getDfVociStandard(string vociStandardXML)
        {
            DataTable dfVociStardardDT = null;
            // Null input and an XML text that yields no rows both end in a fresh, empty "elenco"
            // table. That table still has the four standard columns, so callers can always bind to
            // it.
            if (vociStandardXML != null)
            {
                dfVociStardardDT = DfVociStardardToDataTable(vociStandardXML);
                if (dfVociStardardDT == null || dfVociStardardDT.Rows.Count == 0)
                    return DfVociStardardToDataTable("");

                return dfVociStardardDT;
            }
            else
                return DfVociStardardToDataTable("");
        }

        /// <summary>
        /// Crea il campo dataset contenente le voci standard
        /// </summary>
        /// <param name="DfVociStardardDT"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static string DfVociStardardToXML(DataTable DfVociStardardDT, InfoNidoDB database)
        {
            DataSet dfVociStardardDS = new DataSet("DfVociStardard");
            // The table is renamed "elenco" and the DataSet is named "DfVociStardard", matching
            // the names DfVociStardardToDataTable looks for when reading it back. A copy of the
            // table is added, because a table already tied to another DataSet cannot be added here.
            DfVociStardardDT.TableName = "elenco";
            dfVociStardardDS.Tables.Add(DfVociStardardDT.Copy());

            StringWriter sw = new StringWriter();
            // WriteXml without a mode argument writes data only, with no schema. On reading back,
            // DfVociStardardToDataTable infers the columns, so the values return as text.
            dfVociStardardDS.WriteXml(sw);

            return sw.ToString();
        }

        /// <summary>
        /// Trasforma il campo XML contenente le voci standard in DataTable
        /// </summary>
        /// <param name="DfVociStardardXML"></param>
        /// <returns></returns>
        private static DataTable DfVociStardardToDataTable(string DfVociStardardXML)
        {
            DataSet dfVociStardardDS = new DataSet();

            // An empty string skips parsing completely, and the steps below then create the table
            // and its columns from nothing.
            if (!((object)DfVociStardardXML is DBNull) && DfVociStardardXML.Length > 0)
            {
                StringReader sr = new StringReader(DfVociStardardXML);
                dfVociStardardDS.ReadXml(sr, XmlReadMode.InferSchema);
            }

            dfVociStardardDS.DataSetName = "DfVociStardard";
            // With InferSchema, ReadXml creates only the tables and columns it finds in the XML.
            // These checks add whichever of "elenco" and its four columns are missing, so callers
            // can rely on them.
            if (!dfVociStardardDS.Tables.Contains("elenco"))
                dfVociStardardDS.Tables.Add("elenco");

            if (!dfVociStardardDS.Tables["elenco"].Columns.Contains("descrizione"))
                dfVociStardardDS.Tables["elenco"].Columns.Add("descrizione");
            
            if (!dfVociStardardDS.Tables["elenco"].Columns.Contains("quantita"))
                dfVociStardardDS.Tables["elenco"].Columns.Add("quantita");
            
            if (!dfVociStardardDS.Tables["elenco"].Columns.Contains("iva"))
                dfVociStardardDS.Tables["elenco"].Columns.Add("iva");
            
            if (!dfVociStardardDS.Tables["elenco"].Columns.Contains("prezzoUnita"))
                dfVociStardardDS.Tables["elenco"].Columns.Add("prezzoUnita");

            // The returned table still belongs to the local DataSet. That is why
            // DfVociStardardToXML adds a copy of it to a new DataSet rather than the table itself.
            return dfVociStardardDS.Tables["elenco"];
        }

        /// <summary>
        /// Ritorna la DataTable contenente i dati sui metodi di pagamento
        /// </summary>
        /// <param name="ragSocialeID"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static DataTable getDfMetodiPag(string ragSocialeID, InfoNidoDB database)
        {
            // The XML is read from the dfMetodiPag column. A missing row or a NULL value reaches
            // the overload below as "".
            string dfMetodiPagXML = getValoreText("dfMetodiPag", ragSocialeID, database);

            return getDfMetodiPag(dfMetodiPagXML);
        }

        /// <summary>
        /// Ritorna la DataTable contenente i dati sui metodi di pagamento
        /// </summary>
        /// <param name="dfMetodiPagXML"></param>
        /// <returns></returns>
        public static DataTable getDfMetodiPag(string dfMetodiPagXML)
        {
            DataTable dfMetodiPagDT = null;
            if (dfMetodiPagXML != null)
            {
                dfMetodiPagDT = DfMetodiPagToDataTable(dfMetodiPagXML);
                // When parsing gives no rows, a new empty table built from "" is returned, with
                // all five standard columns present.
                if (dfMetodiPagDT == null || dfMetodiPagDT.Rows.Count == 0)
                    return DfMetodiPagToDataTable("");

                // The returned table is checked again for a contoID column, so it has one in every
                // case.
                if (! dfMetodiPagDT.Columns.Contains("contoID"))
                    dfMetodiPagDT.Columns.Add("contoID");

                return dfMetodiPagDT;
            }
            else
                return DfMetodiPagToDataTable("");
        }

        /// <summary>
        /// Crea il campo dataset contenente i metodi di pagamento
        /// </summary>
        /// <param name="DfMetodiPagDT"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static string DfMetodiPagToXML(DataTable DfMetodiPagDT, InfoNidoDB database)
        {
            // The metodoPag values are converted to their DB form in the caller's own rows, before
            // the copy is made. After this call, the caller's table holds the converted values and
            // its TableName is "elenco".
            foreach (DataRow riga in DfMetodiPagDT.Rows)
                riga["metodoPag"] = MetodiPagUtils.stringToDBValue(riga["metodoPag"].ToString());
            
            DataSet dfMetodiPagDS = new DataSet("DfMetodiPag");
            DfMetodiPagDT.TableName = "elenco";
            // A copy is added because a table that already belongs to another DataSet cannot be
            // added to a new one.
            dfMetodiPagDS.Tables.Add(DfMetodiPagDT.Copy());

            StringWriter sw = new StringWriter();
            dfMetodiPagDS.WriteXml(sw);

            return sw.ToString();
        }

        /// <summary>
        /// Trasforma il campo XML contenente i metodi di pagamento in DataTable
        /// </summary>
        /// <param name="DfMetodiPagXML"></param>
        /// <returns></returns>
        private static DataTable DfMetodiPagToDataTable(string DfMetodiPagXML)
        {
            DataSet dfMetodiPagDS = new DataSet();
            if (!((object)DfMetodiPagXML is DBNull) && DfMetodiPagXML.Length > 0)
            {
                StringReader sr = new StringReader(DfMetodiPagXML);
                // Parsing only takes place for non-empty text. An empty string leaves the DataSet
                // empty, and the next steps then build the table and its columns.
                dfMetodiPagDS.ReadXml(sr, XmlReadMode.InferSchema);
            }

            dfMetodiPagDS.DataSetName = "DfMetodiPag";
            // The table and its five columns are added when missing, in the same way as for the
            // voci standard, so the conversion loop below can always read metodoPag.
            if (!dfMetodiPagDS.Tables.Contains("elenco"))
                dfMetodiPagDS.Tables.Add("elenco");

            if (!dfMetodiPagDS.Tables["elenco"].Columns.Contains("metodoPag"))
                dfMetodiPagDS.Tables["elenco"].Columns.Add("metodoPag");

            if (!dfMetodiPagDS.Tables["elenco"].Columns.Contains("descMetodo"))
                dfMetodiPagDS.Tables["elenco"].Columns.Add("descMetodo");

            if (!dfMetodiPagDS.Tables["elenco"].Columns.Contains("speseCommissioni"))
                dfMetodiPagDS.Tables["elenco"].Columns.Add("speseCommissioni");

            if (!dfMetodiPagDS.Tables["elenco"].Columns.Contains("ivaMetodo"))
                dfMetodiPagDS.Tables["elenco"].Columns.Add("ivaMetodo");
            
            if (!dfMetodiPagDS.Tables["elenco"].Columns.Contains("contoID"))
                dfMetodiPagDS.Tables["elenco"].Columns.Add("contoID");

            // Each row's metodoPag is turned back from its DB form with
            // MetodiPagUtils.DBValueToString, which reverses the conversion done in
            // DfMetodiPagToXML.
            foreach (DataRow riga in dfMetodiPagDS.Tables["elenco"].Rows)
                riga["metodoPag"] = MetodiPagUtils.DBValueToString(riga["metodoPag"].ToString());
            
            return dfMetodiPagDS.Tables["elenco"];
        }

        /// <summary>
        /// Holds one ragSociali row as plain fields. The TipoDati value passed to a constructor
        /// decides which images and df* settings are read from the database; all other fields keep
        /// the defaults set by inizializzazioneEmpty.
        /// </summary>
        public class DatiRagSociale
        {
            public string ragSocialeID;
            public string nome;
            public string nomeBreve;
            public bool obsoleto;
            public string partitaIva;
            public string codFiscale;
            public string banca;
            public string IBAN;
            public string codiceSIA;
            public string indirizzo;
            public string cap;
            public string citta;
            public string prov;
            public string telefono;
            public string fax;
            public string email;
            public string sitoWeb;
            public System.Drawing.Image logo;
            public bool dfIntestAuto;
            public System.Drawing.Image dfIntestImmagine;
            public bool dfCodFattureAbilitato;
            public string dfCodFatture;
            public bool dfNumRicevuteAbilitato;
            public bool dfCodRicevuteAbilitato;
            public string dfCodRicevute;
            public bool dfModNumRicevute_RifInt;
            public bool dfGA_DividiPerMetodoPag;
            public bool dfGA_RaggruppaIntestatari;
            public bool dfGA_AggTotaliPrePost;
            public bool dfGA_AggRicariche;
            public string dfVociStandard;
            public string dfMetodiPag;
            public string dfAnnotazioni;
            public string dfTestoLibero;

            /// <summary>
            /// The defaults are set before the guard, so an object built with nothing selected in
            /// SediSelectionBox or RagSocialiSelectionBox is still fully initialised.
            /// </summary>
            public DatiRagSociale(TipoDati dati, InfoNidoDB database)
            {
                inizializzazioneEmpty();

                if (SediSelectionBox.itemAttuale == null || SediSelectionBox.itemAttuale.ID == null || SediSelectionBox.itemAttuale.ID.Length == 0 ||
                    RagSocialiSelectionBox.itemAttuale == null || RagSocialiSelectionBox.itemAttuale.ID == null || RagSocialiSelectionBox.itemAttuale.ID.Length == 0)
                    return;

                // The company ID is read from RagSocialiSelectionBox, which the guard above also
                // checks. When the guard returns, the fields keep the empty defaults.
                inizializzaDatiRagSociale(RagSocialiSelectionBox.itemAttuale.ID[0], dati, database);
            }

            /// <summary>
            /// inizializzaDatiRagSociale sets the defaults first, so an ID that matches no row
            /// leaves every field at those defaults, with ragSocialeID as "".
            /// </summary>
            public DatiRagSociale(string _ragSocialeID, TipoDati dati, InfoNidoDB database)
            {
                inizializzaDatiRagSociale(_ragSocialeID, dati, database);
            }

            /// <summary>
            /// Most fields default to "", false or null. dfIntestAuto, dfNumRicevuteAbilitato and
            /// dfGA_AggRicariche default to true, so those three stay true whenever the df* columns
            /// are not loaded.
            /// </summary>
            private void inizializzazioneEmpty()
            {
                ragSocialeID = "";
                nome = "";
                nomeBreve = "";
                obsoleto = false;
                partitaIva = "";
                codFiscale = "";
                banca = "";
                IBAN = "";
                codiceSIA = "";
                indirizzo = "";
                cap = "";
                citta = "";
                prov = "";
                telefono = "";
                fax = "";
                email = "";
                sitoWeb = "";
                logo = null;
                dfIntestAuto = true;
                dfIntestImmagine = null;
                dfCodFattureAbilitato = false;
                dfCodFatture = "";
                dfNumRicevuteAbilitato = true;
                dfCodRicevuteAbilitato = false;
                dfCodRicevute = "";
                dfModNumRicevute_RifInt = false;
                dfGA_DividiPerMetodoPag = false;
                dfGA_RaggruppaIntestatari = false;
                dfGA_AggTotaliPrePost = false;
                dfGA_AggRicariche = true;
                dfVociStandard = "";
                dfMetodiPag = "";
                dfAnnotazioni = "";
                dfTestoLibero = "";
            }

            private void inizializzaDatiRagSociale(string _ragSocialeID, TipoDati dati, InfoNidoDB database)
            {
                inizializzazioneEmpty();
                
                // The SELECT always returns logo and dfIntestImmagine, as NULL where they are not
                // wanted. For StampaFattura, logo is returned only when dfIntestAuto='1' and
                // dfIntestImmagine only when dfIntestAuto='0', so at most one image comes back.
                // The df* settings columns are selected only for StampaFattura and GenerazioneDF.
                MySqlCommand commandDatiDisplayRagSociale = new MySqlCommand("SELECT ragSocialeID, nome, nomeBreve, obsoleto, partitaIva, codFiscale, banca, IBAN, codiceSIA, indirizzo, cap, citta, prov, telefono, fax, email, sitoWeb" +
                                                                                   (dati == TipoDati.StampaFattura ? ", IF(dfIntestAuto='1', logo, NULL) AS logo" :
                                                                                   (dati == TipoDati.IntestazioneConLogo ? ", logo" : ", NULL AS logo")) +
                                                                                   (dati == TipoDati.StampaFattura ? ", IF(dfIntestAuto='0', dfIntestImmagine, NULL) AS dfIntestImmagine" : ", NULL AS dfIntestImmagine") +
                                                                                   (dati == TipoDati.StampaFattura || dati == TipoDati.GenerazioneDF ? 
                                                                                     ", dfIntestAuto, dfCodFattureAbilitato, dfCodFatture, dfNumRicevuteAbilitato, dfCodRicevuteAbilitato, dfCodRicevute, dfModNumRicevute_RifInt, " +
                                                                                     "dfGA_DividiPerMetodoPag, dfGA_RaggruppaIntestatari, dfGA_AggTotaliPrePost, dfGA_AggRicariche, dfVociStandard, dfMetodiPag, dfAnnotazioni, dfTestoLibero" : "") +
                                                                                   " FROM ragSociali WHERE ragSocialeID=?ragSocialeID");
                commandDatiDisplayRagSociale.Parameters.AddWithValue("?ragSocialeID", _ragSocialeID);
                InfoNidoResult risultato = database.getResult(commandDatiDisplayRagSociale);
                // Anything other than exactly one row leaves the defaults in place, with no error.
                if (risultato.dataTable.Rows.Count == 1)
                {
                    DataRow rigaRS = risultato.dataTable.Rows[0];
                    
                    ragSocialeID = rigaRS.IsNull("ragSocialeID") ? "" : rigaRS["ragSocialeID"].ToString();
                    nome = rigaRS.IsNull("nome") ? "" : rigaRS["nome"].ToString();
                    nomeBreve = rigaRS.IsNull("nomeBreve") ? "" : rigaRS["nomeBreve"].ToString();
                    // Flags count as true only when the text is "1". A NULL gives empty text and
                    // therefore false.
                    obsoleto = (rigaRS["obsoleto"].ToString() == "1");
                    partitaIva = rigaRS.IsNull("partitaIva") ? "" : rigaRS["partitaIva"].ToString();
                    codFiscale = rigaRS.IsNull("codFiscale") ? "" : rigaRS["codFiscale"].ToString();
                    banca = rigaRS.IsNull("banca") ? "" : rigaRS["banca"].ToString();
                    IBAN = rigaRS.IsNull("IBAN") ? "" : rigaRS["IBAN"].ToString();
                    codiceSIA = rigaRS.IsNull("codiceSIA") ? "" : rigaRS["codiceSIA"].ToString();
                    indirizzo = rigaRS.IsNull("indirizzo") ? "" : rigaRS["indirizzo"].ToString();
                    cap = rigaRS.IsNull("cap") ? "" : rigaRS["cap"].ToString();
                    citta = rigaRS.IsNull("citta") ? "" : rigaRS["citta"].ToString();
                    prov = rigaRS.IsNull("prov") ? "" : rigaRS["prov"].ToString();
                    telefono = rigaRS.IsNull("telefono") ? "" : rigaRS["telefono"].ToString();
                    fax = rigaRS.IsNull("fax") ? "" : rigaRS["fax"].ToString();
                    email = rigaRS.IsNull("email") ? "" : rigaRS["email"].ToString();
                    sitoWeb = rigaRS.IsNull("sitoWeb") ? "" : rigaRS["sitoWeb"].ToString();
                    logo = null;
                    // The logo is decoded only for the two types whose SELECT can return it. For
                    // StampaFattura it may still be NULL because of the dfIntestAuto test in the
                    // query.
                    if (dati == TipoDati.IntestazioneConLogo || dati == TipoDati.StampaFattura)
                    {
                        if (!rigaRS.IsNull("logo"))
                        {
                            try
                            {
                                // The copy into a new Bitmap frees the result from its stream, as
                                // in getLogo. A decoding failure is ignored, and logo stays null.
                                MemoryStream ms = new MemoryStream((Byte[])rigaRS["logo"]);
                                Bitmap immagine = new Bitmap(System.Drawing.Image.FromStream(ms));

                                logo = new Bitmap(immagine);

                                immagine.Dispose();
                                ms.Close();
                            }
                            catch (Exception)
                            { }
                        }
                    }
                    dfIntestImmagine = null;
                    // dfIntestImmagine is selected only for StampaFattura. If decoding fails, the
                    // field stays null.
                    if (dati == TipoDati.StampaFattura)
                    {
                        if (!rigaRS.IsNull("dfIntestImmagine"))
                        {
                            try
                            {
                                MemoryStream ms = new MemoryStream((Byte[])rigaRS["dfIntestImmagine"]);
                                Bitmap immagine = new Bitmap(System.Drawing.Image.FromStream(ms));

                                dfIntestImmagine = new Bitmap(immagine);

                                immagine.Dispose();
                                ms.Close();
                            }
                            catch (Exception)
                            { }
                        }
                    }
                    // This condition must match the one that adds the df* columns to the SELECT.
                    // Reading one of those columns for another TipoDati would fail, because the
                    // row would not contain it.
                    if (dati == TipoDati.StampaFattura || dati == TipoDati.GenerazioneDF)
                    {
                        // dfIntestAuto is overwritten here from its true default, and it becomes
                        // true only when the stored text is "1".
                        dfIntestAuto = (rigaRS["dfIntestAuto"].ToString() == "1");
                        dfCodFattureAbilitato = (rigaRS["dfCodFattureAbilitato"].ToString() == "1");
                        dfCodFatture = rigaRS.IsNull("dfCodFatture") ? "" : rigaRS["dfCodFatture"].ToString();
                        dfNumRicevuteAbilitato = (rigaRS["dfNumRicevuteAbilitato"].ToString() == "1");
                        dfCodRicevuteAbilitato = (rigaRS["dfCodRicevuteAbilitato"].ToString() == "1");
                        dfCodRicevute = rigaRS.IsNull("dfCodRicevute") ? "" : rigaRS["dfCodRicevute"].ToString();
                        dfModNumRicevute_RifInt = (rigaRS["dfModNumRicevute_RifInt"].ToString() == "1");
                        dfGA_DividiPerMetodoPag = (rigaRS["dfGA_DividiPerMetodoPag"].ToString() == "1");
                        dfGA_RaggruppaIntestatari = (rigaRS["dfGA_RaggruppaIntestatari"].ToString() == "1");
                        dfGA_AggTotaliPrePost = (rigaRS["dfGA_AggTotaliPrePost"].ToString() == "1");
                        dfGA_AggRicariche = (rigaRS["dfGA_AggRicariche"].ToString() == "1");
                        dfVociStandard = rigaRS.IsNull("dfVociStandard") ? "" : rigaRS["dfVociStandard"].ToString();
                        dfMetodiPag = rigaRS.IsNull("dfMetodiPag") ? "" : rigaRS["dfMetodiPag"].ToString();
                        dfAnnotazioni = rigaRS.IsNull("dfAnnotazioni") ? "" : rigaRS["dfAnnotazioni"].ToString();
                        dfTestoLibero = rigaRS.IsNull("dfTestoLibero") ? "" : rigaRS["dfTestoLibero"].ToString();
                    }
                }
            }
        }
        /// <summary>
        /// The cache filled by setListeRagSociali. It is null until that method runs, and it is
        /// also null when the method's query returns no rows.
        /// </summary>
        private static DataTable rsInUso = null;

        /// <summary>
        /// Chooses which columns DatiRagSociale loads. IntestazioneSenzaLogo loads the base fields
        /// only, and IntestazioneConLogo adds the logo. StampaFattura adds one of the two images
        /// plus the df* settings, while GenerazioneDF adds the df* settings without images.
        /// </summary>
        public enum TipoDati
        {
            IntestazioneSenzaLogo,
            IntestazioneConLogo,
            StampaFattura,
            GenerazioneDF
        }
    }
}
