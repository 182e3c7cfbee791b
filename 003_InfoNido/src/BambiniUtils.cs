/*
 * Static helpers for a children's attendance database over MySQL. They record a child's check-in
 * and check-out in presenzeBimbi and deliver services tied to presence or card swipes into
 * bimbiServizi. They also convert the XML text kept for contacts, family, vaccinations and
 * intolerances to and from DataSets, and build attendance, hours and delivery summaries. Every
 * statement runs through the InfoNidoDB instance passed in, and the current time comes from
 * database.getCurrentTime or SQL NOW()/CURRENT_DATE rather than the local clock.
 * RefreshServiziAutoErogPres and InsertServiziAutoErogCard expect a table shaped like the one
 * GetServiziAutoErog returns, and all section lookups for one date funnel through
 * getSezioneSottogruppoData.
 */
namespace InfoNido {
    using System;
    using System.Data;
    using MySql.Data.MySqlClient;
    using System.Windows.Forms;
    using System.IO;

    /// <summary>
    /// Funzioni accessorie
    /// </summary>
    public static class BambiniUtils {

        /// <summary>
        /// Inserisce una riga in presenzeBimbi, attaccando all'orario presente
        /// </summary>
        /// <param name="adultoID"> Id dell'adulto da inserire nella tabella. Se non si vuole inserire un'adulto passare NULL</param>
        /// <param name="bimboID"> Id del bimbo a cui attaccare riga </param>
        public static string[] registrazioneBimbo(InfoNidoDB database, string adultoID, string bimboID, string ingressoUscita) {

            //ingressoUscita [0] = usicta, [1] = entrata

            //  06/09/2010 - aggiornamento conteggio prezzo


            MySqlCommand cmd;

            // Returned as ris[1]. It becomes "1" only after a successful write when the child's
            // plan is "Anticipi-Ritardi" and the computed presence price is above zero; otherwise
            // it stays "0".
            string warning = "0";
            // Starts true so the contract check below always runs. It ends true only when that
            // check finds an "Anticipi-Ritardi" module.
            bool resultCompressione = true; //true == ok, false == errore

            DateTime now;
            // A null time aborts with null, the same value every other failure returns, so callers
            // cannot tell the causes apart.
            object currTime = database.getCurrentTime();
            if (currTime == null)
                return null;
            else
                now = (DateTime)currTime;

            //***************COMPRESSIONE***************
            if (resultCompressione) {
 
                //verifica se il piano di pagamento è anticipi-ritardi
                cmd = new MySqlCommand("SELECT m.tipo FROM contratti AS c " +
                                        "LEFT OUTER JOIN moduli AS m ON c.moduloID=m.ID " +
                                        "WHERE c.bimboID=?bimboID AND c.dataInizio<=?data AND c.dataFine>=?data");
                // Only a contract covering today's date counts (dataInizio <= today <= dataFine),
                // and only the first returned row is examined. With no contract, or a contract
                // whose LEFT JOIN finds no module, tipo is not "Anticipi-Ritardi" and the flag
                // turns false.
                cmd.Parameters.AddWithValue("?bimboID", bimboID);
                cmd.Parameters.AddWithValue("?data", now.Date);
                InfoNidoResult result = database.getResult(cmd);
                if (!(result.dataTable.Rows.Count > 0 && result.dataTable.Rows[0]["tipo"].ToString().CompareTo("Anticipi-Ritardi") == 0))
                    resultCompressione = false;

            }
            //***************COMPRESSIONE***************

            //INGRESSO
            if (ingressoUscita.CompareTo("1") == 0) {

                //controllo per il gruppo del bambino
                string[] sezioneGruppo = getSezioneSottogruppoCurrent(bimboID, database);
                // A child with no section valid on the server's current date cannot be checked in.
                // The section ID and group taken here are copied into the new presence row.
                if (sezioneGruppo == null)
                    return null;

                // Rejects a second check-in for the same child that carries exactly the same
                // inData timestamp.
                cmd = new MySqlCommand(@"SELECT * FROM presenzeBimbi WHERE inData=?inData AND bimboID=?bimboID");
                cmd.Parameters.AddWithValue("?inData", now);
                cmd.Parameters.AddWithValue("?bimboID", bimboID);
                InfoNidoResult result = database.getResult(cmd);
                if (result.dataTable.Rows.Count > 0)
                    return null;

                // The price is computed over a one-minute window starting now. It is used here
                // only for the warning test after the insert, because the stored price is written
                // at check-out.
                DocFiscaliUtils.TotPresenze totPres = DocFiscaliUtils.calcoloPrezzoPresenzaFromContratti(database, bimboID, now, now.AddMinutes(1));

                // Creates the open presence: outData is left empty for the exit branch to fill,
                // inManuale "0" marks a non-manual entry, and webSync is set to "1".
                cmd = new MySqlCommand(@"INSERT INTO presenzeBimbi(bimboID,
                                                                   inAdultoID,
                                                                   inData,
                                                                   inManuale,
                                                                   sezioneID,
                                                                   gruppo,
                                                                   webSync)
                                                            VALUES (?bimboID,
                                                                    ?inAdultoID,
                                                                    ?inData,
                                                                    ?inManuale,
                                                                    ?sezioneID,
                                                                    ?gruppo,
                                                                    ?webSync)");
                cmd.Parameters.AddWithValue("?bimboID", bimboID);
                // A null adultoID is stored as SQL NULL, leaving the entry without a linked adult.
                if (adultoID == null)
                    cmd.Parameters.AddWithValue("?inAdultoID", DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("?inAdultoID", adultoID);
                cmd.Parameters.AddWithValue("?inData", now);
                cmd.Parameters.AddWithValue("?inManuale", "0");
                // sezioneGruppo[1] can be null when the section row has no group, so the group
                // column may be written as NULL.
                cmd.Parameters.AddWithValue("?sezioneID", sezioneGruppo[0]);
                cmd.Parameters.AddWithValue("?gruppo", sezioneGruppo[1]);
                cmd.Parameters.AddWithValue("?prezzo", 0);
                cmd.Parameters.AddWithValue("?report", null);
                cmd.Parameters.AddWithValue("?webSync", "1");
                // A failed insert returns null and skips the warning; a successful one leaves
                // warning at "1" or "0".
                if (database.insert(cmd)) {
                    if (resultCompressione && totPres.prezzo > 0)
                        warning = "1";
                }
                else
                    return null;

 
            }


            //USCITA
            else {

                // Any ingressoUscita other than "1" lands in this exit branch.
                // DBUtils.GetBimboInDataPres supplies the inData of the presence to close, and
                // null means there is nothing to close.
                object oInDataPres = DBUtils.GetBimboInDataPres(bimboID, database);
                if (oInDataPres == null)
                    return null;

                DateTime inDataPres = (DateTime)oInDataPres;

                // The presence must be identified by exactly one row for this child and inData.
                // Zero or several matches abort, so the update below touches a single row.
                cmd = new MySqlCommand("SELECT * FROM presenzeBimbi WHERE bimboID=?bimboID AND inData=?inData");
                cmd.Parameters.AddWithValue("?bimboID", bimboID);
                cmd.Parameters.AddWithValue("?inData", inDataPres);
                InfoNidoResult result = database.getResult(cmd);
                if (result.dataTable.Rows.Count != 1)
                    return null;

                // When entry and exit fall in the same second, the exit is pushed one second
                // later. storicoPresenzeDT drops rows whose inData equals outData, so without this
                // a same-second in/out would disappear from the history, and the pricing interval
                // would be empty.
                if (inDataPres.CompareTo(now) == 0)
                    now = now.AddSeconds(1);

                // Prices the real stay, from the recorded entry to the exit time.
                DocFiscaliUtils.TotPresenze totPres = DocFiscaliUtils.calcoloPrezzoPresenzaFromContratti(database, bimboID, inDataPres, now);

                // The row from SELECT * is changed in memory and written back through saveResult,
                // so every column assigned here must exist in presenzeBimbi.
                result.dataTable.Rows[0]["outData"] = now;
                if (adultoID == null)
                    result.dataTable.Rows[0]["outAdultoID"] = DBNull.Value;
                else
                    result.dataTable.Rows[0]["outAdultoID"] = adultoID;
                result.dataTable.Rows[0]["outManuale"] = "0";
                // The stored amount is prezzoTotale, while the warning below tests totPres.prezzo.
                // A null reportString is saved as SQL NULL.
                result.dataTable.Rows[0]["prezzo"] = totPres.prezzoTotale;
                result.dataTable.Rows[0]["report"] = totPres.reportString == null ? DBNull.Value : (object)totPres.reportString;
                result.dataTable.Rows[0]["webSync"] = "1";
                if (database.saveResult(result) == InfoNidoDB.SaveResultStatus.OK) {
                    if (resultCompressione && totPres.prezzo > 0)
                        warning = "1";

                    // Runs only after a successful save. The service argument is null with "ND",
                    // and the date passed is the entry date inDataPres, so a stay that crosses
                    // midnight updates the payment for the day it began.
                    PagamentiUtils.aggiornaInserisciPagamento(bimboID, null, "ND", inDataPres, database);
                }
                else
                    return null;
                
            }

            // Formats the time that was actually stored, including the one-second bump. For
            // example, a now of 08:05:30 gives ris[0] = "08:05".
            string[] ris = new string[2];
            ris[0] = now.Hour.ToString("00") + ":" + now.Minute.ToString("00");
            ris[1] = warning;

            return ris;
        }

        /// <summary>
        /// DateTime.MinValue is the marker that makes the query below use the server's CURRENT_DATE
        /// instead of a given date.
        /// </summary>
        public static DataTable GetServiziAutoErog(InfoNidoDB database, string[] bimbiId) {

            return GetServiziAutoErog(database, bimbiId, DateTime.MinValue);
        }

        /// <summary>
        /// Returns one row per auto-delivered service in each listed child's active contracts.
        /// Every row carries the server's NOW() as currTime, which InsertServiziAutoErogCard later
        /// uses as its reference time.
        /// </summary>
        public static DataTable GetServiziAutoErog(InfoNidoDB database, string[] bimbiId, DateTime data) {

            //prendo stringa con i parametri di tutti gli id
            string listBimbiId = "";
            // Builds one named placeholder per id. For three ids the string becomes
            // ",?bimboId0,?bimboId1,?bimboId2", and the leading comma is then cut. An empty array
            // yields "NULL", so the query reads IN (NULL), matches nothing and returns an empty
            // table.
            for (int k = 0; k < bimbiId.Length; k++)
                listBimbiId += ",?bimboId" + k;
            if (listBimbiId.Length > 1)
                listBimbiId = listBimbiId.Substring(1);
            else
                listBimbiId = "NULL";

            // Pres services are kept regardless of time. Card services are kept only while the
            // server's CURRENT_TIME lies inside their timeAfter/timeBefore window, and that window
            // always uses the current time even when data is given. Only contract service links of
            // tipo PS or PR count, and the contract must cover the chosen day.
            MySqlCommand cmdContratto = new MySqlCommand(
                "SELECT NOW() AS currTime, " +
                       "c.bimboId, " +
                       "b.nome AS bimboNome, " +
                       "s.id, s.nome, s.ricarica, s.autoErog, s.inOutBlock, s.inOutType, s.timeAfter, s.timeBefore " +
                "FROM servizi s " +
                    "JOIN contrattiServizi cs ON s.id=cs.servizioId " +
                    "JOIN contratti c ON cs.contrattoId=c.id " +
                    "JOIN bimbi b ON b.id=c.bimboId " +
                "WHERE c.bimboId IN (" + listBimbiId + ") " +
                    "AND s.autoErog <> 'Off' " +
                    (data == DateTime.MinValue ? 
                        "AND c.dataInizio <= CURRENT_DATE AND c.dataFine >= CURRENT_DATE " : 
                        "AND c.dataInizio <= DATE(?data) AND c.dataFine >= DATE(?data) ") +
                    "AND (cs.tipo='PS' OR cs.tipo='PR') AND (s.autoErog='Pres' OR (s.autoErog='Card' AND NOT ((s.timeAfter IS NOT NULL AND s.timeAfter > CURRENT_TIME) OR (s.timeBefore IS NOT NULL AND s.timeBefore < CURRENT_TIME))))");
            for (int k = 0; k < bimbiId.Length; k++)
                cmdContratto.Parameters.AddWithValue("?bimboId" + k, bimbiId[k]);
            // ?data is added in both cases; the SQL text references it only when a date was given.
            cmdContratto.Parameters.AddWithValue("?data", data);
            InfoNidoResult resultContratto = database.getResult(cmdContratto);

            //azzero inOutBlock delle righe dei bimbi che hanno anche servizi con autoErog=Pres
            for (int i = resultContratto.dataTable.Rows.Count - 1; i >= 0; i--) {
                DataRow row = resultContratto.dataTable.Rows[i];
                if (row["inOutBlock"].ToString().CompareTo("0") != 0) {
                    foreach (DataRow r in resultContratto.dataTable.Rows) {
                        if (r["bimboId"].ToString().CompareTo(row["bimboId"].ToString()) == 0 && r["autoErog"].ToString().CompareTo("Pres") == 0) {
                            row["inOutBlock"] = "0";
                        }
                    }
                }
            }

            // The returned table still holds all children's rows; the Refresh and Insert methods
            // filter it again by bimboId and autoErog.
            return resultContratto.dataTable;
        }

        /// <summary>
        /// Returns two messages: [0] names the child in each sentence and [1] leaves the name out.
        /// The error sentence for a failed delivery is appended only to [1], and that sentence does
        /// include the child's name.
        /// </summary>
        public static string[] RefreshServiziAutoErogPres(InfoNidoDB database, DataTable servizi, string bimboId, DateTime data, 
            DataTable inOut, decimal bloccoRicaricaMargin, decimal saldoRicaricaMargin) {

            //true == servizio del bambino per quella giorno nell'orario giusto ed erogazione andata a buon fine.
            //false == servizio del bambino non erogato perché fuori dalle regole orarie, per errore db o erogazione andata a buon fine
            bool erog;

            //messaggio da restituire
            string[] message = { "", "" };

            MySqlCommand cmd;

            //credito attuale del servizio
            decimal[] crediti = { 0, 0 };

            // Works on a copy, so the row removals below leave the caller's table unchanged.
            servizi = servizi.Copy();

            //elimino record non necessari
            for (int i = servizi.Rows.Count - 1; i >= 0; i--) {
                // Keeps only Pres rows belonging to this child. Iterating backwards keeps the
                // indexes of rows not yet visited valid after RemoveAt; when nothing remains the
                // method returns two empty strings.
                if (servizi.Rows[i]["autoErog"].ToString().CompareTo("Pres") != 0 || servizi.Rows[i]["bimboId"].ToString().CompareTo(bimboId) != 0) {
                    servizi.Rows.RemoveAt(i);
                }
            }

            //se non ci sono servizi, ritorno
            if (servizi.Rows.Count <= 0)
                return new string[2] { "", "" };

            //prelevo dati ingresso/uscita del bambino dal nido se non li passo, nella stessa tabella che potrebbe essere modificata
            if (inOut == null) {

                // Without a caller-supplied inOut, the child's presences whose entry date equals
                // data are loaded from presenzeBimbi.
                cmd = new MySqlCommand("SELECT p.inData, p.outData FROM presenzeBimbi p WHERE DATE(p.inData)=?data AND p.bimboId=?bimboId");
                cmd.Parameters.AddWithValue("?data", data.Date);
                cmd.Parameters.AddWithValue("?bimboId", bimboId);
                InfoNidoResult resPresenze=database.getResult(cmd);

                // A caller-supplied inOut must have the same two DateTime columns, with
                // DateTime.MinValue and never DBNull in outData for an open stay, because the loop
                // below casts both values directly.
                inOut = new DataTable("inOut");
                inOut.Columns.Add(new DataColumn("inData", Type.GetType("System.DateTime")));
                inOut.Columns.Add(new DataColumn("outData", Type.GetType("System.DateTime")));

                // An open presence (no exit yet) gets outData = DateTime.MinValue, the marker the
                // loop tests to refuse exit-based services.
                foreach(DataRow row in resPresenze.dataTable.Rows)
                    inOut.Rows.Add((DateTime)row["inData"], row["outData"] is DBNull ? DateTime.MinValue : (DateTime)row["outData"]);
            }



            //verifico che l'entrata o l'uscita sia minore del timeAfter e maggiore del timeBefore corrispondente
            for (int j = 0; j < servizi.Rows.Count; j++) {

                //rimuove dal db tutte le erogazioni automatiche su pres del servizio attuale e bimbo attuale
                cmd = new MySqlCommand("DELETE FROM bimbiServizi WHERE bimboId=?bimboId AND servizioId=?servizioId AND data=?data");
                // Every bimbiServizi row for this child, service and date is deleted, and the
                // deliveries are then rebuilt from all of the day's presences, so calling again
                // for the same day recomputes the deliveries instead of piling them up. The
                // payment refresh after each service's pass runs even when nothing was delivered,
                // keeping payments in step with the deletion.
                cmd.Parameters.AddWithValue("?data", data.Date);
                cmd.Parameters.AddWithValue("?bimboId", bimboId);
                cmd.Parameters.AddWithValue("?servizioId", servizi.Rows[j]["id"].ToString());
                database.delete(cmd);

                //scorre gli ingressi/uscite del bimbo e inserisce le erogazioni
                foreach (DataRow inOutRow in inOut.Rows) {
                    DateTime entrata = (DateTime)inOutRow["inData"];
                    DateTime uscita = (DateTime)inOutRow["outData"];

                    erog = true; // assumo che si possa erogare, fino a prova contraria

                    //Se il servizio è in entrata imposto un controllo di orario con la data di entrata
                    if (servizi.Rows[j]["inOutType"].ToString().CompareTo("In") == 0) {
                        // For "In" services only the entry time is checked. timeAfter is compared
                        // to the exact second, while timeBefore is widened to second 59 of its
                        // minute. With timeAfter 07:30:00 and timeBefore 09:00, an entry at
                        // 07:29:59 is refused, 09:00:45 is accepted and 09:01:00 is refused.
                        if (!(servizi.Rows[j]["timeAfter"] is System.DBNull)) {
                            // The TIME value is read back as text and parsed, and only its hour,
                            // minute and second are kept; the date part comes from the entry
                            // itself.
                            DateTime timeAfter = new DateTime(entrata.Year, entrata.Month, entrata.Day, DateTime.Parse(servizi.Rows[j]["timeAfter"].ToString()).Hour, DateTime.Parse(servizi.Rows[j]["timeAfter"].ToString()).Minute, DateTime.Parse(servizi.Rows[j]["timeAfter"].ToString()).Second);
                            if (entrata.CompareTo(timeAfter) < 0)
                                erog = false;
                        }
                        if (!(servizi.Rows[j]["timeBefore"] is System.DBNull)) {
                            DateTime timeBefore = new DateTime(entrata.Year, entrata.Month, entrata.Day, DateTime.Parse(servizi.Rows[j]["timeBefore"].ToString()).Hour, DateTime.Parse(servizi.Rows[j]["timeBefore"].ToString()).Minute, 59);
                            if (entrata.CompareTo(timeBefore) > 0)
                                erog = false;
                        }
                    }
                    //Se il servizio è in uscita imposto un controllo di orario con la data di uscita
                    else if (uscita.CompareTo(DateTime.MinValue) != 0) {
                        // "Out" services apply the same window to the exit time, with the same
                        // second-59 widening on timeBefore.
                        if (servizi.Rows[j]["inOutType"].ToString().CompareTo("Out") == 0) {
                            if (!(servizi.Rows[j]["timeAfter"] is System.DBNull)) {
                                DateTime timeAfter = new DateTime(uscita.Year, uscita.Month, uscita.Day, DateTime.Parse(servizi.Rows[j]["timeAfter"].ToString()).Hour, DateTime.Parse(servizi.Rows[j]["timeAfter"].ToString()).Minute, DateTime.Parse(servizi.Rows[j]["timeAfter"].ToString()).Second);
                                if (uscita.CompareTo(timeAfter) < 0)
                                    erog = false;
                            }
                            if (!(servizi.Rows[j]["timeBefore"] is System.DBNull)) {
                                DateTime timeBefore = new DateTime(uscita.Year, uscita.Month, uscita.Day, DateTime.Parse(servizi.Rows[j]["timeBefore"].ToString()).Hour, DateTime.Parse(servizi.Rows[j]["timeBefore"].ToString()).Minute, 59);
                                if (uscita.CompareTo(timeBefore) > 0)
                                    erog = false;
                            }
                        }
                        // "Pres" services require the exit to be at or after timeAfter and the
                        // entry at or before timeBefore, so the child must have been present
                        // across the window. With timeAfter 14:00 and timeBefore 09:30, a stay
                        // from 08:50 to 16:10 is delivered, while one starting at 10:00 is not.
                        if (servizi.Rows[j]["inOutType"].ToString().CompareTo("Pres") == 0) {
                            if (!(servizi.Rows[j]["timeAfter"] is System.DBNull)) {
                                DateTime timeAfter = new DateTime(uscita.Year, uscita.Month, uscita.Day, DateTime.Parse(servizi.Rows[j]["timeAfter"].ToString()).Hour, DateTime.Parse(servizi.Rows[j]["timeAfter"].ToString()).Minute, DateTime.Parse(servizi.Rows[j]["timeAfter"].ToString()).Second);
                                if (uscita.CompareTo(timeAfter) < 0)
                                    erog = false;
                            }
                            if (!(servizi.Rows[j]["timeBefore"] is System.DBNull)) {
                                DateTime timeBefore = new DateTime(uscita.Year, uscita.Month, uscita.Day, DateTime.Parse(servizi.Rows[j]["timeBefore"].ToString()).Hour, DateTime.Parse(servizi.Rows[j]["timeBefore"].ToString()).Minute, 59);
                                if (entrata.CompareTo(timeBefore) > 0)
                                    erog = false;
                            }
                        }
                    }
                    //se il bimbo non ha uscite non posso erogare servizi legati all'uscita.
                    else
                        erog = false;

                    //inserire erogazioni
                    if (erog) {
                        //controllo credito e blocco ricarica
                        if (servizi.Rows[j]["ricarica"].ToString().CompareTo("1") == 0 && bloccoRicaricaMargin >= 0) {
                            // The check runs only for rechargeable services (ricarica "1"), and a
                            // negative bloccoRicaricaMargin turns it off. Delivery is blocked when
                            // the balance minus the margin is zero or less. For example, a balance
                            // of 5 with a margin of 5 gives 0 and is blocked, while a balance of
                            // 5.01 passes.
                            crediti[0] = RicaricheUtils.getSaldoServizio(bimboId, servizi.Rows[j]["id"].ToString(), false, data, database);
                            if (crediti[0] - bloccoRicaricaMargin <= 0) {
                                message = new string[2] { message[0] + "Il servizio " + servizi.Rows[j]["nome"].ToString() + " di " + servizi.Rows[j]["bimboNome"].ToString() + " non è stato erogato, perché il credito è esaurito. ", 
                                                          message[1] + "Il servizio " + servizi.Rows[j]["nome"].ToString() + " non è stato erogato, perché il credito è esaurito. " };
                                erog = false; // blocco l'erogazione del servizio ricaricabile
                            }
                        }

                        if (erog) { //se non ci sono blocchi
                            // The delivery is dated with the presence's entry timestamp, whereas
                            // the card path passes only the date.
                            if (ServiziUtils.addErogazioneServizio(servizi.Rows[j]["bimboId"].ToString(), servizi.Rows[j]["id"].ToString(), entrata, database)) {
                                message = new string[2] { message[0] + "Erogazione del servizio " + servizi.Rows[j]["nome"].ToString() + " di " + servizi.Rows[j]["bimboNome"].ToString() + " effettuata. ", 
                                                          message[1] + "Erogazione del servizio " + servizi.Rows[j]["nome"].ToString() + " effettuata. " };
                            }
                            else {
                                // A failed delivery still continues to the residual-credit message
                                // and to the payment refresh.
                                message[1] = message[1] + "Erogazione del servizio " + servizi.Rows[j]["nome"].ToString() + " di " + servizi.Rows[j]["bimboNome"].ToString() + " non effettuata a causa di un errore. ";
                            }

                            //se il servizio è ricaricabile
                            if (servizi.Rows[j]["ricarica"].ToString().CompareTo("1") == 0 && saldoRicaricaMargin >= 0) {
                                // The balance is read again after the delivery. crediti[0] decides
                                // whether to warn, and crediti[1] is the figure shown. The line is
                                // added only when crediti[0] is below saldoRicaricaMargin and is
                                // not decimal.MaxValue, and a negative margin skips this step.
                                crediti = RicaricheUtils.getSaldoServizio_Array(bimboId, servizi.Rows[j]["id"].ToString(), true, null, data, database);
                                if (crediti[0] < decimal.MaxValue && crediti[0] < saldoRicaricaMargin) {
                                    message[0] += "Credito residuo Euro " + crediti[1].ToString() + ". ";
                                    message[1] += "Credito residuo Euro " + crediti[1].ToString() + ". ";
                                }
                            }
                        }
                    }
                }

                //aggiorno tabella pagamenti
                PagamentiUtils.aggiornaInserisciPagamento(servizi.Rows[j]["bimboId"].ToString(), servizi.Rows[j]["id"].ToString(), null, data, database);
            }

            // Both strings stay empty when nothing was delivered, blocked or failed.
            return message;
        }

        //inserisce se serve per ogni bambino l'erogazione dei servizi card passati, se servizioId è null inserisce tutti i servizi da erogare per il bambino
        //restituisce messaggio da mostrare all'utente
        public static string InsertServiziAutoErogCard(InfoNidoDB database, DataTable servizi, string bimboId, string servizioId, decimal bloccoRicaricaMargin, decimal saldoRicaricaMargin) {

            // Recomputed for every service row before any delivery attempt.
            bool erog;

            string message = "";

            decimal[] crediti = {0,0};

            // Copied so the caller's table keeps all its rows.
            servizi = servizi.Copy();

            //elimino record non necessari
            for (int i = servizi.Rows.Count - 1; i >= 0; i--) {
                // Keeps only Card rows for this child. The continue matters: after RemoveAt(i),
                // index i refers to a different row, or is past the end, so the servizioId test
                // must not run on it.
                if (servizi.Rows[i]["autoErog"].ToString().CompareTo("Card") != 0 || servizi.Rows[i]["bimboId"].ToString().CompareTo(bimboId) != 0) {
                    servizi.Rows.RemoveAt(i);
                    continue;
                }
                // A non-null servizioId narrows the work to that one service; null processes every
                // Card service the child has.
                if (servizioId != null && servizi.Rows[i]["id"].ToString().CompareTo(servizioId) != 0) {
                    servizi.Rows.RemoveAt(i);
                    continue;
                }
            }

            //se non ci sono servizi, ritorno
            if (servizi.Rows.Count <= 0)
                return "";

            // The reference time is the NOW() captured when GetServiziAutoErog ran, not the moment
            // of this call. The table must therefore come from that query, and it must hold at
            // least one row, which the empty check above guarantees.
            DateTime currentTime=(DateTime)servizi.Rows[0]["currTime"];


            // Unlike the Pres path, nothing is deleted first; each qualifying service gets one new
            // delivery attempt per call.
            for(int i=0; i<servizi.Rows.Count; i++) {

                erog = true; // assumo che si possa erogare, fino a prova contraria
                if (!(servizi.Rows[i]["timeAfter"] is System.DBNull)) {
                    // The window is re-checked against currentTime: timeAfter to the exact second,
                    // timeBefore widened to second 59 of its minute, both on the reference day.
                    DateTime timeAfter = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, DateTime.Parse(servizi.Rows[i]["timeAfter"].ToString()).Hour, DateTime.Parse(servizi.Rows[i]["timeAfter"].ToString()).Minute, DateTime.Parse(servizi.Rows[i]["timeAfter"].ToString()).Second);
                    if (currentTime.CompareTo(timeAfter) < 0)
                        erog = false;
                }
                if (!(servizi.Rows[i]["timeBefore"] is System.DBNull)) {
                    DateTime timeBefore = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, DateTime.Parse(servizi.Rows[i]["timeBefore"].ToString()).Hour, DateTime.Parse(servizi.Rows[i]["timeBefore"].ToString()).Minute, 59);
                    if (currentTime.CompareTo(timeBefore) > 0)
                        erog = false;
                }

                //inserire erogazioni
                if (erog) {
                    //ricarica, controllo credito e blocco
                    if (servizi.Rows[i]["ricarica"].ToString().CompareTo("1") == 0 && bloccoRicaricaMargin >= 0) {
                        // Same credit rule as the Pres path, evaluated for the reference day. A
                        // negative bloccoRicaricaMargin disables it.
                        crediti[0] = RicaricheUtils.getSaldoServizio(bimboId, servizi.Rows[i]["id"].ToString(), false, currentTime.Date, database);
                        if (crediti[0] - bloccoRicaricaMargin <= 0) {
                            message = message + "Il servizio " + servizi.Rows[i]["nome"].ToString() + " non è stato erogato, perché il credito è esaurito. ";
                            erog = false; // blocco l'erogazione del servizio ricaricabile
                        }
                    }

                    if (erog) {
                        //aggiungo le corrispondenti righe in bimbiServizi e aggiorno la tabella pagamenti
                        if (ServiziUtils.addErogazioneServizio(servizi.Rows[i]["bimboId"].ToString(), servizi.Rows[i]["id"].ToString(), currentTime.Date, database)) {
                            message = message + "Erogazione del servizio " + servizi.Rows[i]["nome"].ToString() + " effettuata. ";
                        }
                        else {
                            message = message + "Erogazione del servizio " + servizi.Rows[i]["nome"].ToString() + " non effettuata a causa di un errore. ";
                        }

                        //se il servizio è ricaricabile
                        if (servizi.Rows[i]["ricarica"].ToString().CompareTo("1") == 0 && saldoRicaricaMargin >= 0) {
                            // After a delivery attempt the balance is re-read, and crediti[1] is
                            // reported when crediti[0] falls under saldoRicaricaMargin and is not
                            // decimal.MaxValue.
                            crediti = RicaricheUtils.getSaldoServizio_Array(bimboId, servizi.Rows[i]["id"].ToString(), true, null, currentTime.Date, database);
                            if (crediti[0] < decimal.MaxValue && crediti[0] < saldoRicaricaMargin){
                                message += "Credito residuo Euro " + crediti[1].ToString() + ". ";
                            }
                        }
                    }

                }

                //aggiorno tabella pagamenti
                PagamentiUtils.aggiornaInserisciPagamento(bimboId, servizi.Rows[i]["id"].ToString(), null, currentTime.Date, database);

            }

            // Returns one string, naming each service but not the child; it is empty when there
            // were no matching rows.
            return message;

        }

        //restituisce un dataSet di recapiti
        public static DataSet recapitiToDataSet(string recapiti, InfoNidoDB database) {

            // The XML schema is inferred from the text itself, and an empty string leaves the
            // DataSet with no tables until the steps below add them.
            DataSet nucleoFam = new DataSet();
            // Only non-empty text is parsed.
            if (!(recapiti is System.DBNull) && recapiti.Length > 0) {
                StringReader aStrReader = new StringReader(recapiti);
                nucleoFam.ReadXml(aStrReader, XmlReadMode.InferSchema);
                aStrReader.Close();
            }

            nucleoFam.DataSetName = "recapiti";

            // Whatever the input, the result always has table "elenco" with columns adultoID,
            // tipo, Riferimento and Recapito, so callers can index them directly.
            if (!nucleoFam.Tables.Contains("elenco"))
                nucleoFam.Tables.Add("elenco");

            if (!nucleoFam.Tables["elenco"].Columns.Contains("adultoID"))
                nucleoFam.Tables["elenco"].Columns.Add("adultoID");
            if (!nucleoFam.Tables["elenco"].Columns.Contains("tipo"))
                nucleoFam.Tables["elenco"].Columns.Add("tipo");
            if (!nucleoFam.Tables["elenco"].Columns.Contains("Riferimento"))
                nucleoFam.Tables["elenco"].Columns.Add("Riferimento");
            if (!nucleoFam.Tables["elenco"].Columns.Contains("Recapito"))
                nucleoFam.Tables["elenco"].Columns.Add("Recapito");

            // Walks the rows backwards because a row can be deleted inside the loop.
            for (int i = nucleoFam.Tables["elenco"].Rows.Count - 1; i >= 0; i--) {

                //leggo i nuovi dati dal db se ho un id_adulto
                DataRow nucleoFamRow = nucleoFam.Tables["elenco"].Rows[i];
                // Only rows linked to an adult are refreshed from the database; free-text rows
                // keep their stored Recapito.
                if (nucleoFamRow["adultoID"] != null && nucleoFamRow["adultoID"].ToString().Length > 0) { 
                    // tipo names the adulti column to read, so a tipo of X reads column X of that
                    // adult. Any backtick in the value is doubled so the whole value stays one
                    // quoted column name.
                    MySqlCommand cmd = new MySqlCommand("SELECT `" + nucleoFamRow["tipo"].ToString().Replace("`", "``") + "` FROM adulti WHERE ID=?adultoID");
                    cmd.Parameters.AddWithValue("?adultoID", nucleoFamRow["adultoID"].ToString());
                    InfoNidoResult result = database.getResult(cmd);

                    // One matching adult gives either the stored value or "Non inserito" when the
                    // value is empty.
                    if (result.dataTable.Rows.Count == 1) {
                        if (result.dataTable.Rows[0][nucleoFamRow["tipo"].ToString()] != null && result.dataTable.Rows[0][nucleoFamRow["tipo"].ToString()].ToString().Length > 0)
                            nucleoFamRow["Recapito"] = result.dataTable.Rows[0][nucleoFamRow["tipo"].ToString()].ToString();
                        else
                            nucleoFamRow["Recapito"] = "Non inserito";
                    }
                    else { //se non esiste più l'adulto elimino la riga
                        // A linked adult that no longer exists removes the contact row from the
                        // result.
                        nucleoFamRow.Delete();
                    }
                }
            }

            // The DataSet is named "recapiti", the same name moduleToRecapiti writes, so the two
            // round-trip.
            return nucleoFam;
        }

        /// <summary>
        /// Builds "Riferimento: Recapito" entries joined by ", ", leaving out the colon part when
        /// Recapito is empty. Rows (Mamma, 333) and (Nonno, "") give "Mamma: 333, Nonno".
        /// </summary>
        public static string recapitiToStringInLine(string recapiti, InfoNidoDB database) {

            DataSet nucleoFam = recapitiToDataSet(recapiti, database);

            string strReturn = "";
            for (int i = 0; i < nucleoFam.Tables["elenco"].Rows.Count; i++) {
                strReturn += nucleoFam.Tables["elenco"].Rows[i]["Riferimento"];
                // Recapito is cast to string, so every row reaching here needs a string value in
                // that column.
                if (((string)nucleoFam.Tables["elenco"].Rows[i]["Recapito"]).Length > 0)
                    strReturn += ": " + nucleoFam.Tables["elenco"].Rows[i]["Recapito"] + ", ";
                else
                    strReturn += ", ";
            }

            // Cuts the trailing ", " added after the last entry; an empty list returns "".
            if (nucleoFam.Tables["elenco"].Rows.Count > 0 && strReturn.Length >= 2)
                return strReturn.Substring(0, strReturn.Length - 2);

            return strReturn;
        }

        public static string recapitiToStringMultiLine(string recapiti, InfoNidoDB database) {

            // Each ", " becomes a line break, including any ", " that sits inside a Riferimento or
            // Recapito value.
            return recapitiToStringInLine(recapiti, database).Replace(", ", "\r\n");
        }

        /// <summary>
        /// Writes a contacts grid back as XML in the shape recapitiToDataSet reads: DataSet
        /// "recapiti" containing table "elenco".
        /// </summary>
        public static string moduleToRecapiti(DataTable elenco) {

            // A DataTable can belong to only one DataSet, and the rename below must not touch the
            // caller's table, so a copy is used.
            DataTable elencoClone = elenco.Copy();
            DataSet nucleoFam = new DataSet();
            nucleoFam.DataSetName = "recapiti";
            elencoClone.TableName = "elenco";
            nucleoFam.Tables.Add(elencoClone);

            System.IO.StringWriter strWriter = new System.IO.StringWriter();
            nucleoFam.WriteXml(strWriter);
            string strXml = strWriter.ToString();
            strWriter.Close();

            return strXml;
        }

        /// <summary>
        /// Merges two sources into table "elenco": parents linked in the database, listed by tipo
        /// in table "db", and manually typed relatives in table "man". Database rows come first
        /// (Padre, then Madre), followed by the manual ones.
        /// </summary>
        public static DataSet nucleoFamToDataSet(InfoNidoDB database, string bimboID, string nucleo) {

            // Empty text leaves an empty DataSet, which the steps below fill with the expected
            // tables and columns.
            DataSet nucleoFam = new DataSet();
            if (!(nucleo is System.DBNull) && nucleo.Length > 0) {
                StringReader aStrReader = new StringReader(nucleo);
                nucleoFam.ReadXml(aStrReader, XmlReadMode.InferSchema);
            }

            nucleoFam.DataSetName = "nucleoFam";

            // Guarantees table "db" with column tipo and table "man" with the six relative
            // columns, even for empty or partial XML.
            if (!nucleoFam.Tables.Contains("db"))
                nucleoFam.Tables.Add("db");
            if (!nucleoFam.Tables["db"].Columns.Contains("tipo"))
                nucleoFam.Tables["db"].Columns.Add("tipo");

            if (!nucleoFam.Tables.Contains("man"))
                nucleoFam.Tables.Add("man");
            if (!nucleoFam.Tables["man"].Columns.Contains("Parentela"))
                nucleoFam.Tables["man"].Columns.Add("Parentela");
            if (!nucleoFam.Tables["man"].Columns.Contains("Nome"))
                nucleoFam.Tables["man"].Columns.Add("Nome");
            if (!nucleoFam.Tables["man"].Columns.Contains("Cognome"))
                nucleoFam.Tables["man"].Columns.Add("Cognome");
            if (!nucleoFam.Tables["man"].Columns.Contains("dataNascita"))
                nucleoFam.Tables["man"].Columns.Add("dataNascita");
            if (!nucleoFam.Tables["man"].Columns.Contains("cittaNascita"))
                nucleoFam.Tables["man"].Columns.Add("cittaNascita");
            if (!nucleoFam.Tables["man"].Columns.Contains("codFiscale"))
                nucleoFam.Tables["man"].Columns.Add("codFiscale");

            //Creo elenco clonando man
            DataTable man = nucleoFam.Tables["man"].Clone();
            // elenco copies man's columns, so both tables share one layout and the renames at the
            // end apply to both alike.
            man.TableName = "elenco";
            nucleoFam.Tables.Add(man);

            //inserisco i dati dal db
            MySqlCommand cmd;
            InfoNidoResult result;

            // The flags become true if any db row names that parent; repeated entries still
            // produce only one lookup each.
            bool contieneP = false;
            bool contieneM = false;

            for (int i = 0; i < nucleoFam.Tables["db"].Rows.Count; i++)
                if (((string)nucleoFam.Tables["db"].Rows[i]["tipo"]).CompareTo("Padre") == 0)
                    contieneP = true;
            for (int i = 0; i < nucleoFam.Tables["db"].Rows.Count; i++)
                if (((string)nucleoFam.Tables["db"].Rows[i]["tipo"]).CompareTo("Madre") == 0)
                    contieneM = true;

            // Only the first parentele row of tipo "Padre" for this child is used.
            if (contieneP) {
                cmd = new MySqlCommand("SELECT a.nome, a.cognome, a.dataNascita, a.cittaNascita, a.codFiscale FROM parentele AS p LEFT OUTER JOIN adulti AS a ON p.adultoID=a.ID WHERE p.bimboID=?bid AND p.tipo=?ptipo");
                cmd.Parameters.AddWithValue("?bid", bimboID);
                cmd.Parameters.AddWithValue("?ptipo", "Padre");
                result = database.getResult(cmd);
                if (result.dataTable.Rows.Count > 0) {
                    DataRow dr = nucleoFam.Tables["elenco"].NewRow();
                    dr["Parentela"] = "Padre";
                    dr["Nome"] = result.dataTable.Rows[0]["nome"].ToString();
                    dr["Cognome"] = result.dataTable.Rows[0]["cognome"].ToString();
                    // The birth date is cast to DateTime and rendered as a short date in the
                    // current culture, so the adult row must hold a date value.
                    dr["dataNascita"] = ((DateTime)result.dataTable.Rows[0]["dataNascita"]).ToShortDateString();
                    dr["cittaNascita"] = result.dataTable.Rows[0]["cittaNascita"].ToString();
                    // A null tax code leaves the cell empty instead of writing text.
                    if (!result.dataTable.Rows[0].IsNull("codFiscale"))
                        dr["codFiscale"] = result.dataTable.Rows[0]["codFiscale"].ToString();
                    nucleoFam.Tables["elenco"].Rows.Add(dr);
                }



            }
            // Same lookup as for Padre, for the first "Madre" relationship.
            if(contieneM) {
                cmd = new MySqlCommand("SELECT a.nome, a.cognome, a.dataNascita, a.cittaNascita, a.codFiscale FROM parentele AS p LEFT OUTER JOIN adulti AS a ON p.adultoID=a.ID WHERE p.bimboID=?bid AND p.tipo=?ptipo");
                cmd.Parameters.AddWithValue("?bid", bimboID);
                cmd.Parameters.AddWithValue("?ptipo", "Madre");
                result = database.getResult(cmd);
                if (result.dataTable.Rows.Count > 0) {
                    DataRow dr = nucleoFam.Tables["elenco"].NewRow();
                    dr["Parentela"] = "Madre";
                    dr["Nome"] = result.dataTable.Rows[0]["nome"].ToString();
                    dr["Cognome"] = result.dataTable.Rows[0]["cognome"].ToString();
                    dr["dataNascita"] = ((DateTime)result.dataTable.Rows[0]["dataNascita"]).ToShortDateString();
                    dr["cittaNascita"] = result.dataTable.Rows[0]["cittaNascita"].ToString();
                    if (!result.dataTable.Rows[0].IsNull("codFiscale"))
                        dr["codFiscale"] = result.dataTable.Rows[0]["codFiscale"].ToString();
                    nucleoFam.Tables["elenco"].Rows.Add(dr);
                }
            }

            // Manual entries are appended after the database ones, keeping their stored values
            // unchanged.
            for (int i = 0; i < nucleoFam.Tables["man"].Rows.Count; i++) {
                DataRow dr = nucleoFam.Tables["elenco"].NewRow();
                dr["Parentela"] = nucleoFam.Tables["man"].Rows[i]["Parentela"];
                dr["Nome"] = nucleoFam.Tables["man"].Rows[i]["Nome"];
                dr["Cognome"] = nucleoFam.Tables["man"].Rows[i]["Cognome"];
                dr["dataNascita"] = nucleoFam.Tables["man"].Rows[i]["dataNascita"];
                dr["cittaNascita"] = nucleoFam.Tables["man"].Rows[i]["cittaNascita"];
                dr["codFiscale"] = nucleoFam.Tables["man"].Rows[i]["codFiscale"];
                nucleoFam.Tables["elenco"].Rows.Add(dr);
            }

            // Display labels replace the internal column names in both man and elenco.
            // moduleToNucleoFam reverses exactly these three renames, so the two methods must
            // change together.
            nucleoFam.Tables["man"].Columns["dataNascita"].ColumnName = "Data di nascita";
            nucleoFam.Tables["man"].Columns["cittaNascita"].ColumnName = "Città di nascita";
            nucleoFam.Tables["man"].Columns["codFiscale"].ColumnName = "Codice fiscale";
            nucleoFam.Tables["elenco"].Columns["dataNascita"].ColumnName = "Data di nascita";
            nucleoFam.Tables["elenco"].Columns["cittaNascita"].ColumnName = "Città di nascita";
            nucleoFam.Tables["elenco"].Columns["codFiscale"].ColumnName = "Codice fiscale";

            return nucleoFam;
        }
        /// <summary>
        /// Expects a grid using the display labels set by nucleoFamToDataSet. It restores the
        /// internal column names and rebuilds table "db" from the two flags; elenco is not stored,
        /// because reading rebuilds it.
        /// </summary>
        public static string moduleToNucleoFam(DataTable man, bool padre, bool madre) {

            DataTable manClone = man.Copy();
            // Looking up a missing label returns no column, so the grid must carry all three
            // display labels.
            manClone.Columns["Data di nascita"].ColumnName = "dataNascita";
            manClone.Columns["Città di nascita"].ColumnName = "cittaNascita";
            manClone.Columns["Codice fiscale"].ColumnName = "codFiscale";

            // Each flag adds one tipo row that nucleoFamToDataSet later resolves against
            // parentele.
            DataTable db = new DataTable();
            db.TableName = "db";
            db.Columns.Add("tipo");
            if (padre)
                db.Rows.Add(new string[] { "Padre" });
            if (madre)
                db.Rows.Add(new string[] { "Madre" });


            DataSet nucleoFam = new DataSet();
            nucleoFam.DataSetName = "nucleoFam";
            manClone.TableName = "man";
            nucleoFam.Tables.Add(manClone);
            nucleoFam.Tables.Add(db);

            System.IO.StringWriter strWriter = new System.IO.StringWriter();
            nucleoFam.WriteXml(strWriter);
            string strXML = strWriter.ToString();
            strWriter.Close();

            return strXML;
        }

        /// <summary>
        /// Reads the vaccination XML and guarantees table "elenco" with columns Vaccinazione and
        /// Data, even for empty input.
        /// </summary>
        public static DataSet vaccinazioniToDataSet(string vaccinazioni) {

            DataSet vaccinazioniDS = new DataSet();
            if (!(vaccinazioni is System.DBNull) && vaccinazioni.Length > 0) {
                StringReader aStrReader = new StringReader(vaccinazioni);
                vaccinazioniDS.ReadXml(aStrReader, XmlReadMode.InferSchema);
            }

            vaccinazioniDS.DataSetName = "vaccinazioni";

            // Missing pieces are added, so a caller can bind to the result without checks.
            if (!vaccinazioniDS.Tables.Contains("elenco"))
                vaccinazioniDS.Tables.Add("elenco");

            if (!vaccinazioniDS.Tables["elenco"].Columns.Contains("Vaccinazione"))
                vaccinazioniDS.Tables["elenco"].Columns.Add("Vaccinazione");
            if (!vaccinazioniDS.Tables["elenco"].Columns.Contains("Data"))
                vaccinazioniDS.Tables["elenco"].Columns.Add("Data");


            return vaccinazioniDS;
        }

        /// <summary>
        /// Writes a vaccination grid back as XML under DataSet "vaccinazioni" with table "elenco",
        /// the shape vaccinazioniToDataSet reads; a copy protects the caller's table from the
        /// rename.
        /// </summary>
        public static string moduleToVaccinazioni(DataTable elenco) {

            DataTable elencoClone = elenco.Copy();
            DataSet nucleoFam = new DataSet();
            nucleoFam.DataSetName = "vaccinazioni";
            elencoClone.TableName = "elenco";
            nucleoFam.Tables.Add(elencoClone);

            System.IO.StringWriter strWriter = new System.IO.StringWriter();
            nucleoFam.WriteXml(strWriter);
            string strXml = strWriter.ToString();
            strWriter.Close();

            return strXml;
        }


        /// <summary>
        /// Reads the intolerance XML and guarantees table "elenco" with columns Alimento and Note.
        /// </summary>
        public static DataSet intolleranzeToDataSet(string intolleranze) {

            DataSet intolleranzeDS = new DataSet();
            if (!(intolleranze is System.DBNull) && intolleranze.Length > 0) {
                StringReader aStrReader = new StringReader(intolleranze);
                intolleranzeDS.ReadXml(aStrReader, XmlReadMode.InferSchema);
            }

            intolleranzeDS.DataSetName = "intolleranze";

            // Missing pieces are added, so an empty string still yields a usable, empty table.
            if (!intolleranzeDS.Tables.Contains("elenco"))
                intolleranzeDS.Tables.Add("elenco");

            if (!intolleranzeDS.Tables["elenco"].Columns.Contains("Alimento"))
                intolleranzeDS.Tables["elenco"].Columns.Add("Alimento");
            if (!intolleranzeDS.Tables["elenco"].Columns.Contains("Note"))
                intolleranzeDS.Tables["elenco"].Columns.Add("Note");

            return intolleranzeDS;
        }

        /// <summary>
        /// Builds "Alimento (Note)" entries joined by ", ", leaving out the bracket when Note is
        /// null or empty.
        /// </summary>
        public static string intolleranzeToStringInLine(string intolleranze) {

            DataSet intolleranzeDS = intolleranzeToDataSet(intolleranze);

            string strReturn = "";
            for (int i = 0; i < intolleranzeDS.Tables["elenco"].Rows.Count; i++) {
                strReturn += intolleranzeDS.Tables["elenco"].Rows[i]["Alimento"];
                // Rows (Latte, "lieve") and (Uova, null) give "Latte (lieve), Uova" once the
                // trailing separator is cut below.
                if (!intolleranzeDS.Tables["elenco"].Rows[i].IsNull("Note")
                    && ((string)intolleranzeDS.Tables["elenco"].Rows[i]["Note"]).Length > 0)
                    strReturn += " (" + intolleranzeDS.Tables["elenco"].Rows[i]["Note"] + "), ";
                else
                    strReturn += ", ";
            }

            // Cuts the final ", "; an empty list returns "".
            if (intolleranzeDS.Tables["elenco"].Rows.Count > 0 && strReturn.Length >= 2)
                return strReturn.Substring(0, strReturn.Length - 2);

            return strReturn;
        }

        /// <summary>
        /// One intolerance per line, obtained by replacing each ", " separator with a CRLF; any ",
        /// " inside a value is split as well.
        /// </summary>
        public static string intolleranzeToStringMultiLine(string intolleranze) {

            return intolleranzeToStringInLine(intolleranze).Replace(", ", "\r\n");
        }

        /// <summary>
        /// Writes the intolerance grid back as XML under DataSet "intolleranze" with table
        /// "elenco", working on a copy so the caller's table keeps its name.
        /// </summary>
        public static string moduleToIntolleranze(DataTable elenco) {

            DataTable elencoClone = elenco.Copy();
            DataSet intolleranze = new DataSet();
            intolleranze.DataSetName = "intolleranze";
            elencoClone.TableName = "elenco";
            intolleranze.Tables.Add(elencoClone);

            System.IO.StringWriter strWriter = new System.IO.StringWriter();
            intolleranze.WriteXml(strWriter);
            string strXml = strWriter.ToString();
            strWriter.Close();

            return strXml;
        }


        // restituisce tabella generata da storico presenze "completo"
        public static DataTable storicoPresenzeDT(string bimboID, DateTime date, InfoNidoDB database) {

            // Every column is text, so times are kept already formatted as "HH:mm" and flags as
            // "0"/"1".
            DataTable ris = new DataTable("storico");

            ris.Columns.Add("entrata");
            ris.Columns.Add("entrataAuto");
            ris.Columns.Add("entrataAcco");
            ris.Columns.Add("uscita");
            ris.Columns.Add("uscitaAuto");
            ris.Columns.Add("uscitaAcco");


            // Presences on the given day in entry order, leaving out rows whose entry and exit are
            // identical. Open presences (no outData) are kept.
            MySqlCommand cmd = new MySqlCommand(@"SELECT * FROM presenzeBimbi WHERE bimboID=?bimboID AND (inData!=outData OR outData IS NULL) AND DATE(inData)=DATE(?inData) ORDER BY inData");
            cmd.Parameters.AddWithValue("?bimboID", bimboID);
            cmd.Parameters.AddWithValue("?inData", date.Date);
            InfoNidoResult result = database.getResult(cmd);

            InfoNidoResult resultAcco;
            DataRow pres = null;
            for (int i = 0; i < result.dataTable.Rows.Count; i++) {
                pres = result.dataTable.Rows[i];

                DataRow r = ris.NewRow();
                // The flag is "0" only when inManuale is "0" and "1" for any other value;
                // storicoPresenze shows "1" as an asterisk.
                r["entrataAuto"] = pres["inManuale"].ToString().CompareTo("0") == 0 ? "0" : "1";
                r["entrata"] = ((DateTime)pres["inData"]).Hour.ToString("00") + ":" + ((DateTime)pres["inData"]).Minute.ToString("00");

                // A linked adult's name is looked up. When there is none, the free-text
                // inAccompagnatore is used, and when both are null the cell stays empty.
                if (!pres.IsNull("inAdultoID")) {
                    cmd = new MySqlCommand("SELECT nome, cognome FROM adulti WHERE ID=?adultoID");
                    cmd.Parameters.AddWithValue("?adultoID", pres["inAdultoID"]);
                    resultAcco = database.getResult(cmd);

                    r["entrataAcco"] = resultAcco.dataTable.Rows[0]["nome"].ToString() + " " + resultAcco.dataTable.Rows[0]["cognome"].ToString();
                }
                else if (!pres.IsNull("inAccompagnatore")) {
                    r["entrataAcco"] = pres["inAccompagnatore"].ToString();
                }

                // Exit columns are filled only for closed presences. An open one gets uscita = "",
                // which the string formatters turn into "U --:--".
                if (!pres.IsNull("outData")) {
                    r["uscitaAuto"] = pres["outManuale"].ToString().CompareTo("0") == 0 ? "0" : "1";
                    r["uscita"] = ((DateTime)pres["outData"]).Hour.ToString("00") + ":" + ((DateTime)pres["outData"]).Minute.ToString("00");

                    if (!pres.IsNull("outAdultoID")) {
                        cmd = new MySqlCommand("SELECT nome, cognome FROM adulti WHERE ID=?adultoID");
                        cmd.Parameters.AddWithValue("?adultoID", pres["outAdultoID"]);
                        resultAcco = database.getResult(cmd);

                        r["uscitaAcco"] = resultAcco.dataTable.Rows[0]["nome"].ToString() + " " + resultAcco.dataTable.Rows[0]["cognome"].ToString();
                    }
                    else if (!pres.IsNull("outDelegato")) {
                        r["uscitaAcco"] = pres["outDelegato"].ToString();
                    }
                }
                else
                    r["uscita"] = "";

                // One output row per presence, in the same order as the query.
                ris.Rows.Add(r);

            }
            return ris;
        }


        // resituisce stringa generata da storico precedente presenze
        public static string storicoPresenze(string bimboID, DateTime date, InfoNidoDB database) {
            // Two lines per presence: the entry as "E", an asterisk or a space, the time and the
            // companion's name, then the exit as "U" in the same layout, or "U --:--" while still
            // open.
            DataTable dt = storicoPresenzeDT(bimboID, date, database);
            string ris = "";
            foreach (DataRow row in dt.Rows) {
                ris += "E" + (row["entrataAuto"].ToString() == "1" ? "*" : " ") + " " + row["entrata"] + " " + row["entrataAcco"];
                ris += "\n";
                // Both null and "" count as no exit.
                if (row.IsNull("uscita") || row["uscita"].ToString().Length == 0) {
                    ris += "U --:--";
                }
                else {
                    ris += "U" + (row["uscitaAuto"].ToString() == "1" ? "*" : " ") + " " + row["uscita"] + " " + row["uscitaAcco"];
                }
                ris += "\n";
            }
            // Drops only the final "\n", so lines stay separated by single newlines and there is
            // none at the end.
            if (ris.Length > 0)
                ris = ris.Substring(0, ris.Length - 1);
            return ris;
        }

        //precedente generazione orario storico presenze
        public static string storicoPresenzeRidotto(string bimboID, DateTime date, InfoNidoDB database) {
            // Same layout as storicoPresenze without companion names; for example "E  08:05\nU*
            // 16:30".
            DataTable dt = storicoPresenzeDT(bimboID, date, database);
            string ris = "";
            foreach (DataRow row in dt.Rows) {
                ris += "E" + (row["entrataAuto"].ToString() == "1" ? "*" : " ") + " " + row["entrata"] ;
                ris += "\n";
                if (row.IsNull("uscita") || row["uscita"].ToString().Length == 0) {
                    ris += "U --:--";
                }
                else {
                    ris += "U" + (row["uscitaAuto"].ToString() == "1" ? "*" : " ") + " " + row["uscita"];
                }
                ris += "\n";
            }
            if (ris.Length > 0)
                ris = ris.Substring(0, ris.Length - 1);
            return ris;
        }

        // restituisce il totale delle ore di presenza tra i periodi indicati del bimbo indicato
        public static TimeSpan calcoloOrePresenza(string bimboID, DateTime dataInizio, DateTime dataFine, InfoNidoDB database) {
            // Adds up outData minus inData in seconds for presences whose entry date is in the
            // inclusive range. Open presences give a NULL difference, which SUM ignores, so they
            // add nothing.
            MySqlCommand cmd = new MySqlCommand("SELECT sec_to_time(sum(time_to_sec(timediff(p.outData, p.inData)))) AS totale FROM presenzebimbi AS p WHERE bimboID=?bimboID AND DATE(inData)>=DATE(?dataInizio) AND DATE(inData)<=DATE(?dataFine)");
            cmd.Parameters.AddWithValue("?bimboID", bimboID);
            cmd.Parameters.AddWithValue("?dataInizio", dataInizio);
            cmd.Parameters.AddWithValue("?dataFine", dataFine);
            InfoNidoResult resultOrePresenza = database.getResult(cmd);

            TimeSpan orePresenza=new TimeSpan(0,0,0);
            // With no closed presence in the range, SUM returns NULL and the result stays zero.
            if (resultOrePresenza.dataTable.Rows.Count == 1 && resultOrePresenza.dataTable.Rows[0][0] != DBNull.Value)
                orePresenza = TimeSpan.Parse(resultOrePresenza.dataTable.Rows[0]["totale"].ToString());

            return orePresenza;
        }

        //restituisce le ore di presenza del bimbo indicato, nel mese
        public static TimeSpan calcoloOrePresenza_Mensile(string bimboID, int mese, int anno, InfoNidoDB database) {
            // Covers the whole month, from day 1 to DaysInMonth, and both ends are inclusive in
            // the query.
            return calcoloOrePresenza(bimboID, new DateTime(anno,mese,1), new DateTime(anno, mese, DateTime.DaysInMonth(anno, mese)), database);
        }


        //restituisce tabella con due colonne:
        // data = data di ogni giorno in visualizzazione
        // ore = somma delle ore di presenza del bimbo indicato per quel giorno (la prima riga e' presa dalla prima data in visualizzazione in poi)
        public static DataTable calcoloOrePresenza_GiorniMese(string bimboID, int mese, int anno, InfoNidoDB database) {
            
            // The month's first and last days bound both the query and the day loop below.
            DateTime dataInizio = new DateTime(anno, mese, 1);
            DateTime dataFine = new DateTime(anno, mese, DateTime.DaysInMonth(anno, mese));
            // One row per calendar day that has presences, holding that day's summed closed time.
            MySqlCommand cmd = new MySqlCommand("SELECT DATE(p.inData) AS data, sec_to_time(sum(time_to_sec(timediff(p.outData, p.inData)))) AS totale FROM presenzebimbi AS p WHERE bimboID=?bimboID AND DATE(inData)>=DATE(?dataInizio) AND DATE(inData)<=DATE(?dataFine) GROUP BY DATE(p.inData)");
            cmd.Parameters.AddWithValue("?bimboID", bimboID);
            cmd.Parameters.AddWithValue("?dataInizio", dataInizio);
            cmd.Parameters.AddWithValue("?dataFine", dataFine);
            InfoNidoResult resultOrePresenza = database.getResult(cmd);

            DataTable tabPresenza = resultOrePresenza.dataTable;

            DataTable orePresenza = new DataTable("TabOre");
            orePresenza.Columns.Add("data", Type.GetType("System.DateTime"));
            orePresenza.Columns.Add("ore", Type.GetType("System.TimeSpan"));

            // Row 0 is a totals row marked with DateTime.MinValue in data; its hours are filled in
            // after the loop.
            DataRow total = orePresenza.NewRow();
            total["data"] = DateTime.MinValue;
            total["ore"] = new TimeSpan(0, 0, 0);

            TimeSpan totGenerale=new TimeSpan(0,0,0);

            // The totals row is added first so it stays at index 0, ahead of the day rows.
            orePresenza.Rows.Add(total);
            // One output row per day of the month, including days with no presences.
            for (int i = 1; i <= dataFine.Day; i++) { //per ogni giorno del mese
                // The filter uses a DataTable date literal in MM/dd/yyyy order; for mese 3 and day
                // 5 it reads "#03/05/yyyy#" with the year. GROUP BY gives at most one match per
                // day.
                DataRow[] drs = tabPresenza.Select("data = #" + mese.ToString("00") + "/" + i.ToString("00") + "/" + anno.ToString("0000")+ "#");

                DataRow r = orePresenza.NewRow();
                r["data"] = new DateTime(anno, mese, i);
                // Days without a matching row show zero hours and add nothing to the total.
                r["ore"] = drs.Length == 1 ? TimeSpan.Parse(drs[0]["totale"].ToString()) : new TimeSpan(0, 0, 0);
                orePresenza.Rows.Add(r);

                //totale di cella in totale generale
                totGenerale = drs.Length == 1 ? totGenerale.Add(TimeSpan.Parse(drs[0]["totale"].ToString())) : totGenerale;
            }

            // The totals row is already in the table, so setting its value here updates row 0 in
            // place.
            total["ore"] = totGenerale;

            return orePresenza;
        }

        //restituisce tabella con tre colonne:
        // data = data di ogni giorno in visualizzazione
        // qta = somma delle quantità erogate Solo se il servizioID è in misura1 = "gio" ( NULL se non è in gio )
        // prezzo = somma dei prezzi di erogazione del bimbo indicato per quel giorno ( prima riga presa dalla prima data in visualizzazione in poi )
        // prima riga in data ha valore DateTime.MinValue
        public static DataTable calcoloErogazioni_GiorniMese(string bimboID, string servizioID, int mese, int anno, InfoNidoDB database) {
            
            // Uses the same month bounds and layout as calcoloOrePresenza_GiorniMese: row 0 for
            // totals, then one row per day.
            DateTime dataInizio = new DateTime(anno, mese, 1);
            DateTime dataFine = new DateTime(anno, mese, DateTime.DaysInMonth(anno, mese));
            // Every delivery row of this child and service in the month, with its quantity and
            // price.
            MySqlCommand cmd = new MySqlCommand("SELECT data, qta, prezzo FROM bimbiServizi WHERE bimboID=?bimboID AND servizioID=?servizioID AND data>=DATE(?dataInizio) AND data<=DATE(?dataFine)");
            cmd.Parameters.AddWithValue("?bimboID", bimboID);
            cmd.Parameters.AddWithValue("?servizioID", servizioID);
            cmd.Parameters.AddWithValue("?dataInizio", dataInizio);
            cmd.Parameters.AddWithValue("?dataFine", dataFine);
            InfoNidoResult resultErogazioni = database.getResult(cmd);

            DataTable tabErogazioni = resultErogazioni.dataTable;

            DataTable erogazioni = new DataTable("tabErogazioni");
            erogazioni.Columns.Add("data", Type.GetType("System.DateTime"));
            erogazioni.Columns.Add("qta", Type.GetType("System.String"));
            erogazioni.Columns.Add("prezzo", Type.GetType("System.Decimal"));

            // Row 0 holds totals: data is DateTime.MinValue, qta starts as "---" and is replaced
            // after the loop, and prezzo starts at 0.
            DataRow total = erogazioni.NewRow();
            total["data"] = DateTime.MinValue;
            total["qta"] = "---";
            total["prezzo"] = 0;

            erogazioni.Rows.Add(total);
            for (int i = 1; i <= dataFine.Day; i++) { //per ogni giorno del mese
                // A day is filled only when exactly one delivery row matches it. A day with two
                // rows, for example two qualifying stays for a Pres service, shows null qta and 0
                // price and adds nothing to the total.
                DataRow[] drs = tabErogazioni.Select("data = #" + mese.ToString("00") + "/" + i.ToString("00") + "/" + anno.ToString("0000") + "#");

                DataRow r = erogazioni.NewRow();
                r["data"] = new DateTime(anno, mese, i);
                // qta is kept as text, and null marks a day without a single matching row.
                r["qta"] = drs.Length == 1 ? drs[0]["qta"].ToString() : null;
                r["prezzo"] = drs.Length == 1 ? decimal.Parse(drs[0]["prezzo"].ToString()) : 0;
                erogazioni.Rows.Add(r);

                // The running price total is updated in place in row 0.
                total["prezzo"] = (decimal)total["prezzo"] + (decimal)r["prezzo"];
            }

            //calcolo quantità mensile del servizio secondo regole uguali a quelle di erogazioni
            DocFiscaliUtils.QtaServizio qta = DocFiscaliUtils.calcoloQtaErogazioniServizio(database, bimboID, servizioID, dataInizio, dataFine);
            // The monthly quantity comes from DocFiscaliUtils.calcoloQtaErogazioniServizio, not
            // from adding up the daily qta values.
            total["qta"] = qta.qtaUm;

            return erogazioni;
        }

        //restituisce parentele in formato xml. Se web è true ritorna senza spazi e solo i bimbi e adulti abilitati al web...
        public static string parenteleToString(InfoNidoDB database, bool web, string webSerial) {
            
            // Produces one XML document with three tables: children, adults and their
            // relationships.
            MySqlCommand cmd;
            
            //blocco web da inserire se si carica per il web
            string sezWeb = "'Nido'";
            // In web mode the eighth character of webSerial picks the school type: "M" gives
            // 'Materna', anything else keeps 'Nido'. webSerial must therefore have at least eight
            // characters when web is true.
            if (web && webSerial.Substring(7, 1).CompareTo("M") == 0) {
                sezWeb = "'Materna'";
            }

            string webAnd = "";
            if (web) {
                // The web filter keeps only relationships with webAccess '1', adults with bannato
                // '0', username and password each at least six characters long, and a contract
                // covering today in the chosen asilo. Without web mode there is no WHERE clause at
                // all.
                webAnd = " WHERE p.webAccess='1' AND a.bannato='0' AND CURDATE() >= c.dataInizio AND CURDATE() <= c.dataFine AND LENGTH(a.username) >= 6 AND LENGTH(a.password) >= 6 AND c.asilo = " + sezWeb;
            }
            // DISTINCT is needed because the joins repeat a child once per relationship and per
            // contract. Only children with at least one contract and one linked adult appear.
            cmd = new MySqlCommand(@"SELECT DISTINCT b.ID, b.nome, b.cognome, SUBSTRING(b.sesso,1,1) AS sesso FROM bimbi AS b JOIN parentele AS p ON b.ID=p.bimboID JOIN adulti AS a ON p.adultoID=a.ID JOIN contratti AS c ON b.ID=c.bimboID" + webAnd);
            InfoNidoResult bimbi = database.getResult(cmd);

            webAnd = "";
            if (web) {
                webAnd = " WHERE p.webAccess='1' AND a.bannato='0' AND CURDATE() >= c.dataInizio AND CURDATE() <= c.dataFine AND LENGTH(a.username) >= 6 AND LENGTH(a.password) >= 6 AND c.asilo = " + sezWeb;
            }
            // The password column is sent as the MD5 hash of the stored value, in text form.
            cmd = new MySqlCommand(@"SELECT DISTINCT a.ID, a.nome, a.cognome, SUBSTRING(a.sesso,1,1) AS sesso, a.email, a.username, CAST(MD5(a.password) AS CHAR) AS password FROM bimbi AS b JOIN parentele AS p ON b.ID=p.bimboID JOIN adulti AS a ON p.adultoID=a.ID JOIN contratti AS c ON b.ID=c.bimboID" + webAnd);
            InfoNidoResult adulti = database.getResult(cmd);

            webAnd = "";
            if (web) {
                webAnd = " WHERE p.webAccess='1' AND a.bannato='0' AND CURDATE() >= c.dataInizio AND CURDATE() <= c.dataFine AND LENGTH(a.username) >= 6 AND LENGTH(a.password) >= 6 AND c.asilo = " + sezWeb;
            }
            // The same filter applied to the link rows keeps them consistent with the children and
            // adults listed above.
            cmd = new MySqlCommand(@"SELECT DISTINCT p.bimboID, p.adultoID, p.friendly FROM bimbi AS b JOIN parentele AS p ON b.ID=p.bimboID JOIN adulti AS a ON p.adultoID=a.ID JOIN contratti AS c ON b.ID=c.bimboID" + webAnd);
            InfoNidoResult parentele = database.getResult(cmd);

            System.IO.StringWriter strWriter = new System.IO.StringWriter();
            // The tables are renamed before being added, so the XML element names come out as
            // bimbi, adulti and parentele.
            DataSet dsAnag = new DataSet("anagrafiche");

            bimbi.dataTable.TableName = "bimbi";
            adulti.dataTable.TableName = "adulti";
            parentele.dataTable.TableName = "parentele";

            dsAnag.Tables.Add(bimbi.dataTable);
            dsAnag.Tables.Add(adulti.dataTable);
            dsAnag.Tables.Add(parentele.dataTable);
            // In web mode the DataSet, table and column names are replaced by the short names
            // below, which shortens every XML element.
            if (web) {
                dsAnag.DataSetName = "a";
                dsAnag.Tables["bimbi"].TableName = "b";
                dsAnag.Tables["adulti"].TableName = "a";
                dsAnag.Tables["parentele"].TableName = "p";

                dsAnag.Tables["b"].Columns["nome"].ColumnName = "n";
                dsAnag.Tables["b"].Columns["cognome"].ColumnName = "c";
                dsAnag.Tables["b"].Columns["sesso"].ColumnName = "s";

                dsAnag.Tables["a"].Columns["nome"].ColumnName = "n";
                dsAnag.Tables["a"].Columns["cognome"].ColumnName = "c";
                dsAnag.Tables["a"].Columns["sesso"].ColumnName = "s";
                dsAnag.Tables["a"].Columns["email"].ColumnName = "m";
                dsAnag.Tables["a"].Columns["username"].ColumnName = "u";
                dsAnag.Tables["a"].Columns["password"].ColumnName = "p";

                dsAnag.Tables["p"].Columns["adultoID"].ColumnName = "a";
                dsAnag.Tables["p"].Columns["bimboID"].ColumnName = "b";
                dsAnag.Tables["p"].Columns["friendly"].ColumnName = "f";
            }
            dsAnag.WriteXml(strWriter);

            string ris = strWriter.ToString();
            strWriter.Close();

            //se web esegue il trim di ogni riga e riconcatena il tutto en eleiomina le righe vuote
            if (web) {
                // WriteXml indents its output, and Trim strips the indentation together with any
                // trailing "\r". The lines are then rejoined with "\n" only, and empty lines are
                // dropped.
                string[] righe = ris.Split(new string[]{"\n"}, StringSplitOptions.RemoveEmptyEntries);
                ris = "";
                for(int i=0; i<righe.Length; i++) {
                    ris += righe[i].Trim();
                    if (i != righe.Length - 1)
                        ris += "\n";
                }
            }


            return ris;
        }


        // restituisce un vettore per il bambinoID passato alla data passata, dove [0] = ID sezione, [1] = gruppo, [2] = nome.
        // null se non ha sezione. Altrimenti [0] sarà sicuramente di stringa non vuota
        public static string[] getSezioneSottogruppoData(String bimboID, DateTime data, InfoNidoDB database) {

            // A null id returns null without touching the database.
            if (bimboID == null)
                return null;

            // The WHERE on s columns drops rows where the join found no section, so the ID is
            // never null. When several sections are valid on the date, ordering by asilo
            // ascending, then by the most recent start, decides which one is returned.
            MySqlCommand cmd = new MySqlCommand(@"SELECT s.ID, bs.gruppo, s.nome FROM bimbiSezioni AS bs 
                                                  LEFT OUTER JOIN sezioni AS s ON bs.sezioneID=s.ID
                                                  WHERE bs.bimboID=?bimboID AND s.dataInizio<=?data AND s.dataFine>=?data ORDER BY s.asilo ASC, s.dataInizio DESC");
            cmd.Parameters.AddWithValue("?bimboID", bimboID);
            cmd.Parameters.AddWithValue("?data", data.Date);
            InfoNidoResult result = database.getResult(cmd);

            // Only the first row is used; the rest are ignored.
            if (result.dataTable.Rows.Count > 0) {
                // A DBNull group becomes a null [1], while [0] and [2] are always filled from the
                // section.
                if (result.dataTable.Rows[0]["gruppo"] is DBNull) {
                    return new string[]{ result.dataTable.Rows[0]["ID"].ToString(), 
                                                null,
                                                result.dataTable.Rows[0]["nome"].ToString()};
                }
                else {
                    return new string[]{ result.dataTable.Rows[0]["ID"].ToString(), 
                                                result.dataTable.Rows[0]["gruppo"].ToString(),
                                                result.dataTable.Rows[0]["nome"].ToString()};
                }
            }
            else
                return null;
        }

        // restituisce un vettore per il bambinoID passato alla data corrente, dove [0] = ID sezione, [1] = gruppo, [2] = nome.
        // null se non ha sezione. Altrimenti [0] sarà sicuramente di stringa non vuota
        public static string[] getSezioneSottogruppoCurrent(String bimboID, InfoNidoDB database) {

            // Returns null for a null id or when the database time cannot be read, matching
            // getSezioneSottogruppoData's "no section" result.
            if (bimboID == null)
                return null;

            //questa e' la data corrente ritornata dal server sql
            object dataOggettoNow = database.getCurrentTime();

            if (dataOggettoNow == null)
                return null;

            DateTime now = (DateTime)dataOggettoNow;

            // Uses the database's current time, so the section chosen follows the server's date.
            return getSezioneSottogruppoData(bimboID, now, database);
        }


        // restituisce l'ID della sezione del bambinoID passato, alla data passata
        public static string getSezioneData(string bimboID, DateTime data, InfoNidoDB database) {

            // Gives the winning section's ID, chosen by the same ordering as
            // getSezioneSottogruppoData, or null when there is none.
            string[] sez = getSezioneSottogruppoData(bimboID, data, database);
            if (sez == null)
                return null;
            return sez[0];

        }


        // restituisce l'ID della sezione del bambinoID passato, alla data corrente
        public static string getSezioneCurrent(string bimboID, InfoNidoDB database) {

            // Same as getSezioneData, but for the server's current date.
            string[] sez = getSezioneSottogruppoCurrent(bimboID, database);
            if (sez == null)
                return null;
            return sez[0];
        }


        //restituisce il nome della sezione del bambino passato, alla data passata
        public static string getSezioneNomeData(string bimboID, DateTime data, InfoNidoDB database) {

            // Returns the name ([2]) of the section that getSezioneSottogruppoData selects for
            // that date.
            string[] sez = getSezioneSottogruppoData(bimboID, data, database);
            if (sez == null)
                return null;
            return sez[2];
        }


        //restituisce il nome della sezione corrente del bambino passato
        public static string getSezioneNomeCurrent(string bimboID, InfoNidoDB database) {

            // Returns the name of the section selected for the server's current date.
            string[] sez = getSezioneSottogruppoCurrent(bimboID, database);
            if (sez == null)
                return null;
            return sez[2];
        }


        // restituisce la lista di tutti i nomi delle sezioni in cui e' correntemente presente il bambino passato in stringa, separati da virgola e uno spazio, o
        // null se non c'e' nessuna sezione corrente
        public static string getListaNomiSezioniCurrent(string bimboID, InfoNidoDB database) {
            
            // A null id returns null before any query runs.
            if (bimboID == null)
                return null;


            // Unlike getSezioneSottogruppoData, every current section is kept, in the same
            // asilo-then-latest-start order.
            MySqlCommand cmd = new MySqlCommand(@"SELECT s.ID, bs.gruppo, s.nome FROM bimbiSezioni AS bs
                                                  LEFT OUTER JOIN sezioni AS s ON bs.sezioneID=s.ID
                                                  WHERE bs.bimboID=?bimboID AND s.dataInizio<=CURRENT_DATE AND s.dataFine>=CURRENT_DATE ORDER BY s.asilo ASC, s.dataInizio DESC");
            cmd.Parameters.AddWithValue("?bimboID", bimboID);
            InfoNidoResult result = database.getResult(cmd);

            if (result.dataTable.Rows.Count > 0) {
                string strRis = "";
                foreach (DataRow row in result.dataTable.Rows) {
                    strRis += ", " + row["nome"].ToString();
                }

                // Each name is prefixed with ", " and the first two characters are cut; for
                // example, sections A and B give "A, B". A single nameless section leaves only ",
                // " and returns null.
                if (strRis.Length <= 2)
                    return null;
                else
                    return strRis.Substring(2);
            }
            else
                return null;
        }


        // restituisce la lista degli insegnanti delle sezioni correnti del bambino passato, o 
        // null se non c'e' nessuna sezione corrente
        public static string getListaNomiInsegnantiCurrent(string bimboID, InfoNidoDB database) {

            // A null id returns null before any query runs.
            if (bimboID == null)
                return null;


            // Groups by teacher across all of the child's current sections, so a teacher linked to
            // several sections appears once, with those sections' descriptions joined by
            // GROUP_CONCAT. Teachers are ordered by first name, then surname.
            MySqlCommand cmd = new MySqlCommand(@"SELECT a.ID, a.nome, a.cognome, GROUP_CONCAT(es.descrizione) descrizione 
                                                  FROM ((sezioni AS s JOIN eduSez AS es ON s.ID=es.sezID) 
                                                      JOIN bimbiSezioni AS bs ON s.ID=bs.sezioneID) 
                                                      JOIN adulti AS a ON es.eduID=a.ID
                                                  WHERE bs.bimboID=?bimboID AND s.dataInizio<=CURRENT_DATE AND s.dataFine>=CURRENT_DATE
                                                  GROUP BY a.ID ORDER BY a.nome ASC, a.cognome ASC");
            cmd.Parameters.AddWithValue("?bimboID", bimboID);
            InfoNidoResult result = database.getResult(cmd);

            string strRis = "";
            if (result.dataTable.Rows.Count > 0) {
                foreach (DataRow row in result.dataTable.Rows) {
                    // A teacher with descriptions becomes "nome cognome (d1, d2)" with each comma
                    // widened to ", ". One without descriptions becomes just "nome cognome". Every
                    // line ends with CRLF, including the last.
                    if (row["descrizione"] is DBNull == false && row["descrizione"].ToString().Length > 0)
                        strRis += row["nome"].ToString() + " " + row["cognome"].ToString() + " (" + row["descrizione"].ToString().Replace(",",", ") + ")\r\n";
                    else
                        strRis += row["nome"].ToString() + " " + row["cognome"].ToString() + "\r\n";
                }
            }
            // An empty result returns null rather than "".
            if (strRis.Length <= 0)
                return null;
            else
                return strRis;
        }

        // restituisce il cognome e nome del bambino, oppure "" (il cognome va per primo in modo da
        // formare un buon ordinamento in combo).
        public static string getNomeBimbo(String bimboID, InfoNidoDB database) {

            // A null id returns "" instead of null, unlike the section lookups.
            if (bimboID == null)
                return "";

            // The surname comes before the first name in the result, e.g. "cognome nome".
            MySqlCommand cmd = new MySqlCommand(@"SELECT cognome, nome FROM bimbi WHERE ID=?bimboID");
            cmd.Parameters.AddWithValue("?bimboID", bimboID);
            InfoNidoResult result = database.getResult(cmd);

            // Anything other than exactly one matching child returns "".
            if (result.dataTable.Rows.Count != 1)
                return "";
            else
                return result.dataTable.Rows[0]["cognome"].ToString() + " " + result.dataTable.Rows[0]["nome"].ToString();
        }


    }
}
