/*
 * Sends requests to a remote sync server and to an SMS endpoint over HTTP POST, and returns
 * selected fields from each XML reply. Every request follows the same steps. genKeyIV picks a
 * fresh base string and digit rules, which travel in headers. getKeyIV turns them into a key and
 * IV. The MD5 of the XML goes in x-hash, and the XML is zlib-compressed (except for SMS),
 * encrypted and posted as form field "a". Replies are undone in reverse with the server's own
 * x-base-string and x-base-rules headers, and any failure along the way yields null instead of an
 * exception.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.Web;
using System.IO;
using System.Security.Cryptography;
using zlib;

namespace InfoNido
{
	/// <summary>
	/// Holds no state besides the two endpoint URLs. Each method builds its own WebClient, so calls
	/// share no headers or connection state with each other.
	/// </summary>
	public static class HTTPUtils
	{
	    // The environment variables INFOASILO_URL_SYNC and INFOASILO_URL_SMS, when set, point the
	    // requests at another server (e.g. the local stand-ins of stubs/).
	    static readonly string URL_SYNC = Environment.GetEnvironmentVariable("INFOASILO_URL_SYNC") ?? "http://sync.velrilia.example/";
        /// <summary>
        /// Both URLs are read once, when the type is first initialised, so changing the environment
        /// variables after the first call has no effect. Only smsSync posts to URL_SMS; every other
        /// request goes to URL_SYNC.
        /// </summary>
        static readonly string URL_SMS = Environment.GetEnvironmentVariable("INFOASILO_URL_SMS") ?? "http://www.velrilia.example/connector/sms.php";
        /// <summary>
        /// Sent as the user-agent header on every request in this class.
        /// </summary>
        const string USER_AGENT = "VelriLia Sync";
        
		/// <summary>
		/// Each CODE_ struct pairs a request code with the statuses it can return. REQ is sent
		/// twice: in the x-req-type header and in the reqType element of the XML. The code here
		/// only tests the literal "OK". Any other status comes back unchanged in element 0 of the
		/// result, where callers can compare it against these constants.
		/// </summary>
		public struct CODE_ATTIVAZIONE {
			public const string REQ = "2x00";
			public const string STATUS_OK = "OK";
			public const string STATUS_ERR_SERIALE_NFIND = "Sx02";
			public const string STATUS_ERR_SERIALE_BLOCCATO = "Sx04";
			public const string STATUS_ERR_TEL_OBBL = "Ax01";
		}
		/// <summary>
		/// Request code used by pingSync.
		/// </summary>
		public struct CODE_PING {
			public const string REQ = "0x00";
			public const string STATUS_OK = "OK";
		}
		/// <summary>
		/// Request code used by convLicenzeSync.
		/// </summary>
		public struct CODE_CONVLICENZE {
			public const string REQ = "3x00";
			public const string STATUS_OK = "OK";
		}
        
		/// <summary>
		/// Request code used by richiestaAggSync. STATUS_NO_AGG is not tested here; it reaches
		/// callers as the status string.
		/// </summary>
		public struct CODE_RICHIESTAAGG {
			public const string REQ = "4x00";
			public const string STATUS_OK = "OK";
			public const string STATUS_NO_AGG = "Ux01";
		}
		/// <summary>
		/// Request code used by schedeBimbiSync for the multipart upload.
		/// </summary>
		public struct CODE_SCHEDESYNC {
			public const string REQ = "6x10";
			public const string STATUS_OK = "OK";
		}
        
		/// <summary>
		/// Request code used by assistenzaRemotaSync.
		/// </summary>
		public struct CODE_ASSISTENZAREMOTA {
			public const string REQ = "5x00";
			public const string STATUS_OK = "OK";
		}
		/// <summary>
		/// Request code used by getWebSchedeLicenseSync through getInfoLicenseFromSync.
		/// </summary>
		public struct CODE_WEBSCHEDELICENSE {
			public const string REQ = "6x00";
			public const string STATUS_OK = "OK";
			public const string STATUS_NOWEBLICENSE = "Sx13";
		}
		/// <summary>
		/// Request code used by useThisWebLicenseSync.
		/// </summary>
		public struct CODE_USETHISWEBLICENSE {
			public const string REQ = "6x01";
			public const string STATUS_OK = "OK";
		}
		/// <summary>
		/// Request code used by freeThisWebLicenseSync.
		/// </summary>
		public struct CODE_FREETHISWEBLICENSE {
			public const string REQ = "6x02";
			public const string STATUS_OK = "OK";
		}
		public struct CODE_SMS {
		    /// <summary>
		    /// The command is sent as its integer value (CREDITI 0, CREDITI_INVIO 1, INVIO 2), so
		    /// reordering these members changes what goes over the wire.
		    /// </summary>
		    public enum Command {CREDITI, CREDITI_INVIO, INVIO};
			public const string REQ = "7x00";
			public const string STATUS_OK = "OK";
		}
        
		/// <summary>
		/// Sends an SMS command and returns {status, mex, extra}, or null on any transport,
		/// decryption, hash or structure failure. extra depends on the command: a credit count
		/// string, an error message string, or the "esito" DataTable. It is null when the reply
		/// carries none of these. No Authorization header is sent here, unlike the sync requests.
		/// </summary>
		public static object[] smsSync(string codCliente, string sendPassword, CODE_SMS.Command command, string comunicazioneId, string[] destinatari, string testo, string mittente)
		{
            // A fresh client per call keeps the headers added below from leaking into other
            // requests.
            WebClient client = new WebClient();
        	client.Encoding = Encoding.UTF8;

            // keyIV[0] is the base string, keyIV[1] four rule digits and keyIV[2] twelve more.
            // Headers send [1]+[2] joined as one 16-digit rules string.
            string[] keyIV = genKeyIV();
            

	        client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
	        client.Headers.Add("user-agent", USER_AGENT);
	        // The base string and rules travel in plain headers, so the receiver can rebuild the
	        // same key and IV with getKeyIV.
	        client.Headers.Add("x-base-string", keyIV[0]);
	        client.Headers.Add("x-base-rules", keyIV[1]+keyIV[2]);
	        client.Headers.Add("x-req-type", CODE_SMS.REQ);

            // WriteXml on a DataSet named "richiesta" with table "codici" produces
            // <richiesta><codici>...</codici></richiesta>, one element per column.
            DataSet ds = new DataSet("richiesta");
    		ds.Tables.Add("codici");
    		ds.Tables["codici"].Columns.Add("reqType");
    		ds.Tables["codici"].Columns.Add("cliente");
    		ds.Tables["codici"].Columns.Add("sendPassword");
    		ds.Tables["codici"].Columns.Add("command");
    		ds.Tables["codici"].Columns.Add("comunicazioneId");
    		// The integer cast turns the enum into "0", "1" or "2" in the command element.
    		ds.Tables["codici"].Rows.Add(new string[] {CODE_SMS.REQ, codCliente, sendPassword, ((int)command).ToString(), comunicazioneId});
            
            // Only the two sending commands add the "sms" table. CREDITI never enumerates
            // destinatari, so null recipients are tolerated only for that command.
            if(command == CODE_SMS.Command.CREDITI_INVIO || command == CODE_SMS.Command.INVIO) {
                // concateno i destinatari
                string dest = "";
                // Example: {"a","b"} builds ",a,b" here, and the Substring below trims it to
                // "a,b".
                foreach(string s in destinatari) {
                    dest+=","+s;
                }
                // An empty recipient array leaves dest as "", and Substring(1) is skipped because
                // it would fail on an empty string.
                if(dest.Length > 0) {
                    dest = dest.Substring(1);
                }
                ds.Tables.Add("sms");
                ds.Tables["sms"].Columns.Add("dest");
                ds.Tables["sms"].Columns.Add("text");
                ds.Tables["sms"].Columns.Add("mitt");
                ds.Tables["sms"].Rows.Add(new string[] {dest, testo, mittente});
            }
            // The text produced here is hashed and then encrypted, so both steps must use this
            // same string.
            StringWriter sw = new StringWriter();
    		ds.WriteXml(sw);

            string reqXmlString = sw.ToString();
            sw.Close();

            // The hash covers the plain XML before encryption. Replies are checked the same way
            // against their decrypted XML.
            client.Headers.Add("x-hash", CodLicenzeUtils.getMD5(reqXmlString, Encoding.UTF8));       
            
            // The key is derived from exactly the base string and rules placed in the headers, so
            // the receiver can derive the same pair.
            string[] keys = getKeyIV(keyIV[0], keyIV[1]+keyIV[2]);
            // Both pieces are ASCII hex text. With 16 rule digits, getKeyIV returns an 8-character
            // key and a 24-character IV, giving 8 and 24 bytes here.
            byte[] KeyBytes = System.Text.Encoding.ASCII.GetBytes(keys[0]);
            byte[] IVBytes = System.Text.Encoding.ASCII.GetBytes(keys[1]);

            // Unlike the sync requests, the SMS XML is encrypted without zlib compression, and the
            // reply below is likewise decoded without decompression.
            string post = CryptoUtils.EncryptFromByteToString(System.Text.Encoding.UTF8.GetBytes(reqXmlString), IVBytes, KeyBytes, CipherMode.CBC, PaddingMode.Zeros);

            string ret = "";
            try
            {
                // UrlEncode keeps characters of the encrypted text, such as '+' or '&', from being
                // read as form syntax in the body "a=...".
                ret = client.UploadString(URL_SMS, "a=" + HttpUtility.UrlEncode(post));
            }
            catch (Exception)
            {
                // Any network or HTTP error becomes null, so callers see a failed call and an
                // unreadable reply the same way.
                return null;
            }
            // A reply without its own key material cannot be decrypted, so it is rejected before
            // any decoding.
            if(client.ResponseHeaders["x-base-string"]==null || client.ResponseHeaders["x-base-rules"]==null) {
                return null;
            }
            
            // The reply uses key material chosen by the server, independent of the one used for
            // the request.
            string[] keysDecode = getKeyIV(client.ResponseHeaders["x-base-string"], client.ResponseHeaders["x-base-rules"]);
            byte[] KeyBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[0]);
            byte[] IVBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[1]);

            // DecryptFromStringToByte returning null is treated as a failed reply.
            byte[] dec = CryptoUtils.DecryptFromStringToByte(ret, IVBytesDecode, KeyBytesDecode, CipherMode.CBC, PaddingMode.Zeros);
            if(dec == null) {
                return null;
            }
            string xmlResp = System.Text.Encoding.UTF8.GetString(dec);
            // The reply is accepted only if the x-hash header equals the MD5 of the decrypted XML.
            // Text that decrypts but fails this check returns null.
            if(client.ResponseHeaders["x-hash"].CompareTo(CodLicenzeUtils.getMD5(xmlResp, Encoding.UTF8)) != 0)  {
                return null;
            }

            DataSet retrDataSet = new DataSet();
            StringReader xmlResult = new StringReader(xmlResp);

            try {
                // InferSchema builds tables and columns from the element names in the reply, with
                // values kept as strings.
                retrDataSet.ReadXml(xmlResult,System.Data.XmlReadMode.InferSchema);
            }
            catch(Exception) {
                return null;
            }
            
            // The result is object[] because element 2 may hold either a string or a DataTable.
            object[] ret2 = new object[3];

            // Every reply must have a "risultato" table with status and mex columns and exactly
            // one row. Otherwise the whole call returns null.
            if(!retrDataSet.Tables.Contains("risultato")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("status")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("mex")) {
                return null;
            }
            if(retrDataSet.Tables["risultato"].Rows.Count != 1) {
                return null;
            }
            
            // The status is passed on without being interpreted, so an error status is still
            // returned as a normal result.
            ret2[0] = retrDataSet.Tables["risultato"].Rows[0]["status"].ToString();
            ret2[1] = retrDataSet.Tables["risultato"].Rows[0]["mex"].ToString();
			ret2[2] = null;
			
            // For credit commands, a well-formed "crediti" table gives the qta string, and an
            // "errore" table gives its message instead. Either table with the wrong column or more
            // than one row voids the whole result.
            if(command == CODE_SMS.Command.CREDITI || command == CODE_SMS.Command.CREDITI_INVIO)  {
                if(retrDataSet.Tables.Contains("crediti"))  {
                    if(retrDataSet.Tables["crediti"].Columns.Contains("qta") && retrDataSet.Tables["crediti"].Rows.Count == 1) {
                        ret2[2] = retrDataSet.Tables["crediti"].Rows[0]["qta"].ToString();
			        } else {
				        return null;
				    }
			    } else if(retrDataSet.Tables.Contains("errore"))  {
			        if(retrDataSet.Tables["errore"].Columns.Contains("mex") && retrDataSet.Tables["errore"].Rows.Count == 1) {
				        ret2[2] = retrDataSet.Tables["errore"].Rows[0]["mex"].ToString();
				    } else {
				        return null;
				    }
                }
            } else if (command == CODE_SMS.Command.INVIO) {
                if(retrDataSet.Tables.Contains("esito")) {
                    // The esito table is returned as it stands, still belonging to retrDataSet,
                    // not as a Copy like convLicenzeSync does.
                    ret2[2] = retrDataSet.Tables["esito"];
                } else if(retrDataSet.Tables.Contains("errore"))  {
			        if(retrDataSet.Tables["errore"].Columns.Contains("mex") && retrDataSet.Tables["errore"].Rows.Count == 1) {
				        ret2[2] = retrDataSet.Tables["errore"].Rows[0]["mex"].ToString();
				    } else {
				        return null;
				    }
                }
			}
			return ret2;
		}

		/// <summary>
		/// Sends a ping carrying the client code, processor id and program version, and returns
		/// {status, mex}, or null on any failure.
		/// </summary>
		public static string[] pingSync(string codCliente)
		{
            WebClient client = new WebClient();
        	client.Encoding = Encoding.UTF8;

            string[] keyIV = genKeyIV();

	        client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
	        // genAuthorization derives the Basic credentials entirely from codCliente.
	        client.Headers.Add("Authorization", HTTPUtils.genAuthorization(codCliente));
	        client.Headers.Add("user-agent", USER_AGENT);
	        client.Headers.Add("x-base-string", keyIV[0]);
	        client.Headers.Add("x-base-rules", keyIV[1]+keyIV[2]);
	        client.Headers.Add("x-req-type", CODE_PING.REQ);

            DataSet ds = new DataSet("richiesta");
    		ds.Tables.Add("codici");
    		ds.Tables["codici"].Columns.Add("reqType");
    		ds.Tables["codici"].Columns.Add("cliente");
    		ds.Tables["codici"].Columns.Add("cpu");
    		ds.Tables["codici"].Columns.Add("ver");
    		// The processor id and version are read fresh on every call.
    		ds.Tables["codici"].Rows.Add(new string[] {CODE_PING.REQ, codCliente, CodLicenzeUtils.getProcessorID(), SoftwareUtils.getVersionNumber()});

            StringWriter sw = new StringWriter();
    		ds.WriteXml(sw);

            string reqXmlString = sw.ToString();

            // The hash is taken before compression, over the same XML text the server recovers
            // after decompressing.
            client.Headers.Add("x-hash", CodLicenzeUtils.getMD5(reqXmlString, Encoding.UTF8));       
            
            byte[] reqXmlCompressed;
            try
            {
                // Compression: ZOutputStream with a level writes compressed data into outStream,
                // and the result is copied out into an array.
                System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream, zlib.zlibConst.Z_DEFAULT_COMPRESSION);
                // GetBytes is called twice on the same string; both calls give the same bytes and
                // length.
                outZStream.Write(Encoding.UTF8.GetBytes(reqXmlString), 0, Encoding.UTF8.GetBytes(reqXmlString).Length);
                // finish() flushes the last compressed block. Reading outStream before it would
                // miss the stream's tail.
                outZStream.finish();
                // The rewind is needed because writing left the position at the end, where Read
                // would return nothing.
                outStream.Position = 0;
                reqXmlCompressed = new byte[outStream.Length];
                // A length beyond int range makes Convert.ToInt32 throw, which the catch turns
                // into null.
                outStream.Read(reqXmlCompressed, 0, Convert.ToInt32(outStream.Length));
                outZStream.Close();
                outStream.Close();
            }
            catch (Exception)
            {
                return null;
            }

            // The key and IV for the request come from the same values sent in x-base-string and
            // x-base-rules.
            string[] keys = getKeyIV(keyIV[0], keyIV[1] + keyIV[2]);
            byte[] KeyBytes = System.Text.Encoding.ASCII.GetBytes(keys[0]);
            byte[] IVBytes = System.Text.Encoding.ASCII.GetBytes(keys[1]);

            string post = CryptoUtils.EncryptFromByteToString(reqXmlCompressed, IVBytes, KeyBytes, CipherMode.CBC, PaddingMode.Zeros);

            string ret = "";
            try
            {
                // The encrypted, compressed XML is posted as form field "a", URL-encoded for the
                // form body.
                ret = client.UploadString(URL_SYNC, "a=" + HttpUtility.UrlEncode(post));
            }
            catch (Exception)
            {
                return null;
            }
            
            // Both response key headers are required; without either the reply cannot be
            // decrypted.
            if(client.ResponseHeaders["x-base-string"]==null || client.ResponseHeaders["x-base-rules"]==null) {
                return null;
            }            
            string[] keysDecode = getKeyIV(client.ResponseHeaders["x-base-string"], client.ResponseHeaders["x-base-rules"]);
            byte[] KeyBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[0]);
            byte[] IVBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[1]);

            // Decryption yields still-compressed bytes, which the next block expands.
            byte[] dec = CryptoUtils.DecryptFromStringToByte(ret, IVBytesDecode, KeyBytesDecode, CipherMode.CBC, PaddingMode.Zeros);
            if(dec == null) {
                return null;
            }
            string xmlResp;
            try
            {
                // Built without a level, ZOutputStream decompresses, so writing dec here leaves
                // the original XML bytes in outStream.
                System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream);
                outZStream.Write(dec, 0, dec.Length);
                outZStream.finish();
                outStream.Position = 0;
                byte[] xmlRespBytes = new byte[outStream.Length];
                outStream.Read(xmlRespBytes, 0, Convert.ToInt32(outStream.Length));
                // The expanded bytes are read as UTF-8, matching how the request XML was encoded.
                xmlResp = Encoding.UTF8.GetString(xmlRespBytes);
                outZStream.Close();
                outStream.Close();
            }
            catch (Exception)
            {
                return null;
            }
            // The hash is compared against the decompressed XML, mirroring how x-hash was computed
            // for the request.
            if(client.ResponseHeaders["x-hash"].CompareTo(CodLicenzeUtils.getMD5(xmlResp, Encoding.UTF8)) != 0)  {
                return null;
            }

            DataSet retrDataSet = new DataSet();
            StringReader xmlResult = new StringReader(xmlResp);

            try {
                // Malformed XML makes ReadXml throw, which becomes null.
                retrDataSet.ReadXml(xmlResult,System.Data.XmlReadMode.InferSchema);
            }
            catch(Exception) {
                return null;
            }
            // A ping result carries only the status and message.
            string[] ret2 = new string[2];

            // The same four structural checks as the other requests: a "risultato" table, a status
            // column, a mex column and exactly one row.
            if(!retrDataSet.Tables.Contains("risultato")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("status")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("mex")) {
                return null;
            }
            if(retrDataSet.Tables["risultato"].Rows.Count != 1) {
                return null;
            }
            ret2[0] = retrDataSet.Tables["risultato"].Rows[0]["status"].ToString();
            ret2[1] = retrDataSet.Tables["risultato"].Rows[0]["mex"].ToString();

			return ret2;
		}

		/// <summary>
		/// Activates the license seriale for machine macchina. Returns {status, mex, attivazione,
		/// moduli}, with the last two filled only when status is "OK", or null on any failure.
		/// seriale needs at least 7 characters, or the Substring calls throw.
		/// </summary>
		public static string[] attLicenzaSync(string seriale, string macchina)
		{            
            WebClient client = new WebClient();
        	client.Encoding = Encoding.UTF8;

            string[] keyIV = genKeyIV();
            // The client code is taken from characters 1-3 and 5-6 of the serial. Example:
            // "A123B45C" gives "123" + "45" = "12345"; characters 0 and 4 are skipped.
            string cliente = seriale.Substring(1, 3) + seriale.Substring(5, 2);
	        client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
	        client.Headers.Add("Authorization", HTTPUtils.genAuthorization(cliente));
	        client.Headers.Add("user-agent", USER_AGENT);
	        // The serial is sent in plain text in x-seriale as well as inside the encrypted XML.
	        client.Headers.Add("x-seriale", seriale);
	        client.Headers.Add("x-base-string", keyIV[0]);
	        client.Headers.Add("x-base-rules", keyIV[1]+keyIV[2]);
	        client.Headers.Add("x-req-type", CODE_ATTIVAZIONE.REQ);

            DataSet ds = new DataSet("richiesta");
    		ds.Tables.Add("codici");
    		ds.Tables["codici"].Columns.Add("reqType");
    		ds.Tables["codici"].Columns.Add("seriale");
    		ds.Tables["codici"].Columns.Add("macchina");
    		ds.Tables["codici"].Columns.Add("cpu");
    		ds.Tables["codici"].Columns.Add("ver");
    		// The row values must follow the column order added above.
    		ds.Tables["codici"].Rows.Add(new string[] {CODE_ATTIVAZIONE.REQ, seriale, macchina, CodLicenzeUtils.getProcessorID(), SoftwareUtils.getVersionNumber()});

            StringWriter sw = new StringWriter();
    		ds.WriteXml(sw);

            string reqXmlString = sw.ToString();

            // The hash covers the uncompressed XML, just as in the other requests.
            client.Headers.Add("x-hash", CodLicenzeUtils.getMD5(reqXmlString, Encoding.UTF8));

            byte[] reqXmlCompressed; 
            try
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream, zlib.zlibConst.Z_DEFAULT_COMPRESSION);
                outZStream.Write(Encoding.UTF8.GetBytes(reqXmlString), 0, Encoding.UTF8.GetBytes(reqXmlString).Length);
                outZStream.finish();
                outStream.Position = 0;
                reqXmlCompressed = new byte[outStream.Length];
                outStream.Read(reqXmlCompressed, 0, Convert.ToInt32(outStream.Length));
                outZStream.Close();
                outStream.Close();
            }
            catch (Exception)
            {
                return null;
            }
            
            // The key and IV for the request come from keyIV, the values already placed in the
            // headers.
            string[] keys = getKeyIV(keyIV[0], keyIV[1]+keyIV[2]);
            byte[] KeyBytes = System.Text.Encoding.ASCII.GetBytes(keys[0]);
            byte[] IVBytes = System.Text.Encoding.ASCII.GetBytes(keys[1]);

            string post = CryptoUtils.EncryptFromByteToString(reqXmlCompressed, IVBytes, KeyBytes, CipherMode.CBC, PaddingMode.Zeros);

            string ret = "";
            try
            {
                // The encrypted, compressed request is posted as form field "a", URL-encoded for
                // the form body.
                ret = client.UploadString(URL_SYNC, "a=" + HttpUtility.UrlEncode(post));
            }
            catch (Exception)
            {
                return null;
            }

            if(client.ResponseHeaders["x-base-string"]==null || client.ResponseHeaders["x-base-rules"]==null) {
                return null;
            }

            
            // The reply uses the server's own base string and rules, read from its response
            // headers.
            string[] keysDecode = getKeyIV(client.ResponseHeaders["x-base-string"], client.ResponseHeaders["x-base-rules"]);
            byte[] KeyBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[0]);
            byte[] IVBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[1]);

            byte[] dec = CryptoUtils.DecryptFromStringToByte(ret, IVBytesDecode, KeyBytesDecode, CipherMode.CBC, PaddingMode.Zeros);
            if(dec == null) {
                return null;
            }
            string xmlResp;
            try
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                // This ZOutputStream, built without a level, expands the decrypted reply back into
                // the XML text.
                zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream);
                outZStream.Write(dec, 0, dec.Length);
                outZStream.finish();
                outStream.Position = 0;
                byte[] xmlRespBytes = new byte[outStream.Length];
                outStream.Read(xmlRespBytes, 0, Convert.ToInt32(outStream.Length));
                xmlResp = Encoding.UTF8.GetString(xmlRespBytes);
                outZStream.Close();
                outStream.Close();
            }
            catch (Exception)
            {
                return null;
            }
            // A reply whose MD5 differs from x-hash returns null.
            if(client.ResponseHeaders["x-hash"].CompareTo(CodLicenzeUtils.getMD5(xmlResp, Encoding.UTF8)) != 0)  {
                return null;
            }

            DataSet retrDataSet = new DataSet();
            StringReader xmlResult = new StringReader(xmlResp);

            try {
                retrDataSet.ReadXml(xmlResult,System.Data.XmlReadMode.InferSchema);
            }
            catch(Exception) {
                return null;
            }
            // Elements 2 and 3 stay null unless the status is "OK".
            string[] ret2 = new string[4];

            if(!retrDataSet.Tables.Contains("risultato")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("status")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("mex")) {
                return null;
            }
            if(retrDataSet.Tables["risultato"].Rows.Count != 1) {
                return null;
            }
            
            ret2[0] = retrDataSet.Tables["risultato"].Rows[0]["status"].ToString();
            ret2[1] = retrDataSet.Tables["risultato"].Rows[0]["mex"].ToString();
			// Only an OK reply must carry the activation data. With any other status the call
			// returns just the status and message.
			if(ret2[0].CompareTo("OK") == 0)
			{
				// "codici" must have exactly one row. The checks that follow also require every
				// column that is read below.
				if(!retrDataSet.Tables.Contains("codici"))
				{
					return null;
				}
				if(retrDataSet.Tables["codici"].Rows.Count != 1)
				{
					return null;
				}
				if(!retrDataSet.Tables["codici"].Columns.Contains("seriale"))
				{
				    return null;
				}
				// The reply must echo the requested serial exactly. A reply about a different
				// serial or machine is discarded as null.
				if(retrDataSet.Tables["codici"].Rows[0]["seriale"].ToString().CompareTo(seriale) != 0)
				{
				    return null;
				}
				if(!retrDataSet.Tables["codici"].Columns.Contains("macchina"))
				{
				    return null;
				}
				if(retrDataSet.Tables["codici"].Rows[0]["macchina"].ToString().CompareTo(macchina) != 0)
				{
				    return null;
				}				
				if(!retrDataSet.Tables["codici"].Columns.Contains("attivazione"))
				{
				    return null;
				}
				if(!retrDataSet.Tables["codici"].Columns.Contains("moduli"))
				{
				    return null;
				}
				// A missing cell in the one row reads as DBNull, and DBNull.ToString() yields "",
				// so these values may be empty strings.
				ret2[2] = retrDataSet.Tables["codici"].Rows[0]["attivazione"].ToString();
				ret2[3] = retrDataSet.Tables["codici"].Rows[0]["moduli"].ToString();
			}

			return ret2;
		}
		
		/// <summary>
		/// Sends licenseList and otherInfo for conversion and returns {status, mex, table}. On OK,
		/// table is a detached copy of the "licenza" table, or null if the reply had none. The
		/// result is null on any failure.
		/// </summary>
		public static object[] convLicenzeSync(string codCliente, string licenseList, string otherInfo)
		{
            WebClient client = new WebClient();
        	client.Encoding = Encoding.UTF8;

            string[] keyIV = genKeyIV();

	        client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
	        client.Headers.Add("Authorization", HTTPUtils.genAuthorization(codCliente));
	        client.Headers.Add("user-agent", USER_AGENT);
	        client.Headers.Add("x-base-string", keyIV[0]);
	        client.Headers.Add("x-base-rules", keyIV[1]+keyIV[2]);
	        client.Headers.Add("x-req-type", CODE_CONVLICENZE.REQ);

            // The XML is assembled by concatenation. licenseList and otherInfo are inserted
            // verbatim after </codici>, so they must be well-formed XML fragments, and codCliente
            // must not contain markup characters such as '<' or '&'.
            string reqXmlString = 
                "<richiesta>\r\n<codici>\r\n<reqType>" + CODE_CONVLICENZE.REQ + "</reqType>\r\n<cliente>" + codCliente
                + "</cliente>\r\n<ver>" + SoftwareUtils.getVersionNumber()+ "</ver>\r\n</codici>\r\n" + licenseList + otherInfo + "</richiesta>";

            // The hash covers this exact text, line breaks included, so any change to the layout
            // also changes the hash.
            client.Headers.Add("x-hash", CodLicenzeUtils.getMD5(reqXmlString, Encoding.UTF8));
            
            byte[] reqXmlCompressed; 
            try
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream, zlib.zlibConst.Z_DEFAULT_COMPRESSION);
                outZStream.Write(Encoding.UTF8.GetBytes(reqXmlString), 0, Encoding.UTF8.GetBytes(reqXmlString).Length);
                outZStream.finish();
                outStream.Position = 0;
                reqXmlCompressed = new byte[outStream.Length];
                outStream.Read(reqXmlCompressed, 0, Convert.ToInt32(outStream.Length));
                outZStream.Close();
                outStream.Close();
            }
            catch (Exception)
            {
                return null;
            }

            // The key and IV for the request come from the same values sent in the headers.
            string[] keys = getKeyIV(keyIV[0], keyIV[1]+keyIV[2]);
            byte[] KeyBytes = System.Text.Encoding.ASCII.GetBytes(keys[0]);
            byte[] IVBytes = System.Text.Encoding.ASCII.GetBytes(keys[1]);

            string post = CryptoUtils.EncryptFromByteToString(reqXmlCompressed, IVBytes, KeyBytes, CipherMode.CBC, PaddingMode.Zeros);

            string ret = "";
            try
            {
                // The encrypted, compressed request is posted as form field "a", URL-encoded for
                // the form body.
                ret = client.UploadString(URL_SYNC, "a=" + HttpUtility.UrlEncode(post));
            }
            catch (Exception)
            {
                return null;
            }

            if(client.ResponseHeaders["x-base-string"]==null || client.ResponseHeaders["x-base-rules"]==null) {
                return null;
            }

            // The key and IV for decrypting the reply come from the server's response headers.
            string[] keysDecode = getKeyIV(client.ResponseHeaders["x-base-string"], client.ResponseHeaders["x-base-rules"]);
            byte[] KeyBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[0]);
            byte[] IVBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[1]);

            byte[] dec = CryptoUtils.DecryptFromStringToByte(ret, IVBytesDecode, KeyBytesDecode, CipherMode.CBC, PaddingMode.Zeros);
            if(dec == null) {
                return null;
            }
            string xmlResp;
            try
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                // The decrypted reply is expanded back into XML through a ZOutputStream built
                // without a level.
                zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream);
                outZStream.Write(dec, 0, dec.Length);
                outZStream.finish();
                outStream.Position = 0;
                byte[] xmlRespBytes = new byte[outStream.Length];
                outStream.Read(xmlRespBytes, 0, Convert.ToInt32(outStream.Length));
                xmlResp = Encoding.UTF8.GetString(xmlRespBytes);
                outZStream.Close();
                outStream.Close();
            }
            catch (Exception)
            {
                return null;
            }
            // The reply must match its x-hash header, or the call returns null.
            if(client.ResponseHeaders["x-hash"].CompareTo(CodLicenzeUtils.getMD5(xmlResp, Encoding.UTF8)) != 0)  {
                return null;
            }

            DataSet retrDataSet = new DataSet();
            StringReader xmlResult = new StringReader(xmlResp);

            try {
                retrDataSet.ReadXml(xmlResult,System.Data.XmlReadMode.InferSchema);
            }
            catch(Exception) {
                return null;
            }
            
            // The result is object[] so that element 2 can hold a DataTable.
            object[] ret2 = new object[3];

            if(!retrDataSet.Tables.Contains("risultato")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("status")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("mex")) {
                return null;
            }
            if(retrDataSet.Tables["risultato"].Rows.Count != 1) {
                return null;
            }
            
            ret2[0] = retrDataSet.Tables["risultato"].Rows[0]["status"].ToString();
            ret2[1] = retrDataSet.Tables["risultato"].Rows[0]["mex"].ToString();
			ret2[2] = null;
			// The cast is needed because ret2 is object[]. The status was stored as a string just
			// above.
			if(((string)ret2[0]).CompareTo("OK") == 0)
			{
				if(retrDataSet.Tables.Contains("licenza"))
				{
				    // Copy() makes a table independent of retrDataSet. The columns added below
				    // then guarantee that callers can read all eight names even when the server
				    // left some out. Added columns default to string type and hold DBNull for the
				    // existing rows.
				    ret2[2] = retrDataSet.Tables["licenza"].Copy();
					if(!((DataTable)ret2[2]).Columns.Contains("seriale"))
					{
					    ((DataTable)ret2[2]).Columns.Add("seriale");
					}
					if(!((DataTable)ret2[2]).Columns.Contains("macchina"))
					{
					    ((DataTable)ret2[2]).Columns.Add("macchina");
					}
					if(!((DataTable)ret2[2]).Columns.Contains("attivazione"))
					{
					    ((DataTable)ret2[2]).Columns.Add("attivazione");
					}
					if(!((DataTable)ret2[2]).Columns.Contains("moduli"))
					{
					    ((DataTable)ret2[2]).Columns.Add("moduli");
					}
					if(!((DataTable)ret2[2]).Columns.Contains("bannata"))
					{
					    ((DataTable)ret2[2]).Columns.Add("bannata");
					}
					if(!((DataTable)ret2[2]).Columns.Contains("schedeWeb"))
					{
					    ((DataTable)ret2[2]).Columns.Add("schedeWeb");
					}
					if(!((DataTable)ret2[2]).Columns.Contains("dominio"))
					{
					    ((DataTable)ret2[2]).Columns.Add("dominio");
					}
					if(!((DataTable)ret2[2]).Columns.Contains("nome"))
					{
					    ((DataTable)ret2[2]).Columns.Add("nome");
					}
				}
			}

			return ret2;
		}

		/// <summary>
		/// Uploads the two files at fileAnagrafiche and fileSchede to the sync server as a
		/// multipart POST, each compressed and encrypted with its own key set. Returns {status,
		/// mex}, or null on any failure. webSerial needs at least 7 characters.
		/// </summary>
		public static string[] schedeBimbiSync(string webSerial, string fileAnagrafiche, string fileSchede)
		{
            WebClient client = new WebClient();
        	client.Encoding = Encoding.UTF8;

			// One Random, seeded from the current millisecond, supplies the seeds for three
			// separate key sets: one for the request XML and headers, and one for each file.
			Random rand = new Random(DateTime.Now.Millisecond);
			string[] keyIV = genKeyIV(rand.Next(0,999));
			string[] keyIVAnag = genKeyIV(rand.Next(0,999));
			string[] keyIVSchede = genKeyIV(rand.Next(0,999));
			// Adding the tick count makes the boundary string differ from call to call.
			string boundary = "----InfoNido" + DateTime.Now.Ticks.ToString();

            // The client code is taken from webSerial in the same way as in attLicenzaSync:
            // characters 1-3, then 5-6.
            string cliente = webSerial.Substring(1, 3) + webSerial.Substring(5, 2);
	        client.Headers.Add("Authorization", HTTPUtils.genAuthorization(cliente));
	        client.Headers.Add("user-agent", USER_AGENT);
	        client.Headers.Add("x-base-string", keyIV[0]);
	        client.Headers.Add("x-base-rules", keyIV[1]+keyIV[2]);
	        client.Headers.Add("x-req-type", CODE_SCHEDESYNC.REQ);
	        client.Headers.Add("x-seriale", webSerial);

	        // This overload of Headers.Add takes a single "name: value" string. The multipart type
	        // replaces the form-urlencoded type used elsewhere.
	        client.Headers.Add("Content-Type: multipart/form-data; boundary=" + boundary);

            DataSet ds = new DataSet("richiesta");
    		ds.Tables.Add("codici");
    		ds.Tables["codici"].Columns.Add("reqType");
    		ds.Tables["codici"].Columns.Add("cliente");
    		ds.Tables["codici"].Columns.Add("seriale");
    		ds.Tables["codici"].Columns.Add("cpu");
    		ds.Tables["codici"].Columns.Add("ver");
    		// The base strings and rules for the two files travel inside the encrypted request
    		// XML, not in headers. The receiver gets them only after decrypting this request.
    		ds.Tables["codici"].Columns.Add("baseStringAnagrafiche");
    		ds.Tables["codici"].Columns.Add("baseRulesAnagrafiche");
    		ds.Tables["codici"].Columns.Add("baseStringSchede");
    		ds.Tables["codici"].Columns.Add("baseRulesSchede");
    		ds.Tables["codici"].Rows.Add(new string[] {CODE_SCHEDESYNC.REQ, cliente, webSerial, CodLicenzeUtils.getProcessorID(), SoftwareUtils.getVersionNumber(),
		                                               keyIVAnag[0], keyIVAnag[1]+keyIVAnag[2],
		                                               keyIVSchede[0], keyIVSchede[1]+keyIVSchede[2]});
            StringWriter sw = new StringWriter();
    		ds.WriteXml(sw);

            string reqXmlString = sw.ToString();

            // The hash covers the uncompressed request XML only, not the file parts.
            client.Headers.Add("x-hash", CodLicenzeUtils.getMD5(reqXmlString, Encoding.UTF8));       
            
            byte[] reqXmlCompressed;
            try
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream, zlib.zlibConst.Z_DEFAULT_COMPRESSION);
                outZStream.Write(Encoding.UTF8.GetBytes(reqXmlString), 0, Encoding.UTF8.GetBytes(reqXmlString).Length);
                outZStream.finish();
                outStream.Position = 0;
                reqXmlCompressed = new byte[outStream.Length];
                outStream.Read(reqXmlCompressed, 0, Convert.ToInt32(outStream.Length));
                outZStream.Close();
                outStream.Close();
            }
            catch (Exception)
            {
                return null;
            }
            
            string[] keys = getKeyIV(keyIV[0], keyIV[1]+keyIV[2]);
            byte[] KeyBytes = System.Text.Encoding.ASCII.GetBytes(keys[0]);
            byte[] IVBytes = System.Text.Encoding.ASCII.GetBytes(keys[1]);

            // This encrypted string becomes the "a" part of the multipart body, without URL
            // encoding.
            string post = CryptoUtils.EncryptFromByteToString(reqXmlCompressed, IVBytes, KeyBytes, CipherMode.CBC, PaddingMode.Zeros);
            
            byte[] fileAnagrafichePack = null;
            // A null path leaves the pack null, so that part goes out with an empty body.
            if(fileAnagrafiche != null) {
                try {
                    // FileMode.Open throws if the file is missing. The catch below then sends an
                    // empty part, and the upload still goes ahead.
                    System.IO.FileStream fs = new System.IO.FileStream(fileAnagrafiche, System.IO.FileMode.Open);
                    fileAnagrafichePack = new byte[fs.Length];
                    fs.Read(fileAnagrafichePack, 0, fileAnagrafichePack.Length);
                    fs.Close();
                    
                    // The file bytes are compressed in the same way as the request XML.
                    System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                    zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream, zlib.zlibConst.Z_DEFAULT_COMPRESSION);
                    outZStream.Write(fileAnagrafichePack, 0, fileAnagrafichePack.Length);
                    outZStream.finish();
                    outStream.Position = 0;
                    byte[] fileAnagrafiche2 = new byte[outStream.Length];
                    outStream.Read(fileAnagrafiche2, 0, Convert.ToInt32(outStream.Length));
                    outZStream.Close();
                    outStream.Close();
                    
                    // Each file is encrypted with its own key set, whose values were written into
                    // the request XML above.
                    string[] keysAnagrafiche = getKeyIV(keyIVAnag[0], keyIVAnag[1]+keyIVAnag[2]);
                    byte[] KeyBytesAnagrafiche = System.Text.Encoding.ASCII.GetBytes(keysAnagrafiche[0]);
                    byte[] IVBytesAnagrafiche = System.Text.Encoding.ASCII.GetBytes(keysAnagrafiche[1]);
        
                    string fileAnagrafiche3 = CryptoUtils.EncryptFromByteToString(fileAnagrafiche2, IVBytesAnagrafiche, KeyBytesAnagrafiche, CipherMode.CBC, PaddingMode.Zeros);
                    
                    // The encrypted text is turned back into UTF-8 bytes so it can be spliced into
                    // the byte array of the body.
                    fileAnagrafichePack = Encoding.UTF8.GetBytes(fileAnagrafiche3);
                } catch(Exception) {
                    fileAnagrafichePack = null;
                }
            }
            
            byte[] fileSchedePack = null;
            if(fileSchede != null) {
                try {
                    // Same steps as the anagrafiche file: read, compress, then encrypt with the
                    // keyIVSchede key set.
                    System.IO.FileStream fs = new System.IO.FileStream(fileSchede, System.IO.FileMode.Open);
                    fileSchedePack = new byte[fs.Length];
                    fs.Read(fileSchedePack, 0, fileSchedePack.Length);
                    fs.Close();
                    
                    System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                    zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream, zlib.zlibConst.Z_DEFAULT_COMPRESSION);
                    outZStream.Write(fileSchedePack, 0, fileSchedePack.Length);
                    outZStream.finish();
                    outStream.Position = 0;
                    byte[] fileSchede2 = new byte[outStream.Length];
                    outStream.Read(fileSchede2, 0, Convert.ToInt32(outStream.Length));
                    outZStream.Close();
                    outStream.Close();
                    
                    string[] keysSchede = getKeyIV(keyIVSchede[0], keyIVSchede[1]+keyIVSchede[2]);
                    byte[] KeyBytesSchede = System.Text.Encoding.ASCII.GetBytes(keysSchede[0]);
                    byte[] IVBytesSchede = System.Text.Encoding.ASCII.GetBytes(keysSchede[1]);
        
                    string fileSchede3 = CryptoUtils.EncryptFromByteToString(fileSchede2, IVBytesSchede, KeyBytesSchede, CipherMode.CBC, PaddingMode.Zeros);
                    
                    fileSchedePack = Encoding.UTF8.GetBytes(fileSchede3);
                }
                catch (Exception)
                {
                    // A failure here empties only this file's part; the request is still sent.
                    fileSchedePack = null;
                }
            }
            
            // The body has three parts in order: field "a" holding the encrypted request, then
            // fileAnagrafiche, then fileSchede. A closing boundary ending in "--" follows them.
            string Header1 = "";
            Header1 = Header1 + "--" + boundary + "\r\n";
            Header1 += "Content-Disposition: form-data; name=\"a\"\r\n\r\n";
            Header1 += post;
            // The leading "\r\n" ends the content of the previous part before the next boundary
            // line.
            Header1 = Header1 + "\r\n--" + boundary + "\r\n";
            Header1 += "Content-Disposition: form-data; name=\"fileAnagrafiche\"; filename=\"fileAnagrafiche.iad\"\r\n";
            Header1 += "Content-Type: text/plain\r\n\r\n";
            string Header2 = "";
            // Header2 also starts with "\r\n" to close the anagrafiche content, which may be
            // empty.
            Header2 = Header2 + "\r\n--" + boundary + "\r\n";
            Header2 += "Content-Disposition: form-data; name=\"fileSchede\"; filename=\"fileSchede.iad\"\r\n";
            Header2 += "Content-Type: text/plain\r\n\r\n";
            string Footer = "";
            // The final boundary carries a trailing "--", which marks the end of the multipart
            // body.
            Footer = Footer + "\r\n--" + boundary + "--\r\n";
            
            byte[] Header1Bytes = System.Text.Encoding.UTF8.GetBytes(Header1);
            byte[] Header2Bytes = System.Text.Encoding.UTF8.GetBytes(Header2);
            byte[] FooterBytes = System.Text.Encoding.UTF8.GetBytes(Footer);
            
            // The buffer size is the sum of all pieces, and a null file adds 0. Example: headers
            // of 300 bytes plus one 500-byte file gives 800.
            int dim = Header1Bytes.Length + Header2Bytes.Length + FooterBytes.Length;
            if(fileAnagrafichePack != null) {
                dim += fileAnagrafichePack.Length;
            }
            if(fileSchedePack != null) {
                dim += fileSchedePack.Length;
            }
            // Pieces are copied in body order, with runningPointer advancing by each piece's
            // length so that they fill PostData exactly.
            byte[] PostData = new byte[dim];
            int runningPointer = 0;
            Header1Bytes.CopyTo(PostData, 0);
            runningPointer += Header1Bytes.Length;
            if(fileAnagrafichePack != null) {
                fileAnagrafichePack.CopyTo(PostData, runningPointer);
                runningPointer += fileAnagrafichePack.Length;
            }
            Header2Bytes.CopyTo(PostData, runningPointer);
            runningPointer += Header2Bytes.Length;
            if(fileSchedePack != null) {
                fileSchedePack.CopyTo(PostData, runningPointer);
                runningPointer += fileSchedePack.Length;
            }
            FooterBytes.CopyTo(PostData, runningPointer);
            
            byte[] tosend = null;
            try
            {
                // UploadData returns the raw reply bytes. They are decoded as UTF-8 text below
                // before decryption.
                tosend = client.UploadData(URL_SYNC, "POST", PostData);
            }
            catch (Exception)
            {
                return null;
            }
           
            if(client.ResponseHeaders["x-base-string"]==null || client.ResponseHeaders["x-base-rules"]==null) {
                return null;
            } 
            // The key and IV for the reply come from the server's response headers.
            string[] keysDecode = getKeyIV(client.ResponseHeaders["x-base-string"], client.ResponseHeaders["x-base-rules"]);
            byte[] KeyBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[0]);
            byte[] IVBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[1]);

            string tosendstr = Encoding.UTF8.GetString(tosend);
            
            // The reply text is decrypted in the same way as the string replies of the other
            // methods.
            byte[] dec = CryptoUtils.DecryptFromStringToByte(tosendstr, IVBytesDecode, KeyBytesDecode, CipherMode.CBC, PaddingMode.Zeros);
            if(dec == null) {
                return null;
            }
            string xmlResp;
            try
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                // The decrypted bytes are expanded back into the XML reply through a ZOutputStream
                // built without a level.
                zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream);
                outZStream.Write(dec, 0, dec.Length);
                outZStream.finish();
                outStream.Position = 0;
                byte[] xmlRespBytes = new byte[outStream.Length];
                outStream.Read(xmlRespBytes, 0, Convert.ToInt32(outStream.Length));
                xmlResp = Encoding.UTF8.GetString(xmlRespBytes);
                outZStream.Close();
                outStream.Close();
            }
            catch (Exception)
            {
                return null;
            }
            // The hash check applies to the reply XML only.
            if(client.ResponseHeaders["x-hash"].CompareTo(CodLicenzeUtils.getMD5(xmlResp, Encoding.UTF8)) != 0)  {
                return null;
            }

            DataSet retrDataSet = new DataSet();
            StringReader xmlResult = new StringReader(xmlResp);

            try {
                retrDataSet.ReadXml(xmlResult,System.Data.XmlReadMode.InferSchema);
            }
            catch(Exception) {
                return null;
            }
            // Only the status and message are returned; the reply carries no other data for the
            // caller.
            string[] ret2 = new string[2];

            if(!retrDataSet.Tables.Contains("risultato")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("status")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("mex")) {
                return null;
            }
            if(retrDataSet.Tables["risultato"].Rows.Count != 1) {
                return null;
            }
            
            ret2[0] = retrDataSet.Tables["risultato"].Rows[0]["status"].ToString();
            ret2[1] = retrDataSet.Tables["risultato"].Rows[0]["mex"].ToString();

			return ret2;
		}

		/// <summary>
		/// Asks for the update after lastAggID and returns {status, mex, id, xml}, or null on any
		/// failure. On OK, id comes from the "aggiornamento" table, and xml is the rest of the
		/// reply reserialised under an "aggiornamenti" root.
		/// </summary>
		public static string[] richiestaAggSync(string codCliente, string lastAggID, string licenzaAssistenza)
		{
            WebClient client = new WebClient();
        	client.Encoding = Encoding.UTF8;

            string[] keyIV = genKeyIV();
            
	        client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
	        client.Headers.Add("Authorization", HTTPUtils.genAuthorization(codCliente));
	        client.Headers.Add("user-agent", USER_AGENT);
	        client.Headers.Add("x-base-string", keyIV[0]);
	        client.Headers.Add("x-base-rules", keyIV[1]+keyIV[2]);
	        client.Headers.Add("x-req-type", CODE_RICHIESTAAGG.REQ);

			// lastAggID and licenzaAssistenza are inserted verbatim between tags, so they must not
			// contain markup characters.
			string reqXmlString = 
                "<richiesta>\r\n<codici>\r\n<reqType>" + CODE_RICHIESTAAGG.REQ + "</reqType>\r\n<cliente>" + codCliente
                + "</cliente>\r\n<ver>" + SoftwareUtils.getVersionNumber()+ "</ver>\r\n<lastAggID>" + lastAggID
                + "</lastAggID>\r\n<licenzaAssistenza>"+licenzaAssistenza+"</licenzaAssistenza>\r\n</codici>\r\n</richiesta>";

            client.Headers.Add("x-hash", CodLicenzeUtils.getMD5(reqXmlString, Encoding.UTF8));
            
            byte[] reqXmlCompressed;
            try
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream, zlib.zlibConst.Z_DEFAULT_COMPRESSION);
                outZStream.Write(Encoding.UTF8.GetBytes(reqXmlString), 0, Encoding.UTF8.GetBytes(reqXmlString).Length);
                outZStream.finish();
                outStream.Position = 0;
                reqXmlCompressed = new byte[outStream.Length];
                outStream.Read(reqXmlCompressed, 0, Convert.ToInt32(outStream.Length));
                outZStream.Close();
                outStream.Close();
            }
            catch (Exception)
            {
                return null;
            }

            // The key and IV for the request come from the same values sent in the headers.
            string[] keys = getKeyIV(keyIV[0], keyIV[1]+keyIV[2]);
            byte[] KeyBytes = System.Text.Encoding.ASCII.GetBytes(keys[0]);
            byte[] IVBytes = System.Text.Encoding.ASCII.GetBytes(keys[1]);

            string post = CryptoUtils.EncryptFromByteToString(reqXmlCompressed, IVBytes, KeyBytes, CipherMode.CBC, PaddingMode.Zeros);

            string ret = "";
            try
            {
                // The encrypted, compressed request is posted as form field "a", URL-encoded for
                // the form body.
                ret = client.UploadString(URL_SYNC, "a=" + HttpUtility.UrlEncode(post));
            }
            catch (Exception)
            {
                return null;
            }

            if(client.ResponseHeaders["x-base-string"]==null || client.ResponseHeaders["x-base-rules"]==null) {
                return null;
            }
            
            // The key and IV for the reply come from the server's response headers.
            string[] keysDecode = getKeyIV(client.ResponseHeaders["x-base-string"], client.ResponseHeaders["x-base-rules"]);
            byte[] KeyBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[0]);
            byte[] IVBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[1]);

            byte[] dec = CryptoUtils.DecryptFromStringToByte(ret, IVBytesDecode, KeyBytesDecode, CipherMode.CBC, PaddingMode.Zeros);
            if(dec == null) {
                return null;
            }
            string xmlResp;
            try
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream);
                outZStream.Write(dec, 0, dec.Length);
                outZStream.finish();
                outStream.Position = 0;
                byte[] xmlRespBytes = new byte[outStream.Length];
                outStream.Read(xmlRespBytes, 0, Convert.ToInt32(outStream.Length));
                xmlResp = Encoding.UTF8.GetString(xmlRespBytes);
                outZStream.Close();
                outStream.Close();
            }
            catch (Exception)
            {
                return null;
            }
            // The hash is checked on the raw reply text, before the HtmlDecode below changes it.
            if(client.ResponseHeaders["x-hash"].CompareTo(CodLicenzeUtils.getMD5(xmlResp, Encoding.UTF8)) != 0)  {
                return null;
            }

            DataSet retrDataSet = new DataSet();
            // Only this method HTML-decodes the reply before parsing. Entities such as &lt; become
            // literal characters, so escaped markup inside the reply is parsed as real elements.
            StringReader xmlResult = new StringReader(System.Web.HttpUtility.HtmlDecode(xmlResp));
            try {
                retrDataSet.ReadXml(xmlResult,System.Data.XmlReadMode.InferSchema);
            }
            catch(Exception) {
                return null;
            }
            string[] ret2 = new string[4];

            if(!retrDataSet.Tables.Contains("risultato")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("status")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("mex")) {
                return null;
            }
            if(retrDataSet.Tables["risultato"].Rows.Count != 1) {
                return null;
            }
            
            ret2[0] = retrDataSet.Tables["risultato"].Rows[0]["status"].ToString();
            ret2[1] = retrDataSet.Tables["risultato"].Rows[0]["mex"].ToString();
			ret2[2] = null;
			ret2[3] = null;
			// An OK reply must carry a one-row "aggiornamento" table with an id column, or the
			// call returns null.
			if(ret2[0].CompareTo("OK") == 0)
			{
				if(!retrDataSet.Tables.Contains("aggiornamento"))
				{
					return null;
				}
				if(!retrDataSet.Tables["aggiornamento"].Columns.Contains("id"))
				{
					return null;
				}
				if(retrDataSet.Tables["aggiornamento"].Rows.Count != 1)
				{
					return null;
				}
				ret2[2] = retrDataSet.Tables["aggiornamento"].Rows[0]["id"].ToString();
				// Removing "risultato" and renaming the DataSet makes WriteXml emit only the
				// update tables under an <aggiornamenti> root.
				retrDataSet.Tables.Remove("risultato");
				retrDataSet.DataSetName = "aggiornamenti";
				System.IO.StringWriter tabWriter = new System.IO.StringWriter();
				retrDataSet.WriteXml(tabWriter);
				ret2[3] = tabWriter.ToString();
			}

			return ret2;
		}

		/// <summary>
		/// Sends seriale and ticketCode and returns {status, mex, ip}. ip is filled only on OK, and
		/// the result is null on any failure. seriale needs at least 7 characters, for the client
		/// code.
		/// </summary>
		public static string[] assistenzaRemotaSync(string seriale, string ticketCode)
		{
            WebClient client = new WebClient();
        	client.Encoding = Encoding.UTF8;

            string[] keyIV = genKeyIV();
            string cliente = seriale.Substring(1, 3) + seriale.Substring(5, 2);
	        client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
	        client.Headers.Add("Authorization", HTTPUtils.genAuthorization(cliente));
	        client.Headers.Add("user-agent", USER_AGENT);
	        client.Headers.Add("x-seriale", seriale);
	        client.Headers.Add("x-base-string", keyIV[0]);
	        client.Headers.Add("x-base-rules", keyIV[1]+keyIV[2]);
	        client.Headers.Add("x-req-type", CODE_ASSISTENZAREMOTA.REQ);

            DataSet ds = new DataSet("richiesta");
    		ds.Tables.Add("codici");
    		ds.Tables["codici"].Columns.Add("reqType");
    		ds.Tables["codici"].Columns.Add("seriale");
    		ds.Tables["codici"].Columns.Add("cpu");
    		ds.Tables["codici"].Columns.Add("ver");
    		// ticketCode is the field that sets this request apart from the other serial-based
    		// requests.
    		ds.Tables["codici"].Columns.Add("ticketCode");
    		ds.Tables["codici"].Rows.Add(new string[] {CODE_ASSISTENZAREMOTA.REQ, seriale, CodLicenzeUtils.getProcessorID(),
    		                                           SoftwareUtils.getVersionNumber(), ticketCode});

            StringWriter sw = new StringWriter();
    		ds.WriteXml(sw);
    		
            string reqXmlString = sw.ToString();

            client.Headers.Add("x-hash", CodLicenzeUtils.getMD5(reqXmlString, Encoding.UTF8));

            byte[] reqXmlCompressed; 
            try
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream, zlib.zlibConst.Z_DEFAULT_COMPRESSION);
                outZStream.Write(Encoding.UTF8.GetBytes(reqXmlString), 0, Encoding.UTF8.GetBytes(reqXmlString).Length);
                outZStream.finish();
                outStream.Position = 0;
                reqXmlCompressed = new byte[outStream.Length];
                outStream.Read(reqXmlCompressed, 0, Convert.ToInt32(outStream.Length));
                outZStream.Close();
                outStream.Close();
            }
            catch (Exception)
            {
                return null;
            }
            
            // The key and IV for the request come from the same values sent in the headers.
            string[] keys = getKeyIV(keyIV[0], keyIV[1]+keyIV[2]);
            byte[] KeyBytes = System.Text.Encoding.ASCII.GetBytes(keys[0]);
            byte[] IVBytes = System.Text.Encoding.ASCII.GetBytes(keys[1]);

            string post = CryptoUtils.EncryptFromByteToString(reqXmlCompressed, IVBytes, KeyBytes, CipherMode.CBC, PaddingMode.Zeros);

            string ret = "";
            try
            {
                // The encrypted, compressed request is posted as form field "a", URL-encoded for
                // the form body.
                ret = client.UploadString(URL_SYNC, "a=" + HttpUtility.UrlEncode(post));
            }
            catch (Exception)
            {
                return null;
            }

            if(client.ResponseHeaders["x-base-string"]==null || client.ResponseHeaders["x-base-rules"]==null) {
                return null;
            }

            // The key and IV for the reply come from the server's response headers.
            string[] keysDecode = getKeyIV(client.ResponseHeaders["x-base-string"], client.ResponseHeaders["x-base-rules"]);
            byte[] KeyBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[0]);
            byte[] IVBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[1]);

            byte[] dec = CryptoUtils.DecryptFromStringToByte(ret, IVBytesDecode, KeyBytesDecode, CipherMode.CBC, PaddingMode.Zeros);
            if(dec == null) {
                return null;
            }
            string xmlResp;
            try
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                // The decrypted reply is expanded back into XML through a ZOutputStream built
                // without a level.
                zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream);
                outZStream.Write(dec, 0, dec.Length);
                outZStream.finish();
                outStream.Position = 0;
                byte[] xmlRespBytes = new byte[outStream.Length];
                outStream.Read(xmlRespBytes, 0, Convert.ToInt32(outStream.Length));
                xmlResp = Encoding.UTF8.GetString(xmlRespBytes);
                outZStream.Close();
                outStream.Close();
            }
            catch (Exception)
            {
                return null;
            }
            // A reply whose MD5 differs from x-hash returns null.
            if(client.ResponseHeaders["x-hash"].CompareTo(CodLicenzeUtils.getMD5(xmlResp, Encoding.UTF8)) != 0)  {
                return null;
            }

            DataSet retrDataSet = new DataSet();
            StringReader xmlResult = new StringReader(xmlResp);

            try {
                retrDataSet.ReadXml(xmlResult,System.Data.XmlReadMode.InferSchema);
            }
            catch(Exception) {
                return null;
            }
            // Element 2 stays null unless the status is "OK".
            string[] ret2 = new string[3];

            if(!retrDataSet.Tables.Contains("risultato")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("status")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("mex")) {
                return null;
            }
            if(retrDataSet.Tables["risultato"].Rows.Count != 1) {
                return null;
            }
            
            ret2[0] = retrDataSet.Tables["risultato"].Rows[0]["status"].ToString();
            ret2[1] = retrDataSet.Tables["risultato"].Rows[0]["mex"].ToString();
			if(ret2[0].CompareTo("OK") == 0)
			{
				// On OK the reply must have a one-row "indirizzi" table with an ip column. The
				// value is returned as a string.
				if(!retrDataSet.Tables.Contains("indirizzi"))
				{
					return null;
				}
				if(!retrDataSet.Tables["indirizzi"].Columns.Contains("ip"))
				{
				    return null;
				}
				if(retrDataSet.Tables["indirizzi"].Rows.Count != 1)
				{
					return null;
				}
				ret2[2] = retrDataSet.Tables["indirizzi"].Rows[0]["ip"].ToString();
			}

			return ret2;
		}

		/// <summary>
		/// Fetches the web licenses tied to seriale through getInfoLicenseFromSync, and returns
		/// {status, mex, table}. table is a copy of the "licenzaWeb" table, or null.
		/// </summary>
		public static object[] getWebSchedeLicenseSync(string seriale)
		{            
            // The caller generates the key set here and passes it down; the helper only uses it.
            string[] keyIV = genKeyIV();
            string cliente = seriale.Substring(1, 3) + seriale.Substring(5, 2);
            string req = CODE_WEBSCHEDELICENSE.REQ;
	        // A non-null DataSet always has a one-row "risultato" table with status and mex, so
	        // Rows[0] can be read without further checks.
	        DataSet retrDataSet = getInfoLicenseFromSync(cliente, keyIV, seriale, req);
			if(retrDataSet == null) {
                return null;
            }
            object[] ret2 = new object[3];
            ret2[0] = retrDataSet.Tables["risultato"].Rows[0]["status"].ToString();
            ret2[1] = retrDataSet.Tables["risultato"].Rows[0]["mex"].ToString();
            ret2[2] = null;
			if(((string)ret2[0]).CompareTo("OK") == 0)
			{
				if(retrDataSet.Tables.Contains("licenzaWeb"))
				{
					// The copy is detached from the reply, and the columns added below let callers
					// read these five names even when the server omitted them.
					ret2[2] = retrDataSet.Tables["licenzaWeb"].Copy();
					if(!((DataTable)ret2[2]).Columns.Contains("seriale"))
					{
					    ((DataTable)ret2[2]).Columns.Add("seriale");
					}
					if(!((DataTable)ret2[2]).Columns.Contains("bannata"))
					{
					    ((DataTable)ret2[2]).Columns.Add("bannata");
					}
					if(!((DataTable)ret2[2]).Columns.Contains("usata"))
					{
					    ((DataTable)ret2[2]).Columns.Add("usata");
					}
					if(!((DataTable)ret2[2]).Columns.Contains("dominio"))
					{
					    ((DataTable)ret2[2]).Columns.Add("dominio");
					}
					if(!((DataTable)ret2[2]).Columns.Contains("nome"))
					{
					    ((DataTable)ret2[2]).Columns.Add("nome");
					}
				}
			}

			return ret2;
		}

		/// <summary>
		/// Sends request code 6x01 for seriale and returns only {status, mex}, or null on any
		/// failure.
		/// </summary>
		public static string[] useThisWebLicenseSync(string seriale)
		{
            string[] keyIV = genKeyIV();
            string cliente = seriale.Substring(1, 3) + seriale.Substring(5, 2);
            string req = CODE_USETHISWEBLICENSE.REQ;
            // The helper has already checked the structure of "risultato" before returning.
            DataSet retrDataSet = getInfoLicenseFromSync(cliente, keyIV, seriale, req);
            if(retrDataSet == null) {
                return null;
            }
            string[] ret2 = new string[2];
            ret2[0] = retrDataSet.Tables["risultato"].Rows[0]["status"].ToString();
            ret2[1] = retrDataSet.Tables["risultato"].Rows[0]["mex"].ToString();
            return ret2;
		}

		/// <summary>
		/// Same exchange as useThisWebLicenseSync, but sent with request code 6x02.
		/// </summary>
		public static string[] freeThisWebLicenseSync(string seriale)
		{
            string[] keyIV = genKeyIV();
            string cliente = seriale.Substring(1, 3) + seriale.Substring(5, 2);
            string req = CODE_FREETHISWEBLICENSE.REQ;
            DataSet retrDataSet = getInfoLicenseFromSync(cliente, keyIV, seriale, req);
            if(retrDataSet == null) {
                return null;
            }
            string[] ret2 = new string[2];
            ret2[0] = retrDataSet.Tables["risultato"].Rows[0]["status"].ToString();
            ret2[1] = retrDataSet.Tables["risultato"].Rows[0]["mex"].ToString();
            return ret2;
		}
        
		/// <summary>
		/// The shared exchange for the three web-license requests. It takes the caller's key set
		/// and request code, sends cliente, seriale, processor id and version, and returns the
		/// whole reply DataSet. It returns null on any failure, or when "risultato" lacks its
		/// columns or does not have exactly one row.
		/// </summary>
		private static DataSet getInfoLicenseFromSync(string cliente, string[] keyIV, string seriale, string req)
		{
            WebClient client = new WebClient();
        	client.Encoding = Encoding.UTF8;
            
	        client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
	        client.Headers.Add("Authorization", HTTPUtils.genAuthorization(cliente));
	        client.Headers.Add("user-agent", USER_AGENT);
	        client.Headers.Add("x-seriale", seriale);
	        client.Headers.Add("x-base-string", keyIV[0]);
	        client.Headers.Add("x-base-rules", keyIV[1]+keyIV[2]);
	        client.Headers.Add("x-req-type", req);

            DataSet ds = new DataSet("richiesta");
    		ds.Tables.Add("codici");
    		ds.Tables["codici"].Columns.Add("reqType");
    		ds.Tables["codici"].Columns.Add("cliente");
    		ds.Tables["codici"].Columns.Add("seriale");
    		ds.Tables["codici"].Columns.Add("cpu");
    		ds.Tables["codici"].Columns.Add("ver");
    		// req fills both the reqType element and, above, the x-req-type header, so the two
    		// always agree.
    		ds.Tables["codici"].Rows.Add(new string[] {req, cliente, seriale, CodLicenzeUtils.getProcessorID(), SoftwareUtils.getVersionNumber()});

            StringWriter sw = new StringWriter();
    		ds.WriteXml(sw);

            string reqXmlString = sw.ToString();

            // The hash covers the uncompressed request XML.
            client.Headers.Add("x-hash", CodLicenzeUtils.getMD5(reqXmlString, Encoding.UTF8));

            byte[] reqXmlCompressed; 
            try
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream, zlib.zlibConst.Z_DEFAULT_COMPRESSION);
                outZStream.Write(Encoding.UTF8.GetBytes(reqXmlString), 0, Encoding.UTF8.GetBytes(reqXmlString).Length);
                outZStream.finish();
                outStream.Position = 0;
                reqXmlCompressed = new byte[outStream.Length];
                outStream.Read(reqXmlCompressed, 0, Convert.ToInt32(outStream.Length));
                outZStream.Close();
                outStream.Close();
            }
            catch (Exception) {
                return null;
            }

            // The key and IV for the request come from the keyIV passed in by the caller.
            string[] keys = getKeyIV(keyIV[0], keyIV[1]+keyIV[2]);
            byte[] KeyBytes = System.Text.Encoding.ASCII.GetBytes(keys[0]);
            byte[] IVBytes = System.Text.Encoding.ASCII.GetBytes(keys[1]);

            string post = CryptoUtils.EncryptFromByteToString(reqXmlCompressed, IVBytes, KeyBytes, CipherMode.CBC, PaddingMode.Zeros);

            string ret = "";
            try
            {
                // The encrypted, compressed request is posted as form field "a", URL-encoded for
                // the form body.
                ret = client.UploadString(URL_SYNC, "a=" + HttpUtility.UrlEncode(post));
            }
            catch (Exception)
            {
                return null;
            }
            if(client.ResponseHeaders["x-base-string"]==null || client.ResponseHeaders["x-base-rules"]==null) {
                return null;
            }            
            // The key and IV for the reply come from the server's response headers.
            string[] keysDecode = getKeyIV(client.ResponseHeaders["x-base-string"], client.ResponseHeaders["x-base-rules"]);
            byte[] KeyBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[0]);
            byte[] IVBytesDecode = System.Text.Encoding.ASCII.GetBytes(keysDecode[1]);

            byte[] dec = CryptoUtils.DecryptFromStringToByte(ret, IVBytesDecode, KeyBytesDecode, CipherMode.CBC, PaddingMode.Zeros);
            if(dec == null) {
                return null;
            }
            string xmlResp;
            try
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                // The decrypted reply is expanded back into XML through a ZOutputStream built
                // without a level.
                zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream);
                outZStream.Write(dec, 0, dec.Length);
                outZStream.finish();
                outStream.Position = 0;
                byte[] xmlRespBytes = new byte[outStream.Length];
                outStream.Read(xmlRespBytes, 0, Convert.ToInt32(outStream.Length));
                xmlResp = Encoding.UTF8.GetString(xmlRespBytes);
                outZStream.Close();
                outStream.Close();
            }
            catch (Exception)
            {
                return null;
            }
            // A reply whose MD5 differs from x-hash returns null.
            if(client.ResponseHeaders["x-hash"].CompareTo(CodLicenzeUtils.getMD5(xmlResp, Encoding.UTF8)) != 0)  {
                return null;
            }

            DataSet retrDataSet = new DataSet();
            StringReader xmlResult = new StringReader(xmlResp);

            try {
                retrDataSet.ReadXml(xmlResult,System.Data.XmlReadMode.InferSchema);
            }
            catch(Exception) {
                return null;
            }

            // The same structural checks as the other requests. Passing them is what lets the
            // callers read Rows[0] directly.
            if(!retrDataSet.Tables.Contains("risultato")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("status")) {
                return null;
            }
            if(!retrDataSet.Tables["risultato"].Columns.Contains("mex")) {
                return null;
            }
            if(retrDataSet.Tables["risultato"].Rows.Count != 1) {
                return null;
            }

			return retrDataSet;
		}

		/// <summary>
		/// Ritorna un array con la chiave e, se le regole lo prevedono, il vettore di inizializzazione
		/// </summary>
		public static string[] getKeyIV(string stringa, string regole)
		{
			// Ten fixed strings are mixed into every digest below. Changing any entry changes
			// every key and IV derived here.
			string[] d = new string[]{"efb1a2", "88ec9f", "7c6a11", "dff18e", "bf5150", "f5e883", "52c720", "2eb01a", "206bfe", "33db7d"};
			// x is the MD5 text of the base string. The slicing below needs it to be at least 32
			// characters long.
			string x = CodLicenzeUtils.getMD5(stringa, Encoding.ASCII);
			// y splits the digest into eight consecutive 4-character slices, y[0] at offset 0 up
			// to y[7] at offset 28.
			string[] y = new string[]{x.Substring(0, 4), x.Substring(4, 4), x.Substring(8, 4), x.Substring(12, 4),
				x.Substring(16, 4), x.Substring(20, 4), x.Substring(24, 4), x.Substring(28, 4)};
			// desd holds ten digests, each built from a table entry, two y slices and another
			// table entry. Their positions 0-9 are what the first digit of each rule pair selects.
			string[] desd = new string[]
			{
				CodLicenzeUtils.getMD5(d[0]+y[0]+y[7] + d[9], Encoding.ASCII),
				CodLicenzeUtils.getMD5(d[1]+y[1]+y[6] + d[8], Encoding.ASCII),
				CodLicenzeUtils.getMD5(d[2]+y[2]+y[5] + d[7], Encoding.ASCII),
				CodLicenzeUtils.getMD5(d[3]+y[3]+y[4] + d[6], Encoding.ASCII),
				CodLicenzeUtils.getMD5(d[4]+y[4]+y[3] + d[5], Encoding.ASCII),
				CodLicenzeUtils.getMD5(d[5]+y[5]+y[2] + d[4], Encoding.ASCII),
				CodLicenzeUtils.getMD5(d[6]+y[6]+y[1] + d[3], Encoding.ASCII),
				CodLicenzeUtils.getMD5(d[7]+y[7]+y[0] + d[2], Encoding.ASCII),
				CodLicenzeUtils.getMD5(d[8]+y[0]+y[7] + d[1], Encoding.ASCII),
				CodLicenzeUtils.getMD5(d[9]+y[2]+y[6] + d[0], Encoding.ASCII)};
			// There are 13 slots, so rules can have at most 26 digits. Slots not filled by the
			// rules stay null, and null concatenates as an empty string below.
			string[] ret = new string[13];
			// Each digit pair picks a piece: the first digit selects a digest, the second a
			// 4-character slice at offset digit*4. Example: pair "35" gives desd[3].Substring(20,
			// 4). An odd-length rules string or a non-digit character throws here.
			for(int k=0; k<regole.Length; k+=2)
			{
				ret[k/2] = desd[int.Parse(regole.Substring(k, 1))].Substring(int.Parse(regole.Substring(k+1, 1)) * 4, 4);
			}
			// The key is always the first two pieces, so it is 8 characters long.
			string key = ret[0]+ret[1];
			// With the 16-digit rules from genKeyIV, only pieces 2-7 are filled, giving a
			// 24-character IV. Pieces 8-12 add nothing.
			string iv = ret[2]+ret[3]+ret[4]+ret[5]+ret[6]+ret[7]+ret[8]+ret[9]+ret[10]+ret[11]+ret[12];

            // A 4-digit rules string yields only the key. Callers that read element 1 therefore
            // need longer rules, such as the 16 digits generated here.
            if (regole.Length == 4)
            {
                return new string[] { key };
            }
            else
            {
                return new string[] { key, iv };
            }
		}
		public static string[] genKeyIV()
		{
			// The seed is the current millisecond, 0-999, and Random is deterministic, so two
			// calls with the same millisecond value return identical key sets.
			return genKeyIV(DateTime.Now.Millisecond);
		}
		/// <summary>
		/// Returns {base string, 4 rule digits, 12 rule digits}; callers join the last two into the
		/// 16-digit rules header.
		/// </summary>
		public static string[] genKeyIV(int seed)
		{
		    string[] params2=new string[3];
		 	Random rand = new Random(seed);
		 	params2[1] = "";
		 	for(int k=0; k<2; k++)
		 	{
		 	    // In each pair, the first digit (0-9) indexes desd and the second (0-7) picks one
		 	    // of the eight 4-character slices. This keeps every offset within a 32-character
		 	    // digest. Example: draws 4 and 6 append "46".
		 	    params2[1] = params2[1] + rand.Next(0,10).ToString() + rand.Next(0,8).ToString();
		 	}
		 	params2[2] = "";
		 	for(int k=0; k<6; k++)
		 	{
		 		params2[2] = params2[2] + rand.Next(0,10).ToString() + rand.Next(0,8).ToString();
		 	}
			// The rules stay fixed while base strings are redrawn until the derived key and IV
			// encrypt "test" without an exception. Each retry takes the next number from the same
			// Random, so the loop does not repeat the same base string.
			bool loop = false;
			do {
			 	// The base string is 16 hex characters taken from the middle of the MD5 of a
			 	// random number between 0 and 99999.
			 	params2[0] = CodLicenzeUtils.getMD5(rand.Next(0,100000).ToString(), Encoding.ASCII).Substring(8,16);
			 	loop = false;
			 	try {
				string[] keys = getKeyIV(params2[0], params2[1]+params2[2]);
				byte[] KeyBytes = System.Text.Encoding.ASCII.GetBytes(keys[0]);
				byte[] IVBytes = System.Text.Encoding.ASCII.GetBytes(keys[1]);

				CryptoUtils.EncryptFromStringToString("test", IVBytes, KeyBytes, CipherMode.CBC, PaddingMode.Zeros);
                } catch(Exception) {
                    loop = true;
                }
			} while(loop);
		 	return params2;
		}
		public static string genAuthorization(string codCliente)
		{
		    // The Basic credential is "codCliente:" followed by the first 8 characters of the MD5
		    // of codCliente, Base64-encoded from UTF-8. Example: client code "12345" gives "Basic
		    // " + Base64("12345:" + eight digest characters).
		    return "Basic "+ Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(codCliente+":"+CodLicenzeUtils.getMD5(codCliente, Encoding.ASCII).Substring(0, 8)));
		}
	}
}
