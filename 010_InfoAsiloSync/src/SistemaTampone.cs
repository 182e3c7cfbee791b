/*
 * Copies data from the principal database into the tampone database, first upgrading the tampone
 * when the principal reports a newer DatabaseVersion. SetDatabaseConfig and SetTimbratureConfig
 * must be called before Start, which runs DoRoutine once, reports exceptions and ends the context.
 * DoRoutine guards its work with locks taken on dbTampone under the ID_* keys. The upgrade fetches
 * an installer, checks its MD5 and runs db.exe then dbInstaller.exe. The copy runs restore,
 * extraction into a DataSet and insertion, then logs how long each step took.
 */
using System;
using InfoNido;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace InfoAsilo_Sync
{
    class SistemaTampone : ApplicationContext
    {
        /// <summary>
        /// Keys passed to SyncUtils.takeSyncInfo and releaseSyncInfo on dbTampone; each key is
        /// taken and released on its own.
        /// </summary>
        public static string ID_TAMPONE = "TAMPONE_GENERALE";
        public static string ID_TAMPONE_BLOB = "TAMPONE_GENERALE_BLOB";
        public static string ID_TIMBRATURE = "TAMPONE_TIMBRATURE";
        /// <summary>
        /// Passed with the ID_TAMPONE key; the ID_TIMBRATURE key is always taken with 0 instead.
        /// </summary>
        private const int MIN_TAMPONE = 8; // minuti
        private const int MIN_TAMPONE_BLOB = 2880; // minuti (2 giorni)
        /// <summary>
        /// Assigned only through the two setters below, so both must be called before Start.
        /// </summary>
        private MainForm.DatabaseConfig databaseConfig;
        private MainForm.TimbratureConfig timbratureConfig;

        public SistemaTampone()
        {

        }

        public void SetDatabaseConfig(MainForm.DatabaseConfig val)
        {
            databaseConfig = val;
        }
        public void SetTimbratureConfig(MainForm.TimbratureConfig val)
        {
            timbratureConfig = val;
        }

        public void Start()
        {
            try
            {
                DoRoutine();
            }
            catch (Exception ex)
            {
                // Post-decrement: logging happens only while the shared counter was still positive
                // before this exception, and each exception lowers it by one.
                if (Program.countException-- > 0)
                {
                    LogUtils.WriteExceptionLocal(ex);

                    if (!(ex is InfoNidoDBMySqlConnectionException))
                    {
                        try
                        {
                            LogUtils.SendExceptionMail(ex);
                        }
                        catch (Exception) { }
                    }
                }
            }
            // Reached after success, early return or a caught exception, so the context ends after
            // one pass in every case.
            ExitThread();
        }

        public void DoRoutine()
        {
            string malg = "PROCEDURA TAMPONE: ";
            InfoNidoDB dbPrincipale = new InfoNidoDB();
            // A failed connect aborts only for GENERAL_ERROR or DBCLOSE; other failing statuses,
            // such as VERSIONMIN or VERSIONMAX, let the routine go on so the upgrade branch or the
            // later compatibility check can act on them.
            if (!dbPrincipale.Connect(databaseConfig.host, databaseConfig.user, databaseConfig.pass, databaseConfig.schema)
                && (dbPrincipale.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.GENERAL_ERROR ||
                     dbPrincipale.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.DBCLOSE))
            {
                InfoNido.LogUtils.WriteLocal(malg + "Errore nella connessione al DB principale.");
                return;
            }

            InfoNidoDB dbTampone = new InfoNidoDB();
            if (!dbTampone.Connect(databaseConfig.hostTampone, databaseConfig.userTampone, databaseConfig.passTampone, databaseConfig.schemaTampone, InfoNidoDB.DatabaseType.TAMPONE)
                && (dbTampone.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.GENERAL_ERROR ||
                    dbTampone.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.DBCLOSE))
            {
                // The principal connection is already open at this point, so it is closed before
                // leaving.
                dbPrincipale.Disconnect();
                InfoNido.LogUtils.WriteLocal(malg + "Errore nella connessione al DB tampone.");
                return;
            }
            // A non-null DemoDate stops the run before any lock is taken, so nothing needs
            // releasing.
            if (dbTampone.DemoDate != null)
            {
                InfoNido.LogUtils.WriteLocal(malg + "Database tampone non ancora svuotato. Procedura di aggiornamento interrotta.");
                dbTampone.Disconnect();
                dbPrincipale.Disconnect();
                return;
            }

            // blocca il tampone dall'esecuzione di altre sincronizzazioni
            InfoNido.SyncUtils.TakeSyncInfoResult esitoTampone = InfoNido.SyncUtils.takeSyncInfo(
                dbTampone, SistemaTampone.ID_TAMPONE, false, SistemaTampone.MIN_TAMPONE, null, false);

            // Any result other than OK means the lock was not obtained, so the routine leaves
            // without calling releaseSyncInfo.
            if (esitoTampone != InfoNido.SyncUtils.TakeSyncInfoResult.OK)
            {
                dbTampone.Disconnect();
                dbPrincipale.Disconnect();
                return;
            }


            // se la versione del database principale e' superiore a quella del database tampone, aggiorna il database tampone
            if (dbPrincipale.DatabaseVersion.CompareTo(dbTampone.DatabaseVersion) > 0)
            {
                string tmpXml = null;

                bool bEsito = true;
                // One-row table with the principal's host, user, password and schema, the form
                // getInstallFileList receives.
                DataTable tableDb = new DataTable("database");
                tableDb.Columns.Add("host");
                tableDb.Columns.Add("user");
                tableDb.Columns.Add("pass");
                tableDb.Columns.Add("schema");
                tableDb.Rows.Add(dbPrincipale.connectionParams.host, dbPrincipale.connectionParams.username, dbPrincipale.connectionParams.password, dbPrincipale.connectionParams.schema);

                DataSet[] db = AggiornamentiUtils.getInstallFileList(tableDb, dbPrincipale.DatabaseVersion);

                // Only the first row named 'Database' with status 'OK' is used; its infoAggXML is
                // kept in tmpXml and written to the tampone later.
                DataRow[] selRows = db[0].Tables["install"].Select("nome = 'Database' AND status = 'OK'");

                tmpXml = selRows.Length > 0 ? selRows[0]["infoAggXML"].ToString() : null;

                if (selRows.Length <= 0)
                {
                    InfoNido.LogUtils.WriteLocal(malg + "Nessun aggiornamento per il database disponibile. Scrittura su file locale non eseguita o hash errato. Procedura di aggiornamento interrotta.");
                    bEsito = false;
                }
                else
                {
                    InfoNidoDB dbUpdate = new InfoNidoDB();
                    // Uses the principal's host and credentials but the fixed schema
                    // infoasilo_update.
                    if (!dbUpdate.Connect(databaseConfig.host, databaseConfig.user, databaseConfig.pass, "infoasilo_update"))
                    {
                        InfoNido.LogUtils.WriteLocal(malg + "Errore nella connessione al DB degli aggiornamenti.");
                        bEsito = false;
                    }
                    else
                    {
                        MySqlCommand scmd = new MySqlCommand("SELECT exec, hash FROM install WHERE aggiornamentoID=?id AND nome=?nome");
                        scmd.Parameters.AddWithValue("?id", selRows[0]["aggiornamentoId"].ToString());
                        scmd.Parameters.AddWithValue("?nome", "Database");
                        // MySqlCommand.CommandTimeout is in seconds, so the query may run up to
                        // 3000 seconds.
                        scmd.CommandTimeout = 3000;

                        InfoNidoResult r = dbUpdate.getResult(scmd);

                        // Exactly one row with a non-null exec blob is required; zero rows,
                        // several rows or a null blob all fail the upgrade.
                        if (r.dataTable.Rows.Count != 1 || r.dataTable.Rows[0]["exec"] is System.DBNull)
                        {
                            InfoNido.LogUtils.WriteLocal(malg + "Errore durante il prelievo dell'eseguibile di installazione dell'aggiornamento del database. Procedura di aggiornamento interrotta.");
                            bEsito = false;
                        }
                        else
                        {
                            try
                            {
                                if (!Directory.Exists(Application.StartupPath + "\\update"))
                                {
                                    Directory.CreateDirectory(Application.StartupPath + "\\update");
                                }

                                // FileMode.Create overwrites any db.exe left by an earlier run.
                                FileStream fs = new FileStream(Application.StartupPath + "\\update\\db.exe", FileMode.Create);
                                fs.Write((byte[])r.dataTable.Rows[0]["exec"], 0, ((byte[])r.dataTable.Rows[0]["exec"]).Length);
                                fs.Close();

                                // Reads the file back from disk, so the MD5 is computed on the
                                // bytes actually written rather than on the blob in memory.
                                FileStream fs2 = new FileStream(Application.StartupPath + "\\update\\db.exe", FileMode.Open);
                                byte[] data = new byte[fs2.Length];
                                fs2.Read(data, 0, (int)fs2.Length);
                                fs2.Close();

                                // The stored hash and the computed MD5 must compare equal as
                                // strings; any other result fails the upgrade.
                                if (r.dataTable.Rows[0]["hash"].ToString().CompareTo(InfoNido.CodLicenzeUtils.getMD5(data)) != 0)
                                {
                                    InfoNido.LogUtils.WriteLocal(malg + "Errore durante il controllo dell'hash dell'eseguibile di installazione dell'aggiornamento del database. Procedura di aggiornamento interrotta.");
                                    bEsito = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception from creating the folder, writing, reading back or
                                // hashing lands here and fails the upgrade.
                                InfoNido.LogUtils.WriteLocal(malg + "Errore durante il prelievo dell'eseguibile di installazione dell'aggiornamento del database. Scrittura su file locale non eseguita o hash errato. Procedura di aggiornamento interrotta.");
                                bEsito = false;
                            }
                        }

                        // Closed whether or not the fetch succeeded, since only the file on disk
                        // is used from here on.
                        dbUpdate.Disconnect();
                    }
                }

                if (!bEsito)
                {
                    // Releases the ID_TAMPONE lock taken earlier before leaving; no other lock is
                    // held yet.
                    InfoNido.SyncUtils.releaseSyncInfo(dbTampone, SistemaTampone.ID_TAMPONE, true);
                    dbTampone.Disconnect();
                    dbPrincipale.Disconnect();
                    return;
                }


                // blocca l'estrazione delle timbrature
                InfoNido.SyncUtils.TakeSyncInfoResult esitoTimbrature = InfoNido.SyncUtils.takeSyncInfo(
                    dbTampone, SistemaTampone.ID_TIMBRATURE, false, 0, null, false);

                // Only ID_TAMPONE is held at this point, so only that lock is released.
                if (esitoTimbrature != InfoNido.SyncUtils.TakeSyncInfoResult.OK)
                {
                    InfoNido.SyncUtils.releaseSyncInfo(dbTampone, SistemaTampone.ID_TAMPONE, false);
                    dbTampone.Disconnect();
                    dbPrincipale.Disconnect();
                    return;
                }


                bool success = true;
                // The calling thread sleeps 6000 ms between Show and Close, so the view stays up
                // for six seconds before the upgrade continues.
                AggiornamentoView aggView = new AggiornamentoView();
                aggView.Show();
                System.Threading.Thread.Sleep(6000);
                aggView.Close();

                // Saves the tampone's current listing to infoAggXMLAtt.xml before the update below
                // replaces it; write errors are ignored.
                if (dbTampone.InfoAggXML != null)
                {
                    try
                    {
                        File.WriteAllText(Application.StartupPath + "\\update\\infoAggXMLAtt.xml", dbTampone.InfoAggXML);
                    }
                    catch (Exception) { }
                }


                // A null or empty listing fails the upgrade and releases only ID_TIMBRATURE,
                // leaving ID_TAMPONE as it is for the failure path below.
                if (tmpXml == null || tmpXml.Length <= 0)
                {
                    InfoNido.LogUtils.WriteLocal(malg + "Errore durante l'aggiornamento del listato infoAggXML del database tampone. Listato vuoto o non valido.");
                    InfoNido.SyncUtils.releaseSyncInfo(dbTampone, SistemaTampone.ID_TIMBRATURE, false);
                    success = false;
                }
                else
                {

                    // The UPDATE has no WHERE clause, so it sets infoAggXML on every softwareInfo
                    // row.
                    MySqlCommand updateInfoAggProp = new MySqlCommand("UPDATE softwareInfo SET infoAggXML=?infoAggXML");
                    updateInfoAggProp.Parameters.AddWithValue("?infoAggXML", tmpXml);
                    if (!dbTampone.update(updateInfoAggProp))
                    {
                        InfoNido.LogUtils.WriteLocal(malg + "Errore durante l'aggiornamento del listato infoAggXML del database tampone.");
                        InfoNido.SyncUtils.releaseSyncInfo(dbTampone, SistemaTampone.ID_TIMBRATURE, false);
                        success = false;
                    }
                    else
                    {
                        // Both locks are released before the installers run, so no lock is held
                        // while db.exe and dbInstaller.exe run.
                        InfoNido.SyncUtils.releaseSyncInfo(dbTampone, SistemaTampone.ID_TAMPONE, false);
                        InfoNido.SyncUtils.releaseSyncInfo(dbTampone, SistemaTampone.ID_TIMBRATURE, false);

                        try
                        {
                            ProcessStartInfo psi2 = new ProcessStartInfo();
                            psi2.FileName = Application.StartupPath + "\\update\\db.exe";
                            psi2.WorkingDirectory = Application.StartupPath + "\\update";
                            // The routine waits for the package to exit before dbInstaller.exe is
                            // started from the same update folder.
                            System.Diagnostics.Process processZ = System.Diagnostics.Process.Start(psi2);

                            processZ.WaitForInputIdle();
                            processZ.WaitForExit();
                        }
                        catch (Exception ex)
                        {
                            InfoNido.LogUtils.WriteLocal(malg + "Errore durante l'avvio del pacchetto autoestraente di aggiornamento del Database.");
                            success = false;
                        }
                    }
                }


                // dbInstaller.exe runs only if every earlier step succeeded; its two arguments are
                // the tampone host and schema, separated by a space.
                if (success)
                {
                    try
                    {
                        ProcessStartInfo psi2 = new ProcessStartInfo();
                        psi2.FileName = Application.StartupPath + "\\update\\dbInstaller.exe";
                        psi2.Arguments = databaseConfig.hostTampone + " " + databaseConfig.schemaTampone;
                        psi2.WorkingDirectory = Application.StartupPath + "\\update";
                        System.Diagnostics.Process processXXX = System.Diagnostics.Process.Start(psi2);
                        processXXX.WaitForInputIdle();
                        processXXX.WaitForExit();

                        // Any nonzero exit code counts as a failed upgrade and is written to the
                        // log.
                        if (processXXX.ExitCode != 0)
                        {
                            InfoNido.LogUtils.WriteLocal(malg + "Il software di aggiornamento del database ha prodotto il seguente codice di errore: " + processXXX.ExitCode);
                            success = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        InfoNido.LogUtils.WriteLocal(malg + "Errore durante l'aggiornamento del Database.");
                        success = false;
                    }
                }

                // Both connections are closed here; the success path reopens fresh ones against
                // the upgraded tampone.
                dbTampone.Disconnect();
                dbPrincipale.Disconnect();

                // On failure, the routine reconnects to the tampone even if Connect fails with
                // VERSIONMIN or VERSIONMAX. It takes ID_TAMPONE again, ignores the result and
                // returns without releasing it.
                if (!success)
                {
                    InfoNidoDB dbTampone2 = new InfoNidoDB();
                    if (dbTampone2.Connect(databaseConfig.hostTampone, databaseConfig.userTampone, databaseConfig.passTampone, databaseConfig.schemaTampone, InfoNidoDB.DatabaseType.TAMPONE) ||
                        dbTampone2.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMIN ||
                        dbTampone2.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMAX)
                    {
                        InfoNido.SyncUtils.takeSyncInfo(
                            dbTampone2, SistemaTampone.ID_TAMPONE, false, SistemaTampone.MIN_TAMPONE, null, false);
                        dbTampone2.Disconnect();
                    }
                    return;
                }

                // Here any failed connect aborts, unlike the status-filtered checks at the start
                // of the routine.
                dbPrincipale = new InfoNidoDB();
                if (!dbPrincipale.Connect(databaseConfig.host, databaseConfig.user, databaseConfig.pass, databaseConfig.schema))
                {
                    InfoNido.LogUtils.WriteLocal(malg + "Errore nella connessione al DB principale dopo l'aggiornamento del database tampone.");
                    return;
                }

                dbTampone = new InfoNidoDB();
                if (!dbTampone.Connect(databaseConfig.hostTampone, databaseConfig.userTampone, databaseConfig.passTampone, databaseConfig.schemaTampone, InfoNidoDB.DatabaseType.TAMPONE))
                {
                    dbPrincipale.Disconnect();
                    InfoNido.LogUtils.WriteLocal(malg + "Errore nella connessione al DB tampone dopo l'aggiornamento del database tampone.");
                    return;
                }

                // blocca il tampone dall'esecuzione di altre sincronizzazioni
                esitoTampone = InfoNido.SyncUtils.takeSyncInfo(
                    dbTampone, SistemaTampone.ID_TAMPONE, false, SistemaTampone.MIN_TAMPONE, null, false);
                // ID_TAMPONE was released before the installers ran, so it must be obtained again
                // before copying.
                if (esitoTampone != InfoNido.SyncUtils.TakeSyncInfoResult.OK)
                {
                    dbTampone.Disconnect();
                    dbPrincipale.Disconnect();
                    return;
                }
            }


            // Reached with a connection whose last status reported a version outside range, for
            // example a principal that failed to connect with VERSIONMAX but passed the first
            // check; only ID_TAMPONE is held, so only it is released.
            if (dbPrincipale.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMIN ||
                 dbPrincipale.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMAX ||
                 dbTampone.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMIN ||
                 dbTampone.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMAX)
            {
                InfoNido.LogUtils.WriteLocal(malg + "Verifica compatibilità tra software e database principale o tampone non corretta. Procedura interrotta.");
                InfoNido.SyncUtils.releaseSyncInfo(dbTampone, SistemaTampone.ID_TAMPONE, false);
                dbTampone.Disconnect();
                dbPrincipale.Disconnect();
                return;
            }



            // blocca l'estrazione delle timbrature
            esitoTampone = InfoNido.SyncUtils.takeSyncInfo(
                dbTampone, SistemaTampone.ID_TIMBRATURE, false, 0, null, false);
            // Only ID_TAMPONE is held at this point, so only that lock is released on failure.
            if (esitoTampone != InfoNido.SyncUtils.TakeSyncInfoResult.OK)
            {
                InfoNido.SyncUtils.releaseSyncInfo(dbTampone, SistemaTampone.ID_TAMPONE, false);
                dbTampone.Disconnect();
                dbPrincipale.Disconnect();
                return;
            }

            // This result does not stop the routine; it only sets the last argument of
            // estrazioneDati_dbPrincipale, true when the lock was obtained.
            InfoNido.SyncUtils.TakeSyncInfoResult esitoTamponeBlob = InfoNido.SyncUtils.takeSyncInfo(
                dbTampone, SistemaTampone.ID_TAMPONE_BLOB, false, SistemaTampone.MIN_TAMPONE_BLOB, null, false);


            // Filled by the extraction step and then passed whole to the insertion step.
            DataSet dataSet = new DataSet("copiaDatiTampone");

            bool esitoCopia = true;
            
            DateTime x0 = System.DateTime.Now;       
            // Each margin is passed only when its flag is set, otherwise -1; for example,
            // bloccoRicariche true with margin 5 passes 5, and false passes -1.
            esitoCopia &= DBUtils.restore(dbPrincipale, dbTampone,
                timbratureConfig.bloccoRicariche ? timbratureConfig.bloccoRicaricheMargin : -1,
                    timbratureConfig.creditoResiduo ? timbratureConfig.creditoResiduoMargin : -1);

            DateTime x1 = System.DateTime.Now;

            // Because of &=, once a step fails esitoCopia stays false and the later steps are
            // skipped.
            if (esitoCopia)
            {
                esitoCopia &= DBUtils.estrazioneDati_dbPrincipale(dbPrincipale, databaseConfig.sediTampone, dataSet, esitoTamponeBlob == InfoNido.SyncUtils.TakeSyncInfoResult.OK);
            }

            DateTime x2 = System.DateTime.Now;

            if (esitoCopia)
            {
                esitoCopia &= DBUtils.inserimentoDati_dbTampone(dbTampone, dataSet);
            }

            DateTime x3 = System.DateTime.Now;

            // Releases in the reverse order of taking: BLOB and TAMPONE receive esitoCopia,
            // TIMBRATURE always receives false, and BLOB is released even if it was not obtained.
            InfoNido.SyncUtils.releaseSyncInfo(dbTampone, SistemaTampone.ID_TAMPONE_BLOB, esitoCopia);
            InfoNido.SyncUtils.releaseSyncInfo(dbTampone, SistemaTampone.ID_TIMBRATURE, false);
            InfoNido.SyncUtils.releaseSyncInfo(dbTampone, SistemaTampone.ID_TAMPONE, esitoCopia);
            // Each span is the gap between two timestamps: Restore is x1 minus x0 and Totale is x3
            // minus x0, so skipped steps show near-zero durations.
            InfoNido.LogUtils.WriteLocal(malg + "Esito: " + esitoCopia +
                        " - Restore: " + (x1 - x0).ToString() +
                        " - Estrazione: " + (x2 - x1).ToString() +
                        " - Inserimento: " + (x3 - x2).ToString() +
                        " - Totale: " + (x3 - x0).ToString());
            dbTampone.Disconnect();
            dbPrincipale.Disconnect();
        }
    }

}
