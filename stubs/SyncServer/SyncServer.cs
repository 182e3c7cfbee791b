// STAND-IN: replaces the vendor's sync server (HTTPUtils.URL_SYNC), which cannot be had. It speaks
// HTTPUtils' own protocol (form field "a" or multipart, 3DES keyed by x-base-string/x-base-rules
// through HTTPUtils.getKeyIV, zlib, x-hash MD5, Basic authorization of the customer code), using
// InfoNido.dll's own pieces. Licence activation, validation and web licences always refuse
// (validation answers every licence sent as banned). Update requests answer from the folder
// <data>/aggiornamenti, empty by default: an update N is <N>.xml (<software> rows with nome, ver,
// file; <compatibilita> rows with nome, ver) and its files in <N>/, served with their URL and MD5.
// Uploaded daily sheets are stored under <data>/schede/<serial>/.
//   mono SyncServer.exe [PREFIX] [DATA]   (default http://127.0.0.1:41120/ and ./syncserver)
// Point the programs at it with INFOASILO_URL_SYNC=PREFIX.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;
using InfoNido;

namespace SyncServer
{
    public class SyncServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string prefix;
        public readonly string DataDir;

        public SyncServer(string prefix, string dataDir)
        {
            this.prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            DataDir = dataDir;
            Directory.CreateDirectory(Path.Combine(DataDir, "aggiornamenti"));
            Directory.CreateDirectory(Path.Combine(DataDir, "schede"));
            listener.Prefixes.Add(this.prefix);
        }

        public static void Main(string[] args)
        {
            SyncServer server = new SyncServer(args.Length > 0 ? args[0] : "http://127.0.0.1:41120/",
                args.Length > 1 ? args[1] : Path.Combine(Environment.CurrentDirectory, "syncserver"));
            server.Start();
            Console.WriteLine("SyncServer in ascolto su " + server.prefix + " (dati in " + server.DataDir + ")");
            Thread.Sleep(Timeout.Infinite);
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
            if (req.HttpMethod == "GET")
            {
                ServeFile(ctx);
                return;
            }
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                req.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            string bodyText = Encoding.UTF8.GetString(body);
            string a;
            string[] files = null;
            string contentType = req.ContentType ?? "";
            if (contentType.StartsWith("multipart/form-data"))
            {
                files = MultipartFields(bodyText, contentType.Substring(contentType.IndexOf("boundary=") + 9));
                a = files[0];
            }
            else
            {
                a = HttpUtility.ParseQueryString(bodyText)["a"];
            }

            string xml = Decode(a, req.Headers["x-base-string"], req.Headers["x-base-rules"]);
            if (xml == null || req.Headers["x-hash"] != CodLicenzeUtils.getMD5(xml, Encoding.UTF8))
            {
                Fail(ctx, 400);
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            string cliente = Text(doc, "/richiesta/codici/cliente");
            string seriale = Text(doc, "/richiesta/codici/seriale");
            if (cliente.Length == 0 && seriale.Length >= 7)
                cliente = seriale.Substring(1, 3) + seriale.Substring(5, 2);
            if (req.Headers["Authorization"] != HTTPUtils.genAuthorization(cliente))
            {
                Fail(ctx, 401);
                return;
            }

            string tipo = Text(doc, "/richiesta/codici/reqType");
            StringBuilder risposta = new StringBuilder();
            string status = "OK", mex = "";
            switch (tipo)
            {
                case HTTPUtils.CODE_PING.REQ:
                    break;
                case HTTPUtils.CODE_ATTIVAZIONE.REQ:
                    status = HTTPUtils.CODE_ATTIVAZIONE.STATUS_ERR_SERIALE_NFIND;
                    mex = "Seriale non riconosciuto dal servizio on-line.";
                    break;
                case HTTPUtils.CODE_CONVLICENZE.REQ:
                    // Ogni licenza ricevuta torna bannata: nessuna licenza e' convalidata
                    foreach (XmlNode codici in doc.SelectNodes("/richiesta/licenza/codici"))
                    {
                        risposta.Append("<licenza>");
                        foreach (string campo in new string[] { "seriale", "macchina", "attivazione", "moduli" })
                            risposta.Append(Element(campo, Text(codici, campo)));
                        risposta.Append(Element("bannata", "1") + Element("schedeWeb", "0") + Element("dominio", "") + Element("nome", "") + Element("cpAdmin", ""));
                        risposta.Append("</licenza>");
                    }
                    break;
                case HTTPUtils.CODE_WEBSCHEDELICENSE.REQ:
                case HTTPUtils.CODE_USETHISWEBLICENSE.REQ:
                case HTTPUtils.CODE_FREETHISWEBLICENSE.REQ:
                    status = HTTPUtils.CODE_WEBSCHEDELICENSE.STATUS_NOWEBLICENSE;
                    mex = "Nessuna licenza Web disponibile.";
                    break;
                case HTTPUtils.CODE_RICHIESTAAGG.REQ:
                    string agg = Aggiornamento(Text(doc, "/richiesta/codici/lastAggID"));
                    if (agg == null)
                    {
                        status = HTTPUtils.CODE_RICHIESTAAGG.STATUS_NO_AGG;
                        mex = "Nessun aggiornamento disponibile.";
                    }
                    else
                        risposta.Append(agg);
                    break;
                case HTTPUtils.CODE_SCHEDESYNC.REQ:
                    if (files == null)
                    {
                        Fail(ctx, 400);
                        return;
                    }
                    string dir = Path.Combine(DataDir, "schede", seriale);
                    Directory.CreateDirectory(dir);
                    string stamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    string[] nomi = { "fileAnagrafiche", "fileSchede" };
                    for (int i = 0; i < 2; i++)
                    {
                        if (files[i + 1].Length == 0)
                            continue;
                        string contenuto = Decode(files[i + 1], Text(doc, "/richiesta/codici/baseString" + nomi[i].Substring(4)), Text(doc, "/richiesta/codici/baseRules" + nomi[i].Substring(4)));
                        if (contenuto == null)
                        {
                            status = "Fx01";
                            mex = "File " + nomi[i] + " non leggibile.";
                            continue;
                        }
                        File.WriteAllText(Path.Combine(dir, stamp + "_" + nomi[i] + ".iad"), contenuto);
                    }
                    break;
                default:
                    status = "Rx01";
                    mex = "Richiesta non gestita: " + tipo;
                    break;
            }
            Reply(ctx, "<risposta>" + "<risultato>" + Element("status", status) + Element("mex", mex) + "</risultato>" + risposta + "</risposta>");
        }

        // Aggiornamento successivo a lastAggID: <data>/aggiornamenti/<id>.xml descrive i software
        // (nome, ver, file) e le compatibilita'; i file stanno in <data>/aggiornamenti/<id>/
        private string Aggiornamento(string lastAggID)
        {
            int last;
            int.TryParse(lastAggID, out last);
            int trovato = -1;
            foreach (string f in Directory.GetFiles(Path.Combine(DataDir, "aggiornamenti"), "*.xml"))
            {
                int id;
                if (int.TryParse(Path.GetFileNameWithoutExtension(f), out id) && id > last && (trovato < 0 || id < trovato))
                    trovato = id;
            }
            if (trovato < 0)
                return null;
            XmlDocument desc = new XmlDocument();
            desc.Load(Path.Combine(DataDir, "aggiornamenti", trovato + ".xml"));
            StringBuilder sb = new StringBuilder("<aggiornamento>" + Element("id", trovato.ToString()) + "</aggiornamento>");
            foreach (XmlNode sw in desc.SelectNodes("//software"))
            {
                string file = Text(sw, "file");
                byte[] dati = File.ReadAllBytes(Path.Combine(DataDir, "aggiornamenti", trovato.ToString(), file));
                sb.Append("<software>" + Element("nome", Text(sw, "nome")) + Element("ver", Text(sw, "ver")) +
                    Element("url", prefix + "aggiornamenti/" + trovato + "/" + Uri.EscapeDataString(file)) +
                    Element("hash", CodLicenzeUtils.getMD5(dati)) + "</software>");
            }
            foreach (XmlNode comp in desc.SelectNodes("//compatibilita"))
                sb.Append("<compatibilita>" + Element("nome", Text(comp, "nome")) + Element("ver", Text(comp, "ver")) + "</compatibilita>");
            return sb.ToString();
        }

        private void ServeFile(HttpListenerContext ctx)
        {
            string rel = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
            string path = Path.GetFullPath(Path.Combine(DataDir, rel));
            if (!rel.StartsWith("aggiornamenti/") || !path.StartsWith(Path.GetFullPath(DataDir)) || !File.Exists(path))
            {
                Fail(ctx, 404);
                return;
            }
            byte[] dati = File.ReadAllBytes(path);
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.ContentLength64 = dati.Length;
            ctx.Response.OutputStream.Write(dati, 0, dati.Length);
            ctx.Response.Close();
        }

        // Campi "a", fileAnagrafiche e fileSchede del multipart di HTTPUtils.schedeBimbiSync
        private static string[] MultipartFields(string body, string boundary)
        {
            string[] campi = { "", "", "" };
            string[] nomi = { "name=\"a\"", "name=\"fileAnagrafiche\"", "name=\"fileSchede\"" };
            foreach (string parte in body.Split(new string[] { "--" + boundary }, StringSplitOptions.None))
            {
                int fine = parte.IndexOf("\r\n\r\n");
                if (fine < 0)
                    continue;
                string intestazione = parte.Substring(0, fine);
                string valore = parte.Substring(fine + 4);
                if (valore.EndsWith("\r\n"))
                    valore = valore.Substring(0, valore.Length - 2);
                for (int i = 0; i < nomi.Length; i++)
                    if (intestazione.Contains(nomi[i]))
                        campi[i] = valore;
            }
            return campi;
        }

        private static string Decode(string data, string baseString, string baseRules)
        {
            if (data == null || baseString == null || baseRules == null)
                return null;
            try
            {
                string[] keys = HTTPUtils.getKeyIV(baseString, baseRules);
                byte[] dec = CryptoUtils.DecryptFromStringToByte(data, Encoding.ASCII.GetBytes(keys[1]), Encoding.ASCII.GetBytes(keys[0]), CipherMode.CBC, PaddingMode.Zeros);
                if (dec == null)
                    return null;
                MemoryStream outStream = new MemoryStream();
                zlib.ZOutputStream z = new zlib.ZOutputStream(outStream);
                z.Write(dec, 0, dec.Length);
                z.finish();
                return Encoding.UTF8.GetString(outStream.ToArray());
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
            MemoryStream outStream = new MemoryStream();
            zlib.ZOutputStream z = new zlib.ZOutputStream(outStream, zlib.zlibConst.Z_DEFAULT_COMPRESSION);
            byte[] plain = Encoding.UTF8.GetBytes(xml);
            z.Write(plain, 0, plain.Length);
            z.finish();
            string post = CryptoUtils.EncryptFromByteToString(outStream.ToArray(), Encoding.ASCII.GetBytes(keys[1]), Encoding.ASCII.GetBytes(keys[0]), CipherMode.CBC, PaddingMode.Zeros);

            ctx.Response.Headers.Add("x-base-string", keyIV[0]);
            ctx.Response.Headers.Add("x-base-rules", keyIV[1] + keyIV[2]);
            ctx.Response.Headers.Add("x-hash", CodLicenzeUtils.getMD5(xml, Encoding.UTF8));
            byte[] dati = Encoding.UTF8.GetBytes(post);
            ctx.Response.ContentType = "text/plain";
            ctx.Response.ContentLength64 = dati.Length;
            ctx.Response.OutputStream.Write(dati, 0, dati.Length);
            ctx.Response.Close();
        }

        private static void Fail(HttpListenerContext ctx, int code)
        {
            ctx.Response.StatusCode = code;
            ctx.Response.Close();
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
