/*
 * Wraps one MySQL connection to an Infoasilo database and routes every query, save and command
 * through it, with reconnect, retry and transaction handling. Connect opens the link through
 * ConnectIgnoreCloseVersion, then reads the softwareInfo row to refuse closed databases,
 * out-of-range program versions and a mismatched database type. Each getResult, saveResult,
 * insert, update, delete and executeNonQueryAndGetErr call first runs checkConnectionState, which
 * reconnects or shows a reconnect dialog. A reconnect while a transaction is open sets
 * transactionInterrupted, and from then on every wrapper skips its work until TransactionCommit or
 * TransactionCreate clears the flag. InfoNidoResult carries a query's table and command so that
 * saveResult can later write the edited rows back.
 */
using System;
using MySql.Data.MySqlClient;
using System.Data;
using InfoAsiloComponents;

namespace InfoNido
{

    // ************************************************************************************
    // Classe per la rappresentazione e la gestione di una connessione verso
    // un DataBase Infoasilo
    // ************************************************************************************
    public class InfoNidoDB
    {
        // Stato
        public enum ConnectResultStatus
        {
            /// <summary>
            /// Outcomes of the last Connect, read through LastConnectResultStatus; GENERAL_ERROR
            /// also covers every failure without its own code, such as empty parameters, a
            /// softwareInfo row count other than one, or a database type mismatch.
            /// </summary>
            OK = 0,
            GENERAL_ERROR = 1,
            DBCLOSE = 2,
            VERSIONMIN = 3,
            VERSIONMAX = 4
        }

        /// <summary>
        /// Connect compares this value with the "DatabaseTampone" preference stored in the database
        /// itself.
        /// </summary>
        public enum DatabaseType
        {
            PRINCIPALE, TAMPONE
        }

        /// <summary>
        /// Filled by ConnectIgnoreCloseVersion so that checkConnectionState can reconnect with the
        /// same credentials and schema.
        /// </summary>
        public struct ConnectionParams
        {
            public string host;
            public string schema;
            public string username;
            public string password;
        }

        /// <summary>
        /// Outcomes of saveResult; NO_MODIFY means the table had no pending changes, and
        /// CONCURRENCY means an adapter update hit no row.
        /// </summary>
        public enum SaveResultStatus
        {
            OK = 0,
            NO_MODIFY = 1,
            CONCURRENCY = 2,
            GENERAL_ERROR = 3
        }

        // Connessione effettiva
        private MySqlConnection conn;

        // Parametri della connessione
        public ConnectionParams connectionParams;

        // ********************************************************************************
        // Inizializzo lo stato
        // ********************************************************************************
        private Version databaseVersion;
        /// <summary>
        /// Either null or a boxed DateTime read from softwareInfo.demoDate.
        /// </summary>
        private Object demoDate;
        private String infoAggXML;
        public DatabaseType databaseType;

        /// <summary>
        /// Starts as GENERAL_ERROR, so the status reads as a failure until a Connect fully
        /// succeeds.
        /// </summary>
        private ConnectResultStatus lastConnectResultStatus;

        public InfoNidoDB()
        {
            this.conn = null;
            this.databaseVersion = null;
            this.demoDate = null;
            this.infoAggXML = null;
            this.lastConnectResultStatus = ConnectResultStatus.GENERAL_ERROR;
            // Stays -1 until the first query or command stores its count.
            this.pAffectedRow = -1;
            this.connectionParams = new ConnectionParams();
            this.transaction = null;
            this.transactionInterrupted = false;
        }

        public ConnectResultStatus LastConnectResultStatus
        {
            get { return this.lastConnectResultStatus; }
        }

        /// <summary>
        /// For getResult it holds the rows filled, for saveResult the rows written, and for the
        /// non-query wrappers the value returned by ExecuteNonQuery.
        /// </summary>
        private int pAffectedRow;
        public int affectedRow
        {
            get { return this.pAffectedRow; }
        }

        public Version DatabaseVersion
        {
            get { return this.databaseVersion; }
        }

        public Object DemoDate
        {
            get { return this.demoDate; }
        }

        public String InfoAggXML
        {
            get { return this.infoAggXML; }
        }

        // ********************************************************************************
        // Connessione
        // ********************************************************************************
        public Boolean Connect(String host, String user, String password, String db)
        {
            // Without an explicit type the main database is assumed, so a database whose
            // preference marks it as buffer is refused.
            return this.Connect(host, user, password, db, DatabaseType.PRINCIPALE);
        }

        public Boolean Connect(String host, String user, String password, String db, DatabaseType dbType)
        {
            this.lastConnectResultStatus = ConnectResultStatus.GENERAL_ERROR;
            // This must run before ConnectIgnoreCloseVersion, whose Disconnect rolls back and
            // clears the transaction; setting the flag first records that a transaction was open,
            // so later calls skip instead of running outside it.
            this.transactionInterrupted = this.transaction == null ? false : true;

            if (!this.ConnectIgnoreCloseVersion(host, user, password, db))
                return (false);

            try
            {
                // Leggo le informazioni del database
                MySqlCommand command = new MySqlCommand("SELECT dbClose, dbVer" + (db.CompareTo("infoasilo_update") == 0 ? "" : ", infoAggXML, demoDate") + " FROM softwareInfo");
                // Passes checkConnection as false because checkConnectionState itself calls
                // Connect, and checking here would recurse.
                InfoNidoResult result = this.getResult(command, false);
                if (result.dataTable.Rows.Count != 1)
                    return (false);

                // A dbVer that Version cannot parse throws, and the catch below turns that into a
                // false return with GENERAL_ERROR.
                this.databaseVersion = new Version(result.dataTable.Rows[0]["dbVer"].ToString());

                this.demoDate = null;
                if (result.dataTable.Columns.Contains("demoDate") && !(result.dataTable.Rows[0]["demoDate"] is DBNull))
                    this.demoDate = (DateTime)result.dataTable.Rows[0]["demoDate"];

                this.infoAggXML = null;
                if (result.dataTable.Columns.Contains("infoAggXML") && !(result.dataTable.Rows[0]["infoAggXML"] is DBNull))
                    this.infoAggXML = result.dataTable.Rows[0]["infoAggXML"].ToString();

                // Database chiuso
                if (result.dataTable.Rows[0]["dbClose"].ToString().CompareTo("1") == 0)
                {
                    this.Disconnect();
                    this.lastConnectResultStatus = ConnectResultStatus.DBCLOSE;
                    return (false);
                }

                // Controllo la compatibilita' della versione del programma
                if (result.dataTable.Columns.Contains("infoAggXML"))
                {
                    if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN
                        || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN
                        || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_EDU
                        || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_EDU
                        || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_VIEW
                        || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_VIEW
                        || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOASILO_SYNC)
                    {
                        // The compatibility pair is read through this same connection; index 0 is
                        // the minimum version and index 1 the maximum.
                        string[] compatibility = AggiornamentiUtils.getCompatibility(this, SoftwareUtils.getNameVersion());
                        if (compatibility == null)
                        {
                            this.Disconnect();
                            return (false);
                        }

                        Version versionMin = new Version(compatibility[0]);
                        Version versionMax = new Version(compatibility[1]);
                        Version versionSoftware = new Version(SoftwareUtils.getVersionNumber());

                        // Example: with a minimum of 2.1 and a maximum of 2.5, software 2.0 gives
                        // VERSIONMIN, 2.6 gives VERSIONMAX, and 2.3 passes.
                        if (versionMin.CompareTo(versionSoftware) > 0)
                        {
                            this.lastConnectResultStatus = ConnectResultStatus.VERSIONMIN;
                            return (false);
                        }

                        if (versionMax.CompareTo(versionSoftware) < 0)
                        {
                            this.lastConnectResultStatus = ConnectResultStatus.VERSIONMAX;
                            return (false);
                        }
                    }
                }

                // The XOR fails when the preference and the requested type disagree; with the
                // preference true, only TAMPONE passes, and with it false only PRINCIPALE passes.
                if (db.CompareTo("infoasilo_update") != 0
                    && (PreferenzeUtils.getValoreBool("DatabaseTampone", false, "ND", this) ^ (dbType == DatabaseType.TAMPONE)))
                {
                    return false;
                }

                this.databaseType = dbType;
            }
            catch (Exception)
            {
                // Any exception while reading softwareInfo leaves the status at GENERAL_ERROR.
                return (false);
            }

            this.lastConnectResultStatus = ConnectResultStatus.OK;
            return (true);
        }

        /// <summary>
        /// Opens the connection without reading softwareInfo; a null or empty argument returns
        /// false before the stored parameters or the current connection are touched.
        /// </summary>
        public Boolean ConnectIgnoreCloseVersion(String host, String user, String password, String db)
        {
            if (host == null || user == null || password == null || db == null)
                return (false);
            if (host.Length <= 0 || user.Length <= 0 || password.Length <= 0 || db.Length <= 0)
                return (false);

            // Save connection params
            this.connectionParams.host = host;
            // The parameters are stored before the open is tried, so they are updated even when
            // opening then fails.
            this.connectionParams.schema = db;
            this.connectionParams.username = user;
            this.connectionParams.password = password;

            // Disconnetto (se gia' connesso)
            if (this.conn != null)
                this.Disconnect();

            // Apro la connessione
            String cs = "server={0};user id={1}; password={2}; database={3}; pooling=false; port=41110; Allow User Variables=true;";
            String cs_f = String.Format(cs, host, user, password, db);
            try
            {
                this.conn = new MySqlConnection(cs_f);
                this.conn.Open();
                // saveResult: MySqlCommandBuilder prende le chiavi dai flag delle colonne, che il server perde
                // quando risolve una IN (SELECT ...) come semi-join su tabella temporanea (MariaDB, MySQL 5.6+)
                try
                {
                    // An error here is swallowed, so a server that rejects this setting still
                    // connects.
                    new MySqlCommand("SET SESSION optimizer_switch='semijoin=off'", this.conn).ExecuteNonQuery();
                }
                catch (MySqlException)
                {
                }
            }
            catch (Exception)
            {
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Any failure of Ping counts as disconnected, and a connection that was never opened is
        /// caught as a NullReferenceException and also gives false.
        /// </summary>
        public Boolean isConnect()
        {
            try
            {
                return this.conn.Ping();
            }
            catch (NullReferenceException)
            {
                return false;
            }
        }

        /// <summary>
        /// An open transaction is rolled back first, with any error ignored, and then cleared, so
        /// no transaction survives a disconnect.
        /// </summary>
        public void Disconnect()
        {
            if (this.conn != null)
            {
                if (this.transaction != null)
                {
                    try
                    {
                        this.TransactionRollback();
                    }
                    catch (Exception)
                    {
                    }
                    this.transaction = null;
                }

                this.conn.Dispose();
                this.conn.Close();
            }
        }

        // ********************************************************************************
        // Verifica che la connessione sia attiva, se non e' attiva prova a ristabilirla
        // IN CASO DI FALLIMENTO TERMINA LA SESSIONE CON EXCEPTION
        // ********************************************************************************
        public void checkConnectionState()
        {
            // Reconnects only when Ping fails, with the stored parameters and database type; that
            // Connect also marks any open transaction as interrupted.
            if (!this.isConnect() && !this.Connect(connectionParams.host, connectionParams.username, connectionParams.password, connectionParams.schema, this.databaseType))
            {
                // For the six programs listed, a failed reconnect opens the dialog; for any other
                // program the method returns silently and the caller goes on.
                if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN
                    || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN
                    || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_EDU
                    || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_EDU
                    || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_VIEW
                    || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_VIEW)
                {
                    DatabaseDisconnection dbD = new DatabaseDisconnection();
                    dbD.setConnectionParams(connectionParams.host, connectionParams.schema, connectionParams.username, connectionParams.password);
                    // The result object is taken before ShowDialog because the dialog fills in
                    // that same instance while it is open.
                    DatabaseDisconnectionResult result = dbD.result;
                    dbD.ShowDialog();
                    if (result.result)
                        this.conn = result.connection.conn;
                    else
                        throw new InfoNidoDBException(this);
                }
            }
        }

        // Status per metodi di interfaccia
        public enum InfoNidoDBTransactionStatus
        {
            OK = 0,
            OPERATION_FAILED = 1,
            CONNECTION_FAILED = 2
        }

        /// <summary>
        /// The transaction that every wrapper binds to its commands; null means autocommit.
        /// </summary>
        private MySqlTransaction transaction;
        /// <summary>
        /// Set when a reconnect happened during an open transaction; while true, every query and
        /// command returns a skip value, and only TransactionCommit or TransactionCreate resets it.
        /// </summary>
        private bool transactionInterrupted;

        // ****************************************
        // TRANSACTION
        // ****************************************
        // Creo una transazione skippando tutte le successive chiamate finche' non esegue il rollback o il commit
        public bool TransactionCreate()
        {
            // Any earlier transaction is rolled back before a new one replaces it, so two
            // transactions never overlap on this connection.
            this.TransactionRollback();
            try
            {
                this.transaction = this.conn.BeginTransaction();
                this.transactionInterrupted = false;
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Same as the overload above, but the new transaction uses the given isolation level.
        /// </summary>
        public bool TransactionCreate(IsolationLevel isolationLevel)
        {
            this.TransactionRollback();
            try
            {
                this.transaction = this.conn.BeginTransaction(isolationLevel);
                this.transactionInterrupted = false;
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// An interrupted transaction is dropped and reported as false; called with no transaction
        /// open, Commit throws on null, the catch runs, and the result is also false.
        /// </summary>
        public bool TransactionCommit()
        {
            if (this.transactionInterrupted)
            {
                this.transaction = null;
                this.transactionInterrupted = false;
                return false;
            }
            try
            {
                this.transaction.Commit();
                this.transaction = null;
                this.transactionInterrupted = false; ;
                return true;
            }
            catch (Exception e)
            {
                this.TransactionRollback();
                this.transaction = null;
                this.transactionInterrupted = false; ;
                return false;
            }
        }

        /// <summary>
        /// Returns true when there is nothing to roll back; the field is not cleared here, so
        /// Commit, Create and Disconnect handle that.
        /// </summary>
        public bool TransactionRollback()
        {
            if (this.transaction == null)
                return true;
            try
            {
                this.transaction.Rollback();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        // ********************************************************************************
        // getResult(MySqlCommand command)
        // ********************************************************************************
        public InfoNidoResult getResult(MySqlCommand command)
        {
            // Public queries always check the connection first.
            return this.getResult(command, true);
        }

        /// <summary>
        /// Inside a transaction, any failure rolls the transaction back before it is rethrown as
        /// one of the two InfoNidoDB exception types; an interrupted transaction returns an empty
        /// result with Esito TransactionDisconnection.
        /// </summary>
        private InfoNidoResult getResult(MySqlCommand command, Boolean checkConnection)
        {
            // Skip se transazione gia' interrotta
            if (this.transactionInterrupted)
                return new InfoNidoResult(InfoNidoResult.Esito.TransactionDisconnection);

            if (this.transaction == null)
                return this.getResult_execute(command, checkConnection);
            try
            {
                command.Transaction = this.transaction;
                return this.getResult_execute(command, checkConnection);
            }
            catch (InfoNidoDBMySqlConnectionException e)
            {
                this.TransactionRollback();
                throw new InfoNidoDBMySqlConnectionException(e);
            }
            catch (InfoNidoDBMySqlException e)
            {
                this.TransactionRollback();
                throw new InfoNidoDBMySqlException(e);
            }
            catch (Exception e)
            {
                this.TransactionRollback();
                throw new InfoNidoDBMySqlException(e);
            }
        }

        /// <summary>
        /// Retry loop. A timeout or fatal MySql error goes round again, after a reconnect check.
        /// The counter allows one retry (for the View and Sync programs after 1 s), then
        /// throws InfoNidoDBMySqlConnectionException. Any other error throws InfoNidoDBMySqlException.
        /// </summary>
        private InfoNidoResult getResult_execute(MySqlCommand command, Boolean checkConnection)
        {
            // Trace: the first timeout sets the count to 0 and loops again; the next failure of
            // any kind finds 0 and throws InfoNidoDBMySqlConnectionException.
            int tryConnectionCount = 1;

            while (true)
            {
                if (checkConnection)
                    this.checkConnectionState();

                // Ricontrollo perche' potrebbe essere stata effettuata la riconnessione in checkConnectionState()
                if (this.transactionInterrupted)
                    return new InfoNidoResult(InfoNidoResult.Esito.TransactionDisconnection);

                // CommandTimeout is in seconds, so 30 becomes 60 and 120 stays as it is.
                if (command.CommandTimeout < 60)
                    command.CommandTimeout = 60;

                try
                {
                    // Prendo il risultato
                    InfoNidoResult result = new InfoNidoResult();
                    // The command stays attached to the result so saveResult can rebuild an
                    // adapter from the same SELECT.
                    command.Connection = this.conn;
                    result.command = command;
                    result.dataTable = new DataTable();
                    MySqlDataAdapter da = new MySqlDataAdapter(result.command);
                    MySqlCommandBuilder cb = new MySqlCommandBuilder(da);
                    // Fill returns the number of rows loaded, which becomes affectedRow.
                    this.pAffectedRow = da.Fill(result.dataTable);
                    return result;
                }
                catch (Exception e)
                {
                    if (tryConnectionCount == 0)
                        throw new InfoNidoDBMySqlConnectionException(e);
                    // Retryable errors are recognised only by the Connector/NET source name and by
                    // the lower-cased message text.
                    if (e.Source == "MySql.Data")
                    {
                        if (e.Message.ToLower().Contains("timeout expired") || e.Message.ToLower().Contains("fatal error encountered"))
                        {
                            tryConnectionCount = tryConnectionCount - 1;
                            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_VIEW || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_VIEW || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOASILO_SYNC)
                            {
                                System.Threading.Thread.Sleep(1000);
                            }
                            continue;
                        }
                    }
                    throw new InfoNidoDBMySqlException(e);
                   
                }
            }
        }

        /// <summary>
        /// Expects a result from getResult whose command is a single-table SELECT, because the
        /// command builder derives INSERT, UPDATE and DELETE from it.
        /// </summary>
        public SaveResultStatus saveResult(InfoNidoResult result)
        {
            this.checkConnectionState();

            if (this.transactionInterrupted)
                return SaveResultStatus.GENERAL_ERROR;

            // Preparo
            this.pAffectedRow = 0;
            // The minimum timeout of 60 seconds is set on the stored SELECT, which the adapter and
            // builder reuse.
            if (result.command.CommandTimeout < 60)
                result.command.CommandTimeout = 60;

            // Prendo solo le modifiche
            DataTable changes = result.dataTable.GetChanges();
            if (changes == null)
            {
                result.dataTable.AcceptChanges();
                return SaveResultStatus.NO_MODIFY;
            }

            // Effettuo il salvataggio
            try
            {
                result.command.Connection = this.conn;
                MySqlDataAdapter da = new MySqlDataAdapter(result.command);
                MySqlCommandBuilder cb = new MySqlCommandBuilder(da);
                    // The generated commands must be attached to the open transaction, or they
                    // would run outside it on the same connection.
                    if (this.transaction != null)
                    {
                        cb.GetInsertCommand().Transaction = this.transaction;
                        cb.GetUpdateCommand().Transaction = this.transaction;
                        cb.GetDeleteCommand().Transaction = this.transaction;
                    }
                // The adapter writes a copy of the changes, so AcceptChanges on the original table
                // is what marks its rows unchanged for the next save.
                this.pAffectedRow = da.Update(changes);
                
                // Imposto a tutte le righe nello status non modificato
                result.dataTable.AcceptChanges();
            }
            catch (DBConcurrencyException)
            {
                // DataAdapter raises this when an update or delete affects zero rows, which
                // usually means the row was changed or removed by someone else since it was read.
                this.TransactionRollback();
                return SaveResultStatus.CONCURRENCY;
            }
            catch (MySqlException)
            {
                this.TransactionRollback();
                return SaveResultStatus.GENERAL_ERROR;
            }
            catch (Exception e)
            {
                this.TransactionRollback();
                return SaveResultStatus.GENERAL_ERROR;
            }

            return SaveResultStatus.OK;
        }

        // ********************************************************************************
        // Esegui comandi SQL senza ritorno di risultato o output
        // ********************************************************************************
        public string executeNonQueryAndGetErr(MySqlCommand command)
        {
            // Skip se transizione gia' interrotta
            if (this.transactionInterrupted)
                return "";

            // Returns null on success, the server's message on a MySqlException, and an empty
            // string when the call is skipped for an interrupted transaction or fails in another
            // way.
            if (this.transaction == null)
                return this.executeNonQueryAndGetErr_execute(command);
            try
            {
                command.Transaction = this.transaction;
                String ret = this.executeNonQueryAndGetErr_execute(command);
                // A server error inside a transaction rolls it back before the message is
                // returned.
                if (ret != null)
                {
                    this.TransactionRollback();
                    return ret;
                }
                return null;
            }
            catch (Exception e)
            {
                return "";
            }
        }

        /// <summary>
        /// Only MySqlException is caught here; other exceptions reach the caller, which turns them
        /// into an empty string inside a transaction.
        /// </summary>
        private string executeNonQueryAndGetErr_execute(MySqlCommand command)
        {
            this.checkConnectionState();

            // Ricontrollo perche' potrebbe essere stata effettuata la riconnessione in checkConnectionState()
            if (this.transactionInterrupted)
                return "";

            if (command.CommandTimeout < 60)
                command.CommandTimeout = 60;
            try
            {
                command.Connection = this.conn;
                this.pAffectedRow = command.ExecuteNonQuery();
                return null;
            }
            catch (MySqlException e)
            {
                return e.Message;
            }
        }


        // ********************************************************************************
        // Insert
        // ********************************************************************************
        public Boolean insert(MySqlCommand command)
        {
            // Skip se transizione gia' interrotta
            if (this.transactionInterrupted)
                return false;

            // Insert, delete and update share this shape: skip when interrupted, run directly
            // without a transaction, or bind the transaction and roll it back on a false result.
            if (this.transaction == null)
                return this.insert_execute(command);
            try
            {
                command.Transaction = this.transaction;
                if (!this.insert_execute(command))
                {
                    this.TransactionRollback();
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// False means the server refused the command, or the transaction was interrupted by a
        /// reconnect.
        /// </summary>
        private Boolean insert_execute(MySqlCommand command)
        {
            this.checkConnectionState();

            // Ricontrollo perche' potrebbe essere stata effettuata la riconnessione in checkConnectionState()
            if (this.transactionInterrupted)
                return false;

            if (command.CommandTimeout < 60)
                command.CommandTimeout = 60;
            try
            {
                command.Connection = this.conn;
                this.pAffectedRow = command.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        // ********************************************************************************
        // Delete
        // ********************************************************************************
        public Boolean delete(MySqlCommand command)
        {
            // Skip se transizione gia' interrotta
            if (this.transactionInterrupted)
                return false;

            // Same flow as insert, with the same rollback of the transaction on failure.
            if (this.transaction == null)
                return this.delete_execute(command);
            try
            {
                command.Transaction = this.transaction;
                if (!this.delete_execute(command))
                {
                    this.TransactionRollback();
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// The reconnect check comes before the interruption test so that a reconnect made here is
        /// already seen.
        /// </summary>
        private Boolean delete_execute(MySqlCommand command)
        {
            this.checkConnectionState();

            // Ricontrollo perche' potrebbe essere stata effettuata la riconnessione in checkConnectionState()
            if (this.transactionInterrupted)
                return false;

            if (command.CommandTimeout < 60)
                command.CommandTimeout = 60;
            try
            {
                command.Connection = this.conn;
                this.pAffectedRow = command.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        // ********************************************************************************
        // Update
        // ********************************************************************************
        public Boolean update(MySqlCommand command)
        {
            // Skip se transizione gia' interrotta
            if (this.transactionInterrupted)
                return false;

            // Same flow as insert and delete.
            if (this.transaction == null)
                return this.update_execute(command);
            try
            {
                command.Transaction = this.transaction;
                if (!this.update_execute(command))
                {
                    this.TransactionRollback();
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// affectedRow receives the count from ExecuteNonQuery for the caller to inspect.
        /// </summary>
        private Boolean update_execute(MySqlCommand command)
        {
            this.checkConnectionState();

            // Ricontrollo perche' potrebbe essere stata effettuata la riconnessione in checkConnectionState()
            if (this.transactionInterrupted)
                return false;

            if (command.CommandTimeout < 60)
                command.CommandTimeout = 60;
            try
            {
                command.Connection = this.conn;
                this.pAffectedRow = command.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the database server's clock rather than the local one; returns null when skipped,
        /// when the query is skipped for an interrupted transaction, or when conversion fails.
        /// </summary>
        public Object getCurrentTime()
        {
            this.checkConnectionState();

            // Ricontrollo perche' potrebbe essere stata effettuata la riconnessione in checkConnectionState()
            if (this.transactionInterrupted)
                return null;

            // Ottengo il tempo sul server
            MySqlCommand command = new MySqlCommand("SELECT now()");
            InfoNidoResult result = this.getResult(command);
            if (result.esito != InfoNidoResult.Esito.OK)
                return null;
            try
            {
                // The value goes through a string and is parsed back with the current culture
                // settings.
                return System.Convert.ToDateTime(result.dataTable.Rows[0][0].ToString());
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public DateTime getCurrentForcedTime()
        {
            // Falls back to the local machine clock whenever the server time is not available.
            return (DateTime)(this.getCurrentTime() ?? DateTime.Now);
        }
    }

    /// <summary>
    /// Holds a query's table, the command that filled it, and whether the query was skipped.
    /// </summary>
    public class InfoNidoResult
    {
        // ********************************************************************************
        // Esito
        // ********************************************************************************
        public enum Esito
        {
            OK = 0,
            TransactionDisconnection = 1
        }

        public InfoNidoResult()
        {
            this.pDataTable = new DataTable();
            this.pCommand = null;
            this.pEsito = Esito.OK;
        }

        /// <summary>
        /// Used for skip results: the table is empty and the command is null, so such a result
        /// cannot be passed to saveResult.
        /// </summary>
        public InfoNidoResult(Esito esito)
        {
            this.pDataTable = new DataTable();
            this.pCommand = null;
            this.pEsito = esito;
        }

        private DataTable pDataTable;
        public DataTable dataTable
        {
            get { return this.pDataTable; }
            set { this.pDataTable = value; }
        }

        private MySqlCommand pCommand;
        /// <summary>
        /// Kept so that saveResult can rebuild a data adapter and command builder from the same
        /// SELECT.
        /// </summary>
        public MySqlCommand command
        {
            get { return this.pCommand; }
            set { this.pCommand = value; }
        }

        private Esito pEsito;
        public Esito esito
        {
            get { return this.pEsito; }
            set { this.pEsito = value; }
        }
    }

    /// <summary>
    /// Thrown by checkConnectionState when the reconnect dialog ends without a connection; it
    /// carries the InfoNidoDB instance that failed.
    /// </summary>
    public class InfoNidoDBException : Exception
    {
        private InfoNidoDB pConnection;

        public InfoNidoDBException(InfoNidoDB conn)
            : base()
        {
            this.pConnection = conn;
        }

        public InfoNidoDB connection
        {
            get { return this.pConnection; }
            set { this.pConnection = value; }
        }
    }

    public class InfoNidoDBMySqlException : Exception
    {
        /// <summary>
        /// The message is the inner error's source and message joined by " - "; the inner exception
        /// itself is not kept.
        /// </summary>
        public InfoNidoDBMySqlException(Exception e)
            : base(e.Source + " - " + e.Message)
        {
        }

        public InfoNidoDBMySqlException()
            : base()
        {

        }

        public InfoNidoDBMySqlException(string message) : base(message)
        {
        }
    }

    public class InfoNidoDBMySqlConnectionException : Exception
    {
        /// <summary>
        /// Thrown when a query still fails after the retry in getResult_execute; its message is
        /// built the same way as for InfoNidoDBMySqlException.
        /// </summary>
        public InfoNidoDBMySqlConnectionException(Exception e)
            : base(e.Source + " - " + e.Message)
        {
        }

        public InfoNidoDBMySqlConnectionException()
            : base()
        {

        }

        public InfoNidoDBMySqlConnectionException(string message)
            : base(message)
        {
        }
    }
}
