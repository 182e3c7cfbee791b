// STAND-IN: replaces the SMTP server of the e-mail options (email/smtpAddr, smtpPort), which is
// outside this machine. A small SMTP server without authentication or TLS that accepts every
// message (HELO/EHLO, MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT) and stores each one, as
// received, in <data>/<n>.eml (and in Messaggi); nothing is relayed.
//   mono SmtpSink.exe [PORT] [DATA]   (default 41125 ./smtpsink)
// Point the program at it with the options email/smtpAddr=127.0.0.1, smtpPort=PORT, smtpSsl=0.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpSink
{
    public class SmtpSink
    {
        /// <summary>Un messaggio ricevuto: mittente, destinatari e testo grezzo (intestazioni e corpo MIME).</summary>
        public class Messaggio
        {
            public string mittente;
            public List<string> destinatari = new List<string>();
            public string dati;
            public string file;
        }

        private readonly TcpListener listener;
        public readonly string DataDir;
        public readonly List<Messaggio> Messaggi = new List<Messaggio>();

        public SmtpSink(int port, string dataDir)
        {
            DataDir = dataDir;
            Directory.CreateDirectory(DataDir);
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public static void Main(string[] args)
        {
            SmtpSink sink = new SmtpSink(args.Length > 0 ? int.Parse(args[0]) : 41125,
                args.Length > 1 ? args[1] : Path.Combine(Environment.CurrentDirectory, "smtpsink"));
            sink.Start();
            Console.WriteLine("SmtpSink in ascolto su 127.0.0.1:" + sink.Port + " (messaggi in " + sink.DataDir + ")");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            Thread t = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    Thread c = new Thread(() => Sessione(client));
                    c.IsBackground = true;
                    c.Start();
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Sessione(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                writer.WriteLine("220 localhost SmtpSink");
                Messaggio corrente = new Messaggio();
                string riga;
                while ((riga = reader.ReadLine()) != null)
                {
                    string comando = riga.Length >= 4 ? riga.Substring(0, 4).ToUpperInvariant() : riga.ToUpperInvariant();
                    switch (comando)
                    {
                        case "EHLO":
                            writer.WriteLine("250-localhost");
                            writer.WriteLine("250 8BITMIME");
                            break;
                        case "HELO":
                            writer.WriteLine("250 localhost");
                            break;
                        case "MAIL":
                            corrente = new Messaggio { mittente = Indirizzo(riga) };
                            writer.WriteLine("250 OK");
                            break;
                        case "RCPT":
                            corrente.destinatari.Add(Indirizzo(riga));
                            writer.WriteLine("250 OK");
                            break;
                        // DATA is accepted and stored even with no MAIL or RCPT before it, whereas
                        // RFC 5321 has a server refuse it with 503 (bad sequence of commands).
                        case "DATA":
                            writer.WriteLine("354 Fine con <CRLF>.<CRLF>");
                            StringBuilder dati = new StringBuilder();
                            // If the client disconnects before the closing dot, ReadLine gives
                            // null and the partial text is still stored as a message, while a
                            // standard SMTP server drops such an unfinished transaction.
                            while ((riga = reader.ReadLine()) != null && riga != ".")
                                dati.Append(riga.StartsWith("..") ? riga.Substring(1) : riga).Append("\r\n");
                            corrente.dati = dati.ToString();
                            lock (Messaggi)
                            {
                                corrente.file = Path.Combine(DataDir, (Messaggi.Count + 1) + ".eml");
                                File.WriteAllText(corrente.file, corrente.dati);
                                Messaggi.Add(corrente);
                            }
                            corrente = new Messaggio();
                            writer.WriteLine("250 OK messaggio memorizzato");
                            break;
                        case "RSET":
                            corrente = new Messaggio();
                            writer.WriteLine("250 OK");
                            break;
                        case "NOOP":
                            writer.WriteLine("250 OK");
                            break;
                        case "QUIT":
                            writer.WriteLine("221 Arrivederci");
                            return;
                        default:
                            writer.WriteLine("502 Comando non gestito");
                            break;
                    }
                }
            }
        }

        private static string Indirizzo(string riga)
        {
            int a = riga.IndexOf('<'), b = riga.IndexOf('>');
            return a >= 0 && b > a ? riga.Substring(a + 1, b - a - 1) : riga.Substring(riga.IndexOf(':') + 1).Trim();
        }
    }
}
