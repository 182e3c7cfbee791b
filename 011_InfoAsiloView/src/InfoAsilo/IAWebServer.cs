/*
 * Serves HTTP/1.1 requests from an in-memory copy of a directory tree, and hands requests under
 * the virtual-view prefix to IAViewEngine. Init walks the root folder with ReadRoot, reads every
 * file into rootFile and creates the listener, so it must succeed before Start. Start begins an
 * asynchronous accept loop in which each DoAcceptConnection re-arms the accept and then calls
 * ManageRequest. ManageRequest reads the raw request, parses the method, version and form data,
 * maps the URL to a cached file or to the view engine, and passes the resulting
 * IAServerHTTPResponse to SendResponse, which writes it and closes the socket.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Collections;
using System.Web;
using System.Drawing.Imaging;
using System.Collections.Specialized;
using System.Linq;

/*
 * RFC 2616
 * I valori del protocollo HTTP sono case INSENSISTIVE ma noi trattiamo sempre le stringhe come case sensitive
 */
namespace InfoAsilo
{
    /// <summary>
    /// Webserver HTTP 1.1 - Infoasilo
    /// </summary>
    public class IAWebServer
    {
        /// <summary>
        /// Content-Type values. GetMimeType picks one by file extension, and SendResponse compares
        /// the chosen value with PNG, GIF and JPG to decide the caching headers.
        /// </summary>
        public struct IAServerMimeType
        {
            public static string HTML    = "text/html; charset=UTF-8";          // extension: htm, html
            public static string CSS     = "text/css; charset=UTF-8";           // extension: css
            public static string XML     = "text/xml; charset=UTF-8";           // extension: xml
            public static string JSON    = "application/json; charset=UTF-8";  // extension: none
            public static string TXT     = "text/plain; charset=UTF-8";         // extension: txt
            public static string JS      = "application/x-javascript; charset=UTF-8";    // extension: js
            public static string PNG     = "image/png";                         // extension: png
            public static string GIF     = "image/gif";                         // extension: gif
            public static string JPG     = "image/jpeg";                        // extension: jpg
            public static string DEFAULT = "text/plain; charset=UTF-8";         // extension: none
        }

        /// <summary>
        /// Status-line texts that SendResponse writes after the HTTP version. CODE_405 also makes
        /// SendResponse add an Allow header.
        /// </summary>
        public struct IAServerHTTPStatus
        {
            public static string CODE_200 = "200 OK";
            public static string CODE_201 = "201 Created";
            public static string CODE_202 = "202 Accepted";
            public static string CODE_304 = "304 Not Modified";
            public static string CODE_400 = "400 Bad Request";
            public static string CODE_403 = "403 Forbidden";
            public static string CODE_404 = "404 Not Found";
            public static string CODE_405 = "405 Method Not Allowed";
            public static string CODE_406 = "406 Not Acceptable";
            public static string CODE_500 = "500 Internal Server Error";
        }

        /// <summary>
        /// Response that ManageRequest fills in, or that the view engine returns, and that
        /// SendResponse serializes. customHeaders is written verbatim between the fixed headers, so
        /// each header in it must end with "\r\n".
        /// </summary>
        public struct IAServerHTTPResponse
        {
            public string mime, status;
            public byte[] content;
            public string customHeaders, httpVersion;
            public string allowMethod;
            /// <summary>
            /// The parameter is never read. Calling this constructor instead of using the default
            /// struct gives non-null fields: plain-text MIME, status 500, empty body, HTTP/1.1 and
            /// the Allow list.
            /// </summary>
            public IAServerHTTPResponse(bool empty)
            {
                mime = IAWebServer.IAServerMimeType.TXT;
                status = IAWebServer.IAServerHTTPStatus.CODE_500;
                content = new byte[0];
                customHeaders = "";
                httpVersion = "HTTP/1.1";
                allowMethod = "";
                // Builds "GET, POST, PUT, DELETE, OPTIONS, " from the enum. The Substring below
                // cuts the trailing ", ", which is safe because the enum is never empty.
                foreach (IAServerHTTPMethod mod in Enum.GetValues(typeof(IAServerHTTPMethod)))
                {
                    this.allowMethod += mod.ToString() + ", ";
                }
                this.allowMethod = this.allowMethod.Substring(0, this.allowMethod.Length - 2);
            }
        }

        /// <summary>
        /// One part of a multipart/form-data body. header holds the part's own headers as parsed by
        /// GetHeader, and content holds the raw bytes of the part's body.
        /// </summary>
        public struct IAServerHTTPMultipartFormData
        {
            public NameValueCollection header;
            public byte[] content;

            /// <summary>
            /// The parameter is unused. The constructor only guarantees an empty header collection
            /// and a zero-length body.
            /// </summary>
            public IAServerHTTPMultipartFormData(bool empty)
            {
                this.header = new NameValueCollection();
                this.content = new byte[0];
            }
        }

        /// <summary>
        /// ManageRequest matches the start of the request line against these names, and the
        /// response constructor builds the Allow header from them. A new member therefore becomes
        /// both accepted and advertised.
        /// </summary>
        public enum IAServerHTTPMethod { GET, POST, PUT, DELETE, OPTIONS }

        /// <summary>
        /// Appended to any URL that ends in "/". FindRootFile looks it up like any other path, so
        /// "/docs/" becomes "/docs/index.html".
        /// </summary>
        private static string defaultPage = "index.html";
        /// <summary>
        /// Served with status 404 when the requested path is not among the cached files. Its
        /// leading "/" is added by FindRootFile.
        /// </summary>
        private static string page404 = "404.html";
        /// <summary>
        /// A request is treated as virtual when one of these names starts right after "METHOD /".
        /// The page name after the prefix is then passed on instead of being looked up as a file.
        /// </summary>
        private static string virtualView = "virtual-view";    // virtual view precessed by IAViewEngine
        private static string virtualEdu = "virtual-edu";      // virtual folders for webapp educational program.

        /// <summary>
        /// name is the path relative to the web root, with a leading "/" and forward slashes, as
        /// ReadRoot produces it (for example "/css/site.css"). content holds the whole file as read
        /// during Init.
        /// </summary>
        private struct RootFile
        {
            public string name;
            public byte[] content;
        }

        private TcpListener listener;
        private RootFile[] rootFile;

        /// <summary>
        /// Load all file in root
        /// </summary>
        /// <returns>True = Successfully, False = Error</returns>
        public bool Init(int port, string rootDirectory)
        {
            // ReadRoot fills this stack with relative names. Popping reverses their order, which
            // does not matter because FindRootFile matches by exact name.
            Stack listFile = new Stack();

            if (!this.ReadRoot(listFile, new DirectoryInfo(rootDirectory), ""))
            {
                return false;
            }

            // The array is sized from the count before any pop, so index i stays within bounds for
            // every popped name.
            this.rootFile = new RootFile[listFile.Count];
            int i = 0;
            while (listFile.Count > 0)
            {
                try
                {
                    this.rootFile[i].name = (string)listFile.Pop();
                    // The name already starts with "/". For root "C:\www" and name "/css/a.css",
                    // the path read is "C:\www\/css/a.css". Any read failure ends Init with false,
                    // before a listener exists.
                    this.rootFile[i].content = File.ReadAllBytes(rootDirectory + "\\" + this.rootFile[i].name);
                }
                catch (Exception)
                {
                    return false;
                }
                i++;
            }

            try
            {
                // Listens on every local interface but is not started yet. An out-of-range port
                // throws here and turns into false.
                this.listener = new TcpListener(IPAddress.Any, port);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        
        /// <summary>
        /// If Init did not complete, listener is null, and the resulting exception is caught and
        /// returned as false. Only one accept is queued here; each callback queues the next.
        /// </summary>
        public bool Start()
        {
            try
            {
                this.listener.Start();
                this.listener.BeginAcceptSocket(new AsyncCallback(DoAcceptConnection), listener);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public void Stop()
        {
            try
            {
                // After the stop, the pending accept completes. The EndAcceptSocket and
                // BeginAcceptSocket failures that follow are caught in DoAcceptConnection, so the
                // loop ends quietly.
                this.listener.Stop();
            }
            catch (Exception) { }

            return;
        }

        /// <summary>
        /// Accept request socket
        /// </summary>
        private void DoAcceptConnection(IAsyncResult ar)
        {
            // The state object is the listener that Start or the previous callback passed to
            // BeginAcceptSocket.
            TcpListener tlsn = (TcpListener)ar.AsyncState;
            Socket sock = null;

            try
            {
                sock = tlsn.EndAcceptSocket(ar); // finish the asynchronous operation
            }
            catch (Exception)
            {
                sock = null; // no accept the socket -> return an error
            }

            try
            {
                // Queues the next accept before this request is handled, so further clients can
                // connect while ManageRequest runs on this callback's thread.
                tlsn.BeginAcceptSocket(new AsyncCallback(DoAcceptConnection), tlsn); // accept the next socket
            }
            catch (Exception) { }

            if (sock == null || !sock.Connected)
            {
                return;
            }

            ManageRequest(sock);
        }

        /// <summary>
        /// Handles one connection from start to finish, and every path either sends a response or
        /// closes the socket. The request is kept as an ISO-8859-1 string in which each byte is one
        /// character. This keeps the indexes derived from Content-Length comparable with byte
        /// counts, and lets multipart bodies be turned back into their original bytes.
        /// </summary>
        private void ManageRequest(Socket sock)
        {
            bool error = false; // true if we have an error
            IAServerHTTPMethod method = IAServerHTTPMethod.GET;         // method of request (default GET)
            NameValueCollection requestParams = new NameValueCollection();    // list params of the request
            IAServerHTTPMultipartFormData[] multipartData = new IAServerHTTPMultipartFormData[0];   // list params of the request (POST multipart/form-data)
            // Starts as a 500 plain-text response so that a 405 reply can be sent from it
            // directly.
            IAServerHTTPResponse respParams = new IAServerHTTPResponse(true);

            byte[] m_Buff;
            int m_Byte;
            string buff = "";
            int contLen = 0, httpNum, contLenNum;
            bool isCompleted;

            // Reads until the header block has ended and, when Content-Length is present, the
            // whole body has arrived. The loop also stops on a receive error or when the peer
            // closes the connection.
            do
            {
                try
                {
                    // Receive blocks until some data is there. The buffer is sized to what is
                    // already available, but never below 10 bytes, so an empty queue still allows
                    // a read.
                    m_Buff = new byte[(sock.Available > 10) ? sock.Available : 10]; // min size = 10 bytes
                    m_Byte = sock.Receive(m_Buff);
                    // Zero bytes from Receive means the peer closed the connection.
                    if (m_Byte == 0)
                    {
                        error = true;   // connection closed by the client
                    }
                    buff += Encoding.GetEncoding("ISO-8859-1").GetString(m_Buff, 0, m_Byte);
                }
                catch (Exception) { error = true; }

                isCompleted = true; // Check if received all data
                // Example: if "\r\n\r\n" is found at index 100, the body starts at 104. With
                // "Content-Length: 20", the loop continues until buff.Length reaches 124. Without
                // a Content-Length header, reaching the blank line is enough.
                if ((httpNum = buff.IndexOf("\r\n\r\n")) >= 0)           // if contains the first \r\n\r\n -> prima virgola di HTTP
                {
                    if ((contLenNum = buff.ToLowerInvariant().IndexOf("content-length:")) >= 0)                // if contains Contenet-Lenght field
                    {
                        int fEnd = buff.IndexOf("\r\n", contLenNum);   // this end the content-length field
                        // The offset 15 is the length of "content-length:". Only the text up to
                        // that line's CRLF is parsed, and a non-numeric value leaves the request
                        // treated as complete.
                        if (fEnd >= 0 && Int32.TryParse(buff.Substring(contLenNum + 15, fEnd - contLenNum - 15).Trim(), out contLen))      // convert contenet-length text field to int
                        {
                            // The http request require more byte before HTTP\r\n
                            if ((buff.Length) - (httpNum + 4) < contLen)      // buff.Lenght - index of starint of http content (this position is sett to 0)
                            {
                                isCompleted = false;
                            }
                        }
                    }
                }
                else                // if buffer is uncomplete wait new data
                {
                    isCompleted = false;
                }
            } while (!isCompleted && !error);

            int indexStartHttp = 0;
            if (!error)
            {
                // The version must appear on the first line. For "GET /a HTTP/1.1\r\n...",
                // indexStartHttp is 7 and the next 8 characters "HTTP/1.1" become the response
                // version. indexStartHttp is also used later to cut the URL out of the request
                // line.
                if (!buff.Contains("HTTP") || (indexStartHttp = buff.IndexOf("HTTP")) > buff.IndexOf("\r\n"))   // Response error if the client miss http version
                {
                    error = true;   // HTTP version not correct 
                }
                else
                {
                     respParams.httpVersion = buff.Substring(indexStartHttp, 8);
                }
            }

            // Check the method of the request
            bool isKnownMethod = false;
            foreach (IAServerHTTPMethod mod in Enum.GetValues(typeof(IAServerHTTPMethod)))
            {
                // The comparison is case-sensitive and checks only the start of the buffer. For
                // example, "GET /" selects GET.
                if (!error && buff.Length >= mod.ToString().Length && buff.Substring(0, mod.ToString().Length).CompareTo(mod.ToString()) == 0)
                {
                    method = mod;       // Save known method
                    isKnownMethod = true;
                }
            }
            if (!isKnownMethod)
            {
                // An unknown method gets a 405 response, which SendResponse completes with the
                // Allow header.
                respParams.status = IAServerHTTPStatus.CODE_405;
                SendResponse(sock, method, respParams);
                return;
            }

            // Read the form data of the request
            if (method == IAServerHTTPMethod.POST || method == IAServerHTTPMethod.PUT || method == IAServerHTTPMethod.DELETE)
            {
                try
                {
                    if (buff.ToLowerInvariant().Contains("content-type: application/x-www-form-urlencoded"))           // Normal form data
                    {
                        if ((contLenNum = buff.ToLowerInvariant().IndexOf("content-length:")) >= 0)                    // if contains Contenet-Lenght field
                        {
                            int fEnd = buff.IndexOf("\r\n", contLenNum);   // this end the content-length field
                            if (fEnd >= 0 && Int32.TryParse(buff.Substring(contLenNum + 15, fEnd - contLenNum - 15).Trim(), out contLen))      // convert contenet-length text field to int
                            {
                                if ((httpNum = buff.IndexOf("\r\n\r\n", 0)) > 0)      // if contains the first \r\n\r\n -> prima virgola di HTTP
                                {
                                    // Takes exactly Content-Length characters after the blank line
                                    // and URL-decodes them into name/value pairs. If the buffer is
                                    // shorter than that, Substring throws and the catch below
                                    // marks the request as an error.
                                    requestParams = HttpUtility.ParseQueryString(buff.Substring(httpNum + 4, (contLen)));
                                }
                                else
                                {
                                    error = true;   // missing part of data
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    error = true;   // missing part of data
                }


                try
                {
                    if (buff.ToLowerInvariant().Contains("content-type: multipart/form-data; boundary="))           // http request with multipart-form data
                    {
                        if ((contLenNum = buff.ToLowerInvariant().IndexOf("content-length:")) >= 0)                    // if contains Contenet-Lenght field
                        {
                            int fEnd = buff.IndexOf("\r\n", contLenNum);   // this end the content-length field
                            if (fEnd >= 0 && Int32.TryParse(buff.Substring(contLenNum + 15, fEnd - contLenNum - 15).Trim(), out contLen))      // convert contenet-length text field to int
                            {
                                // The offset 44 is the length of "content-type:
                                // multipart/form-data; boundary=". The boundary runs from there to
                                // the end of that header line.
                                contLenNum = buff.ToLowerInvariant().IndexOf("content-type: multipart/form-data; boundary=", 0) + 44;
                                string boundary = (buff.Substring(contLenNum, buff.IndexOf("\r\n", contLenNum) - contLenNum));      // retrieve the boundary of multipart data
                                if ((httpNum = buff.IndexOf("\r\n\r\n", 0)) > 0)      // if contains the first \r\n\r\n -> prima virgola di HTTP
                                {
                                    httpNum += 4;
                                    // Keeps the body up to the closing "--boundary--" and splits
                                    // it on each "--boundary\r\n". Example: with boundary X and
                                    // body "--X\r\nA: b\r\n\r\nv\r\n--X--", the split yields the
                                    // single part "A: b\r\n\r\nv\r\n". Removing empty entries
                                    // drops the empty text before the first delimiter.
                                    string[] multiparts = buff.Substring(httpNum, buff.IndexOf("--" + boundary + "--", httpNum) - httpNum).Split(new string[] { "--" + boundary + "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
                                    multipartData = new IAServerHTTPMultipartFormData[multiparts.Length];
                                    for (int i = 0; i < multiparts.Length; i++)
                                    {
                                        int contentStart = multiparts[i].IndexOf("\r\n\r\n");
                                        multipartData[i].header = GetHeader(multiparts[i].Substring(0, contentStart));
                                        // Takes the part body after its blank line and drops the
                                        // last two characters, which are the CRLF before the next
                                        // delimiter; "v\r\n" becomes "v". Encoding with ISO-8859-1
                                        // restores the bytes exactly as they were received.
                                        multipartData[i].content = Encoding.GetEncoding("ISO-8859-1").GetBytes(multiparts[i].Substring(contentStart + 4, multiparts[i].Substring(contentStart + 4).Length - 2));
                                    }
                                }
                                else
                                {
                                    error = true;   // missing part of data
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    error = true;   // missing part of data
                }
            }


            // Check error
            if (error)
            {
                try
                {
                    sock.Close();
                }
                catch (Exception) { }
                return;
            }

            // manage query and return the string correct
            string urlRequestNoParams = buff.Substring(0, indexStartHttp - 1);    // trucated the HTTP 1.1/0 string

            // WebServer use \ but in client side we use / (This is use for windows. Certaly this webserver run only on windows).
            urlRequestNoParams = urlRequestNoParams.Replace("\\", "/");

            string virtualPath = "";
            // The offset is the method name plus a space and a slash. For "GET
            // /virtual-view/home", index 5 equals 3 + 2.
            if (urlRequestNoParams.IndexOf(virtualView) == method.ToString().Length + 2)
            {
                virtualPath = virtualView;
            }
            if (urlRequestNoParams.IndexOf(virtualEdu) == method.ToString().Length + 2)
            {
                virtualPath = virtualEdu;
            }
                
            if (virtualPath.Length <= 0)            // if is a virtual path we use an another page for show
            {
                // A URL with no dot anywhere and no trailing slash is treated as a folder. "GET
                // /docs" becomes "GET /docs/" and then, through the next step, "GET
                // /docs/index.html".
                if (urlRequestNoParams.IndexOf(".") < 1 && !urlRequestNoParams.EndsWith("/"))
                {
                    urlRequestNoParams += "/";          // if the request not contains a file and / -> correct the url
                }

                if (urlRequestNoParams.EndsWith("/"))
                {
                    urlRequestNoParams += defaultPage;                  // if the request return directory -> return defaultPage
                }
            }

            // Removes "METHOD " to leave the path, such as "/docs/index.html". The query part
            // after "?" is then cut off for the file lookup.
            string filePath = urlRequestNoParams.Substring(method.ToString().Length + 1);
            string filePathNoParams = filePath;
            int questionPos = filePath.IndexOf("?");
            if (questionPos > 0)
            {
                filePathNoParams = filePath.Substring(0, questionPos);
            }                    

            // Read the request header
            NameValueCollection reqHeader = GetHeader(buff.Substring(buff.IndexOf("\r\n") + 2, buff.IndexOf("\r\n\r\n", buff.IndexOf("\r\n") + 2) - buff.IndexOf("\r\n") + 2));

            // Load error 500 in MIME text (default)
            respParams.content = Encoding.UTF8.GetBytes("Errore interno. Riavviare l'applicazione.");
            // This plain-text 500 reply is sent unchanged when neither the requested file nor the
            // 404 page is cached, and on paths that do not replace it below.
            respParams.status = IAServerHTTPStatus.CODE_500;
            respParams.mime = IAServerMimeType.TXT;


            // If is a programmer request call the correct view
            if (virtualPath.Length > 0)     // if is a virtual-view request use IAViewengine class
            {
                int isRequestQuery = urlRequestNoParams.Substring(method.ToString().Length + 1).IndexOf("?");
                // Parses the URL's query part, starting at its "?", into the parameters given to
                // the view. An empty string yields an empty collection.
                NameValueCollection paramsQuery = HttpUtility.ParseQueryString((isRequestQuery < 0) ? "" : urlRequestNoParams.Substring(method.ToString().Length + 1).Substring(isRequestQuery));
                // Adds the urlencoded form fields. NameValueCollection joins duplicate keys into
                // one comma-separated value.
                paramsQuery.Add(requestParams);     // the form data of the request too
                foreach (IAServerHTTPMultipartFormData part in multipartData)      // and the multipart form data, by their names
                {
                    // Each multipart part is added under the name from its Content-Disposition
                    // header, with its bytes decoded as UTF-8 text. Parts without a quoted name
                    // are skipped.
                    System.Text.RegularExpressions.Match name = System.Text.RegularExpressions.Regex.Match(part.header["Content-Disposition"] ?? "", "; name=\"([^\"]*)\"");
                    if (name.Success) paramsQuery.Add(name.Groups[1].Value, Encoding.UTF8.GetString(part.content));
                }
                // Removes the prefix folder. "/virtual-view/home" gives the page name "home".
                string pageRequest = filePathNoParams.Replace("/" + virtualPath + "/", "");
                if (virtualPath.CompareTo(virtualView) == 0)
                {
                    IAViewEngine view = new IAViewEngine(sock.RemoteEndPoint, method, reqHeader, pageRequest, paramsQuery);
                    view.Proccess();
                    // The engine's Response replaces the whole default response, including its
                    // status, MIME type and body.
                    respParams = view.Response;
                }

            }
            else                            // if is static file request 
            {
                RootFile rootReq;
                bool isRoot = FindRootFile(out rootReq, filePathNoParams);
                // If the exact path is missing, the cached 404 page is tried instead.
                if (isRoot || FindRootFile(out rootReq, page404))
                {
                    // correct file return status 200 OK
                    if (isRoot)
                    {
                        respParams.status = IAServerHTTPStatus.CODE_200;
                        // The extension match is case-sensitive, so ".PNG" gets the default text
                        // MIME type.
                        respParams.mime = GetMimeType(Path.GetExtension(filePathNoParams));
                    }
                    else    // error file return status 404
                    {
                        respParams.status = IAServerHTTPStatus.CODE_404;
                        respParams.mime = GetMimeType(Path.GetExtension(page404));
                    }
                    // apply content
                    respParams.content = rootReq.content;
                }
            }


            SendResponse(sock, method, respParams);      // Send response

        }

        /// <summary>
        /// Writes the headers as one UTF-8 block, followed by the body bytes. Content-Length is
        /// always the byte length of content, and "Connection: close" matches the socket being
        /// closed after this single response.
        /// </summary>
        private void SendResponse(Socket sock, IAServerHTTPMethod reqMethod, IAServerHTTPResponse respParams)
        {

            string tmp = "";
            tmp += respParams.httpVersion + " " + respParams.status + "\r\n"; // send the head of response
            tmp += "Connection: close\r\n";
            tmp += "Date: " + DateTime.Now.ToString("R") + "\r\n";
            tmp += "Server: InfoAsiloServer\r\n";
            tmp += "Content-Type: " + respParams.mime + "\r\n";
            tmp += "Accept-Ranges: bytes\r\n";
            tmp += "Content-Length: " + respParams.content.Length.ToString() + "\r\n";
            tmp += respParams.customHeaders;        // custom header    
            // The Allow header is added only to 405 responses.
            if (respParams.status.CompareTo(IAServerHTTPStatus.CODE_405) == 0)
            {
                tmp += "Allow: " + respParams.allowMethod + "\r\n";
            }

            // Images may be cached for 15 minutes, since 15 × 60 equals the 900 seconds in
            // max-age. Every other type is marked as already expired.
            if (respParams.mime.CompareTo(IAServerMimeType.GIF) == 0 || respParams.mime.CompareTo(IAServerMimeType.PNG) == 0 || respParams.mime.CompareTo(IAServerMimeType.JPG) == 0)
            {
                tmp += "Expires: " + DateTime.Now.AddMinutes(15).ToString("R") + "\r\n";
                tmp += "Cache-Control: max-age=900, must-revalidate\r\n";
            }
            else
            {
                tmp += "Expires: -1\r\n";
                tmp += "Cache-Control: private, max-age=0\r\n";
            }
            // The empty line ends the header block before the body.
            tmp += "\r\n";

            try
            {
                // Send failures are ignored, because the connection is being dropped either way.
                sock.Send(Encoding.UTF8.GetBytes(tmp));
                sock.Send(respParams.content);
                sock.Disconnect(false);
                sock.Close();
            }
            catch (Exception) { }
        }
        
        /// <summary>
        /// Walks the tree depth-first and pushes each file's relative name with "/" separators. At
        /// the top level rootRel is "", giving "/index.html"; inside folder "css" it gives
        /// "/css/site.css". A folder whose files cannot be listed makes the whole walk return
        /// false.
        /// </summary>
        private bool ReadRoot(Stack ret, DirectoryInfo root, string rootRel)
        {
            FileInfo[] fs = null;
            DirectoryInfo[] dirs = null;

            try
            {
                fs = root.GetFiles("*.*");
            }
            catch (Exception) { return false; }
            if (fs != null)
            {
                foreach (FileInfo fInfo in fs)
                {
                    ret.Push(rootRel + "/" + fInfo.Name);         // use UNIX path in HTTP message
                }
                dirs = root.GetDirectories();
                foreach (DirectoryInfo dirInfo in dirs)
                {
                    if (!ReadRoot(ret, dirInfo, rootRel + "/" + dirInfo.Name))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Linear, case-sensitive exact match against the cached names. A name without a leading
        /// slash, such as "404.html", is first turned into "/404.html". When nothing matches, file
        /// is an empty RootFile and the result is false.
        /// </summary>
        private bool FindRootFile(out RootFile file, string path)
        {
            if (!path.StartsWith("/"))
            {
                path = "/" + path;     // added to root 
            }
            file = new RootFile();
            foreach (RootFile file2 in rootFile)
            {
                if (file2.name.CompareTo(path) == 0)
                {
                    file = file2;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ext includes the dot, as Path.GetExtension returns it. Matching is case-sensitive, and
        /// unknown or empty extensions get DEFAULT.
        /// </summary>
        private string GetMimeType(string ext)
        {
            switch (ext)
            {
                case ".htm":
                case ".html":
                    {
                        return IAServerMimeType.HTML;
                    }
                case ".css":
                    {
                        return IAServerMimeType.CSS;
                    }
                case ".xml":
                    {
                        return IAServerMimeType.XML;
                    }
                case ".txt":
                    {
                        return IAServerMimeType.TXT;
                    }
                case ".js":
                    {
                        return IAServerMimeType.JS;
                    }
                case ".png":
                    {
                        return IAServerMimeType.PNG;
                    }
                case ".gif":
                    {
                        return IAServerMimeType.GIF;
                    }
                case ".jpg":
                case ".jpeg":
                    {
                        return IAServerMimeType.JPG;
                    }
            }
            return IAServerMimeType.DEFAULT;
        }

        /// <summary>
        /// Compares every key in full with CompareTo, so the match is case-sensitive even though
        /// NameValueCollection lookups are not.
        /// </summary>
        private static bool ParamExists(string[] coll, string par)
        {
            bool ret = false;
            foreach (string s in coll)
            {
                if (s.CompareTo(par) == 0)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns "" instead of null when the key is absent. A key that differs only in letter
        /// case fails the check and also gives "".
        /// </summary>
        public static string ParamGet(NameValueCollection list, string name)
        {
            if (!ParamExists(list.AllKeys, name))
            {
                return "";
            }
            return list[name];
        }

        /// <summary>
        /// Splits the header text into lines and each line on ": ". Only lines that yield exactly
        /// two pieces are kept, so lines without ": ", such as a request line, are skipped.
        /// Repeated header names are joined by the collection.
        /// </summary>
        private NameValueCollection GetHeader(string header)
        {
            NameValueCollection ris = new NameValueCollection();
            string[] head = header.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string h in head)
            {
                string[] parz = h.Split(new string[] { ": " }, StringSplitOptions.RemoveEmptyEntries);
                if (parz.Length == 2)
                {
                    ris.Add(parz[0], parz[1]);
                }
            }
            return ris;
        }
        public static bool Localhost(System.Net.EndPoint addr)
        {
            bool localhost = false;
            try
            {
                localhost = addr.ToString().Contains("127.0.0.1") || addr.ToString().ToLowerInvariant().Contains("localhost");
            }
            catch (Exception) { }
            return localhost;
        }
    }
}
