/*
 * Wraps a single MySQL connection for the rest of the program: it opens it, checks the connection
 * before each command and reconnects when it is lost, and runs queries, edits and row changes on
 * it. Most public calls first run checkConnectionState, which pings the server and, if that fails,
 * reconnects with the stored parameters or falls back to a DatabaseDisconnection dialog. The
 * checkConnectionActive flag marks that check as running, and calls made while it is set return an
 * empty or failure value instead of a result. Tables read through getResult are returned as
 * InfoNidoResult objects. saveResult later writes their edits back using the same command, and the
 * affectedRow property reports the row count of the last operation.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;
using System.Data;
using MySql.Data.Common;
using MySql.Data.MySqlClient;
using InfoNidoCollection;
using InfoAsilo;
using InfoAsiloComponents;

namespace InfoNido {
    public class InfoNidoDB {
        MySqlConnection conn = null;
        public ConnectionParams connectionParams;
        /// <summary>
        /// Kept after each connect attempt so that checkConnectionState can reconnect with the same
        /// values.
        /// </summary>
        public struct ConnectionParams {
            public string host;
            public string schema;
            public string username;
            public string password;
        }

        public InfoNidoDB() : base()
        {
            conn = null;
            // -1 means no operation has stored a count yet.
            pAffectedRow = -1;
            connectionParams = new ConnectionParams();
            checkConnectionActive = false;
        }
        
        //risultato di ritorno da saveResult
        public const byte RESULT_OK = 0;
        public const byte RESULT_NOMODIFY = 1;
        public const byte RESULT_CONCURRENCY = 2;
        public const byte RESULT_ERROR = 3;
        
        /// <summary>
        /// Rows filled by getResult, written by saveResult, or touched by insert, delete or update.
        /// </summary>
        int pAffectedRow;
        public int affectedRow
        {
            get { return this.pAffectedRow; }
        }
        
        
        /// <summary>
        /// Same as ConnectIgnoreClose, but it also refuses a database whose softwareInfo row marks
        /// it as closed.
        /// </summary>
        public bool Connect(string host, string user, string password, string db)
        {
            bool retValue = ConnectIgnoreClose(host, user, password, db);
            if (!retValue)
                return retValue;
            try
            {
                //viene verificato che il database non sia stato chiuso
                MySqlCommand command = new MySqlCommand("SELECT dbClose FROM softwareInfo");
                // Passes false so that getResult does not run checkConnectionState, which itself
                // calls Connect while reconnecting.
                InfoNidoResult result = this.getResult(command, false);
                // Only the first row is checked, and its value must read exactly "1". A table with
                // no rows counts as open.
                if (result.dataTable.Rows.Count > 0 && result.dataTable.Rows[0]["dbClose"].ToString().CompareTo("1") == 0)
                {
                    Disconnect();
                    return false;
                }
            }
            catch (Exception)
            {
                // Any failure of the query, such as a missing table, is reported as a failed
                // connect.
                return false;
            }
             
            return true;
        }

        public bool ConnectIgnoreClose(string host, string user, string password, string db)
        {
            // If any argument is empty it returns false before the stored parameters or the
            // current connection are touched.
            if (host.Length == 0 || user.Length == 0 || password.Length == 0 || db.Length == 0)
                return false;
            // The parameters are stored before the connection is opened, so a later reconnect
            // reuses them even if this attempt fails.
            connectionParams.host = host;
            connectionParams.schema = db;
            connectionParams.username = user;
            connectionParams.password = password;

            if (conn != null)
                Disconnect();
            // With pooling turned off, each Open creates a new server connection. Allow User
            // Variables lets command text use @name variables.
            String connectionString = "server={0};user id={1}; password={2}; database={3}; pooling=false; port=41110; Allow User Variables=true;";
            connectionString = string.Format(connectionString, host, user, password, db);
            try
            {
                conn = new MySqlConnection(connectionString);
                conn.Open();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        public bool isConnect()
        {
            try
            {
                // The only exception handled here is the one raised when no connection has been
                // created yet.
                return conn.Ping();
            }
            catch (NullReferenceException exc)
            {
                return false;
            }
        }
        public void Disconnect()
        {
            // The conn reference is kept afterwards, so the next ConnectIgnoreClose calls
            // Disconnect on it again.
            if (conn != null)
            {
                conn.Dispose();
                conn.Close();
            }
        }

        bool checkConnectionActive;
        public void checkConnectionState()
        {
            // While the flag is set, nested calls through getResult, saveResult and the others
            // return early instead of starting a second check.
            checkConnectionActive = true;
            // The ping and reconnect run only for these checkVersion results; for any other result
            // the method just clears the flag.
            if (SoftwareUtils.checkVersion() == 0 || SoftwareUtils.checkVersion() == 3
                || SoftwareUtils.checkVersion() == 1 || SoftwareUtils.checkVersion() == 4)
            {
                if (!this.isConnect())
                {
                    if (!Connect(this.connectionParams.host, this.connectionParams.username, this.connectionParams.password, this.connectionParams.schema))
                    {
                        DatabaseDisconnection d = new DatabaseDisconnection();
                        d.setConnectionParams(this.connectionParams.host, this.connectionParams.schema, this.connectionParams.username, this.connectionParams.password);
                        DatabaseDisconnectionResult result = d.result;
                        d.ShowDialog();
                        if (result.result)
                        {
                            // On success the connection opened by the dialog replaces this
                            // object's connection.
                            this.conn = result.connection.conn;
                            checkConnectionActive = false;
                        }
                        else
                        {
                            checkConnectionActive = false;
                            // The flag is cleared before throwing, so that later calls are not
                            // blocked.
                            throw new InfoNidoDBException(this);
                        }
                    }
                }
            }
            checkConnectionActive = false;
        }
        
        public InfoNidoResult getResult(MySqlCommand command, bool checkConnection)
        {
            // When a check is already running, the caller gets an empty table rather than a nested
            // reconnect.
            if (this.checkConnectionActive && checkConnection)
                return new InfoNidoResult();
            if(checkConnection)
                checkConnectionState();
            // Command timeouts below 60 seconds are raised to 60; higher values are kept.
            if (command.CommandTimeout < 60)
            {
                command.CommandTimeout = 60;
            }
            InfoNidoResult result = new InfoNidoResult();
            command.Connection = this.conn;
            result.command = command;
            result.dataTable = new DataTable();
            MySqlDataAdapter dataAdapter = new MySqlDataAdapter(result.command);
            MySqlCommandBuilder builder = new MySqlCommandBuilder(dataAdapter);
            
            // Fill returns the number of rows added; a query that returns 5 rows gives affectedRow
            // 5.
            pAffectedRow = dataAdapter.Fill(result.dataTable);
            return result;
        }
        public InfoNidoResult getResult(MySqlCommand command)
        {
            return getResult(command, true);
        }
        //ritorna RESULT_OK se è andato tutto bene, RESULT_NOMODIFY se non ci sono modifiche;
        //se ci sono state delle modifiche e sono andate a buon fine restituisce RESULT_OK; in caso di problemi restituisce RESULT_CONCURRENCY.
        public byte saveResult(InfoNidoResult result)
        {
            // A check already in progress is reported as an error and nothing is saved.
            if (this.checkConnectionActive)
                return RESULT_ERROR;
            checkConnectionState();
            pAffectedRow = 0;
            if (result.command.CommandTimeout < 60)
            {
                result.command.CommandTimeout = 60;
            }
            
            // GetChanges returns null when no row is added, modified or deleted.
            DataTable changedData = result.dataTable.GetChanges();
            //se non ci sono modifiche...
            if (changedData == null)
            {
                // Clears any leftover row state so the table reads as unchanged afterwards.
                result.dataTable.AcceptChanges();
                return RESULT_NOMODIFY;
            }
            try
            {
                // The command builder derives the INSERT, UPDATE and DELETE statements from the
                // SELECT text of the command that filled the table.
                result.command.Connection = conn;
                MySqlDataAdapter dataAdapter = new MySqlDataAdapter(result.command);
                MySqlCommandBuilder builder = new MySqlCommandBuilder(dataAdapter);
                // Returns the number of rows written; two edited rows and one deleted row give 3.
                pAffectedRow = dataAdapter.Update(result.dataTable);
                // Update accepts the rows it has written; the failing row and later ones keep
                // their pending edits when a concurrency or MySQL error is returned.
                result.dataTable.AcceptChanges();
            }
            catch (DBConcurrencyException exc)
            {
                // A concurrency failure comes from the update affecting zero rows, typically
                // because the row changed on the server since it was read.
                return RESULT_CONCURRENCY;
            }
            catch (MySqlException exc)
            {
                return RESULT_ERROR;
            }
            return RESULT_OK;
        }
        /// <summary>
        /// Returns null if a check is in progress or the command fails. The caller owns the open
        /// reader and closes it.
        /// </summary>
        public MySqlDataReader getReader(MySqlCommand command)
        {
            if (this.checkConnectionActive)
                return null;
            checkConnectionState();
            if (command.CommandTimeout < 60)
            {
                command.CommandTimeout = 60;
            }
            MySqlDataReader reader;
            try
            {
            
                command.Connection = conn;
                reader = command.ExecuteReader();
            }
            catch (MySqlException exc)
            {
                return null;
            }
            return reader;
        }
        /// <summary>
        /// insert, delete and update run the same way: each executes the command, stores the
        /// affected-row count, and returns false only on a MySqlException. Other exceptions reach
        /// the caller.
        /// </summary>
        public bool insert(MySqlCommand command)
        {
            if (this.checkConnectionActive)
                return false;
            checkConnectionState();
            if (command.CommandTimeout < 60)
            {
                command.CommandTimeout = 60;
            }
            try
            {
                command.Connection = conn;
                pAffectedRow = command.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException exc)
            {
                return false;
            }
        }
        public bool delete(MySqlCommand command)
        {
            if (this.checkConnectionActive)
                return false;
            checkConnectionState();
            if (command.CommandTimeout < 60)
            {
                command.CommandTimeout = 60;
            }
            try
            {
                command.Connection = conn;
                pAffectedRow = command.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException exc)
            {
                return false;
            }
        }
        public bool update(MySqlCommand command)
        {
            if (this.checkConnectionActive)
                return false;
            checkConnectionState();
            if (command.CommandTimeout < 60)
            {
                command.CommandTimeout = 60;
            }
            try
            {
                command.Connection = conn;
                pAffectedRow = command.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException exc)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the clock of the database server. It returns null while a check is in progress,
        /// when the query gives no rows, or when the text cannot be parsed.
        /// </summary>
        public object getCurrentTime() {
            if (this.checkConnectionActive)
                return null;
            checkConnectionState();
            MySqlCommand command = new MySqlCommand("SELECT now()");
            InfoNidoResult result = this.getResult(command);
            
            try
            {
                // The value is turned into text and parsed back, so the parse follows the current
                // culture's date format.
                return Convert.ToDateTime(result.dataTable.Rows[0][0].ToString());
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Falls back to the local machine's clock when the server time is not available.
        /// </summary>
        public DateTime getCurrentForcedTime()
        {
            return (DateTime)(getCurrentTime() ?? (object)DateTime.Now);
        }
    }

    //------------
    //InfoNidoResult
    //------------
    public class InfoNidoResult
    {
        /// <summary>
        /// Starts with an empty table and no command; getResult fills in both.
        /// </summary>
        public InfoNidoResult()
        {
            pDataTable = new DataTable();
            pCommand = null;

        }

        DataTable pDataTable;
        public DataTable dataTable
        {
            get { return this.pDataTable; }
            set { this.pDataTable = value; }
        }

        /// <summary>
        /// saveResult reuses this command to build the statements that write the table back.
        /// </summary>
        MySqlCommand pCommand;
        public MySqlCommand command
        {
            get { return this.pCommand; }
            set { this.pCommand = value; }
        }
    }

    //------------
    //InfoNidoDBException
    //------------
    public class InfoNidoDBException : Exception
    {
        /// <summary>
        /// Thrown by checkConnectionState when neither the reconnect nor the dialog gives a working
        /// connection. It carries the database object whose reconnect failed.
        /// </summary>
        public InfoNidoDBException(InfoNidoDB conn)
        {
            this.pConnection = conn;
        }
        InfoNidoDB pConnection;
        public InfoNidoDB connection
        {
            get { return this.pConnection; }
            set { this.pConnection = value; }
        }
    }
}
