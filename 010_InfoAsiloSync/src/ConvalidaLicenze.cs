/*
 * Synchronises the software licences stored in each configured MySQL database with an online
 * service, and sends usage counts along with them. Start runs DoRoutine, which takes each database
 * in turn. For each one it connects, reads the local licence data sets and skips the database when
 * every licence is an excluded demo. Otherwise it takes the sync lock and posts the licences plus
 * the generateOtherInfo statistics to the service. It then applies the returned licence table in
 * three passes and releases the lock before disconnecting.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using MySql.Data.MySqlClient;
using InfoNido;
using System.Xml.XPath;

namespace InfoAsilo_Sync
{
    /// <summary>
    /// Runs as a WinForms ApplicationContext: the caller invokes Start, and ExitThread ends the
    /// context once the routine finishes or fails.
    /// </summary>
    class ConvalidaLicenze : ApplicationContext
    {
        /// <summary>
        /// Passed to SyncUtils.takeSyncInfo as its MIN_NEWRICHIESTA argument.
        /// </summary>
        private const int MIN_NEWRICHIESTA = 120;
        /// <summary>
        /// Key under which the sync lock for this job is taken and released in every database.
        /// </summary>
        public const string ID_RICHIESTA = "CONV_LIC";

        public ConvalidaLicenze()
        {

        }

        /// <summary>
        /// Runs the whole routine once and then always ends the context, whether DoRoutine returned
        /// normally or threw.
        /// </summary>
        public void Start()
        {
            try
            {
                DoRoutine();
            }
            catch (Exception myExc)
            {
                // The post-decrement compares the shared counter's old value, so an exception is
                // only reported while Program.countException was still positive. For example, a
                // value of 2 allows two reports, and after that later exceptions are silently
                // dropped.
                if (Program.countException-- > 0)
                {
                    LogUtils.WriteExceptionLocal(myExc);
                    // Connection exceptions are written only to the local log. All other
                    // exceptions are also mailed, and a failure while mailing is swallowed so it
                    // cannot escape Start.
                    if (!(myExc is InfoNidoDBMySqlConnectionException))
                    {
                        try
                        {
                            LogUtils.SendExceptionMail(myExc);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            ExitThread();
        }

        /// <summary>
        /// Processes every database row independently. A failure on one database ends with
        /// continue, so the remaining rows are still handled. Any exception thrown here aborts the
        /// remaining databases and is handled by Start.
        /// </summary>
        public void DoRoutine()
        {
            // Each row is expected to provide host, user, pass and schema columns.
            DataTable databases = DBUtils.getDatabaseList();
            // A single connection object is reused for all databases, so each path that leaves an
            // iteration calls Disconnect first.
            InfoNidoDB dbConn = new InfoNidoDB();
            string codCliente = "";
            foreach (DataRow databaseRow in databases.Rows)
            {
                // Work goes ahead when Connect succeeds, or when it fails with any status other
                // than GENERAL_ERROR or DBCLOSE. VERSIONMIN and VERSIONMAX therefore still
                // proceed, and generateOtherInfo then sends an empty stats element for them.
                if (dbConn.Connect(databaseRow["host"].ToString(), databaseRow["user"].ToString(),
                    databaseRow["pass"].ToString(), databaseRow["schema"].ToString())
                    || (dbConn.LastConnectResultStatus != InfoNidoDB.ConnectResultStatus.GENERAL_ERROR 
                    && dbConn.LastConnectResultStatus != InfoNidoDB.ConnectResultStatus.DBCLOSE))
                {
                    // Each returned DataSet describes one licence. The code reads row 0 of its
                    // "codici" and "stato" tables throughout the rest of the routine.
                    DataSet[] licenzeDataSet = CodLicenzeUtils.getDatabaseSerialList(dbConn);
                    if (licenzeDataSet == null)
                    {
                        LogUtils.WriteLocal("CONV LICENZE: Errore nell'estrazione dell'elenco delle licenze dal database\r\n" +
                            "host: " + databaseRow["host"].ToString() + "\r\n" +
                            "schema: " + databaseRow["schema"].ToString());
                        dbConn.Disconnect();
                        continue;
                    }
                    // serialeOK stays true only if every licence is a demo serial that is either
                    // blocked (blocco is not "0") or whose client code equals "XX002". A single
                    // other licence makes it false. An empty array also leaves it true, so the
                    // licenzeDataSet[0] access further down is never reached with no licences.
                    bool serialeOK = true;
                    foreach (DataSet exLicenze in licenzeDataSet)
                    {
                        if (!CodLicenzeUtils.checkSerialeDemo(exLicenze.Tables["codici"].Rows[0]["seriale"].ToString())
                            || (CodLicenzeUtils.checkSerialeDemo(exLicenze.Tables["codici"].Rows[0]["seriale"].ToString()) &&
                                exLicenze.Tables["stato"].Rows[0]["blocco"].ToString().CompareTo("0") == 0 &&
                                (CodLicenzeUtils.getCodCliente(exLicenze.Tables["codici"].Rows[0]["seriale"].ToString())).CompareTo("XX002")!=0))
                        {
                            serialeOK = false;
                        }
                    }
                    if(serialeOK)
                    {
                        LogUtils.WriteLocal("CONV LICENZE: Il database contiene esclusivamente licenze demo bloccate o licenze con codice cliente DEMO\r\n" +
                            "host: " + databaseRow["host"].ToString() + "\r\n" +
                            "schema: " + databaseRow["schema"].ToString());
                        dbConn.Disconnect();
                        continue;
                    }
                    // Takes the sync lock before contacting the service. On any result other than
                    // OK the database is skipped without calling releaseSyncInfo.
                    SyncUtils.TakeSyncInfoResult res = SyncUtils.takeSyncInfo(dbConn, ID_RICHIESTA, false, MIN_NEWRICHIESTA, null, false);
                    if (res != SyncUtils.TakeSyncInfoResult.OK)
                    {
                        dbConn.Disconnect();
                        continue;
                    }
                    StringWriter stream = null;
                    string licenzeString = "";
                    // Serialises each licence DataSet as XML and joins them into one payload,
                    // separated by CRLF.
                    foreach (DataSet exLicenze in licenzeDataSet)
                    {
                        stream = new StringWriter();
                        exLicenze.WriteXml(stream);
                        licenzeString += stream.ToString() + "\r\n";
                    }
                    // Builds the client code from characters 1–3 and 5–6 of the first serial. For
                    // example, if those positions hold "ABC" and "DE", the result is "ABCDE". This
                    // requires the serial to be at least 7 characters long.
                    codCliente = licenzeDataSet[0].Tables["codici"].Rows[0]["seriale"].ToString().Substring(1, 3) + licenzeDataSet[0].Tables["codici"].Rows[0]["seriale"].ToString().Substring(5, 2);
                    // The result is used as [0] status text, [1] error message and [2] a DataTable
                    // of the licences the service knows, with columns such as seriale, moduli,
                    // bannata, macchina and attivazione.
                    object[] convResult = HTTPUtils.convLicenzeSync(codCliente, licenzeString, generateOtherInfo(dbConn));
                    // On a missing response or a status other than "OK", the lock is released with
                    // false and no local licence is changed.
                    if (convResult == null || ((string)convResult[0]).CompareTo("OK") != 0)
                    {
                        if (convResult != null)
                        {
                            LogUtils.WriteLocal("CONV LICENZE: Errore nella risposta da parte del servizio on-line\r\n" +
                                "Codice di errore: " + (string)convResult[0] + "\r\n" +
                                "Messaggio di errore: " + (string)convResult[1]);
                        }
                        else
                        {
                            LogUtils.WriteLocal("CONV LICENZE: Errore nella risposta da parte del servizio on-line - ulteriori informazioni non disponibili");
                        }
                        SyncUtils.releaseSyncInfo(dbConn, ID_RICHIESTA, false);
                        dbConn.Disconnect();
                        continue;
                    }
                    // These variables are shared by the three update passes below and reset inside
                    // each pass. In the web pass, remoteLicenza holds the local "stato" row
                    // instead of a remote row.
                    string seriale = "";
                    bool trovato = false;
                    bool toBlock = false;
                    DataRow remoteLicenza = null;
                    //Periodici aggiornamenti licenze software
                    foreach(DataSet exLicenze in licenzeDataSet)
                    {
                        // All local comparisons in the passes use the values read before the sync
                        // began. Updates written by refreshDatabaseSerial are not reflected in
                        // these DataSets.
                        seriale = exLicenze.Tables["codici"].Rows[0]["seriale"].ToString();
                        //Licenze W escluse: sarebbe meglio verificare il prodotto, ma così funziona comunque
                        if (seriale.Substring(8, 1).CompareTo("W") != 0)
                        {
                            trovato = false;
                            // If several remote rows carry the same serial, the last match is the
                            // one used.
                            foreach (DataRow remoteLicenze in ((DataTable)convResult[2]).Rows)
                            {
                                if (seriale.CompareTo(remoteLicenze["seriale"].ToString()) == 0)
                                {
                                    remoteLicenza = remoteLicenze;
                                    trovato = true;
                                }
                            }
                            if(trovato)
                            {
                                toBlock = false;
                                // The module list is always overwritten with the remote value. The
                                // lock state is copied only when the remote bannata differs from
                                // the local blocco.
                                CodLicenzeUtils.refreshDatabaseSerial(dbConn, seriale, "codici", "moduli", remoteLicenza["moduli"].ToString());
                                if (remoteLicenza["bannata"].ToString().CompareTo(exLicenze.Tables["stato"].Rows[0]["blocco"].ToString()) != 0)
                                {
                                    CodLicenzeUtils.refreshDatabaseSerial(dbConn, seriale, "stato", "blocco", remoteLicenza["bannata"].ToString());
                                    LogUtils.WriteLocal("CONV LICENZE: Blocco licenza " + seriale);
                                }
                                // A mismatch in machine code or activation code forces blocco to
                                // "1". This write comes after the bannata copy, so it overrides a
                                // remote unblock.
                                if (remoteLicenza["macchina"].ToString().CompareTo(exLicenze.Tables["codici"].Rows[0]["macchina"].ToString()) != 0)
                                {
                                    toBlock = true;
                                    LogUtils.WriteLocal("CONV LICENZE: Blocco licenza " + seriale + ". Confronto codice macchina fallito.");
                                }
                                if (remoteLicenza["attivazione"].ToString().CompareTo(exLicenze.Tables["codici"].Rows[0]["attivazione"].ToString()) != 0)
                                {
                                    toBlock = true;
                                    LogUtils.WriteLocal("CONV LICENZE: Blocco licenza " + seriale + ". Confronto codice di attivazione fallito.");
                                }
                                if (toBlock)
                                {
                                    CodLicenzeUtils.refreshDatabaseSerial(dbConn, seriale, "stato", "blocco", "1");
                                    LogUtils.WriteLocal("CONV LICENZE: Blocco licenza " + seriale);
                                }
                                // For licences that are not demo serials, contatori.startParz is
                                // reset to "0" on every successful sync.
                                if (!CodLicenzeUtils.checkSerialeDemo(seriale))
                                {
                                    CodLicenzeUtils.refreshDatabaseSerial(dbConn, seriale, "contatori", "startParz", "0");
                                }
                            }
                        }
                    }
                    //Aggiornamenti licenze web
                    foreach (DataRow remoteLicenze in ((DataTable)convResult[2]).Rows)
                    {
                        //Licenze W
                        if (remoteLicenze["seriale"].ToString().Substring(8, 1).CompareTo("W") == 0)
                        {
                            // Looks for the local licence matching this remote serial whose ninth
                            // character is "W", and keeps its "stato" row for comparison.
                            trovato = false;
                            foreach (DataSet exLicenze in licenzeDataSet)
                            {
                                if (exLicenze.Tables["codici"].Rows[0]["seriale"].ToString().CompareTo(remoteLicenze["seriale"].ToString()) == 0)
                                {
                                    remoteLicenza = exLicenze.Tables["stato"].Rows[0];
                                    trovato = true;
                                    // Adds any missing dominio, nome or cpAdmin column so the
                                    // comparisons below can index them. A newly added column holds
                                    // DBNull, which converts to an empty string, so any non-empty
                                    // remote value counts as different and gets written.
                                    if (!exLicenze.Tables["stato"].Columns.Contains("dominio"))
                                    {
                                        exLicenze.Tables["stato"].Columns.Add("dominio");
                                    }
                                    if (!exLicenze.Tables["stato"].Columns.Contains("nome"))
                                    {
                                        exLicenze.Tables["stato"].Columns.Add("nome");
                                    }
                                    if (!exLicenze.Tables["stato"].Columns.Contains("cpAdmin"))
                                    {
                                        exLicenze.Tables["stato"].Columns.Add("cpAdmin");
                                    }
                                }
                            }
                            // A remote W licence with no local counterpart is inserted with the
                            // remote values, passing the literal "0" as its fifth argument.
                            if (!trovato)
                            {
                                CodLicenzeUtils.setDatabaseWebSerial(dbConn, remoteLicenze["seriale"].ToString(), remoteLicenze["macchina"].ToString(),
                                    remoteLicenze["attivazione"].ToString(), remoteLicenze["bannata"].ToString(), "0", remoteLicenze["dominio"].ToString(),
                                    remoteLicenze["cpAdmin"].ToString(), remoteLicenze["nome"].ToString());
                                LogUtils.WriteLocal("CONV LICENZE: Aggiunta licenza Web " + remoteLicenze["seriale"].ToString());
                            }
                            else
                            {
                                if (remoteLicenze["bannata"].ToString().CompareTo(remoteLicenza["blocco"].ToString()) != 0)
                                {
                                    CodLicenzeUtils.refreshDatabaseSerial(dbConn, remoteLicenze["seriale"].ToString(), "stato", "blocco", remoteLicenze["bannata"].ToString());
                                }
                                // schedeWeb is only written when the remote value differs from the
                                // local one and is exactly "0". Other remote values never change
                                // it.
                                if (remoteLicenze["schedeWeb"].ToString().CompareTo(remoteLicenza["schedeWeb"].ToString()) != 0
                                    && remoteLicenze["schedeWeb"].ToString().CompareTo("0") == 0)
                                {
                                    CodLicenzeUtils.refreshDatabaseSerial(dbConn, remoteLicenze["seriale"].ToString(), "stato", "schedeWeb", remoteLicenze["schedeWeb"].ToString());
                                }
                                if (remoteLicenze["dominio"].ToString().CompareTo(remoteLicenza["dominio"].ToString()) != 0)
                                {
                                    CodLicenzeUtils.refreshDatabaseSerial(dbConn, remoteLicenze["seriale"].ToString(), "stato", "dominio", remoteLicenze["dominio"].ToString());
                                }
                                if (remoteLicenze["cpAdmin"].ToString().CompareTo(remoteLicenza["cpAdmin"].ToString()) != 0)
                                {
                                    CodLicenzeUtils.refreshDatabaseSerial(dbConn, remoteLicenze["seriale"].ToString(), "stato", "cpAdmin", remoteLicenze["cpAdmin"].ToString());
                                }
                                if (remoteLicenze["nome"].ToString().CompareTo(remoteLicenza["nome"].ToString()) != 0)
                                {
                                    CodLicenzeUtils.refreshDatabaseSerial(dbConn, remoteLicenze["seriale"].ToString(), "stato", "nome", remoteLicenze["nome"].ToString());
                                }
                            }
                        }
                    }
                    //Blocco licenze separate
                    foreach (DataSet exLicenze in licenzeDataSet)
                    {
                        trovato = false;
                        foreach (DataRow remoteLicenze in ((DataTable)convResult[2]).Rows)
                        {
                            if (remoteLicenze["seriale"].ToString().CompareTo(exLicenze.Tables["codici"].Rows[0]["seriale"].ToString()) == 0)
                            {
                                trovato = true;
                            }
                        }
                        if (!trovato)
                        {
                            CodLicenzeUtils.refreshDatabaseSerial(dbConn, exLicenze.Tables["codici"].Rows[0]["seriale"].ToString(), "stato", "blocco", "1");
                            LogUtils.WriteLocal("CONV LICENZE: Blocco licenza " + exLicenze.Tables["codici"].Rows[0]["seriale"].ToString() + ". Seriale non ricevuto dal servizio on-line.");
                        }
                    }
                    // Released with true only after all three passes have completed for this
                    // database.
                    SyncUtils.releaseSyncInfo(dbConn, ID_RICHIESTA, true);
                    dbConn.Disconnect();
                    LogUtils.WriteLocal("CONV LICENZE: Terminata correttamente\r\n" +
                        "host: " + databaseRow["host"].ToString() + "\r\n" +
                        "schema: " + databaseRow["schema"].ToString());
                }
            }
        }

        /// <summary>
        /// Builds the XML-like stats block sent with the licences by concatenating per-table
        /// counts. No escaping is applied because every value is a numeric count.
        /// </summary>
        private string generateOtherInfo(InfoNidoDB dbConn)
        {
            // For these version statuses it returns an empty element at once and runs no queries.
            if (dbConn.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMIN || dbConn.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMAX)
                return "<stats />\r\n";
            string toReturn = "<stats>\r\n";
            MySqlCommand myComm;
            InfoNidoResult dbConResult;
            // The date windows below are based on the database server's clock when getCurrentTime
            // returns a value, and fall back to the local machine's date when it returns null.
            object currentTime = dbConn.getCurrentTime();
            DateTime currentDate = DateTime.Now.Date;
            if (currentTime != null)
            {
                currentDate = ((DateTime)currentTime).Date;
            }
            // Single-count queries read row 0 directly. The combined queries below check the row
            // count first and omit their elements when no row comes back.
            myComm = new MySqlCommand("SELECT COUNT(*) AS tot FROM adulti");
            dbConResult = dbConn.getResult(myComm);
            toReturn += "<adulti>" + dbConResult.dataTable.Rows[0]["tot"].ToString() + "</adulti>\r\n";
            myComm = new MySqlCommand("SELECT COUNT(*) AS tot FROM bimbi");
            dbConResult = dbConn.getResult(myComm);
            toReturn += "<bimbi>" + dbConResult.dataTable.Rows[0]["tot"].ToString() + "</bimbi>\r\n";
            // totL12 counts contracts whose dataInizio is strictly after the same day one year
            // earlier. For example, if the current day is the 10th of a month, a contract starting
            // on the 10th of that month a year ago is not counted.
            myComm = new MySqlCommand("SELECT (SELECT COUNT(*) FROM contratti) AS tot, (SELECT COUNT(*) FROM contratti WHERE dataInizio>?dataStart) AS totL12");
            myComm.Parameters.AddWithValue("?dataStart", currentDate.AddYears(-1).Date);
            dbConResult = dbConn.getResult(myComm);
            if (dbConResult.dataTable.Rows.Count > 0)
            {
                toReturn += "<contratti>" + dbConResult.dataTable.Rows[0]["tot"].ToString() + "</contratti>\r\n";
                toReturn += "<contrattiL12>" + dbConResult.dataTable.Rows[0]["totL12"].ToString() + "</contrattiL12>\r\n";
            }
            myComm = new MySqlCommand("SELECT (SELECT COUNT(*) FROM docFiscali) AS tot, (SELECT COUNT(*) FROM docFiscali WHERE data>?dataStart) AS totL2");
            // AddMonths clamps to the last valid day, so from the 31st of a month the start is the
            // last day of the month two months earlier. Only fiscal documents dated strictly after
            // that day count toward totL2.
            myComm.Parameters.AddWithValue("?dataStart", currentDate.AddMonths(-2).Date);
            dbConResult = dbConn.getResult(myComm);
            if (dbConResult.dataTable.Rows.Count > 0)
            {
                toReturn += "<docFiscali>" + dbConResult.dataTable.Rows[0]["tot"].ToString() + "</docFiscali>\r\n";
                toReturn += "<docFiscaliL2>" + dbConResult.dataTable.Rows[0]["totL2"].ToString() + "</docFiscaliL2>\r\n";
            }
            // Returns the total number of modules together with the counts of types
            // 'Anticipi-Ritardi' and 'Orario', which become moduliAntRit and moduliOrari.
            myComm = new MySqlCommand("SELECT (SELECT COUNT(*) FROM moduli) AS tot, (SELECT COUNT(*) FROM moduli WHERE tipo='Anticipi-Ritardi') AS antRit, " +
                "(SELECT COUNT(*) FROM moduli WHERE tipo='Orario') AS orario");
            dbConResult = dbConn.getResult(myComm);
            if (dbConResult.dataTable.Rows.Count > 0)
            {
                toReturn += "<moduli>" + dbConResult.dataTable.Rows[0]["tot"].ToString() + "</moduli>\r\n";
                toReturn += "<moduliAntRit>" + dbConResult.dataTable.Rows[0]["antRit"].ToString() + "</moduliAntRit>\r\n";
                toReturn += "<moduliOrari>" + dbConResult.dataTable.Rows[0]["orario"].ToString() + "</moduliOrari>\r\n";
            }
            myComm = new MySqlCommand("SELECT COUNT(*) AS tot FROM servizi");
            dbConResult = dbConn.getResult(myComm);
            toReturn += "<servizi>" + dbConResult.dataTable.Rows[0]["tot"].ToString() + "</servizi>\r\n";
            myComm = new MySqlCommand("SELECT COUNT(*) AS tot FROM primaNota");
            dbConResult = dbConn.getResult(myComm);
            toReturn += "<primaNota>" + dbConResult.dataTable.Rows[0]["tot"].ToString() + "</primaNota>\r\n";
            // Only payments of type 'PR' are counted, reported as ricariche.
            myComm = new MySqlCommand("SELECT COUNT(*) AS tot FROM pagamenti WHERE tipo='PR'");
            dbConResult = dbConn.getResult(myComm);
            toReturn += "<ricariche>" + dbConResult.dataTable.Rows[0]["tot"].ToString() + "</ricariche>\r\n";

            // The closing tag is appended after all counts, so the service receives one root
            // element with each count on its own line.
            toReturn += "</stats>\r\n";
            return toReturn;
        }
    }
}
