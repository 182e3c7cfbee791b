/*
 * Builds the notification lists: open attendances of children and of staff, overdue payments,
 * unpaid documents from DocFiscaliUtils, contracts about to end and low prepaid balances. Each
 * public method takes the InfoNidoDB connection and runs one or two parameterised MySQL queries,
 * assembled with fragments from SediUtils and RagSocialiUtils. It then copies the rows into a new
 * DataTable with a 1-based running number and an Italian message. All six methods pick "Nido" or
 * "Materna" from SoftwareUtils.checkVersion, and five of them also read a start date from the
 * "notifiche" options. The methods share no state and can be called in any order.
 */
using System;
using System.Data;

namespace InfoNido
{
    public static class NotificheUtils
    {
        /// <summary>
        /// Lists children with a presence whose outData is still null, from the configured start
        /// date through the end of yesterday, one row per child and entry day, ordered by surname
        /// then name.
        /// </summary>
        public static DataTable presenzeBambiniList(InfoNidoDB database)
        {
            DataTable result = new DataTable("presenzeBambini");
            // Columns.Add with only a name creates string columns, so every value below is added
            // as text, including num and the IDs.
            result.Columns.Add("num");
            result.Columns.Add("bimboID");
            result.Columns.Add("nomeBimbo");
            result.Columns.Add("notifica");
            result.Columns.Add("sediNomeAbbreviato");
            result.Columns.Add("sediNomi");

            DateTime oggi = database.getCurrentForcedTime();
            // The 01/01/2000 fallback reads the same whether the culture puts day or month first;
            // a stored value is parsed with the current culture, and DateTime.Parse throws if it
            // is not a date.
            DateTime dataInizio = DateTime.Parse(OpzioniUtils.getValue("notifiche", "dataInizio") ?? "01/01/2000");

            string asilo = "Nido";
            // The section filter in the query compares s.asilo with this value, so only children
            // in sections of the running edition are listed.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN) asilo = "Materna";

            // The SediUtils fragments are concatenated with no separators added here, so each
            // one's text has to fit directly after the column list, the join list or WHERE. GROUP
            // BY b.ID, p.inData collapses duplicates from the section joins and leaves one row per
            // child per open day: a child with unclosed entries on 3 and 4 March appears twice.
            MySql.Data.MySqlClient.MySqlCommand sqlCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT b.ID, b.cognome, b.nome, p.inData " + SediUtils.queryAttributo_sediNomeAbbreviato(true, false) + SediUtils.queryAttributo_sediNomi(true, false) + "FROM presenzeBimbi AS p LEFT OUTER JOIN bimbi AS b ON b.ID = p.bimboID " + SediUtils.queryJoinDoppio(SediBoxUtils.TipoTabella.Bimbi, "b.ID") + " LEFT OUTER JOIN bimbiSezioni AS bs ON bs.bimboID=b.ID LEFT OUTER JOIN sezioni AS s ON bs.sezioneID = s.ID WHERE " + SediUtils.queryCondition_SediInUso(false, true) + " p.outData IS null AND p.inData >= DATE(?dataInizio) AND p.inData <= ?dataPrec AND s.asilo = ?asilo GROUP BY b.ID, p.inData ORDER BY b.cognome ASC, b.nome ASC");
            sqlCommand.Parameters.AddWithValue("?dataInizio", dataInizio);
            // The upper bound is yesterday at 23:59:59. With a reference time of 10 March 14:00,
            // entries up to 9 March 23:59:59 qualify, so presences opened today are left out.
            sqlCommand.Parameters.AddWithValue("?dataPrec", new DateTime(oggi.Year, oggi.Month, oggi.Day, 23, 59, 59).AddDays(-1));
            sqlCommand.Parameters.AddWithValue("?asilo", asilo);
            InfoNidoResult dbResult = database.getResult(sqlCommand);
            int cont = 1;
            foreach (DataRow dataRow in dbResult.dataTable.Rows)
            {
                // The message shows only the entry date; ToShortDateString drops the time part of
                // inData and uses the current culture's format.
                result.Rows.Add(new string[] 
                    { 
                        cont.ToString(),
                        dataRow["ID"].ToString(),
                        dataRow["cognome"].ToString() + " " + dataRow["nome"].ToString(),
                        "La presenza del giorno " + ((DateTime)dataRow["inData"]).ToShortDateString() + " non è stata chiusa",
                        dataRow["sediNomeAbbreviato"].ToString(),
                        dataRow["sediNomi"].ToString()
                    });
                cont++;
            }

            return result;
        }

        /// <summary>
        /// Same check as presenzeBambiniList, applied to presenzeDipendenti and keyed by adultoID.
        /// </summary>
        public static DataTable presenzeDipendentiList(InfoNidoDB database)
        {
            DataTable result = new DataTable("presenzeDipendenti");
            result.Columns.Add("num");
            result.Columns.Add("adultoID");
            result.Columns.Add("nomeAdulto");
            result.Columns.Add("notifica");
            result.Columns.Add("sediNomeAbbreviato");
            result.Columns.Add("sediNomi");

            DateTime oggi = database.getCurrentForcedTime();
            DateTime dataInizio = DateTime.Parse(OpzioniUtils.getValue("notifiche", "dataInizio") ?? "01/01/2000");

            string asilo = "Nido";
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN) asilo = "Materna";

            // Staff are filtered on dipAsilo rather than on sections. Those marked 'NidoMaterna'
            // appear in both editions; the others appear only when their value equals this
            // edition's asilo.
            MySql.Data.MySqlClient.MySqlCommand sqlCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT a.ID, a.cognome, a.nome, p.inData " + SediUtils.queryAttributo_sediNomeAbbreviato(true, false) + SediUtils.queryAttributo_sediNomi(true, false) + "FROM presenzeDipendenti AS p LEFT OUTER JOIN adulti AS a ON a.ID = p.adultoID " + SediUtils.queryJoinDoppio(SediBoxUtils.TipoTabella.Adulti, "a.ID") + "WHERE " + SediUtils.queryCondition_SediInUso(false, true) + " p.outData IS null AND p.inData >= DATE(?dataInizio) AND p.inData <= ?dataPrec AND (a.dipAsilo = 'NidoMaterna' OR a.dipAsilo = ?asilo) GROUP BY a.ID, p.inData ORDER BY a.cognome ASC, a.nome ASC");
            sqlCommand.Parameters.AddWithValue("?dataInizio", dataInizio);
            sqlCommand.Parameters.AddWithValue("?dataPrec", new DateTime(oggi.Year, oggi.Month, oggi.Day, 23, 59, 59).AddDays(-1));
            sqlCommand.Parameters.AddWithValue("?asilo", asilo);
            InfoNidoResult dbResult = database.getResult(sqlCommand);
            int cont = 1;
            foreach (DataRow dataRow in dbResult.dataTable.Rows)
            {
                result.Rows.Add(new string[] 
                    { 
                        cont.ToString(),
                        dataRow["ID"].ToString(),
                        dataRow["cognome"].ToString() + " " + dataRow["nome"].ToString(),
                        "La presenza del giorno " + ((DateTime)dataRow["inData"]).ToShortDateString() + " non è stata chiusa",
                        dataRow["sediNomeAbbreviato"].ToString(),
                        dataRow["sediNomi"].ToString()
                    });
                cont++;
            }

            return result;
        }

        /// <summary>
        /// Lists each child with unpaid intestatari rows that have no docID yet and whose payment
        /// is due within the configured notice days, giving the count of such payments per child.
        /// </summary>
        public static DataTable pagamentiList(InfoNidoDB database)
        {
            DataTable result = new DataTable("pagamenti");
            result.Columns.Add("num");
            result.Columns.Add("nome");
            result.Columns.Add("notifica");
            result.Columns.Add("sediNomeAbbreviato");
            result.Columns.Add("sediNomi");

            DateTime dataInizio = DateTime.Parse(OpzioniUtils.getValue("notifiche", "dataInizio") ?? "01/01/2000");
            // Both notice windows default to 0 days when the option is absent; decimal.Parse
            // throws on a non-numeric stored value.
            decimal pagAntGiorni = decimal.Parse(OpzioniUtils.getValue("notifiche", "pagAntGiorni") ?? "0");
            decimal pagPostGiorni = decimal.Parse(OpzioniUtils.getValue("notifiche", "pagPostGiorni") ?? "0");

            string asilo = "Nido";
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN) asilo = "Materna";

            // Anticipato payments are judged by their dataInizio and Posticipato ones by their
            // dataFine. That date must be on or after the configured start date and no later than
            // CURRENT_DATE plus the matching window. With pagAntGiorni 7 and a server date of 1
            // March, an Anticipato payment starting 8 March qualifies and one starting 9 March
            // does not. The window is measured from the MySQL server date, not from
            // getCurrentForcedTime.
            MySql.Data.MySqlClient.MySqlCommand sqlCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT b.ID, b.cognome, b.nome, b.citta, b.dataNascita, COUNT(DISTINCT p.ID) AS contPag " + SediUtils.queryAttributo_sediNomeAbbreviato(true, false) + SediUtils.queryAttributo_sediNomi(true, false) + "FROM (bimbi AS b " + SediUtils.queryJoinDoppio(SediBoxUtils.TipoTabella.Bimbi, "b.ID") + " JOIN pagamenti AS p ON b.ID=p.bimboID) JOIN intestatari AS i ON p.ID=i.pagamentoID WHERE " + SediUtils.queryCondition_SediInUso(false, true) + RagSocialiUtils.queryCondition_inTable_RagSocialiInUso("p.ragSocialeID", false, true) + " p.asilo=?asilo AND i.pagato='0' AND i.docID IS NULL AND ((p.modalita='Anticipato' AND p.dataInizio<=DATE_ADD(CURRENT_DATE, INTERVAL ?pagAntGiorni DAY) AND p.dataInizio>=DATE(?dataInizio)) OR (p.modalita='Posticipato' AND p.dataFine<=DATE_ADD(CURRENT_DATE, INTERVAL ?pagPostGiorni DAY) AND p.dataFine>=DATE(?dataInizio))) GROUP BY b.ID ORDER BY b.cognome ASC, b.nome ASC");
            sqlCommand.Parameters.AddWithValue("?pagAntGiorni", pagAntGiorni);
            sqlCommand.Parameters.AddWithValue("?pagPostGiorni", pagPostGiorni);
            sqlCommand.Parameters.AddWithValue("?dataInizio", dataInizio);
            sqlCommand.Parameters.AddWithValue("?asilo", asilo);
            InfoNidoResult dbResult = database.getResult(sqlCommand);
            int cont = 1;
            foreach (DataRow dataRow in dbResult.dataTable.Rows)
            {
                // contPag is compared as text, so exactly one payment gives the singular phrase
                // and any other count, e.g. 3, gives "3 pagamenti arretrati".
                result.Rows.Add(new string[] 
                    { 
                        cont.ToString(),
                        dataRow["cognome"].ToString() + " " + dataRow["nome"].ToString(),
                        "Presenta " + (dataRow["contPag"].ToString() == "1" ? "un pagamento arretrato" : dataRow["contPag"].ToString() + " pagamenti arretrati"),
                        dataRow["sediNomeAbbreviato"].ToString(),
                        dataRow["sediNomi"].ToString()
                    });
                cont++;
            }

            return result;
        }

        /// <summary>
        /// Lists documents for this edition or for asilo 'ND' that still have an unpaid holder,
        /// newest first. Each is flagged as overdue or as due within five days.
        /// </summary>
        public static DataTable docFiscaliList(InfoNidoDB database)
        {
            DataTable result = new DataTable("docFiscali");
            result.Columns.Add("num");
            result.Columns.Add("tipo");
            result.Columns.Add("nome");
            result.Columns.Add("gg");
            result.Columns.Add("notifica");
            result.Columns.Add("sediNomeAbbreviato");
            result.Columns.Add("sediNomi");

            DateTime oggi = database.getCurrentForcedTime();
            DateTime dataInizio = DateTime.Parse(OpzioniUtils.getValue("notifiche", "dataInizio") ?? "01/01/2000");

            string asilo = "Nido";
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN) asilo = "Materna";

            // The WHERE clause uses aliases f and p, so the shared SELECT text has to define them.
            // A document qualifies when any intestatari row points to it with pagato '0', and
            // GROUP BY f.ID leaves one row per document.
            MySql.Data.MySqlClient.MySqlCommand sqlCommand = new MySql.Data.MySqlClient.MySqlCommand(DocFiscaliUtils.selectDocFiscali_notifiche + "WHERE (p.asilo=?asilo OR p.asilo='ND') AND f.data>=DATE(?dataInizio) AND f.ID IN (SELECT DISTINCT i2.docID FROM intestatari AS i2 WHERE i2.pagato='0') " + DocFiscaliUtils.queryConditionSediERagSociale(true, true, false) + RagSocialiUtils.queryCondition_inTable_RagSocialiInUso("p.ragSocialeID", true, false) + "GROUP BY f.ID ORDER BY f.data DESC, f.numero DESC");
            sqlCommand.Parameters.AddWithValue("?dataInizio", dataInizio);
            sqlCommand.Parameters.AddWithValue("?asilo", asilo);
            InfoNidoResult dbResult = database.getResult(sqlCommand);
            int cont = 1;
            // Assigned just before each row is added, so a message never carries over into a
            // different row.
            string notifica = "";
            foreach (DataRow dataRow in dbResult.dataTable.Rows)
            {
                string numero = "";
                // A null or empty numero leaves the number out of the message.
                if (!dataRow.IsNull("numero") && dataRow["numero"].ToString().Length > 0) numero = " numero " + dataRow["numero"].ToString();
                string dataStr = " del " + DateTime.Parse(dataRow["data"].ToString()).ToShortDateString();
                string tipo = "";
                // Any tipo other than "F" is described as a receipt.
                if (dataRow["tipo"].ToString().CompareTo("F") == 0) tipo = "La fattura";
                else tipo = "La ricevuta";

                string bambinoIntestatario = "";
                string tipoRicevuta = "";
                // The tipo column gets B when the document is tied to a child, shown as child plus
                // holder. Otherwise it gets A when adulto1ID is set and C when it is null, shown
                // with the holder only.
                if (!dataRow.IsNull("bimboID"))
                {
                    bambinoIntestatario = DocFiscaliUtils.getBambinoString(dataRow) + " (" + DocFiscaliUtils.getIntestatarioString(dataRow) + ")";
                    tipoRicevuta = "B";
                }
                else
                {
                    bambinoIntestatario = DocFiscaliUtils.getIntestatarioString(dataRow);
                    tipoRicevuta = (dataRow.IsNull("adulto1ID") ? "C" : "A");
                }

                // A document with a due date is judged against it; one without is judged by its
                // issue date instead.
                if (!dataRow.IsNull("dataScadenza"))
                {
                    // Compared with midnight of the reference day, so a due date earlier than
                    // today counts as overdue and gets gg "-1".
                    if (((DateTime)dataRow["dataScadenza"]).CompareTo(new DateTime(oggi.Year, oggi.Month, oggi.Day, 0, 0, 0)) < 0)
                    {
                        notifica = tipo + numero + dataStr + ", con scadenza in data " + ((DateTime)dataRow["dataScadenza"]).ToShortDateString() + ", non è stata pagata";
                        result.Rows.Add(new string[]
                        {
                            cont.ToString(),
                            tipoRicevuta,
                            bambinoIntestatario,
                            "-1",
                            notifica,
                            dataRow["sediNomeAbbreviato"].ToString(),
                            dataRow["sediNomi"].ToString()
                        });
                        cont++;
                    }
                    else
                    {
                        // Measured from today's midnight: a due date of 12 March on 10 March gives
                        // Days 2 and "scadrà fra 2 giorni". Due dates more than five days away add
                        // no row and leave cont unchanged, so numbering stays consecutive.
                        TimeSpan diff = ((DateTime)dataRow["dataScadenza"]).Subtract(new DateTime(oggi.Year, oggi.Month, oggi.Day, 0, 0, 0));
                        if (diff.Days <= 5)
                        {
                            if (diff.Days == 0) notifica = tipo + numero + dataStr + " scade oggi";
                            else if (diff.Days == 1) notifica = tipo + numero + dataStr + " scadrà fra un giorno";
                            else notifica = tipo + numero + dataStr + " scadrà fra " + diff.Days + " giorni";

                            result.Rows.Add(new string[]
                            {
                                cont.ToString(),
                                tipoRicevuta,
                                bambinoIntestatario,
                                diff.Days.ToString(),
                                notifica,
                                dataRow["sediNomeAbbreviato"].ToString(),
                                dataRow["sediNomi"].ToString()
                            });
                            cont++;
                        }
                    }
                }
                else
                {
                    // Without a due date, only documents issued before today are reported as
                    // unpaid; one issued today produces no row.
                    if (((DateTime)dataRow["data"]).CompareTo(new DateTime(oggi.Year, oggi.Month, oggi.Day, 0, 0, 0)) < 0)
                    {
                        notifica = tipo + numero + ", emessa in data " + ((DateTime)dataRow["data"]).ToShortDateString() + ", non è stata pagata";
                        result.Rows.Add(new string[]
                        {
                            cont.ToString(),
                            tipoRicevuta,
                            bambinoIntestatario,
                            "-1",
                            notifica,
                            dataRow["sediNomeAbbreviato"].ToString(),
                            dataRow["sediNomi"].ToString()
                        });
                        cont++;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Lists this edition's contracts whose dataFine falls within the next five days, today
        /// included, together with the number of days left.
        /// </summary>
        public static DataTable contrattiList(InfoNidoDB database)
        {
            DataTable result = new DataTable("contratti");
            result.Columns.Add("num");
            result.Columns.Add("contrattoID");
            result.Columns.Add("nomeBimbo");
            result.Columns.Add("gg");
            result.Columns.Add("notifica");
            result.Columns.Add("sediNomeAbbreviato");
            result.Columns.Add("sediNomi");

            DateTime oggi = database.getCurrentForcedTime();

            string asilo = "Nido";
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN) asilo = "Materna";

            // MySQL applies the 0 to 5 day window to CURDATE(), while the day count below is taken
            // from the reference date returned by getCurrentForcedTime.
            MySql.Data.MySqlClient.MySqlCommand sqlCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT c.ID, b.cognome, b.nome, c.dataFine " + SediUtils.queryAttributo_sediNomeAbbreviato(true, false) + SediUtils.queryAttributo_sediNomi(true, false) + "FROM contratti AS c LEFT OUTER JOIN bimbi AS b ON b.ID = c.bimboID " + SediUtils.queryJoinDoppio(SediBoxUtils.TipoTabella.Bimbi, "b.ID") + "WHERE " + SediUtils.queryCondition_SediInUso(false, true) + " c.dataFine >= CURDATE() AND DATE_ADD(CURDATE(), INTERVAL 5 DAY) >= c.dataFine AND c.asilo = ?asilo " + RagSocialiUtils.queryCondition_inTable_RagSocialiInUso("c.ragSocialeID", true, false) + "GROUP BY c.ID ORDER BY b.cognome ASC, b.nome ASC");
            sqlCommand.Parameters.AddWithValue("?asilo", asilo);
            InfoNidoResult dbResult = database.getResult(sqlCommand);
            int cont = 1;
            string notifica = "";
            foreach (DataRow dataRow in dbResult.dataTable.Rows)
            {
                // For example, dataFine 13 March with reference day 10 March gives Days 3 and
                // "scadrà fra 3 giorni"; 0 and 1 get their own wording.
                TimeSpan diff = ((DateTime)dataRow["dataFine"]).Subtract(new DateTime(oggi.Year, oggi.Month, oggi.Day, 0, 0, 0));
                if (diff.Days == 0) notifica = "Il contratto n. " + dataRow["ID"].ToString() + " scade oggi";
                else if (diff.Days == 1) notifica = "Il contratto n. " + dataRow["ID"].ToString() + " scadrà fra un giorno";
                else notifica = "Il contratto n. " + dataRow["ID"].ToString() + " scadrà fra " + diff.Days + " giorni";

                result.Rows.Add(new string[]
                {
                    cont.ToString(),
                    dataRow["ID"].ToString(),
                    dataRow["cognome"].ToString() + " " + dataRow["nome"].ToString(),
                    diff.Days.ToString(),
                    notifica,
                    dataRow["sediNomeAbbreviato"].ToString(),
                    dataRow["sediNomi"].ToString()
                });
                cont++;
            }

            return result;
        }

        /// <summary>
        /// Lists prepaid modules and services whose balance for a child is below the
        /// ricaricheSoglia option. Modules come first and services after, each group ordered by
        /// surname.
        /// </summary>
        public static DataTable ricaricheList(InfoNidoDB database)
        {
            DataTable result = new DataTable("ricariche");
            result.Columns.Add("num");
            result.Columns.Add("bimboID");
            result.Columns.Add("nomeBimbo");
            result.Columns.Add("moduloServizio");
            result.Columns.Add("moduloServizioID");
            result.Columns.Add("notifica");
            result.Columns.Add("sediNomeAbbreviato");
            result.Columns.Add("sediNomi");

            // Starts at 0 because rows use ++cont, which gives the first row 1. The counter runs
            // on across both passes, so with three module rows the first service row is numbered
            // 4.
            int cont = 0;
            decimal importo;
            string notifica;
            DateTime oggi = database.getCurrentForcedTime();
            DateTime dataInizio = DateTime.Parse(OpzioniUtils.getValue("notifiche", "dataInizio") ?? "01/01/2000");
            // Defaults to 0, so without the option only negative balances are reported.
            decimal ricaricheSoglia = decimal.Parse(OpzioniUtils.getValue("notifiche", "ricaricheSoglia") ?? "0");

            // prelevo i moduli da controllare
            MySql.Data.MySqlClient.MySqlCommand sqlCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT c.bimboID, b.nome, b.cognome, m.ID, m.tipo, m.iva, m.nome AS moduloNome " + SediUtils.queryAttributo_sediNomeAbbreviato(true, false) + SediUtils.queryAttributo_sediNomi(true, false) + "FROM contratti AS c JOIN moduli AS m ON c.moduloID=m.ID JOIN bimbi AS b ON c.bimboID=b.ID " + SediUtils.queryJoinDoppio(SediBoxUtils.TipoTabella.Bimbi, "b.ID") + "WHERE " + SediUtils.queryCondition_SediInUso(false, true) + " c.asilo=?asilo AND m.ricarica='1' AND c.dataFine>=?dataInizio AND c.dataInizio<=CURRENT_DATE GROUP BY c.bimboID, m.ID ORDER BY b.cognome ASC, b.nome ASC");
            // As in the other lists, version 3 gives "Materna" and every other version gives
            // "Nido".
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN) sqlCommand.Parameters.AddWithValue("?asilo", "Materna");
            else sqlCommand.Parameters.AddWithValue("?asilo", "Nido");
            sqlCommand.Parameters.AddWithValue("?dataInizio", dataInizio);
            // The query keeps contracts that started by CURRENT_DATE and end on or after the
            // configured start date, limited to modules with ricarica '1', with one row per child
            // and module.
            InfoNidoResult dbResult = database.getResult(sqlCommand);
            foreach (DataRow dataRow in dbResult.dataTable.Rows)
            {
                // The balance is read for each child and module pair at the reference time oggi,
                // with the module's tipo passed along.
                importo = RicaricheUtils.getSaldoModulo(dataRow["bimboID"].ToString(), dataRow["ID"].ToString(), dataRow["tipo"].ToString(), false, oggi, database);
                // The threshold is compared with the balance as returned, before the iva
                // adjustment that is applied only for display.
                if (importo < ricaricheSoglia)
                {
                    // The displayed amount is the balance passed with the row's iva value through
                    // PagamentiUtils.getTotaleIvatoDecimal, then formatted by getPrezzoString;
                    // decimal.Parse throws if iva is not numeric.
                    notifica = "Modulo \"" + dataRow["moduloNome"].ToString() + "\" con saldo di " + PagamentiUtils.getPrezzoString(PagamentiUtils.getTotaleIvatoDecimal(importo, decimal.Parse(dataRow["iva"].ToString())), true, false, false, false);
                    // Tag "M" and the module ID in moduloServizioID tell the reader of the table
                    // which kind of item the row refers to.
                    result.Rows.Add(new string[] 
                    { 
                        (++cont).ToString(),
                        dataRow["bimboID"].ToString(),
                        dataRow["cognome"].ToString() + " " + dataRow["nome"].ToString(),
                        "M",
                        dataRow["ID"].ToString(),
                        notifica,
                        dataRow["sediNomeAbbreviato"].ToString(),
                        dataRow["sediNomi"].ToString()
                    });
                }
            }

            // prelevo i servizi da controllare
            sqlCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT c.bimboID, b.nome, b.cognome, s.ID, s.iva, s.nome AS servizioNome " + SediUtils.queryAttributo_sediNomeAbbreviato(true, false) + SediUtils.queryAttributo_sediNomi(true, false) + "FROM contratti AS c JOIN contrattiServizi AS cs ON c.ID=cs.contrattoID JOIN servizi AS s ON cs.servizioID=s.ID JOIN bimbi AS b ON c.bimboID=b.ID " + SediUtils.queryJoinDoppio(SediBoxUtils.TipoTabella.Bimbi, "b.ID") + "WHERE " + SediUtils.queryCondition_SediInUso(false, true) + " c.asilo=?asilo AND cs.tipo='PR' AND c.dataFine>=?dataInizio AND c.dataInizio<=CURRENT_DATE GROUP BY c.bimboID, s.ID ORDER BY b.cognome ASC, b.nome ASC");
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN) sqlCommand.Parameters.AddWithValue("?asilo", "Materna");
            else sqlCommand.Parameters.AddWithValue("?asilo", "Nido");
            sqlCommand.Parameters.AddWithValue("?dataInizio", dataInizio);
            // Second pass: services linked to active contracts through contrattiServizi rows with
            // tipo 'PR', one row per child and service, checked against the same threshold.
            dbResult = database.getResult(sqlCommand);
            foreach (DataRow dataRow in dbResult.dataTable.Rows)
            {
                // Unlike the module call, getSaldoServizio takes no tipo argument.
                importo = RicaricheUtils.getSaldoServizio(dataRow["bimboID"].ToString(), dataRow["ID"].ToString(), false, oggi, database);
                if (importo < ricaricheSoglia)
                {
                    notifica = "Servizio \"" + dataRow["servizioNome"].ToString() + "\" con saldo di " + PagamentiUtils.getPrezzoString(PagamentiUtils.getTotaleIvatoDecimal(importo, decimal.Parse(dataRow["iva"].ToString())), true, false, false, false);
                    // Rows tagged "S" carry the service ID in moduloServizioID.
                    result.Rows.Add(new string[] 
                    { 
                        (++cont).ToString(),
                        dataRow["bimboID"].ToString(),
                        dataRow["cognome"].ToString() + " " + dataRow["nome"].ToString(),
                        "S",
                        dataRow["ID"].ToString(),
                        notifica,
                        dataRow["sediNomeAbbreviato"].ToString(),
                        dataRow["sediNomi"].ToString()
                    });
                }
            }
            // When nothing qualifies, the table comes back empty but with its columns, as in the
            // other lists.
            return result;
        }
    }
}
