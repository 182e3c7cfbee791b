/*
 * Answers the kiosk's HTTP requests: an IAViewEngine is built per request with its end point,
 * headers, function name and arguments, Proccess sends the function name to one handler, and the
 * caller then reads Response. Most handlers connect to the database with the shared static
 * Opzioni, run queries and fill the response with hand-built XML or a photo, and Proccess
 * disconnects afterwards. An adult login returns a password derived by GetPassword from a fresh
 * time-based token made by GetToken. Later child registration, photo, child list and child card
 * requests must send that pair back, and CheckAdulto or RegBimbi accept it for six minutes.
 * Window-control requests only raise static events, and only for requests that
 * IAWebServer.Localhost accepts.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using System.IO;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Net;
using System.Security.Cryptography;
using InfoNido;
using static InfoAsilo.IAWebServer;

namespace InfoAsilo
{
    /// <summary>
    /// One instance serves one request: the request comes in through the constructor, Proccess runs
    /// once, and Response hands back what the chosen handler wrote.
    /// </summary>
    public class IAViewEngine
    {
        private IAServerHTTPMethod reqMethod;
        private NameValueCollection reqHeaders;
        /// <summary>
        /// Selects the handler in Proccess; a name without a case gets a 404.
        /// </summary>
        private String reqFunction;
        /// <summary>
        /// Passed to IAWebServer.Localhost to tell the kiosk window's requests from remote ones;
        /// that test gates the events, quick registration and photo access without credentials.
        /// </summary>
        private EndPoint reqEndPoint;
        /// <summary>
        /// Request arguments, read by name through IAWebServer.ParamGet.
        /// </summary>
        private NameValueCollection reqArgs;

        /// <summary>
        /// Filled in by whichever handler runs, and returned by Response after Proccess.
        /// </summary>
        private IAServerHTTPResponse ret;
        /// <summary>
        /// One database object per request: created here without a connection, opened by
        /// DatabaseConnection in the handlers that need it, and closed at the end of Proccess.
        /// </summary>
        private InfoNidoDB database;

        /// <summary>
        /// Static, so every engine reads the same settings; DatabaseConnection takes its
        /// credentials from here, so they have to be assigned before requests are handled.
        /// </summary>
        public static Opzioni opzioni;

        /// <summary>
        /// Prepended to every hand-built XML reply.
        /// </summary>
        private static String xmlHeader = "<?xml version='1.0' encoding='UTF-8'?>\n";
        /// <summary>
        /// The key is regenerated at each start, so passwords handed out before a restart no longer
        /// verify and clients have to log in again.
        /// </summary>
        private static byte[] chiavePassword = new HMACSHA256().Key;     // random key of this run for the logins' passwords (GetPassword)

        /// <summary>
        /// Settings shared by all engines through the static opzioni field. The flags switch kiosk
        /// features on, the two margins are compared with a child's balance in RegBimbi, and the db
        /// fields feed DatabaseConnection.
        /// </summary>
        public struct Opzioni 
        {
            public string viewID;
            public String keyControlPanel;
            public Boolean stampaSchedaBimbo;
            public tipoLettoreRFID tipoRFID;
            /// <summary>
            /// Lets the RFID card of a 'personale' adult toggle his attendance directly during
            /// login.
            /// </summary>
            public Boolean rfidDipRegVeloce;
            /// <summary>
            /// Lets an RFID login from the local kiosk raise regVeloceGenitori for companions and
            /// for children's cards.
            /// </summary>
            public Boolean rfidGenRegVeloce;
            public Boolean speechActive;
            public Boolean avvisoAntRit;
            /// <summary>
            /// When set, RegBimbi refuses registration once the balance minus bloccoRicaricheMargin
            /// is zero or less.
            /// </summary>
            public Boolean bloccoRicariche;
            public decimal bloccoRicaricheMargin;
            /// <summary>
            /// When set, RegBimbi adds the balance to its reply if it is below
            /// creditoResiduoMargin.
            /// </summary>
            public Boolean creditoResiduo;
            public decimal creditoResiduoMargin;
            public String dbHost;
            public String dbUser;
            public String dbPass;
            public String dbSchema;
        }

        /// <summary>
        /// Static events, raised only for requests that IAWebServer.Localhost accepts and only when
        /// a handler is attached; some pass a string array of request values as the sender, and all
        /// pass null as the event arguments.
        /// </summary>
        public static event EventHandler configWindow;
        public static event EventHandler resizeWindow;
        public static event EventHandler exitProgram;
        public static event EventHandler loginPageShown;
        public static event EventHandler stampaSchedaBimbo;
        public static event EventHandler regVeloceGenitori;
        public static event EventHandler rfidButtonPressed;
        public static event EventHandler speechMex;
        public static event EventHandler guideShow;

        /// <summary>
        /// Only stores the request and prepares the response and a database object without
        /// connecting; nothing runs until Proccess.
        /// </summary>
        public IAViewEngine(EndPoint endPoint, IAServerHTTPMethod method, NameValueCollection headers, String function, NameValueCollection args)
        {
            this.reqEndPoint = endPoint;
            this.reqMethod = method;
            this.reqHeaders = headers;
            this.reqFunction = function;
            this.reqArgs = args;
            
            database = new InfoNidoDB();
            ret = new IAServerHTTPResponse(true);
        }

        /// <summary>
        /// Runs exactly one handler, chosen by the request's function name. A handler that fails to
        /// connect returns early and leaves the response as its constructor made it. Disconnect
        /// runs after the switch, including the 404 case, where no connection was opened.
        /// </summary>
        public void Proccess()
        {
            switch (reqFunction)
            {

                case "loadBanner.xml":
                    LoadBanner();
                    break;
                case "refreshClock.xml":
                    RefreshClock();
                    break;
                case "loginAndRegAdulti.xml":
                    LoginAndRegAdulti();
                    break;
                case "regBimbi.xml":
                    RegBimbi();
                    break;
                case "schedaBimbo.xml":
                    SchedaBimbo();
                    break;
                case "fotoAdulto.jpg":
                    FotoAdulto();
                    break;
                case "fotoBimbo.jpg":
                    FotoBimbo();
                    break;
                case "elencoBimbi.xml":
                    ElencoBimbi();
                    break;
                case "config.xml":
                    ConfigWindow();
                    break;
                case "exitProgram.xml":
                    ExitProgram();
                    break;
                case "resizeWindow.xml":
                    ResizeWindow();
                    break;
                case "loginPageShown.xml":
                    LoginPageShown();
                    break;
                case "stampaSchedaBimbo.xml":
                    StampaSchedaBimbo();
                    break;
                case "rfidButtonPressed.xml":
                    RFIDButtonPressed();
                    break;
                case "guideShow.xml":
                    GuideShow();
                    break;
                case "speechMex.xml":
                    SpeechMex();
                    break;                
                default:
                    ret.status = IAServerHTTPStatus.CODE_404;
                    break;
            }

            database.Disconnect();
        }

        public IAServerHTTPResponse Response { get { return ret; } }

        /// <summary>
        /// Opens the per-request connection with the shared options; on false, the calling handler
        /// returns without touching the response.
        /// </summary>
        private bool DatabaseConnection()
        {
            return database.Connect(opzioni.dbHost, opzioni.dbUser, opzioni.dbPass, opzioni.dbSchema);
        }

        /// <summary>
        /// Writes the DataSet as unindented UTF-8 XML into memory and returns the bytes. The
        /// DataSet's name becomes the root element, and each table's name becomes the element
        /// around each of its rows.
        /// </summary>
        private static byte[] DataSetToXMLByte(DataSet ds)
        {
            MemoryStream str = new MemoryStream();
            System.Xml.XmlWriterSettings sets = new System.Xml.XmlWriterSettings();
            sets.Indent = false;
            sets.Encoding = Encoding.UTF8;
            System.Xml.XmlWriter wri = System.Xml.XmlWriter.Create(str, sets);
            ds.WriteXml(wri);
            byte[] buf = str.ToArray();
            wri.Close();
            str.Close();
            return buf;
        }

        /// <summary>
        /// Same serialization as DataSetToXMLByte, decoded back into a string.
        /// </summary>
        private static String DataSetToXMLString(DataSet ds)
        {
            return UTF8Encoding.UTF8.GetString(DataSetToXMLByte(ds));
        }

        /// <summary>
        /// Sends the active banner lines as XML and falls back to a fixed two-line banner when none
        /// is active.
        /// </summary>
        private void LoadBanner()
        {
            if (!DatabaseConnection()) return;

            DataTable bannerTable = PreferenzeUtils.getBanner(TipoBanner.CallaRio, database);
            DataTable bannerEsito = PreferenzeUtils.bannerAttivi(bannerTable, database);

            // drop useless content (save space)
            for (int i = bannerEsito.Columns.Count - 1; i >= 0; i--)
                if (!bannerEsito.Columns[i].ColumnName.Contains("riga"))
                    bannerEsito.Columns.RemoveAt(i);

            // Columns were removed from the last index down, so each RemoveAt leaves the indices
            // still to be visited unchanged. The fallback row's two strings fill the remaining
            // columns in order.
            if (bannerEsito.Rows.Count <= 0)
                bannerEsito.Rows.Add(new string[] { "InfoAsilo", "il software per le scuole dell'infanzia" });

            // The name 'response' becomes the root element, and 'banner' becomes the element
            // around each row.
            DataSet ret = new DataSet("response");
            bannerEsito.TableName = "banner";
            ret.Tables.Add(bannerEsito);

            this.ret.content = DataSetToXMLByte(ret);
            this.ret.status = IAServerHTTPStatus.CODE_200;
            this.ret.mime = IAServerMimeType.XML;
        }

        /// <summary>
        /// Replies with the hours, minutes and seconds from database.getCurrentTime as two-digit
        /// fields, or with all zeros when it returns null. The 24-hour 'HH' format gives 15 rather
        /// than 03 for mid-afternoon.
        /// </summary>
        private void RefreshClock()
        {
            if (!DatabaseConnection()) return;

            String xml = xmlHeader;

            Object fullTime = database.getCurrentTime();
            if (fullTime != null)
            {
                DateTime currentTime = (DateTime)fullTime;
                xml += "<response>" +
                    "<h>" + currentTime.ToString("HH") + "</h>" +
                    "<m>" + currentTime.ToString("mm") + "</m>" +
                    "<s>" + currentTime.ToString("ss") + "</s>" +
                    "</response>";
            }
            else xml += @"<response><h>00</h><m>00</m><s>00</s></response>";
            
            ret.content = Encoding.UTF8.GetBytes(xml);
            ret.status = IAServerHTTPStatus.CODE_200;
            ret.mime = IAServerMimeType.XML;
        }

        /// <summary>
        /// Identifies a person by username and password ('code'), by RFID card ('rfid') or by a
        /// repeated staff login ('regPersonale', with id, derived password and token), then builds
        /// the XML the login page acts on. An adult gets a fresh token and the derived password
        /// that later requests must send back. Depending on options, the login may also toggle
        /// staff attendance or raise quick registration.
        /// </summary>
        private void LoginAndRegAdulti()
        {
            if (!DatabaseConnection()) return;

            String method = IAWebServer.ParamGet(reqArgs, "method");
            String arg1 = IAWebServer.ParamGet(reqArgs, "code1");
            String arg2 = IAWebServer.ParamGet(reqArgs, "code2");
            String arg3 = IAWebServer.ParamGet(reqArgs, "code3");

            // preset result
            String xml = xmlHeader;
            // Every reply, failed ones included, starts by echoing the method.
            String retStr = "<response><method>"+method+"</method>";
            // Preset to a header-only 500, so an unknown method, which returns below, yields an
            // error instead of a login result.
            ret.content = Encoding.UTF8.GetBytes(xml);
            ret.status = IAServerHTTPStatus.CODE_500;
            ret.mime = IAServerMimeType.XML;

            // work vars
            String tessToRequest = "None";
            // esito holds the matched ID; tessToRequest stays 'None' when nothing matched, and
            // that later gives <esito>0</esito>.
            String esito = "";
            String esitoHash = "";
            String nome = "";
            String nomeCognome = "";
            String saluto = "";
            bool presente = false;
            bool birthday = false;
            String esitoFalse = "";

            // find combination
            MySqlCommand cmd;
            // Stays null when the chosen method's arguments are empty, which is then treated like
            // no match.
            InfoNidoResult esitoQuery = null;
            if (method == "code")
            {
                // The given password is compared directly with the stored password column.
                if (arg1.Length > 0 && arg2.Length > 0) // username+password
                {
                    cmd = new MySqlCommand("SELECT 'Adulto' AS tipo, a.ID, a.nome, a.cognome, a.dataNascita, " +
                                    "NOW() AS dataAtt, a.password " +
                                    "FROM adulti a WHERE a.username=?user AND a.password=?pass");
                    cmd.Parameters.AddWithValue("?user", arg1);
                    cmd.Parameters.AddWithValue("?pass", arg2);
                    esitoQuery = database.getResult(cmd);
                }
            }
            else if (method == "rfid")
            {
                if (arg1.Length > 0) // rfid
                {
                    // A card may belong to an adult or to a child. Both tables are left-joined,
                    // and each field comes from the adult when one is linked, else from the child,
                    // with tipo telling which. A child gets an empty password, and an unknown code
                    // gives no row.
                    cmd = new MySqlCommand("SELECT NOW() AS dataAtt, " +
                                      "IF(a.id IS NULL, 'Bambino', 'Adulto') AS tipo, " +
                                      "IF(a.id IS NULL, b.id, a.id) AS id, " +
                                      "IF(a.id IS NULL, b.nome, a.nome) AS nome, " +
                                      "IF(a.id IS NULL, b.cognome, a.cognome) AS cognome, " +
                                      "CAST(IF(a.id IS NULL, b.dataNascita, a.dataNascita) AS DATE) AS dataNascita, " +
                                      "IF(a.id IS NULL, '', a.password) AS password " +
                                      "FROM rfid AS r LEFT JOIN adulti AS a ON r.adultoId=a.Id " +
                                      "LEFT JOIN bimbi AS b ON r.bimboId=b.Id WHERE r.codice=?code");
                    cmd.Parameters.AddWithValue("?code", arg1);
                    esitoQuery = database.getResult(cmd);
                }
            }
            else if (method == "regPersonale")
            {
                // Here code1 is the adult id, code2 the password derived at an earlier login and
                // code3 that login's token, not the stored password.
                if (arg1.Length > 0 && arg2.Length > 0 && arg3.Length > 0) // username+password+token
                {
                    cmd = new MySqlCommand("SELECT 'Adulto' AS tipo, a.ID, a.nome, a.cognome, a.dataNascita, " +
                                   "NOW() AS dataAtt, a.password " +
                                   "FROM adulti a WHERE a.ID=?adultoId");
                    cmd.Parameters.AddWithValue("?adultoId", arg1);
                    esitoQuery = database.getResult(cmd);
                    // The derived password is recomputed from the stored one and the sent token. A
                    // mismatch, or a token that fails CheckToken, replaces the matched row with a
                    // new InfoNidoResult.
                    if ((esitoQuery.dataTable.Rows.Count > 0) && 
                        (GetPassword(arg1, esitoQuery.dataTable.Rows[0]["password"].ToString(), arg3).CompareTo(arg2) != 0)) // password check
                        esitoQuery = new InfoNidoResult();
                    if (!CheckToken(arg3)) // token check
                        esitoQuery = new InfoNidoResult();
                }
            }
            else return;

            // if result
            if (esitoQuery != null && esitoQuery.dataTable.Rows.Count > 0)
            {
                // The rfid query aliases the column as lowercase id; DataRow lookup by name falls
                // back to a case-insensitive match, so "ID" still finds it.
                tessToRequest = esitoQuery.dataTable.Rows[0]["tipo"].ToString();
                esito = esitoQuery.dataTable.Rows[0]["ID"].ToString();
                if (tessToRequest.CompareTo("Adulto") == 0) // elaborate more if adulto
                {
                    nome = esitoQuery.dataTable.Rows[0]["nome"].ToString();
                    nomeCognome = esitoQuery.dataTable.Rows[0]["nome"].ToString() + " " + esitoQuery.dataTable.Rows[0]["cognome"].ToString();
                    esitoHash = esitoQuery.dataTable.Rows[0]["password"].ToString();
                    // dataAtt is the query's NOW(), so the greeting and the birthday check use the
                    // database's clock.
                    DateTime attuale = Convert.ToDateTime(esitoQuery.dataTable.Rows[0]["dataAtt"].ToString());
                    // Before 14:00 gives 'Buongiorno': 13:59 still greets 'Buongiorno', and 14:00
                    // greets 'Buonasera'.
                    saluto = attuale.Hour < 14 ? "Buongiorno" : "Buonasera";
                    // Only month and day are compared, so the flag comes up every year on that
                    // day; a null birth date skips the check.
                    if (!(esitoQuery.dataTable.Rows[0]["dataNascita"] is DBNull))
                    {
                        DateTime birthd = (DateTime)esitoQuery.dataTable.Rows[0]["dataNascita"];
                        if ((attuale.Month == birthd.Month) && (attuale.Day == birthd.Day))
                            birthday = true;
                    }
                }
            }

            // Quick registration needs all four conditions: a local request, the rfidGenRegVeloce
            // option, an attached handler and an RFID login.
            bool regVeloceAttivo = IAWebServer.Localhost(reqEndPoint) && opzioni.rfidGenRegVeloce && regVeloceGenitori != null && method.CompareTo("rfid") == 0;

            if (tessToRequest.CompareTo("Adulto") == 0)
            {
                retStr += "<id>" + esito + "</id>";
                // Each adult login gets a new token. The password sent back is the HMAC of id,
                // stored password and this token, so the pair only verifies together and only
                // within CheckToken's six minutes.
                String token = GetToken();
                retStr += "<password>" + GetPassword(esito, esitoHash, token) + "</password>";
                retStr += "<token>" + token + "</token>";
                String tipoAdulto = AdultiUtils.getTipoAdulto(esito, database);
                retStr += "<tipo>" + tipoAdulto + "</tipo>";
                retStr += "<nome>" + nome + "</nome>";
                retStr += "<nomeCognome>" + nomeCognome + "</nomeCognome>";
                retStr += "<saluto>" + saluto + "</saluto>";
                if (birthday)
                {
                    // The birthday flag is withheld for 'regPersonale', which repeats an earlier
                    // login.
                    if ((method.CompareTo("rfid") == 0) || (method.CompareTo("code") == 0))
                        retStr += "<birthday>1</birthday>";
                }
                // Attendance is only tracked for the two staff types; other adults get the literal
                // text null.
                if (tipoAdulto.CompareTo("personale") == 0 || tipoAdulto.CompareTo("accoPersonale") == 0)
                {
                    presente = DBUtils.IsAdultoPres(esito, database);
                    retStr += "<presente>" + ((presente) ? "1" : "0") + "</presente>";
                }
                else retStr += "<presente>null</presente>";
                // Staff attendance is toggled for a 'personale' RFID login when rfidDipRegVeloce
                // is on, and always for 'regPersonale'. The second argument is '0' for a present
                // adult and '1' for an absent one, and a null result is reported as 'err'.
                if ((tipoAdulto.CompareTo("personale") == 0 && method.CompareTo("rfid") == 0 && opzioni.rfidDipRegVeloce) ||
                    (method.CompareTo("regPersonale") == 0))
                {
                    String learsito = AdultiUtils.registrazionePersonale(esito, (presente) ? "0" : "1", database);
                    retStr += "<regDipendente>" + ((learsito == null) ? "err" : learsito) + "</regDipendente>";
                }
                // The sender is a string array of type and ID, with no event arguments.
                if (regVeloceAttivo && (tipoAdulto.CompareTo("accoPersonale") == 0 || tipoAdulto.CompareTo("accompagnatore") == 0)) //accompagnatore o personale ma NON dipendente (le pulizie non hanno genitori...)
                {
                    regVeloceGenitori.Invoke(new string[] { tessToRequest, esito }, null);
                    retStr += "<regVeloceGenitori>1</regVeloceGenitori>";
                }
            }

            else if(tessToRequest.CompareTo("Bambino") == 0)
            {
                // A child's card is only accepted for quick registration; otherwise the reply
                // carries a message and esito 0.
                if (regVeloceAttivo)
                {
                    regVeloceGenitori.Invoke(new string[] { tessToRequest, esito }, null);
                    retStr += "<regVeloceGenitori>1</regVeloceGenitori>";
                }
                else esitoFalse = "Tessera associata ad un bambino. Funzionalità non disponibile.";
            }

            // Success is 1 for any matched adult, or for a child card that raised quick
            // registration; 'None' and other child cases give 0.
            retStr += "<esito>" +
                ((tessToRequest.CompareTo("Adulto") == 0 || (tessToRequest.CompareTo("Bambino") == 0 && regVeloceAttivo != false)) ? "1" : "0")
                + "</esito>";
            retStr += (esitoFalse.Length > 0) ? "<esitoFalseMex>" + esitoFalse + "</esitoFalseMex>" : "";
            retStr += "</response>";

            ret.content = Encoding.UTF8.GetBytes(xml + retStr);
            ret.status = IAServerHTTPStatus.CODE_200;
            ret.mime = IAServerMimeType.XML;
        }

        /// <summary>
        /// Toggles a child's attendance for an adult who passes the password and token check,
        /// unless recharges are blocked. Whether or not registration happens, the reply carries
        /// esito, the blocking flag, the child id and the name.
        /// </summary>
        private void RegBimbi()
        {
            if (!DatabaseConnection()) return;

            String adultoId = IAWebServer.ParamGet(reqArgs, "adultoId");
            String pass = IAWebServer.ParamGet(reqArgs, "password");
            String token = IAWebServer.ParamGet(reqArgs, "token");
            String bimboId = IAWebServer.ParamGet(reqArgs, "bimboId");

            String xml = xmlHeader;
            ret.content = Encoding.UTF8.GetBytes(xml);
            ret.status = IAServerHTTPStatus.CODE_500;
            ret.mime = IAServerMimeType.XML;

            String retStr = "<response>";

            decimal[] saldoModulo = new decimal[2];
            bool bloccoRicariche = false;
            bool permitted = true;

            // verifica password e token
            MySqlCommand cmd = new MySqlCommand("SELECT a.ID, a.password, NOW() AS dataAtt FROM adulti a WHERE a.ID=?adultoId");
            cmd.Parameters.AddWithValue("?adultoId", adultoId);
            InfoNidoResult esitoQuery = database.getResult(cmd);
            // Exactly one adult row is required. The password and token checks match CheckAdulto,
            // but this query also returns NOW() as dataAtt for the balance calculations.
            if (esitoQuery.dataTable.Rows.Count == 1)
            {
                if (GetPassword(adultoId, esitoQuery.dataTable.Rows[0]["password"].ToString(), token).CompareTo(pass) != 0) permitted = false;
                if (!CheckToken(token)) permitted = false;

                // The balance is computed even when the password fails, so bloccoRicariche in the
                // reply reflects the child regardless of the credentials.
                saldoModulo[0] = RicaricheUtils.getSaldoModulo(bimboId, false, Convert.ToDateTime(esitoQuery.dataTable.Rows[0]["dataAtt"].ToString()), database);
                // Blocked when balance minus margin is zero or less: a balance of 5 with a margin
                // of 5 gives 0 and blocks, while 5.01 does not.
                bloccoRicariche = (opzioni.bloccoRicariche && (saldoModulo[0] - opzioni.bloccoRicaricheMargin) <= 0);
                permitted = permitted && !bloccoRicariche;
            }
            else permitted = false;

            if (permitted)
            {
                // The registration gets '0' when the child is present and '1' when absent; a null
                // result turns the reply into esito 0.
                Boolean presente = DBUtils.IsBimboPres(bimboId, database);
                String[] learsito = BambiniUtils.registrazioneBimbo(database, adultoId, bimboId, (presente) ? "0" : "1");
                if (learsito == null)
                {
                    permitted = false;
                }
                else
                {
                    retStr += "<presente>" + ((presente) ? "1" : "0") + "</presente>";
                    // learsito[0] goes into orario; learsito[1] goes into antRit only when
                    // avvisoAntRit is on, otherwise '0' is sent.
                    retStr += "<orario>" + learsito[0] + "</orario>";
                    retStr += "<antRit>" + ((opzioni.avvisoAntRit) ? learsito[1] : "0") + "</antRit>";
                    if (opzioni.creditoResiduo)
                    {
                        // The array form is used here: element 0 is compared and element 1 is what
                        // gets shown. A value of decimal.MaxValue in element 0 never shows a
                        // balance.
                        saldoModulo = RicaricheUtils.getSaldoModulo_Array(bimboId, true, Convert.ToDateTime(esitoQuery.dataTable.Rows[0]["dataAtt"].ToString()), database);
                        if (saldoModulo[0] < decimal.MaxValue && saldoModulo[0] < opzioni.creditoResiduoMargin)
                            retStr += "<saldo>" + saldoModulo[1].ToString() + "</saldo>";
                    }
                    DataTable tabEros = BambiniUtils.GetServiziAutoErog(database, new String[] { bimboId });
                    // A margin of -1 is passed for each option that is off.
                    String[] learsito2 = BambiniUtils.RefreshServiziAutoErogPres(database, tabEros, bimboId, Convert.ToDateTime(esitoQuery.dataTable.Rows[0]["dataAtt"].ToString()), null,
                        (opzioni.bloccoRicariche) ? opzioni.bloccoRicaricheMargin : -1, 
                        (opzioni.creditoResiduo) ? opzioni.creditoResiduoMargin : -1);
                    // Only learsito2[1] is used, and only when it is not empty.
                    if (learsito2[1].Length > 0)
                        retStr += "<autoErogPres>" + learsito2[1] + "</autoErogPres>";
                }
            }

            // These four fields are written whether or not registration happened.
            retStr += "<esito>" + ((permitted) ? "1" : "0") + "</esito>";
            retStr += "<bloccoRicariche>" + ((bloccoRicariche) ? "1" : "0") + "</bloccoRicariche>";
            retStr += "<bimboId>" + bimboId + "</bimboId>";
            retStr += "<nome>" + (BambiniUtils.getNomeBimbo(bimboId, database) ?? "") + "</nome>";

            retStr += "</response>";

            ret.content = Encoding.UTF8.GetBytes(xml + retStr);
            ret.status = IAServerHTTPStatus.CODE_200;
            ret.mime = IAServerMimeType.XML;
        }

        /// <summary>
        /// Returns an adult's stored JPEG photo. Local requests need no credentials; others must
        /// carry the password and token of that same adult. A missing row or a null photo leaves an
        /// empty 500 reply.
        /// </summary>
        private void FotoAdulto()
        {
            if (!DatabaseConnection()) return;

            String id = IAWebServer.ParamGet(reqArgs, "id");

            ret.content = new byte[0];
            ret.status = IAServerHTTPStatus.CODE_500;
            ret.mime = IAServerMimeType.JPG;

            if (!IAWebServer.Localhost(reqEndPoint) && !CheckAdulto(id, null)) // the kiosk window (its quick registration messages), or the adult himself
            {
                ret.status = IAServerHTTPStatus.CODE_403;
                return;
            }

            MySqlCommand cmd = new MySqlCommand("SELECT foto FROM adulti WHERE ID=?ID");
            cmd.Parameters.AddWithValue("?ID", id);
            InfoNidoResult esitoQuery = database.getResult(cmd);

            if ((esitoQuery.dataTable.Rows.Count == 0) || (esitoQuery.dataTable.Rows[0].IsNull("foto")))
                return;

            ret.content = (Byte[])esitoQuery.dataTable.Rows[0]["foto"];
            ret.status = IAServerHTTPStatus.CODE_200;
            ret.mime = IAServerMimeType.JPG;
        }

        /// <summary>
        /// Works like FotoAdulto for a child, but a remote request names the adult in adultoId, and
        /// CheckAdulto also requires the child to be one of that adult's children.
        /// </summary>
        private void FotoBimbo()
        {
            if (!DatabaseConnection()) return;

            String id = IAWebServer.ParamGet(reqArgs, "id");

            ret.content = new byte[0];
            ret.status = IAServerHTTPStatus.CODE_500;
            ret.mime = IAServerMimeType.JPG;

            if (!IAWebServer.Localhost(reqEndPoint) && !CheckAdulto(IAWebServer.ParamGet(reqArgs, "adultoId"), id)) // the kiosk window (its quick registration messages), or an adult of the child
            {
                ret.status = IAServerHTTPStatus.CODE_403;
                return;
            }

            MySqlCommand cmd = new MySqlCommand("SELECT foto FROM bimbi WHERE ID=?ID");
            cmd.Parameters.AddWithValue("?ID", id);
            InfoNidoResult esitoQuery = database.getResult(cmd);

            if ((esitoQuery.dataTable.Rows.Count == 0) || (esitoQuery.dataTable.Rows[0].IsNull("foto")))
                return;

            ret.content = (Byte[])esitoQuery.dataTable.Rows[0]["foto"];
            ret.status = IAServerHTTPStatus.CODE_200;
            ret.mime = IAServerMimeType.JPG;
        }

        /// <summary>
        /// Lists an authenticated adult's children as id, full name and presence, keeping only
        /// those for which getSezioneCurrent returns a value; presence is queried once per child.
        /// </summary>
        private void ElencoBimbi()
        {
            if (!DatabaseConnection()) return;

            string adultoId = IAWebServer.ParamGet(reqArgs, "id");

            String xml = xmlHeader;
            ret.content = Encoding.UTF8.GetBytes(xml);
            ret.status = IAServerHTTPStatus.CODE_500;
            ret.mime = IAServerMimeType.XML;

            // There is no local-request exception here, so even the kiosk window must send
            // password and token.
            if (!CheckAdulto(adultoId, null))
            {
                ret.status = IAServerHTTPStatus.CODE_403;
                return;
            }

            DataTable table = DBUtils.BimbiOfAdulto(adultoId, database);

            // keep only open kids
            for (int i = table.Rows.Count - 1; i >= 0; i--) 
                if (BambiniUtils.getSezioneCurrent(table.Rows[i]["ID"].ToString(), database) == null)
                    table.Rows.RemoveAt(i);

            // Rows were removed from the last index down, so RemoveAt never shifts a row still to
            // be checked.
            String retStr = "<response>";
            foreach (DataRow row in table.Rows)
            {
                retStr += "<bimbo>";
                retStr += "<id>" + row["ID"].ToString() + "</id>";
                retStr += "<nome>" + row["nome"].ToString() + " " + row["cognome"].ToString() + "</nome>";
                retStr += "<presente>" + ((DBUtils.IsBimboPres(row["ID"].ToString(), database)) ? "1" : "0") + "</presente>";
                retStr += "</bimbo>";
            }
            retStr += "</response>";

            ret.content = Encoding.UTF8.GetBytes(xml + retStr);
            ret.status = IAServerHTTPStatus.CODE_200;
            ret.mime = IAServerMimeType.XML;
        }

        /// <summary>
        /// Builds a child's card for one day. The date argument is split on '-' and read as day,
        /// month and year; any count of parts other than three keeps getCurrentForcedTime. When
        /// CheckAdulto fails or schedaBimboView returns null, the reply is still a 200 with empty
        /// text and esito 0.
        /// </summary>
        private void SchedaBimbo()
        {
            if (!DatabaseConnection()) return;

            String bimboId = IAWebServer.ParamGet(reqArgs, "bimboId");
            String loggedAdulto = IAWebServer.ParamGet(reqArgs, "adultoId");
            String date = IAWebServer.ParamGet(reqArgs, "date");

            String xml = xmlHeader;
            ret.content = Encoding.UTF8.GetBytes(xml);
            ret.status = IAServerHTTPStatus.CODE_500;
            ret.mime = IAServerMimeType.XML;

            String retStr = "<response>";

            DateTime ciaoDate = database.getCurrentForcedTime();
            if (date.Length > 0)
            {
                // Empty parts are dropped, so '1--2-3' still yields three parts.
                String[] sep = date.Split(new String[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                if (sep.Length == 3)
                    ciaoDate = new DateTime(int.Parse(sep[2]), int.Parse(sep[1]), int.Parse(sep[0]));
            }

            retStr += "<day>" + ciaoDate.Day.ToString() + "</day>";
            retStr += "<month>" + ciaoDate.Month.ToString() + "</month>";
            retStr += "<year>" + ciaoDate.Year.ToString() + "</year>";

            String schedaBimboView = CheckAdulto(loggedAdulto, bimboId) ? SchedeUtils.schedaBimboView(database, bimboId, loggedAdulto, ciaoDate, false) : null;
            retStr += "<testo>" + (schedaBimboView == null ? "" : schedaBimboView) + "</testo>";
            retStr += "<esito>" + ((schedaBimboView == null) ? "0" : "1") + "</esito>";

            retStr += "</response>";

            ret.content = Encoding.UTF8.GetBytes(xml + retStr);
            ret.status = IAServerHTTPStatus.CODE_200;
            ret.mime = IAServerMimeType.XML;
        }

        /// <summary>
        /// Raises configWindow for a local request with an attached handler. The reply is 'OK'
        /// either way, so the caller cannot tell whether the event ran, and the same holds for the
        /// other window handlers below.
        /// </summary>
        private void ConfigWindow()
        {
            if (IAWebServer.Localhost(reqEndPoint) && configWindow != null)
                configWindow.Invoke(null, null);

            ret.content = Encoding.UTF8.GetBytes("OK");
            ret.status = IAServerHTTPStatus.CODE_200;
            ret.mime = IAServerMimeType.TXT;
        }

        private void ExitProgram()
        {
            if (IAWebServer.Localhost(reqEndPoint) && exitProgram != null)
                exitProgram.Invoke(null, null);

            ret.content = Encoding.UTF8.GetBytes("OK");
            ret.status = IAServerHTTPStatus.CODE_200;
            ret.mime = IAServerMimeType.TXT;
        }

        private void ResizeWindow()
        {
            if (IAWebServer.Localhost(reqEndPoint) && resizeWindow != null)
                resizeWindow.Invoke(null, null);

            ret.content = Encoding.UTF8.GetBytes("OK");
            ret.status = IAServerHTTPStatus.CODE_200;
            ret.mime = IAServerMimeType.TXT;
        }

        private void LoginPageShown()
        {
            if (IAWebServer.Localhost(reqEndPoint) && loginPageShown != null)
                loginPageShown.Invoke(null, null);

            ret.content = Encoding.UTF8.GetBytes("OK");
            ret.status = IAServerHTTPStatus.CODE_200;
            ret.mime = IAServerMimeType.TXT;
        }

        /// <summary>
        /// Raises stampaSchedaBimbo with child id, adult id and date as a string array sender, only
        /// for a local request with all three arguments non-empty; it never opens the database.
        /// </summary>
        private void StampaSchedaBimbo()
        {
            String bimboId = IAWebServer.ParamGet(reqArgs, "bimboId");
            String adultoId = IAWebServer.ParamGet(reqArgs, "adultoId");
            String data = IAWebServer.ParamGet(reqArgs, "data");

            if (IAWebServer.Localhost(reqEndPoint) && bimboId.Length > 0 && adultoId.Length > 0 && data.Length > 0 && stampaSchedaBimbo != null)
                stampaSchedaBimbo.Invoke(new string[] { bimboId, adultoId, data }, null);

            ret.content = Encoding.UTF8.GetBytes("OK");
            ret.status = IAServerHTTPStatus.CODE_200;
            ret.mime = IAServerMimeType.TXT;
        }

        private void RFIDButtonPressed()
        {
            if (IAWebServer.Localhost(reqEndPoint) && rfidButtonPressed != null)
                rfidButtonPressed.Invoke(null, null);

            ret.content = Encoding.UTF8.GetBytes("OK");
            ret.status = IAServerHTTPStatus.CODE_200;
            ret.mime = IAServerMimeType.TXT;
        }

        private void GuideShow()
        {
            if (IAWebServer.Localhost(reqEndPoint) && guideShow != null)
                guideShow.Invoke(null, null);

            ret.content = Encoding.UTF8.GetBytes("OK");
            ret.status = IAServerHTTPStatus.CODE_200;
            ret.mime = IAServerMimeType.TXT;
        }

        private void SpeechMex()
        {
            // A missing changeVoice becomes '0'; the message is passed on only when speechActive
            // is set, the request is local and a handler is attached.
            String changeVoice = IAWebServer.ParamGet(reqArgs, "changeVoice");
            String mex = IAWebServer.ParamGet(reqArgs, "mex");

            if (changeVoice.Length <= 0) changeVoice = "0";

            if (IAWebServer.Localhost(reqEndPoint) && opzioni.speechActive && speechMex != null)
                speechMex.Invoke(new String[] { changeVoice, mex }, null);

            ret.content = Encoding.UTF8.GetBytes("OK");
            ret.status = IAServerHTTPStatus.CODE_200;
            ret.mime = IAServerMimeType.TXT;
        }

        /// <summary>
        /// Checks the request's password and token as RegBimbi does, for the given adult; given a child, also that he is one of the adult's children
        /// </summary>
        private bool CheckAdulto(String adultoId, String bimboId)
        {
            // The adult must exist exactly once, the sent password must equal GetPassword of id,
            // stored password and sent token, and the token must pass CheckToken. If a child is
            // given, its ID must match one of BimbiOfAdulto's IDs exactly as a string.
            String token = IAWebServer.ParamGet(reqArgs, "token");
            MySqlCommand cmd = new MySqlCommand("SELECT a.ID, a.password FROM adulti a WHERE a.ID=?adultoId");
            cmd.Parameters.AddWithValue("?adultoId", adultoId);
            InfoNidoResult esitoQuery = database.getResult(cmd);
            if (esitoQuery.dataTable.Rows.Count != 1) return false;
            if (GetPassword(adultoId, esitoQuery.dataTable.Rows[0]["password"].ToString(), token).CompareTo(IAWebServer.ParamGet(reqArgs, "password")) != 0) return false;
            if (!CheckToken(token)) return false;
            if (bimboId == null) return true;
            foreach (DataRow row in DBUtils.BimbiOfAdulto(adultoId, database).Rows)
                if (row["ID"].ToString().CompareTo(bimboId) == 0) return true;
            return false;
        }

        /// <summary>
        /// The password a login gives to the page: a hash of the adult's id, stored password and token, keyed by this run's own key
        /// </summary>
        private static String GetPassword(String adultoId, String password, String token)
        {
            // Newlines separate the three parts so that different splits cannot hash alike: id '1'
            // with password '23' gives "1\n23", which differs from id '12' with password '3'. The
            // 32-byte HMAC is written as 64 lowercase hex digits without dashes.
            return BitConverter.ToString(new HMACSHA256(chiavePassword).ComputeHash(Encoding.UTF8.GetBytes(adultoId + "\n" + password + "\n" + token))).Replace("-", "").ToLowerInvariant();
        }

        private static String GetToken()
        {
            // Packs the local time into 14 digits in the order seconds, year, month, hour, day,
            // minute, then subtracts a fixed constant that CheckToken adds back. When seconds are
            // below 10, long.Parse drops the leading zero, and the padding in CheckToken restores
            // it.
            long val = long.Parse(DateTime.Now.ToString("ss yyyy MM HH dd mm").Replace(" ", "")) - 20037654232;
            return val.ToString("00000000000000");
        }

        private static bool CheckToken(String token)
        {
            long val1;
            if (!long.TryParse(token, out val1)) return false; // missing or not a number
            // Padding to 14 digits brings back the leading zero of seconds below 10, so the fixed
            // 'ssyyyyMMHHddmm' layout lines up again.
            String loc = (val1 + 20037654232).ToString("00000000000000");
            DateTime dat;
            if (!DateTime.TryParseExact(loc, "ssyyyyMMHHddmm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dat)) return false; // not a time

            // Accepted while less than six minutes old by this machine's clock: a token from 5
            // minutes 59 seconds ago passes, while one from 6 minutes ago fails.
            return (DateTime.Now.Subtract(dat)).TotalMinutes < 6; 
        }

    }
}
