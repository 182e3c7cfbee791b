/*
 * Creates, previews, regenerates and deletes payment rows (table pagamenti) and their holder rows
 * (table intestatari) for a child's contract on a module or a service. generaPagamenti walks the
 * billing periods of a contract and calls emettiPagamento_ReturnID once per period. That method
 * computes quantity, price and VAT, inserts the payment, its holder shares and cost-centre links,
 * and mirrors each share into a preview table built by getDTAnteprima. eliminaPagamenti removes
 * the payments that can be regenerated from a start date, which the getData* helpers choose.
 * calcolaTotCliente and calcolaTotAdulto split a discounted price among the holders.
 * getContentNewPag, aggiornaInserisciPagamento, aggiornaTotalePagamento and getContentPag load or
 * build rowPagContent objects on top of the selectPagamenti query.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using MySql.Data.MySqlClient;

using InfoAsiloComponents;

namespace InfoNido
{
    /// <summary>
    /// A static class with no instance state. The only shared data are the public static SQL
    /// strings at the end, which callers extend by appending WHERE and ORDER BY clauses.
    /// </summary>
    public static class PagamentiUtils
    {
        /// <summary>
        /// Italian warning for module payments whose total cannot be updated. Besides the paid and
        /// fiscal-document causes, it also names a missing contract as a reason the total could not
        /// be computed.
        /// </summary>
        public const string pagamentiModuliAggError = "Attenzione: il totale relativo ad alcuni pagamenti non può essere aggiornato.\n" +
                                                        "I pagamenti potrebbero essere già pagati o inclusi in un Documento fiscale, o non è stato possibile calcolarne il totale (per " +
                                                        "la mancanza di un contratto).";
        /// <summary>
        /// The same warning for service payments, without the missing-contract clause that the
        /// module version carries.
        /// </summary>
        public const string pagamentiServiziAggError = "Attenzione: il totale relativo ad alcuni pagamenti non può essere aggiornato.\n" +
                                                        "I pagamenti potrebbero essere già pagati o inclusi in un Documento fiscale.";                                                        
        /// <summary>
        /// Returns a preview of the holder rows of the payments this filter keeps: those starting
        /// before daData, plus those with any holder marked paid or linked to a document. When
        /// saveToDB is true it then deletes every other payment of the same contract, module or
        /// service, and tipo. The result is null if the DELETE fails. With saveToDB false the
        /// database is left untouched.
        /// </summary>
        public static DataTable eliminaPagamenti(string contrattoID, TipoPagamento modServ, string modServID, string tipo,
                                                 string periodicita, DateTime daData, bool saveToDB, InfoNidoDB database)
        {
            //allineamento dei pagamenti senza periodicità, si svolge come se fosse "unaTantum"
            if (daData != DateTime.MaxValue && periodicita == PeriodicitaUtils.periodicitaUnaTantum())
                daData = DateTime.MinValue;

            // Starts from the fixed, all-string column set shared with generaPagamenti and
            // emettiPagamento_ReturnID, so the rows from these methods can sit side by side in one
            // grid.
            DataTable dtAnteprima = getDTAnteprima();

            // The FROM/WHERE tail is shared by the preview subquery and the DELETE, so both work
            // on exactly the same set. The column name is spliced in from the enum only: Modulo
            // gives moduloID, any other value gives servizioID. The inner NOT IN drops a payment
            // as soon as one of its holders is paid ('1') or has a docID. The pagamentoID IS NOT
            // NULL filter matters because NOT IN against a list holding a NULL matches no rows at
            // all.
            string query_common = "FROM pagamenti AS p2 " +
                                  "WHERE p2.contrattoID=?contrattoID " +
                                  "AND p2." + (modServ == TipoPagamento.Modulo ? "moduloID" : "servizioID") + "=?modServID " +
                                  "AND p2.tipo=?tipo " +
                                  "AND p2.dataInizio>=?daData " +
                                  "AND p2.ID NOT IN ( " +
	                              "    SELECT DISTINCT i3.pagamentoID " +
                                  "    FROM intestatari AS i3 " +
                                  "    WHERE (i3.pagato='1' OR i3.docID IS NOT NULL) " +
	                              "    AND i3.pagamentoID IS NOT NULL " +
	                              ") ";

            // The join yields one result row per holder, so a payment split among two adults and a
            // client adds three preview rows. The outer NOT IN inverts query_common, so the
            // preview shows the rows that survive the DELETE, not the ones removed.
            MySqlCommand cmd = new MySqlCommand("SELECT * FROM pagamenti AS p1 " +
                                                        "JOIN intestatari AS i1 ON p1.ID=i1.pagamentoID " +
                                                        "WHERE p1.contrattoID=?contrattoID " +
                                                        "AND p1." + (modServ == TipoPagamento.Modulo ? "moduloID" : "servizioID") + "=?modServID " +
                                                        "AND p1.tipo=?tipo " +
                                                        "AND p1.ID NOT IN ( 	" +
	                                                        "SELECT p2.ID " + query_common + ")");

            // Note - MySQL cannot modify on the fly the table which is the FROM of a SELECT.
            // Error Code : 1093
	        // You cannot specify target table 'p' for update in FROM clause 
            cmd.Parameters.AddWithValue("?contrattoID", contrattoID);
            // The parameters are bound by name, so the order of these AddWithValue calls does not
            // need to match their order in the SQL.
            cmd.Parameters.AddWithValue("?modServID", modServID); 
            cmd.Parameters.AddWithValue("?tipo", tipo);
            cmd.Parameters.AddWithValue("?daData", daData);

            // Each joined row is turned into display strings. Dates and decimals are parsed back
            // from their ToString form, so a NULL in dataInizio, dataFine, qta, prezzo, sconto,
            // iva, perc or fisso makes Parse throw on the empty string.
            InfoNidoResult result = database.getResult(cmd);
            foreach (DataRow dr in result.dataTable.Rows)
            {
                DataRow drAnteprima = dtAnteprima.NewRow();

                // The "E" prefix marks rows that already exist, as opposed to the "N1", "N2"… rows
                // that generaPagamenti writes for newly generated periods.
                drAnteprima["ID"] = "E" + dr["ID"].ToString();
                // ToShortDateString follows the current culture, so the text differs between
                // machines even though the stored date is the same.
                drAnteprima["dataInizio"] = DateTime.Parse(dr["dataInizio"].ToString()).ToShortDateString();
                drAnteprima["dataFine"] = DateTime.Parse(dr["dataFine"].ToString()).ToShortDateString();
                // Quantity always shows two decimals, for example 3 becomes "3.00". Percentages
                // and VAT use format "0" and show whole numbers, so 10.00 becomes "10".
                drAnteprima["quantita"] = decimal.Parse(dr["qta"].ToString()).ToString("0.00");
                // getPrezzoString with every flag false gives the bare number with a thousands
                // separator and two or three decimals, with no euro sign, suffix or parentheses.
                drAnteprima["prezzo"] = getPrezzoString(decimal.Parse(dr["prezzo"].ToString()), false, false, false, false);
                drAnteprima["scontoPerc"] = decimal.Parse(dr["scontoPerc"].ToString()).ToString("0");
                drAnteprima["scontoFisso"] = getPrezzoString(decimal.Parse(dr["scontoFisso"].ToString()), false, false, false, false);
                drAnteprima["iva"] = decimal.Parse(dr["iva"].ToString()).ToString("0");
                // An empty string and DBNull are treated the same: either way the preview cell
                // gets null instead of "", which matches how emettiPagamento_ReturnID fills these
                // columns.
                if (dr["adulto1ID"] != DBNull.Value && dr["adulto1ID"].ToString().Length > 0)
                    drAnteprima["adulto1ID"] = dr["adulto1ID"].ToString();
                else
                    drAnteprima["adulto1ID"] = null;
                if (dr["adulto2ID"] != DBNull.Value && dr["adulto2ID"].ToString().Length > 0)
                    drAnteprima["adulto2ID"] = dr["adulto2ID"].ToString();
                else
                    drAnteprima["adulto2ID"] = null;
                if (dr["clienteID"] != DBNull.Value && dr["clienteID"].ToString().Length > 0)
                    drAnteprima["clienteID"] = dr["clienteID"].ToString();
                else
                    drAnteprima["clienteID"] = null;
                drAnteprima["perc"] = decimal.Parse(dr["perc"].ToString()).ToString("0");
                drAnteprima["fisso"] = getPrezzoString(decimal.Parse(dr["fisso"].ToString()), false, false, false, false);
                // ragSocialeID, metodoPag, docID and pagato are copied as plain strings, so a NULL
                // here shows as "" rather than null.
                drAnteprima["ragSocialeID"] = dr["ragSocialeID"].ToString();
                drAnteprima["metodoPag"] = dr["metodoPag"].ToString();
                if (dr["contoID"] != DBNull.Value && dr["contoID"].ToString().Length > 0)
                    drAnteprima["contoID"] = dr["contoID"].ToString();
                else
                    drAnteprima["contoID"] = null;
                drAnteprima["docID"] = dr["docID"].ToString();
                drAnteprima["pagato"] = dr["pagato"].ToString();

                dtAnteprima.Rows.Add(drAnteprima);
            }

            // The DELETE runs only after the preview is built, and only when saveToDB is set.
            // Because the preview lists the rows that survive, it is valid whether or not the
            // delete then runs.
            if (saveToDB)
            {
                // A new command is needed because the DELETE text differs, and its parameters must
                // be bound again with the same values. Otherwise the set deleted could differ from
                // the set excluded in the preview.
                cmd = new MySqlCommand("DELETE p2 " + query_common);
                cmd.Parameters.AddWithValue("?contrattoID", contrattoID);
                cmd.Parameters.AddWithValue("?modServID", modServID);
                cmd.Parameters.AddWithValue("?tipo", tipo);
                cmd.Parameters.AddWithValue("?daData", daData);

                // On failure null is returned in place of the preview, so callers can tell a
                // failed delete from an empty result, which is a table with no rows.
                if (!database.delete(cmd))
                    return null;
            }

            return dtAnteprima;
        }

        /// <summary>
        /// Chooses moduloID or servizioID according to modServ and passes periodicita through, so
        /// the one-off remapping of daData also applies when called with a DatiPagamenti.
        /// </summary>
        public static DataTable eliminaPagamenti(DatiPagamenti dati, DateTime daData, bool saveToDB, InfoNidoDB database)
        {
            return eliminaPagamenti(dati.contrattoID, dati.modServ, (dati.modServ == TipoPagamento.Modulo ? dati.moduloID : dati.servizioID), dati.tipo, dati.periodicita, daData, saveToDB, database);
        }

        //CALCOLO DEI PAGAMENTI GENERATI AUTOMATICAMENTE
        public static DataTable generaPagamenti(DatiPagamenti dati, DateTime daData, bool saveToDB, InfoNidoDB database)
        {
            // With manual periodicity the table comes back empty. A failing emission renames the
            // table to "ERROR" without stopping the loop, so callers must check TableName as well
            // as the rows. Rows added for the k-th emitted period get ID "Nk", so every holder row
            // of one payment shares the same ID.
            DataTable dtAnteprima = getDTAnteprima();

            //se periodicità è manuale, non genero nulla
            if (dati.periodicita == PeriodicitaUtils.periodicitaManuale()) //manuale
                return dtAnteprima;
            //se periodicità è una tantum, genero un pagamento con data inizio e fine al giorno di addebito
            if (dati.periodicita == PeriodicitaUtils.periodicitaUnaTantum())
            {
                // first records where this payment's rows start, so only rows added by this
                // emission get the "N1" ID. For a one-off payment the start and end are both
                // giornoInizioAddebito, and daData plays no part.
                int first = dtAnteprima.Rows.Count;
                if (!emettiPagamento(dati, dati.giornoInizioAddebito, dati.giornoInizioAddebito, dtAnteprima, saveToDB, database))
                    dtAnteprima.TableName = "ERROR";
                for (int i = first; i < dtAnteprima.Rows.Count; i++)
                    dtAnteprima.Rows[i]["ID"] = "N1";
                return dtAnteprima;
            }

            // A payment can never be generated from before the contract start. AddDays(0) just
            // returns the same date.
            if (daData < dati.dataInizioContratto)
                daData = dati.dataInizioContratto.AddDays(0);

            //la prima data inizio è il giorno di addebito
            DateTime dataInizio = dati.giornoInizioAddebito;
            //la data fine si ricava sommando un periodo
            DateTime dataFine = PeriodicitaUtils.getFinePeriodo(dataInizio, dati.periodicita);
            // The loop keeps going while any of three cases holds: the period starts within
            // [daData, contract end], the period ends on or before the contract end, or a single
            // period spans both daData and the contract end. For example, take periods 1–31 Jan
            // and 1–28 Feb, daData 10 Jan and a contract ending 15 Feb. January is emitted as
            // 10–31 Jan, February as 1–15 Feb, and the March period fails all three tests, which
            // ends the loop.
            int numPag = 0;
            while ((daData <= dataInizio && dataInizio <= dati.dataFineContratto) ||
                    (dataFine <= dati.dataFineContratto || (dataInizio < daData && dataFine > dati.dataFineContratto)))
            {
                // Clamps the period to [daData, contract end], so the first and last payments can
                // cover a shortened span while the periods in between are emitted whole.
                DateTime dataMinimaInizio = dataInizio < daData ? daData : dataInizio;
                // The end is capped at dataFineContratto, so no generated payment extends past the
                // contract.
                DateTime dataMassimaFine = dataFine > dati.dataFineContratto ? dati.dataFineContratto : dataFine;

                // Periods ending before daData are stepped over without emitting and without
                // raising numPag, so the numbering always starts at N1 with the first period
                // actually generated.
                if (dataFine >= daData)
                {
                    // first is taken before the call so the loop below touches only the rows this
                    // emission adds, which can be up to three (adult 1, adult 2, client).
                    int first = dtAnteprima.Rows.Count;

                    // The counter goes up before the emission, so a period whose emission fails
                    // still uses up its number.
                    numPag++;

                    // Any false result marks the whole table as "ERROR", but later periods are
                    // still emitted and added.
                    if (!emettiPagamento(dati, dataMinimaInizio, dataMassimaFine, dtAnteprima, saveToDB, database))
                        dtAnteprima.TableName = "ERROR";

                    // Overwrites the ID of every holder row this period produced, since
                    // emettiPagamento_ReturnID leaves the ID column unset.
                    for (int i = first; i < dtAnteprima.Rows.Count; i++)
                        dtAnteprima.Rows[i]["ID"] = "N" + numPag.ToString();
                }

                //le date di inizio e fine si aggiornano sommando un nuovo periodo
                dataInizio = PeriodicitaUtils.getNextInizioPeriodo(dataInizio, dati.periodicita);
                // The end is always derived from the new start, so each period's length comes from
                // PeriodicitaUtils and not from the previous end.
                dataFine = PeriodicitaUtils.getFinePeriodo(dataInizio, dati.periodicita); 
            }

            return dtAnteprima;
        }

        /// <summary>
        /// Emits an unpaid payment with no payment date, since MinValue becomes NULL further down.
        /// true means the inner method returned an ID, which happens only when saveToDB is set and
        /// every insert succeeded.
        /// </summary>
        public static bool emettiPagamento(DatiPagamenti dati, DateTime dataInizio, DateTime dataFine, DataTable dtAnteprima, bool saveToDB, InfoNidoDB database)
        {
            return emettiPagamento_ReturnID(dati, dataInizio, dataFine, false, DateTime.MinValue, dtAnteprima, saveToDB, database) != null;
        }

        /// <summary>
        /// Same as the overload above, but the caller chooses whether the holder rows start as paid
        /// and which payment date they carry.
        /// </summary>
        public static bool emettiPagamento(DatiPagamenti dati, DateTime dataInizio, DateTime dataFine, bool pagato, DateTime dataPagamento, DataTable dtAnteprima, bool saveToDB, InfoNidoDB database)
        {
            return emettiPagamento_ReturnID(dati, dataInizio, dataFine, pagato, dataPagamento, dtAnteprima, saveToDB, database) != null;
        }

        /// <summary>
        /// Reads the VAT rate of the module or service and works out quantity and unit price from
        /// tipo. It inserts one pagamenti row, then a holder row for each share that applies, each
        /// followed by its cost-centre links. Every share is also added to dtAnteprima. The result
        /// is the new payment ID as a string, or null if saveToDB was false, the payment insert
        /// failed, or any later insert failed.
        /// </summary>
        public static string emettiPagamento_ReturnID(DatiPagamenti dati, DateTime dataInizio, DateTime dataFine, bool pagato, DateTime dataPagamento, DataTable dtAnteprima, bool saveToDB, InfoNidoDB database)
        {
            // esito collects failures of the holder and cost-centre inserts. If the payment insert
            // fails the method returns early instead, before any preview row is added.
            bool esito = true;

            //calcolo la quantità e il prezzo
            decimal prezzo = 0;
            // qta and prezzo stay 0 for a tipo other than PB, PR or PS, so such a payment is
            // stored with zero quantity and price.
            decimal qta = 0;
            decimal iva = 0;

            string report = null;
            // -1 is the marker for "no payment row was stored". It is also what the holder rows
            // are bound to in preview mode, where those commands are never executed.
            int pagamentoID_int = -1;

            MySqlCommand cmd;
            DataRow row = null;

            //devo leggere l'iva dal servizio o dal modulo
            if (dati.modServ == TipoPagamento.Servizio)
            {
                // Rows[0] assumes the service exists. An unknown ID leaves the result empty, and
                // reading Rows[0] then throws.
                cmd = new MySqlCommand("SELECT iva FROM servizi WHERE ID=?servizioID");
                cmd.Parameters.AddWithValue("?servizioID", dati.servizioID);
                InfoNidoResult result = database.getResult(cmd);
                row = result.dataTable.Rows[0];
            }
            if (dati.modServ == TipoPagamento.Modulo)
            {
                cmd = new MySqlCommand("SELECT iva FROM moduli WHERE ID=?moduloID");
                cmd.Parameters.AddWithValue("?moduloID", dati.moduloID);
                InfoNidoResult result = database.getResult(cmd);
                row = result.dataTable.Rows[0];
            }
            // VAT is read as an integer percentage such as "22" and kept as a decimal. Text with
            // decimals would make int.Parse throw.
            iva = int.Parse(row["iva"].ToString());

            // PB and PR bill the stored price once (quantity 1). PS counts usage over [dataInizio,
            // dataFine] through DocFiscaliUtils and also keeps an XML report of that count in the
            // payment row.
            if (dati.tipo == "PB" || dati.tipo == "PR")
            {
                prezzo = dati.prezzo;
                qta = 1;
            }
            else if (dati.tipo == "PS")
            {
                // Services and modules are counted by different DocFiscaliUtils routines. The
                // module count takes no module ID, only the child and the date range.
                if (dati.modServ == PagamentiUtils.TipoPagamento.Servizio)
                {
                    DocFiscaliUtils.QtaServizio qtaServ = DocFiscaliUtils.calcoloQtaErogazioniServizio(database, dati.bimboID, dati.servizioID, dataInizio, dataFine);
                    qta = qtaServ.qta;
                    prezzo = qtaServ.prezzo;
                    report = DocFiscaliUtils.qtaServizioStructToXml(qtaServ, true);
                }
                else
                {
                    DocFiscaliUtils.TotPresenze totPresenze = DocFiscaliUtils.calcoloQtaErogazioniModulo(database, dati.bimboID, dataInizio, dataFine);
                    qta = totPresenze.qta;
                    prezzo = totPresenze.prezzo;
                    report = DocFiscaliUtils.totPresenzeStructToXml(totPresenze, true);
                }
            }

            // The VALUES list is positional, so its order has to match the column order of
            // pagamenti exactly. The leading null lets the auto-increment key be assigned.
            cmd = new MySqlCommand("INSERT INTO pagamenti " +
                                                "VALUES (null, ?contrattoID, ?bimboID, ?adultoID, ?ragSocialeID, ?asilo, ?dataInizio, ?dataFine, ?dataScadenza, " +
                                                    "?modalita, ?servizioID, ?moduloID, ?tipo, " +
                                                    "?modificato, ?qta, ?prezzo, ?scontoPerc, ?scontoFisso, ?saldoIniziale, ?iva, ?report)");

            cmd.Parameters.AddWithValue("?contrattoID", dati.contrattoID);
            cmd.Parameters.AddWithValue("?bimboID", dati.bimboID);
            // The payment row itself never names an adult. The adults who pay are recorded only in
            // the intestatari rows below.
            cmd.Parameters.AddWithValue("?adultoID", null);
            cmd.Parameters.AddWithValue("?ragSocialeID", dati.ragSocialeID);
            cmd.Parameters.AddWithValue("?asilo", dati.asilo);
            cmd.Parameters.AddWithValue("?dataInizio", dataInizio);
            cmd.Parameters.AddWithValue("?dataFine", dataFine);
            cmd.Parameters.AddWithValue("?dataScadenza", (dati.dataScadenza == null ? null : dati.dataScadenza));
            cmd.Parameters.AddWithValue("?modalita", dati.modalita);
            cmd.Parameters.AddWithValue("?servizioID", dati.servizioID);
            cmd.Parameters.AddWithValue("?moduloID", dati.moduloID);
            cmd.Parameters.AddWithValue("?tipo", dati.tipo);
            // Generated payments start with modificato "0". The update paths further down refuse
            // any payment whose rowPagContent reports isModificato.
            cmd.Parameters.AddWithValue("?modificato", "0");
            cmd.Parameters.AddWithValue("?qta", qta);
            // The stored prezzo is the computed unit price, which for PS comes from the usage
            // count. The preview rows below show dati.prezzo instead.
            cmd.Parameters.AddWithValue("?prezzo", prezzo);
            cmd.Parameters.AddWithValue("?scontoPerc", dati.scontoPerc);
            cmd.Parameters.AddWithValue("?scontoFisso", dati.scontoFisso);
            cmd.Parameters.AddWithValue("?saldoIniziale", (dati.saldoIniziale == null ? null : dati.saldoIniziale));
            cmd.Parameters.AddWithValue("?iva", iva);
            cmd.Parameters.AddWithValue("?report", report);

            // LastInsertedId is read straight after the insert on the same command. It becomes the
            // foreign key for every holder row that follows.
            if (saveToDB)
            {
                if (!database.insert(cmd))
                    return null;
                else
                    pagamentoID_int = (int)cmd.LastInsertedId;
            }
            else
            {
                pagamentoID_int = -1;
            }

            DataRow drAnteprima;
            string intestatarioID;
            string ccostoRef;
            string ccostoRefModServ;
            // Adult 1 gets a share only with a positive percentage, and only if no client exists
            // or the client does not cover 100%. The clienteID != null part of the inner test is
            // implied by its first half being false.
            if (dati.a1Perc > 0)
            {
                if (dati.clienteID == null || (dati.clienteID != null && dati.cPerc != 100))
                {
                    drAnteprima = dtAnteprima.NewRow();

                    drAnteprima["dataInizio"] = dataInizio.ToShortDateString();
                    drAnteprima["dataFine"] = dataFine.ToShortDateString();
                    drAnteprima["quantita"] = qta.ToString("0.00");
                    // The preview shows the listed dati.prezzo and dati.scontoFisso, not the
                    // computed unit price, so for PS payments this column can differ from what is
                    // stored.
                    drAnteprima["prezzo"] = getPrezzoString(dati.prezzo, false, false, false, false);
                    drAnteprima["scontoPerc"] = dati.scontoPerc.ToString("0");
                    drAnteprima["scontoFisso"] = getPrezzoString(dati.scontoFisso, false, false, false, false);
                    drAnteprima["iva"] = iva.ToString("0");
                    drAnteprima["adulto1ID"] = dati.dfAdulto1;
                    // Adult 2 is named together with adult 1 on the same holder row only when
                    // adult 1 carries 100%. Otherwise adult 2 can get a separate row in the next
                    // block.
                    if (dati.a1Perc == 100 && dati.dfAdulto2 != null && dati.dfAdulto2.Length > 0)
                        drAnteprima["adulto2ID"] = dati.dfAdulto2;
                    else
                        drAnteprima["adulto2ID"] = null;
                    drAnteprima["clienteID"] = null;
                    drAnteprima["perc"] = dati.a1Perc.ToString("0");
                    // Adult shares never have a fixed amount. Only the client share uses fisso.
                    drAnteprima["fisso"] = getPrezzoString(0, false, false, false, false);
                    drAnteprima["ragSocialeID"] = dati.ragSocialeID;
                    drAnteprima["metodoPag"] = dati.a1MetodoPag;
                    drAnteprima["contoID"] = dati.a1ContoID;
                    drAnteprima["docID"] = null;
                    // The same pagato flag is written to the preview and to every holder row of
                    // the payment.
                    drAnteprima["pagato"] = (pagato ? "1" : "0");

                    dtAnteprima.Rows.Add(drAnteprima);

                    // As with the payment row, the holder VALUES list is positional, with null
                    // first for the auto-increment ID.
                    cmd = new MySqlCommand("INSERT INTO intestatari " +
                                            "VALUES (null, ?pagamentoID, ?docID, ?adulto1ID, ?adulto2ID, ?clienteID, ?perc, ?fisso, " +
                                            "?prezzoTotale, ?metodoPag, ?contoID, ?descrizione, ?pagato, ?dataPagamento, ?note)");

                    // In preview mode this binds -1, but the command runs only when saveToDB is
                    // set, so -1 is never written.
                    cmd.Parameters.AddWithValue("?pagamentoID", pagamentoID_int);
                    cmd.Parameters.AddWithValue("?docID", DBNull.Value);
                    cmd.Parameters.AddWithValue("?adulto1ID", dati.dfAdulto1);
                    if (dati.a1Perc == 100 && dati.dfAdulto2 != null && dati.dfAdulto2.Length > 0)
                        cmd.Parameters.AddWithValue("?adulto2ID", dati.dfAdulto2);
                    else
                        cmd.Parameters.AddWithValue("?adulto2ID", DBNull.Value);
                    cmd.Parameters.AddWithValue("?clienteID", DBNull.Value);
                    cmd.Parameters.AddWithValue("?perc", dati.a1Perc);
                    cmd.Parameters.AddWithValue("?fisso", 0);
                    // The adult's stored total is computed from the actual qta and prezzo, minus
                    // any client share, and then scaled by a1Perc. See calcolaTotAdulto for a
                    // worked example.
                    cmd.Parameters.AddWithValue("?prezzoTotale", calcolaTotAdulto(prezzo, iva, qta, dati.scontoPerc, dati.scontoFisso, dati.a1Perc, dati.cPerc, dati.cFisso).prezzoTotale);
                    cmd.Parameters.AddWithValue("?metodoPag", dati.a1MetodoPag);
                    cmd.Parameters.AddWithValue("?contoID", dati.a1ContoID);
                    cmd.Parameters.AddWithValue("?descrizione", DBNull.Value);
                    cmd.Parameters.AddWithValue("?pagato", (pagato ? "1" : "0"));
                    // DateTime.MinValue stands for "no payment date" and is stored as NULL. The
                    // cast to object lets both branches of the conditional share one type.
                    cmd.Parameters.AddWithValue("?dataPagamento", dataPagamento == DateTime.MinValue ? DBNull.Value : (object)dataPagamento);
                    cmd.Parameters.AddWithValue("?note", DBNull.Value);

                    // The holder and its cost-centre links are written only when saving. A failed
                    // holder insert clears esito but does not stop the adult 2 and client blocks
                    // from running.
                    if (saveToDB)
                    {
                        if (database.insert(cmd))
                        {
                            // The new holder ID is captured before cmd is replaced by the
                            // cost-centre command, which would otherwise overwrite LastInsertedId.
                            intestatarioID = ""+cmd.LastInsertedId;
                            
                            // The cost-centre source table is picked from fixed literals: modules
                            // use cCostoModuli, PS services use cCostoServiziPS, and any other
                            // service tipo (PB or PR) uses cCostoServiziPB.
                            ccostoRef = (dati.modServ == TipoPagamento.Modulo ? "cCostoModuli"
                                                    : dati.tipo == "PS" ? "cCostoServiziPS" : "cCostoServiziPB");
                            ccostoRefModServ = (dati.modServ == TipoPagamento.Modulo ? dati.moduloID : dati.servizioID);

                            // Copies every cost centre linked to the module or service into
                            // cCostoIntestatari for the new holder. The LEFT JOIN keeps cost
                            // centres with no company restriction (rsC NULL) as well as those
                            // restricted to this ragSocialeID.
                            cmd = new MySqlCommand("INSERT INTO cCostoIntestatari (rifID,cCostoID) "+
                                                   "SELECT ?intestatarioID, cRif.cCostoID FROM "+ccostoRef+" AS cRif "+
                                                   "LEFT OUTER JOIN ragSocialiCentriCosto AS rsC ON rsC.rifID=cRif.cCostoID "+
                                                   "WHERE cRif.rifID=?rifModServID "+
                                                   "AND (rsC.ragSocialeID=?ragSocialeID OR rsC.ragSocialeID IS NULL)");
                            cmd.Parameters.AddWithValue("?intestatarioID", intestatarioID);
                            cmd.Parameters.AddWithValue("?rifModServID", ccostoRefModServ);
                            cmd.Parameters.AddWithValue("?ragSocialeID", dati.ragSocialeID);
                            // A failed link insert only clears esito. The holder row already
                            // inserted stays in the table.
                            if (!database.insert(cmd))
                                esito = false;
                        }
                        else
                        {
                            esito = false;
                        }
                    }
                }
            }

            // Adult 2 follows the same inclusion rule and the same insert steps as adult 1, but is
            // always the only adult on its row and uses the a2 percentage, method and account.
            if (dati.a2Perc > 0)
            {
                // Like adult 1, this share is skipped when a client covers 100%, so a fully
                // client-paid payment has just the client row.
                if (dati.clienteID == null || (dati.clienteID != null && dati.cPerc != 100))
                {
                    drAnteprima = dtAnteprima.NewRow();

                    drAnteprima["dataInizio"] = dataInizio.ToShortDateString();
                    drAnteprima["dataFine"] = dataFine.ToShortDateString();
                    drAnteprima["quantita"] = qta.ToString("0.00");
                    drAnteprima["prezzo"] = getPrezzoString(dati.prezzo, false, false, false, false);
                    drAnteprima["scontoPerc"] = dati.scontoPerc.ToString("0");
                    drAnteprima["scontoFisso"] = getPrezzoString(dati.scontoFisso, false, false, false, false);
                    drAnteprima["iva"] = iva.ToString("0");
                    drAnteprima["adulto1ID"] = dati.dfAdulto2;
                    drAnteprima["adulto2ID"] = null;
                    drAnteprima["clienteID"] = null;
                    drAnteprima["perc"] = dati.a2Perc.ToString("0");
                    drAnteprima["fisso"] = getPrezzoString(0, false, false, false, false);
                    drAnteprima["ragSocialeID"] = dati.ragSocialeID;
                    drAnteprima["metodoPag"] = dati.a2MetodoPag;
                    drAnteprima["contoID"] = dati.a2ContoID;
                    drAnteprima["docID"] = null;
                    drAnteprima["pagato"] = (pagato ? "1" : "0");

                    dtAnteprima.Rows.Add(drAnteprima);

                    cmd = new MySqlCommand("INSERT INTO intestatari " +
                                            "VALUES (null, ?pagamentoID, ?docID, ?adulto1ID, adulto2ID, ?clienteID, ?perc, ?fisso, " +
                                            "?prezzoTotale, ?metodoPag, ?contoID, ?descrizione, ?pagato, ?dataPagamento, ?note)");

                    cmd.Parameters.AddWithValue("?pagamentoID", pagamentoID_int);
                    cmd.Parameters.AddWithValue("?docID", DBNull.Value);
                    cmd.Parameters.AddWithValue("?adulto1ID", dati.dfAdulto2);
                    cmd.Parameters.AddWithValue("?adulto2ID", DBNull.Value);
                    cmd.Parameters.AddWithValue("?clienteID", DBNull.Value);
                    cmd.Parameters.AddWithValue("?perc", dati.a2Perc);
                    cmd.Parameters.AddWithValue("?fisso", 0);
                    cmd.Parameters.AddWithValue("?prezzoTotale", calcolaTotAdulto(prezzo, iva, qta, dati.scontoPerc, dati.scontoFisso, dati.a2Perc, dati.cPerc, dati.cFisso).prezzoTotale);
                    cmd.Parameters.AddWithValue("?metodoPag", dati.a2MetodoPag);
                    cmd.Parameters.AddWithValue("?contoID", dati.a2ContoID);
                    cmd.Parameters.AddWithValue("?descrizione", DBNull.Value);
                    cmd.Parameters.AddWithValue("?pagato", (pagato ? "1" : "0"));
                    cmd.Parameters.AddWithValue("?dataPagamento", dataPagamento == DateTime.MinValue ? DBNull.Value : (object)dataPagamento);
                    cmd.Parameters.AddWithValue("?note", DBNull.Value);

                    if (saveToDB)
                    {
                        if (database.insert(cmd))
                        {
                            intestatarioID = "" + cmd.LastInsertedId;

                            ccostoRef = (dati.modServ == TipoPagamento.Modulo ? "cCostoModuli"
                                                    : dati.tipo == "PS" ? "cCostoServiziPS" : "cCostoServiziPB");
                            ccostoRefModServ = (dati.modServ == TipoPagamento.Modulo ? dati.moduloID : dati.servizioID);

                            cmd = new MySqlCommand("INSERT INTO cCostoIntestatari (rifID,cCostoID) " +
                                                   "SELECT ?intestatarioID, cRif.cCostoID FROM " + ccostoRef + " AS cRif " +
                                                   "LEFT OUTER JOIN ragSocialiCentriCosto AS rsC ON rsC.rifID=cRif.cCostoID " +
                                                   "WHERE cRif.rifID=?rifModServID " +
                                                   "AND (rsC.ragSocialeID=?ragSocialeID OR rsC.ragSocialeID IS NULL)");
                            cmd.Parameters.AddWithValue("?intestatarioID", intestatarioID);
                            cmd.Parameters.AddWithValue("?rifModServID", ccostoRefModServ);
                            cmd.Parameters.AddWithValue("?ragSocialeID", dati.ragSocialeID);
                            if (!database.insert(cmd))
                                esito = false;
                        }
                        else
                        {
                            esito = false;
                        }
                    }
                }
            }

            // Unlike the adult shares, the client row is added whenever clienteID is set, whatever
            // cPerc is. Its total comes from calcolaTotCliente, using cPerc or the cFisso cap.
            if (dati.clienteID != null)
            {
                drAnteprima = dtAnteprima.NewRow();

                drAnteprima["dataInizio"] = dataInizio.ToShortDateString();
                drAnteprima["dataFine"] = dataFine.ToShortDateString();
                drAnteprima["quantita"] = qta.ToString("0.00");
                drAnteprima["prezzo"] = getPrezzoString(dati.prezzo, false, false, false, false);
                drAnteprima["scontoPerc"] = dati.scontoPerc.ToString("0");
                drAnteprima["scontoFisso"] = getPrezzoString(dati.scontoFisso, false, false, false, false);
                drAnteprima["iva"] = iva.ToString("0");
                drAnteprima["adulto1ID"] = null;
                drAnteprima["adulto2ID"] = null;
                drAnteprima["clienteID"] = dati.clienteID;
                drAnteprima["perc"] = dati.cPerc.ToString("0");
                drAnteprima["fisso"] = getPrezzoString(dati.cFisso, false, false, false, false);
                drAnteprima["ragSocialeID"] = dati.ragSocialeID;
                drAnteprima["metodoPag"] = dati.cMetodoPag;
                drAnteprima["contoID"] = dati.cContoID;
                drAnteprima["docID"] = null;
                drAnteprima["pagato"] = (pagato ? "1" : "0");

                dtAnteprima.Rows.Add(drAnteprima);

                cmd = new MySqlCommand("INSERT INTO intestatari " +
                                        "VALUES (null, ?pagamentoID, ?docID, ?adulto1ID, adulto2ID, ?clienteID, ?perc, ?fisso, " +
                                        "?prezzoTotale, ?metodoPag, ?contoID, ?descrizione, ?pagato, ?dataPagamento, ?note)");

                cmd.Parameters.AddWithValue("?pagamentoID", pagamentoID_int);
                cmd.Parameters.AddWithValue("?docID", DBNull.Value);
                cmd.Parameters.AddWithValue("?adulto1ID", DBNull.Value);
                cmd.Parameters.AddWithValue("?adulto2ID", DBNull.Value);
                cmd.Parameters.AddWithValue("?clienteID", dati.clienteID);
                cmd.Parameters.AddWithValue("?perc", dati.cPerc);
                cmd.Parameters.AddWithValue("?fisso", dati.cFisso);
                cmd.Parameters.AddWithValue("?prezzoTotale", calcolaTotCliente(prezzo, iva, qta, dati.scontoPerc, dati.scontoFisso, dati.cPerc, dati.cFisso).prezzoTotale);
                cmd.Parameters.AddWithValue("?metodoPag", dati.cMetodoPag);
                cmd.Parameters.AddWithValue("?contoID", dati.cContoID);
                cmd.Parameters.AddWithValue("?descrizione", DBNull.Value);
                cmd.Parameters.AddWithValue("?pagato", (pagato ? "1" : "0"));
                cmd.Parameters.AddWithValue("?dataPagamento", dataPagamento == DateTime.MinValue ? DBNull.Value : (object)dataPagamento);
                cmd.Parameters.AddWithValue("?note", DBNull.Value);

                if (saveToDB)
                {
                    if (database.insert(cmd))
                    {
                        intestatarioID = cmd.LastInsertedId.ToString();

                        ccostoRef = (dati.modServ == TipoPagamento.Modulo ? "cCostoModuli"
                                                : dati.tipo == "PS" ? "cCostoServiziPS" : "cCostoServiziPB");
                        ccostoRefModServ = (dati.modServ == TipoPagamento.Modulo ? dati.moduloID : dati.servizioID);

                        cmd = new MySqlCommand("INSERT INTO cCostoIntestatari (rifID,cCostoID) " +
                                               "SELECT ?intestatarioID, cRif.cCostoID FROM " + ccostoRef + " AS cRif " +
                                               "LEFT OUTER JOIN ragSocialiCentriCosto AS rsC ON rsC.rifID=cRif.cCostoID " +
                                               "WHERE cRif.rifID=?rifModServID " +
                                               "AND (rsC.ragSocialeID=?ragSocialeID OR rsC.ragSocialeID IS NULL)");
                        cmd.Parameters.AddWithValue("?intestatarioID", intestatarioID);
                        cmd.Parameters.AddWithValue("?rifModServID", ccostoRefModServ);
                        cmd.Parameters.AddWithValue("?ragSocialeID", dati.ragSocialeID);
                        if (!database.insert(cmd))
                            esito = false;
                    }
                    else
                    {
                        esito = false;
                    }
                }
            }

            // Only a fully successful saved emission returns the ID. A preview-only call always
            // gets null because pagamentoID_int stays -1.
            if (esito && pagamentoID_int != -1)
                return pagamentoID_int.ToString();
            else
                return null;
        }

        /// <summary>
        /// Every column is created without a type, so each holds string data. Callers and the
        /// methods above fill them with formatted text, not numbers or dates.
        /// </summary>
        public static DataTable getDTAnteprima()
        {
            DataTable dtAnteprima = new DataTable("Anteprima");
            dtAnteprima.Columns.Add("ID");
            dtAnteprima.Columns.Add("dataInizio");
            dtAnteprima.Columns.Add("dataFine");
            dtAnteprima.Columns.Add("quantita");
            dtAnteprima.Columns.Add("prezzo");
            dtAnteprima.Columns.Add("scontoPerc");
            dtAnteprima.Columns.Add("scontoFisso");
            dtAnteprima.Columns.Add("scontoPercFisso");
            dtAnteprima.Columns.Add("iva");
            dtAnteprima.Columns.Add("adulto1ID");
            dtAnteprima.Columns.Add("adulto2ID");
            dtAnteprima.Columns.Add("clienteID");
            dtAnteprima.Columns.Add("perc");
            dtAnteprima.Columns.Add("fisso");
            dtAnteprima.Columns.Add("ragSocialeID");
            dtAnteprima.Columns.Add("metodoPag");
            dtAnteprima.Columns.Add("contoID");
            dtAnteprima.Columns.Add("docID");
            dtAnteprima.Columns.Add("pagato");


            return dtAnteprima;
        }

	    // restituisce la data di inizio per il mod/serv. partendo dall'ultima data di fine pagamento pagata
        public static DateTime getDataSuccPagatoFatt(string contrattoID, TipoPagamento modServ, string modServID, string tipo, InfoNidoDB database)
        {
            // MAX is taken over payments with at least one paid or invoiced holder for this
            // contract, module or service, and tipo. An aggregate always returns one row, holding
            // NULL when nothing matched.
            MySqlCommand cmd = new MySqlCommand("SELECT MAX(dataFine) AS dataFine FROM pagamenti AS p JOIN intestatari AS i ON p.ID=i.pagamentoID " +
                                                                "WHERE p.contrattoID=?contrattoID AND p." + (modServ == TipoPagamento.Modulo ? "moduloID" : "servizioID") + "=?modServID " +
                                                                "AND p.tipo=?tipo " +
                                                                "AND (i.pagato='1' OR i.docID IS NOT NULL)");

            cmd.Parameters.AddWithValue("?contrattoID", contrattoID);
            cmd.Parameters.AddWithValue("?modServID", modServID);
            cmd.Parameters.AddWithValue("?tipo", tipo);

            InfoNidoResult result = database.getResult(cmd);

            // A NULL maximum gives DateTime.MinValue, meaning nothing is paid or invoiced yet.
            // Otherwise the result is the day after the last settled period: 31 Jan gives 1 Feb.
            if (result.dataTable.Rows.Count == 1 && !(result.dataTable.Rows[0]["dataFine"] is DBNull))
                return ((DateTime)result.dataTable.Rows[0]["dataFine"]).AddDays(1);
            else
                return DateTime.MinValue;
        }

        /// <summary>
        /// Chooses moduloID or servizioID according to modServ before delegating.
        /// </summary>
        public static DateTime getDataSuccPagatoFatt(DatiPagamenti dati, InfoNidoDB database)
        {
            return getDataSuccPagatoFatt(dati.contrattoID, dati.modServ, (dati.modServ == TipoPagamento.Modulo ? dati.moduloID : dati.servizioID), dati.tipo, database);
        }

        //restituisce la data di inizio del pagamento precedente a quello che sto generando, con cui devo effettuare il confronto
        public static DateTime getDataProssimoPagamento(string contrattoID, TipoPagamento modServ, string modServID, string tipo,
                                                        string modalita, InfoNidoDB database)
        {
            // In anticipato mode this takes the earliest start on or after today's server date,
            // otherwise the latest start on or before today. When nothing matches, the aggregate's
            // NULL turns into DateTime.MinValue.
            MySqlCommand cmd = new MySqlCommand("SELECT " + (modalita == PeriodicitaUtils.modalitaAnticipato() ? "MIN(dataInizio)" : "MAX(dataInizio)") + " AS dataInizio " +
                                                                    "FROM pagamenti AS p JOIN intestatari AS i ON p.ID=i.pagamentoID " +
                                                                    "WHERE p.contrattoID=?contrattoID AND p." + (modServ == TipoPagamento.Modulo ? "moduloID" : "servizioID") + "=?modServID " +
                                                                    "AND p.tipo=?tipo " +
                                                                    (modalita == PeriodicitaUtils.modalitaAnticipato() ? "AND dataInizio>=CURRENT_DATE" : "AND dataInizio<=CURRENT_DATE"));

            cmd.Parameters.AddWithValue("?contrattoID", contrattoID);
            cmd.Parameters.AddWithValue("?modServID", modServID);
            cmd.Parameters.AddWithValue("?tipo", tipo);

            InfoNidoResult result = database.getResult(cmd);

            // Checking for DBNull first avoids an invalid cast when no payment qualified.
            // AddDays(0) just returns the same date.
            if (result.dataTable.Rows.Count == 1 && !(result.dataTable.Rows[0]["dataInizio"] is DBNull))
            {
                DateTime dataInizio = ((DateTime)result.dataTable.Rows[0]["dataInizio"]);

                return dataInizio.AddDays(0);
            }
            else
                return DateTime.MinValue;
        }

        /// <summary>
        /// Looks up the previous setup's payments through datiPrec. If none qualify, it falls back
        /// to the next period start after dati.giornoInizioAddebito as computed by
        /// PeriodicitaUtils.
        /// </summary>
        public static DateTime getDataProssimoPagamento(DatiPagamenti dati, DatiPagamenti datiPrec, InfoNidoDB database)
        {
            //leggo la data più recente, oppure più vecchia 
            DateTime dataPrecedente = getDataProssimoPagamento(datiPrec.contrattoID, datiPrec.modServ, (datiPrec.modServ == TipoPagamento.Modulo ? datiPrec.moduloID : datiPrec.servizioID), datiPrec.tipo, datiPrec.modalita, database);

            // MinValue is the "nothing found" marker from the lookup above.
            if (dataPrecedente == DateTime.MinValue)
                return PeriodicitaUtils.getProxInizioPeriodo(dati.giornoInizioAddebito, dati.periodicita);
            else
                return dataPrecedente;
        }

        /// <summary>
        /// Returns whichever comes first, contract start or first billing day, with ties going to
        /// the contract start. Passing this as daData to eliminaPagamenti covers every unpaid
        /// payment the previous setup could have generated.
        /// </summary>
        public static DateTime getDataPerEliminazione(DatiPagamenti datiPrec)
        {
            // Example: a contract starting 1 Sep with billing from 5 Sep returns 1 Sep; billing
            // from 25 Aug returns 25 Aug.
            if (datiPrec.dataInizioContratto <= datiPrec.giornoInizioAddebito)
                return datiPrec.dataInizioContratto;
            else
                return datiPrec.giornoInizioAddebito;
        }

        /// <summary>
        /// Picks the date from which payments are regenerated after a contract change. If anything
        /// is paid or invoiced, it is the day after the last settled period. Otherwise it is the
        /// earlier of the two contract starts, except when the contract start is unchanged and the
        /// billing day moved later, in which case the old billing day is used.
        /// </summary>
        public static DateTime getDataPerAggiornamento(DatiPagamenti dati, DatiPagamenti datiPrec, InfoNidoDB database)
        {
            //1)leggo la data d'inizio del pagamento precedente
            DateTime dataPrecedente = getDataSuccPagatoFatt(dati.contrattoID, dati.modServ, (dati.modServ == TipoPagamento.Modulo ? dati.moduloID : dati.servizioID), dati.tipo, database);

            //2) se non lo leggo lo pongo alla data di inizio contratto più vecchia
            if (dataPrecedente == DateTime.MinValue)
                dataPrecedente = (dati.dataInizioContratto <= datiPrec.dataInizioContratto ? dati.dataInizioContratto : datiPrec.dataInizioContratto);
            else
                return dataPrecedente; //se lo leggo lo restituisco senza ulteriore lavorazione
            
            //se ho cambiato il giorno di addebito per lo stesso contratto la data "nuova" è la vecchia data di inizio addebito
            if (dati.dataInizioContratto == datiPrec.dataInizioContratto && dati.giornoInizioAddebito > datiPrec.giornoInizioAddebito)
                dataPrecedente = datiPrec.giornoInizioAddebito;

            // Example: both setups start 1 Sep and nothing is paid. Billing moving from 5 Sep to
            // 10 Sep returns 5 Sep; moving from 10 Sep to 5 Sep returns 1 Sep.
            return dataPrecedente;
        }

        /// <summary>
        /// Computes the client's share of a payment. iva and the percentages arrive as whole
        /// percentages and are divided by 100 here. The returned iva is that fraction, for example
        /// 0.22, not 22.
        /// </summary>
        public static TotaliPag calcolaTotCliente(decimal prezzo, decimal iva, decimal qta, decimal scontoPerc, decimal scontoFisso, decimal percCliente, decimal fissoCliente)
        {
            iva = iva / 100;
            percCliente = percCliente / 100;

            // The percent discount is applied first, then the fixed discount is taken off per
            // unit. For example, 100 with 10% and 5 off gives 85. Nothing stops the result from
            // going negative when scontoFisso is larger.
            decimal prezzoScontato = prezzo * (100 - scontoPerc) / 100 - scontoFisso;
            decimal prezzoSingolo = 0;
            decimal prezzoTotale = 0;
            decimal qtaTotale = 0;
            decimal prezzoTotaleIvato = 0;

            // A positive fixed amount overrides the percentage. The client pays the smaller of
            // fissoCliente and the full cost of all units, as a single unit. For example, with 85
            // per unit, qta 3 and fisso 200, the total is min(200, 255) = 200, qtaTotale is 1 and
            // the unit price is 200.
            if (fissoCliente > 0)
            {
                qtaTotale = 1;
                prezzoSingolo = decimal.Round(prezzoScontato, 2, MidpointRounding.AwayFromZero);
                prezzoTotale = decimal.Round(qta * prezzoSingolo, 2, MidpointRounding.AwayFromZero);
                prezzoTotale = Math.Min(fissoCliente, prezzoTotale);
                prezzoSingolo = prezzoTotale;
            }
            else
            {
                // Percentage case: the unit price is rounded to cents before it is multiplied by
                // the quantity. For example, 85 at 50% gives 42.50 per unit, and qta 3 gives
                // 127.50.
                qtaTotale = qta;
                prezzoSingolo = decimal.Round(prezzoScontato * percCliente, 2, MidpointRounding.AwayFromZero);
                prezzoTotale = decimal.Round(qta * prezzoSingolo, 2, MidpointRounding.AwayFromZero);
            }
            // VAT is added to the rounded net total and the result rounded again: 127.50 with iva
            // 22 gives 155.55.
            prezzoTotaleIvato = decimal.Round(prezzoTotale + prezzoTotale * iva, 2, MidpointRounding.AwayFromZero);

            return new TotaliPag(qtaTotale, prezzoSingolo, prezzoTotale, prezzoTotaleIvato, iva);
        }

        /// <summary>
        /// Computes an adult's share: the client's per-unit part is taken off the discounted unit
        /// price first, and perc is applied to what remains. For example, 85 per unit with a 50%
        /// client gives a client unit of 42.50, so an adult at 50% pays 21.25 per unit. With qta 3
        /// that is 63.75, or 77.78 with 22% VAT.
        /// </summary>
        public static TotaliPag calcolaTotAdulto(decimal prezzo, decimal iva, decimal qta, decimal scontoPerc, decimal scontoFisso, decimal perc, decimal percCliente, decimal fissoCliente)
        {
            iva = iva / 100;
            perc = perc / 100;
            percCliente = percCliente / 100;

            decimal prezzoScontato = prezzo * (100 - scontoPerc) / 100 - scontoFisso;
            
            decimal prezzoClienteSingolo = 0;
            decimal prezzoClienteTotale = 0;
            // With no client percentage and no fixed amount the client unit stays 0, so perc
            // applies to the whole discounted price.
            if (percCliente > 0 || fissoCliente > 0)
            {
                if (fissoCliente > 0)
                {
                    prezzoClienteSingolo = decimal.Round(prezzoScontato, 2, MidpointRounding.AwayFromZero);
                    prezzoClienteTotale = decimal.Round(qta * prezzoClienteSingolo, 2, MidpointRounding.AwayFromZero);
                    prezzoClienteTotale = Math.Min(fissoCliente, prezzoClienteTotale);
                    // With a fixed cap the client's per-unit part is the capped total spread over
                    // qta. For example, 200/3 = 66.666… leaves the adult (85 − 66.67) × 100% =
                    // 18.33 per unit. The qta == 0 check avoids dividing by zero.
                    prezzoClienteSingolo = (qta == 0 ? prezzoClienteSingolo : prezzoClienteTotale / qta);
                }
                else
                {
                    prezzoClienteSingolo = decimal.Round(prezzoScontato * percCliente, 2, MidpointRounding.AwayFromZero);
                    prezzoClienteTotale = decimal.Round(qta * prezzoClienteSingolo, 2, MidpointRounding.AwayFromZero);
                }
            }

            decimal prezzoSingolo = 0;
            decimal prezzoTotale = 0;
            decimal prezzoTotaleIvato = 0;

            prezzoSingolo = decimal.Round((prezzoScontato - prezzoClienteSingolo) * perc, 2, MidpointRounding.AwayFromZero);
            // This Round call gives no MidpointRounding mode, so it uses the .NET default of
            // rounding half to even (0.125 → 0.12). The other roundings here use AwayFromZero
            // (0.125 → 0.13).
            prezzoTotale = decimal.Round(qta * prezzoSingolo, 2);
            prezzoTotaleIvato = decimal.Round(prezzoTotale + prezzoTotale * iva, 2, MidpointRounding.AwayFromZero);

            return new TotaliPag(qta, prezzoSingolo, prezzoTotale, prezzoTotaleIvato, iva);
        }

        /// <summary>
        /// Returns "" when either the price or the VAT is zero. Otherwise it formats the gross
        /// amount from getTotaleIvatoDecimal, with an optional " Ivato" suffix, euro sign and
        /// parentheses. " +Iva" is always turned off here.
        /// </summary>
        public static string getTotaleIvatoString(decimal prezzo, decimal iva, bool euro, bool ivato, bool parentesi)
        {
            if (iva == 0 || prezzo == 0)
                return "";

            return getPrezzoString(getTotaleIvatoDecimal(prezzo, iva), euro, false, ivato, parentesi);
        }

        /// <summary>
        /// Formats prezzo exactly as given: no VAT is taken out of it, and iva serves only to
        /// return "" when it is zero. The only suffix it can add is " +Iva".
        /// </summary>
        public static string getTotaleScorporatoString(decimal prezzo, decimal iva, bool euro, bool piuIva, bool parentesi)
        {
            if (iva == 0 || prezzo == 0)
                return "";

            return getPrezzoString(prezzo, euro, piuIva, false, parentesi);
        }

        /// <summary>
        /// Shows three decimals only when rounding to three places gives a different value from
        /// rounding to two. For example, 12.345 shows as "12.345", 12.3 as "12.30", and 1234.5 as
        /// "1,234.50", with separators from the current culture.
        /// </summary>
        public static string getPrezzoString(decimal prezzo, bool euro, bool piuIva, bool ivato, bool parentesi)
        {
            string result;
            // A value with more than three decimals is judged after rounding it to three: 12.3449
            // becomes 12.345, which differs from 12.34, so it shows as "12.345".
            if (decimal.Round(prezzo, 3, MidpointRounding.AwayFromZero) != decimal.Round(prezzo, 2, MidpointRounding.AwayFromZero))
            {
                decimal prezzoRound = decimal.Round(prezzo, 3, MidpointRounding.AwayFromZero);
                result = prezzoRound.ToString("#,##0.000");
            }
            else
                result = decimal.Round(prezzo, 2, MidpointRounding.AwayFromZero).ToString("#,##0.00");

            // The flags add their text in a fixed order: euro prefix, then " +Iva", then " Ivato",
            // and finally parentheses around all of it, for example "(€ 12.30 Ivato)".
            if (euro)
                result = "€ " + result;
            if (piuIva)
                result += " +Iva";
            if (ivato)
                result += " Ivato";
            if (parentesi)
                result = "(" + result + ")";

            return result;
        }

        /// <summary>
        /// The net price is rounded to cents before the VAT percentage is added. For example,
        /// 10.005 becomes 10.01, and with iva 22 that gives 12.2122, returned as 12.21.
        /// </summary>
        public static decimal getTotaleIvatoDecimal(decimal prezzo, decimal iva)
        {
            prezzo = decimal.Round(prezzo, 2, MidpointRounding.AwayFromZero);
            return decimal.Round(prezzo + prezzo * iva / 100, 2, MidpointRounding.AwayFromZero);

        }
        /// <summary>
        /// Every test in this class compares against Modulo, so any value other than Modulo is
        /// handled as a service.
        /// </summary>
        public enum TipoPagamento
        {
            Modulo = 0,
            Servizio = 1
        }

        /// <summary>
        /// Holds all the inputs for generating one contract line's payments. It is a struct, so
        /// each assignment copies it, and getContentNewPag has to copy the dialog's result back
        /// explicitly. Equality compares every field except asilo, dataScadenza and saldoIniziale.
        /// </summary>
        public struct DatiPagamenti
        {
            //DATI CONTRATTO
            public string contrattoID;
            public string ragSocialeID;
            public string bimboID;
            public string asilo;
            public DateTime dataInizioContratto;
            public DateTime dataFineContratto;
            /// <summary>
            /// These two are typed object so they can hold either null or a value, which is passed
            /// straight to the SQL parameter.
            /// </summary>
            public object dataScadenza;
            public object saldoIniziale;
            public string dfAdulto1;
            public decimal a1Perc;
            public string a1MetodoPag;
            public string a1ContoID;
            public string dfAdulto2;
            public decimal a2Perc;
            public string a2MetodoPag;
            public string a2ContoID;

            //DATI MOD/SERV
            public TipoPagamento modServ; //0=modulo 1=servizio
            public string servizioID;
            public string moduloID;
            public string tipo; //PS=pasto, PR=presenza, PB=periodico
            public decimal prezzo;
            public decimal scontoPerc;
            public decimal scontoFisso;
            public string periodicita;
            public string modalita;
            public DateTime giornoInizioAddebito;

            //CLIENTE
            public string clienteID;
            /// <summary>
            /// Client share: cPerc is a percentage, and a positive cFisso caps the client's total
            /// and overrides cPerc in calcolaTotCliente and calcolaTotAdulto.
            /// </summary>
            public decimal cPerc;
            public decimal cFisso;
            public string cMetodoPag;
            public string cContoID;

            /// <summary>
            /// Equality is by value, through the == operator below. Boxed values of any other type
            /// are never equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                return obj is DatiPagamenti && this == (DatiPagamenti)obj;
            }

            /// <summary>
            /// XORs the hashes of the same fields that == compares, with null strings hashed as "",
            /// so values that are equal always hash the same. Since asilo, dataScadenza and
            /// saldoIniziale are left out, values that differ only in those fields give the same
            /// hash.
            /// </summary>
            public override int GetHashCode()
            {
                return (contrattoID ?? "").GetHashCode() ^ (ragSocialeID ?? "").GetHashCode() ^ (bimboID ?? "").GetHashCode() ^
                       dataInizioContratto.GetHashCode() ^ dataFineContratto.GetHashCode() ^
                       (dfAdulto1 ?? "").GetHashCode() ^ a1Perc.GetHashCode() ^ (a1MetodoPag ?? "").GetHashCode() ^ (a1ContoID ?? "").GetHashCode() ^
                       (dfAdulto2 ?? "").GetHashCode() ^ a2Perc.GetHashCode() ^ (a2MetodoPag ?? "").GetHashCode() ^ (a2ContoID ?? "").GetHashCode() ^
                       modServ.GetHashCode() ^ (servizioID ?? "").GetHashCode() ^ (moduloID ?? "").GetHashCode() ^ (tipo ?? "").GetHashCode() ^
                       prezzo.GetHashCode() ^ scontoPerc.GetHashCode() ^ scontoFisso.GetHashCode() ^
                       (periodicita ?? "").GetHashCode() ^ (modalita ?? "").GetHashCode() ^ giornoInizioAddebito.GetHashCode() ^
                       (clienteID ?? "").GetHashCode() ^ cPerc.GetHashCode() ^ cFisso.GetHashCode() ^ (cMetodoPag ?? "").GetHashCode() ^ (cContoID ?? "").GetHashCode();
            }

            /// <summary>
            /// Compares field by field. Strings compare by content and decimals by numeric value,
            /// so a percentage of 50 equals 50.00. Changing a field's meaning means updating this
            /// list and GetHashCode together.
            /// </summary>
            public static bool operator ==(DatiPagamenti x, DatiPagamenti y)
            {
                return x.contrattoID == y.contrattoID && x.ragSocialeID == y.ragSocialeID && x.bimboID == y.bimboID &&
                       x.dataInizioContratto == y.dataInizioContratto && x.dataFineContratto == y.dataFineContratto &&
                       x.dfAdulto1 == y.dfAdulto1 && x.a1Perc == y.a1Perc && x.a1MetodoPag == y.a1MetodoPag && x.a1ContoID == y.a1ContoID &&
                       x.dfAdulto2 == y.dfAdulto2 && x.a2Perc == y.a2Perc && x.a2MetodoPag == y.a2MetodoPag && x.a2ContoID == y.a2ContoID &&
                       x.modServ == y.modServ && x.servizioID == y.servizioID && x.moduloID == y.moduloID && x.tipo == y.tipo &&
                       x.prezzo == y.prezzo && x.scontoPerc == y.scontoPerc && x.scontoFisso == y.scontoFisso &&
                       x.periodicita == y.periodicita && x.modalita == y.modalita && x.giornoInizioAddebito == y.giornoInizioAddebito &&
                       x.clienteID == y.clienteID && x.cPerc == y.cPerc && x.cFisso == y.cFisso && x.cMetodoPag == y.cMetodoPag && x.cContoID == y.cContoID;
            }

            public static bool operator !=(DatiPagamenti x, DatiPagamenti y)
            {
                return !(x == y);
            }
        }
        /// <summary>
        /// Totals of paid and unpaid amounts, each split into net, VAT and gross.
        /// </summary>
        public struct TotaliPagamenti
        {
            public decimal pagati;
            public decimal pagatiIva;
            public decimal pagatiIvati;
            public decimal nonPagati;
            public decimal nonPagatiIva;
            public decimal nonPagatiIvati;

            /// <summary>
            /// The bool argument is never read: any value sets all six totals to zero, the same as
            /// default(TotaliPagamenti).
            /// </summary>
            public TotaliPagamenti(bool impostaAZero)
            {
                this.pagati = 0;
                this.pagatiIva = 0;
                this.pagatiIvati = 0;
                this.nonPagati = 0;
                this.nonPagatiIva = 0;
                this.nonPagatiIvati = 0;
            }
        }
        /// <summary>
        /// Result of calcolaTotCliente and calcolaTotAdulto. The amounts are rounded to cents, and
        /// iva holds the VAT rate as a fraction, not a percentage.
        /// </summary>
        public struct TotaliPag
        {
            public decimal qta;
            public decimal prezzoSingolo;
            public decimal prezzoTotale;
            public decimal prezzoTotaleIvato;
            /// <summary>
            /// For example 0.22 for 22% VAT, because both calculators divide iva by 100 before
            /// building this value.
            /// </summary>
            public decimal iva;

            public TotaliPag(decimal _qta, decimal _prezzoSingolo, decimal _prezzoTotale, decimal _prezzoTotaleIvato, decimal _iva)
            {
                this.qta = _qta;
                this.prezzoSingolo = _prezzoSingolo;
                this.prezzoTotale = _prezzoTotale;
                this.prezzoTotaleIvato = _prezzoTotaleIvato;
                this.iva = _iva;
            }
        }
        /// <summary>
        /// Passed to the holder-split dialog that getContentNewPag creates by reflection. Being a
        /// class, the dialog and the caller share one instance. After ShowDialog returns, the
        /// caller reads esito, and reads datiIntestatari only when esito is true.
        /// </summary>
        public class ParamSplit
        {
            public DatiPagamenti datiIntestatari;
            public bool esito;

            /// <summary>
            /// esito starts false, so a dialog that never sets it counts as cancelled.
            /// </summary>
            public ParamSplit(DatiPagamenti datiInt)
            {
                this.datiIntestatari = datiInt;
                this.esito = false;
            }
        }

        /// <summary>
        /// Builds the type item with empty strings for the other fields and always uses automatic
        /// insertion, so the holder dialog opens only if no parent is found or exactly one company
        /// is not selected.
        /// </summary>
        public static string getContentNewPag(string bimboID, string servizioID, string moduloID, string tipo, DateTime data, out rowPagContent pag, InfoNidoDB database)
        {
            objTipoPagItem tipoNuovoPag = new objTipoPagItem("", servizioID, moduloID, tipo, "", "");
            return getContentNewPag(bimboID, tipoNuovoPag, data, true, out pag, database);
        }

        /// <summary>
        /// Builds, without saving, a single-day payment for a child on the given date and returns
        /// it through pag. The result is null on success, or an Italian message with an empty pag.
        /// It reads the module or service, then looks for a contract in three steps: one covering
        /// the date that includes this item and tipo, then any contract covering the date, then
        /// (automatic mode only) the latest contract.
        /// </summary>
        public static string getContentNewPag(string bimboID, objTipoPagItem tipoNuovoPag, DateTime data, bool inserimentoAutomatico, out rowPagContent pag, InfoNidoDB database)
        {
            // A new struct starts with zero percentages and null strings. The contract or parent
            // branch further down fills in the holder fields.
            DatiPagamenti dati = new DatiPagamenti();
            dati.bimboID = bimboID;
            // Any non-null moduloID makes this a module payment. Only when it is null is the item
            // treated as a service.
            dati.modServ = (tipoNuovoPag.moduloID != null ? TipoPagamento.Modulo : TipoPagamento.Servizio);
            dati.moduloID = tipoNuovoPag.moduloID;
            dati.servizioID = tipoNuovoPag.servizioID;
            dati.tipo = tipoNuovoPag.tipo;

            //leggo i dati del modulo o del servizio
            MySqlCommand cmd = new MySqlCommand("SELECT * FROM " + (tipoNuovoPag.servizioID != null ? "servizi" : "moduli") + " WHERE ID=?ID");
            // The ?? picks the service ID when both IDs are set, matching the table chosen on the
            // line above.
            cmd.Parameters.AddWithValue("?ID", (tipoNuovoPag.servizioID ?? tipoNuovoPag.moduloID));
            InfoNidoResult result = database.getResult(cmd);
            // An unknown module or service ends the method early with a message and an empty
            // rowPagContent.
            if (result.dataTable.Rows.Count == 0)
            {
                pag = new rowPagContent();
                return "Attenzione: Il modulo o servizio selezionato non è stato trovato.";
            }
            DataRow rowModServ = result.dataTable.Rows[0];

            // Module payments start with price 0: the real amount comes either from the contract
            // row's prezzo column or, for PS, from the usage count.
            if (tipoNuovoPag.moduloID != null)
            {
                dati.asilo = rowModServ["asilo"].ToString();
                dati.prezzo = 0;
                int.Parse(rowModServ["iva"].ToString());
                dati.modalita = rowModServ["modalita"].ToString();
                // The module's own tipo is filled in only when the caller left tipoModulo empty,
                // so a value the caller passed is kept.
                if (tipoNuovoPag.tipoModulo == "")
                    tipoNuovoPag.tipoModulo = rowModServ["tipo"].ToString();
            }
            if (tipoNuovoPag.servizioID != null)
            {
                dati.asilo = rowModServ["asilo"].ToString();
                // PS (per-use) service payments take prezzoSingolo and modalitaPS, and any other
                // tipo takes prezzoBase and modalitaPB.
                dati.prezzo = decimal.Parse(rowModServ[tipoNuovoPag.tipo == "PS" ? "prezzoSingolo" : "prezzoBase"].ToString());
                int.Parse(rowModServ["iva"].ToString());
                dati.modalita = rowModServ[tipoNuovoPag.tipo == "PS" ? "modalitaPS" : "modalitaPB"].ToString();
                if (tipoNuovoPag.um == "")
                    tipoNuovoPag.um = rowModServ["um"].ToString();
            }

            //cerco il contratto attuale che comprende il modulo o servizio
            string tabellaContratto = (tipoNuovoPag.servizioID != null ? "contrattiServizi" : "contrattiModuli");
            // The per-item contract table and its key column follow the same service/module choice
            // as the query above.
            string campoRif = (tipoNuovoPag.servizioID != null ? "servizioID" : "moduloID");

            // Contracts are matched on the payment's date.
            cmd = new MySqlCommand("SELECT * FROM contratti AS c " +
                                   "JOIN " + tabellaContratto + " AS t ON c.ID=t.contrattoID " +
                                   "WHERE c.bimboID=?bimboID " +
                                   "AND c.dataInizio<=?data " +
                                   "AND c.dataFine>=?data " +
                                   "AND t." + campoRif + "=?rifID " +
                                   "AND t.tipo=?tipo");
            // Passing data.Date drops the time part, so a contract that ends on this day still
            // matches.
            cmd.Parameters.AddWithValue("?bimboID", bimboID);
            cmd.Parameters.AddWithValue("?data", data.Date);
            cmd.Parameters.AddWithValue("?rifID", (tipoNuovoPag.servizioID ?? tipoNuovoPag.moduloID));
            cmd.Parameters.AddWithValue("?tipo", tipoNuovoPag.tipo);
            result = database.getResult(cmd);

            // Fallback: any contract of the child active on that date, whether or not it includes
            // the item. Such a row has no per-item columns, which is why the contract branch below
            // checks Columns.Contains before reading them.
            if (result.dataTable.Rows.Count == 0)
            {
                cmd = new MySqlCommand("SELECT * FROM contratti AS c " +
                                       "WHERE c.bimboID=?bimboID " +
                                       "AND c.dataInizio<=?data " +
                                       "AND c.dataFine>=?data");
                cmd.Parameters.AddWithValue("?bimboID", bimboID);
                cmd.Parameters.AddWithValue("?data", data.Date);
                result = database.getResult(cmd);
            }

            if (result.dataTable.Rows.Count == 0)
            {
                // Only in automatic mode is the child's latest contract used, even one that no
                // longer covers the date.
                if (inserimentoAutomatico)
                {
                    //uso l'ultimo contratto, senza riferimento al suo ID
                    cmd = new MySqlCommand("SELECT * FROM contratti AS c " +
                                           "WHERE c.bimboID=?bimboID " +
                                           "ORDER BY c.dataInizio DESC LIMIT 1");
                    cmd.Parameters.AddWithValue("?bimboID", bimboID);
                    result = database.getResult(cmd);
                    // Blanking the ID keeps the contract's holder data but leaves the payment
                    // unlinked: contrattoID later becomes "" from the DBNull.
                    if (result.dataTable.Rows.Count == 1)
                        result.dataTable.Rows[0]["ID"] = DBNull.Value;
                }
            }

            // No contract was found at all. Only the two admin versions may go on and build
            // holders without a contract; every other version gets a message.
            if (result.dataTable.Rows.Count == 0)
            {
                if (SoftwareUtils.checkVersion() != SoftwareUtils.VER_INFONIDO_ADMIN && SoftwareUtils.checkVersion() != SoftwareUtils.VER_INFOMATERNA_ADMIN)
                {
                    pag = new rowPagContent();
                    return "Attenzione: non è possibile inserire il pagamento per mancanza di dati nel periodo.";
                }

                // Takes the first currently selected company, if any. The dialog check below also
                // asks that exactly one company be selected.
                if (RagSocialiSelectionBox.itemAttuale.ID.Length >= 1)
                    dati.ragSocialeID = RagSocialiSelectionBox.itemAttuale.ID[0];

                //cerco un genitore a cui intestare il pagamento
                bool genitoreTrovato = false;
                // Looks for a father or mother. ORDER BY tipo DESC sorts 'Padre' before 'Madre',
                // so the father is chosen when both exist.
                cmd = new MySqlCommand("SELECT adultoID FROM parentele " +
                                       "WHERE bimboID=?bimboID " +
                                       "AND (tipo='Padre' OR tipo='Madre') " +
                                       "ORDER BY tipo DESC LIMIT 1");
                cmd.Parameters.AddWithValue("?bimboID", bimboID);
                result = database.getResult(cmd);
                // A found parent pays 100% alone, with default payment methods and no client.
                if (result.dataTable.Rows.Count == 1)
                {
                    genitoreTrovato = true;
                    DataRow rowGenitore = result.dataTable.Rows[0];
                    dati.contrattoID = null;
                    dati.bimboID = bimboID;
                    dati.dataScadenza = null;
                    dati.saldoIniziale = null;
                    dati.scontoPerc = 0;
                    dati.dfAdulto1 = rowGenitore["adultoID"].ToString();
                    dati.a1Perc = 100;
                    dati.a1MetodoPag = MetodiPagUtils.defaultDBValue();
                    dati.a1ContoID = null;
                    dati.dfAdulto2 = null;
                    dati.a2Perc = 0;
                    dati.a2MetodoPag = MetodiPagUtils.defaultDBValue();
                    dati.a2ContoID = null;
                    dati.clienteID = null;
                    dati.cPerc = 0;
                    dati.cFisso = 0;
                    dati.cMetodoPag = MetodiPagUtils.defaultDBValue();
                    dati.cContoID = null;
                }

                //se non posso decidere da solo chiedo gli intestatari all'utente
                if (!inserimentoAutomatico || !genitoreTrovato || RagSocialiSelectionBox.itemAttuale.ID.Length != 1)
                {
                    // The dialog is loaded by name from the InfoNido_Admin namespace in the
                    // assembly named by getNameVersion. Its setDatabase, setParameters and
                    // ShowDialog methods are called through reflection in that order, so the form
                    // has the database and the starting data before it is shown.
                    ParamSplit paramSplit = new ParamSplit(dati);
                    string nomeNamespace = "InfoNido_Admin";
                    string nomeForm = "PagamentiSplitInsert";
                    string nomeAssembly = SoftwareUtils.getNameVersion();
                    // Type.GetType returns null when the type cannot be resolved, and
                    // CreateInstance then throws.
                    Type tipoForm = Type.GetType(nomeNamespace + "." + nomeForm + "," + nomeAssembly);
                    object form = Activator.CreateInstance(tipoForm);
                    MethodInfo setDatabase = tipoForm.GetMethod("setDatabase");
                    setDatabase.Invoke(form, new object[] { database });
                    MethodInfo setParameters = tipoForm.GetMethod("setParameters");
                    setParameters.Invoke(form, new object[] { paramSplit });
                    MethodInfo showDialog = tipoForm.GetMethod("ShowDialog", new Type[0]);
                    showDialog.Invoke(form, null);

                    // The dialog's edited copy replaces dati, since the struct was copied into
                    // paramSplit and changes made there don't reach dati by themselves.
                    if (paramSplit.esito)
                    {
                        dati = paramSplit.datiIntestatari;
                    }
                    else
                    {
                        pag = new rowPagContent();
                        return "La procedura di inserimento è stata annullata.";
                    }
                }

                // These are applied after the dialog as well, so whatever the dialog set, a
                // payment without a contract has no contract ID, due date, opening balance or
                // percent discount.
                dati.contrattoID = null;
                dati.bimboID = bimboID;
                dati.dataScadenza = null;
                dati.saldoIniziale = null;
                dati.scontoPerc = 0;
            }
            else
            {
                // Holder data comes from the contract row: adult IDs, percentages, methods and
                // accounts. The client and per-item price fields exist only when the first query
                // (the one joined to the item table) matched.
                DataRow rowContratto = result.dataTable.Rows[0];
                dati.ragSocialeID = rowContratto["ragSocialeID"].ToString();
                dati.contrattoID = rowContratto["ID"].ToString();
                dati.bimboID = rowContratto["bimboID"].ToString();
                dati.dataScadenza = null;
                dati.saldoIniziale = null;
                dati.scontoPerc = 0;
                dati.scontoFisso = 0;
                dati.dfAdulto1 = rowContratto["dfAdulto1"].ToString();
                dati.a1Perc = decimal.Parse(rowContratto["perc1"].ToString());
                dati.a1MetodoPag = rowContratto["metodoPag1"].ToString();
                dati.a1ContoID = rowContratto.IsNull("contoID1") ? null : rowContratto["contoID1"].ToString();
                dati.dfAdulto2 = rowContratto["dfAdulto2"].ToString();
                dati.a2Perc = decimal.Parse(rowContratto["perc2"].ToString());
                dati.a2MetodoPag = rowContratto["metodoPag2"].ToString();
                dati.a2ContoID = rowContratto.IsNull("contoID2") ? null : rowContratto["contoID2"].ToString();
                // For the fallback query these columns are missing, so there is no client and
                // cPerc and cFisso are 0.
                dati.clienteID = (!rowContratto.Table.Columns.Contains("clienteID") || rowContratto.IsNull("clienteID")) ? null : rowContratto["clienteID"].ToString();
                dati.cPerc = (!rowContratto.Table.Columns.Contains("perc") || rowContratto.IsNull("perc")) ? 0 : decimal.Parse(rowContratto["perc"].ToString());
                dati.cFisso = (!rowContratto.Table.Columns.Contains("fisso") || rowContratto.IsNull("fisso")) ? 0 : decimal.Parse(rowContratto["fisso"].ToString());
                // The default method is used only when the column is missing. A present but NULL
                // metodoPag becomes "".
                dati.cMetodoPag = !rowContratto.Table.Columns.Contains("metodoPag") ? MetodiPagUtils.defaultDBValue() : rowContratto["metodoPag"].ToString();
                dati.cContoID = (!rowContratto.Table.Columns.Contains("contoID") || rowContratto.IsNull("contoID")) ? null : rowContratto["contoID"].ToString();
                // Contract values for modalita, price and discounts override the ones read from
                // the module or service, but only where those columns exist. A NULL prezzo keeps
                // the module or service price.
                if (rowContratto.Table.Columns.Contains("modalita"))
                    dati.modalita = rowContratto["modalita"].ToString();
                if (rowContratto.Table.Columns.Contains("prezzo") && !rowContratto.IsNull("prezzo"))
                    dati.prezzo = decimal.Parse(rowContratto["prezzo"].ToString());
                if (rowContratto.Table.Columns.Contains("scontoPerc"))
                    dati.scontoPerc = decimal.Parse(rowContratto["scontoPerc"].ToString());
                if (rowContratto.Table.Columns.Contains("scontoFisso"))
                    dati.scontoFisso = decimal.Parse(rowContratto["scontoFisso"].ToString());
            }

            //calcolo la quantità e il prezzo
            decimal prezzo = 0;
            decimal qta = 0;
            string report = null;

            // Same rule as in emettiPagamento_ReturnID, but the usage count covers only the single
            // day data to data.
            if (dati.tipo == "PB" || dati.tipo == "PR")
            {
                prezzo = dati.prezzo;
                qta = 1;
            }
            else if (dati.tipo == "PS")
            {
                if (dati.modServ == TipoPagamento.Servizio)
                {
                    DocFiscaliUtils.QtaServizio qtaServ = DocFiscaliUtils.calcoloQtaErogazioniServizio(database, dati.bimboID, dati.servizioID, data, data);
                    qta = qtaServ.qta;
                    prezzo = qtaServ.prezzo;
                    report = DocFiscaliUtils.qtaServizioStructToXml(qtaServ, true);
                }
                else
                {
                    DocFiscaliUtils.TotPresenze totPresenze = DocFiscaliUtils.calcoloQtaErogazioniModulo(database, dati.bimboID, data, data);
                    qta = totPresenze.qta;
                    prezzo = totPresenze.prezzo;
                    report = DocFiscaliUtils.totPresenzeStructToXml(totPresenze, true);
                }
            }

            //preparo la riga del pagamento con la struttura di selectPagamenti
            cmd = new MySqlCommand(selectPagamenti + "WHERE p.ID=?ID");
            // ID -1 matches no payment, so the query returns no rows, only the selectPagamenti
            // column layout. Clone copies that schema without any rows.
            cmd.Parameters.AddWithValue("?ID", -1);
            // Building the row on this schema lets rowPagContent treat a new payment exactly like
            // one loaded from the database.
            DataTable dtPagamento = database.getResult(cmd).dataTable.Clone();
            DataRow rowPagamento = dtPagamento.NewRow();

            // The template row has no payment ID or holder IDs yet, and starts and ends on the
            // given date. Each holder row below copies it and then fills in its own holder
            // columns.
            rowPagamento["ID"] = DBNull.Value;
            rowPagamento["contrattoID"] = DBNull.Value;
            rowPagamento["bimboID"] = (object)dati.bimboID ?? DBNull.Value;
            rowPagamento["adultoID"] = DBNull.Value;
            rowPagamento["ragSocialeID"] = dati.ragSocialeID;
            rowPagamento["asilo"] = dati.asilo;
            rowPagamento["dataInizio"] = data;
            rowPagamento["dataFine"] = data;
            rowPagamento["dataScadenza"] = DBNull.Value;
            rowPagamento["modalita"] = dati.modalita;
            rowPagamento["servizioID"] = (object)dati.servizioID ?? DBNull.Value;
            // Names come from the module or service row read at the start. The other kind's name
            // is left empty.
            rowPagamento["servizioNome"] = (dati.servizioID != null ? rowModServ["nome"].ToString() : "");
            rowPagamento["servizioUM"] = tipoNuovoPag.um;
            rowPagamento["moduloID"] = (object)dati.moduloID ?? DBNull.Value;
            rowPagamento["moduloNome"] = (dati.moduloID != null ? rowModServ["nome"].ToString() : "");
            rowPagamento["moduloTipo"] = tipoNuovoPag.tipoModulo;
            rowPagamento["tipo"] = dati.tipo;
            rowPagamento["modificato"] = "0";
            rowPagamento["qta"] = qta;
            rowPagamento["prezzo"] = prezzo;
            rowPagamento["scontoPerc"] = dati.scontoPerc;
            rowPagamento["scontoFisso"] = 0;
            rowPagamento["saldoIniziale"] = DBNull.Value;
            // The row's VAT is parsed straight from the module or service record, as an integer
            // percentage.
            rowPagamento["iva"] = int.Parse(rowModServ["iva"].ToString());
            rowPagamento["report"] = (object)report ?? DBNull.Value;
            rowPagamento["intestatarioID"] = DBNull.Value;
            rowPagamento["pagamentoID"] = DBNull.Value;
            rowPagamento["docID"] = DBNull.Value;
            rowPagamento["descrizione"] = DBNull.Value;
            rowPagamento["pagato"] = "0";
            rowPagamento["dataPagamento"] = DBNull.Value;
            rowPagamento["note"] = DBNull.Value;

            MySqlCommand cmdNome;
            InfoNidoResult resultNome;

            // Each of these holder rows stays null when its share does not apply. Which ones are
            // null decides how pag is assembled at the end.
            DataRow rowAdulto1 = null;
            // Adult 1 is included under the same rule emettiPagamento_ReturnID uses: a positive
            // percentage, and no client taking 100%.
            if (dati.a1Perc > 0)
            {
                if (dati.clienteID == null || (dati.clienteID != null && dati.cPerc != 100))
                {
                    // Copying ItemArray copies all the payment columns. Only the holder-specific
                    // columns are overwritten below.
                    rowAdulto1 = rowPagamento.Table.NewRow();
                    rowAdulto1.ItemArray = rowPagamento.ItemArray;
                    // The adult IDs are written as integers in this row. Adult 2's own row below
                    // writes the ID as a string instead.
                    rowAdulto1["adulto1ID"] = int.Parse(dati.dfAdulto1);

                    cmdNome = new MySqlCommand("SELECT nome, cognome FROM adulti WHERE ID=?ID");
                    cmdNome.Parameters.AddWithValue("?ID", dati.dfAdulto1);
                    resultNome = database.getResult(cmdNome);
                    // Names are filled in only when exactly one adult matches. Otherwise the name
                    // columns keep the template's NULL.
                    if (resultNome.dataTable.Rows.Count == 1)
                    {
                        rowAdulto1["adulto1Nome"] = resultNome.dataTable.Rows[0]["nome"].ToString();
                        rowAdulto1["adulto1Cognome"] = resultNome.dataTable.Rows[0]["cognome"].ToString();
                    }

                    // As in emettiPagamento_ReturnID, adult 2 is named together with adult 1 only
                    // when adult 1 carries 100%.
                    if (dati.a1Perc == 100 && dati.dfAdulto2 != null && dati.dfAdulto2.Length > 0)
                    {
                        rowAdulto1["adulto2ID"] = int.Parse(dati.dfAdulto2);

                        cmdNome = new MySqlCommand("SELECT nome, cognome FROM adulti WHERE ID=?ID");
                        cmdNome.Parameters.AddWithValue("?ID", dati.dfAdulto2);
                        resultNome = database.getResult(cmdNome);
                        if (resultNome.dataTable.Rows.Count == 1)
                        {
                            rowAdulto1["adulto2Nome"] = resultNome.dataTable.Rows[0]["nome"].ToString();
                            rowAdulto1["adulto2Cognome"] = resultNome.dataTable.Rows[0]["cognome"].ToString();
                        }
                    }
                    else
                    {
                        rowAdulto1["adulto2ID"] = DBNull.Value;
                    }
                    rowAdulto1["clienteID"] = DBNull.Value;
                    rowAdulto1["perc"] = dati.a1Perc;
                    rowAdulto1["fisso"] = 0;
                    rowAdulto1["metodoPag"] = dati.a1MetodoPag;
                    rowAdulto1["contoID"] = (object)dati.a1ContoID ?? DBNull.Value;
                }
            }

            // Adult 2 gets a separate row under the same rule, leaving the second-adult columns
            // empty.
            DataRow rowAdulto2 = null;
            if (dati.a2Perc > 0)
            {
                if (dati.clienteID == null || (dati.clienteID != null && dati.cPerc != 100))
                {
                    rowAdulto2 = rowPagamento.Table.NewRow();
                    rowAdulto2.ItemArray = rowPagamento.ItemArray;
                    rowAdulto2["adulto1ID"] = dati.dfAdulto2;
                    rowAdulto2["adulto2ID"] = DBNull.Value;
                    rowAdulto2["clienteID"] = DBNull.Value;

                    cmdNome = new MySqlCommand("SELECT nome, cognome FROM adulti WHERE ID=?ID");
                    cmdNome.Parameters.AddWithValue("?ID", dati.dfAdulto2);
                    resultNome = database.getResult(cmdNome);
                    if (resultNome.dataTable.Rows.Count == 1)
                    {
                        rowAdulto2["adulto1Nome"] = resultNome.dataTable.Rows[0]["nome"].ToString();
                        rowAdulto2["adulto1Cognome"] = resultNome.dataTable.Rows[0]["cognome"].ToString();
                    }
                    rowAdulto2["perc"] = dati.a2Perc;
                    rowAdulto2["fisso"] = 0;
                    rowAdulto2["metodoPag"] = dati.a2MetodoPag;
                    rowAdulto2["contoID"] = (object)dati.a2ContoID ?? DBNull.Value;
                }
            }

            // A client row is built whenever clienteID is set, and its name columns come from
            // clientiFornitori.
            DataRow rowCliente = null;
            if (dati.clienteID != null)
            {
                rowCliente = rowPagamento.Table.NewRow();
                rowCliente.ItemArray = rowPagamento.ItemArray;
                rowCliente["adulto1ID"] = DBNull.Value;
                rowCliente["adulto2ID"] = DBNull.Value;
                rowCliente["clienteID"] = dati.clienteID;

                cmdNome = new MySqlCommand("SELECT nome, cognome, ragioneSociale FROM clientiFornitori WHERE ID=?ID");
                cmdNome.Parameters.AddWithValue("?ID", dati.clienteID);
                resultNome = database.getResult(cmdNome);
                if (resultNome.dataTable.Rows.Count == 1)
                {
                    rowCliente["clienteNome"] = resultNome.dataTable.Rows[0]["nome"].ToString();
                    rowCliente["clienteCognome"] = resultNome.dataTable.Rows[0]["cognome"].ToString();
                    rowCliente["ragioneSociale"] = resultNome.dataTable.Rows[0]["ragioneSociale"].ToString();
                }
                rowCliente["perc"] = dati.cPerc;
                rowCliente["fisso"] = dati.cFisso;
                rowCliente["metodoPag"] = dati.cMetodoPag;
                rowCliente["contoID"] = (object)dati.cContoID ?? DBNull.Value;
            }

            // The content is built around adult 1's row, or around the client's row when adult 1
            // has no share. Each holder also gets a cost-centre parameter set up from the
            // payment's module or service for the chosen company.
            pag = new rowPagContent(rowAdulto1 ?? rowCliente);
            if (rowAdulto1 != null)
            {
                pag.cCostoA1_M = new CentriCostoParam(CentriCostoUtils.TipoTabella.Intestatari, null, null, dati.ragSocialeID, database);
                pag.cCostoA1_M.setNewFromModuloServizio(rowAdulto1.IsNull("moduloID"), rowAdulto1["tipo"].ToString(),
                    !rowAdulto1.IsNull("moduloID") ? rowAdulto1["moduloID"].ToString() : rowAdulto1["servizioID"].ToString(), database);
            }
            if (rowAdulto2 != null)
            {
                pag.addAdulto2(rowAdulto2);
                pag.cCostoA2_M = new CentriCostoParam(CentriCostoUtils.TipoTabella.Intestatari, null, null, dati.ragSocialeID, database);
                pag.cCostoA2_M.setNewFromModuloServizio(rowAdulto2.IsNull("moduloID"), rowAdulto2["tipo"].ToString(),
                    !rowAdulto2.IsNull("moduloID") ? rowAdulto2["moduloID"].ToString() : rowAdulto2["servizioID"].ToString(), database);
            }
            // The client is added as an extra holder only when adult 1 exists, because otherwise
            // the client row is already the base of pag.
            if (rowCliente != null)
            {
                if (rowAdulto1 != null)
                    pag.addCliente(rowCliente);
                pag.cCostoC_M = new CentriCostoParam(CentriCostoUtils.TipoTabella.Intestatari, null, null, dati.ragSocialeID, database);
                pag.cCostoC_M.setNewFromModuloServizio(rowCliente.IsNull("moduloID"), rowCliente["tipo"].ToString(),
                    !rowCliente.IsNull("moduloID") ? rowCliente["moduloID"].ToString() : rowCliente["servizioID"].ToString(), database);
            }
            // Totals are recalculated once all holders are attached, and null is returned to
            // signal success to the caller.
            pag.aggiornaTotali();
            return null;
        }

        /// <summary>
        /// Keeps the per-use (PS) payment covering a date for a child in line with its usage. If
        /// one exists and is not modified, invoiced or paid, it is recounted and saved, or marked
        /// deleted when a single-day payment drops to zero. If none exists it is created through
        /// getContentNewPag. A true result also covers cases where there is nothing to do.
        /// </summary>
        public static bool aggiornaInserisciPagamento(string bimboID, string servizioID, string moduloID, DateTime data, InfoNidoDB database)
        {
            // Times are dropped so the date comparisons in SQL are made by day.
            data = data.Date;
            // With no service, and no module or module "ND", the module of the contract covering
            // the date is used, skipping modules with ricarica '1'. If there is none, true is
            // returned and nothing is done.
            if (servizioID == null && (moduloID == null || moduloID == "ND"))
            {//estraggo il moduloID del contratto attuale
                MySqlCommand cmd = new MySqlCommand("SELECT c.moduloID " + 
                                                    "FROM contratti AS c JOIN moduli AS m ON c.moduloID=m.ID " +
                                                    "WHERE c.bimboID=?bimboID " +
                                                    "AND c.dataFine>=DATE(?data) " +
                                                    "AND c.dataInizio<=DATE(?data) " +
                                                    "AND m.ricarica='0' " +
                                                    "ORDER BY c.dataInizio DESC LIMIT 1");
                cmd.Parameters.AddWithValue("?bimboID", bimboID);
                cmd.Parameters.AddWithValue("?data", data);
                InfoNidoResult resultModulo = database.getResult(cmd);
                if (resultModulo.dataTable.Rows.Count == 1)
                    moduloID = resultModulo.dataTable.Rows[0]["moduloID"].ToString();
                else //devo per forza avere moduloID di riferimento o servizioID
                    return true;
            }
            // Holder rows come back ordered by payment start, then payment ID, then holder ID, so
            // all rows of the first matching payment are consecutive for the grouping loop below.
            MySqlCommand strCmd = new MySqlCommand(PagamentiUtils.selectPagamenti +
                                                "WHERE p.bimboID=?bimboID " +
                                                "AND p.tipo='PS' " +
                                                "AND p." + (servizioID != null ? "servizioID" : "moduloID") + "=?modServID " +
                                                "AND dataInizio<=DATE(?data) " +
                                                "AND dataFine>=DATE(?data) " +
                                                "ORDER BY p.dataInizio ASC, p.ID ASC, i.ID ASC");
            strCmd.Parameters.AddWithValue("?bimboID", bimboID);
            strCmd.Parameters.AddWithValue("?modServID", (servizioID ?? moduloID));
            // The payment to update is the one whose range contains the date, so a PS payment
            // spanning several days is reused rather than duplicated.
            strCmd.Parameters.AddWithValue("?data", data.Date); //il pagamento da modificare deve essere quello presente
            InfoNidoResult result = database.getResult(strCmd);
            if (result.dataTable.Rows.Count > 0)
            {
                rowPagContent pag = null;
                string pagID = "";
                foreach (DataRow row in result.dataTable.Rows)
                {
                    // The first row creates pag and sets pagID. Later rows with the same ID add
                    // holders: the first adult row becomes adult 1, the next becomes adult 2, and
                    // a client row is added as the client. The first row with a different ID ends
                    // the loop, so only the earliest payment is handled.
                    if (pagID != row["ID"].ToString() && pag == null)
                    {
                        pagID = row["ID"].ToString();
                        pag = new rowPagContent(row);
                    }
                    else if (pagID != row["ID"].ToString() && pag != null)
                    {
                        break;
                    }
                    else
                    {
                        if (row["adulto1ID"] != DBNull.Value)
                        {
                            if (pag.rowA1_M == null)
                                pag.addAdulto1(row);
                            else
                                pag.addAdulto2(row);
                        }
                        if (row["clienteID"] != DBNull.Value)
                            pag.addCliente(row);
                    }
                }

                // true is never returned from here unless a payment was assembled. A null pag
                // gives false.
                if (pag == null)
                    return false;

                // Payments edited by hand, already invoiced or paid are left alone, and the caller
                // gets false.
                if (pag.isModificato() || pag.isFatturato() || pag.isPagato())
                    return false;

                // Recounts the usage. A zero total on a single-day payment marks it for deletion,
                // and a zero total on a longer payment is saved as it is.
                pag.aggiornaConteggiAutomatici(database);
                if (pag.getTotale() == 0)
                {
                    if (DateTime.Parse(pag.getRowPagamento()["dataInizio"].ToString()).CompareTo(
                        DateTime.Parse(pag.getRowPagamento()["dataFine"].ToString())) == 0)
                    {
                        pag.pagEliminato = true;
                    }
                }
                // Passes true to saveModify. Its result becomes this method's result.
                return pag.saveModify(database, true);
            }
            else
            {
                // No payment covers the date yet. The module or service must exist, otherwise
                // false is returned.
                strCmd = new MySqlCommand("SELECT * FROM " + (servizioID != null ? "servizi" : "moduli") + " WHERE ID=?ID");
                strCmd.Parameters.AddWithValue("?ID", (servizioID ?? moduloID));
                InfoNidoResult result_int = database.getResult(strCmd);
                if (result_int.dataTable.Rows.Count == 0)
                    return false;
                DataRow row_int = result_int.dataTable.Rows[0];

                // Rechargeable items (ricarica '1') never get a per-use payment from here, and the
                // call counts as successful.
                if (row_int["ricarica"].ToString() == "1")
                    return true;

                rowPagContent pag;
                // Any message from getContentNewPag, such as a missing contract or a cancelled
                // dialog, gives false and nothing is saved.
                if (getContentNewPag(bimboID, servizioID, moduloID, "PS", data, out pag, database) != null)
                    return false;

                // A new payment with a zero total is not saved, and the call still reports
                // success.
                if (pag.getTotale() == 0)
                    return true;

                return pag.saveModify(database, true);
            }
        }

        /// <summary>
        /// Sets a new total on one payment and, depending on each CheckState, its paid flag and
        /// payment date. Checked sets the value, Unchecked clears it, and Indeterminate leaves it
        /// as it is. Unless aggiornamentoForzato is true, modified, invoiced or paid payments are
        /// refused with false. An unknown ID also gives false.
        /// </summary>
        public static bool aggiornaTotalePagamento(string pagamentoID, decimal totale, CheckState pagato, CheckState impostaDataPagamento, DateTime dataPagamento, bool aggiornamentoForzato, InfoNidoDB database)
        {
            MySqlCommand strCmd = new MySqlCommand(PagamentiUtils.selectPagamenti +
                                                "WHERE p.ID=?pagamentoID " +
                                                "ORDER BY p.dataInizio ASC, p.ID ASC, i.ID ASC");
            strCmd.Parameters.AddWithValue("?pagamentoID", pagamentoID);

            InfoNidoResult result = database.getResult(strCmd);

            if (result.dataTable.Rows.Count > 0)
            {
                rowPagContent pag = null;
                string pagID = "";
                foreach (DataRow row in result.dataTable.Rows)
                {
                    if (pagID != row["ID"].ToString() && pag == null)
                    {
                        pagID = row["ID"].ToString();
                        pag = new rowPagContent(row);
                    }
                    else if (pagID != row["ID"].ToString() && pag != null)
                    {
                        break;
                    }
                    else
                    {
                        if (row["adulto1ID"] != DBNull.Value)
                        {
                            if (pag.rowA1_M == null)
                                pag.addAdulto1(row);
                            else
                                pag.addAdulto2(row);
                        }
                        if (row["clienteID"] != DBNull.Value)
                            pag.addCliente(row);
                    }
                }

                if (pag == null)
                    return false;

                // The forced mode skips the protection that aggiornaInserisciPagamento always
                // applies.
                if (!aggiornamentoForzato)
                {
                    if (pag.isModificato() || pag.isFatturato() || pag.isPagato())
                        return false;
                }

                // The total is applied before the paid flag and the date, and all three are then
                // written in one saveModify call.
                pag.impostaPrezzo(totale);
                if (pagato == CheckState.Checked)
                    pag.impostaPagato(true);
                else if (pagato == CheckState.Unchecked)
                    pag.impostaPagato(false);
                // Clearing passes DateTime.MinValue, the same marker for "no payment date" that
                // emettiPagamento_ReturnID stores as NULL.
                if (impostaDataPagamento == CheckState.Checked)
                    pag.impostaDataPagamento(dataPagamento);
                else if (impostaDataPagamento == CheckState.Unchecked)
                    pag.impostaDataPagamento(DateTime.MinValue);
                return pag.saveModify(database, true);
            }
            // Reached only when the query returned no rows, meaning no payment has this ID or it
            // has no holder rows.
            return false;
        }

        /// <summary>
        /// Loads one payment and its holders into pag with the same grouping as the two methods
        /// above, and saves nothing. It returns false, with pag null, when no row matches.
        /// </summary>
        public static bool getContentPag(string pagamentoID, out rowPagContent pag, InfoNidoDB database)
        {
            // pag must be assigned on every path because it is an out parameter, so it is set to
            // null first.
            pag = null;

            MySqlCommand strCmd = new MySqlCommand(PagamentiUtils.selectPagamenti +
                                                "WHERE p.ID=?pagamentoID " +
                                                "ORDER BY p.dataInizio ASC, p.ID ASC, i.ID ASC");
            strCmd.Parameters.AddWithValue("?pagamentoID", pagamentoID);
            
            InfoNidoResult result = database.getResult(strCmd);
            if (result.dataTable.Rows.Count > 0)
            {
                pag = null;
                string pagID = "";
                foreach (DataRow row in result.dataTable.Rows)
                {
                    if (pagID != row["ID"].ToString() && pag == null)
                    {
                        pagID = row["ID"].ToString();
                        pag = new rowPagContent(row);
                    }
                    else if (pagID != row["ID"].ToString() && pag != null)
                    {
                        break;
                    }
                    else
                    {
                        if (row["adulto1ID"] != DBNull.Value)
                        {
                            if (pag.rowA1_M == null)
                                pag.addAdulto1(row);
                            else
                                pag.addAdulto2(row);
                        }
                        if (row["clienteID"] != DBNull.Value)
                            pag.addCliente(row);
                    }
                }

                if (pag == null)
                    return false;
                
                return true;
            }
            return false;
        }


        /// <summary>
        /// One row per holder, with the payment columns repeated on each. The inner join on
        /// intestatari means a payment with no holders is not returned. The LEFT joins keep rows
        /// whose adult, client, service or module lookup finds nothing, leaving those names NULL.
        /// prezzoTotaleIvato is gross: 100.00 with iva 22 gives 122.00. The trailing space lets
        /// callers append their WHERE clause directly.
        /// </summary>
        public static string selectPagamenti = "SELECT DISTINCT " +
	                                                "p.*, " +
                                                    "s.nome AS servizioNome, s.um AS servizioUM, " +
                                                    "m.nome AS moduloNome, m.tipo AS moduloTipo, " +
                                                    "i.ID AS intestatarioID, i.pagamentoID, i.docID, i.adulto1ID, a1.nome AS adulto1Nome, a1.cognome AS adulto1Cognome, i.adulto2ID, a2.nome AS adulto2Nome, a2.cognome AS adulto2Cognome, i.clienteID, c.nome AS clienteNome, c.cognome AS clienteCognome, c.ragioneSociale, i.perc, i.fisso, i.metodoPag, i.contoID, i.descrizione, i.pagato, i.dataPagamento, i.note, " +
                                                    "i.prezzoTotale, ROUND(i.prezzoTotale + i.prezzoTotale*p.iva/100, 2) AS prezzoTotaleIvato " +
                                                "FROM pagamenti AS p " +
                                                    "JOIN intestatari AS i ON p.ID=i.pagamentoID " +
                                                    "LEFT OUTER JOIN adulti AS a1 ON i.adulto1ID=a1.ID " +
                                                    "LEFT OUTER JOIN adulti AS a2 ON i.adulto2ID=a2.ID " +
                                                    "LEFT OUTER JOIN clientiFornitori AS c ON i.clienteID=c.ID " +
                                                    "LEFT OUTER JOIN servizi AS s ON p.servizioID=s.ID " +
                                                    "LEFT OUTER JOIN moduli AS m ON p.moduloID=m.ID ";

        /// <summary>
        /// Same payment and holder columns without any names. ivaTotale is the VAT amount alone
        /// (100.00 at 22 gives 22.00), not the gross total.
        /// </summary>
        public static string selectPagamenti_senzaInfo = "SELECT DISTINCT " +
                                                    "p.*, " +
                                                    "i.ID AS intestatarioID, i.pagamentoID, i.docID, i.adulto1ID, i.adulto2ID, i.clienteID, i.perc, i.fisso, i.metodoPag, i.contoID, i.descrizione, i.pagato, i.dataPagamento, i.note, " +
                                                    "i.prezzoTotale, ROUND(i.prezzoTotale*p.iva/100, 2) AS ivaTotale " +
                                                    "FROM pagamenti AS p " +
                                                    "JOIN intestatari AS i ON p.ID=i.pagamentoID ";

        /// <summary>
        /// Adds the child's name to the full query and, like the plain variant, returns the VAT
        /// amount as ivaTotale rather than a gross total.
        /// </summary>
        public static string selectPagamenti_nomeBimbo = "SELECT DISTINCT " +
	                                                "p.*,  b.nome AS bimboNome, b.cognome AS bimboCognome, " +
                                                    "s.nome AS servizioNome, s.um AS servizioUM, " +
                                                    "m.nome AS moduloNome, m.tipo AS moduloTipo, " +
                                                    "i.ID AS intestatarioID, i.pagamentoID, i.docID, i.adulto1ID, a1.nome AS adulto1Nome, a1.cognome AS adulto1Cognome, i.adulto2ID, a2.nome AS adulto2Nome, a2.cognome AS adulto2Cognome, i.clienteID, c.nome AS clienteNome, c.cognome AS clienteCognome, c.ragioneSociale, i.perc, i.fisso, i.metodoPag, i.contoID, i.descrizione, i.pagato, i.dataPagamento, i.note, " +
                                                    "i.prezzoTotale, ROUND(i.prezzoTotale*p.iva/100, 2) AS ivaTotale " +
                                                "FROM pagamenti AS p " +
                                                    "JOIN intestatari AS i ON p.ID=i.pagamentoID " +
                                                    "LEFT OUTER JOIN bimbi AS b ON p.bimboID=b.ID " +
                                                    "LEFT OUTER JOIN adulti AS a1 ON i.adulto1ID=a1.ID " +
                                                    "LEFT OUTER JOIN adulti AS a2 ON i.adulto2ID=a2.ID " +
                                                    "LEFT OUTER JOIN clientiFornitori AS c ON i.clienteID=c.ID " +
                                                    "LEFT OUTER JOIN servizi AS s ON p.servizioID=s.ID " +
                                                    "LEFT OUTER JOIN moduli AS m ON p.moduloID=m.ID ";

        /// <summary>
        /// Returns distinct child and holder pairings with names, one per combination across the
        /// matched payments. No s. or m. column is selected, so those aliases serve only the
        /// clauses callers append.
        /// </summary>
        public static string selectPagamenti_genAuto = "SELECT DISTINCT " +
	                                                "p.bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, " +
                                                    "i.adulto1ID, a1.nome AS adulto1Nome, a1.cognome AS adulto1Cognome, " +
                                                    "i.adulto2ID, a2.nome AS adulto2Nome, a2.cognome AS adulto2Cognome, " +
                                                    "i.clienteID, c.nome AS clienteNome, c.cognome AS clienteCognome, c.ragioneSociale " +
                                                "FROM pagamenti AS p " +
                                                    "JOIN intestatari AS i ON p.ID=i.pagamentoID " +
                                                    "LEFT OUTER JOIN bimbi AS b ON p.bimboID=b.ID " +
                                                    "LEFT OUTER JOIN adulti AS a1 ON i.adulto1ID=a1.ID " +
                                                    "LEFT OUTER JOIN adulti AS a2 ON i.adulto2ID=a2.ID " +
                                                    "LEFT OUTER JOIN clientiFornitori AS c ON i.clienteID=c.ID " +
                                                    "LEFT OUTER JOIN servizi AS s ON p.servizioID=s.ID " +
                                                    "LEFT OUTER JOIN moduli AS m ON p.moduloID=m.ID ";

        /// <summary>
        /// Like the query above, but adding i.metodoPag, so the same child and holder appear once
        /// for each payment method they use.
        /// </summary>
        public static string selectPagamenti_genAuto_conMetodoPag = "SELECT DISTINCT " +
	                                                "p.bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, " +
                                                    "i.adulto1ID, a1.nome AS adulto1Nome, a1.cognome AS adulto1Cognome, " +
                                                    "i.adulto2ID, a2.nome AS adulto2Nome, a2.cognome AS adulto2Cognome, " +
                                                    "i.clienteID, c.nome AS clienteNome, c.cognome AS clienteCognome, c.ragioneSociale, i.metodoPag " +
                                                "FROM pagamenti AS p " +
                                                    "JOIN intestatari AS i ON p.ID=i.pagamentoID " +
                                                    "LEFT OUTER JOIN bimbi AS b ON p.bimboID=b.ID " +
                                                    "LEFT OUTER JOIN adulti AS a1 ON i.adulto1ID=a1.ID " +
                                                    "LEFT OUTER JOIN adulti AS a2 ON i.adulto2ID=a2.ID " +
                                                    "LEFT OUTER JOIN clientiFornitori AS c ON i.clienteID=c.ID " +
                                                    "LEFT OUTER JOIN servizi AS s ON p.servizioID=s.ID " +
                                                    "LEFT OUTER JOIN moduli AS m ON p.moduloID=m.ID ";
    }
}
