using System;
using System.Data;
using System.Net.Mail;
using System.Net;

namespace InfoNido
{
    // ***************************************************************************
    /// <summary>
    /// Classe che raccoglie varie funzioni di comodo con dataset di destinatari
    /// di email e allegati a eventuali email inviate
    /// </summary>
    // ***************************************************************************

    public static class EmailUtils
    {
        /// <summary>
        /// Trasforma la stringa XML del database dei destinatari di einvio email
        /// in un dataset con le relative tabelle e dati
        /// </summary>
        /// <param name="datiXML">XML destinatari da memoria database</param>
        /// <returns>Dataset</returns>
        public static DataSet DestinatariToDataSet(string datiXML)
        {
            // The returned set always has table "lista" with every column below, even for empty
            // input, so callers can index them without checking.
            DataSet dataset = new DataSet();

            if ((!(datiXML is System.DBNull)) && datiXML.Length > 0)
            {
                System.IO.StringReader sr = new System.IO.StringReader(datiXML);
                // InferSchema builds tables and columns from the stored XML itself; the checks
                // below only add what that XML did not contain.
                dataset.ReadXml(sr, XmlReadMode.InferSchema);
                sr.Close();
            }

            dataset.DataSetName = "destinatari";

            // Columns already inferred from the XML keep their inferred type; only missing ones
            // are created here.
            if (!dataset.Tables.Contains("lista"))
                dataset.Tables.Add("lista");

            if (!dataset.Tables["lista"].Columns.Contains("a"))
                dataset.Tables["lista"].Columns.Add("a");

            if (!dataset.Tables["lista"].Columns.Contains("adultoID"))
                dataset.Tables["lista"].Columns.Add("adultoID");

            if (!dataset.Tables["lista"].Columns.Contains("b"))
                dataset.Tables["lista"].Columns.Add("b");

            if (!dataset.Tables["lista"].Columns.Contains("bimboID"))
                dataset.Tables["lista"].Columns.Add("bimboID");

            if (!dataset.Tables["lista"].Columns.Contains("e"))
                dataset.Tables["lista"].Columns.Add("e");

            // This is the only column created with a custom type; when it was inferred from the
            // XML it keeps the inferred type instead.
            if (!dataset.Tables["lista"].Columns.Contains("paramStampa"))
                dataset.Tables["lista"].Columns.Add("paramStampa", typeof(paramStampaAllegata));

            if (!dataset.Tables["lista"].Columns.Contains("i"))
                dataset.Tables["lista"].Columns.Add("i");


            return dataset;
        }

        /// <summary>
        /// Trasforma la stringa XML del database degli allegati di eventuali
        /// email in un dataset con le relative tabelle e dati
        /// </summary>
        /// <param name="datiXML">XML allegati da memoria database</param>
        /// <returns>Dataset</returns>
        public static DataSet AllegatiToDataSet(string datiXML)
        {
            DataSet dataset = new DataSet();

            // Empty input gives a set with only the default "allegati" structure and no rows.
            if ((!(datiXML is System.DBNull)) && datiXML.Length > 0)
            {
                System.IO.StringReader sr = new System.IO.StringReader(datiXML);
                dataset.ReadXml(sr, XmlReadMode.InferSchema);
                sr.Close();
            }

            dataset.DataSetName = "allegati";

            // The table and its columns are guaranteed to exist after this method, whatever the
            // stored XML held.
            if (!dataset.Tables.Contains("lista"))
                dataset.Tables.Add("lista");

            if (!dataset.Tables["lista"].Columns.Contains("tipo"))
                dataset.Tables["lista"].Columns.Add("tipo");

            if (!dataset.Tables["lista"].Columns.Contains("titolo"))
                dataset.Tables["lista"].Columns.Add("titolo");

            // This column is typed only when it is created here; a column inferred from the XML
            // keeps the inferred type.
            if (!dataset.Tables["lista"].Columns.Contains("stampaAllegata"))
                dataset.Tables["lista"].Columns.Add("stampaAllegata", typeof(stampaAllegata));

            if (!dataset.Tables["lista"].Columns.Contains("percorsoFile"))
                dataset.Tables["lista"].Columns.Add("percorsoFile");

            return dataset;
        }

        /// <summary>
        /// Trasforma il dataset dell'email in XML per memorizzare
        /// e salvare le info in database.
        /// </summary>
        /// <param name="scheda">DataSet da trasformare</param>
        /// <returns>XML da salvare in database</returns>
        public static string DataSetToDatiXML(DataSet scheda)
        {
            // GetXml writes data only, without schema, so reading it back relies on schema
            // inference and on the column checks above.
            return scheda.GetXml();
        }

        #region Funzioni per il formato della mail

        // Opzioni di invio (caricate dalla funzione LoadMailOpt)
        private static string MAIL_MAIL;        // Email del mittente
        private static string MAIL_NOME;        // Nome del mittente
        private static string MAIL_SMTPADDR;    // Indirizzo del server SMTP
        private static string MAIL_SMTPUSER;    // Username di connessione server SMTP
        private static string MAIL_SMTPPASS;    // Password di connessione server SMTP
        private static bool MAIL_SMTPSSL;       // Il server richiede SSL per l'invio
        private static int MAIL_SMTPPORT;       // Porta del server SMTP per l'invio
        /// <summary>
        /// Stays false until a LoadMailOpt call finds every required option; sendMail refuses to
        /// send while it is false.
        /// </summary>
        private static bool MAIL_LOADOPT = false;    // Opzioni caricate correttamente

        /// <summary>
        /// Reads the sending options into the static fields; returns true only when all required
        /// options are present.
        /// </summary>
        public static bool LoadMailOpt()
        {
            string opt;
            // Despite its name, this flag turns true as soon as any option is missing or invalid,
            // and the result is its negation.
            bool ok = false;

            opt = OpzioniUtils.getValue("email", "mail");
            // Sender address and SMTP server must also be non-empty; the other options only need
            // to exist.
            ok = ok || (opt == null || opt.Length <= 0);
            MAIL_MAIL = opt ?? "";

            opt = OpzioniUtils.getValue("email", "nome");
            ok = ok || (opt == null);
            // With no sender name configured, the address itself is used as the display name.
            MAIL_NOME = opt ?? MAIL_MAIL;

            opt = OpzioniUtils.getValue("email", "smtpAddr");
            ok = ok || (opt == null || opt.Length <= 0);
            MAIL_SMTPADDR = opt ?? "";

            opt = OpzioniUtils.getValue("email", "smtpSsl");
            ok = ok || opt == null;
            // Only the exact string "1" enables SSL; any other value disables it.
            MAIL_SMTPSSL = (opt ?? "0").CompareTo("1") == 0;

            opt = OpzioniUtils.getValue("email", "smtpPort");
            // Default port when the option is missing. If the value is present but not an integer,
            // TryParse leaves 0 and loading fails.
            MAIL_SMTPPORT = 25;
            ok = ok || (opt == null || !Int32.TryParse(opt, out MAIL_SMTPPORT));

            opt = OpzioniUtils.getValue("email", "smtpUser");
            ok = ok || (opt == null);
            MAIL_SMTPUSER = opt ?? "";

            opt = OpzioniUtils.getValue("email", "smtpPass");
            ok = ok || (opt == null);
            MAIL_SMTPPASS = opt ?? "";

            MAIL_LOADOPT = !ok;
            return !ok;
        }



        /// <summary>
        /// Restituisce una stringa distintiva del mittente
        /// </summary>
        /// <returns>Stringa</returns>
        public static string getDescrizioneMittente()
        {
            // Shown when no sender address is configured, so the UI never prints an empty name
            // with empty parentheses.
            if (MAIL_MAIL == null || MAIL_MAIL.Length <= 0)
                return "Indirizzo mittente non configurato";

            return (MAIL_NOME ?? "") + " (" + MAIL_MAIL + ")";
        }

        /// <summary>
        /// Funzione d'invio email
        /// </summary>
        /// <param name="destEmail">Indirizzo destinatario, può essere anche più di un indirizzo, separati da ';' o ','</param>
        /// <param name="destDescrizione">Descrizione del destinatario</param>
        /// <param name="oggetto">Oggetto email</param>
        /// <param name="messaggio">Corpo email</param>
        /// <param name="fileAllegati">Eventuali file da allegare</param>
        /// <returns>null se l'invio è riuscito, altrimenti la descrizione dell'errore</returns>
        public static string sendMail(string destEmail, string destDescrizione, string oggetto, string messaggio, string[] fileAllegati)
        {
            // LoadMailOpt must have succeeded first; the fields are static and shared by every
            // caller.
            if (!MAIL_LOADOPT)
                return destDescrizione + " (Errore durante il caricamento dei parametri di invio dalle Opzioni)";

            MailMessage mail = new MailMessage();
            // Every error string below starts with destDescrizione, so a caller sending many
            // messages can list failures per recipient.
            mail.From = new MailAddress(MAIL_MAIL, MAIL_NOME);

            // più di un destinatario
            try
            {
                foreach (string mailTo in destEmail.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                    mail.To.Add(new MailAddress(mailTo, destDescrizione));
            }
            catch (FormatException)
            {
                return destDescrizione + " (Indirizzo email del destinatario non valido)";
            }

            // The body is always sent as plain text.
            mail.Subject = oggetto;
            mail.Body = messaggio;
            mail.IsBodyHtml = false;

            // allegati addizionali
            string fileloc = "";
            try
            {
                for (int z = 0; z < fileAllegati.Length; z++)
                {
                    // Kept outside the loop so the catch below can name the file that failed to
                    // attach.
                    fileloc = fileAllegati[z];
                    mail.Attachments.Add(new Attachment(fileloc));
                }
            }
            catch (Exception)
            {
                // Any failure while attaching is reported as a missing file, and the message is
                // not sent.
                return destDescrizione + " (File in allegato mancante: " + fileloc + ")";
            }

            // Invio dell'email
            SmtpClient SMTPClient = new SmtpClient(MAIL_SMTPADDR);
            SMTPClient.DeliveryMethod = SmtpDeliveryMethod.Network;

            // Credentials are set only when both username and password are non-empty; otherwise
            // the client connects without them.
            if (MAIL_SMTPUSER.Length > 0 && MAIL_SMTPPASS.Length > 0)
            {
                NetworkCredential SMTPUserInfo = new NetworkCredential(MAIL_SMTPUSER, MAIL_SMTPPASS);
                SMTPClient.UseDefaultCredentials = false;
                SMTPClient.Credentials = SMTPUserInfo;
            }
            SMTPClient.Port = MAIL_SMTPPORT;
            // Port and SSL come from the options; with the option missing, the port is 25.
            SMTPClient.EnableSsl = MAIL_SMTPSSL;

            try
            {
                SMTPClient.Send(mail);
            }
            catch (System.ArgumentNullException)
            {
                return destDescrizione + " (Nessun messaggio presente)";
            }
            catch (System.ObjectDisposedException)
            {
                return destDescrizione + " (Errore generico del programma)";
            }
            catch (System.InvalidOperationException)
            {
                return destDescrizione + " (Verificare i parametri di connessione e i dati del destinatario)";
            }
            catch (System.Net.Mail.SmtpFailedRecipientsException)
            {
                return destDescrizione + " (Errore del server SMTP)";
            }
            catch (SmtpException)
            {
                return destDescrizione + " (Non è stato possibile connettersi al server SMTP)";
            }
            catch (Exception)
            {
                return destDescrizione + " (Errore generico)";
            }

            // null means success; any non-null value is a message meant for the user.
            return null;
        }

        #endregion
    }
}
