/*
 * Constants for the partial LogUtils class: the SMTP server, port and encrypted account, the key
 * and IV that decrypt that account, and the sender and recipient of the log mails.
 */
namespace InfoNido
{
    public static partial class LogUtils
    {
        //dati criptati
        private const string SMTP_KEY = "SMTP_KEY_PLACEHOLDER";
        private const string SMTP_IV = "SMTP_IV_PLACEHOLDER";
        private const string SMTP_SERVER = "smtp.gmail.com";
        /// <summary>
        /// Stored encrypted and decrypted only when a mail is sent.
        /// </summary>
        private const string SMTP_USER = "ENCRYPTED_SMTP_USER_PLACEHOLDER";
        private const string SMTP_PASS = "ENCRYPTED_SMTP_PASS_PLACEHOLDER";
        private const int SMTP_PORT = 587;

        //dati dei log
        private const string MAIL_FROM = "logs@mailhost.example";
        private const string MAIL_TO = "logs@mailhost.example";
        private const string MAIL_TO_DESC = "Supporto :: Log";
    }
}
