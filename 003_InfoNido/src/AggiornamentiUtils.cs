/*
 * Works out, for each database server in a list, which software packages of the stored update
 * records have to be installed. It keeps a per-server install table in step with the update
 * descriptions, which are held as XML. getInstallFileList and getInstallFileListOld both build one
 * DataSet per server with its connection data and an install table, then connect to a fixed update
 * schema. They compare the software entries parsed from update XML with the install rows, add
 * EMPTY rows for missing entries, drop superseded rows, and copy the rows of one chosen update
 * into the result. The two getCompatibility overloads read one program's compatibilita and
 * software versions from the same kind of XML.
 */
using System;
using System.Data;
using System.IO;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using InfoNido;

namespace InfoNido {
    public static class AggiornamentiUtils {
        /// <summary>
        /// Returns one DataSet per row of dbList, in the same order; a server that fails to connect
        /// keeps an empty install table. With dbVersion null, the chosen update is the newest
        /// aggiornamenti row. Otherwise it is an update whose software entries all have install
        /// rows with status OK and whose Database range contains dbVersion; the scan runs from the
        /// newest, and the first match wins. If nothing matches, the install table stays empty.
        /// </summary>
        public static DataSet[] getInstallFileList(DataTable dbList, Version dbVersion) {
            // dbList must have host, user and pass columns; an empty dbList gives an empty array
            // and no connection is made.
            DataSet[] outDS = new DataSet[dbList.Rows.Count];
            DataTable dtDb = null;
            for (int i = 0; i < dbList.Rows.Count; i++) {
                dtDb = new DataTable("database");
                dtDb.Columns.Add("host");
                dtDb.Columns.Add("user");
                dtDb.Columns.Add("pass");
                dtDb.Columns.Add("schema");
                // Host, user and pass come from dbList, while the schema is always the fixed
                // update schema, so any schema column in dbList is not read here.
                dtDb.Rows.Add(new object[] {
                    dbList.Rows[i]["host"].ToString(), 
                    dbList.Rows[i]["user"].ToString(), 
                    dbList.Rows[i]["pass"].ToString(),
                    "infoasilo_update"
                });
                outDS[i] = new DataSet();
                outDS[i].Tables.Add(dtDb);
            }
            // The install table mirrors the database install columns plus infoAggXML, which
            // repeats the chosen update's raw XML on every copied row.
            foreach (DataSet ds in outDS) {
                DataTable dt = new DataTable("install");
                dt.Columns.Add("aggiornamentoID");
                dt.Columns.Add("nome");
                dt.Columns.Add("ver");
                dt.Columns.Add("url");
                dt.Columns.Add("hash");
                dt.Columns.Add("status");
                dt.Columns.Add("infoAggXML");
                ds.Tables.Add(dt);
            }

            InfoNidoDB db = null; MySqlCommand mysqlComm = null; InfoNidoResult infoResult = null;
            DataSet[] dsAggs = null; string[] dsAggXML = null;
            string dbLastId = null, dbLastXml = null;
            bool dbSaveInstallUpdates;
            foreach (DataSet ds in outDS) {
                db = new InfoNidoDB();
                // Everything below runs only when the connection succeeds; otherwise this server's
                // DataSet is returned with an empty install table.
                if (db.Connect(ds.Tables["database"].Rows[0]["host"].ToString(), ds.Tables["database"].Rows[0]["user"].ToString(), ds.Tables["database"].Rows[0]["pass"].ToString(), ds.Tables["database"].Rows[0]["schema"].ToString())) {
                    // Rows come newest first, so index 0 here and in dsAggs below is the highest
                    // id, which the i == 0 check depends on.
                    mysqlComm = new MySqlCommand("SELECT id, infoAggXML FROM aggiornamenti ORDER BY id DESC");
                    infoResult = db.getResult(mysqlComm);

                    // Without a target database version the newest update is chosen outright. With
                    // one, dbLastId starts null and is filled only by the compatibility scan
                    // further down.
                    dbLastId = (infoResult.dataTable.Rows.Count > 0 && dbVersion == null)?infoResult.dataTable.Rows[0]["id"].ToString():null;
                    dbLastXml = (dbLastId == null)?null:infoResult.dataTable.Rows[0]["infoAggXML"].ToString();

                    // dsAggs and dsAggXML run parallel to the result rows. Each parsed DataSet is
                    // named after its id so it can be matched against install.aggiornamentoID, and
                    // its raw XML is kept for the output. If ReadXml throws, the name and the XML
                    // stay unset.
                    dsAggs = new DataSet[infoResult.dataTable.Rows.Count];
                    dsAggXML = new string[infoResult.dataTable.Rows.Count];

                    for (int i = 0; i < infoResult.dataTable.Rows.Count; i++) {
                        try {
                            dsAggs[i] = new DataSet();
                            // A row whose XML fails to parse leaves an empty DataSet with no name;
                            // the later scan skips any DataSet without a software table.
                            dsAggs[i].ReadXml(new StringReader(infoResult.dataTable.Rows[i]["infoAggXML"].ToString()), XmlReadMode.InferSchema);
                            dsAggs[i].DataSetName = infoResult.dataTable.Rows[i]["id"].ToString();
                            dsAggXML[i] = infoResult.dataTable.Rows[i]["infoAggXML"].ToString();
                        }
                        catch (Exception) { }
                    }

                    // Install rows are changed only in memory during the scan and written back by
                    // a single saveResult call when something changed.
                    mysqlComm = new MySqlCommand("SELECT aggiornamentoID, nome, ver, url, hash, status FROM install ORDER BY aggiornamentoID DESC");
                    InfoNidoResult infoInstallResult = db.getResult(mysqlComm);

                    // dbSaveInstallUpdates records any insert or delete. dbNewInsert turns true
                    // once an update is found fully installed and stays true for every older
                    // update after it.
                    dbSaveInstallUpdates = false;
                    bool dbNewInsert = false;

                    for (int i = 0; i < dsAggs.Length; i++) {
                        if (!dsAggs[i].Tables.Contains("software")) continue;
                        // dbIchek stays true only if every software entry of this update has a
                        // matching install row with status OK and no newer update was already
                        // fully installed.
                        bool dbIchek = true;
                        foreach (DataRow dr in dsAggs[i].Tables["software"].Rows) {
                            bool isInstalled = false;
                            foreach (DataRow drD in infoInstallResult.dataTable.Rows) {
                                if (drD.RowState == DataRowState.Deleted) continue;
                                // Rows match on update id, nome and ver together. Rows already
                                // marked deleted are skipped, because reading a deleted DataRow's
                                // fields throws.
                                if (drD["aggiornamentoId"].ToString().CompareTo(dsAggs[i].DataSetName) == 0 &&
                                    drD["nome"].ToString().CompareTo(dr["nome"].ToString()) == 0 &&
                                    drD["ver"].ToString().CompareTo(dr["ver"].ToString()) == 0
                                    ) {
                                    isInstalled = true;
                                    if (drD["status"].ToString().CompareTo("OK") != 0) dbIchek = false;
                                    // Once a newer update is fully installed, the install rows of
                                    // this older update are marked for deletion and this update
                                    // can no longer count as installed.
                                    if (dbNewInsert) {
                                        dbIchek = false;
                                        dbSaveInstallUpdates = true;
                                        drD.Delete();
                                    }
                                }
                            }
                            if (!isInstalled) dbIchek = false;
                            // Missing entries are added only for the newest update. For example,
                            // if update 12 lists two packages and only one has an install row, the
                            // other gets a new row with status EMPTY. Older updates with missing
                            // rows are left as they are.
                            if (!isInstalled && i == 0) {
                                dbIchek = false;
                                dbSaveInstallUpdates = true;
                                DataRow drNewInsert = infoInstallResult.dataTable.NewRow();
                                // int.Parse throws if the update id text is not an integer.
                                drNewInsert["aggiornamentoId"] = int.Parse(dsAggs[i].DataSetName);
                                drNewInsert["nome"] = dr["nome"].ToString();
                                drNewInsert["ver"] = dr["ver"].ToString();
                                drNewInsert["url"] = dr["url"].ToString();
                                drNewInsert["hash"] = dr["hash"].ToString();
                                drNewInsert["status"] = "EMPTY";
                                infoInstallResult.dataTable.Rows.Add(drNewInsert);
                            }
                        }
                        dbNewInsert |= dbIchek;
                        // The dbLastId == null test keeps the first match, which is the newest one
                        // because dsAggs runs from the highest id down.
                        if (dbVersion != null && dbLastId == null) {
                            if (dbIchek && dsAggs[i].Tables.Contains("compatibilita")) {
                                foreach (DataRow drSoftware in dsAggs[i].Tables["software"].Rows) {
                                    foreach (DataRow drComp in dsAggs[i].Tables["compatibilita"].Rows) {
                                        // A software row and a compatibilita row, both named
                                        // Database, must bracket dbVersion: compatibilita ver is
                                        // the lower bound and software ver the upper. With
                                        // compatibilita 2.0 and software 2.3, dbVersion 2.1
                                        // matches and 2.4 does not. A version text that Version
                                        // cannot parse throws out of the method.
                                        if (drSoftware["nome"].ToString().CompareTo("Database") == 0 &&
                                            drComp["nome"].ToString().CompareTo("Database") == 0 &&
                                            dbVersion.CompareTo(new Version(drSoftware["ver"].ToString())) <= 0 &&
                                            dbVersion.CompareTo(new Version(drComp["ver"].ToString())) >= 0) {
                                            dbLastId = dsAggs[i].DataSetName;
                                            dbLastXml = dsAggXML[i];
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A single save writes both the new EMPTY rows and the deletions of superseded
                    // rows.
                    if (dbSaveInstallUpdates) db.saveResult(infoInstallResult);
                    if (dbLastId != null) {
                        // Copies every install row of the chosen update, including rows just added
                        // with status EMPTY, and attaches that update's XML to each; rows still
                        // marked deleted are skipped.
                        foreach (DataRow drNewInstall in infoInstallResult.dataTable.Rows) {
                            if (drNewInstall.RowState == DataRowState.Deleted) continue;
                            if (drNewInstall["aggiornamentoId"].ToString().CompareTo(dbLastId) == 0) {
                                ds.Tables["install"].Rows.Add(new object[] { 
                                    drNewInstall["aggiornamentoID"].ToString(),
                                    drNewInstall["nome"].ToString(),
                                    drNewInstall["ver"].ToString(),
                                    drNewInstall["url"].ToString(),
                                    drNewInstall["hash"].ToString(),
                                    drNewInstall["status"].ToString(),
                                    dbLastXml
                                });
                            }
                        }
                    }
                    db.Disconnect();
                }
            }
            return outDS;
        }


        /// <summary>
        /// Builds the same per-server result as getInstallFileList but works only from the newest
        /// update. It inserts missing rows straight into the database, deletes all other install
        /// rows once every software entry of that update is installed with status OK, and returns
        /// the rows of the highest aggiornamentoID in install. Its install table has no infoAggXML
        /// column.
        /// </summary>
        public static DataSet[] getInstallFileListOld(DataTable dbList) {
            DataSet[] outDS = new DataSet[dbList.Rows.Count];
            DataTable dtDb = null;
            for (int i = 0; i < dbList.Rows.Count; i++) {
                dtDb = new DataTable("database");
                dtDb.Columns.Add("host");
                dtDb.Columns.Add("user");
                dtDb.Columns.Add("pass");
                dtDb.Columns.Add("schema");
                dtDb.Rows.Add(new object[] {
                    dbList.Rows[i]["host"].ToString(), 
                    dbList.Rows[i]["user"].ToString(), 
                    dbList.Rows[i]["pass"].ToString(),
                    "infoasilo_update"
                });
                outDS[i] = new DataSet();
                outDS[i].Tables.Add(dtDb);
            }
            foreach (DataSet ds in outDS) {
                DataTable dt = new DataTable("install");
                dt.Columns.Add("aggiornamentoID");
                dt.Columns.Add("nome");
                dt.Columns.Add("ver");
                dt.Columns.Add("url");
                dt.Columns.Add("hash");
                dt.Columns.Add("status");
                ds.Tables.Add(dt);
            }

            InfoNidoDB db = null; MySqlCommand mysqlComm = null; InfoNidoResult infoResult = null;
            DataSet aggXmlDs = null; StringReader sr;
            int curInst;
            bool checkUpd;
            foreach (DataSet ds in outDS) {
                db = new InfoNidoDB();
                if (db.Connect(ds.Tables["database"].Rows[0]["host"].ToString(), ds.Tables["database"].Rows[0]["user"].ToString(), ds.Tables["database"].Rows[0]["pass"].ToString(), ds.Tables["database"].Rows[0]["schema"].ToString())) {
                    // Failing to read the newest update (no single row, empty XML or unparsable
                    // XML) disconnects and moves to the next server, leaving this server's install
                    // table empty.
                    mysqlComm = new MySqlCommand("SELECT id, infoAggXML FROM aggiornamenti WHERE id = (SELECT MAX(id) FROM aggiornamenti)");
                    infoResult = db.getResult(mysqlComm);
                    if (infoResult.dataTable.Rows.Count != 1) { db.Disconnect(); continue; }

                    aggXmlDs = new DataSet();
                    if (infoResult.dataTable.Rows[0]["infoAggXML"] is DBNull || infoResult.dataTable.Rows[0]["infoAggXML"].ToString().Length == 0 ) { db.Disconnect(); continue; }
                    sr = new StringReader(infoResult.dataTable.Rows[0]["infoAggXML"].ToString());
                    try {
                        aggXmlDs.ReadXml(sr, XmlReadMode.InferSchema);
                    }
                    catch (Exception) { db.Disconnect(); continue; }

                    mysqlComm = new MySqlCommand("SELECT aggiornamentoID, nome, ver FROM install");
                    infoResult = db.getResult(mysqlComm);

                    checkUpd = false;
                    // Expects the XML to hold a software table and an aggiornamento table whose
                    // first row gives the update id. Missing entries are inserted one at a time
                    // with status EMPTY, and the sixth column is written as null.
                    foreach (DataRow dr in aggXmlDs.Tables["software"].Rows) {
                        checkUpd = false;
                        foreach (DataRow drD in infoResult.dataTable.Rows) {
                            // This pass takes the update id from the XML's aggiornamento row; the
                            // second pass below uses the id column of the database row instead.
                            if (aggXmlDs.Tables["aggiornamento"].Rows[0]["id"].ToString().CompareTo(drD["aggiornamentoID"].ToString()) == 0 &&
                                dr["nome"].ToString().CompareTo(drD["nome"].ToString()) == 0 &&
                                dr["ver"].ToString().CompareTo(drD["ver"].ToString()) == 0
                                ) {
                                checkUpd = true;
                            }
                        }
                        if (!checkUpd) {
                            mysqlComm = new MySqlCommand("INSERT INTO install VALUES(?aggiornamentoID, ?nome, ?ver, ?url, ?hash, null, ?status)");
                            mysqlComm.Parameters.AddWithValue("?aggiornamentoID", aggXmlDs.Tables["aggiornamento"].Rows[0]["id"]);
                            mysqlComm.Parameters.AddWithValue("?nome", dr["nome"].ToString());
                            mysqlComm.Parameters.AddWithValue("?ver", dr["ver"].ToString());
                            mysqlComm.Parameters.AddWithValue("?url", dr["url"].ToString());
                            mysqlComm.Parameters.AddWithValue("?hash", dr["hash"].ToString());
                            mysqlComm.Parameters.AddWithValue("?status", "EMPTY");
                            db.insert(mysqlComm);
                        }
                    }

                    // The newest update is read again after the inserts, so the next check sees
                    // the rows just written.
                    mysqlComm = new MySqlCommand("SELECT id, infoAggXML FROM aggiornamenti WHERE id = (SELECT MAX(id) FROM aggiornamenti)");
                    infoResult = db.getResult(mysqlComm);
                    if (infoResult.dataTable.Rows.Count != 1) { db.Disconnect(); continue; }

                    aggXmlDs = new DataSet();
                    if (infoResult.dataTable.Rows[0]["infoAggXML"] is DBNull || infoResult.dataTable.Rows[0]["infoAggXML"].ToString().Length == 0 ||
                        infoResult.dataTable.Rows[0]["id"] is DBNull || infoResult.dataTable.Rows[0]["id"].ToString().Length == 0 
                        ) { db.Disconnect(); continue; }
                    sr = new StringReader(infoResult.dataTable.Rows[0]["infoAggXML"].ToString());
                    String curAgg = infoResult.dataTable.Rows[0]["id"].ToString();
                    try {
                        aggXmlDs.ReadXml(sr, XmlReadMode.InferSchema);
                    }
                    catch (Exception) { db.Disconnect(); continue; }

                    mysqlComm = new MySqlCommand("SELECT aggiornamentoID, nome, ver, status FROM install");
                    infoResult = db.getResult(mysqlComm);

                    // curInst counts install rows that match a software entry of curAgg with
                    // status OK; every other row is marked deleted in memory.
                    curInst = 0;
                    foreach (DataRow drDbInstall in infoResult.dataTable.Rows) {
                        checkUpd = false;
                        foreach (DataRow drXmlInstall in aggXmlDs.Tables["software"].Rows) {
                            if (drDbInstall.RowState != DataRowState.Deleted &&
                                drDbInstall["aggiornamentoID"].ToString().CompareTo(curAgg) == 0 &&
                                drDbInstall["nome"].ToString().CompareTo(drXmlInstall["nome"].ToString()) == 0 &&
                                drDbInstall["ver"].ToString().CompareTo(drXmlInstall["ver"].ToString()) == 0 &&
                                drDbInstall["status"].ToString().CompareTo("OK") == 0
                                ) {
                                checkUpd = true;
                                curInst++;
                            }
                        }
                        if (!checkUpd) drDbInstall.Delete();
                    }

                    // Deletions are saved only when the count equals the number of software
                    // entries. With three entries and three OK rows, all other rows are removed;
                    // with two OK rows, nothing is written.
                    if (curInst == aggXmlDs.Tables["software"].Rows.Count) {
                        db.saveResult(infoResult);
                    }

                    // recupero il pacchetto di installazione da scaricare
                    mysqlComm = new MySqlCommand("SELECT aggiornamentoID FROM install WHERE aggiornamentoID = (SELECT MAX(aggiornamentoID) FROM install) GROUP BY aggiornamentoID");
                    infoResult = db.getResult(mysqlComm);
                    // GROUP BY reduces the rows of the highest aggiornamentoID to one, so this
                    // check fails only when install has no rows.
                    if (infoResult.dataTable.Rows.Count != 1) { db.Disconnect(); continue; }

                    // All rows of that update are returned, whatever their status.
                    mysqlComm = new MySqlCommand("SELECT aggiornamentoID, nome, ver, url, hash, status FROM install WHERE aggiornamentoID=?aggID");
                    mysqlComm.Parameters.AddWithValue("?aggID", infoResult.dataTable.Rows[0]["aggiornamentoID"]);
                    infoResult = db.getResult(mysqlComm);
                    foreach (DataRow dr in infoResult.dataTable.Rows) {
                        ds.Tables["install"].Rows.Add(new object[] { 
                            dr["aggiornamentoID"].ToString(),
                            dr["nome"].ToString(),
                            dr["ver"].ToString(),
                            dr["url"].ToString(),
                            dr["hash"].ToString(),
                            dr["status"].ToString()
                        });
                    }
                    if (db.isConnect()) db.Disconnect();
                }
            }

            return outDS;
        }

        /// <summary>
        /// Takes the XML from the single softwareInfo row; zero or several rows, or a null XML,
        /// give null.
        /// </summary>
        public static string[] getCompatibility(InfoNidoDB database, string programName) {
            MySqlCommand mysqlComm = new MySqlCommand("SELECT * FROM softwareInfo");
            InfoNidoResult infoNidoResul = database.getResult(mysqlComm);
            if (infoNidoResul.dataTable.Rows.Count != 1 || infoNidoResul.dataTable.Rows[0]["infoAggXML"] is DBNull) return null;
            return getCompatibility(infoNidoResul.dataTable.Rows[0]["infoAggXML"].ToString(), programName);
        }

        /// <summary>
        /// Returns {compatibilita ver, software ver} for programName, the same pair
        /// getInstallFileList uses as a range for Database. For example, compatibilita X 1.2 and
        /// software X 1.5 give {"1.2", "1.5"}. Null XML, unparsable XML, missing tables or columns,
        /// or a missing or empty version give null. If several rows share the name, the last one
        /// wins.
        /// </summary>
        public static string[] getCompatibility(string xml, string programName) {
            if (xml == null) return null;
            StringReader sr = new StringReader(xml);
            DataSet licenza = new DataSet("licenza");
            try {
                licenza.ReadXml(sr, XmlReadMode.InferSchema);
            }
            catch (Exception) {
                return null;
            }
            if (!licenza.Tables.Contains("software")) return null;
            if (!licenza.Tables["software"].Columns.Contains("nome")) return null;
            if (!licenza.Tables["software"].Columns.Contains("ver")) return null;
            if (!licenza.Tables.Contains("compatibilita")) return null;
            if (!licenza.Tables["compatibilita"].Columns.Contains("nome")) return null;
            if (!licenza.Tables["compatibilita"].Columns.Contains("ver")) return null;

            string[] versioni = new string[2] { "", "" };
            foreach (DataRow dr in licenza.Tables["compatibilita"].Rows) {
                if (dr["nome"].ToString().CompareTo(programName) == 0) {
                    versioni[0] = dr["ver"].ToString();
                }
            }
            foreach (DataRow dr in licenza.Tables["software"].Rows) {
                if (dr["nome"].ToString().CompareTo(programName) == 0) {
                    versioni[1] = dr["ver"].ToString();
                }
            }

            if (versioni[0].Length == 0 || versioni[1].Length == 0) return null;
            return versioni;
        }
    }
}
