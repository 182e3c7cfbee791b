/*
 * Static helpers over an InfoNidoDB connection: each method builds a parameterised MySqlCommand,
 * runs it through database.getResult or database.update, and reduces the returned DataTable to a
 * table, a count, a flag or a display string. The listing methods BimbiOfSezGruppo and
 * BimbiOfInsEdu feed the Num* counters, which either count the listed rows or call the dated
 * IsBimboPres once per listed child. Calendar days reach MySQL as zero-padded year-month-day text,
 * while "now" checks rely on the server's CURRENT_DATE and NOW() and on database.getCurrentTime.
 * No state is kept between calls; getDatabaseList opens its own connections from option files, and
 * shiftDemoDataDate rewrites date columns across many tables.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using InfoNidoDB;
using InfoNidoCollection;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace InfoNido
{
    public static class DBUtils
    {
        /// <summary>
        /// Rebuilds a boxed TimeSpan as a DateTime whose date part is the constant year 1111, month
        /// 11, day 11, so only the time of day varies. Only the Hours, Minutes and Seconds
        /// components are copied: a span of 1 day 02:30:15.500 becomes 02:30:15, with the day and
        /// the milliseconds dropped. Any value that is not a boxed TimeSpan makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public static DateTime toDateTime(Object time)
        {
            TimeSpan t = (TimeSpan)time;
            DateTime d = new DateTime(1111, 11, 11, t.Hours, t.Minutes, t.Seconds);
            return d;
        }

        /// <summary>
        /// Turns any value into text and parses it, so "08:30:00" gives 8 hours 30 minutes. Text
        /// that TimeSpan.Parse rejects throws FormatException rather than yielding a default.
        /// </summary>
        public static TimeSpan toTimeSpan(Object time)
        {
            String t = Convert.ToString(time);
            return TimeSpan.Parse(t);
        }

        /// <summary>
        /// Returns the children linked to section sezID who are enrolled on day data. The result is
        /// a new table with columns nome, cognome, ID, sottoGruppo and foto, sorted by surname and
        /// then first name. The gruppo value from bimbiSezioni is copied into sottoGruppo, and each
        /// stored photo blob is decoded into an Image.
        /// </summary>
        public static DataTable BimbiOfSezGruppo(String sezID, String asiloString, DateTime data, InfoNidoDB database)
        {
            // A child appears only if the section's dataInizio..dataFine range contains the day,
            // with both ends inclusive. At least one contratti row for that child at the given
            // asilo must also cover the day, so a child linked to the section but without such a
            // contract is left out.
            MySqlCommand com = new MySqlCommand("SELECT b.nome, b.cognome, b.ID, b.foto, bs.gruppo FROM bimbi AS b JOIN bimbiSezioni AS bs ON b.ID=bs.bimboID JOIN sezioni AS s ON bs.sezioneID=s.ID WHERE s.ID=?sezioneID AND s.dataFine>=?data AND ?data>=s.dataInizio AND b.ID IN (SELECT c.bimboID FROM contratti AS c WHERE c.dataFine>=?data AND ?data>=c.dataInizio AND c.asilo=?asilo) ORDER BY b.cognome ASC, b.nome ASC");
            com.Parameters.AddWithValue("?asilo", asiloString);
            com.Parameters.AddWithValue("?sezioneID", sezID);
            // The day is sent as zero-padded year-month-day text with no time part, so month 3 and
            // day 5 become "03" and "05". Only the date part of data matters.
            com.Parameters.AddWithValue("?data", data.Year.ToString("0000") + "-" + data.Month.ToString("00") + "-" + data.Day.ToString("00"));
            InfoNidoResult risultato = database.getResult(com);
            DataTable t = new DataTable();
            t.Columns.Add("nome");
            t.Columns.Add("cognome");
            t.Columns.Add("ID");
            t.Columns.Add("sottoGruppo");
            t.Columns.Add("foto");
            // Typing the column as Image means the cell holds a decoded picture rather than raw
            // bytes. Rows without a usable photo hold DBNull.
            t.Columns["foto"].DataType = typeof(System.Drawing.Image);
            foreach (DataRow r in risultato.dataTable.Rows)
            {
                // A NULL photo skips decoding. A blob that Image.FromStream cannot read falls into
                // the catch below, so a bad image never drops the child from the list; it only
                // leaves foto as DBNull.
                if (!r.IsNull("foto"))
                {
                    try
                    {
                        t.Rows.Add(r["nome"].ToString(), r["cognome"].ToString(), r["ID"].ToString(), r["gruppo"].ToString(), System.Drawing.Image.FromStream(new MemoryStream((byte[])r["foto"])));
                    }
                    catch (Exception)
                    {
                        t.Rows.Add(r["nome"].ToString(), r["cognome"].ToString(), r["ID"].ToString(), r["gruppo"].ToString(), DBNull.Value);
                    }
                }
                else
                {
                    t.Rows.Add(r["nome"].ToString(), r["cognome"].ToString(), r["ID"].ToString(), r["gruppo"].ToString(), DBNull.Value);
                }
            }
            return t;
        }

        /// <summary>
        /// Counts exactly the rows BimbiOfSezGruppo lists for the same arguments, because it builds
        /// that full list, photos included, and takes its row count.
        /// </summary>
        public static int NumBimbiOfSezGruppo(String sezGruppoID, String asiloString, DateTime data, InfoNidoDB database)
        {
            DataTable results;
            results = BimbiOfSezGruppo(sezGruppoID, asiloString, data, database);
            return results.Rows.Count;
        }

        /// <summary>
        /// Counts the listed children who were present on data, with one dated IsBimboPres call per
        /// child. With realTime set and data on the server's current day, only children inside an
        /// entry that has started and not yet ended are counted. In every other case, any entry on
        /// that day counts.
        /// </summary>
        public static int NumBimbiPresOfSezGruppo(String sezGruppo, String asiloString, DateTime data, Boolean realTime, InfoNidoDB database)
        {
            DataTable results = BimbiOfSezGruppo(sezGruppo, asiloString, data, database);
            int numPres = 0;
            foreach (DataRow r in results.Rows)
            {
                if (DBUtils.IsBimboPres(r["ID"].ToString(), data, realTime, database))
                {
                    numPres++;
                }
            }
            return numPres;
        }

        /// <summary>
        /// Lists ID, nome and cognome of children in any section reached through an eduSez row
        /// whose eduID is insEduID, under the same contract rule as BimbiOfSezGruppo. DISTINCT
        /// keeps a child once even when several of those sections contain it. The section bounds
        /// pass through DATE(), so a time of day stored in dataInizio or dataFine does not exclude
        /// the boundary day. The raw query table is returned, with no photo column.
        /// </summary>
        public static DataTable BimbiOfInsEdu(String insEduID, String asiloString, DateTime data, InfoNidoDB database)
        {
            MySqlCommand com = new MySqlCommand("SELECT DISTINCT b.ID, b.nome, b.cognome FROM bimbi AS b JOIN bimbiSezioni AS bs ON b.ID=bs.bimboID JOIN sezioni AS s ON bs.sezioneID=s.ID JOIN eduSez AS es ON s.ID=es.sezID WHERE es.eduID=?insEduID AND DATE(s.dataFine)>=?data AND ?data>=DATE(s.dataInizio) AND b.ID IN (SELECT c.bimboID FROM contratti AS c WHERE c.dataFine>=?data AND ?data>=c.dataInizio AND c.asilo=?asilo) ORDER BY b.cognome ASC, b.nome ASC");
            com.Parameters.AddWithValue("?asilo", asiloString);
            com.Parameters.AddWithValue("?insEduID", insEduID);
            com.Parameters.AddWithValue("?data", data.Year.ToString("0000") + "-" + data.Month.ToString("00") + "-" + data.Day.ToString("00"));
            InfoNidoResult risultato = database.getResult(com);
            return risultato.dataTable;
        }

        /// <summary>
        /// Row count of the BimbiOfInsEdu listing for the same arguments.
        /// </summary>
        public static int NumBimbiOfInsEdu(String insEduID, String asiloString, DateTime data, InfoNidoDB database)
        {
            DataTable results;
            results = BimbiOfInsEdu(insEduID, asiloString, data, database);
            return results.Rows.Count;
        }

        /// <summary>
        /// Same presence count as NumBimbiPresOfSezGruppo, applied to the eduSez-based listing.
        /// </summary>
        public static int NumBimbiPresOfInsEdu(String insEduID, String asiloString, DateTime data, Boolean realTime, InfoNidoDB database)
        {
            DataTable results = BimbiOfInsEdu(insEduID, asiloString, data, database);
            int numPres = 0;
            foreach (DataRow r in results.Rows)
            {
                if (DBUtils.IsBimboPres(r["ID"].ToString(), data, realTime, database))
                {
                    numPres++;
                }
            }
            return numPres;
        }

        /// <summary>
        /// Returns every column of the sections linked to eduID insID through eduSez whose asilo
        /// matches and whose inclusive dataInizio..dataFine range contains data. No contract is
        /// checked, since only sezioni rows are read.
        /// </summary>
        public static DataTable SezGruppiOfEdu(String insID, String asiloString, DateTime data, InfoNidoDB database)
        {
            MySqlCommand com = new MySqlCommand("SELECT s.* FROM sezioni AS s JOIN eduSez AS es ON s.ID=es.sezID WHERE es.eduID=?eduID AND s.asilo=?asilo AND s.dataFine>=?actualDate AND ?actualDate>=s.dataInizio");
            com.Parameters.AddWithValue("?asilo", asiloString);
            com.Parameters.AddWithValue("?actualDate", data.Year.ToString("0000") + "-" + data.Month.ToString("00") + "-" + data.Day.ToString("00"));
            com.Parameters.AddWithValue("?eduID", insID);
            return database.getResult(com).dataTable;
        }

        /// <summary>
        /// True when the child has a presenzeBimbi entry dated on the server's current day with no
        /// outData. The subquery picks the latest such open entry and the outer query matches it,
        /// so any one open entry today is enough. Open entries from earlier days do not count.
        /// </summary>
        public static Boolean IsBimboPres(String bimboID, InfoNidoDB database)
        {
            MySqlCommand com = new MySqlCommand("SELECT inData FROM presenzeBimbi WHERE bimboID=?bimboID AND outData IS NULL AND DATE(inData)=CURRENT_DATE AND inData = (SELECT MAX(pb.inData) FROM presenzeBimbi AS pb WHERE pb.bimboID=?bimboID AND outData IS NULL AND DATE(inData)=CURRENT_DATE)");
            com.Parameters.AddWithValue("?bimboID", bimboID);
            InfoNidoResult risultato = database.getResult(com);
            if (risultato.dataTable.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Dated presence check in which the server clock from getCurrentTime decides whether data
        /// is "today". If getCurrentTime returns null, the method answers false without querying
        /// presences.
        /// </summary>
        public static Boolean IsBimboPres(String bimboID, DateTime data, Boolean realTime, InfoNidoDB database)
        {
            object actualTime = database.getCurrentTime();
            MySqlCommand com;
            InfoNidoResult risultato;
            DateTime at;
            if (actualTime == null)
            {
                return false;
            }
            at = (DateTime)actualTime;
            // With realTime set and data on the server's day, only an entry already started and
            // not yet ended counts: an entry in at 08:00 and out at 12:00, checked at 13:00, gives
            // false. Otherwise any entry whose inData falls on data counts, so the same record
            // gives true for that day. Under MySQL's default SQL mode, || in this query is logical
            // OR.
            if (realTime && data.Date.CompareTo(at.Date) == 0)
            {
                com = new MySqlCommand("SELECT inData FROM presenzeBimbi WHERE bimboID=?bimboID AND DATE(inData)=CURRENT_DATE AND " +
                    " inData <= NOW() AND (outData IS NULL || outData >= NOW())");
                com.Parameters.AddWithValue("?bimboID", bimboID);
            }
            else
            {
                com = new MySqlCommand("SELECT inData FROM presenzeBimbi WHERE bimboID=?bimboID AND DATE(inData)=?data");
                com.Parameters.AddWithValue("?bimboID", bimboID);
                // Only the calendar day of data is compared, against DATE(inData).
                com.Parameters.AddWithValue("?data", data.Year.ToString("0000") + "-" + data.Month.ToString("00") + "-" + data.Day.ToString("00"));
            }
            risultato = database.getResult(com);
            if (risultato.dataTable.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Applies the same rule as the undated IsBimboPres to presenzeDipendenti, keyed by
        /// adultoID.
        /// </summary>
        public static Boolean IsAdultoPres(String adultoID, InfoNidoDB database)
        {
            MySqlCommand com = new MySqlCommand("SELECT inData FROM presenzeDipendenti WHERE adultoID=?adultoID AND outData IS NULL AND DATE(inData)=CURRENT_DATE AND inData = (SELECT MAX(pd.inData) FROM presenzeDipendenti AS pd WHERE pd.adultoID=?adultoID AND outData IS NULL AND DATE(inData)=CURRENT_DATE)");
            com.Parameters.AddWithValue("?adultoID", adultoID);
            InfoNidoResult risultato = database.getResult(com);
            if (risultato.dataTable.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Mirrors the dated child check. A null server time gives false; realTime on the server's
        /// day tests whether NOW() lies within an entry; otherwise any entry on data counts.
        /// </summary>
        public static Boolean IsAdultoPres(String adultoID, DateTime data, Boolean realTime, InfoNidoDB database)
        {
            object actualTime = database.getCurrentTime();
            MySqlCommand com;
            InfoNidoResult risultato;
            DateTime at;
            if (actualTime == null)
            {
                return false;
            }
            at = (DateTime)actualTime;
            if (realTime && data.Date.CompareTo(at.Date) == 0)
            {
                com = new MySqlCommand("SELECT inData FROM presenzeDipendenti WHERE adultoID=?adultoID AND DATE(inData)=CURRENT_DATE AND " +
                    "inData <= NOW() AND (outData IS NULL || outData >= NOW())");
                com.Parameters.AddWithValue("?adultoID", adultoID);
            }
            else
            {
                com = new MySqlCommand("SELECT inData FROM presenzeDipendenti WHERE adultoID=?adultoID AND DATE(inData)=?data");
                com.Parameters.AddWithValue("?adultoID", adultoID);
                com.Parameters.AddWithValue("?data", data.Year.ToString("0000") + "-" + data.Month.ToString("00") + "-" + data.Day.ToString("00"));
            }
            risultato = database.getResult(com);
            if (risultato.dataTable.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the inData of the adult's latest open entry today, or null. Because the test is
        /// Rows.Count == 1, two open entries sharing that latest inData also give null. So null
        /// means "no single open entry", not strictly "absent".
        /// </summary>
        public static Object GetAdultoInDataPres(String adultoID, InfoNidoDB database)
        {
            MySqlCommand com = new MySqlCommand("SELECT inData FROM presenzeDipendenti WHERE adultoID=?adultoID AND outData IS NULL AND DATE(inData)=CURRENT_DATE AND inData = (SELECT MAX(pd.inData) FROM presenzeDipendenti AS pd WHERE pd.adultoID=?adultoID AND outData IS NULL AND DATE(inData)=CURRENT_DATE)");
            com.Parameters.AddWithValue("?adultoID", adultoID);
            InfoNidoResult risultato = database.getResult(com);
            if (risultato.dataTable.Rows.Count == 1)
            {
                return risultato.dataTable.Rows[0]["inData"];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Child counterpart reading presenzeBimbi, with the same null cases.
        /// </summary>
        public static Object GetBimboInDataPres(String bimboID, InfoNidoDB database)
        {
            MySqlCommand com = new MySqlCommand("SELECT inData FROM presenzeBimbi WHERE bimboID=?bimboID AND outData IS NULL AND DATE(inData)=CURRENT_DATE AND inData = (SELECT MAX(pb.inData) FROM presenzeBimbi AS pb WHERE pb.bimboID=?bimboID AND outData IS NULL AND DATE(inData)=CURRENT_DATE)");
            com.Parameters.AddWithValue("?bimboID", bimboID);
            InfoNidoResult risultato = database.getResult(com);
            if (risultato.dataTable.Rows.Count == 1)
            {
                return risultato.dataTable.Rows[0]["inData"];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns all bimbi columns for children linked to the adult through parentele rows marked
        /// autorizzato='1'. Only children with a contract covering the server's current date, at
        /// any asilo, are kept. DISTINCT removes the repeats that several parentele rows to one
        /// child would produce.
        /// </summary>
        public static DataTable BimbiOfAdulto(String adultoID, InfoNidoDB database)
        {
            MySqlCommand com = new MySqlCommand("SELECT DISTINCT b.* FROM (adulti AS a JOIN parentele AS p ON a.ID=p.adultoID) JOIN bimbi AS b ON p.bimboID=b.ID WHERE a.ID=?adultoID AND p.autorizzato='1' AND b.ID IN (SELECT c.bimboID FROM contratti AS c WHERE c.dataFine>=CURRENT_DATE AND CURRENT_DATE>=c.dataInizio)");
            com.Parameters.AddWithValue("?adultoID", adultoID);
            InfoNidoResult risultato = database.getResult(com);
            return risultato.dataTable;
        }

        /// <summary>
        /// Applies the same filter as BimbiOfAdulto but fetches only IDs, and reports whether at
        /// least one child matched.
        /// </summary>
        public static Boolean HasAdultoBimbi(String adultoID, InfoNidoDB database)
        {
            MySqlCommand com = new MySqlCommand("SELECT DISTINCT b.ID FROM (adulti AS a JOIN parentele AS p ON a.ID=p.adultoID) JOIN bimbi AS b ON p.bimboID=b.ID WHERE a.ID=?adultoID AND p.autorizzato='1' AND b.ID IN (SELECT c.bimboID FROM contratti AS c WHERE c.dataFine>=CURRENT_DATE AND CURRENT_DATE>=c.dataInizio)");
            com.Parameters.AddWithValue("?adultoID", adultoID);
            InfoNidoResult risultato = database.getResult(com);
            if (risultato.dataTable.Rows.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds "cognome nome" for display. A null ID, or an ID matching zero rows or more than
        /// one, gives an empty string instead of throwing.
        /// </summary>
        public static String getNomeBimbo(String bimboID, InfoNidoDB database)
        {
            if (bimboID == null)
            {
                return "";
            }
            MySqlCommand com = new MySqlCommand("SELECT cognome, nome FROM bimbi WHERE ID=?bimboID");
            com.Parameters.AddWithValue("?bimboID", bimboID);
            InfoNidoResult risultato = database.getResult(com);
            if (risultato.dataTable.Rows.Count != 1)
            {
                return "";
            }
            return risultato.dataTable.Rows[0]["cognome"].ToString() + " " + risultato.dataTable.Rows[0]["nome"].ToString();
        }

        /// <summary>
        /// Same display name as getNomeBimbo, read from adulti.
        /// </summary>
        public static String getNomeAdulto(String adultoID, InfoNidoDB database)
        {
            if (adultoID == null)
            {
                return "";
            }
            MySqlCommand com = new MySqlCommand("SELECT cognome, nome FROM adulti WHERE ID=?adultoID");
            com.Parameters.AddWithValue("?adultoID", adultoID);
            InfoNidoResult risultato = database.getResult(com);
            if (risultato.dataTable.Rows.Count != 1)
            {
                return "";
            }
            return risultato.dataTable.Rows[0]["cognome"].ToString() + " " + risultato.dataTable.Rows[0]["nome"].ToString();
        }

        /// <summary>
        /// Display name for a clientiFornitori row, or an empty string for a null or unmatched ID.
        /// </summary>
        public static String getNomeClienteFornitore(String clienteFornitoreID, InfoNidoDB database)
        {
            if (clienteFornitoreID == null)
            {
                return "";
            }
            MySqlCommand com = new MySqlCommand("SELECT ragioneSociale, cognome, nome FROM clientiFornitori WHERE ID=?clienteID");
            com.Parameters.AddWithValue("?clienteID", clienteFornitoreID);
            InfoNidoResult risultato = database.getResult(com);
            if (risultato.dataTable.Rows.Count != 1)
            {
                return "";
            }
            // The company name wins when it is non-null and non-empty. Otherwise surname and first
            // name are joined; if both are NULL, the result is a single space.
            if (!risultato.dataTable.Rows[0].IsNull("ragioneSociale") && risultato.dataTable.Rows[0]["ragioneSociale"].ToString().Length > 0)
            {
                return risultato.dataTable.Rows[0]["ragioneSociale"].ToString();
            }
            return risultato.dataTable.Rows[0]["cognome"].ToString() + " " + risultato.dataTable.Rows[0]["nome"].ToString();
        }

        /// <summary>
        /// Returns a parenthesised suffix with a leading space, so it reads directly after a name.
        /// A null or unmatched ID gives "".
        /// </summary>
        public static String getTipoAdulto(String adultoID, InfoNidoDB database)
        {
            if (adultoID == null)
            {
                return "";
            }
            MySqlCommand com = new MySqlCommand("SELECT tipo FROM adulti WHERE ID=?adultoID");
            com.Parameters.AddWithValue("?adultoID", adultoID);
            InfoNidoResult risultato = database.getResult(com);
            if (risultato.dataTable.Rows.Count != 1)
            {
                return "";
            }
            // Only tipo equal to "Accompagnatore" under a culture-aware, case-sensitive CompareTo
            // maps to " (adulto)". Any other value, including an empty or NULL tipo, maps to "
            // (personale)".
            if (risultato.dataTable.Rows[0]["tipo"].ToString().CompareTo("Accompagnatore") == 0)
            {
                return " (adulto)";
            }
            else
            {
                return " (personale)";
            }
        }

        /// <summary>
        /// Returns a suffix in the same style for a clientiFornitori row, or "" for a null or
        /// unmatched ID.
        /// </summary>
        public static String getTipoClienteFornitore(String clienteFornitoreID, InfoNidoDB database)
        {
            if (clienteFornitoreID == null)
            {
                return "";
            }
            MySqlCommand com = new MySqlCommand("SELECT tipo FROM clientiFornitori WHERE ID=?clienteID");
            com.Parameters.AddWithValue("?clienteID", clienteFornitoreID);
            InfoNidoResult risultato = database.getResult(com);
            if (risultato.dataTable.Rows.Count != 1)
            {
                return "";
            }
            // Exact matches on "Cliente" and "Fornitore" give the single labels. Every other tipo,
            // including NULL, falls through to the combined label.
            if (risultato.dataTable.Rows[0]["tipo"].ToString().CompareTo("Cliente") == 0)
            {
                return " (cliente)";
            }
            if (risultato.dataTable.Rows[0]["tipo"].ToString().CompareTo("Fornitore") == 0)
            {
                return " (fornitore)";
            }
            return " (cliente/fornitore)";
        }

        /// <summary>
        /// Collects the database settings that can actually be opened, read from the option file of
        /// each known installation folder. Returns one row per distinct host and schema, with
        /// columns host, user, pass and schema.
        /// </summary>
        public static DataTable getDatabaseList()
        {
            // The loop below reads the seriale and directory columns of this table, and the six
            // fixed rows are appended in that column order after whatever rows it already holds.
            DataTable availableSer = CodLicenzeUtils.getWinRegSerial();
            // Folders are resolved from the parent of the entry assembly's folder, so each
            // installation is looked for as a sibling of the running one.
            String dir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\..\\";
            availableSer.Rows.Add("XXXX-XXNA-1XXX", dir + "InfoNido Admin");
            availableSer.Rows.Add("XXXX-XXMA-1XXX", dir + "InfoMaterna Admin");
            availableSer.Rows.Add("XXXX-XXNE-1XXX", dir + "InfoNido Edu");
            availableSer.Rows.Add("XXXX-XXME-1XXX", dir + "InfoMaterna Edu");
            availableSer.Rows.Add("XXXX-XXNV-1XXX", dir + "InfoNido View");
            availableSer.Rows.Add("XXXX-XXMV-1XXX", dir + "InfoMaterna View");  
            DataSet ds = null;
            Boolean found;
            InfoNidoDB db = null;
            DataTable risultato = new DataTable("database");
            risultato.Columns.Add("host");
            risultato.Columns.Add("user");
            risultato.Columns.Add("pass");
            risultato.Columns.Add("schema");
            foreach (DataRow r in availableSer.Rows)
            {
                // Each row's folder and serial go to getOptionFile. A null DataSet, or one lacking
                // a single-row database table with all four columns, is skipped silently.
                ds = OpzioniUtils.getOptionFile(r["directory"].ToString(), r["seriale"].ToString());
                if (ds != null && 
                ds.Tables.Contains("database") &&
                ds.Tables["database"].Columns.Contains("host") &&
                ds.Tables["database"].Columns.Contains("user") &&
                ds.Tables["database"].Columns.Contains("pass") &&
                ds.Tables["database"].Columns.Contains("schema") &&
                ds.Tables["database"].Rows.Count == 1)
                {
                    db = new InfoNidoDB();
                    // Only settings that connect successfully are listed, so an unreachable server
                    // leaves its entry out.
                    if (db.Connect(ds.Tables["database"].Rows[0]["host"].ToString(), 
                        ds.Tables["database"].Rows[0]["user"].ToString(), 
                        ds.Tables["database"].Rows[0]["pass"].ToString(), 
                        ds.Tables["database"].Rows[0]["schema"].ToString()))
                    {
                        // Duplicates are judged by host and schema alone. If two option files name
                        // the same host and schema with different user or pass, the first one seen
                        // is kept.
                        found = false;
                        foreach (DataRow r2 in risultato.Rows)
                        {
                            if (r2["host"].ToString().CompareTo(ds.Tables["database"].Rows[0]["host"].ToString()) == 0 &&
                                r2["schema"].ToString().CompareTo(ds.Tables["database"].Rows[0]["schema"].ToString()) == 0)
                            {
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            risultato.Rows.Add(ds.Tables["database"].Rows[0]["host"].ToString(),
                                ds.Tables["database"].Rows[0]["user"].ToString(),
                                ds.Tables["database"].Rows[0]["pass"].ToString(),
                                ds.Tables["database"].Rows[0]["schema"].ToString());
                        }
                    }
                }
            }
            return risultato;
        }

        /// <summary>
        /// Moves the stored dates forward so that demo data lines up with the current month.
        /// Returns true only when the shift ran.
        /// </summary>
        public static Boolean shiftDemoDataDate(InfoNidoDB database)
        {
            DateTime demoDate;
            MySqlCommand com = new MySqlCommand("SELECT * FROM softwareInfo");
            InfoNidoResult risultato = database.getResult(com);
            // Only the first softwareInfo row is read. A missing row or a NULL demoDate means
            // there is nothing to shift.
            if (risultato.dataTable.Rows.Count > 0 && !(risultato.dataTable.Rows[0]["demoDate"] is DBNull))
            {
                demoDate = (DateTime)risultato.dataTable.Rows[0]["demoDate"];
                object oa = database.getCurrentTime();
                        if (oa == null)
                        {
                            return false;
                        }
                        DateTime actualDateTime = (DateTime)oa;
                        DateTime firstDateOfCurrentMonthTime = new DateTime(actualDateTime.Year, actualDateTime.Month, 1);
                        // firstDateOfCurrentMonthTime is day 1 of the server's current month at
                        // midnight. If demoDate already falls on or after it, no forward shift is
                        // possible, so demoDate is cleared and false is returned.
                        if (firstDateOfCurrentMonthTime.CompareTo(demoDate) <= 0)
                        {
                            com = new MySqlCommand("UPDATE softwareInfo SET demoDate = ?dateNull");
                            com.Parameters.AddWithValue("?dateNull", System.DBNull.Value);
                            database.update(com);
                            return false;
                        }
                        // delta.Days keeps whole days only: a demoDate 30 days and 6 hours before
                        // the first of the month gives 30. Every listed date column then moves
                        // forward by that many days.
                        TimeSpan delta = firstDateOfCurrentMonthTime.Subtract(demoDate);
                        String inc = delta.Days.ToString();
                        // Each single-table UPDATE carries ORDER BY ... DESC, which MySQL honours
                        // as the row-processing order, so the latest dates move first.
                        com = new MySqlCommand("UPDATE adulti SET dataNascita = ADDDATE(dataNascita, INTERVAL ?dayShift DAY) ORDER BY dataNascita DESC");
                        com.Parameters.AddWithValue("?dayShift", inc);
                        database.update(com);
                        com = new MySqlCommand("UPDATE bimbi SET dataNascita = ADDDATE(dataNascita, INTERVAL ?dayShift DAY) ORDER BY dataNascita DESC");
                        com.Parameters.AddWithValue("?dayShift", inc);
                        database.update(com);
                        com = new MySqlCommand("UPDATE bimbiservizi SET data = ADDDATE(data, INTERVAL ?dayShift DAY) ORDER BY data DESC");
                        com.Parameters.AddWithValue("?dayShift", inc);
                        database.update(com);
                        com = new MySqlCommand("UPDATE calmenu SET data = ADDDATE(data, INTERVAL ?dayShift DAY) ORDER BY data DESC");
                        com.Parameters.AddWithValue("?dayShift", inc);
                        database.update(com);
                        com = new MySqlCommand("UPDATE contratti SET dataSottoscrizione = ADDDATE(dataSottoscrizione, INTERVAL ?dayShift1 DAY), dataInizio = ADDDATE(dataInizio, INTERVAL ?dayShift2 DAY), dataFine = ADDDATE(dataFine, INTERVAL ?dayShift3 DAY) ORDER BY dataSottoscrizione DESC");
                        com.Parameters.AddWithValue("?dayShift1", inc);
                        com.Parameters.AddWithValue("?dayShift2", inc);
                        com.Parameters.AddWithValue("?dayShift3", inc);
                        database.update(com);
                        com = new MySqlCommand("UPDATE docFiscali SET data = ADDDATE(data, INTERVAL ?dayShift1 DAY), dataScadenza = ADDDATE(dataScadenza, INTERVAL ?dayShift2 DAY), dataInizioFatt = ADDDATE(dataInizioFatt, INTERVAL ?dayShift3 DAY), dataFineFatt = ADDDATE(dataFineFatt, INTERVAL ?dayShift4 DAY), dataPagamento = ADDDATE(dataPagamento, INTERVAL ?dayShift5 DAY) ORDER BY data DESC");
                        com.Parameters.AddWithValue("?dayShift1", inc);
                        com.Parameters.AddWithValue("?dayShift2", inc);
                        com.Parameters.AddWithValue("?dayShift3", inc);
                        com.Parameters.AddWithValue("?dayShift4", inc);
                        com.Parameters.AddWithValue("?dayShift5", inc);
                        database.update(com);
                        com = new MySqlCommand("UPDATE primaNota SET data = ADDDATE(data, INTERVAL ?dayShift DAY) ORDER BY data DESC");
                        com.Parameters.AddWithValue("?dayShift", inc);
                        database.update(com);
                        com = new MySqlCommand("UPDATE moduliFasce SET data = ADDDATE(data, INTERVAL ?dayShift DAY) ORDER BY data DESC");
                        com.Parameters.AddWithValue("?dayShift", inc);
                        database.update(com);
                        // In MySQL, ADDDATE on a NULL outData stays NULL, so entries without an
                        // exit remain open after the shift.
                        com = new MySqlCommand("UPDATE presenzeBimbi SET inData = ADDDATE(inData, INTERVAL ?dayShift1 DAY), outData = ADDDATE(outData, INTERVAL ?dayShift2 DAY) ORDER BY inData DESC");
                        com.Parameters.AddWithValue("?dayShift1", inc);
                        com.Parameters.AddWithValue("?dayShift2", inc);
                        database.update(com);
                        com = new MySqlCommand("UPDATE presenzeDipendenti SET inData = ADDDATE(inData, INTERVAL ?dayShift1 DAY), outData = ADDDATE(outData, INTERVAL ?dayShift2 DAY) ORDER BY inData DESC");
                        com.Parameters.AddWithValue("?dayShift1", inc);
                        com.Parameters.AddWithValue("?dayShift2", inc);
                        database.update(com);
                        com = new MySqlCommand("UPDATE schedeBimbi SET data = ADDDATE(data, INTERVAL ?dayShift DAY) ORDER BY data DESC");
                        com.Parameters.AddWithValue("?dayShift", inc);
                        database.update(com);
                        com = new MySqlCommand("UPDATE sezioni SET dataInizio = ADDDATE(dataInizio, INTERVAL ?dayShift1 DAY), dataFine = ADDDATE(dataFine, INTERVAL ?dayShift2 DAY) ORDER BY dataInizio DESC");
                        com.Parameters.AddWithValue("?dayShift1", inc);
                        com.Parameters.AddWithValue("?dayShift2", inc);
                        database.update(com);
                        // Clearing demoDate last records that the shift is done. A later call then
                        // finds NULL and returns false instead of shifting again.
                        com = new MySqlCommand("UPDATE softwareInfo SET demoDate = ?dateNull");
                        com.Parameters.AddWithValue("?dateNull", System.DBNull.Value);
                        database.update(com);
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Gathers the distinct city names from the citta and cittaNascita columns of adulti and
        /// bimbi and from citta of clientiFornitori and pediatri, for a WinForms autocomplete
        /// source. UNION already removes repeats, and NULLs are skipped, but an empty-string city
        /// would still be added.
        /// </summary>
        public static AutoCompleteStringCollection cittaGetCollection(InfoNidoDB database)
        {
            MySqlCommand com = new MySqlCommand("SELECT DISTINCT citta FROM ((SELECT DISTINCT citta FROM adulti) UNION (SELECT DISTINCT cittaNascita AS citta FROM adulti) UNION (SELECT DISTINCT citta FROM bimbi) UNION (SELECT DISTINCT cittaNascita AS citta FROM bimbi) UNION (SELECT DISTINCT citta FROM clientiFornitori) UNION (SELECT DISTINCT citta FROM pediatri)) AS cit");
            InfoNidoResult risultato = database.getResult(com);
            AutoCompleteStringCollection auto = new AutoCompleteStringCollection();
            foreach (DataRow r in risultato.dataTable.Rows)
            {
                if (!(r["citta"] is DBNull))
                {
                    auto.Add(r["citta"].ToString());
                }
            }
            return auto;
        }

        /// <summary>
        /// Returns {prov, cap} for a city name, each "" when unknown or NULL. Each branch takes the
        /// highest-id row with that citta from one table. UNION drops identical pairs, and the
        /// outer LIMIT keeps one row, with no ORDER BY deciding which table's row is kept.
        /// </summary>
        public static String[] cittaGetProvCap(InfoNidoDB database, String citta)
        {
            String[] results = new String[2];
            results[0] = "";
            results[1] = "";
            MySqlCommand com = new MySqlCommand("SELECT prov, cap FROM ((SELECT prov, cap FROM adulti WHERE citta=?nome ORDER BY id DESC LIMIT 0, 1) UNION (SELECT prov, cap FROM bimbi WHERE citta=?nome ORDER BY id DESC LIMIT 0, 1) UNION (SELECT prov, cap FROM clientiFornitori WHERE citta=?nome ORDER BY id DESC LIMIT 0, 1) UNION (SELECT prov, cap FROM pediatri WHERE citta=?nome ORDER BY id DESC LIMIT 0, 1)) AS citta LIMIT 0, 1");
            com.Parameters.AddWithValue("?nome", citta);
            InfoNidoResult risultato = database.getResult(com);
            if (risultato.dataTable.Rows.Count > 0)
            {
                if (!(risultato.dataTable.Rows[0]["prov"] is DBNull))
                {
                    results[0] = risultato.dataTable.Rows[0]["prov"].ToString();
                }
                if (!(risultato.dataTable.Rows[0]["cap"] is DBNull))
                {
                    results[1] = risultato.dataTable.Rows[0]["cap"].ToString();
                }
            }
            return results;
        }
    }
}
