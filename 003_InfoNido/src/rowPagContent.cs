/*
 * Holds one payment shown in the detail view as up to three holder rows: first adult, second adult
 * and client. Each holder has an untouched copy (_O) and the live row (_M) that edits write into.
 * The setter methods push one value into every present _M row, and the price, quantity, VAT and
 * discount setters then recompute each holder's totals through aggiornaTotali, so the shared
 * payment fields stay equal across holders. The getters sum or merge the holders' totals and
 * flags. saveModify writes the result to the database: it deletes the payment if marked, otherwise
 * it upserts the payment and each holder, deletes holders that were removed, and saves their
 * cost-centre parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace InfoNido
{
    /// <summary>
    /// Classe per la gestione della riga (del pagamento e degli intestatari) attualmente mostrata nel DetailView.
    /// Consente il mantenimento di righe originali e di righe modificate specificandone l'utilizzo.
    /// </summary>
    public class rowPagContent
    {
        /// <summary>
        /// When true, saveModify only deletes the pagamenti row and skips every upsert and holder
        /// step.
        /// </summary>
        public bool pagEliminato = false;

        /// <summary>
        /// Detached snapshot of the first adult's row taken when it was added; saveModify uses its
        /// intestatarioID to delete the holder from the database once rowA1_M is set to null.
        /// </summary>
        public DataRow rowA1_O = null;
        /// <summary>
        /// Live first-adult row that every setter writes into; null means there is no first-adult
        /// holder.
        /// </summary>
        public DataRow rowA1_M = null;
        /// <summary>
        /// Cost-centre parameters saved only after this holder's upsert succeeds; null skips that
        /// step.
        /// </summary>
        public CentriCostoParam cCostoA1_M = null;

        /// <summary>
        /// Same original/modified/cost-centre triple as the first adult, for the second adult,
        /// filled only through addAdulto2.
        /// </summary>
        public DataRow rowA2_O = null;
        public DataRow rowA2_M = null;
        public CentriCostoParam cCostoA2_M = null;

        /// <summary>
        /// Same triple for the client holder; its perc and fisso also feed into the adults' totals
        /// in aggiornaTotali.
        /// </summary>
        public DataRow rowC_O = null;
        public DataRow rowC_M = null;
        public CentriCostoParam cCostoC_M = null;

        /// <summary>
        /// Leaves every slot null; callers must add at least one holder before using methods that
        /// read the payment row, because getRowPagamento returns null until then.
        /// </summary>
        public rowPagContent()
        {
        }

        /// <summary>
        /// A row with a clienteID goes to the client slot; every other row is treated as the first
        /// adult. The second adult can only be added with addAdulto2.
        /// </summary>
        public rowPagContent(DataRow row)
        {
            if (!row.IsNull("clienteID"))
                addCliente(row);
            else
                addAdulto1(row);
        }

        public void addAdulto1(DataRow row)
        {
            // NewRow gives a row with the table's schema that is not added to the table; copying
            // ItemArray into it freezes the current values, so later edits to the live row leave
            // this snapshot unchanged.
            rowA1_O = row.Table.NewRow();
            rowA1_O.ItemArray = row.ItemArray;
            // Keeps the caller's own row object, so setter writes show up directly in its table.
            rowA1_M = row;
        }

        public void addAdulto2(DataRow row)
        {
            rowA2_O = row.Table.NewRow();
            rowA2_O.ItemArray = row.ItemArray;
            rowA2_M = row;
        }

        public void addCliente(DataRow row)
        {
            rowC_O = row.Table.NewRow();
            rowC_O.ItemArray = row.ItemArray;
            rowC_M = row;
        }

        /// <summary>
        /// Ritorna la DataRow del pagamento (per les proprietà generali del pagamento)
        /// </summary>
        /// <returns></returns>
        public DataRow getRowPagamento()
        {

            // Preference order is first adult, then client, then second adult. For example, with
            // only a client and a second adult present, the client row is returned; with no
            // holders the result is null.
            return rowA1_M == null
                ?
                        (rowC_M == null
                            ? rowA2_M
                            : rowC_M
                        )
                : rowA1_M;
        }

        /// <summary>
        /// Ritorna il numero di intestatari modificati
        /// </summary>
        /// <returns></returns>
        public int getNumIntestatari()
        {
            // Counts the present live slots, giving 0 to 3.
            int num = 0;

            num += rowA1_M == null ? 0 : 1;
            num += rowA2_M == null ? 0 : 1;
            num += rowC_M == null ? 0 : 1;

            return num;
        }

        /// <summary>
        /// Ritorna il totale (imponibile) di tutti i servizi
        /// </summary>
        /// <returns></returns>
        public decimal getTotale()
        {
            decimal val = 0;

            // Columns are read through ToString and decimal.Parse, so each present row needs a
            // non-null prezzoTotale; DBNull becomes an empty string, which Parse rejects with a
            // FormatException.
            val += rowA1_M == null ? 0 : decimal.Parse(rowA1_M["prezzoTotale"].ToString());
            val += rowA2_M == null ? 0 : decimal.Parse(rowA2_M["prezzoTotale"].ToString());
            val += rowC_M == null ? 0 : decimal.Parse(rowC_M["prezzoTotale"].ToString());

            return val;
        }

        /// <summary>
        /// Ritorna il totale (ivato) di tutti i servizi
        /// </summary>
        /// <returns></returns>
        public decimal getTotaleIvato()
        {
            decimal val = 0;

            val += rowA1_M == null ? 0 : decimal.Parse(rowA1_M["prezzoTotaleIvato"].ToString());
            val += rowA2_M == null ? 0 : decimal.Parse(rowA2_M["prezzoTotaleIvato"].ToString());
            val += rowC_M == null ? 0 : decimal.Parse(rowC_M["prezzoTotaleIvato"].ToString());

            return val;
        }

        /// <summary>
        /// Funzione per il Re\Calcolo dei totali imponibili e ivati
        /// </summary>
        public void aggiornaTotali()
        {
            // The shared payment fields are read from the representative row only, which relies on
            // the setters having written the same values into every holder.
            DataRow rowPag = getRowPagamento();
            decimal prezzo = decimal.Parse(rowPag["prezzo"].ToString());
            decimal iva = decimal.Parse(rowPag["iva"].ToString());
            decimal qta = decimal.Parse(rowPag["qta"].ToString());
            decimal scontoPerc = decimal.Parse(rowPag["scontoPerc"].ToString());
            decimal scontoFisso = decimal.Parse(rowPag["scontoFisso"].ToString());

            // The client's percentage and fixed share stay 0 when there is no client; the adult
            // calculations receive them either way.
            decimal fClienteP = 0;
            decimal fClienteF = 0;
            decimal fAdultoP = 0;
            // The client is computed first because its perc and fisso are passed into both adult
            // calculations below.
            if (rowC_M != null)
            {
                fClienteF = decimal.Parse(rowC_M["fisso"].ToString());
                fClienteP = decimal.Parse(rowC_M["perc"].ToString());

                PagamentiUtils.TotaliPag totInt1 = PagamentiUtils.calcolaTotCliente(prezzo, iva, qta, scontoPerc, scontoFisso, fClienteP, fClienteF);

                rowC_M["prezzoTotale"] = totInt1.prezzoTotale;
                rowC_M["prezzoTotaleIvato"] = totInt1.prezzoTotaleIvato;
            }
            if (rowA1_M != null)
            {
                fAdultoP = decimal.Parse(rowA1_M["perc"].ToString());

                PagamentiUtils.TotaliPag totInt1 = PagamentiUtils.calcolaTotAdulto(prezzo, iva, qta, scontoPerc, scontoFisso, fAdultoP, fClienteP, fClienteF);

                rowA1_M["prezzoTotale"] = totInt1.prezzoTotale;
                rowA1_M["prezzoTotaleIvato"] = totInt1.prezzoTotaleIvato;
            }
            if (rowA2_M != null)
            {
                // fAdultoP is overwritten with the second adult's own percentage, so the two
                // adults never share a share value.
                fAdultoP = decimal.Parse(rowA2_M["perc"].ToString());

                PagamentiUtils.TotaliPag totInt1 = PagamentiUtils.calcolaTotAdulto(prezzo, iva, qta, scontoPerc, scontoFisso, fAdultoP, fClienteP, fClienteF);

                rowA2_M["prezzoTotale"] = totInt1.prezzoTotale;
                rowA2_M["prezzoTotaleIvato"] = totInt1.prezzoTotaleIvato;
            }
        }

        /// <summary>
        /// Calcola e ritorna i totali imponibili e ivati dei servizi Pagati 
        /// </summary>
        /// <returns>Ritorna un vettore di 3 valori, [0] Imponibile, [1] Iva, [2] Totale </returns>
        public decimal[] getTotPagati()
        {
            decimal imponibile = 0;
            decimal totale = 0;
            // Only rows whose pagato string is exactly "1" are counted; a row holding any other
            // value is left out of both this sum and getTotNonPagati.
            if (rowA1_M != null && rowA1_M["pagato"].ToString() == "1")
            {
                imponibile += decimal.Parse(rowA1_M["prezzoTotale"].ToString());
                totale += decimal.Parse(rowA1_M["prezzoTotaleIvato"].ToString());
            }
            if (rowA2_M != null && rowA2_M["pagato"].ToString() == "1")
            {
                imponibile += decimal.Parse(rowA2_M["prezzoTotale"].ToString());
                totale += decimal.Parse(rowA2_M["prezzoTotaleIvato"].ToString());
            }
            if (rowC_M != null && rowC_M["pagato"].ToString() == "1")
            {
                imponibile += decimal.Parse(rowC_M["prezzoTotale"].ToString());
                totale += decimal.Parse(rowC_M["prezzoTotaleIvato"].ToString());
            }
            decimal[] tot = new decimal[3];
            tot[0] = imponibile;
            // The VAT share is the VAT-inclusive total minus the taxable total. For example,
            // taxable 100 and total 122 give [100, 22, 122].
            tot[1] = totale - imponibile;
            tot[2] = totale;

            return tot;
        }

        /// <summary>
        /// Calcola e ritorna i totali imponibili e ivati dei servizi Non Pagati 
        /// </summary>
        /// <returns>Ritorna un vettore di 3 valori, [0] Imponibile, [1] Iva, [2] Totale </returns>
        public decimal[] getTotNonPagati()
        {
            decimal imponibile = 0;
            decimal totale = 0;
            // Mirror of getTotPagati, selecting rows whose pagato is exactly "0".
            if (rowA1_M != null && rowA1_M["pagato"].ToString() == "0")
            {
                imponibile += decimal.Parse(rowA1_M["prezzoTotale"].ToString());
                totale += decimal.Parse(rowA1_M["prezzoTotaleIvato"].ToString());
            }
            if (rowA2_M != null && rowA2_M["pagato"].ToString() == "0")
            {
                imponibile += decimal.Parse(rowA2_M["prezzoTotale"].ToString());
                totale += decimal.Parse(rowA2_M["prezzoTotaleIvato"].ToString());
            }
            if (rowC_M != null && rowC_M["pagato"].ToString() == "0")
            {
                imponibile += decimal.Parse(rowC_M["prezzoTotale"].ToString());
                totale += decimal.Parse(rowC_M["prezzoTotaleIvato"].ToString());
            }
            decimal[] tot = new decimal[3];
            tot[0] = imponibile;
            tot[1] = totale - imponibile;
            tot[2] = totale;

            return tot;
        }

        /// <summary>
        /// Ritorna se il pagamento è stato Modificato (Manualmente) e quindi NON PUO' (DEVE) essere eliminato al cambio del prezzo
        /// </summary>
        /// <returns></returns>
        public bool isModificato()
        {
            // Reads the flag from one row only, using the same A1, client, A2 order as
            // getRowPagamento, on the basis that the setters keep modificato equal across holders.
            if (rowA1_M != null)
                return rowA1_M["modificato"].ToString() == "1";
            else if (rowC_M != null)
                return rowC_M["modificato"].ToString() == "1";
            else if (rowA2_M != null)
                return rowA2_M["modificato"].ToString() == "1";

            return false;
        }

        /// <summary>
        /// Ritorna se il pagamento è stato Fatturato e quindi NON PUO' (DEVE) essere eliminato al cambio del prezzo
        /// </summary>
        /// <returns></returns>
        public bool isFatturato()
        {
            // A non-null docID on the representative row counts as invoiced; the other holders are
            // not checked.
            if (rowA1_M != null)
                return !rowA1_M.IsNull("docID");
            else if (rowC_M != null)
            {
                return !rowC_M.IsNull("docID");
            }
            else if (rowA2_M != null)
            {
                return !rowA2_M.IsNull("docID");
            }

            return false;
        }

        /// <summary>
        /// Ritorna se il pagamento è stato PAGATO (ALMENO UN PAGATO) e quindi NON PUO' (DEVE) essere eliminato al cambio del prezzo
        /// </summary>
        /// <returns></returns>
        public bool isPagato()
        {
            // ORs the flag across all present holders, so a single paid holder makes the whole
            // payment count as paid.
            bool ret = false;
            if (rowA1_M != null)
                ret |= rowA1_M["pagato"].ToString() == "1";
            if (rowC_M != null)
                ret |= rowC_M["pagato"].ToString() == "1";
            if (rowA2_M != null)
                ret |= rowA2_M["pagato"].ToString() == "1";

            return ret;
        }

        public CheckState isPagato_CheckState()
        {
            // primoGiro is true until the first present row is seen. The result is Checked when
            // every present holder is paid, Unchecked when none is or no holder exists, and
            // Indeterminate when they differ. For example, A1 paid then client unpaid gives
            // Checked and then Indeterminate, and the state stays Indeterminate after that.
            bool primoGiro = true;
            CheckState ret = CheckState.Unchecked;
            if (rowA1_M != null)
            {
                if (rowA1_M["pagato"].ToString() == "1")
                    ret = CheckState.Checked;
                else
                    ret = CheckState.Unchecked;
                primoGiro = false;
            }
            if (rowC_M != null)
            {
                if (rowC_M["pagato"].ToString() == "1")
                {
                    // A paid row after an unpaid one or after an Indeterminate state leaves the
                    // result Indeterminate.
                    if (primoGiro)
                        ret = CheckState.Checked;
                    else if (ret != CheckState.Checked)
                        ret = CheckState.Indeterminate;
                }
                else
                {
                    // An unpaid row only downgrades a Checked result; Unchecked and Indeterminate
                    // stay as they are.
                    if (primoGiro)
                        ret = CheckState.Unchecked;
                    else if (ret == CheckState.Checked)
                        ret = CheckState.Indeterminate;
                }
                primoGiro = false;

            }
            if (rowA2_M != null)
            {
                if (rowA2_M["pagato"].ToString() == "1")
                {
                    if (primoGiro)
                        ret = CheckState.Checked;
                    else if (ret != CheckState.Checked)
                        ret = CheckState.Indeterminate;
                }
                else
                {
                    if (primoGiro)
                        ret = CheckState.Unchecked;
                    else if (ret == CheckState.Checked)
                        ret = CheckState.Indeterminate;
                }
                primoGiro = false;
            }

            return ret;
        }

        public CheckState dataPagamento_CheckState()
        {
            // The dictionary works as a set of distinct payment-date strings, with a null date
            // stored under the key "NULL".
            Dictionary<string, string> dd = new Dictionary<string, string>();

            string dp = "";
            if (rowA1_M != null)
            {
                dp = !rowA1_M.IsNull("dataPagamento") ? rowA1_M["dataPagamento"].ToString() : "NULL";

                if (!dd.ContainsKey(dp))
                    dd.Add(dp, "");
            }
            if (rowC_M != null)
            {
                dp = !rowC_M.IsNull("dataPagamento") ? rowC_M["dataPagamento"].ToString() : "NULL";

                if (!dd.ContainsKey(dp))
                    dd.Add(dp, "");
            }
            if (rowA2_M != null)
            {
                dp = !rowA2_M.IsNull("dataPagamento") ? rowA2_M["dataPagamento"].ToString() : "NULL";

                if (!dd.ContainsKey(dp))
                    dd.Add(dp, "");
            }

            // Two or more distinct values give Indeterminate; for example, A1 with no date and a
            // client with a date give the keys "NULL" and the date. A single non-null date gives
            // Checked. All-null dates or no holders give Unchecked.
            if (dd.Keys.Count > 1)
                return CheckState.Indeterminate;

            else if (dd.Keys.Count == 1)
            {
                if (!dd.ContainsKey("NULL"))
                    return CheckState.Checked;
            }

            return CheckState.Unchecked;
        }

        /// <summary>
        /// Aggiorna il prezzo del pagamento e ne ricalcola i totali con i valori impostati
        /// </summary>
        /// <param name="prezzo"></param>
        public void impostaPrezzo(decimal prezzo)
        {
            // Every present holder gets the price before the recalculation, because aggiornaTotali
            // reads the price from the representative row.
            if (rowA1_M != null)
                rowA1_M["prezzo"] = prezzo;
            if (rowA2_M != null)
                rowA2_M["prezzo"] = prezzo;
            if (rowC_M != null)
                rowC_M["prezzo"] = prezzo;

            aggiornaTotali();
        }

        public void impostaSaldoIniziale(decimal prezzo)
        {
            // decimal.MaxValue works as a marker that clears the column to DB null; there is no
            // recalculation because the totals don't use this field.
            if (rowA1_M != null)
                rowA1_M["saldoIniziale"] = prezzo == decimal.MaxValue ? DBNull.Value : (object)prezzo;
            if (rowA2_M != null)
                rowA2_M["saldoIniziale"] = prezzo == decimal.MaxValue ? DBNull.Value : (object)prezzo;
            if (rowC_M != null)
                rowC_M["saldoIniziale"] = prezzo == decimal.MaxValue ? DBNull.Value : (object)prezzo;
        }

        /// <summary>
        /// Aggiorna la quantità del pagamento e ne ricalcola i totali con i valori impostati
        /// </summary>
        /// <param name="qta"></param>
        public void impostaQta(decimal qta)
        {
            if (rowA1_M != null)
                rowA1_M["qta"] = qta;
            if (rowA2_M != null)
                rowA2_M["qta"] = qta;
            if (rowC_M != null)
                rowC_M["qta"] = qta;

            aggiornaTotali();
        }

        /// <summary>
        /// Aggiorna l'IVA del pagamento e ne ricalcola i totali con i valori impostati
        /// </summary>
        /// <param name="iva"></param>
        public void impostaIva(decimal iva)
        {
            if (rowA1_M != null)
                rowA1_M["iva"] = iva;
            if (rowA2_M != null)
                rowA2_M["iva"] = iva;
            if (rowC_M != null)
                rowC_M["iva"] = iva;

            aggiornaTotali();
        }

        /// <summary>
        /// "%" stores a percentage and zeroes the fixed discount, "€" does the reverse, and any
        /// other string zeroes both, so only one kind of discount is ever set.
        /// </summary>
        public void impostaSconto(string tipoSconto, decimal sconto)
        {
            if (rowA1_M != null)
            {
                rowA1_M["scontoPerc"] = tipoSconto == "%" ? sconto : 0;
                rowA1_M["scontoFisso"] = tipoSconto == "€" ? sconto : 0;
            }
            if (rowA2_M != null)
            {
                rowA2_M["scontoPerc"] = tipoSconto == "%" ? sconto : 0;
                rowA2_M["scontoFisso"] = tipoSconto == "€" ? sconto : 0;
            }
            if (rowC_M != null)
            {
                rowC_M["scontoPerc"] = tipoSconto == "%" ? sconto : 0;
                rowC_M["scontoFisso"] = tipoSconto == "€" ? sconto : 0;
            }

            aggiornaTotali();
        }

        /// <summary>
        /// There is no recalculation here; the date range only matters to
        /// aggiornaConteggiAutomatici, which reads it back.
        /// </summary>
        public void impostaDataInizio(DateTime data)
        {
            if (rowA1_M != null)
                rowA1_M["dataInizio"] = data;
            if (rowA2_M != null)
                rowA2_M["dataInizio"] = data;
            if (rowC_M != null)
                rowC_M["dataInizio"] = data;
        }
        public void impostaDataFine(DateTime data)
        {
            if (rowA1_M != null)
                rowA1_M["dataFine"] = data;
            if (rowA2_M != null)
                rowA2_M["dataFine"] = data;
            if (rowC_M != null)
                rowC_M["dataFine"] = data;
        }

        /// <summary>
        /// DateTime.MinValue means "no due date" and is stored as DB null.
        /// </summary>
        public void impostaDataScadenza(DateTime data)
        {
            if (rowA1_M != null)
                rowA1_M["dataScadenza"] = data != DateTime.MinValue ? (object)data : DBNull.Value;
            if (rowA2_M != null)
                rowA2_M["dataScadenza"] = data != DateTime.MinValue ? (object)data : DBNull.Value;
            if (rowC_M != null)
                rowC_M["dataScadenza"] = data != DateTime.MinValue ? (object)data : DBNull.Value;
        }

        /// <summary>
        /// Stored as a string; isModificato and aggiornaConteggiAutomatici compare it with "1" and
        /// "0".
        /// </summary>
        public void impostaModificato(string modificato)
        {
            if (rowA1_M != null)
                rowA1_M["modificato"] = modificato;
            if (rowA2_M != null)
                rowA2_M["modificato"] = modificato;
            if (rowC_M != null)
                rowC_M["modificato"] = modificato;
        }

        public void impostaReport(string report)
        {
            if (rowA1_M != null)
                rowA1_M["report"] = report;
            if (rowA2_M != null)
                rowA2_M["report"] = report;
            if (rowC_M != null)
                rowC_M["report"] = report;
        }

        /// <summary>
        /// Written as the strings "1"/"0" because the paid getters compare the column's text with
        /// those values.
        /// </summary>
        public void impostaPagato(bool pagato)
        {
            if (rowA1_M != null)
                rowA1_M["pagato"] = pagato ? "1" : "0";
            if (rowA2_M != null)
                rowA2_M["pagato"] = pagato ? "1" : "0";
            if (rowC_M != null)
                rowC_M["pagato"] = pagato ? "1" : "0";
        }

        /// <summary>
        /// DateTime.MinValue clears the payment date to DB null, which dataPagamento_CheckState
        /// then reports as "NULL".
        /// </summary>
        public void impostaDataPagamento(DateTime data)
        {
            if (rowA1_M != null)
                rowA1_M["dataPagamento"] = data == DateTime.MinValue ? DBNull.Value : (object)data;
            if (rowA2_M != null)
                rowA2_M["dataPagamento"] = data == DateTime.MinValue ? DBNull.Value : (object)data;
            if (rowC_M != null)
                rowC_M["dataPagamento"] = data == DateTime.MinValue ? DBNull.Value : (object)data;
        }

        /// <summary>
        /// Aggiorna la quantita' e il prezzo auotmatico
        /// </summary>
        /// <remarks>
        /// Da aggiornare in caso di modifica del tipoPagID
        /// </remarks>
        /// <param name="database"></param>
        public void aggiornaConteggiAutomatici(InfoNidoDB database)
        {
            DataRow rowPag = getRowPagamento();

            // Automatic counts apply only to type "PS" payments whose modificato is "0", so
            // manually edited amounts are not overwritten.
            if (rowPag["tipo"].ToString() == "PS" && rowPag["modificato"].ToString() == "0")
            {
                // Each impostaQta and impostaPrezzo call runs aggiornaTotali, so totals are
                // recomputed twice. dataInizio and dataFine must be non-null and parseable as
                // dates.
                if (!rowPag.IsNull("servizioID"))
                {
                    DocFiscaliUtils.QtaServizio totServizio = DocFiscaliUtils.calcoloQtaErogazioniServizio(database,
                                rowPag["bimboID"].ToString(),
                                    rowPag["servizioID"].ToString(),
                                        DateTime.Parse(rowPag["dataInizio"].ToString()),
                                        DateTime.Parse(rowPag["dataFine"].ToString()));
                    impostaQta(totServizio.qta);
                    impostaPrezzo(totServizio.prezzo);
                    impostaReport(DocFiscaliUtils.qtaServizioStructToXml(totServizio, true));
                }
                // Checked independently of servizioID; if both IDs are set, the module's quantity,
                // price and report are applied last and replace the service values.
                if (!rowPag.IsNull("moduloID"))
                {
                    DocFiscaliUtils.TotPresenze totModulo = DocFiscaliUtils.calcoloQtaErogazioniModulo(database,
                                rowPag["bimboID"].ToString(),
                                        DateTime.Parse(rowPag["dataInizio"].ToString()),
                                        DateTime.Parse(rowPag["dataFine"].ToString()));

                    impostaQta(totModulo.qta);
                    impostaPrezzo(totModulo.prezzo);
                    impostaReport(DocFiscaliUtils.totPresenzeStructToXml(totModulo, true));
                }
            }
        }

        /// <summary>
        /// Modifica l'eventuale eliminazione e la modifica del Pagamento / Intestatario specificato
        /// </summary>
        /// <param name="salvaPagamenti">Solo per intestatari senza pagamenti</param>
        public bool saveModify(InfoNidoDB database, bool salvaPagamenti)
        {
            MySqlCommand cm;

            // Stays true only if every database step that runs succeeds; failed holder steps clear
            // it without stopping the loop.
            bool ret = true;

            // Notes are cut to 65535 characters in the live rows before anything is sent, so the
            // saved text and the in-memory row stay the same.
            if (rowA1_M != null && !rowA1_M.IsNull("note") && rowA1_M["note"].ToString().Length > 65535)
                rowA1_M["note"] = rowA1_M["note"].ToString().Substring(0, 65535);
            if (rowA2_M != null && !rowA2_M.IsNull("note") && rowA2_M["note"].ToString().Length > 65535)
                rowA2_M["note"] = rowA2_M["note"].ToString().Substring(0, 65535);
            if (rowC_M != null && !rowC_M.IsNull("note") && rowC_M["note"].ToString().Length > 65535)
                rowC_M["note"] = rowC_M["note"].ToString().Substring(0, 65535);

            if (pagEliminato)
            {
                cm = new MySqlCommand("DELETE FROM pagamenti WHERE ID=?ID");
                // The ID comes from the first present row in the order A1, A2, client, and is an
                // empty string when no holder exists. After the delete, the rest of the method is
                // skipped.
                cm.Parameters.AddWithValue("?ID", rowA1_M != null ? rowA1_M["ID"].ToString() : (rowA2_M != null ? rowA2_M["ID"].ToString() : (rowC_M != null ? rowC_M["ID"].ToString() : "")));

                if (!database.delete(cm))
                    ret = false;
            }

            if (!pagEliminato)
            {
                #region modifica Pagamento
                // When salvaPagamenti is false, the payment row is left untouched but holders are
                // still deleted or upserted below.
                if (salvaPagamenti)
                {
                    #region aggiorna o inserisci Pagamento
                    DataRow rowPag = getRowPagamento();

                    // One statement both inserts and updates: a row whose ID already exists is
                    // updated column by column, while an empty ID produces a new row whose key is
                    // read back further down.
                    cm = new MySqlCommand(
                                @"INSERT INTO pagamenti
                                (ID, contrattoID, bimboID, adultoID, ragSocialeID, asilo, dataInizio, 
                                 dataFine, dataScadenza, modalita, servizioID, moduloID, tipo, modificato, qta,                        prezzo, scontoPerc, scontoFisso, iva, report, saldoIniziale)
                                                         VALUES 
                                (?ID, ?contrattoID, ?bimboID, ?adultoID, ?ragSocialeID, ?asilo, ?dataInizio, ?dataFine,  
                                                                      ?dataScadenza, ?modalita, ?servizioID, ?moduloID, ?tipo, ?modificato, ?qta,
                                 ?prezzo, ?scontoPerc, ?scontoFisso, ?iva, ?report, ?saldoIniziale)
                                                         ON DUPLICATE KEY UPDATE 
                                   ID=VALUES(ID),                                   contrattoID=VALUES(contrattoID),       bimboID=VALUES(bimboID),               adultoID=VALUES(adultoID),                     ragSocialeID=VALUES(ragSocialeID),
                                   asilo=VALUES(asilo),                             dataInizio=VALUES(dataInizio),         dataFine=VALUES(dataFine),
                                   dataScadenza=VALUES(dataScadenza),               modalita=VALUES(modalita),             servizioID=VALUES(servizioID),
                                   moduloID=VALUES(moduloID),                       tipo=VALUES(tipo),                     modificato=VALUES(modificato),
                                   qta=VALUES(qta),                                 prezzo=VALUES(prezzo),                 scontoPerc=VALUES(scontoPerc),
                                   scontoFisso=VALUES(scontoFisso),                 iva=VALUES(iva),                       report=VALUES(report),
                                   saldoIniziale=VALUES(saldoIniziale)");

                    cm.Parameters.AddWithValue("?ID", rowPag["ID"]);
                    cm.Parameters.AddWithValue("?contrattoID", rowPag["contrattoID"]);
                    cm.Parameters.AddWithValue("?bimboID", rowPag["bimboID"]);
                    cm.Parameters.AddWithValue("?adultoID", rowPag["adultoID"]);
                    cm.Parameters.AddWithValue("?ragSocialeID", rowPag["ragSocialeID"]);
                    cm.Parameters.AddWithValue("?asilo", rowPag["asilo"]);

                    cm.Parameters.AddWithValue("?dataInizio", rowPag["dataInizio"]);
                    cm.Parameters.AddWithValue("?dataFine", rowPag["dataFine"]);
                    cm.Parameters.AddWithValue("?dataScadenza", rowPag["dataScadenza"]);
                    cm.Parameters.AddWithValue("?modalita", rowPag["modalita"]);
                    cm.Parameters.AddWithValue("?servizioID", rowPag["servizioID"]);
                    cm.Parameters.AddWithValue("?moduloID", rowPag["moduloID"]);
                    cm.Parameters.AddWithValue("?tipo", rowPag["tipo"]);
                    cm.Parameters.AddWithValue("?modificato", rowPag["modificato"]);

                    cm.Parameters.AddWithValue("?qta", rowPag["qta"]);
                    cm.Parameters.AddWithValue("?prezzo", rowPag["prezzo"]);
                    cm.Parameters.AddWithValue("?scontoPerc", rowPag["scontoPerc"]);
                    cm.Parameters.AddWithValue("?scontoFisso", rowPag["scontoFisso"]);
                    cm.Parameters.AddWithValue("?saldoIniziale", rowPag["saldoIniziale"]);
                    cm.Parameters.AddWithValue("?iva", rowPag["iva"]);
                    cm.Parameters.AddWithValue("?report", rowPag["report"]);

                    // A failed payment save returns at once, so no holder is written against a
                    // payment that was not stored.
                    if (!database.insert(cm))
                    {
                        ret = false;
                        return ret;
                    }

                    // For a newly inserted payment, the generated key goes into every holder's
                    // pagamentoID so that the intestatari upserts below link to it.
                    if (rowPag.IsNull("ID") || rowPag["ID"].ToString().Length == 0)
                    {
                        string ultimoID = "" + cm.LastInsertedId;

                        if (rowA1_M != null)
                            rowA1_M["pagamentoID"] = ultimoID;
                        if (rowA2_M != null)
                            rowA2_M["pagamentoID"] = ultimoID;
                        if (rowC_M != null)
                            rowC_M["pagamentoID"] = ultimoID;
                    }

                    #endregion
                }
                #endregion

                #region modifica Intestatari
                // The slots are visited in the fixed order A1, A2, client, and each live row is
                // paired with its snapshot and cost-centre parameters.
                for (int i = 1; i <= 3; i++)
                {
                    DataRow rowInt_M = null;
                    DataRow rowInt_O = null;
                    CentriCostoParam centriCostoParam = null;
                    switch (i)
                    {
                        case 1:
                            rowInt_M = rowA1_M;
                            rowInt_O = rowA1_O;
                            centriCostoParam = cCostoA1_M;
                            break;
                        case 2:
                            rowInt_M = rowA2_M;
                            rowInt_O = rowA2_O;
                            centriCostoParam = cCostoA2_M;
                            break;
                        case 3:
                            rowInt_M = rowC_M;
                            rowInt_O = rowC_O;
                            centriCostoParam = cCostoC_M;
                            break;
                    }

                    // A holder removed during editing (live row null) is deleted only if its
                    // snapshot has a database ID; a holder that was never saved has nothing to
                    // delete.
                    if (rowInt_M == null && rowInt_O != null && !rowInt_O.IsNull("intestatarioID"))
                    {
                        #region cancella intestatario
                        cm = new MySqlCommand("DELETE FROM intestatari WHERE ID=?ID");
                        cm.Parameters.AddWithValue("?ID", rowInt_O["intestatarioID"].ToString());

                        if (!database.delete(cm))
                            ret = false;
                        #endregion
                    }
                    else if (rowInt_M != null)
                    {
                        #region aggiorna o inserisci Intestatario e CentriCosto
                        // Upsert keyed on intestatarioID: an existing holder is updated, and a
                        // null ID inserts a new one.
                        cm = new MySqlCommand(
                                @"INSERT INTO intestatari 
                                (ID, pagamentoID, docID, adulto1ID, adulto2ID, clienteID, perc, fisso, prezzoTotale, metodoPag, contoID, descrizione, pagato, dataPagamento, note)
                                                        VALUES 
                                (?ID, ?pagamentoID, ?docID, ?adulto1ID, ?adulto2ID, ?clienteID, ?perc, ?fisso, ?prezzoTotale, ?metodoPag, ?contoID, ?descrizione, ?pagato, ?dataPagamento, ?note)
                                                        ON DUPLICATE KEY UPDATE
                                   ID=VALUES(ID),                                   pagamentoID=VALUES(pagamentoID),       docID=VALUES(docID),                   adulto1ID=VALUES(adulto1ID),                   adulto2ID=VALUES(adulto2ID),
                                   clienteID=VALUES(clienteID),                     perc=VALUES(perc),                     fisso=VALUES(fisso),                   prezzoTotale=VALUES(prezzoTotale),             metodoPag=VALUES(metodoPag),
                                   contoID=VALUES(contoID),                         descrizione=VALUES(descrizione),       pagato=VALUES(pagato),                 dataPagamento=VALUES(dataPagamento),           note=VALUES(note) ");

                        cm.Parameters.AddWithValue("?ID", rowInt_M["intestatarioID"]);
                        cm.Parameters.AddWithValue("?pagamentoID", rowInt_M["pagamentoID"]);
                        cm.Parameters.AddWithValue("?docID", rowInt_M["docID"]);
                        cm.Parameters.AddWithValue("?adulto1ID", rowInt_M["adulto1ID"]);
                        cm.Parameters.AddWithValue("?adulto2ID", rowInt_M["adulto2ID"]);
                        cm.Parameters.AddWithValue("?clienteID", rowInt_M["clienteID"]);

                        cm.Parameters.AddWithValue("?perc", rowInt_M["perc"]);
                        cm.Parameters.AddWithValue("?fisso", rowInt_M["fisso"]);
                        cm.Parameters.AddWithValue("?prezzoTotale", rowInt_M["prezzoTotale"]);
                        cm.Parameters.AddWithValue("?metodoPag", rowInt_M["metodoPag"]);
                        cm.Parameters.AddWithValue("?contoID", rowInt_M["contoID"]);
                        cm.Parameters.AddWithValue("?descrizione", rowInt_M["descrizione"]);

                        cm.Parameters.AddWithValue("?pagato", rowInt_M["pagato"]);
                        cm.Parameters.AddWithValue("?dataPagamento", rowInt_M["dataPagamento"]);
                        cm.Parameters.AddWithValue("?note", rowInt_M["note"]);


                        // A failure only marks the result false; the loop goes on with the
                        // remaining holders and skips this holder's cost-centre save.
                        if (!database.insert(cm))
                            ret = false;
                        else
                        {
                            if (centriCostoParam != null)
                            {
                                // A newly inserted holder's generated key is passed to
                                // replaceRifID before the parameters are saved, so they refer to
                                // the new holder.
                                if (rowInt_M.IsNull("intestatarioID"))  
                                    centriCostoParam.replaceRifID("" + cm.LastInsertedId);

                                if (!centriCostoParam.saveToDB(database))
                                    ret = false;
                            }
                        }
                        #endregion
                    }
                }
                #endregion
            }

            // False means at least one executed delete, insert or cost-centre save reported
            // failure; earlier successful steps are not undone.
            return ret;
        }
    }
}
