/*
 * Derives a machine identifier, validates and builds serials, and ties serial, machine code and
 * activation code together through hashes of each other. getProcessorID feeds genCodiceMacchina,
 * and that machine code plus the serial feeds the activation hash, so checkCodiceAttivazione
 * passes only on the computer that produced the machine code. A serial is kept in an XML file
 * beside the executable, read from the registry (written by a helper process), and stored in a
 * database row. The database helpers read, patch and rewrite the whole XML DataSet of a serial
 * rather than single fields.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace InfoNido
{
    /// <summary>
    /// Licenze del programma: seriale, codice macchina e codice di attivazione, chiave di registro
    /// HKLM\SOFTWARE\InfoAsilo (nome valore = seriale, dato = cartella di installazione; la scrittura
    /// passa da SolreLor.exe), file locale "<programma>.lic" e righe della tabella licenze.
    /// Seriale "AAAA-BBPP-TNNC": cliente = [1..3]+[5..6] ("XX002" = cliente demo), PP = prodotto,
    /// T = tipo ('0' = demo), C = carattere di controllo. Il programma genera soltanto il codice di
    /// attivazione di un seriale demo; quello di una licenza completa arriva dal servizio on-line.
    /// Ogni riga di licenze (seriale, datiXML) e' un DataSet XML con le tabelle codici, stato,
    /// contatori e versione.
    /// </summary>
    public static class CodLicenzeUtils
    {
        /// <summary>
        /// Selects what getDatabaseWebSerialList returns: the first two members filter on the
        /// serial's product letter, while SYNC_ASILI_SCHEDEBIMBI applies no product filter.
        /// </summary>
        public enum WebSerialType
        {
            INFONIDOWEB,
            INFOMATERNAWEB,
            SYNC_ASILI_SCHEDEBIMBI
        }

        /// <summary>
        /// Five characters split 3+2 into the serial's customer positions, the same split
        /// getCodCliente reads back.
        /// </summary>
        public const string COD_CLIENTE_DEMO = "XX002";
        private const string REG_KEY = "SOFTWARE\\InfoAsilo";
        /// <summary>
        /// The check character is an index into this string, so its order is part of every issued
        /// serial; checkSeriale rejects any character outside it, including lowercase letters.
        /// </summary>
        private const string ALFABETO = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        /// <summary>
        /// Only membership matters, at serial positions 7-8; getDatabaseWebSerialList also reads
        /// the first letter (N or M) and the second ('W') on their own.
        /// </summary>
        private static readonly string[] PRODOTTI = { "NA", "MA", "NE", "ME", "NV", "MV", "NW", "MW" };
        /// <summary>
        /// Filled by the first getProcessorID call, so the system query or file reads run once per
        /// process.
        /// </summary>
        private static string processorID = null;

        // ********************************************************************************
        // MD5
        // ********************************************************************************
        public static string getMD5(byte[] dati)
        {
            // Returns the 32 lowercase hex digits of the digest; getProcessorID and formatCodice
            // uppercase it themselves.
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(dati);
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        public static string getMD5(string testo, Encoding encoding)
        {
            // The hash depends on the encoding: serials and codes are hashed as ASCII, the machine
            // source as UTF-8.
            return getMD5(encoding.GetBytes(testo));
        }

        // ********************************************************************************
        // Identificativo della macchina
        // ********************************************************************************
        public static string getProcessorID()
        {
            // Once cached, every later call returns the first result, even if the hardware changes
            // while the program runs.
            if (processorID != null)
                return processorID;
            string sorgente = null;
            // On Windows the processor id comes from the Win32_Processor query; any failure leaves
            // sorgente null and falls through to the machine name.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                try
                {
                    System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor");
                    // The sorgente == null test keeps the first non-null id, so on machines with
                    // several processors the first row enumerated wins.
                    foreach (System.Management.ManagementObject mo in searcher.Get())
                        if (mo["ProcessorId"] != null && sorgente == null)
                            sorgente = mo["ProcessorId"].ToString();
                }
                catch (Exception) { }
            }
            else
            {
                // Linux: l'identificativo della macchina, altrimenti il modello del processore
                foreach (string file in new string[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
                {
                    try
                    {
                        // An empty machine-id file is skipped so the next path, then cpuinfo, is
                        // tried; each file has its own try so one unreadable path doesn't stop the
                        // next.
                        if (sorgente == null && File.Exists(file) && File.ReadAllText(file).Trim().Length > 0)
                            sorgente = File.ReadAllText(file).Trim();
                    }
                    catch (Exception) { }
                }
                try
                {
                    if (sorgente == null && File.Exists("/proc/cpuinfo"))
                    {
                        StringBuilder cpu = new StringBuilder();
                        foreach (string riga in File.ReadAllLines("/proc/cpuinfo"))
                        {
                            // A blank line ends the first processor's block, so only one core's
                            // fields are collected; the "model" prefix also matches "model name".
                            if (riga.Trim().Length == 0)
                                break;
                            if (riga.StartsWith("vendor_id") || riga.StartsWith("cpu family") || riga.StartsWith("model") || riga.StartsWith("stepping"))
                                cpu.Append(riga.Trim()).Append(';');
                        }
                        if (cpu.Length > 0)
                            sorgente = cpu.ToString();
                    }
                }
                catch (Exception) { }
            }
            // Last resort: the host name, so renaming the computer changes the identifier and
            // every machine code derived from it.
            if (sorgente == null)
                sorgente = Environment.MachineName;
            // Only a 16-character digest is kept: the source's UTF-8 hash, e.g.
            // "a1b2c3d4e5f6a7b8…", becomes "A1B2C3D4E5F6A7B8".
            processorID = getMD5(sorgente, Encoding.UTF8).Substring(0, 16).ToUpper();
            return processorID;
        }

        // ********************************************************************************
        // Seriale
        // ********************************************************************************
        // Carattere di controllo dei primi 11 caratteri (senza trattini)
        private static char carattereControllo(string corpo)
        {
            // Takes the first hash byte (two hex digits, 0..255) modulo 36; a hash starting "c8"
            // gives 200 % 36 = 20, the character 'K'.
            string hash = getMD5(corpo, Encoding.ASCII);
            return ALFABETO[Convert.ToInt32(hash.Substring(0, 2), 16) % ALFABETO.Length];
        }

        public static bool checkSeriale(string seriale)
        {
            // A null or malformed serial returns false instead of throwing; 14 characters with
            // dashes at 4 and 9 leave 12 body characters.
            if (seriale == null || seriale.Length != 14 || seriale[4] != '-' || seriale[9] != '-')
                return false;
            // Replace removes every dash, so an extra dash elsewhere shortens the body and fails
            // the length test below.
            string corpo = seriale.Replace("-", "");
            if (corpo.Length != 12)
                return false;
            foreach (char c in corpo)
                if (ALFABETO.IndexOf(c) < 0)
                    return false;
            // Positions 7-8 of the dashed serial, body positions 6-7.
            if (Array.IndexOf(PRODOTTI, seriale.Substring(7, 2)) < 0)
                return false;
            // The 12th body character must equal the check character computed from the first 11.
            return corpo[11] == carattereControllo(corpo.Substring(0, 11));
        }

        public static bool checkSerialeDemo(string seriale)
        {
            // Position 10 is the first character of the third group, the type character.
            return checkSeriale(seriale) && seriale[10] == '0';
        }

        public static string[] explodeSeriale(string seriale)
        {
            // Always three entries: missing groups stay empty and groups past the third are
            // dropped, with no validation, so "AB" gives { "AB", "", "" }.
            string[] parti = { "", "", "" };
            if (seriale == null)
                return parti;
            string[] split = seriale.Split('-');
            for (int i = 0; i < split.Length && i < 3; i++)
                parti[i] = split[i];
            return parti;
        }

        public static string getCodCliente(string seriale)
        {
            if (seriale == null || seriale.Length < 7)
                return null;
            // Skips the first character and the first dash: "DXX0-02NA-001C" gives "XX0" + "02" =
            // "XX002". Only the length is checked, so a malformed serial still yields five
            // characters.
            return seriale.Substring(1, 3) + seriale.Substring(5, 2);
        }

        // Codice cliente della licenza locale; senza licenza locale il cliente demo
        public static string getCodCliente()
        {
            // Reads the .lic file on every call; getLocalSerial returns a table only when it has a
            // row, so Rows[0] exists.
            DataTable locale = getLocalSerial();
            if (locale == null)
                return COD_CLIENTE_DEMO;
            return getCodCliente(locale.Rows[0]["seriale"].ToString());
        }

        // Seriale demo del programma in uso: cliente XX002, prodotto dall'AssemblyProduct (null se non e' un prodotto)
        public static string getDemoSerial()
        {
            // Only the first two characters of the major version are used, and they must be a
            // listed product code.
            string prodotto = SoftwareUtils.getMajorVersionNumber();
            if (prodotto == null || prodotto.Length < 2 || Array.IndexOf(PRODOTTI, prodotto.Substring(0, 2)) < 0)
                return null;
            // Eleven body characters: "D", customer "XX0"+"02", product, then "001", whose leading
            // '0' at position 10 marks it as demo. With product "NA": "DXX002NA001" plus check
            // character C gives "DXX0-02NA-001C".
            string corpo = "D" + COD_CLIENTE_DEMO.Substring(0, 3) + COD_CLIENTE_DEMO.Substring(3, 2) + prodotto.Substring(0, 2) + "001";
            corpo += carattereControllo(corpo);
            return corpo.Substring(0, 4) + "-" + corpo.Substring(4, 4) + "-" + corpo.Substring(8, 4);
        }

        // ********************************************************************************
        // Codice macchina e codice di attivazione
        // ********************************************************************************
        private static string formatCodice(string hash)
        {
            // Needs at least 12 characters: keeps the first 12 uppercased and groups them 4-4-4.
            string codice = hash.Substring(0, 12).ToUpper();
            return codice.Substring(0, 4) + "-" + codice.Substring(4, 4) + "-" + codice.Substring(8, 4);
        }

        public static string genCodiceMacchina(string seriale)
        {
            // The same serial gives a different code on another computer, and another serial gives
            // a different code on the same computer.
            return formatCodice(getMD5(seriale + "|" + getProcessorID(), Encoding.ASCII));
        }

        private static string codiceAttivazione(string seriale, string macchina)
        {
            // Substring(10) uses hash digits 10-21, not the digits the machine code uses. Both
            // inputs are uppercased, so their case doesn't change the result.
            return formatCodice(getMD5(macchina.ToUpper() + "#" + seriale.ToUpper() + "#attivazione", Encoding.ASCII).Substring(10));
        }

        // Solo per un seriale demo (registrazione della versione di prova)
        public static string genCodiceAttivazione(string seriale, string macchina)
        {
            // Only a valid demo serial is accepted; for any other serial the result is null.
            if (!checkSerialeDemo(seriale) || macchina == null)
                return null;
            return codiceAttivazione(seriale, macchina);
        }

        public static bool checkCodiceAttivazione(string seriale, string macchina, string codice)
        {
            if (!checkSeriale(seriale) || macchina == null || codice == null)
                return false;
            // The machine code must match what this computer generates now, compared
            // case-sensitively against uppercase output; a code from another machine, or from
            // before the identifier changed, fails.
            if (macchina.CompareTo(genCodiceMacchina(seriale)) != 0)
                return false;
            // Only the activation code is uppercased before comparing with the recomputed value.
            return codice.ToUpper().CompareTo(codiceAttivazione(seriale, macchina)) == 0;
        }

        // ********************************************************************************
        // File locale della licenza
        // ********************************************************************************
        // Un file per programma ("<nome exe>.lic"): i programmi possono stare nella stessa cartella
        private static string getLocalFile()
        {
            // One file per executable in its startup folder: Prog.exe reads and writes Prog.lic.
            return Path.Combine(Application.StartupPath, Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".lic");
        }

        // Tabella (seriale, cpu) con una riga, null se il file manca o non e' leggibile
        public static DataTable getLocalSerial()
        {
            try
            {
                if (!File.Exists(getLocalFile()))
                    return null;
                DataSet ds = new DataSet();
                // ReadSchema restores the layout written by setLocalSerial; a parse or read
                // failure is caught below and reported as null, like a missing file.
                ds.ReadXml(getLocalFile(), XmlReadMode.ReadSchema);
                // A file with no "licenza" table or no rows counts as no licence, so callers can
                // read Rows[0] directly.
                if (!ds.Tables.Contains("licenza") || ds.Tables["licenza"].Rows.Count < 1)
                    return null;
                return ds.Tables["licenza"];
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool setLocalSerial(string seriale)
        {
            try
            {
                DataSet ds = new DataSet("licenzaLocale");
                DataTable dt = ds.Tables.Add("licenza");
                dt.Columns.Add("seriale");
                dt.Columns.Add("cpu");
                // The current processor identifier is stored next to the serial, and the file is
                // rewritten whole, so it keeps one licence per program.
                dt.Rows.Add(seriale, getProcessorID());
                ds.WriteXml(getLocalFile(), XmlWriteMode.WriteSchema);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool checkLocalDemo()
        {
            DataTable locale = getLocalSerial();
            // With no readable file the answer is false, so a missing licence is not treated as
            // demo.
            return locale != null && checkSerialeDemo(locale.Rows[0]["seriale"].ToString());
        }

        // ********************************************************************************
        // Registro di sistema
        // ********************************************************************************
        // Tabella (seriale, directory) dei seriali registrati (tabella vuota se la chiave manca)
        public static DataTable getWinRegSerial()
        {
            // Columns are created before touching the registry so callers always get both, even
            // when the key is absent or access fails.
            DataTable dt = new DataTable("seriali");
            dt.Columns.Add("seriale");
            dt.Columns.Add("directory");
            try
            {
                // Opened read-only; writing goes through setWinRegSerial and its helper process.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REG_KEY, false);
                if (key == null)
                    return dt;
                // Value names that aren't valid serials are ignored; an exception partway returns
                // the rows collected so far.
                foreach (string nome in key.GetValueNames())
                    if (checkSeriale(nome))
                        dt.Rows.Add(nome, key.GetValue(nome).ToString());
                key.Close();
            }
            catch (Exception) { }
            return dt;
        }

        // Scrive seriale = cartella del programma tramite SolreLor.exe (con privilegi di amministratore)
        public static bool setWinRegSerial(string seriale)
        {
            try
            {
                // The serial and startup folder are passed as two quoted arguments.
                ProcessStartInfo psi = new ProcessStartInfo(Path.Combine(Application.StartupPath, "SolreLor.exe"),
                    "\"" + seriale + "\" \"" + Application.StartupPath + "\"");
                // On Windows the runas verb asks for elevation, and refusing it throws and ends in
                // false; elsewhere the process starts directly without a window.
                psi.UseShellExecute = Environment.OSVersion.Platform == PlatformID.Win32NT;
                if (psi.UseShellExecute)
                    psi.Verb = "runas";
                else
                    psi.CreateNoWindow = true;
                using (Process p = Process.Start(psi))
                {
                    // Blocks the calling thread until the helper exits; only exit code 0 counts as
                    // success.
                    p.WaitForExit();
                    return p.ExitCode == 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        // ********************************************************************************
        // Licenze nel database
        // ********************************************************************************
        private static DataSet leggiLicenza(string xml)
        {
            DataSet ds = new DataSet();
            // Paired with scriviLicenza: both use the embedded schema, so tables and columns
            // round-trip.
            ds.ReadXml(new StringReader(xml), XmlReadMode.ReadSchema);
            return ds;
        }

        private static string scriviLicenza(DataSet ds)
        {
            StringWriter sw = new StringWriter();
            ds.WriteXml(sw, XmlWriteMode.WriteSchema);
            return sw.ToString();
        }

        private static DataSet getDatabaseSerial(InfoNidoDB db, string seriale)
        {
            // Null unless exactly one row with non-null datiXML exists; malformed XML throws and
            // is caught by the public callers.
            MySqlCommand cmd = new MySqlCommand("SELECT l.datiXML FROM licenze AS l WHERE l.seriale=?seriale");
            cmd.Parameters.AddWithValue("?seriale", seriale);
            InfoNidoResult result = db.getResult(cmd);
            if (result.dataTable.Rows.Count != 1 || result.dataTable.Rows[0].IsNull("datiXML"))
                return null;
            return leggiLicenza(result.dataTable.Rows[0]["datiXML"].ToString());
        }

        // Inserisce o sostituisce la riga del seriale
        private static bool saveDatabaseSerial(InfoNidoDB db, string seriale, DataSet ds)
        {
            // Existence decides between UPDATE and INSERT; the result is what db.update or
            // db.insert returns.
            MySqlCommand cmd = new MySqlCommand("SELECT COUNT(*) AS n FROM licenze AS l WHERE l.seriale=?seriale");
            cmd.Parameters.AddWithValue("?seriale", seriale);
            bool esiste = Convert.ToInt32(db.getResult(cmd).dataTable.Rows[0]["n"]) > 0;
            cmd = new MySqlCommand(esiste ? "UPDATE licenze SET datiXML=?xml WHERE seriale=?seriale" : "INSERT INTO licenze (seriale, datiXML) VALUES (?seriale, ?xml)");
            cmd.Parameters.AddWithValue("?seriale", seriale);
            // The whole DataSet is serialised, so its tables replace everything stored for the
            // serial.
            cmd.Parameters.AddWithValue("?xml", scriviLicenza(ds));
            return esiste ? db.update(cmd) : db.insert(cmd);
        }

        /// <summary>
        /// Builds four one-row tables in fixed order, each value array filling the row of its
        /// table; contatori starts at "0"/"0" and versione empty.
        /// </summary>
        private static DataSet nuovaLicenza(string[] codici, string[] valoriCodici, string[] stato, string[] valoriStato)
        {
            DataSet ds = new DataSet("licenza");
            string[][] nomi = { codici, stato, new string[] { "startParz", "startTot" }, new string[] { "mVer", "ver" } };
            string[][] valori = { valoriCodici, valoriStato, new string[] { "0", "0" }, new string[] { "", "" } };
            string[] tabelle = { "codici", "stato", "contatori", "versione" };
            for (int t = 0; t < tabelle.Length; t++)
            {
                DataTable dt = ds.Tables.Add(tabelle[t]);
                foreach (string nome in nomi[t])
                    dt.Columns.Add(nome);
                dt.Rows.Add(valori[t]);
            }
            return ds;
        }

        // Un DataSet per licenza (vuoto se non ce ne sono), null in caso di errore
        public static DataSet[] getDatabaseSerialList(InfoNidoDB db)
        {
            try
            {
                MySqlCommand cmd = new MySqlCommand("SELECT l.seriale, l.datiXML FROM licenze AS l ORDER BY l.seriale");
                InfoNidoResult result = db.getResult(cmd);
                // An empty table gives an empty array, but a single unreadable datiXML (a NULL
                // reads as "") makes the whole call return null.
                DataSet[] lista = new DataSet[result.dataTable.Rows.Count];
                for (int i = 0; i < lista.Length; i++)
                    lista[i] = leggiLicenza(result.dataTable.Rows[i]["datiXML"].ToString());
                return lista;
            }
            catch (Exception)
            {
                return null;
            }
        }

        // Valore di tabella.campo della licenza, null se manca
        public static string getDatabaseSerialInfo(InfoNidoDB db, string seriale, string tabella, string campo)
        {
            try
            {
                // Reads only the first row; a missing serial, table, column or row gives null, as
                // does any exception.
                DataSet ds = getDatabaseSerial(db, seriale);
                if (ds == null || !ds.Tables.Contains(tabella) || !ds.Tables[tabella].Columns.Contains(campo) || ds.Tables[tabella].Rows.Count < 1)
                    return null;
                return ds.Tables[tabella].Rows[0][campo].ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool refreshDatabaseSerial(InfoNidoDB db, string seriale, string tabella, string campo, string valore)
        {
            try
            {
                // A serial with no stored licence returns false instead of creating one; missing
                // tables, columns or rows are created, and a null value is stored as "".
                DataSet ds = getDatabaseSerial(db, seriale);
                if (ds == null)
                    return false;
                if (!ds.Tables.Contains(tabella))
                    ds.Tables.Add(tabella);
                DataTable dt = ds.Tables[tabella];
                if (!dt.Columns.Contains(campo))
                    dt.Columns.Add(campo);
                if (dt.Rows.Count < 1)
                    dt.Rows.Add(dt.NewRow());
                dt.Rows[0][campo] = valore ?? "";
                return saveDatabaseSerial(db, seriale, ds);
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Registra la licenza di questo programma; su un seriale gia' presente tiene stato e contatori
        public static bool setDatabaseProgrSerial(InfoNidoDB db, string seriale, string macchina, string attivazione, string moduli)
        {
            try
            {
                // A fresh licence with blocco "0"; if one exists, its stato and contatori replace
                // the fresh ones, so counters and blocks survive while codes are rebuilt and
                // versione is reset empty.
                DataSet ds = nuovaLicenza(new string[] { "seriale", "cpu", "macchina", "attivazione", "moduli" },
                    new string[] { seriale, getProcessorID(), macchina, attivazione, moduli ?? "" },
                    new string[] { "blocco", "dataLastStart" }, new string[] { "0", "" });
                DataSet esistente = getDatabaseSerial(db, seriale);
                if (esistente != null)
                {
                    foreach (string tabella in new string[] { "stato", "contatori" })
                    {
                        if (esistente.Tables.Contains(tabella))
                        {
                            // Remove first because two tables can't share a name; Copy because a
                            // table owned by another DataSet can't be added.
                            ds.Tables.Remove(tabella);
                            ds.Tables.Add(esistente.Tables[tabella].Copy());
                        }
                    }
                }
                return saveDatabaseSerial(db, seriale, ds);
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Licenza Web ricevuta dal servizio on-line (usata = sincronizzazione schede in uso)
        public static bool setDatabaseWebSerial(InfoNidoDB db, string seriale, string macchina, string attivazione, string bannata, string usata, string dominio, string cpAdmin, string nome)
        {
            try
            {
                // Always writes a fresh licence: stored stato and contatori are overwritten, cpu
                // is empty, bannata goes to blocco and usata to schedeWeb.
                DataSet ds = nuovaLicenza(new string[] { "seriale", "cpu", "macchina", "attivazione", "moduli" },
                    new string[] { seriale, "", macchina, attivazione, "" },
                    new string[] { "blocco", "dataLastStart", "schedeWeb", "dominio", "cpAdmin", "nome" },
                    new string[] { bannata, "", usata, dominio, cpAdmin, nome });
                return saveDatabaseSerial(db, seriale, ds);
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Licenze Web (seriale, blocco, schedeWeb, dominio, cpAdmin, nome) del tipo richiesto;
        // attive = non bloccate e con la sincronizzazione delle schede in uso. Null in caso di errore
        public static DataTable getDatabaseWebSerialList(InfoNidoDB db, WebSerialType tipo, bool attive)
        {
            // Built on getDatabaseSerialList, so one unreadable row makes this return null too.
            DataSet[] lista = getDatabaseSerialList(db);
            if (lista == null)
                return null;
            DataTable dt = new DataTable("licenzeWeb");
            string[] colonne = { "seriale", "blocco", "schedeWeb", "dominio", "cpAdmin", "nome" };
            foreach (string colonna in colonne)
                dt.Columns.Add(colonna);
            foreach (DataSet ds in lista)
            {
                // Licences with a missing or empty codici or stato table are skipped.
                if (!ds.Tables.Contains("codici") || !ds.Tables.Contains("stato") || ds.Tables["codici"].Rows.Count < 1 || ds.Tables["stato"].Rows.Count < 1)
                    continue;
                string seriale = ds.Tables["codici"].Rows[0]["seriale"].ToString();
                // Position 8 must be 'W'; position 7 is then checked against 'N' or 'M' depending
                // on tipo.
                if (seriale.Length < 9 || seriale[8] != 'W')
                    continue;
                if ((tipo == WebSerialType.INFONIDOWEB && seriale[7] != 'N') || (tipo == WebSerialType.INFOMATERNAWEB && seriale[7] != 'M'))
                    continue;
                DataRow stato = ds.Tables["stato"].Rows[0];
                DataRow riga = dt.NewRow();
                riga["seriale"] = seriale;
                // Columns absent from stato become "", so licences without web fields still give a
                // row.
                for (int i = 1; i < colonne.Length; i++)
                    riga[colonne[i]] = stato.Table.Columns.Contains(colonne[i]) ? stato[colonne[i]].ToString() : "";
                // With attive, a row is kept only if blocco is exactly "0" and schedeWeb exactly
                // "1"; blocco "" or schedeWeb "true" excludes it.
                if (attive && (riga["blocco"].ToString().CompareTo("0") != 0 || riga["schedeWeb"].ToString().CompareTo("1") != 0))
                    continue;
                dt.Rows.Add(riga);
            }
            return dt;
        }
    }
}
