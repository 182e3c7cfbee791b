/*
 * Runs one pass of DBUtils.SincronizzaOrarioPC against the principal database, then ends its
 * ApplicationContext. SetDatabaseConfig must be called before Start, because DoRoutine connects
 * with those values. Start catches any exception from the routine and logs it locally. Unless it
 * is an InfoNidoDBMySqlConnectionException, it also mails it.
 */
using System;
using InfoNido;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace InfoAsilo_Sync
{
    class OrarioSistemaTampone : ApplicationContext
    {
        private MainForm.DatabaseConfig databaseConfig;

        public OrarioSistemaTampone()
        {

        }

        public void SetDatabaseConfig(MainForm.DatabaseConfig val)
        {
            databaseConfig = val;
        }

        public void Start()
        {
            try
            {
                DoRoutine();
            }
            catch (Exception ex)
            {
                // The post-decrement lowers the shared counter on every exception but logs only
                // while its old value was positive: with 2 left, two exceptions are reported and
                // later ones are silent.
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
            // Runs after success, early return or a caught exception alike, so the context always
            // ends after one pass.
            ExitThread();
        }

        public void DoRoutine()
        {
            InfoNidoDB dbPrincipale = new InfoNidoDB();
            if (!dbPrincipale.Connect(databaseConfig.host, databaseConfig.user, databaseConfig.pass, databaseConfig.schema))
            {
                LogUtils.WriteLocal("SYNC ORARIO: Errore nella connessione al DB principale.");
                return;
            }
            DBUtils.SincronizzaOrarioPC(dbPrincipale);
            dbPrincipale.Disconnect();
        }
    }

}
