/*
 * Queries and updates a MySQL database through InfoNidoDB objects: each method builds a
 * MySqlCommand, runs it with getResult, update, insert or executeNonQueryAndGetErr, and turns the
 * returned DataTable into counts, booleans, display strings or copied tables. Small lookups answer
 * questions about children, adults, sections and presences, often for a given day, while string
 * builders such as getCondizione_IN and getListaColonne_SenzaBlob feed the larger routines. The
 * data flow expects a sync cycle in this order: estrazioneDati_dbPrincipale copies a slice of the
 * main database into a DataSet, inserimentoDati_dbTampone empties a buffer database and loads that
 * DataSet into it, and restore later merges presences recorded on the buffer back into the main
 * database in one transaction. The private chiave struct keys the set of child/day pairs that
 * merge touches, and SincronizzaOrarioPC aligns the Windows clock with the server through
 * SetSystemTime.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data;                  // DataTable
using MySql.Data.MySqlClient;       // MySqlCommand
using System.Drawing;

namespace InfoNido
{
    public static class DBUtils
    {
        /// <summary>
        /// Binds to the Win32 SetSystemTime function, which takes the new time as UTC. SetLastError
        /// lets a caller read the Win32 error code through Marshal.GetLastWin32Error after a false
        /// return. Changing the system clock normally needs elevated rights, so a false result is
        /// an expected outcome that callers must handle.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetSystemTime", SetLastError = true)]
        public static extern bool Win32SetSystemTime(ref SystemTime st);

        /// <summary>
        /// Mirrors the Win32 SYSTEMTIME layout. The eight ushort fields must stay in exactly this
        /// order (Year, Month, DayOfWeek, Day, Hour, Minute, Second, Millisecond) so the marshaller
        /// passes the struct by reference correctly. Swapping DayOfWeek and Day would make Windows
        /// read the day of the month as the weekday.
        /// </summary>
        public struct SystemTime
        {
            public ushort Year;
            public ushort Month;
            public ushort DayOfWeek;
            public ushort Day;
            public ushort Hour;
            public ushort Minute;
            public ushort Second;
            public ushort Millisecond;
        };

        // Conversione oggetto generico (TimeSpan) in DateTime (prende come riferimento il 1111-11-11)
        public static DateTime toDateTime(Object time)
        {
            // The boxed value is cast directly, so anything that is not a TimeSpan throws
            // InvalidCastException. Only Hours, Minutes and Seconds are used: a TimeSpan of
            // 1.02:30:15.500 becomes 02:30:15 on the fixed anchor day, and the whole day and the
            // milliseconds are lost. The result is meaningful only as a time of day.
            TimeSpan ts = (TimeSpan)time;
            return new DateTime(1111, 11, 11, ts.Hours, ts.Minutes, ts.Seconds);
        }

        // Conversione oggetto generico in TimeSpan
        public static TimeSpan toTimeSpan(Object time)
        {
            // The value goes through text, so the method accepts whatever Convert.ToString
            // produces for it. A TimeSpan round-trips unchanged, a string such as "08:30:00" gives
            // 8 h 30 min, and text that TimeSpan.Parse cannot read throws FormatException.
            String t = Convert.ToString(time);
            return TimeSpan.Parse(t);
        }

        /// <summary>
        /// Lists the children linked to one section on the given day, sorted by surname then name,
        /// in a new DataTable with columns nome, cognome, ID, sottoGruppo and foto (an Image). A
        /// child is included only when the section is active on that day and the child also has a
        /// contract at the given asilo that covers the same day. The group value comes from the
        /// bimbiSezioni link row and is exposed under the name sottoGruppo.
        /// </summary>
        public static DataTable BimbiOfSezGruppo(string sezID, string asiloString, DateTime data, InfoNidoDB database)
        {
            // Both date windows are inclusive at both ends and compare the columns directly with
            // the day string, so a section or contract that ends on the given day still qualifies.
            // A child with several bimbiSezioni rows for this section appears once per link row,
            // and the methods that count Rows count each of those rows.
            MySqlCommand cmd = new MySqlCommand("SELECT b.nome, b.cognome, b.ID, b.foto, bs.gruppo FROM bimbi AS b JOIN bimbiSezioni AS bs ON b.ID=bs.bimboID JOIN sezioni AS s ON bs.sezioneID=s.ID WHERE s.ID=?sezioneID AND s.dataFine>=?data AND ?data>=s.dataInizio AND b.ID IN (SELECT c.bimboID FROM contratti AS c WHERE c.dataFine>=?data AND ?data>=c.dataInizio AND c.asilo=?asilo) ORDER BY b.cognome ASC, b.nome ASC");
            cmd.Parameters.AddWithValue("?asilo", asiloString);
            cmd.Parameters.AddWithValue("?sezioneID", sezID);
            // Formats the day by hand as yyyy-MM-dd with zero padding (month 3 and day 9 become 03
            // and 09), so the parameter does not depend on the PC's culture settings. The time
            // part of data is ignored.
            cmd.Parameters.AddWithValue("?data", data.Year.ToString("0000") + "-" + data.Month.ToString("00") + "-" + data.Day.ToString("00"));
            InfoNidoResult result = database.getResult(cmd);
            DataTable dt = new DataTable();
            dt.Columns.Add("nome");
            dt.Columns.Add("cognome");
            dt.Columns.Add("ID");
            dt.Columns.Add("sottoGruppo");
            dt.Columns.Add("foto");
            // The column type is switched to Image before any row is added, so the Rows.Add calls
            // below can store the decoded bitmap object itself rather than a string.
            dt.Columns["foto"].DataType = typeof(Image);

            foreach (DataRow dr in result.dataTable.Rows)
            {
                // Rows with a NULL photo skip decoding and get DBNull in foto. In every Rows.Add
                // call, the order of the values must match the column order declared above.
                if (!dr.IsNull("foto"))
                {
                    // Image.FromStream decodes the blob bytes. The MemoryStream is not disposed
                    // here, and GDI+ may keep reading from that stream for the lifetime of the
                    // Image.
                    try
                    {
                        dt.Rows.Add(dr["nome"].ToString(), dr["cognome"].ToString(), dr["ID"].ToString(), dr["gruppo"].ToString(), Image.FromStream(new MemoryStream((byte[])dr["foto"])));
                    }
                    catch (System.Exception)
                    {
                        // Bytes that cannot be read as an image still produce the child's row,
                        // only without a photo. A damaged picture therefore does not drop the
                        // child from the list or from the counts built on it.
                        dt.Rows.Add(dr["nome"].ToString(), dr["cognome"].ToString(), dr["ID"].ToString(), dr["gruppo"].ToString(), DBNull.Value);
                    }
                }
                else
                    dt.Rows.Add(dr["nome"].ToString(), dr["cognome"].ToString(), dr["ID"].ToString(), dr["gruppo"].ToString(), DBNull.Value);
            }

            return dt;
        }

        /// <summary>
        /// Counts the rows of the BimbiOfSezGruppo list, so the same section, asilo and date
        /// filters apply, and every photo is decoded just to be counted.
        /// </summary>
        public static int NumBimbiOfSezGruppo(string sezGruppoID, string asiloString, DateTime data, InfoNidoDB database)
        {
            return DBUtils.BimbiOfSezGruppo(sezGruppoID, asiloString, data, database).Rows.Count;
        }

        /// <summary>
        /// Counts how many of the section's children were present: one BimbiOfSezGruppo query, then
        /// one IsBimboPres call per row. A section of 20 children costs 21 queries plus the
        /// server-time lookups inside IsBimboPres. realTime is passed through unchanged and decides
        /// whether, for today, a child counts only when inside right now or when the child came in
        /// at any time today.
        /// </summary>
        public static int NumBimbiPresOfSezGruppo(string sezGruppo, string asiloString, DateTime data, bool realTime, InfoNidoDB database)
        {
            DataTable dt = DBUtils.BimbiOfSezGruppo(sezGruppo, asiloString, data, database);
            int num = 0;
            foreach (DataRow dr in dt.Rows)
            {
                if (DBUtils.IsBimboPres(dr["ID"].ToString(), data, realTime, database))
                    num++;
            }
            return num;
        }

        // Restituisce l'elenco dei bimbi di un insieme educativo rispetto ad una certa data
        private static DataTable BimbiOfInsEdu(string insEduID, string asiloString, DateTime data, InfoNidoDB database)
        {
            // Returns ID, nome and cognome of the children whose section is linked to the given
            // eduID through eduSez, narrowed by the sede join and condition from SediUtils. The
            // text of SediUtils.queryCondition(false, true) is spliced directly between WHERE and
            // es.eduID, so it has to be empty or end with its own connector. DISTINCT collapses a
            // child reached through more than one matching section into one row. Section dates go
            // through DATE(), so any time part in dataInizio or dataFine is dropped before the
            // comparison with the day.
            MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT b.ID,"
                + " b.nome,"
                + " b.cognome"
                + " FROM bimbi AS b"
                + " JOIN bimbiSezioni AS bs ON b.ID=bs.bimboID"
                + " JOIN sezioni AS s ON bs.sezioneID=s.ID"
                + " JOIN eduSez AS es ON s.ID=es.sezID "
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Sezioni, "s.ID")
                + "WHERE "
                + SediUtils.queryCondition(false, true)
                + " es.eduID=?insEduID"
                + " AND DATE(s.dataFine)>=?data"
                + " AND ?data>=DATE(s.dataInizio)"
                + " AND b.ID IN (SELECT c.bimboID FROM contratti AS c WHERE c.dataFine>=?data AND ?data>=c.dataInizio AND c.asilo=?asilo)"
                + " ORDER BY b.cognome ASC, b.nome ASC");
            cmd.Parameters.AddWithValue("?asilo", asiloString);
            cmd.Parameters.AddWithValue("?insEduID", insEduID);
            cmd.Parameters.AddWithValue("?data", data.Year.ToString("0000") + "-" + data.Month.ToString("00") + "-" + data.Day.ToString("00"));
            InfoNidoResult result = database.getResult(cmd);
            return result.dataTable;
        }


        // Restituisce il numero dei bimbi di un insieme educativo rispetto ad una certa data
        public static int NumBimbiOfInsEdu(string insEduID, string asiloString, DateTime data, InfoNidoDB database)
        {
            // Uses the same filters as BimbiOfInsEdu and counts distinct children, because that
            // query uses DISTINCT.
            return DBUtils.BimbiOfInsEdu(insEduID, asiloString, data, database).Rows.Count;
        }

        // Restituisce il numero dei bimbi presenti di un insieme educativo
        public static int NumBimbiPresOfInsEdu(string insEduID, string asiloString, DateTime data, bool realTime, InfoNidoDB database)
        {
            // One list query is followed by one IsBimboPres call per distinct child. For today's
            // date, realTime decides whether a child counts only when inside right now or when the
            // child came in at any time that day.
            DataTable dt = DBUtils.BimbiOfInsEdu(insEduID, asiloString, data, database);
            int num = 0;
            foreach (DataRow dr in dt.Rows)
            {
                if (DBUtils.IsBimboPres(dr["ID"].ToString(), data, realTime, database))
                    num++;
            }
            return num;
        }

        /// <summary>
        /// Returns every column of the sections that are linked to an educational set through
        /// eduSez, belong to the given asilo and are active on the day. The parameter insID is
        /// bound as ?eduID.
        /// </summary>
        public static DataTable SezGruppiOfEdu(string insID, string asiloString, DateTime data, InfoNidoDB database)
        {
            // The SediUtils join is placed right after the sezioni alias, and the condition text
            // is appended at the very end of the statement. That condition text therefore has to
            // begin with its own connector whenever it is not empty.
            MySqlCommand cmd = new MySqlCommand("SELECT s.* FROM sezioni AS s "
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Sezioni, "s.ID")
                + " JOIN eduSez AS es ON s.ID=es.sezID WHERE es.eduID=?eduID AND s.asilo=?asilo"
                + " AND s.dataFine>=?actualDate AND ?actualDate>=s.dataInizio"
                + SediUtils.queryCondition(true, false));
            cmd.Parameters.AddWithValue("?asilo", asiloString);
            cmd.Parameters.AddWithValue("?actualDate", data.Year.ToString("0000") + "-" + data.Month.ToString("00") + "-" + data.Day.ToString("00"));
            cmd.Parameters.AddWithValue("?eduID", insID);

            return database.getResult(cmd).dataTable;
        }

        // Restituisce vero se il bimbo è correntemente presente
        public static bool IsBimboPres(string bimboID, InfoNidoDB database)
        {
            // A child counts as present now when today has an entry with no exit. The subquery
            // picks the latest of the open entries, so several forgotten open entries today still
            // give a single true. Only the server's CURRENT_DATE is checked, so an entry left open
            // from the previous day does not count.
            MySqlCommand cmd = new MySqlCommand("SELECT inData FROM presenzeBimbi WHERE bimboID=?bimboID AND outData IS NULL AND DATE(inData)=CURRENT_DATE AND inData = (SELECT MAX(pb.inData) FROM presenzeBimbi AS pb WHERE pb.bimboID=?bimboID AND outData IS NULL AND DATE(inData)=CURRENT_DATE)");
            cmd.Parameters.AddWithValue("?bimboID", bimboID);
            InfoNidoResult result = database.getResult(cmd);
            if (result.dataTable.Rows.Count > 0)
                return true;
            return false;
        }

        // Restituisce vero se il bimbo era presente il giorno specificato (realtime indica se sono necessari controlli di tempo)
        public static bool IsBimboPres(string bimboID, DateTime data, bool realTime, InfoNidoDB database)
        {
            // The reference "now" comes from the database rather than the local clock, so a PC set
            // to a wrong date still chooses the right branch. When no server time can be read, the
            // method returns false without running any query.
            Object untyped_now = database.getCurrentTime();
            if (untyped_now == null)
                return false;
            DateTime now = (DateTime)untyped_now;
            MySqlCommand cmd;
            // The real-time branch applies only when realTime is set and data falls on the
            // server's current date. For example, entry 08:00 with exit 12:00 means present at
            // 10:00 but not at 13:00, and an entry with no exit stays present. Any other day, or
            // realTime false, takes the else branch.
            if (realTime && data.Date.CompareTo(now.Date) == 0)
            {
                cmd = new MySqlCommand("SELECT inData FROM presenzeBimbi WHERE bimboID=?bimboID AND DATE(inData)=CURRENT_DATE AND  inData <= NOW() AND (outData IS NULL || outData >= NOW())");
                cmd.Parameters.AddWithValue("?bimboID", bimboID);
            }
            else
            {
                // Historic check: any entry on that date counts, whatever its exit time, so a
                // child in from 08:00 to 09:00 is reported present for that whole day.
                cmd = new MySqlCommand("SELECT inData FROM presenzeBimbi WHERE bimboID=?bimboID AND DATE(inData)=?data");
                cmd.Parameters.AddWithValue("?bimboID", bimboID);
                cmd.Parameters.AddWithValue("?data", data.Year.ToString("0000") + "-" + data.Month.ToString("00") + "-" + data.Day.ToString("00"));
            }
            InfoNidoResult result = database.getResult(cmd);
            if (result.dataTable.Rows.Count > 0)
                return true;
            return false;
        }

        // Restituisce vero se l'adulto è correntemente presente
        public static bool IsAdultoPres(string adultoID, InfoNidoDB database)
        {
            // Adult counterpart of the parameterless IsBimboPres, reading presenzeDipendenti. It
            // returns true only when the adult has an open entry dated today on the server.
            MySqlCommand cmd = new MySqlCommand("SELECT inData FROM presenzeDipendenti WHERE adultoID=?adultoID AND outData IS NULL AND DATE(inData)=CURRENT_DATE AND inData = (SELECT MAX(pd.inData) FROM presenzeDipendenti AS pd WHERE pd.adultoID=?adultoID AND outData IS NULL AND DATE(inData)=CURRENT_DATE)");
            cmd.Parameters.AddWithValue("?adultoID", adultoID);
            InfoNidoResult result = database.getResult(cmd);
            if (result.dataTable.Rows.Count > 0)
                return true;
            return false;
        }

        // Restituisce vero se l'adulto era presente il giorno specificato (realtime indica se sono necessari controlli di tempo)
        public static bool IsAdultoPres(string adultoID, DateTime data, bool realTime, InfoNidoDB database)
        {
            Object untyped_now = database.getCurrentTime();
            if (untyped_now == null)
                return false;
            DateTime now = (DateTime)untyped_now;
            MySqlCommand cmd;
            // Same rule as the child version. Only with realTime set and the server's current date
            // is the exit compared with NOW(); otherwise any entry on that date is enough.
            if (realTime && data.Date.CompareTo(now.Date) == 0)
            {
                cmd = new MySqlCommand("SELECT inData FROM presenzeDipendenti WHERE adultoID=?adultoID AND DATE(inData)=CURRENT_DATE AND inData <= NOW() AND (outData IS NULL || outData >= NOW())");
                cmd.Parameters.AddWithValue("?adultoID", adultoID);
            }
            else
            {
                cmd = new MySqlCommand("SELECT inData FROM presenzeDipendenti WHERE adultoID=?adultoID AND DATE(inData)=?data");
                cmd.Parameters.AddWithValue("?adultoID", adultoID);
                cmd.Parameters.AddWithValue("?data", data.Year.ToString("0000") + "-" + data.Month.ToString("00") + "-" + data.Day.ToString("00"));
            }
            InfoNidoResult result = database.getResult(cmd);
            if (result.dataTable.Rows.Count > 0)
                return true;
            return false;
        }

        // Restituisce la dataora di ingresso del adulto, null se il dipendente non è entrato oggi
        public static object GetAdultoInDataPres(string adultoID, InfoNidoDB database)
        {
            // Returns the boxed inData of the latest open entry today, or null. The Count == 1
            // test also returns null when two open entries share exactly the same latest inData,
            // because both rows match the outer condition.
            MySqlCommand cmd = new MySqlCommand("SELECT inData FROM presenzeDipendenti WHERE adultoID=?adultoID AND outData IS NULL AND DATE(inData)=CURRENT_DATE AND inData = (SELECT MAX(pd.inData) FROM presenzeDipendenti AS pd WHERE pd.adultoID=?adultoID AND outData IS NULL AND DATE(inData)=CURRENT_DATE)");
            cmd.Parameters.AddWithValue("?adultoID", adultoID);
            InfoNidoResult result = database.getResult(cmd);
            return result.dataTable.Rows.Count == 1 ? result.dataTable.Rows[0]["inData"] : null;
        }

        // Restituisce la dataora di ingresso del bimbo, null se il bimbo non è entrato oggi
        public static object GetBimboInDataPres(string bimboID, InfoNidoDB database)
        {
            // Same lookup on presenzeBimbi. The result is the raw column value, so a caller has to
            // cast it to DateTime itself.
            MySqlCommand cmd = new MySqlCommand("SELECT inData FROM presenzeBimbi WHERE bimboID=?bimboID AND outData IS NULL AND DATE(inData)=CURRENT_DATE AND inData = (SELECT MAX(pb.inData) FROM presenzeBimbi AS pb WHERE pb.bimboID=?bimboID AND outData IS NULL AND DATE(inData)=CURRENT_DATE)");
            cmd.Parameters.AddWithValue("?bimboID", bimboID);
            InfoNidoResult result = database.getResult(cmd);
            return result.dataTable.Rows.Count == 1 ? result.dataTable.Rows[0]["inData"] : null;
        }

        // Restituisce il DataTable contenente le righe di tutti bimbi per cui il adulto è parente
        public static DataTable BimbiOfAdulto(string adultoID, InfoNidoDB database)
        {
            // Returns the children linked to an adult through parentele rows with autorizzato
            // equal to '1', limited to children whose contract covers the server's current date.
            // DISTINCT removes repeats when several parentele rows connect the same adult and
            // child. The ID column is selected as b.Id; DataTable column lookups ignore case when
            // there is no conflicting name, so reading it as "ID" still works.
            MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT b.Id, b.nome, b.cognome"
                + " FROM (adulti AS a JOIN parentele AS p ON a.ID=p.adultoID) JOIN bimbi AS b ON p.bimboID=b.ID"
                + " WHERE a.ID=?adultoID AND p.autorizzato='1'"
                + " AND b.ID IN (SELECT c.bimboID FROM contratti AS c WHERE c.dataFine>=CURRENT_DATE AND CURRENT_DATE>=c.dataInizio)" // Solo bimbi per cui esiste un contratto valido al momento attuale
                );
            cmd.Parameters.AddWithValue("?adultoID", adultoID);
            InfoNidoResult result = database.getResult(cmd);
            return result.dataTable;
        }

        // Restituisce vero se il adulto ha bimbi tra quelli in cui è parente
        public static bool HasAdultoBimbi(string adultoID, InfoNidoDB database)
        {
            // Uses the same filter as BimbiOfAdulto but fetches only the IDs, so the result is
            // true exactly when BimbiOfAdulto would return at least one row.
            MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT b.ID"
                + " FROM (adulti AS a JOIN parentele AS p ON a.ID=p.adultoID) JOIN bimbi AS b ON p.bimboID=b.ID"
                + " WHERE a.ID=?adultoID AND p.autorizzato='1'"
                + " AND b.ID IN (SELECT c.bimboID FROM contratti AS c WHERE c.dataFine>=CURRENT_DATE AND CURRENT_DATE>=c.dataInizio)"
                );
            cmd.Parameters.AddWithValue("?adultoID", adultoID);
            InfoNidoResult result = database.getResult(cmd);
            if (result.dataTable.Rows.Count == 0)
                return false;
            return true;
        }

        // Restituisce il nome (recupero db se necessario)
        public static string getNomeBimbo(string bimboID, InfoNidoDB database)
        {
            // A null ID returns an empty string right away, without touching the database.
            if (bimboID == null)
                return "";
            MySqlCommand cmd = new MySqlCommand("SELECT cognome, nome FROM bimbi WHERE ID=?bimboID");
            cmd.Parameters.AddWithValue("?bimboID", bimboID);
            InfoNidoResult result = database.getResult(cmd);
            // Zero rows (an unknown ID) or more than one row both give an empty string. Otherwise
            // the text puts the surname first: cognome "A" and nome "B" give "A B".
            if (result.dataTable.Rows.Count != 1)
                return "";
            return result.dataTable.Rows[0]["cognome"].ToString() + " " + result.dataTable.Rows[0]["nome"].ToString();
        }
        /// <summary>
        /// Same contract as getNomeBimbo, reading the adulti table: an empty string for a null or
        /// unmatched ID, otherwise "cognome nome".
        /// </summary>
        public static string getNomeAdulto(string adultoID, InfoNidoDB database)
        {
            if (adultoID == null)
                return "";
            MySqlCommand cmd = new MySqlCommand("SELECT cognome, nome FROM adulti WHERE ID=?adultoID");
            cmd.Parameters.AddWithValue("?adultoID", adultoID);
            InfoNidoResult result = database.getResult(cmd);
            if (result.dataTable.Rows.Count != 1)
                return "";
            return result.dataTable.Rows[0]["cognome"].ToString() + " " + result.dataTable.Rows[0]["nome"].ToString();
        }
        public static string getNomeClienteFornitore(string clienteFornitoreID, InfoNidoDB database)
        {
            if (clienteFornitoreID == null)
                return "";
            MySqlCommand cmd = new MySqlCommand("SELECT ragioneSociale, cognome, nome FROM clientiFornitori WHERE ID=?clienteID");
            cmd.Parameters.AddWithValue("?clienteID", clienteFornitoreID);
            InfoNidoResult result = database.getResult(cmd);
            if (result.dataTable.Rows.Count != 1)
                return "";
            // A non-empty ragioneSociale takes precedence over the personal name. Only when it is
            // NULL or empty does the result fall back to "cognome nome", which gives a lone space
            // for a record that has neither.
            if (!result.dataTable.Rows[0].IsNull("ragioneSociale") && result.dataTable.Rows[0]["ragioneSociale"].ToString().Length > 0)
                return result.dataTable.Rows[0]["ragioneSociale"].ToString();
            return result.dataTable.Rows[0]["cognome"].ToString() + " " + result.dataTable.Rows[0]["nome"].ToString();
        }
        /// <summary>
        /// Returns the section's nome, or an empty string for a null ID or when the lookup does not
        /// return exactly one row.
        /// </summary>
        public static string getNomeSezione(string sezioneID, InfoNidoDB database)
        {
            if (sezioneID == null)
                return "";
            MySqlCommand cmd = new MySqlCommand("SELECT nome FROM sezioni WHERE ID=?sezioneID");
            cmd.Parameters.AddWithValue("?sezioneID", sezioneID);
            InfoNidoResult result = database.getResult(cmd);
            if (result.dataTable.Rows.Count != 1)
                return "";
            return result.dataTable.Rows[0]["nome"].ToString();
        }
        public static string getTipoAdulto(string adultoID, InfoNidoDB database)
        {
            if (adultoID == null)
                return "";
            MySqlCommand cmd = new MySqlCommand("SELECT tipo FROM adulti WHERE ID=?adultoID");
            cmd.Parameters.AddWithValue("?adultoID", adultoID);
            InfoNidoResult result = database.getResult(cmd);
            if (result.dataTable.Rows.Count != 1)
                return "";
            // The suffix starts with a space so it can be appended straight after getNomeAdulto.
            // The comparison is case-sensitive, and every tipo other than exactly
            // "Accompagnatore", including NULL, is shown as staff.
            if (result.dataTable.Rows[0]["tipo"].ToString().CompareTo("Accompagnatore") == 0)
                return " (adulto)";
            return " (personale)";
        }
        public static string getTipoClienteFornitore(string clienteFornitoreID, InfoNidoDB database)
        {
            if (clienteFornitoreID == null)
                return "";
            MySqlCommand cmd = new MySqlCommand("SELECT tipo FROM clientiFornitori WHERE ID=?clienteID");
            cmd.Parameters.AddWithValue("?clienteID", clienteFornitoreID);
            InfoNidoResult result = database.getResult(cmd);
            if (result.dataTable.Rows.Count != 1)
                return "";
            // Only exactly "Cliente" or exactly "Fornitore" map to their own suffix. Any other
            // value, NULL included, falls through to the combined suffix.
            if (result.dataTable.Rows[0]["tipo"].ToString().CompareTo("Cliente") == 0)
                return " (cliente)";
            if (result.dataTable.Rows[0]["tipo"].ToString().CompareTo("Fornitore") == 0)
                return " (fornitore)";
            return " (cliente/fornitore)";
        }

        // Restituisce un elenco formattato dei soggetti con nomi simili a quelli della stringa passata, null se non sono presenti doppioni
        public static string getElencoDoppioni_adulti(string nome, string cognome, string codFiscale, InfoNidoDB database)
        {
            string elencoDoppioni = null;

            // Fuzzy match in two directions on both name fields, and both fields must match.
            // Either the stored value contains the input with its spaces turned into wildcards, or
            // the input contains the stored value treated the same way. For example, input nome
            // "Anna Maria" becomes %Anna%Maria% and finds a stored "Anna Lisa Maria", while a
            // stored "Anna" is found through the reverse test. The tax-code clause is ORed in only
            // for a non-empty codFiscale, so a matching code flags a record even when the names
            // differ.
            MySqlCommand cmd = new MySqlCommand("SELECT a.nome, a.cognome, a.codFiscale FROM adulti AS a WHERE ((a.nome LIKE ?nomeLike OR ?nome LIKE CONCAT('%', REPLACE(a.nome, ' ', '%'), '%')) AND (a.cognome LIKE ?cognomeLike OR ?cognome LIKE CONCAT('%', REPLACE(a.cognome, ' ', '%'), '%')))" +
                (codFiscale != null && codFiscale.Length > 0 ? " OR (a.codFiscale IS NOT NULL AND a.codFiscale!='' AND (a.codFiscale LIKE ?codFiscaleLike OR ?codFiscale LIKE CONCAT('%', REPLACE(a.codFiscale, ' ', '%'), '%')))" : ""));
            // nome and cognome must not be null, because Replace is called on them directly.
            cmd.Parameters.AddWithValue("?nomeLike", "%" + nome.Replace(" ", "%") + "%");
            cmd.Parameters.AddWithValue("?nome", nome);
            cmd.Parameters.AddWithValue("?cognomeLike", "%" + cognome.Replace(" ", "%") + "%");
            cmd.Parameters.AddWithValue("?cognome", cognome);
            cmd.Parameters.AddWithValue("?codFiscaleLike", "%" + (codFiscale ?? "").Replace(" ", "%") + "%");
            // The null-coalescing above only feeds the LIKE pattern, so ?codFiscale itself may be
            // bound as null. That is irrelevant to the result, because the clause that reads it is
            // left out of the SQL whenever codFiscale is null or empty.
            cmd.Parameters.AddWithValue("?codFiscale", codFiscale);
            InfoNidoResult result = database.getResult(cmd);
            // Returns null when nothing matches. Otherwise it returns one line per match, each
            // starting with a newline and "- ", for example "\n- Cognome Nome (Cod. fiscale: X)".
            // The tax-code part is added only for rows whose code is not NULL and not empty.
            if (result.dataTable.Rows.Count != 0)
            {
                elencoDoppioni = "";
                foreach (DataRow dr in result.dataTable.Rows)
                    elencoDoppioni += "\n- " + dr["cognome"].ToString() + " " + dr["nome"].ToString() + (!dr.IsNull("codFiscale") && dr["codFiscale"].ToString().Length > 0 ? " (Cod. fiscale: " + dr["codFiscale"].ToString() + ")" : "");
            }
            return elencoDoppioni;
        }

        // Restituisce un elenco formattato dei soggetti con nomi simili a quelli della stringa passata, null se non sono presenti doppioni
        public static string getElencoDoppioni_bambini(string nome, string cognome, string codFiscale, InfoNidoDB database)
        {
            string elencoDoppioni = null;

            // Same matching and output rules as getElencoDoppioni_adulti, applied to the bimbi
            // table.
            MySqlCommand cmd = new MySqlCommand("SELECT b.nome, b.cognome, b.codFiscale FROM bimbi AS b WHERE ((b.nome LIKE ?nomeLike OR ?nome LIKE CONCAT('%', REPLACE(b.nome, ' ', '%'), '%')) AND (b.cognome LIKE ?cognomeLike OR ?cognome LIKE CONCAT('%', REPLACE(b.cognome, ' ', '%'), '%')))" +
                (codFiscale != null && codFiscale.Length > 0 ? " OR (b.codFiscale IS NOT NULL AND b.codFiscale!='' AND (b.codFiscale LIKE ?codFiscaleLike OR ?codFiscale LIKE CONCAT('%', REPLACE(b.codFiscale, ' ', '%'), '%')))" : ""));
            cmd.Parameters.AddWithValue("?nomeLike", "%" + nome.Replace(" ", "%") + "%");
            cmd.Parameters.AddWithValue("?nome", nome);
            cmd.Parameters.AddWithValue("?cognomeLike", "%" + cognome.Replace(" ", "%") + "%");
            cmd.Parameters.AddWithValue("?cognome", cognome);
            cmd.Parameters.AddWithValue("?codFiscaleLike", "%" + (codFiscale ?? "").Replace(" ", "%") + "%");
            cmd.Parameters.AddWithValue("?codFiscale", codFiscale);
            InfoNidoResult result = database.getResult(cmd);
            if (result.dataTable.Rows.Count != 0)
            {
                elencoDoppioni = "";
                foreach (DataRow dr in result.dataTable.Rows)
                    elencoDoppioni += "\n- " + dr["cognome"].ToString() + " " + dr["nome"].ToString() + (!dr.IsNull("codFiscale") && dr["codFiscale"].ToString().Length > 0 ? " (Cod. fiscale: " + dr["codFiscale"].ToString() + ")" : "");
            }
            return elencoDoppioni;
        }

        // Restituisce un elenco formattato dei soggetti con nomi simili a quelli della stringa passata, null se non sono presenti doppioni
        public static string getElencoDoppioni_pediatri(string nome, string cognome, InfoNidoDB database)
        {
            string elencoDoppioni = null;

            // Name-only variant of the same fuzzy test, for pediatri. There is no tax-code clause,
            // and each line is just "\n- cognome nome".
            MySqlCommand cmd = new MySqlCommand("SELECT p.nome, p.cognome FROM pediatri AS p WHERE ((p.nome LIKE ?nomeLike OR ?nome LIKE CONCAT('%', REPLACE(p.nome, ' ', '%'), '%')) AND (p.cognome LIKE ?cognomeLike OR ?cognome LIKE CONCAT('%', REPLACE(p.cognome, ' ', '%'), '%')))");
            cmd.Parameters.AddWithValue("?nomeLike", "%" + nome.Replace(" ", "%") + "%");
            cmd.Parameters.AddWithValue("?nome", nome);
            cmd.Parameters.AddWithValue("?cognomeLike", "%" + cognome.Replace(" ", "%") + "%");
            cmd.Parameters.AddWithValue("?cognome", cognome);
            InfoNidoResult result = database.getResult(cmd);
            if (result.dataTable.Rows.Count != 0)
            {
                elencoDoppioni = "";
                foreach (DataRow dr in result.dataTable.Rows)
                    elencoDoppioni += "\n- " + dr["cognome"].ToString() + " " + dr["nome"].ToString();
            }
            return elencoDoppioni;
        }

        // Restituisce un elenco formattato dei soggetti con nomi simili a quelli della stringa passata, null se non sono presenti doppioni
        public static string getElencoDoppioni_clientiFornitori(string ragioneSociale, string nome, string cognome, string codFiscale, string partitaIva, InfoNidoDB database)
        {
            string elencoDoppioni = null;

            // Builds the WHERE clause from up to four optional clauses, each included only when
            // its input is usable and each ending in " OR ". A stored record must have a non-empty
            // value in the compared column, so blank columns never produce a match. The name
            // clause needs both nome and cognome to be non-null with at least one non-empty, and
            // then requires both stored names to match. For example, passing only partitaIva
            // yields a single partitaIva clause.
            string cmdString = "SELECT c.* FROM clientiFornitori AS c WHERE " +
                (nome != null && cognome != null && (nome.Length > 0 || cognome.Length > 0) ? " (c.nome IS NOT NULL AND c.nome!='' AND c.cognome IS NOT NULL AND c.cognome!='' AND (c.nome LIKE ?nomeLike OR ?nome LIKE CONCAT('%', REPLACE(c.nome, ' ', '%'), '%')) AND (c.cognome LIKE ?cognomeLike OR ?cognome LIKE CONCAT('%', REPLACE(c.cognome, ' ', '%'), '%'))) OR " : "") +
                (ragioneSociale != null && ragioneSociale.Length > 0 ? " (c.ragioneSociale IS NOT NULL AND c.ragioneSociale!='' AND (c.ragioneSociale LIKE ?ragioneSocialeLike OR ?ragioneSociale LIKE CONCAT('%', REPLACE(c.ragioneSociale, ' ', '%'), '%'))) OR " : "") +
                (codFiscale != null && codFiscale.Length > 0 ? " (c.codFiscale IS NOT NULL AND c.codFiscale!='' AND (c.codFiscale LIKE ?codFiscaleLike OR ?codFiscale LIKE CONCAT('%', REPLACE(c.codFiscale, ' ', '%'), '%'))) OR " : "") +
                (partitaIva != null && partitaIva.Length > 0 ? " (c.partitaIva IS NOT NULL AND c.partitaIva!='' AND (c.partitaIva LIKE ?partitaIvaLike OR ?partitaIva LIKE CONCAT('%', REPLACE(c.partitaIva, ' ', '%'), '%'))) OR " : "");
            // When no input is usable, only the bare prefix remains and the method returns null
            // without querying.
            if (cmdString == "SELECT c.* FROM clientiFornitori AS c WHERE ")
                return elencoDoppioni;
            // Drops the last three characters, the "OR " of the final " OR ", leaving only a
            // trailing space.
            cmdString = cmdString.Substring(0, cmdString.Length - 3);
            MySqlCommand cmd = new MySqlCommand(cmdString);
            // All ten parameters are bound regardless of which clauses were built, and
            // null-coalescing keeps Replace from running on null.
            cmd.Parameters.AddWithValue("?nomeLike", "%" + (nome ?? "").Replace(" ", "%") + "%");
            cmd.Parameters.AddWithValue("?nome", nome);
            cmd.Parameters.AddWithValue("?cognomeLike", "%" + (cognome ?? "").Replace(" ", "%") + "%");
            cmd.Parameters.AddWithValue("?cognome", cognome);
            cmd.Parameters.AddWithValue("?ragioneSocialeLike", "%" + (ragioneSociale ?? "").Replace(" ", "%") + "%");
            cmd.Parameters.AddWithValue("?ragioneSociale", ragioneSociale);
            cmd.Parameters.AddWithValue("?codFiscaleLike", "%" + (codFiscale ?? "").Replace(" ", "%") + "%");
            cmd.Parameters.AddWithValue("?codFiscale", codFiscale);
            cmd.Parameters.AddWithValue("?partitaIvaLike", "%" + (partitaIva ?? "").Replace(" ", "%") + "%");
            cmd.Parameters.AddWithValue("?partitaIva", partitaIva);
            InfoNidoResult result = database.getResult(cmd);
            if (result.dataTable.Rows.Count != 0)
            {
                elencoDoppioni = "";
                foreach (DataRow dr in result.dataTable.Rows)
                {
                    // Each match shows ragioneSociale when present, otherwise "cognome nome". A
                    // company that also has a non-empty personal name gets that name in brackets.
                    // The tax code and VAT number follow on their own indented lines, each only
                    // when it is not empty.
                    elencoDoppioni += "\n- " + (!dr.IsNull("ragioneSociale") && dr["ragioneSociale"].ToString().Length > 0 ? dr["ragioneSociale"].ToString() : dr["cognome"].ToString() + " " + dr["nome"].ToString());
                    elencoDoppioni += (!dr.IsNull("ragioneSociale") && dr["ragioneSociale"].ToString().Length > 0 && !dr.IsNull("cognome") && !dr.IsNull("nome") && (dr["cognome"].ToString().Length > 0 || dr["nome"].ToString().Length > 0) ? " (" + dr["cognome"].ToString() + " " + dr["nome"].ToString() + ")" : "");
                    elencoDoppioni += (!dr.IsNull("codFiscale") && dr["codFiscale"].ToString().Length > 0 ? "\n   Cod. fiscale: " + dr["codFiscale"].ToString() : "") +
                        (!dr.IsNull("partitaIva") && dr["partitaIva"].ToString().Length > 0 ? "\n   Partita Iva: " + dr["partitaIva"].ToString() : "");
                }
            }
            return elencoDoppioni;
        }


        // Restituisce la lista dei database disponibili
        public static DataTable getDatabaseList()
        {
            // Dati licenza
            DataTable datiLicenza = CodLicenzeUtils.getWinRegSerial();

            // Path di installazione del programma
            String installPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\..\\";
            // Appends six fixed serial/directory pairs to the table from
            // CodLicenzeUtils.getWinRegSerial. Each directory is a sibling folder of the running
            // program's folder, because installPath ends with ..\. Rows.Add fills the columns by
            // position, so the first two columns must be the ones read back later as seriale and
            // directory.
            datiLicenza.Rows.Add("XXXX-XXNA-1XXX", installPath + "InfoNido Admin");
            datiLicenza.Rows.Add("XXXX-XXMA-1XXX", installPath + "InfoMaterna Admin");
            datiLicenza.Rows.Add("XXXX-XXNE-1XXX", installPath + "InfoNido Edu");
            datiLicenza.Rows.Add("XXXX-XXME-1XXX", installPath + "InfoMaterna Edu");
            datiLicenza.Rows.Add("XXXX-XXNV-1XXX", installPath + "InfoNido View");
            datiLicenza.Rows.Add("XXXX-XXMV-1XXX", installPath + "InfoMaterna View");

            // Variabili d'appoggio
            DataSet dataSetFile = null;
            // dbTest is reused for every candidate. It connects only to prove that the settings
            // work.
            InfoNidoDB dbTest = null;
            // <host,user,pass,schema>
            DataTable tableListaDB = new DataTable("database");
            tableListaDB.Columns.Add("host");
            tableListaDB.Columns.Add("user");
            tableListaDB.Columns.Add("pass");
            tableListaDB.Columns.Add("schema");

            // Inserisco i database nella lista se verificato che sono trovati e connettibili
            foreach (DataRow rowLicenza in datiLicenza.Rows)
            {
                // Reads each candidate's option file by directory and serial; a null DataSet is
                // skipped.
                dataSetFile = OpzioniUtils.getOptionFile(rowLicenza["directory"].ToString(), rowLicenza["seriale"].ToString());
                // Settings are accepted only from a table named database that has all four columns
                // and exactly one row. With zero or several rows the candidate is ignored instead
                // of picking one.
                if (dataSetFile != null && dataSetFile.Tables.Contains("database") && dataSetFile.Tables["database"].Columns.Contains("host") && dataSetFile.Tables["database"].Columns.Contains("user") &&
                    dataSetFile.Tables["database"].Columns.Contains("pass") && dataSetFile.Tables["database"].Columns.Contains("schema") && dataSetFile.Tables["database"].Rows.Count == 1)
                {
                    dbTest = new InfoNidoDB();
                    if (dbTest.Connect(dataSetFile.Tables["database"].Rows[0]["host"].ToString(), dataSetFile.Tables["database"].Rows[0]["user"].ToString(), dataSetFile.Tables["database"].Rows[0]["pass"].ToString(), dataSetFile.Tables["database"].Rows[0]["schema"].ToString()))
                    {
                        // The test connection is closed straight away; only the settings are kept
                        // in the list.
                        dbTest.Disconnect();
                        // Se il database non è doppione lo inserisco nella lista
                        bool isDoppione = false;
                        // Two entries count as the same database when host and schema match,
                        // regardless of user and password. When several files point at one schema
                        // with different credentials, only the first reachable one is listed.
                        foreach (DataRow rowDB in tableListaDB.Rows)
                        {
                            if (rowDB["host"].ToString().CompareTo(dataSetFile.Tables["database"].Rows[0]["host"].ToString()) == 0 && rowDB["schema"].ToString().CompareTo(dataSetFile.Tables["database"].Rows[0]["schema"].ToString()) == 0)
                                isDoppione = true;
                        }
                        if (!isDoppione) // Se non è doppione inserisco il database nella lista
                            tableListaDB.Rows.Add(dataSetFile.Tables["database"].Rows[0]["host"].ToString(), dataSetFile.Tables["database"].Rows[0]["user"].ToString(), dataSetFile.Tables["database"].Rows[0]["pass"].ToString(), dataSetFile.Tables["database"].Rows[0]["schema"].ToString());
                    }
                }
            }
            // The list is empty when no candidate yields a reachable database. Candidates are
            // checked in the order of datiLicenza, so the rows from getWinRegSerial come before
            // the six fixed rows.
            return tableListaDB;
        }

        // Sposta i dati di un database in avanti di un certo lasso di tempo
        public static bool shiftDemoDataDate(InfoNidoDB database)
        {
            // Apertura connessione
            InfoNidoDB dbTemp = new InfoNidoDB();
            // Works on a separate connection built from the same parameters, so the shift runs in
            // its own transaction and the caller's connection is not used for any write.
            if (!dbTemp.Connect(database.connectionParams.host, database.connectionParams.username, database.connectionParams.password, database.connectionParams.schema))
                return false;
            // If no transaction can be opened, the new connection is closed and nothing is
            // changed.
            if (!dbTemp.TransactionCreate())
            {
                dbTemp.Disconnect();
                return false;
            }

            // Dati database

            if (database.DemoDate == null)
                return false;
            // DemoDate is the reference day of the demo data; a database without one is not
            // shifted.
            DateTime demoDate = (DateTime)database.DemoDate;

            // Calcolo data per ottenere lo stesso giorno della settimana della demoDate
            DateTime actualDate = dbTemp.getCurrentForcedTime();
            // Target day: the forced current time plus eight days, then moved forward to
            // demoDate's weekday, so it lands 8 to 14 days ahead. For example, if today is a
            // Monday and demoDate is a Friday, +8 gives a Tuesday and three more steps give
            // Friday, an 11-day lead. The shift is then a whole number of weeks, so records keep
            // their weekdays, as long as demoDate has no later time of day than actualDate.
            actualDate = actualDate.AddDays(8);
            while (actualDate.DayOfWeek.CompareTo(demoDate.DayOfWeek) != 0)
                actualDate = actualDate.AddDays(1);

            // Expired demo (troppo vecchio), non posso ripristinare a causa di riferimenti esterni
            if (actualDate.CompareTo(demoDate) <= 0)
            {
                // Reached when demoDate is already on or after the target day. demoDate is set to
                // NULL and the method returns false without shifting anything.
                MySqlCommand cmd = new MySqlCommand("UPDATE softwareInfo SET demoDate = ?dateNull");
                cmd.Parameters.AddWithValue("?dateNull", DBNull.Value);
                dbTemp.update(cmd);
                return false;
            }

            // Calcolo giorni shift
            TimeSpan dayDiff = actualDate.Subtract(demoDate);
            // Only whole days count, because TimeSpan.Days drops the fractional part: 14 days and
            // 6 hours give a shift of 14.
            string dayShift = dayDiff.Days.ToString();

            // Aggiornamenti
            MySqlCommand cmdd = new MySqlCommand("UPDATE adulti SET dataNascita = ADDDATE(dataNascita, INTERVAL ?dayShift DAY) ORDER BY dataNascita DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE bimbi SET dataNascita = ADDDATE(dataNascita, INTERVAL ?dayShift DAY) ORDER BY dataNascita DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE bimbiservizi SET data = ADDDATE(data, INTERVAL ?dayShift DAY) ORDER BY data DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE calmenu SET data = ADDDATE(data, INTERVAL ?dayShift DAY) ORDER BY data DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE contratti SET dataSottoscrizione = ADDDATE(dataSottoscrizione, INTERVAL ?dayShift DAY), dataInizio = ADDDATE(dataInizio, INTERVAL ?dayShift DAY), dataFine = ADDDATE(dataFine, INTERVAL ?dayShift DAY) ORDER BY dataSottoscrizione DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE contrattiModuli SET giornoInizio = ADDDATE(giornoInizio, INTERVAL ?dayShift DAY) ORDER BY giornoInizio DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE contrattiServizi SET giornoInizio = ADDDATE(giornoInizio, INTERVAL ?dayShift DAY) ORDER BY giornoInizio DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE docFiscali SET data = ADDDATE(data, INTERVAL ?dayShift DAY), dataScadenza = ADDDATE(dataScadenza, INTERVAL ?dayShift DAY), dataInizio = ADDDATE(dataInizio, INTERVAL ?dayShift DAY), dataFine = ADDDATE(dataFine, INTERVAL ?dayShift DAY) ORDER BY data DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE intestatari SET dataPagamento = ADDDATE(dataPagamento, INTERVAL ?dayShift DAY) ORDER BY dataPagamento DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE note SET dataOra = ADDDATE(dataOra, INTERVAL ?dayShift DAY) ORDER BY dataOra DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE pagamenti SET dataInizio = ADDDATE(dataInizio, INTERVAL ?dayShift DAY), dataFine = ADDDATE(dataFine, INTERVAL ?dayShift DAY), dataScadenza = ADDDATE(dataScadenza, INTERVAL ?dayShift DAY) ORDER BY dataInizio DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            // Presences shift both entry and exit. ADDDATE on a NULL outData stays NULL, so open
            // presences stay open.
            cmdd = new MySqlCommand("UPDATE presenzeBimbi SET inData = ADDDATE(inData, INTERVAL ?dayShift DAY), outData = ADDDATE(outData, INTERVAL ?dayShift DAY) ORDER BY inData DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE presenzeDipendenti SET inData = ADDDATE(inData, INTERVAL ?dayShift DAY), outData = ADDDATE(outData, INTERVAL ?dayShift DAY) ORDER BY inData DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE primaNota SET data = ADDDATE(data, INTERVAL ?dayShift DAY) ORDER BY data DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE schedeBimbi SET data = ADDDATE(data, INTERVAL ?dayShift DAY) ORDER BY data DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE schedeSezioni SET data = ADDDATE(data, INTERVAL ?dayShift DAY) ORDER BY data DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE sezioni SET dataInizio = ADDDATE(dataInizio, INTERVAL ?dayShift DAY), dataFine = ADDDATE(dataFine, INTERVAL ?dayShift DAY) ORDER BY dataInizio DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            cmdd = new MySqlCommand("UPDATE sms SET data = ADDDATE(data, INTERVAL ?dayShift DAY) ORDER BY data DESC");
            cmdd.Parameters.AddWithValue("?dayShift", dayShift);
            dbTemp.update(cmdd);
            // demoDate is cleared as the last step of the same transaction, so it ends up NULL
            // only together with the shifted data, when the commit succeeds.
            cmdd = new MySqlCommand("UPDATE softwareInfo SET demoDate = ?dateNull");
            cmdd.Parameters.AddWithValue("?dateNull", DBNull.Value);
            dbTemp.update(cmdd);

            // Commit
            if (!dbTemp.TransactionCommit())
            {
                // On a failed commit the temporary connection is closed and the method returns
                // false.
                dbTemp.Disconnect();
                return false;
            }
            dbTemp.Disconnect();

            return true;
        }

        // Svuota il database passato (true se lo svuotamento è riuscito, false altrimenti)
        // databaseType = tipo di database da svuotare
        public static bool EmptyDatabase(InfoNidoDB database, InfoNidoDB.DatabaseType databaseType)
        {
            // esito tracks TRUNCATE failures only: a failing table makes the whole result false,
            // but the loop carries on with the remaining tables. A PRINCIPALE database keeps
            // licences, users, preferences, sedi, company and type tables; any other type keeps
            // softwareInfo, syncInfo, dbUser and preferenze.
            bool esito = true;
            String[] tabelleDaSalvare;

            // Tabelle da salvare
            if (databaseType == InfoNidoDB.DatabaseType.PRINCIPALE)
                tabelleDaSalvare = new String[] { "licenze", "softwareInfo", "dbUser", "preferenze", "programUsers", "stampe", "sedi", "ragSociali", "ragSocialiSedi", "tipi", "menu" };
            else
                tabelleDaSalvare = new String[] { "softwareInfo", "syncInfo", "dbUser", "preferenze" };

            // Svuotamento
            MySqlCommand cmd = new MySqlCommand("SET @OLD_FOREIGN_KEY_CHECKS=@@FOREIGN_KEY_CHECKS, FOREIGN_KEY_CHECKS=0;");
            // Foreign-key checks are switched off for this session after the current setting is
            // saved in @OLD_FOREIGN_KEY_CHECKS. TRUNCATE on a table referenced by a foreign key
            // fails while checks are on, and the tables are emptied in SHOW TABLES order, not
            // dependency order.
            if (database.executeNonQueryAndGetErr(cmd) != null)
                return false;

            // SHOW TABLES returns a single column whose name depends on the schema, which is why
            // dr[0] is used below instead of a column name.
            cmd = new MySqlCommand("SHOW TABLES");
            InfoNidoResult result = database.getResult(cmd);

            if (result.esito != InfoNidoResult.Esito.OK)
                return false;

            foreach (DataRow dr in result.dataTable.Rows)
            {
                bool nonTrovata = false;
                foreach (String s in tabelleDaSalvare)
                {
                    // The match ignores case, so a keep-list entry such as softwareInfo also
                    // protects a table listed as softwareinfo. nonTrovata becomes true when the
                    // table is on the keep list.
                    if (dr[0].ToString().ToLower().CompareTo(s.ToLower()) == 0)
                        nonTrovata = true;
                }
                if (!nonTrovata)
                {
                    // Identifiers cannot be bound as parameters, so the name returned by SHOW
                    // TABLES is concatenated into the statement.
                    cmd = new MySqlCommand("TRUNCATE TABLE " + dr[0].ToString());
                    if (database.executeNonQueryAndGetErr(cmd) != null)
                        esito = false;
                }
            }

            // Restores the saved setting instead of forcing checks on, so a session that already
            // had them off keeps them off.
            cmd = new MySqlCommand("SET FOREIGN_KEY_CHECKS=@OLD_FOREIGN_KEY_CHECKS;");
            if (database.executeNonQueryAndGetErr(cmd) != null)
                return false;

            return esito;
        }

        // Restituisce una AutoCompleteStringCollection contenente tutti valori presenti in tabella ma con possibili duplicati
        public static AutoCompleteStringCollection cittaGetCollection(InfoNidoDB database)
        {
            // Gathers city names from six sources: residence and birth city of adults and
            // children, plus clientiFornitori and pediatri. UNION already removes repeats, and the
            // outer DISTINCT does it once more. NULL cities are skipped below because the
            // collection holds only strings.
            MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT citta FROM ((SELECT DISTINCT citta FROM adulti) UNION (SELECT DISTINCT cittaNascita AS citta FROM adulti) UNION (SELECT DISTINCT citta FROM bimbi) UNION (SELECT DISTINCT cittaNascita AS citta FROM bimbi) UNION (SELECT DISTINCT citta FROM clientiFornitori) UNION (SELECT DISTINCT citta FROM pediatri)) AS cit");
            InfoNidoResult result = database.getResult(cmd);
            AutoCompleteStringCollection autoCollection = new AutoCompleteStringCollection();
            foreach (DataRow dr in result.dataTable.Rows)
            {
                if (!(dr["citta"] is DBNull))
                    autoCollection.Add(dr["citta"].ToString());
            }
            return autoCollection;
        }

        // Restituisce un array di stringhe contenente i valori di prov e cap dell'ultima registrazione corrispondente alla città passata
        public static String[] cittaGetProvCap(InfoNidoDB database, String citta)
        {
            String[] risultato = { "", "" };

            // For each of the four tables, the inner query keeps only the row with the highest id
            // that has exactly this city name, and the outer LIMIT keeps one row of the union. Two
            // empty strings are returned when no row exists, and a NULL prov or cap leaves its
            // slot as it was.
            MySqlCommand cmd = new MySqlCommand("SELECT prov, cap FROM ((SELECT prov, cap FROM adulti WHERE citta=?nome ORDER BY id DESC LIMIT 0, 1) UNION (SELECT prov, cap FROM bimbi WHERE citta=?nome ORDER BY id DESC LIMIT 0, 1) UNION (SELECT prov, cap FROM clientiFornitori WHERE citta=?nome ORDER BY id DESC LIMIT 0, 1) UNION (SELECT prov, cap FROM pediatri WHERE citta=?nome ORDER BY id DESC LIMIT 0, 1)) AS citta LIMIT 0, 1");
            cmd.Parameters.AddWithValue("?nome", citta);
            InfoNidoResult result = database.getResult(cmd);
            if (result.dataTable.Rows.Count > 0)
            {
                if (!(result.dataTable.Rows[0]["prov"] is DBNull))
                    risultato[0] = result.dataTable.Rows[0]["prov"].ToString();
                if (!(result.dataTable.Rows[0]["cap"] is DBNull))
                    risultato[1] = result.dataTable.Rows[0]["cap"].ToString();
            }
            return risultato;
        }

        // Elenchi di nomi maschili e femminili comuni
        static string[] nomiMaschili = { "Andrea", "Luca", "Marco", "Francesco", "Matteo", "Alessandro", "Davide", "Simone", "Federico", "Lorenzo", "Mattia", "Stefano", "Giuseppe", "Riccardo", "Daniele", "Michele", "Alessio", "Antonio", "Giovanni", "Nicola", "Gabriele", "Fabio", "Alberto", "Giacomo", "Giulio", "Filippo", "Gianluca", "Paolo", "Roberto", "Salvatore", "Emanuele", "Edoardo", "Enrico", "Vincenzo", "Nicolò", "Leonardo", "Jacopo", "Manuel", "Mirko", "Tommaso", "Pietro", "Luigi", "Giorgio", "Angelo", "Dario", "Valerio", "Domenico", "Claudio", "Alex", "Christian" };
        /// <summary>
        /// Both lists are the fixed source for nomiGetCollection and nomeGetSesso. A name placed in
        /// both lists would be reported as Maschile, because the male list is searched first.
        /// </summary>
        static string[] nomiFemminili = { "Giulia", "Chiara", "Francesca", "Federica", "Sara", "Martina", "Valentina", "Alessia", "Silvia", "Elisa", "Ilaria", "Eleonora", "Giorgia", "Elena", "Laura", "Alice", "Alessandra", "Jessica", "Arianna", "Marta", "Veronica", "Roberta", "Anna", "Giada", "Claudia", "Beatrice", "Valeria", "Michela", "Serena", "Camilla", "Irene", "Cristina", "Simona", "Maria", "Noemi", "Stefania", "Erika", "Sofia", "Lucia", "Vanessa", "Greta", "Debora", "Nicole", "Angela", "Paola", "Caterina", "Monica", "Erica", "Lisa", "Gaia" };

        // Restituisce un'AutoCompleteStringCollection contenente i nomi maschili e/o femminili degli elenchi predefiniti
        public static AutoCompleteStringCollection nomiGetCollection(bool maschili, bool femminili)
        {
            // Each call builds a new collection. With both flags false it is empty; with both
            // true, the male names come first.
            AutoCompleteStringCollection autoCollection = new AutoCompleteStringCollection();

            if (maschili)
                autoCollection.AddRange(nomiMaschili);
            if (femminili)
                autoCollection.AddRange(nomiFemminili);

            return autoCollection;
        }

        // Restituisce il sesso a secondo del nome (Maschile/Femminile/null)
        public static String nomeGetSesso(String nome)
        {
            // Both sides are lowercased with the current culture, so case does not matter: "MARCO"
            // gives Maschile. A null nome throws NullReferenceException, and a name in neither
            // list returns null.
            foreach (String s in nomiMaschili)
            {
                if (s.ToLower() == nome.ToLower())
                    return "Maschile";
            }
            foreach (String s in nomiFemminili)
            {
                if (s.ToLower() == nome.ToLower())
                    return "Femminile";
            }
            return null;
        }

        // Preleva i dati dal database principale
        public static bool estrazioneDati_dbPrincipale(InfoNidoDB dbPrincipale, objSedeItem sediTampone, DataSet dataSet_copia, bool sincFoto)
        {
            // Fills dataSet_copia with one copied DataTable per table, named as in the database
            // and holding only the rows the buffer needs. Order matters: each step builds an IN
            // condition from a table already extracted (contratti, then bimbi, moduli, servizi,
            // pagamenti, adulti), and later queries reuse it. dataSet_copia must not already hold
            // tables with these names, since DataSet.Tables.Add rejects duplicate names.
            MySqlCommand cmd;
            DataTable table;
            String contrattoIDcond, listaColonne, bimboIDcond, moduliIDcond, serviziIDcond, pagamentoIDcond, adultoIDcond;

            // Contratti recenti
            cmd = new MySqlCommand("SELECT DISTINCT t.* FROM contratti AS t "
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "t.bimboID")
                + "WHERE "
                + SediUtils.queryCondition(false, true, sediTampone)
                + "t.dataFine>=DATE_SUB(CURRENT_DATE, INTERVAL 1 DAY)");
            // Copies the contracts whose end is yesterday or later, filtered by the chosen buffer
            // sede. Copy detaches the data from the InfoNidoResult, and TableName is what
            // insertTableData later uses as the target table.
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "contratti";
            dataSet_copia.Tables.Add(table);
            // Builds the condition from the IDs of these contracts: contracts 4, 7 and 9 give " IN
            // (4,7,9)", which is appended after c.ID in the next queries. With no contract the
            // condition is "=-1", so the dependent queries find nothing unless some ID equals -1.
            contrattoIDcond = getCondizione_IN(table, "ID");

            // Bimbi dei contratti recenti
            listaColonne = sincFoto ? "t.*" : getListaColonne_SenzaBlob(dbPrincipale, "bimbi", "t");
            // Without sincFoto, blob columns come back as NULL. The column layout stays the same,
            // so the positional inserts into the buffer still line up.
            cmd = new MySqlCommand("SELECT " + listaColonne + " FROM bimbi AS t WHERE t.ID IN (SELECT c.bimboID FROM contratti AS c WHERE c.ID" + contrattoIDcond + ")");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "bimbi";
            dataSet_copia.Tables.Add(table);
            bimboIDcond = getCondizione_IN(table, "ID");

            // Copies every kinship row of the extracted children, whether authorised or not.
            cmd = new MySqlCommand("SELECT t.* FROM parentele AS t WHERE t.bimboID" + bimboIDcond);
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "parentele";
            dataSet_copia.Tables.Add(table);

            // Servizi a ricarica dall'ultima ricarica e servizi con erogazione a carta delle ultime 24 ore
            cmd = new MySqlCommand("SELECT t.* FROM bimbiServizi AS t WHERE t.bimboID" + bimboIDcond +
                " AND ((t.servizioID IN (SELECT s.ID FROM servizi AS s WHERE s.ricarica='1')" +
                " AND DATE(t.data)>=(SELECT CAST(IFNULL(MAX(p.dataInizio), '1900-01-01') AS DATE) FROM pagamenti AS p WHERE p.bimboID=t.bimboID AND p.servizioID=t.servizioID AND p.tipo='PR' AND p.dataInizio<CURRENT_DATE)" +
                " ) OR (t.servizioID IN (SELECT s.ID FROM servizi AS s WHERE s.autoErog='Card') AND DATE(t.data)>=DATE_SUB(CURRENT_DATE, INTERVAL 1 DAY)))");
            // The query above keeps two kinds of rows. For recharge services it takes every usage
            // since the child's last 'PR' payment for that service that started before today, or
            // since a fixed early floor date when there is none. For services whose autoErog is
            // 'Card' it takes only usage from yesterday on.
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "bimbiServizi";
            dataSet_copia.Tables.Add(table);

            cmd = new MySqlCommand("SELECT t.* FROM bimbiSezioni AS t WHERE t.bimboID" + bimboIDcond);
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "bimbiSezioni";
            dataSet_copia.Tables.Add(table);

            // Solo sezioni attuali o delle presenze
            cmd = new MySqlCommand("SELECT DISTINCT t.* FROM sezioni AS t WHERE t.ID IN (SELECT bs.sezioneID FROM bimbiSezioni bs WHERE bs.bimboID" + bimboIDcond + ")"
                + "  OR t.ID IN (SELECT pb.sezioneID FROM presenzeBimbi AS pb WHERE pb.bimboID" + bimboIDcond + ")");
            // Copies the sections currently linked to the children plus the sections referenced by
            // any of their presences, so copied presenzeBimbi rows still find their section.
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "sezioni";
            dataSet_copia.Tables.Add(table);

            cmd = new MySqlCommand("SELECT t.* FROM contrattiModuli AS t WHERE t.contrattoID" + contrattoIDcond);
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "contrattiModuli";
            dataSet_copia.Tables.Add(table);

            cmd = new MySqlCommand("SELECT t.* FROM contrattiServizi AS t WHERE t.contrattoID" + contrattoIDcond);
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "contrattiServizi";
            dataSet_copia.Tables.Add(table);

            cmd = new MySqlCommand("SELECT t.* FROM moduli AS t WHERE t.ID IN (SELECT cm.moduloID FROM contrattiModuli AS cm WHERE cm.contrattoID" + contrattoIDcond + ")");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "moduli";
            dataSet_copia.Tables.Add(table);

            // -- Estrazione info aggiuntive (paghe) --
            moduliIDcond = getCondizione_IN(table, "ID");
            // moduliIDcond is built from the moduli table just extracted, so it has to be computed
            // before table is reassigned.
            cmd = new MySqlCommand("SELECT t.* FROM cCostoModuli AS t WHERE t.rifID" + moduliIDcond);
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "cCostoModuli";
            dataSet_copia.Tables.Add(table);

            cmd = new MySqlCommand("SELECT t.* FROM servizi AS t WHERE t.ID IN (SELECT cs.servizioID FROM contrattiServizi AS cs WHERE cs.contrattoID" + contrattoIDcond + ")");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "servizi";
            dataSet_copia.Tables.Add(table);

            // -- Estrazione info aggiuntive (paghe) --
            serviziIDcond = getCondizione_IN(table, "ID");
            cmd = new MySqlCommand("SELECT t.* FROM cCostoServiziPS AS t WHERE t.rifID" + serviziIDcond);
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "cCostoServiziPS";
            dataSet_copia.Tables.Add(table);

            // Copies only the paediatricians assigned to the extracted children.
            cmd = new MySqlCommand("SELECT t.* FROM pediatri AS t WHERE t.ID IN (SELECT b.pediatraID FROM bimbi AS b WHERE b.ID" + bimboIDcond + ")");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "pediatri";
            dataSet_copia.Tables.Add(table);

            // Copies recharge payments of the extracted children: those tied to a recharge module
            // or recharge service of the extracted contracts, with either no contract or one of
            // those contracts. They must start on or after the latest 'PR' payment before today
            // for the same child and service.
            cmd = new MySqlCommand("SELECT t.* FROM pagamenti AS t WHERE t.bimboID" + bimboIDcond + " AND ((t.moduloID" + moduliIDcond + " AND t.moduloID IN (SELECT m.ID FROM moduli AS m WHERE m.ricarica='1')) OR (t.servizioID" + serviziIDcond + " AND t.servizioID IN (SELECT s.ID FROM servizi AS s WHERE s.ricarica='1'))) AND (t.contrattoID IS NULL OR t.contrattoID" + contrattoIDcond + ") AND DATE(t.dataInizio)>=(SELECT CAST(IFNULL(MAX(p.dataInizio), '1900-01-01') AS DATE) FROM pagamenti AS p WHERE p.bimboID=t.bimboID AND p.servizioID=t.servizioID AND p.tipo='PR' AND p.dataInizio<CURRENT_DATE)");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "pagamenti";
            dataSet_copia.Tables.Add(table);

            // -- Estrazione info aggiuntive (paghe) --
            pagamentoIDcond = getCondizione_IN(table, "ID");
            cmd = new MySqlCommand("SELECT t.* FROM intestatari AS t WHERE t.pagamentoID" + pagamentoIDcond);
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "intestatari";
            dataSet_copia.Tables.Add(table);

            cmd = new MySqlCommand("SELECT t.* FROM docFiscali AS t WHERE t.ID IN (SELECT i.docID FROM intestatari AS i WHERE i.pagamentoID" + pagamentoIDcond + ")");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "docFiscali";
            dataSet_copia.Tables.Add(table);

            cmd = new MySqlCommand("SELECT t.* FROM cCostoIntestatari AS t WHERE t.rifID IN (SELECT i.ID FROM intestatari AS i WHERE i.pagamentoID" + pagamentoIDcond + ")");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "cCostoIntestatari";
            dataSet_copia.Tables.Add(table);

            // Adulti collegati ai bimbi estratti e personale della sede
            listaColonne = sincFoto ? "t.*" : getListaColonne_SenzaBlob(dbPrincipale, "adulti", "t");
            // Adults are gathered from every reference the copied rows can hold: kinship,
            // adultoSMS, both payment holders, the contract signer and dfAdulto fields, and
            // presence drop-off and pick-up. These are UNIONed with the sede's staff who are not
            // 'Accompagnatore' and not banned, so references in the buffer find their adult.
            cmd = new MySqlCommand("(SELECT DISTINCT " + listaColonne + " FROM adulti AS t WHERE t.ID IN (SELECT p.adultoID FROM parentele AS p WHERE p.bimboID" + bimboIDcond
                + ") OR t.ID IN (SELECT b.adultoSMS FROM bimbi AS b WHERE b.adultoSMS IS NOT NULL AND b.ID" + bimboIDcond
                + ") OR t.ID IN (SELECT i1.adulto1ID FROM intestatari AS i1 WHERE i1.pagamentoID" + pagamentoIDcond
                + ") OR t.ID IN (SELECT i2.adulto2ID FROM intestatari AS i2 WHERE i2.adulto2ID IS NOT NULL AND i2.pagamentoID" + pagamentoIDcond
                + ") OR t.ID IN (SELECT c.sottoscrittoreID FROM contratti AS c WHERE c.ID" + contrattoIDcond
                + ") OR t.ID IN (SELECT c1.dfAdulto1 FROM contratti AS c1 WHERE c1.dfAdulto1 IS NOT NULL AND c1.ID" + contrattoIDcond
                + ") OR t.ID IN (SELECT c2.dfAdulto2 FROM contratti AS c2 WHERE c2.dfAdulto2 IS NOT NULL AND c2.ID" + contrattoIDcond
                + ") OR t.ID IN (SELECT pb1.inAdultoID FROM presenzeBimbi AS pb1 WHERE pb1.inAdultoID IS NOT NULL AND pb1.bimboID" + bimboIDcond
                + ") OR t.ID IN (SELECT pb2.outAdultoID FROM presenzeBimbi AS pb2 WHERE pb2.outAdultoID IS NOT NULL  AND pb2.bimboID" + bimboIDcond
                + ")) UNION (SELECT DISTINCT " + listaColonne + " FROM adulti AS t "
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "t.ID")
                + "WHERE "
                + SediUtils.queryCondition(false, true, sediTampone)
                + "(t.tipo!='Accompagnatore' AND t.bannato='0'))");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "adulti";
            dataSet_copia.Tables.Add(table);
            // Computed from the adults just copied; only the rfid query uses it.
            adultoIDcond = getCondizione_IN(table, "ID");

            // Copies the clientiFornitori referenced by the copied payment holders, contract
            // modules or contract services.
            cmd = new MySqlCommand("SELECT DISTINCT t.* FROM clientiFornitori AS t WHERE t.ID IN (SELECT i.clienteID FROM intestatari AS i WHERE i.pagamentoID" + pagamentoIDcond
                + ") OR t.ID IN (SELECT DISTINCT cm.clienteID FROM contrattiModuli AS cm WHERE cm.clienteID IS NOT NULL AND cm.contrattoID" + contrattoIDcond
                + ") OR t.ID IN (SELECT DISTINCT cs.clienteID FROM contrattiServizi AS cs WHERE cs.clienteID IS NOT NULL AND cs.contrattoID" + contrattoIDcond
                + ")");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "clientiFornitori";
            dataSet_copia.Tables.Add(table);

            // Presenze aperte del personale
            cmd = new MySqlCommand("SELECT DISTINCT t.* FROM presenzeDipendenti AS t "
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "t.adultoID")
                + "WHERE outData IS NULL AND DATE(t.inData)>=DATE_SUB(CURRENT_DATE, INTERVAL 1 DAY) AND ("
                + SediUtils.queryCondition(false, false, sediTampone)
                + " OR t.adultoID IN (SELECT a.ID FROM adulti AS a WHERE a.tipo!='Accompagnatore' AND a.bannato='0'))");
            // Copies open staff presences from yesterday on, either for the sede's adults or for
            // any adult who is not 'Accompagnatore' and not banned.
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "presenzeDipendenti";
            dataSet_copia.Tables.Add(table);

            // Copies child presences: the full history for children on a contract with a recharge
            // module, otherwise only from yesterday on.
            cmd = new MySqlCommand("SELECT DISTINCT t.* FROM presenzeBimbi AS t WHERE t.bimboID" + bimboIDcond
                + " AND ((t.bimboID IN (SELECT c.bimboID FROM contratti AS c JOIN contrattiModuli AS cm ON c.ID=cm.contrattoID JOIN moduli AS m ON (cm.moduloID=m.ID AND m.ricarica='1') WHERE c.ID" + contrattoIDcond
                + ")) OR (DATE(t.inData)>=DATE_SUB(CURRENT_DATE, INTERVAL 1 DAY)))");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "presenzeBimbi";
            dataSet_copia.Tables.Add(table);

            // Copies RFID rows that belong to an extracted child or an extracted adult.
            cmd = new MySqlCommand("SELECT DISTINCT t.* FROM rfid AS t WHERE t.bimboID" + bimboIDcond + " OR t.adultoID" + adultoIDcond);
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "rfid";
            dataSet_copia.Tables.Add(table);

            // Copies child records from the last seven days. The section records of the same
            // period are taken for all sections, without a filter.
            cmd = new MySqlCommand("SELECT t.* FROM schedeBimbi AS t WHERE DATE(t.data)>=DATE_SUB(CURRENT_DATE, INTERVAL 7 DAY) AND t.bimboID" + bimboIDcond);
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "schedeBimbi";
            dataSet_copia.Tables.Add(table);

            // Estrazione di tutti i dati di schede dell'ultima settimana
            cmd = new MySqlCommand("SELECT t.* FROM schedeSezioni AS t WHERE DATE(t.data)>=DATE_SUB(CURRENT_DATE, INTERVAL 7 DAY)");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "schedeSezioni";
            dataSet_copia.Tables.Add(table);

            // Sedi e ragioni sociali
            listaColonne = getListaColonne_SenzaBlob(dbPrincipale, "ragSociali", "t");
            // Company, sede, account and cost-centre tables are copied in full, with blobs
            // replaced by NULL in ragSociali and sedi.
            cmd = new MySqlCommand("SELECT " + listaColonne + " FROM ragSociali AS t");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "ragSociali";
            dataSet_copia.Tables.Add(table);

            listaColonne = getListaColonne_SenzaBlob(dbPrincipale, "sedi", "t");
            cmd = new MySqlCommand("SELECT " + listaColonne + " FROM sedi AS t");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "sedi";
            dataSet_copia.Tables.Add(table);

            cmd = new MySqlCommand("SELECT t.* FROM ragSocialiSedi AS t");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "ragSocialiSedi";
            dataSet_copia.Tables.Add(table);

            cmd = new MySqlCommand("SELECT t.* FROM conti AS t");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "conti";
            dataSet_copia.Tables.Add(table);

            cmd = new MySqlCommand("SELECT t.* FROM ragSocialiConti AS t");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "ragSocialiConti";
            dataSet_copia.Tables.Add(table);

            cmd = new MySqlCommand("SELECT t.* FROM centriCosto AS t");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "centriCosto";
            dataSet_copia.Tables.Add(table);

            cmd = new MySqlCommand("SELECT t.* FROM ragSocialiCentriCosto AS t");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "ragSocialiCentriCosto";
            dataSet_copia.Tables.Add(table);

            // Licenza
            cmd = new MySqlCommand("SELECT t.* FROM licenze AS t");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "licenze";
            dataSet_copia.Tables.Add(table);

            // Preferenze
            listaColonne = getListaColonne_SenzaBlob(dbPrincipale, "preferenze", "t");
            // The two excluded keys are not copied, so the buffer keeps its own rows for them;
            // inserimentoDati_dbTampone then sets SyncReqGlobalOff to 1 on the buffer.
            cmd = new MySqlCommand("SELECT " + listaColonne + " FROM preferenze AS t WHERE t.chiave != 'SyncReqGlobalOff' AND t.chiave != 'DatabaseTampone'");
            table = dbPrincipale.getResult(cmd).dataTable.Copy();
            table.TableName = "preferenze";
            dataSet_copia.Tables.Add(table);
            // Returns true once every table has been added to the DataSet.
            return true;
        }

        // Restituisce una stringa che corrisponde con le condizioni da porre dietro ad uno statement IN per selezionare le righe di una tabella ("=-1" se la tabella è vuota)
        private static String getCondizione_IN(DataTable dataTable, String campoRif)
        {
            // Values are concatenated exactly as they appear, without quotes, so campoRif must
            // hold numeric IDs for the result to be valid SQL.
            String query;
            if (dataTable.Rows.Count > 1)
            {
                query = " IN (";
                foreach (DataRow dr in dataTable.Rows)
                {
                    query += dr[campoRif].ToString() + ",";
                }
                // Removes the last comma, so " IN (4,7,9," becomes " IN (4,7,9)". A single row
                // gives "=5" and no rows give "=-1".
                query = query.Substring(0, query.Length - 1) + ")";
            }
            else if (dataTable.Rows.Count == 1)
                query = "=" + dataTable.Rows[0][campoRif].ToString();
            else
                query = "=-1";
            return query;
        }

        // Restituisce una stringa contenente la lista delle colonne della tabella passata (campi di tipo blob sono sostituiti con NULL)
        public static String getListaColonne_SenzaBlob(InfoNidoDB database, String nomeTabella, String alias)
        {
            // SHOW COLUMNS lists the fields in table order, with Field and Type columns. A table
            // name cannot be a parameter, so it is concatenated.
            MySqlCommand cmd = new MySqlCommand("SHOW COLUMNS FROM " + nomeTabella);
            DataTable table = database.getResult(cmd).dataTable;
            String lista = "";
            foreach (DataRow dr in table.Rows)
            {
                // Only the four blob types are replaced, matched on the full upper-cased type
                // text, and TEXT types are kept. For example, ID int, nome varchar(50) and foto
                // mediumblob with alias t give "t.ID,t.nome,NULL AS foto", with the same count and
                // order as SELECT t.*.
                if (dr["Type"].ToString().ToUpper() != "TINYBLOB" && dr["Type"].ToString().ToUpper() != "BLOB" && dr["Type"].ToString().ToUpper() != "MEDIUMBLOB" && dr["Type"].ToString().ToUpper() != "LONGBLOB")
                    lista += alias + "." + dr["Field"].ToString() + ",";
                else
                    lista += "NULL AS " + dr["Field"].ToString() + ",";
            }
            // A table with no columns in the result yields an empty string, and the caller's
            // SELECT would then have no column list.
            if (lista.Length > 0) // Elimino ultimo carattere ","
                lista = lista.Substring(0, lista.Length - 1);
            return lista;
        }

        // Inserisce i dati passati nel database passato, restituisce true se l'inserimento è riuscito, false altrimenti
        public static bool inserimentoDati_dbTampone(InfoNidoDB dbTampone, DataSet dataSet_copia)
        {
            // Loads the DataSet into the buffer inside one transaction, in this order: empty the
            // tables, disable key checks, insert every table, reset webSync, set SyncReqGlobalOff,
            // restore key checks, commit. Each earlier failure disconnects dbTampone and returns
            // false. A failed commit returns false but leaves the connection open.
            String msgStart = "INSERIMENTO DATI NEL DB TAMPONE: ";

            // Apertura transazione
            if (!dbTampone.TransactionCreate())
            {
                LogUtils.WriteLocal(msgStart + "Errore durante la creazione della transazione nel DB tampone.");
                dbTampone.Disconnect();
                return false;
            }

            // Svuotamento dbTampone + Disabilitazione foreign_key_checks
            if (!DBUtils.EmptyDatabase(dbTampone, InfoNidoDB.DatabaseType.TAMPONE))
            {
                // EmptyDatabase with TAMPONE keeps softwareInfo, syncInfo, dbUser and preferenze
                // and truncates the rest.
                LogUtils.WriteLocal(msgStart + "Errore durante lo svuotamento del DB tampone.");
                dbTampone.Disconnect();
                return false;
            }
            // Key checks must be switched off again because EmptyDatabase put back the previous
            // setting when it finished. The current value is saved again so it can be restored
            // below.
            MySqlCommand cmd = new MySqlCommand("SET @OLD_FOREIGN_KEY_CHECKS=@@FOREIGN_KEY_CHECKS, FOREIGN_KEY_CHECKS=0;");
            if (dbTampone.executeNonQueryAndGetErr(cmd) != null)
            {
                LogUtils.WriteLocal(msgStart + "Errore nella disabilitazione del controllo foreign-key nel DB tampone.");
                dbTampone.Disconnect();
                return false;
            }

            // Popolamento dbTampone
            foreach (DataTable table in dataSet_copia.Tables)
            {
                // Tables are inserted in DataSet order, not dependency order, which works only
                // because key checks are off at this point.
                if (!DBUtils.insertTableData(dbTampone, table))
                {
                    dbTampone.Disconnect();
                    return false;
                }
            }

            // Imposto webSync a 0
            cmd = new MySqlCommand("UPDATE presenzebimbi AS p SET p.webSync='0'");
            // webSync is reset to '0' on every copied child presence. restore reads only
            // webSync='1' rows, so it merges only the rows that get that flag on the buffer
            // afterwards.
            if (!dbTampone.update(cmd))
            {
                LogUtils.WriteLocal(msgStart + "Errore nell'impostazione di \"webSync\" a 0 nella tabella \"presenzeBimbi\" nel DB tampone.");
                dbTampone.Disconnect();
                return false;
            }

            // Preferenza SyncReqGlobalOff a 1
            cmd = new MySqlCommand("REPLACE INTO preferenze VALUES ('SyncReqGlobalOff','1',null,'ND')");
            // REPLACE with four positional values overwrites any existing SyncReqGlobalOff row.
            // The values must match the column count and order of preferenze.
            if (!dbTampone.insert(cmd))
            {
                LogUtils.WriteLocal(msgStart + "Errore nell'impostazione di \"SyncReqGlobalOff\" a 1 nella tabella \"Preferenze\" nel DB tampone.");
                dbTampone.Disconnect();
                return false;
            }

            // Ripristino foreign_key_checks
            cmd = new MySqlCommand("SET FOREIGN_KEY_CHECKS=@OLD_FOREIGN_KEY_CHECKS;");
            if (dbTampone.executeNonQueryAndGetErr(cmd) != null)
            {
                LogUtils.WriteLocal(msgStart + "Errore nel restore del controllo foreign-key nel DB tampone.");
                dbTampone.Disconnect();
                return false;
            }

            // The commit is the last step, and its result is the method's result.
            return dbTampone.TransactionCommit();
        }

        // Inserisce i dati di una tabella in un database // Restituisce true se riesce, false altrimenti
        private static bool insertTableData(InfoNidoDB database, DataTable dataTable)
        {
            // The log prefix names the target schema and host.
            String msgStart = "INSERIMENTO DATI NEL DB \"" + database.connectionParams.schema + "\" (host \"" + database.connectionParams.host + "\"): ";

            // Verifiche e condizioni di uscita
            String nomeTabella = dataTable.TableName;
            // A DataTable without a TableName cannot be mapped to a target table and is rejected.
            // An empty table succeeds without running any statement.
            if (nomeTabella == null || nomeTabella == "")
            {
                LogUtils.WriteLocal(msgStart + "Tabella dati senza nome.");
                return false;
            }
            if (dataTable == null || dataTable.Rows.Count == 0)
                return true;

            // Inserimenti
            MySqlCommand cmd = new MySqlCommand();
            // Builds one multi-row REPLACE for the whole table with no column list, so the
            // DataTable's columns must follow the target table's column order and count. REPLACE
            // deletes any existing row with the same primary or unique key and then inserts the
            // new one.
            String cmdString = "REPLACE INTO " + nomeTabella + " VALUES ";
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Riga
                cmdString += "(";
                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    // Colonna
                    String str = "?r" + i.ToString() + "c" + j.ToString();
                    // Each cell gets its own parameter named ?r<row>c<column>: 2 rows of 3 columns
                    // give "REPLACE INTO t VALUES (?r0c0,?r0c1,?r0c2),(?r1c0,?r1c1,?r1c2)".
                    cmdString += str + ",";
                    // Values are bound exactly as the DataRow holds them, so DBNull cells become
                    // SQL NULL.
                    cmd.Parameters.AddWithValue(str, dataTable.Rows[i][j]);
                }
                // Replaces the row's trailing comma with the closing bracket and adds a row
                // separator.
                cmdString = cmdString.Substring(0, cmdString.Length - 1) + "),";
            }

            // Drops the comma after the last row.
            cmdString = cmdString.Substring(0, cmdString.Length - 1);
            cmd.CommandText = cmdString;
            if (!database.insert(cmd))
            {
                LogUtils.WriteLocal(msgStart + "Errore nell'aggiornamento dei dati nella \"" + dataTable.TableName + "\" nel DB tampone.");
                return false;
            }

            return true;
        }

        // Preleva tutti i dati riguardanti il restore tra i due database e aggiorna il database principale, restituisce true se riesce, false altrimenti
        public static bool restore(InfoNidoDB dbPrincipale, InfoNidoDB dbTampone, decimal bloccoRicaricheMargin, decimal creditoResiduoMargin)
        {
            // Merges presences recorded on the buffer into the main database inside one
            // transaction on dbPrincipale. Children come first, with price, recharge and payment
            // recalculation, then card-service usage and selected licence rows, then staff
            // presences. The changes to dbPrincipale become final only at the TransactionCommit at
            // the end, while dbTampone is changed directly when short exits are cleared.
            String msgStart = "RESTORE PRESENZE BAMBINI NEL DB PRINCIPALE: ";

            // Apertura transazione
            if (!dbPrincipale.TransactionCreate())
            {
                LogUtils.WriteLocal(msgStart + "Errore durante la creazione della transazione (DB principale).");
                return false;
            }

            // Inizio: 'giornoDiPartenza'
            DateTime datetimeGiornoPartenza = DateTime.Now;
            // Defaults to today and is replaced below by the earliest day that has a webSync='1'
            // presence on the buffer.
            DateTime giornoPartenza = datetimeGiornoPartenza.Date;
            MySqlCommand cmd = new MySqlCommand("SELECT CAST(MIN(DATE(p.inData)) AS DATE) AS giornoPartenza FROM presenzeBimbi AS p WHERE webSync='1'");
            DataTable tableTampone = dbTampone.getResult(cmd).dataTable;
            // When the buffer has no webSync='1' presence, MIN returns NULL and the whole child
            // block, card services included, is skipped.
            if (tableTampone.Rows.Count == 1 && !tableTampone.Rows[0].IsNull("giornoPartenza"))
            {
                // Riferimenti
                datetimeGiornoPartenza = DateTime.Parse(tableTampone.Rows[0]["giornoPartenza"].ToString());
                giornoPartenza = datetimeGiornoPartenza.Date;
                // Loads every main presence from that day on. The rows are edited in this
                // DataTable and written back in one saveResult call, so resultPrincipale must stay
                // the same object until then.
                cmd = new MySqlCommand("SELECT * FROM presenzeBimbi AS p WHERE DATE(p.inData)>=DATE(?giornoPartenza)");
                cmd.Parameters.AddWithValue("?giornoPartenza", giornoPartenza);
                InfoNidoResult resultPrincipale = dbPrincipale.getResult(cmd);
                if (resultPrincipale.esito != InfoNidoResult.Esito.OK)
                {
                    LogUtils.WriteLocal(msgStart + "Errore durante l'estrazione delle registrazioni dei bambini (DB principale).");
                    return false;
                }
                DataTable tablePrincipale = resultPrincipale.dataTable;

                // Eliminazione uscite bimbi vicine all'entrata
                cmd = new MySqlCommand("UPDATE presenzeBimbi AS p SET p.outData=NULL, p.outAdultoID=NULL,  p.outDelegato=NULL, p.outManuale='0', p.prezzo=0.0, p.report=NULL WHERE p.webSync='1' AND p.outData IS NOT NULL AND TIMESTAMPDIFF(MINUTE, p.inData, p.outData)<=5");
                // Before the merge, buffer exits within five minutes of their entry are cleared,
                // together with pick-up data, price and report, which turns them back into open
                // entries. TIMESTAMPDIFF counts whole minutes, so in 08:00 and out 08:05:59
                // becomes an open 08:00 entry, while an exit at 08:06 stays.
                if (!dbTampone.update(cmd))
                {
                    LogUtils.WriteLocal(msgStart + "Errore durante l'eliminazione delle uscite prossime alle entrate (DB tampone).");
                    return false;
                }


                // Vari
                Dictionary<chiave, int> dictionaryNewOrModChild = new Dictionary<chiave, int>(); // <bimboID,dataInogno, iterazione>
                // Buffer presences are processed oldest first, so an earlier entry is merged
                // before a later entry of the same child can be matched against it.
                cmd = new MySqlCommand("SELECT * FROM presenzeBimbi AS p WHERE p.webSync='1' ORDER BY p.inData ASC");
                DataTable tableTamponeHelp = dbTampone.getResult(cmd).dataTable;
                foreach (DataRow drHelp in tableTamponeHelp.Rows)
                {
                    // Riferimenti
                    String bimboID = drHelp["bimboID"].ToString();
                    DateTime inData = (DateTime)drHelp["inData"];
                    // DataTable.Select date literals use #yyyy-MM-dd HH:mm:ss#. Seconds are kept
                    // and milliseconds dropped, so an exact match needs both sides stored to the
                    // whole second.
                    String stringinData_datetime = "#" + inData.Year.ToString("0000") + "-" + inData.Month.ToString("00") + "-" + inData.Day.ToString("00") + " " + inData.Hour.ToString("00") + ":" + inData.Minute.ToString("00") + ":" + inData.Second.ToString("00") + "#";
                    DateTime inDataDate = inData.Date;
                    // Midnight of the entry's day, used as the lower bound of the same-day search.
                    String stringinData_datetime_1c = "#" + inDataDate.Year.ToString("0000") + "-" + inDataDate.Month.ToString("00") + "-" + inDataDate.Day.ToString("00") + " " + inDataDate.Hour.ToString("00") + ":" + inDataDate.Minute.ToString("00") + ":" + inDataDate.Second.ToString("00") + "#";
                    // Lower bound of the near-time window, ten minutes before the entry; with an
                    // entry at 12:00 it is 11:50.
                    DateTime inData_prelievoh = inData.AddMinutes(-10);
                    String stringinData_datetime_prelievoh = "#" + inData_prelievoh.Year.ToString("0000") + "-" + inData_prelievoh.Month.ToString("00") + "-" + inData_prelievoh.Day.ToString("00") + " " + inData_prelievoh.Hour.ToString("00") + ":" + inData_prelievoh.Minute.ToString("00") + ":" + inData_prelievoh.Second.ToString("00") + "#";
                    // Upper bound of the near-time window, ten minutes after the entry; 12:10 for
                    // an entry at 12:00.
                    DateTime inData_succcessivaLow = inData.AddMinutes(10);
                    String stringinData_datetime_succcessivaLow = "#" + inData_succcessivaLow.Year.ToString("0000") + "-" + inData_succcessivaLow.Month.ToString("00") + "-" + inData_succcessivaLow.Day.ToString("00") + " " + inData_succcessivaLow.Hour.ToString("00") + ":" + inData_succcessivaLow.Minute.ToString("00") + ":" + inData_succcessivaLow.Second.ToString("00") + "#";
                    // Thirty minutes before the entry, 11:30 for 12:00, used as the latest start
                    // an earlier open main entry may have to be closed by this one.
                    DateTime inData_succcessivaHigh = inData.AddMinutes(-30);
                    String stringinData_datetime_succcessivaHigh = "#" + inData_succcessivaHigh.Year.ToString("0000") + "-" + inData_succcessivaHigh.Month.ToString("00") + "-" + inData_succcessivaHigh.Day.ToString("00") + " " + inData_succcessivaHigh.Hour.ToString("00") + ":" + inData_succcessivaHigh.Minute.ToString("00") + ":" + inData_succcessivaHigh.Second.ToString("00") + "#";

                    // Se entrata esiste -> modifica rispettiva entrata sul principale (non cambio orario entrata)
                    DataRow[] drsearchPrincipale = tablePrincipale.Select("bimboID=" + bimboID + " AND inData=" + stringinData_datetime);
                    // Case 1: the main database already has this exact entry (same child, same
                    // second). Every other field is copied from the buffer, the entry time stays,
                    // and webSync becomes '1'. bimboID is concatenated into the filter unquoted,
                    // so it must be numeric text.
                    if (drsearchPrincipale.Length > 0)
                    {
                        drsearchPrincipale[0]["inAdultoID"] = drHelp["inAdultoID"];
                        drsearchPrincipale[0]["inAccompagnatore"] = drHelp["inAccompagnatore"];
                        drsearchPrincipale[0]["outAdultoID"] = drHelp["outAdultoID"];
                        drsearchPrincipale[0]["outData"] = drHelp["outData"];
                        drsearchPrincipale[0]["outDelegato"] = drHelp["outDelegato"];
                        drsearchPrincipale[0]["inManuale"] = drHelp["inManuale"];
                        drsearchPrincipale[0]["outManuale"] = drHelp["outManuale"];
                        drsearchPrincipale[0]["sezioneID"] = drHelp["sezioneID"];
                        drsearchPrincipale[0]["gruppo"] = drHelp["gruppo"];
                        drsearchPrincipale[0]["prezzo"] = drHelp["prezzo"];
                        drsearchPrincipale[0]["report"] = drHelp["report"];
                        drsearchPrincipale[0]["webSync"] = "1";

                        // Calcolo bimbi con dati variati; al massimo cambiano due cose: bimboID-inData_datetime_1c, quindi uso chiave
                        chiave ch = new chiave(bimboID, inData.Date);
                        // Each touched child/day pair is stored once. The int value is unused; the
                        // dictionary serves as a set.
                        if (!dictionaryNewOrModChild.ContainsKey(ch))
                            dictionaryNewOrModChild.Add(ch, 1);
                        continue;
                    }
                    // Se uscita non esiste, ma entrata si -> inserire uscita o modificare se esiste diversa
                    else if (drHelp.IsNull("outData"))
                    {
                        // Se esiste un'uscita successiva faccio solo una update dell'entrata e setto ora di uscita a null
                        DataRow[] drsearchPrincipaleOut = tablePrincipale.Select("bimboID=" + bimboID + " AND outData=" + stringinData_datetime, "inData DESC");
                        // Case 2, open buffer entry: if a main row already closed at exactly this
                        // time, nothing changes.
                        if (drsearchPrincipaleOut.Length <= 0)
                        {
                            // Controllo se esiste un'entrata aperta entro 10 minuti dall'entrata corrente (es. ora inizio a 12:00 presa da prelievo da WEB alle 12:02)
                            DataRow[] drsearchPrincipaleOutPrelievoh = tablePrincipale.Select("bimboID=" + bimboID + " AND outData IS NULL AND inData<=" + stringinData_datetime_succcessivaLow + " AND inData>=" + stringinData_datetime_prelievoh, "inData DESC");
                            // Case 2a: an open main entry within ten minutes either side is taken
                            // as the same arrival. For example, with a main entry open at 12:00
                            // and a buffer entry at 12:02 (window 11:52 to 12:12), the main entry
                            // moves to 12:02, its price is reset to 0 and its report cleared. With
                            // several candidates, the latest one is edited.
                            if (drsearchPrincipaleOutPrelievoh.Length > 0)
                            {
                                drsearchPrincipaleOutPrelievoh[0]["inAdultoID"] = drHelp["inAdultoID"];
                                drsearchPrincipaleOutPrelievoh[0]["inAccompagnatore"] = drHelp["inAccompagnatore"];
                                drsearchPrincipaleOutPrelievoh[0]["inData"] = drHelp["inData"];
                                drsearchPrincipaleOutPrelievoh[0]["inManuale"] = drHelp["inManuale"];
                                drsearchPrincipaleOutPrelievoh[0]["sezioneID"] = drHelp["sezioneID"];
                                drsearchPrincipaleOutPrelievoh[0]["gruppo"] = drHelp["gruppo"];
                                drsearchPrincipaleOutPrelievoh[0]["prezzo"] = 0;
                                drsearchPrincipaleOutPrelievoh[0]["report"] = DBNull.Value;
                                drsearchPrincipaleOutPrelievoh[0]["webSync"] = "1";

                                // Calcolo bimbi con dati variati; al massimo cambiano due cose: bimboID-inData_datetime_1c, quindi uso chiave
                                chiave ch = new chiave(bimboID, inData.Date);
                                if (!dictionaryNewOrModChild.ContainsKey(ch))
                                    dictionaryNewOrModChild.Add(ch, 1);
                            }
                            else
                            {
                                // Controllo se esiste un'entrata aperta dello stesso giorno, almeno 30 minuti prima della registrazione corrente
                                DataRow[] drsearchPrincipaleOutSucc = tablePrincipale.Select("bimboID=" + bimboID + " AND outData IS NULL AND inData<=" + stringinData_datetime_succcessivaHigh + " AND inData>=" + stringinData_datetime_1c, "inData DESC");
                                // Case 2b: an open main entry on the same day that started at
                                // least 30 minutes earlier is closed, with this buffer entry as
                                // its exit. Main open at 08:00 and buffer entry at 12:00 (bound
                                // 11:30) give the 08:00 row an exit at 12:00, take its exit adult
                                // and flags from the buffer entry, and price the span 08:00 to
                                // 12:00. A gap between 10 and 30 minutes, such as 08:45 against
                                // 09:00, fits neither window and falls through to case 2c.
                                if (drsearchPrincipaleOutSucc.Length > 0)
                                {
                                    // Procedura restore: utilizzo la data di ingresso del bimbo sul tampone come uscita
                                    DocFiscaliUtils.TotPresenze totPresenze = DocFiscaliUtils.calcoloPrezzoPresenzaFromContratti(dbPrincipale, bimboID, DateTime.Parse(drsearchPrincipaleOutSucc[0]["inData"].ToString()), DateTime.Parse(drHelp["inData"].ToString()));
                                    drsearchPrincipaleOutSucc[0]["outAdultoID"] = drHelp["inAdultoID"];
                                    drsearchPrincipaleOutSucc[0]["outDelegato"] = drHelp["inAccompagnatore"];
                                    drsearchPrincipaleOutSucc[0]["outData"] = drHelp["inData"];
                                    drsearchPrincipaleOutSucc[0]["outManuale"] = drHelp["inManuale"];
                                    drsearchPrincipaleOutSucc[0]["sezioneID"] = drHelp["sezioneID"];
                                    drsearchPrincipaleOutSucc[0]["gruppo"] = drHelp["gruppo"];
                                    // prezzoTotale and reportString come from
                                    // DocFiscaliUtils.calcoloPrezzoPresenzaFromContratti run
                                    // against the main database. A null report is stored as
                                    // DBNull.
                                    drsearchPrincipaleOutSucc[0]["prezzo"] = totPresenze.prezzoTotale;
                                    drsearchPrincipaleOutSucc[0]["report"] = (object)totPresenze.reportString ?? DBNull.Value;
                                    drsearchPrincipaleOutSucc[0]["webSync"] = "1";

                                    // Calcolo bimbi con dati variati; al massimo cambiano due cose: bimboID-inData_datetime_1c, quindi uso chiave
                                    chiave ch = new chiave(bimboID, DateTime.Parse(drsearchPrincipaleOutSucc[0]["inData"].ToString()).Date);
                                    // Keyed by the day of the main entry, which equals the buffer
                                    // entry's day because the search starts at that day's
                                    // midnight.
                                    if (!dictionaryNewOrModChild.ContainsKey(ch))
                                        dictionaryNewOrModChild.Add(ch, 1);
                                }
                                // Se l'uscita non esiste per nulla
                                else
                                {
                                    // Case 2c: there is no related main row, so the open buffer
                                    // entry is added as a new presence.
                                    DataRow drInsData = tablePrincipale.NewRow();
                                    drInsData["bimboID"] = drHelp["bimboID"];
                                    drInsData["inAdultoID"] = drHelp["inAdultoID"];
                                    drInsData["inAccompagnatore"] = drHelp["inAccompagnatore"];
                                    drInsData["inData"] = drHelp["inData"];
                                    drInsData["outAdultoID"] = drHelp["outAdultoID"];
                                    drInsData["outData"] = drHelp["outData"];
                                    drInsData["outDelegato"] = drHelp["outDelegato"];
                                    drInsData["inManuale"] = drHelp["inManuale"];
                                    drInsData["outManuale"] = drHelp["outManuale"];
                                    drInsData["sezioneID"] = drHelp["sezioneID"];
                                    drInsData["gruppo"] = drHelp["gruppo"];
                                    drInsData["prezzo"] = drHelp["prezzo"];
                                    drInsData["report"] = drHelp["report"];
                                    drInsData["webSync"] = "1";
                                    tablePrincipale.Rows.Add(drInsData);

                                    // Calcolo bimbi con dati variati; al massimo cambiano due cose: bimboID-inData_datetime_1c, quindi uso chiave
                                    chiave ch = new chiave(bimboID, inData.Date);
                                    if (!dictionaryNewOrModChild.ContainsKey(ch))
                                        dictionaryNewOrModChild.Add(ch, 1);
                                }
                            }
                        }
                        continue;
                    }

                    // Entrata non presente sul principale e uscita valorizzata -> inserimento nuova presenza
                    DataRow drInsData2 = tablePrincipale.NewRow();
                    // Case 3: the buffer entry has an exit and no exact main match, so it is
                    // inserted as a new closed presence without looking for nearby open main
                    // entries.
                    drInsData2["bimboID"] = drHelp["bimboID"];
                    drInsData2["inAdultoID"] = drHelp["inAdultoID"];
                    drInsData2["inAccompagnatore"] = drHelp["inAccompagnatore"];
                    drInsData2["inData"] = drHelp["inData"];
                    drInsData2["outAdultoID"] = drHelp["outAdultoID"];
                    drInsData2["outData"] = drHelp["outData"];
                    drInsData2["outDelegato"] = drHelp["outDelegato"];
                    drInsData2["inManuale"] = drHelp["inManuale"];
                    drInsData2["outManuale"] = drHelp["outManuale"];
                    drInsData2["sezioneID"] = drHelp["sezioneID"];
                    drInsData2["gruppo"] = drHelp["gruppo"];
                    drInsData2["prezzo"] = drHelp["prezzo"];
                    drInsData2["report"] = drHelp["report"];
                    drInsData2["webSync"] = "1";
                    tablePrincipale.Rows.Add(drInsData2);

                    // Calcolo bimbi con dati variati; al massimo cambiano due cose: bimboID-inData_datetime_1c, quindi uso chiave
                    chiave ch2 = new chiave(bimboID, inData.Date);
                    if (!dictionaryNewOrModChild.ContainsKey(ch2))
                        dictionaryNewOrModChild.Add(ch2, 1);
                }

                // Salvataggio sul principale
                InfoNidoDB.SaveResultStatus saveResultStatus = dbPrincipale.saveResult(resultPrincipale);
                // NO_MODIFY counts as success; it covers the case where no row needed a change.
                if (saveResultStatus != InfoNidoDB.SaveResultStatus.OK && saveResultStatus != InfoNidoDB.SaveResultStatus.NO_MODIFY)
                {
                    LogUtils.WriteLocal(msgStart + "Errore nell'aggiornamento della tabella \"presenzeBimbi\" nel DB principale.");
                    return false;
                }

                // Formatto dictionaryNewOrModChild (<chiave,int> -> <bimboID,array<dataInogno>> )
                Dictionary<String, String> dictionaryChild = new Dictionary<String, String>();
                // Splits the touched pairs into distinct child IDs and distinct days, using a
                // String dictionary as a set of IDs.
                Dictionary<DateTime, DataTable> dictionaryServizive = new Dictionary<DateTime, DataTable>();
                foreach (chiave key in dictionaryNewOrModChild.Keys)
                {
                    if (!dictionaryChild.ContainsKey(key.bimboID))
                        dictionaryChild.Add(key.bimboID, key.bimboID);
                    if (!dictionaryServizive.ContainsKey(key.inData))
                        dictionaryServizive.Add(key.inData, null);
                }
                // arrayIDChild holds every touched child and is passed for every day, including
                // children touched only on another day.
                String[] arrayIDChild = new String[dictionaryChild.Keys.Count];
                dictionaryChild.Keys.CopyTo(arrayIDChild, 0);

                // Calcolo tutti servizi auto_erog
                foreach (DateTime date in new List<DateTime>(dictionaryServizive.Keys))
                {
                    // Auto-dispensed services are fetched once per day for all touched children
                    // and reused below for each child of that day. The key list is copied first so
                    // the values can be set during the loop.
                    dictionaryServizive[date] = BambiniUtils.GetServiziAutoErog(dbPrincipale, arrayIDChild, date);
                }

                // Elaborazione delle ricariche con autoErog e dei pagamenti per bambini nuovi/modificati
                foreach (chiave keyBimbo in dictionaryNewOrModChild.Keys)
                {
                    // For each touched child and day, the auto-dispensed recharges are refreshed
                    // first and the payment second, both on dbPrincipale and only after saveResult
                    // has written the presences.
                    BambiniUtils.RefreshServiziAutoErogPres(dbPrincipale, dictionaryServizive[keyBimbo.inData], keyBimbo.bimboID, keyBimbo.inData.Date, null, bloccoRicaricheMargin, creditoResiduoMargin);
                    PagamentiUtils.aggiornaInserisciPagamento(keyBimbo.bimboID, null, "ND", keyBimbo.inData, dbPrincipale);
                }


                // Tabella 'bimbiServizi' (ad-hoc sulle carte)

                cmd = new MySqlCommand("SELECT bs.* FROM bimbiServizi AS bs WHERE DATE(bs.data)>=DATE(?giornoPartenza) AND bs.servizioID IN (SELECT s.ID FROM servizi AS s WHERE s.autoErog='Card')");
                // Card-service usage recorded on the buffer from giornoPartenza on is copied to
                // the main database with REPLACE, which overwrites rows with the same key.
                cmd.Parameters.AddWithValue("?giornoPartenza", giornoPartenza);
                DataTable tableTamponeRic = dbTampone.getResult(cmd).dataTable;
                tableTamponeRic.TableName = "bimbiServizi";
                insertTableData(dbPrincipale, tableTamponeRic);
                // Then the payment for each copied card row is refreshed for its child, service
                // and day.
                foreach (DataRow dr in tableTamponeRic.Rows)
                {
                    String bimboID = dr["bimboID"].ToString();
                    String servizioID = dr["servizioID"].ToString();
                    DateTime dataRif = DateTime.Parse(dr["data"].ToString());
                    PagamentiUtils.aggiornaInserisciPagamento(bimboID, servizioID, null, dataRif.Date, dbPrincipale);
                }
            }


            // Tabella 'licenze' (solo View): solo licenze nuove o avviate sul tampone (startTot maggiore);
            // una licenza bloccata nel principale resta com'e'
            cmd = new MySqlCommand("SELECT l.* FROM licenze AS l WHERE SUBSTRING(l.seriale, 8, 2)='NV'");
            // Only buffer licence rows whose serial has that two-character value at positions 8
            // and 9 are considered.
            DataTable tableTamponeLic = dbTampone.getResult(cmd).dataTable;
            tableTamponeLic.TableName = "licenze";
            // Select() returns an array snapshot, so rows can be removed from the table while
            // looping over it.
            foreach (DataRow dr in tableTamponeLic.Select())
            {
                String seriale = dr["seriale"].ToString();
                int avviiPrincipale, avviiTampone;
                // A buffer row is dropped when the main database knows the serial and, there, the
                // serial is blocked, either start counter cannot be read, or the buffer's startTot
                // is not higher. For example, main 10 and buffer 12 keep the row, while buffer 10
                // drops it. A serial unknown to the main database is always kept.
                if (CodLicenzeUtils.getDatabaseSerialInfo(dbPrincipale, seriale, "codici", "seriale") != null
                    && (CodLicenzeUtils.getDatabaseSerialInfo(dbPrincipale, seriale, "stato", "blocco") != "0"
                    || !int.TryParse(CodLicenzeUtils.getDatabaseSerialInfo(dbPrincipale, seriale, "contatori", "startTot"), out avviiPrincipale)
                    || !int.TryParse(CodLicenzeUtils.getDatabaseSerialInfo(dbTampone, seriale, "contatori", "startTot"), out avviiTampone)
                    || avviiTampone <= avviiPrincipale))
                    tableTamponeLic.Rows.Remove(dr);
            }
            // The remaining rows replace the main licence rows that have the same key.
            insertTableData(dbPrincipale, tableTamponeLic);

            // Inizio: 'giornoDiPartenza' presenze adulti
            msgStart = "RESTORE PRESENZE DIPENDENTI NEL DB PRINCIPALE: ";
            datetimeGiornoPartenza = DateTime.Now;
            giornoPartenza = datetimeGiornoPartenza.Date;
            // Staff block: unlike the child block, there is no webSync filter, so every buffer
            // staff presence takes part, starting from the earliest buffer day.
            cmd = new MySqlCommand("SELECT CAST(MIN(DATE(p.inData)) AS DATE) AS giornoPartenza FROM presenzeDipendenti AS p");
            tableTampone = dbTampone.getResult(cmd).dataTable;
            if (tableTampone.Rows.Count == 1 && !tableTampone.Rows[0].IsNull("giornoPartenza"))
            {
                // Riferimenti
                datetimeGiornoPartenza = DateTime.Parse(tableTampone.Rows[0]["giornoPartenza"].ToString());
                giornoPartenza = datetimeGiornoPartenza.Date;
                cmd = new MySqlCommand("SELECT * FROM presenzeDipendenti AS p WHERE DATE(p.inData)>=DATE(?giornoPartenza)");
                cmd.Parameters.AddWithValue("?giornoPartenza", giornoPartenza);
                InfoNidoResult resultPrincipale = dbPrincipale.getResult(cmd);
                if (resultPrincipale.esito != InfoNidoResult.Esito.OK)
                {
                    LogUtils.WriteLocal(msgStart + "Errore durante l'estrazione delle registrazioni dei dipendenti (DB principale).");
                    return false;
                }
                DataTable tablePrincipale = resultPrincipale.dataTable;

                // Eliminazione uscite adulti vicine all'entrata
                cmd = new MySqlCommand("UPDATE presenzeDipendenti AS p SET p.outData=NULL, p.outManuale='0' WHERE p.outData IS NOT NULL AND TIMESTAMPDIFF(MINUTE, p.inData, p.outData)<=5");
                // Same five-minute rule as for children, applied to every buffer staff presence:
                // the exit and its manual flag are cleared.
                if (!dbTampone.update(cmd))
                {
                    LogUtils.WriteLocal(msgStart + "Errore durante l'eliminazione delle uscite prossime alle entrate nel DB tampone.");
                    return false;
                }

                // Vari
                cmd = new MySqlCommand("SELECT * FROM presenzeDipendenti AS p");
                // Rows are read without ORDER BY, so they are merged in whatever order the buffer
                // returns them.
                DataTable tableTamponeHelp = dbTampone.getResult(cmd).dataTable;
                foreach (DataRow drHelp in tableTamponeHelp.Rows)
                {
                    // Riferimenti
                    String adultoID = drHelp["adultoID"].ToString();
                    DateTime inData = (DateTime)drHelp["inData"];
                    String stringinData_datetime = "#" + inData.Year.ToString("0000") + "-" + inData.Month.ToString("00") + "-" + inData.Day.ToString("00") + " " + inData.Hour.ToString("00") + ":" + inData.Minute.ToString("00") + ":" + inData.Second.ToString("00") + "#";
                    DateTime inDataDate = inData.Date;
                    String stringinData_datetime_1c = "#" + inDataDate.Year.ToString("0000") + "-" + inDataDate.Month.ToString("00") + "-" + inDataDate.Day.ToString("00") + " " + inDataDate.Hour.ToString("00") + ":" + inDataDate.Minute.ToString("00") + ":" + inDataDate.Second.ToString("00") + "#";
                    DateTime inData_prelievoh = inData.AddMinutes(-10);
                    String stringinData_datetime_prelievoh = "#" + inData_prelievoh.Year.ToString("0000") + "-" + inData_prelievoh.Month.ToString("00") + "-" + inData_prelievoh.Day.ToString("00") + " " + inData_prelievoh.Hour.ToString("00") + ":" + inData_prelievoh.Minute.ToString("00") + ":" + inData_prelievoh.Second.ToString("00") + "#";
                    DateTime inData_succcessivaLow = inData.AddMinutes(10);
                    String stringinData_datetime_succcessivaLow = "#" + inData_succcessivaLow.Year.ToString("0000") + "-" + inData_succcessivaLow.Month.ToString("00") + "-" + inData_succcessivaLow.Day.ToString("00") + " " + inData_succcessivaLow.Hour.ToString("00") + ":" + inData_succcessivaLow.Minute.ToString("00") + ":" + inData_succcessivaLow.Second.ToString("00") + "#";
                    DateTime inData_succcessivaHigh = inData.AddMinutes(-30);
                    String stringinData_datetime_succcessivaHigh = "#" + inData_succcessivaHigh.Year.ToString("0000") + "-" + inData_succcessivaHigh.Month.ToString("00") + "-" + inData_succcessivaHigh.Day.ToString("00") + " " + inData_succcessivaHigh.Hour.ToString("00") + ":" + inData_succcessivaHigh.Minute.ToString("00") + ":" + inData_succcessivaHigh.Second.ToString("00") + "#";

                    // Se entrata esiste -> modifica rispettiva entrata sul principale (non cambio orario entrata)
                    DataRow[] drsearchPrincipale = tablePrincipale.Select("adultoID=" + adultoID + " AND inData=" + stringinData_datetime);
                    // Case 1, exact entry match: the exit is copied only when the buffer has one
                    // and its outManuale is "0"; otherwise the main row stays as it is.
                    if (drsearchPrincipale.Length > 0)
                    {
                        if (!drHelp.IsNull("outData"))
                        {
                            // Solo se uscita non inserita manualmente
                            if (drHelp["outManuale"].ToString() == "0")
                            {
                                drsearchPrincipale[0]["outData"] = drHelp["outData"];
                                drsearchPrincipale[0]["inManuale"] = drHelp["inManuale"];
                                drsearchPrincipale[0]["outManuale"] = drHelp["outManuale"];
                            }
                        }
                        continue;
                    }
                    // Se uscita non esiste, ma entrata si -> inserire uscita o modificare se esiste diversa
                    else if (drHelp.IsNull("outData")) // outData non impostata vuol dire presenza aperta (dipendente dentro)
                    {
                        // Se esiste un'uscita successiva faccio solo una update dell'entrata e setto ora di uscita a null
                        DataRow[] drsearchPrincipaleOut = tablePrincipale.Select("adultoID=" + adultoID + " AND outData=" + stringinData_datetime, "inData DESC");
                        // An open buffer entry that is not already the exit of a main row goes
                        // through the same 10-minute and 30-minute windows as for children.
                        if (drsearchPrincipaleOut.Length <= 0)
                        {
                            // Controllo se esiste un'entrata aperta entro 10 minuti dall'entrata corrente
                            DataRow[] drsearchPrincipaleOutSucc = tablePrincipale.Select("adultoID=" + adultoID + " AND outData IS NULL AND inData<=" + stringinData_datetime_succcessivaLow + " AND inData>=" + stringinData_datetime_prelievoh, "inData DESC");
                            // Within ten minutes, only the entry time and its manual flag are
                            // moved to the buffer's values.
                            if (drsearchPrincipaleOutSucc.Length > 0)
                            {
                                drsearchPrincipaleOutSucc[0]["inData"] = drHelp["inData"];
                                drsearchPrincipaleOutSucc[0]["inManuale"] = drHelp["inManuale"];
                            }
                            else
                            {
                                // Controllo se esiste un'entrata aperta dello stesso giorno, almeno 30 minuti prima della registrazione corrente
                                DataRow[] drsearchPrincipaleOutSucc2 = tablePrincipale.Select("adultoID=" + adultoID + " AND outData IS NULL AND inData<=" + stringinData_datetime_succcessivaHigh + " AND inData>=" + stringinData_datetime_1c, "inData DESC");
                                // For an entry at least 30 minutes earlier on the same day, the
                                // buffer entry becomes that main row's exit. No price is computed
                                // for staff.
                                if (drsearchPrincipaleOutSucc2.Length > 0)
                                {
                                    drsearchPrincipaleOutSucc2[0]["outData"] = drHelp["inData"];
                                    drsearchPrincipaleOutSucc2[0]["outManuale"] = drHelp["inManuale"];
                                }
                                else
                                {
                                    // Otherwise a new open presence is added with the buffer's
                                    // values.
                                    DataRow drInsData = tablePrincipale.NewRow();
                                    drInsData["adultoID"] = drHelp["adultoID"];
                                    drInsData["inData"] = drHelp["inData"];
                                    drInsData["outData"] = drHelp["outData"];
                                    drInsData["inManuale"] = drHelp["inManuale"];
                                    drInsData["outManuale"] = drHelp["outManuale"];
                                    tablePrincipale.Rows.Add(drInsData);
                                }
                            }
                        }
                        continue;
                    }

                    // A closed buffer entry without an exact match is inserted as a new presence.
                    DataRow drInsData2 = tablePrincipale.NewRow();
                    drInsData2["adultoID"] = drHelp["adultoID"];
                    drInsData2["inData"] = drHelp["inData"];
                    drInsData2["outData"] = drHelp["outData"];
                    drInsData2["inManuale"] = drHelp["inManuale"];
                    drInsData2["outManuale"] = drHelp["outManuale"];
                    tablePrincipale.Rows.Add(drInsData2);
                }

                // Salvataggio sul principale
                InfoNidoDB.SaveResultStatus saveResultStatus = dbPrincipale.saveResult(resultPrincipale);
                // A failed write returns false before the commit.
                if (saveResultStatus != InfoNidoDB.SaveResultStatus.OK && saveResultStatus != InfoNidoDB.SaveResultStatus.NO_MODIFY)
                {
                    LogUtils.WriteLocal(msgStart + "Errore nell'aggiornamento della tabella \"presenzeDipendenti\" nel DB principale.");
                    return false;
                }
            }

            // Commits the children, card services, licences and staff changes together.
            return dbPrincipale.TransactionCommit();
        }

        /// <summary>
        /// Value key for the set of child/day pairs that restore touches. Equality compares bimboID
        /// and inData exactly, so inData must be a plain date (restore passes .Date); otherwise the
        /// same day at different times would form separate keys.
        /// </summary>
        private struct chiave
        {
            public string bimboID;
            public DateTime inData;
            public chiave(string _bimboID, DateTime _inData)
            {
                bimboID = _bimboID;
                inData = _inData;
            }

            // Overload metodo Equals()
            public override bool Equals(object obj)
            {
                // Delegates to the == operator, so an object that is not a chiave returns false.
                return obj is chiave && this == (chiave)obj;
            }

            // Overload metodo GetHashCode()
            public override int GetHashCode()
            {
                // XOR of the two hashes. In restore, bimboID comes from ToString, so it is never
                // null there.
                return bimboID.GetHashCode() ^ inData.GetHashCode();
            }

            // Overload operatori eguaglianza e diversità
            public static bool operator ==(chiave x, chiave y)
            {
                return (x.bimboID == y.bimboID && x.inData == y.inData);
            }
            public static bool operator !=(chiave x, chiave y)
            {
                return !(x == y);
            }
        }

        // Sincronizza l'orario del PC locale a quello del Database Principale (solo se lo scarto supera 2 minuti)
        public static bool SincronizzaOrarioPC(InfoNidoDB dbPrincipale)
        {
            // Compares the server clock with the local clock and resets the PC only when they
            // differ by more than 120 seconds in either direction. For example, local 10:00:00 and
            // server 10:02:30 (150 s apart) triggers a change, while server 10:01:30 (90 s apart)
            // only writes a log line.
            String msgStart = "SYNC ORARIO: ";

            // Orario sistema
            DateTime ora_locale = DateTime.Now;

            // Orario server
            Object untyped_ora_server = dbPrincipale.getCurrentTime();
            if (untyped_ora_server == null)
            {
                LogUtils.WriteLocal(msgStart + "Non è stato possibile recuperare l'orario dal Database Principale.");
                return false;
            }
            // The method returns false, with a log line, when the server time cannot be read.
            DateTime ora_server = (DateTime)untyped_ora_server;

            // Se c'è uno scarto > 2 minuti reimposta ora
            if (ora_locale > ora_server && (ora_locale - ora_server).TotalSeconds > 120 || ora_locale <= ora_server && (ora_server - ora_locale).TotalSeconds > 120)
            {
                SystemTime st = new SystemTime();
                // SetSystemTime expects UTC. ToUniversalTime treats a value of unspecified kind as
                // local time, so the server value is read as being in the PC's time zone.
                DateTime ora_server_utc = ora_server.ToUniversalTime();
                st.Year = (ushort)ora_server_utc.Year;
                st.Month = (ushort)ora_server_utc.Month;
                st.Day = (ushort)ora_server_utc.Day;
                st.Hour = (ushort)ora_server_utc.Hour;
                st.Minute = (ushort)ora_server_utc.Minute;
                st.Second = (ushort)ora_server_utc.Second;
                st.Millisecond = (ushort)ora_server_utc.Millisecond;
                // DayOfWeek numbering matches Win32 (0 = Sunday); SetSystemTime ignores this field
                // when it sets the clock.
                st.DayOfWeek = (ushort)ora_server_utc.DayOfWeek;

                // Imposta ora sistema
                if (Win32SetSystemTime(ref st))
                {
                    // Logs the new time in local form and reports success.
                    LogUtils.WriteLocal(msgStart + "L'orario è stato sincronizzato correttamente. Nuovo orario " + ora_server.ToShortTimeString());
                    return true;
                }

                LogUtils.WriteLocal(msgStart + "Errore durante la sincronizzazione del nuovo orario nel PC locale.");
                return false;
            }

            // No change was needed, so both times are logged and true is returned.
            LogUtils.WriteLocal(msgStart + "Non è stato necessario sincronizzare l'orario. Ora sistema " + ora_locale.ToShortTimeString() + ", ora principale " + ora_server.ToShortTimeString());
            return true;
        }
    }
}
