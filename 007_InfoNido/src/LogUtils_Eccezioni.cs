/*
 * Records exceptions to a local file and by mail. WriteLocal adds timestamped entries to a file
 * named after the entry assembly. It resumes at the NUL that ends the previous entry and wraps to
 * the start once the write point reaches 100000 bytes. WriteExceptionLocal formats an exception
 * with GetExceptionText before writing it. SendExceptionMail finds an installation code, then
 * mails the HTML-formatted exception with that same log file attached. Failures to open or close
 * the file, and any failure while mailing, are swallowed.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing.Imaging;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net;
using System.Security.Cryptography;

namespace InfoNido
{
	public static partial class LogUtils
	{
		public static void WriteLocal( string message )
		{
			FileStream sw = null;

			try
			{
				// OpenOrCreate keeps old contents, so bytes past the new entry stay in the file.
				sw = new FileStream( Assembly.GetEntryAssembly().Location + "_log.txt", FileMode.OpenOrCreate );
			}
			catch( Exception )
			{
				// If the file can't be opened, the message is dropped.
				return;
			}

			byte[] temp = new byte[sw.Length];
			sw.Read( temp, 0, (int)sw.Length );

			int i = 0;
			// Finds the first zero byte, which is the terminator the previous call wrote.
			for( ; i < temp.Length && temp[i] != 0; i++ );

			// No zero byte (for example an empty new file, where i == 0 == Length) means writing
			// starts at the beginning.
			if( i == temp.Length )
			{
				sw.Position = 0;
			}
			else
			{
				// The new entry overwrites the old terminator. If a NUL sits at byte 500, writing
				// starts at 500.
				sw.Position = i;
			}

			// Past 100000 bytes, old entries are overwritten from the front. The next scan stops
			// at the new NUL, so leftover tail bytes are skipped.
			if( sw.Position >= 100000 )
			{
				sw.Position = 0;
			}

			StreamWriter file = new StreamWriter( sw );
			file.Write( "****************************** " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString() + " ******************************\r\n" );
			file.Write( message );
			// This NUL is the marker the next call looks for.
			file.Write( "\r\n\r\n\r\n\0" );

			try
			{
				// Closing the writer flushes its buffered text into the stream.
				file.Close();
				sw.Close();
			}
			catch( Exception )
			{
			}
		}

		public static void WriteExceptionLocal( Exception ex )
		{
			WriteLocal( GetExceptionText( ex ) );
		}

        /// <summary>
        /// Invia una mail di notifica dell'eccezione al recapito dei log, con il file di log dell'applicazione allegato
        /// </summary>
        /// <param name="ex">Eccezione contenuta nel log</param>
		public static void SendExceptionMail( Exception ex )
		{
			try
			{
                //recupero un codice identificativo del software
                string codice = null;
                const string codicePrefisso = "non recuperato";
                // The local serial is used first. An empty table leaves codice null.
                DataTable licenses = CodLicenzeUtils.getLocalSerial();
                if (licenses != null)
                {
                    if (licenses.Rows.Count > 0)
                    {
                        codice = licenses.Rows[0]["seriale"].ToString();
                    }
                }
                else
                {
                    // The first configured database is queried only when the local lookup returns
                    // null.
                    DataTable DBList = DBUtils.getDatabaseList();
                    InfoNidoDB infoNidoDB = new InfoNidoDB();
                    if (DBList.Rows.Count >= 1 && infoNidoDB.Connect(DBList.Rows[0]["host"].ToString(), DBList.Rows[0]["user"].ToString(), DBList.Rows[0]["pass"].ToString(), DBList.Rows[0]["schema"].ToString()))
                    {
                        DataSet[] licensesDB = CodLicenzeUtils.getDatabaseSerialList(infoNidoDB);
                        if (licensesDB != null)
                        {
                            // Takes characters 1–3 and 5–6 of the first serial, so "ABCDEFGH"
                            // gives "BCDFG". A shorter serial throws, and no mail is sent.
                            codice = licensesDB[0].Tables["codici"].Rows[0]["seriale"].ToString().Substring(1, 3) + licensesDB[0].Tables["codici"].Rows[0]["seriale"].ToString().Substring(5, 2);
                        }
                    }
                }
                // Without a code, "non recuperato" appears in the sender name and body.
                string codiceBig = codicePrefisso;
                if (codice != null)
                {
                    codiceBig = codice;
                }

                MailMessage mail = new MailMessage();
                SmtpClient client = null;
                try
                {
                mail.From = new MailAddress(MAIL_FROM, SoftwareUtils.getNameVersion() + " - " + codiceBig);
                mail.To.Add(new MailAddress(MAIL_TO, MAIL_TO_DESC));
                mail.Subject = "Notifica Log - " + SoftwareUtils.getNameVersion();
                mail.Body = "IDENTIFICATIVO: " + codiceBig + "<br />APPLICATIVO: " + SoftwareUtils.getNameVersion() + "<br />VERSIONE APPLICATIVO: " + SoftwareUtils.getVersionNumber() + "<br /><br />" + GetExceptionTextHTML(ex);
                mail.IsBodyHtml = true;

                // This attaches the file WriteLocal writes. If the file is missing, this throws
                // and the outer catch drops the mail.
                Attachment attachment = new Attachment(Assembly.GetEntryAssembly().Location + "_log.txt");
                mail.Attachments.Add(attachment);

                client = new SmtpClient(SMTP_SERVER);
                client.DeliveryMethod = SmtpDeliveryMethod.Network;

                //dati criptati
                byte[] key = ASCIIEncoding.ASCII.GetBytes(SMTP_KEY);
                byte[] iv = ASCIIEncoding.ASCII.GetBytes(SMTP_IV);

                // Both values use the same key, IV, CBC mode and zero padding.
                string user = CryptoUtils.DecryptFromStringToString(SMTP_USER, key, iv, CipherMode.CBC, PaddingMode.Zeros);
                string pass = CryptoUtils.DecryptFromStringToString(SMTP_PASS, key, iv, CipherMode.CBC, PaddingMode.Zeros);

                NetworkCredential login = new NetworkCredential(user, pass);
                client.UseDefaultCredentials = false;
                client.Credentials = login;
                client.Port = SMTP_PORT;
                client.EnableSsl = true;

                client.Send(mail);
                }
                finally
                {
                    // Disposing the message also disposes its attachments, releasing the log file.
                    mail.Dispose();
                    if (client != null)
                    {
                        client.Dispose();
                    }
                }
			}
			catch( Exception )
			{
			}
		}

		public static string GetExceptionText( Exception ex )
		{
			// The header is always present, so a null exception still yields one line.
			string text = "APPLICAZIONE: Eccezione\r\n";
			if( ex != null )
			{
				if( ex.Source != null )
				{
					text += "Source: " + ex.Source + "\r\n";
				}
				if( ex.Message != null )
				{
					text += "Message: " + ex.Message + "\r\n\r\n";
				}

				// ToString adds the exception type, stack trace and inner exceptions after the
				// fields above.
				text += ex.ToString();
			}

			return text;
		}

		public static string GetExceptionTextHTML( Exception ex )
		{
			// CRLF pairs become HTML line breaks for the mail body.
			return GetExceptionText( ex ).Replace( "\r\n", "<br />" );
		}
	}
}
