/*
 * Runs one pass of a cycle that downloads update files, inside a Windows Forms application
 * context, keeping state between passes in a shared DownloadAggControl object. Each pass compares
 * the install lists read from the databases with the list kept from the previous pass. An install
 * row that is not "OK" and whose status stayed the same between the two lists is picked and
 * fetched asynchronously with WebClient. Meanwhile a 10-second timer writes the received byte
 * count into that row's status, and stops the download if some other writer changed it. When the
 * download completes, the bytes are checked against the expected MD5 hash and stored in the row
 * with status "OK", and the context exits.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.Data;
using MySql.Data.MySqlClient;
using InfoNido;

namespace InfoAsilo_Sync
{
    /// <summary>
    /// A pass ends by calling ExitThread, which ends the context's message loop; a pass that starts
    /// a download ends only when the completion handler runs.
    /// </summary>
    class DownloadAggiornamenti : ApplicationContext
    {
        /// <summary>
        /// Shared state, set through setDownloadAggControl before Start; DoRoutine reads it at
        /// once, so it must not be null. It holds the previous install list (dbDownload), the
        /// details of the current download (localDownloadInf) and the received byte count
        /// (localDownload).
        /// </summary>
        private DownloadAggControl downloadAggControl;
        /// <summary>
        /// Created only when a download starts; otherwise it stays null, which is why the
        /// completion handler checks it before stopping it.
        /// </summary>
        private System.Threading.Timer dbDownloadTimer;

        public DownloadAggiornamenti()
        {

        }

        public void setDownloadAggControl(DownloadAggControl val)
        {
            this.downloadAggControl = val;
        }

        /// <summary>
        /// Any exception from DoRoutine is caught here, and the shared Program.countException
        /// limits how many get reported.
        /// </summary>
        public void Start()
        {
            try
            {
                DoRoutine();
            }
            catch (Exception myExc)
            {
                // Post-decrement: starting from 3, the first three exceptions are reported (3, 2
                // and 1 are all > 0), and later ones only push the counter further down.
                if (Program.countException-- > 0)
                {
                    LogUtils.WriteExceptionLocal(myExc);
                    // Connection exceptions are only written locally; others are also mailed, and
                    // a failed mail is swallowed so it cannot escape the handler.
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
        }

        /// <summary>
        /// Starting a download takes at least two calls: a call with no stored list only records a
        /// baseline and exits, and a later call compares against it.
        /// </summary>
        public void DoRoutine() //se il download non è in corso, controlla se ci sono file da scaricare
        {
            DataTable databases = DBUtils.getDatabaseList();
            // dbDownload is null on the first run, and again after a download ends or a tick stops
            // it, because those paths reset it.
            if (downloadAggControl.dbDownload == null)
            {
                downloadAggControl.dbDownload = AggiornamentiUtils.getInstallFileList(databases, null);
                ExitThread();
            }
            else //in caso di download in corso
            {
                // Despite its name, a true value here means a download is started below.
                bool skipDownload = false;
                DataSet[] dbNewDownloadList = AggiornamentiUtils.getInstallFileList(databases, null);
                foreach (DataSet dbDown in downloadAggControl.dbDownload)
                {
                    foreach (DataSet dbNewDown in dbNewDownloadList)
                    {
                        foreach (DataRow rowDownList in dbDown.Tables["install"].Rows) // della vecchia lista
                        {
                            foreach (DataRow rowDownNewList in dbNewDown.Tables["install"].Rows) // della nuova lista
                            {
                                // Example: old row nome "A", ver "2", status "4096" and a new row
                                // with the same three values qualify. If the new status is "8192"
                                // (progress was written in between) or "OK", they do not. Every
                                // DataSet pair is compared, so rows from different databases can
                                // match on name and version.
                                if (rowDownList["nome"].ToString().CompareTo(rowDownNewList["nome"].ToString()) == 0
                                    && rowDownList["ver"].ToString().CompareTo(rowDownNewList["ver"].ToString()) == 0
                                    && rowDownNewList["status"].ToString().CompareTo("OK") != 0	//se lo stato è diverso da OK
                                    && rowDownList["status"].ToString().CompareTo(rowDownNewList["status"].ToString()) == 0	//se gli stati sono uguali
                                )
                                {
                                    // The loops never break, so when several rows qualify, each
                                    // one overwrites localDownloadInf and only the last one
                                    // visited is downloaded.
                                    skipDownload = true;
                                    // The connection details come from the first row of the
                                    // "database" table in the DataSet that holds the matched new
                                    // row; the tick and the completion handler reuse them to reach
                                    // that database.
                                    downloadAggControl.localDownloadInf.dbHost = rowDownNewList.Table.DataSet.Tables["database"].Rows[0]["host"].ToString();
                                    downloadAggControl.localDownloadInf.dbUser = rowDownNewList.Table.DataSet.Tables["database"].Rows[0]["user"].ToString();
                                    downloadAggControl.localDownloadInf.dbPass = rowDownNewList.Table.DataSet.Tables["database"].Rows[0]["pass"].ToString();
                                    downloadAggControl.localDownloadInf.dbSchema = rowDownNewList.Table.DataSet.Tables["database"].Rows[0]["schema"].ToString();
                                    downloadAggControl.localDownloadInf.aggID = rowDownNewList["aggiornamentoID"].ToString();
                                    downloadAggControl.localDownloadInf.nome = rowDownNewList["nome"].ToString();
                                    downloadAggControl.localDownloadInf.ver = rowDownNewList["ver"].ToString();
                                    downloadAggControl.localDownloadInf.url = rowDownNewList["url"].ToString();
                                    downloadAggControl.localDownloadInf.hash = rowDownNewList["hash"].ToString();
                                    downloadAggControl.localDownloadInf.dbStatusWrite = rowDownNewList["status"].ToString(); // the status the download starts from, for the first tick's stop check
                                }
                            }
                        }
                    }
                }
                // The new list becomes the baseline for the next call, whether or not a download
                // starts.
                downloadAggControl.dbDownload = dbNewDownloadList;

                /****************************
				 * DOWNLOAD RICHIESTO
				 ****************************/
                try
                {
                    if (skipDownload)
                    {
                        // A malformed url makes the Uri constructor throw, and the catch below
                        // logs the error and ends the pass.
                        Uri url = new Uri(downloadAggControl.localDownloadInf.url);

                        // The client is stored in shared state so the tick can cancel it and can
                        // tell from a null value that no download was started.
                        downloadAggControl.localDownloadInf.client = new WebClient();
                        downloadAggControl.localDownloadInf.client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
                        downloadAggControl.localDownloadInf.client.DownloadDataCompleted += new DownloadDataCompletedEventHandler(client_DownloadDataCompleted);
                        downloadAggControl.localDownloadInf.client.DownloadDataAsync(url);
                        LogUtils.WriteLocal("DOWNLOAD AGG: Start " + downloadAggControl.localDownloadInf.aggID + " " + downloadAggControl.localDownloadInf.nome + " " + downloadAggControl.localDownloadInf.ver);

                        //avvia timer
                        TimerCallback dbDownloadTimerCallback = new TimerCallback(dbDownloadTimer_Tick);
                        // A due time of 0 runs the first tick at once on a thread-pool thread;
                        // later ticks follow every 10000 ms.
                        dbDownloadTimer = new System.Threading.Timer(dbDownloadTimerCallback, null, 0, 10000);
                    }
                    else
                    {
                        // No row qualified, so the pass ends without downloading.
                        ExitThread();
                    }
                }
                catch (Exception ex)
                {
                    LogUtils.WriteLocal("DOWNLOAD AGG: Errore durante l'avvio del download. Exception Message: " + ex.Message);
                    ExitThread();
                }
            }
        }

        /// <summary>
        /// Each tick opens its own connection. Every stop branch clears dbDownload, halts the timer
        /// and cancels the client, and the cancellation then reaches the completion handler as
        /// Cancelled.
        /// </summary>
        private void dbDownloadTimer_Tick(object stateInfo)
        {
            try
            {
                if (downloadAggControl.localDownloadInf.client == null)
                    return;

                string downloadStatus;
                InfoNidoDB dbConn;
                MySqlCommand myComm;
                InfoNidoResult updateMyResult;

                dbConn = new InfoNidoDB();
                if (!dbConn.Connect(downloadAggControl.localDownloadInf.dbHost, downloadAggControl.localDownloadInf.dbUser, downloadAggControl.localDownloadInf.dbPass, downloadAggControl.localDownloadInf.dbSchema))
                {
                    // Only these two connect statuses stop the download.
                    if ((dbConn.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.GENERAL_ERROR)
                        || (dbConn.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.DBCLOSE))
                    {
                        LogUtils.WriteLocal("DOWNLOAD AGG: Stop durante il tick per mancata connessione al database - " + downloadAggControl.localDownloadInf.aggID + " " + downloadAggControl.localDownloadInf.nome + " " + downloadAggControl.localDownloadInf.ver);

                        downloadAggControl.dbDownload = null;
                        dbDownloadTimer.Change(Timeout.Infinite, Timeout.Infinite);
                        // CancelAsync makes DownloadDataCompleted run with Cancelled set; that
                        // handler logs and exits the context.
                        downloadAggControl.localDownloadInf.client.CancelAsync();
                        return;
                    }
                }

                //controlla se non ha ricevuto un segnale di STOP
                myComm = new MySqlCommand("SELECT aggiornamentoID, nome, ver, status FROM install WHERE aggiornamentoID=?aggID AND nome=?nome AND ver=?ver");
                // Parameters are bound by name using the ?-prefix form of the MySql connector.
                myComm.Parameters.AddWithValue("?aggID", downloadAggControl.localDownloadInf.aggID);
                myComm.Parameters.AddWithValue("?nome", downloadAggControl.localDownloadInf.nome);
                myComm.Parameters.AddWithValue("?ver", downloadAggControl.localDownloadInf.ver);
                updateMyResult = dbConn.getResult(myComm);

                // An empty dbStatusWrite skips the check. Example: the row starts at "4096", the
                // tick reads "4096" and then writes "20480". If the next tick reads "30000"
                // instead of "20480", another writer touched the row, so this download stops. If
                // the row no longer exists, Rows[0] throws and the catch below handles it.
                if ((downloadAggControl.localDownloadInf.dbStatusWrite.Length != 0) 
                    && (updateMyResult.dataTable.Rows[0]["status"].ToString().CompareTo(downloadAggControl.localDownloadInf.dbStatusWrite) != 0))
                {
                    LogUtils.WriteLocal("DOWNLOAD AGG: Stop durante il tick per download multiplo - " + downloadAggControl.localDownloadInf.aggID + " " + downloadAggControl.localDownloadInf.nome + " " + downloadAggControl.localDownloadInf.ver);

                    downloadAggControl.dbDownload = null;
                    dbDownloadTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    downloadAggControl.localDownloadInf.client.CancelAsync();
                    return;
                }


                //aggiorna lo stato dell'installazione
                downloadStatus = downloadAggControl.localDownload.ToString();
                // Remembering what was written lets the next tick spot writes made by anyone else.
                downloadAggControl.localDownloadInf.dbStatusWrite = downloadStatus;
                // EndEdit commits the pending edit on the row before saveResult sends it.
                updateMyResult.dataTable.Rows[0]["status"] = downloadStatus; // SOVRASCRIVO LO STATUS
                updateMyResult.dataTable.Rows[0].EndEdit();
                // A failed save stops the download the same way; the connection is still closed
                // below.
                if (dbConn.saveResult(updateMyResult) != InfoNidoDB.SaveResultStatus.OK)
                {
                    LogUtils.WriteLocal("DOWNLOAD AGG: Stop durante il tick per mancato salvataggio dello status - "
                        + downloadAggControl.localDownloadInf.aggID + " "
                        + downloadAggControl.localDownloadInf.nome + " "
                        + downloadAggControl.localDownloadInf.ver);
                    downloadAggControl.dbDownload = null;
                    dbDownloadTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    downloadAggControl.localDownloadInf.client.CancelAsync();
                }
                dbConn.Disconnect();

            }
            catch (Exception myExc)
            {
                if (Program.countException-- > 0)
                {
                    LogUtils.WriteExceptionLocal(myExc);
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
                // Any exception in a tick, such as a missing install row, ends the context after
                // being reported.
                ExitThread();
            }
            return;
        }

        // Gestisce il termine del download
        private void client_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            // Stays empty if storing the file throws, so the final log line then ends right after
            // "DOWNLOAD AGG: ".
            string dbStatus = "";
            if (dbDownloadTimer != null)
            {
                // Stopping the timer first keeps a late tick from overwriting the status this
                // handler may set to "OK".
                dbDownloadTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }

            /*******************************
			 * POSSIBILI ERRORI
			 *******************************/
            if (e.Cancelled == true)
            {
                dbStatus = "Download annullato - " + downloadAggControl.localDownloadInf.aggID + " " + downloadAggControl.localDownloadInf.nome + " " + downloadAggControl.localDownloadInf.ver;
            }
            else
            {
                byte[] exec = null;
                try
                {
                    // Reading Result throws when the download failed, and that case is logged as a
                    // download that was not possible.
                    exec = e.Result;
                }
                catch (Exception)
                {
                    dbStatus = "Download non possibile - " + downloadAggControl.localDownloadInf.aggID + " " + downloadAggControl.localDownloadInf.nome + " " + downloadAggControl.localDownloadInf.ver;
                }
                if (exec != null)
                {
                    // The expected hash from the install row must compare equal to the string
                    // getMD5 returns for the downloaded bytes; otherwise nothing is stored.
                    if (downloadAggControl.localDownloadInf.hash.CompareTo(CodLicenzeUtils.getMD5(exec)) != 0)
                    {
                        dbStatus = "Errore, controllo hash errato - " + downloadAggControl.localDownloadInf.aggID + " " + downloadAggControl.localDownloadInf.nome + " " + downloadAggControl.localDownloadInf.ver;
                    }
                    else
                    {
                        //download ok -> salva file su db
                        try
                        {
                            // Starts true; only the two connect statuses below clear it and skip
                            // the update.
                            bool connesso = true;
                            InfoNidoDB dbConn = new InfoNidoDB();
                            if (!dbConn.Connect(downloadAggControl.localDownloadInf.dbHost, downloadAggControl.localDownloadInf.dbUser, downloadAggControl.localDownloadInf.dbPass, downloadAggControl.localDownloadInf.dbSchema))
                            {
                                if ((dbConn.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.GENERAL_ERROR)
                                    || (dbConn.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.DBCLOSE))
                                {
                                    dbStatus = "Errore per mancata connessione al database durante la copia del file scaricato - " + downloadAggControl.localDownloadInf.aggID + " " + downloadAggControl.localDownloadInf.nome + " " + downloadAggControl.localDownloadInf.ver;
                                    connesso = false;
                                }
                            }

                            if (connesso)
                            {
                                MySqlCommand myComm = new MySqlCommand("UPDATE install SET status=?status, exec=?exec WHERE aggiornamentoID=?aggID AND nome=?nome AND ver=?ver");
                                // Setting "OK" takes the row out of future picks, because
                                // DoRoutine only selects rows whose status is not "OK".
                                myComm.Parameters.AddWithValue("?status", "OK");
                                myComm.Parameters.AddWithValue("?exec", exec);
                                myComm.Parameters.AddWithValue("?aggID", downloadAggControl.localDownloadInf.aggID);
                                myComm.Parameters.AddWithValue("?nome", downloadAggControl.localDownloadInf.nome);
                                myComm.Parameters.AddWithValue("?ver", downloadAggControl.localDownloadInf.ver);
                                // Allows up to 300 seconds for writing the downloaded bytes into
                                // the exec column.
                                myComm.CommandTimeout = 300;
                                if (!dbConn.update(myComm))
                                {
                                    dbStatus = "Errore durante il salvataggio in database del file scaricato - " + downloadAggControl.localDownloadInf.aggID + " " + downloadAggControl.localDownloadInf.nome + " " + downloadAggControl.localDownloadInf.ver;
                                }
                                else
                                {
                                    dbStatus = "Completato " + downloadAggControl.localDownloadInf.aggID + " " + downloadAggControl.localDownloadInf.nome + " " + downloadAggControl.localDownloadInf.ver;
                                }

                                dbConn.Disconnect();
                            }
                        }
                        catch (Exception exDB)
                        {
                            // Uses the same shared reporting budget as Start and the timer tick.
                            if (Program.countException-- > 0)
                            {
                                LogUtils.WriteExceptionLocal(exDB);
                                if (!(exDB is InfoNidoDBMySqlConnectionException))
                                {
                                    try
                                    {
                                        LogUtils.SendExceptionMail(exDB);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                    }

                }
            }

            // Logs the single outcome message chosen above: cancelled, not possible, bad hash,
            // connection or save error, or completed.
            LogUtils.WriteLocal("DOWNLOAD AGG: " + dbStatus);
            // Clearing the list makes the next DoRoutine call only record a new baseline, so
            // another download needs a further call after that.
            downloadAggControl.dbDownload = null;
            // This is where a pass that started a download ends.
            ExitThread();
        }

        /// <summary>
        /// Runs on WebClient progress events and keeps only the latest total.
        /// </summary>
        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // The tick turns this count into the row's status text. For example, after 20480 bytes
            // the next tick writes "20480".
            downloadAggControl.localDownload = e.BytesReceived;
        }
    }
}
