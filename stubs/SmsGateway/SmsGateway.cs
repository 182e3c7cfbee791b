// STAND-IN: replaces the vendor's SMS gateway (HTTPUtils URL_SMS), which cannot be had. It speaks
// the protocol of HTTPUtils.smsSync (form field "a" holding the request XML in 3DES keyed by
// x-base-string/x-base-rules through HTTPUtils.getKeyIV, x-hash MD5; the reply the same way) with
// InfoNido.dll's own pieces. Commands: CREDITI answers the customer's credits, CREDITI_INVIO the
// cost of a message (one credit per recipient and per 160 characters), INVIO checks the send
// password and the credits ("Mx08" when short), takes the cost and records the message in
// <data>/inviati.txt (and in Inviati); nothing reaches a phone.
//   mono SmsGateway.exe [PREFIX] [DATA] [CREDITI] [PASSWORD]
//   (default http://127.0.0.1:41130/ ./smsgateway 100 password)
// Point the programs at it with INFOASILO_URL_SMS=PREFIX.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;
using InfoNido;

namespace SmsGateway
{
    public class SmsGateway
    {
        /// <summary>Un SMS inviato: cliente, mittente, destinatari, testo, crediti presi.</summary>
        public class Sms
        {
            public string cliente, mittente, testo, comunicazioneId;
            public string[] destinatari;
            public int costo;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly string prefix;
        private readonly int creditiIniziali;
        private readonly string password;
        private readonly Dictionary<string, int> crediti = new Dictionary<string, int>();
        public readonly string DataDir;
        public readonly List<Sms> Inviati = new List<Sms>();

        public SmsGateway(string prefix, string dataDir, int creditiIniziali, string password)
        {
            this.prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            DataDir = dataDir;
            this.creditiIniziali = creditiIniziali;
            this.password = password;
            Directory.CreateDirectory(DataDir);
            listener.Prefixes.Add(this.prefix);
        }

        public static void Main(string[] args)
        {
            SmsGateway server = new SmsGateway(args.Length > 0 ? args[0] : "http://127.0.0.1:41130/",
                args.Length > 1 ? args[1] : Path.Combine(Environment.CurrentDirectory, "smsgateway"),
                args.Length > 2 ? int.Parse(args[2]) : 100, args.Length > 3 ? args[3] : "password");
            server.Start();
            Console.WriteLine("SmsGateway in ascolto su " + server.prefix + " (inviati in " + server.DataDir + ")");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Crediti residui del cliente.</summary>
        public int Crediti(string cliente)
        {
            lock (crediti)
                return crediti.ContainsKey(cliente) ? crediti[cliente] : creditiIniziali;
        }

        public void Start()
        {
            listener.Start();
            Thread t = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { return; }
                    try { Handle(ctx); }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(ex);
                        try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch (Exception) { }
                    }
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            string body;
            using (StreamReader sr = new StreamReader(req.InputStream, Encoding.UTF8))
                body = sr.ReadToEnd();
            string xml = Decode(HttpUtility.ParseQueryString(body)["a"], req.Headers["x-base-string"], req.Headers["x-base-rules"]);
            if (xml == null || req.Headers["x-hash"] != CodLicenzeUtils.getMD5(xml, Encoding.UTF8)
                || Text(xml, "/richiesta/codici/reqType") != HTTPUtils.CODE_SMS.REQ)
            {
                ctx.Response.StatusCode = 400;
                ctx.Response.Close();
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            string cliente = Text(doc, "/richiesta/codici/cliente");
            int comando;
            int.TryParse(Text(doc, "/richiesta/codici/command"), out comando);
            string dest = Text(doc, "/richiesta/sms/dest");
            string testo = Text(doc, "/richiesta/sms/text");
            string[] destinatari = dest.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int costo = destinatari.Length * Math.Max(1, (testo.Length + 159) / 160);

            string status = "OK", mex = "", dati = "";
            lock (crediti)
            {
                int residui = Crediti(cliente);
                switch ((HTTPUtils.CODE_SMS.Command)comando)
                {
                    case HTTPUtils.CODE_SMS.Command.CREDITI:
                        dati = "<crediti>" + Element("qta", residui.ToString()) + "</crediti>";
                        break;
                    case HTTPUtils.CODE_SMS.Command.CREDITI_INVIO:
                    case HTTPUtils.CODE_SMS.Command.INVIO:
                        if (Text(doc, "/richiesta/codici/sendPassword") != password)
                        {
                            status = "Mx02";
                            mex = "Password di invio errata.";
                            dati = "<errore>" + Element("mex", residui.ToString()) + "</errore>";
                        }
                        else if (destinatari.Length == 0 || testo.Length == 0)
                        {
                            status = "Mx03";
                            mex = "Messaggio senza destinatari o senza testo.";
                            dati = "<errore>" + Element("mex", residui.ToString()) + "</errore>";
                        }
                        else if ((HTTPUtils.CODE_SMS.Command)comando == HTTPUtils.CODE_SMS.Command.CREDITI_INVIO)
                            dati = "<crediti>" + Element("qta", costo.ToString()) + "</crediti>";
                        else if (costo > residui)
                        {
                            status = "Mx08";
                            mex = "Crediti insufficienti.";
                            dati = "<errore>" + Element("mex", residui.ToString()) + "</errore>";
                        }
                        else
                        {
                            crediti[cliente] = residui - costo;
                            Sms sms = new Sms { cliente = cliente, mittente = Text(doc, "/richiesta/sms/mitt"), testo = testo,
                                comunicazioneId = Text(doc, "/richiesta/codici/comunicazioneId"), destinatari = destinatari, costo = costo };
                            Inviati.Add(sms);
                            File.AppendAllText(Path.Combine(DataDir, "inviati.txt"), DateTime.Now.ToString("s") + "\t" + cliente + "\t" +
                                sms.mittente + "\t" + dest + "\t" + costo + "\t" + testo.Replace("\r", " ").Replace("\n", " ") + Environment.NewLine);
                            dati = "<esito>" + Element("destSend", string.Join(",", destinatari)) + "</esito>";
                        }
                        break;
                    default:
                        status = "Rx01";
                        mex = "Comando non gestito: " + comando;
                        break;
                }
            }
            Reply(ctx, "<risposta><risultato>" + Element("status", status) + Element("mex", mex) + "</risultato>" + dati + "</risposta>");
        }

        // HTTPUtils.smsSync passes the IV bytes as the key argument and the key bytes as the IV
        // argument of CryptoUtils; the gateway mirrors it.
        private static string Decode(string data, string baseString, string baseRules)
        {
            if (data == null || baseString == null || baseRules == null)
                return null;
            try
            {
                string[] keys = HTTPUtils.getKeyIV(baseString, baseRules);
                byte[] dec = CryptoUtils.DecryptFromStringToByte(data, Encoding.ASCII.GetBytes(keys[1]), Encoding.ASCII.GetBytes(keys[0]), CipherMode.CBC, PaddingMode.Zeros);
                return dec == null ? null : Encoding.UTF8.GetString(dec);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static void Reply(HttpListenerContext ctx, string xml)
        {
            string[] keyIV = HTTPUtils.genKeyIV();
            string[] keys = HTTPUtils.getKeyIV(keyIV[0], keyIV[1] + keyIV[2]);
            string post = CryptoUtils.EncryptFromByteToString(Encoding.UTF8.GetBytes(xml), Encoding.ASCII.GetBytes(keys[1]), Encoding.ASCII.GetBytes(keys[0]), CipherMode.CBC, PaddingMode.Zeros);
            ctx.Response.Headers.Add("x-base-string", keyIV[0]);
            ctx.Response.Headers.Add("x-base-rules", keyIV[1] + keyIV[2]);
            ctx.Response.Headers.Add("x-hash", CodLicenzeUtils.getMD5(xml, Encoding.UTF8));
            byte[] dati = Encoding.UTF8.GetBytes(post);
            ctx.Response.ContentType = "text/plain";
            ctx.Response.ContentLength64 = dati.Length;
            ctx.Response.OutputStream.Write(dati, 0, dati.Length);
            ctx.Response.Close();
        }

        private static string Text(string xml, string xpath)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return Text(doc, xpath);
        }

        private static string Text(XmlNode node, string xpath)
        {
            XmlNode n = node.SelectSingleNode(xpath);
            return n == null ? "" : n.InnerText;
        }

        private static string Element(string nome, string valore)
        {
            return "<" + nome + ">" + System.Security.SecurityElement.Escape(valore ?? "") + "</" + nome + ">";
        }
    }
}
