/*
 * Provides static helpers for fiscal documents: SQL fragments that list documents with their
 * payers, payment items and paid or unpaid totals; routines that turn a document's payment rows
 * into a content DataSet, save it as XML, and turn it into printable lines with a VAT summary;
 * document numbering and deletion; and price calculators for services, presences and ricariche.
 * The calculators share one pattern. A result struct starts with prezzoSing at -1. Each row either
 * confirms one common unit price or marks prices as mixed. The result is then given either as unit
 * price times quantity or as one lump sum with quantity 1, and can be serialised to XML or Base64.
 */
using System;
using System.Collections;
using System.Web;
using System.IO;
using System.Text;
using System.Data;
using System.Xml;
using System.Security.Cryptography;

using MySql.Data.MySqlClient;

namespace InfoNido
{
    /// <summary>
    /// All members are static. The methods never write the static fields, so nothing is kept
    /// between calls; every database access goes through the InfoNidoDB passed in, and results come
    /// back as DataSets, DataTables or the structs declared below.
    /// </summary>
    public static class DocFiscaliUtils
    {
        /// <summary>
        /// Aggregates item-level data per document. The string stops after the joins with a
        /// trailing space, so WHERE and GROUP BY clauses can be appended directly.
        /// pagamentiDistinti is 1 when every item has the same pagato value and 2 when paid and
        /// unpaid items are mixed. datePagDiverse maps a NULL payment date to a fixed placeholder
        /// date, so unpaid items count as one distinct value instead of being skipped by
        /// COUNT(DISTINCT). VAT is rounded to cents per item before summing: an item of 10.05 at
        /// 22% adds 2.21, not 2.211.
        /// </summary>
        public static string selectDocFiscali =
            "SELECT DISTINCT "
            + "f.ID, "
            + "f.tipo, "
            + "f.data, "
            + "f.dataScadenza, "
            + "f.numero, "
            + "f.asilo, "
            + "p.ragSocialeID, "
            + "i.adulto1ID, "
            + "a1.nome AS adulto1Nome, "
            + "a1.cognome AS adulto1Cognome, "
            + "a1.email AS adulto1Email, "
            + "i.adulto2ID, "
            + "a2.nome AS adulto2Nome, "
            + "a2.cognome AS adulto2Cognome, "
            + "a2.email AS adulto2Email, "
            + "i.clienteID, "
            + "c.nome AS clienteNome, "
            + "c.cognome AS clienteCognome, "
            + "c.ragioneSociale, "
            + "c.email AS clienteEmail, "
            + "MAX(p.bimboID) AS bimboID, "
            + "GROUP_CONCAT(DISTINCT b.nome) AS bimboNome, "
            + "GROUP_CONCAT(DISTINCT b.cognome) AS bimboCognome, "
            + "GROUP_CONCAT(DISTINCT b.codFiscale) AS bimboCodFiscale, "
            + "CAST(GROUP_CONCAT(DISTINCT p.contrattoID) AS CHAR) AS bimboContrattoID, "
            + "CAST(GROUP_CONCAT(DISTINCT p.moduloID) AS CHAR) AS bimboModuloID, "
            + "GROUP_CONCAT(DISTINCT i.metodoPag) AS metodoPag, "
            + "COUNT(DISTINCT p.bimboID) AS numBimbi, "
            + "COUNT(*) AS numVoci, "
            + "i.pagato, "
            + "i.contoID, "
            + "COUNT(DISTINCT i.pagato) AS pagamentiDistinti, "
            + "MAX(i.dataPagamento) AS dataPagamento, "
            + "COUNT(DISTINCT IF(i.dataPagamento IS NULL, '1000-01-01', i.dataPagamento)) AS datePagDiverse, "
            + "f.noteInterne, "
            + "SUM(IF(i.pagato='1', i.prezzoTotale, 0.0)) AS pagati, "
            + "SUM(IF(i.pagato='1', ROUND(i.prezzoTotale*p.iva/100, 2), 0.0)) AS pagatiIva, "
            + "SUM(IF(i.pagato='0', i.prezzoTotale, 0.0)) AS nonPagati, "
            + "SUM(IF(i.pagato='0', ROUND(i.prezzoTotale*p.iva/100, 2), 0.0)) AS nonPagatiIva, "
            + "SUM(i.prezzoTotale) AS totale, "
            + "SUM(ROUND(i.prezzoTotale*p.iva/100, 2)) AS totaleIva "
            + "FROM pagamenti AS p "
            + "  JOIN intestatari AS i ON p.ID=i.pagamentoID "
            + "  JOIN docFiscali AS f ON i.docID=f.ID "
            + "  LEFT OUTER JOIN adulti AS a1 ON i.adulto1ID=a1.ID "
            + "  LEFT OUTER JOIN adulti AS a2 ON i.adulto2ID=a2.ID "
            + "  LEFT OUTER JOIN clientiFornitori AS c ON i.clienteID=c.ID "
            + "  LEFT OUTER JOIN bimbi AS b ON p.bimboID=b.ID"
            + " ";

        /// <summary>
        /// Uses the same payment, intestatari and document join chain as selectDocFiscali. The
        /// contact, however, is reached through the bimbo's adultoSMS link instead of the
        /// document's payers, and the query returns that adult's email and mobile number together
        /// with counts of children and items. Like the other strings, it ends open for a WHERE and
        /// GROUP BY.
        /// </summary>
        public static string selectDocFiscali_comunicazioni =
            "SELECT DISTINCT "
            + "a.ID AS adultoID, "
            + "a.nome AS adultoNome, "
            + "a.cognome AS adultoCognome, "
            + "a.email AS adultoEmail, "
            + "a.cellulare AS adultoCellulare, "
            + "MAX(p.bimboID) AS bimboID, "
            + "GROUP_CONCAT(DISTINCT b.nome) AS bimboNome, "
            + "GROUP_CONCAT(DISTINCT b.cognome) AS bimboCognome, "
            + "COUNT(DISTINCT p.bimboID) AS numBimbi, "
            + "COUNT(*) AS numVoci, "
            + "i.pagato, "
            + "i.contoID, "
            + "COUNT(DISTINCT i.pagato) AS pagamentiDistinti "
            + "FROM pagamenti AS p "
            + "  JOIN intestatari AS i ON p.ID=i.pagamentoID "
            + "  JOIN docFiscali AS f ON i.docID=f.ID "
            + "  LEFT OUTER JOIN bimbi AS b ON p.bimboID=b.ID "
            + "  LEFT OUTER JOIN adulti AS a ON b.adultoSMS=a.ID"
            + " ";

        /// <summary>
        /// Variant of selectDocFiscali that returns i.dataPagamento without aggregation and adds
        /// the sede attributes built by SediUtils. Three SediUtils joins link the first adult, the
        /// second adult and the client to their sedi as sediAdulti1, sediAdulti2 and sediClienti.
        /// The last join matches a sedi row to any of the three. The string is assembled in the
        /// static initialiser, so those SediUtils helpers run when the class is first used.
        /// </summary>
        public static string selectDocFiscali_notifiche =
            "SELECT DISTINCT "
            + "f.ID, "
            + "f.tipo, "
            + "f.data, "
            + "f.dataScadenza, "
            + "f.numero, "
            + "f.asilo, "
            + "p.ragSocialeID, "
            + "i.adulto1ID, "
            + "a1.nome AS adulto1Nome, "
            + "a1.cognome AS adulto1Cognome, "
            + "a1.email AS adulto1Email, "
            + "i.adulto2ID, "
            + "a2.nome AS adulto2Nome, "
            + "a2.cognome AS adulto2Cognome, "
            + "a2.email AS adulto2Email, "
            + "i.clienteID, "
            + "c.nome AS clienteNome, "
            + "c.cognome AS clienteCognome, "
            + "c.ragioneSociale, "
            + "c.email AS clienteEmail, "
            + "MAX(p.bimboID) AS bimboID, "
            + "GROUP_CONCAT(DISTINCT b.nome) AS bimboNome, "
            + "GROUP_CONCAT(DISTINCT b.cognome) AS bimboCognome, "
            + "GROUP_CONCAT(DISTINCT b.codFiscale) AS bimboCodFiscale, "
            + "CAST(GROUP_CONCAT(DISTINCT p.contrattoID) AS CHAR) AS bimboContrattoID, "
            + "CAST(GROUP_CONCAT(DISTINCT p.moduloID) AS CHAR) AS bimboModuloID, "
            + "GROUP_CONCAT(DISTINCT i.metodoPag) AS metodoPag, "
            + "COUNT(DISTINCT p.bimboID) AS numBimbi, "
            + "COUNT(*) AS numVoci, "
            + "i.pagato, "
            + "i.contoID, "
            + "COUNT(DISTINCT i.pagato) AS pagamentiDistinti, "
            + "i.dataPagamento, "
            + "COUNT(DISTINCT IF(i.dataPagamento IS NULL, '1000-01-01', i.dataPagamento)) AS datePagDiverse, "
            + "f.noteInterne, "
            + "SUM(IF(i.pagato='1', i.prezzoTotale, 0.0)) AS pagati, "
            + "SUM(IF(i.pagato='1', ROUND(i.prezzoTotale*p.iva/100, 2), 0.0)) AS pagatiIva, "
            + "SUM(IF(i.pagato='0', i.prezzoTotale, 0.0)) AS nonPagati, "
            + "SUM(IF(i.pagato='0', ROUND(i.prezzoTotale*p.iva/100, 2), 0.0)) AS nonPagatiIva, "
            + "SUM(i.prezzoTotale) AS totale, "
            + "SUM(ROUND(i.prezzoTotale*p.iva/100, 2)) AS totaleIva "
            + SediUtils.queryAttributo_sediNomeAbbreviato(true, false)
            + SediUtils.queryAttributo_sediNomi(true, false)
            + "FROM pagamenti AS p "
            + "  JOIN intestatari AS i ON p.ID=i.pagamentoID "
            + "  JOIN docFiscali AS f ON i.docID=f.ID "
            + "  LEFT OUTER JOIN adulti AS a1 ON i.adulto1ID=a1.ID "
            + "  LEFT OUTER JOIN adulti AS a2 ON i.adulto2ID=a2.ID "
            + "  LEFT OUTER JOIN clientiFornitori AS c ON i.clienteID=c.ID "
            + "  LEFT OUTER JOIN bimbi AS b ON p.bimboID=b.ID "
            + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "a1.ID", "sediAdulti1")
            + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "a2.ID", "sediAdulti2")
            + SediUtils.queryJoin(SediBoxUtils.TipoTabella.ClientiFornitori, "c.ID", "sediClienti")
            + " LEFT OUTER JOIN sedi AS tabellaSedi ON "
            + "(tabellaSedi.sedeID=sediAdulti1.sedeID OR tabellaSedi.sedeID=sediAdulti2.sedeID OR tabellaSedi.sedeID=sediClienti.sedeID) ";

        /// <summary>
        /// Returns a filter written as f.ID IN (subquery). It keeps documents whose payments pass
        /// the RagSocialiUtils condition and whose payers pass the SediUtils conditions, so it fits
        /// any query here that aliases docFiscali as f. andIniziale prepends " AND" and andFinale
        /// appends "AND ".
        /// </summary>
        public static string queryConditionSediERagSociale(bool sediInUso, bool andIniziale, bool andFinale)
        {
            // Inner aliases end in _i so they do not clash with p, i and f of the outer query. The
            // sede aliases repeat the outer names, but inside the subquery they refer to its own
            // joins.
            string selectDocFiscaliAggiuntaSedi = " f.ID IN (SELECT DISTINCT f_i.ID FROM pagamenti AS p_i "
            + "  JOIN intestatari AS i_i ON p_i.ID=i_i.pagamentoID "
            + "  JOIN docFiscali AS f_i ON i_i.docID=f_i.ID "
            + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "i_i.adulto1ID", "sediAdulti1")
            + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "i_i.adulto2ID", "sediAdulti2")
            + SediUtils.queryJoin(SediBoxUtils.TipoTabella.ClientiFornitori, "i_i.clienteID", "sediClienti")
            + "WHERE ";
            // sediInUso selects the InUso variants of the ragione sociale and sede conditions;
            // otherwise the plain variants get the same column and alias arguments. Either branch
            // closes the subquery's parenthesis.
            if (sediInUso)
                selectDocFiscaliAggiuntaSedi += RagSocialiUtils.queryCondition_inTable_RagSocialiInUso("p_i.ragSocialeID", false, false)
                        + SediUtils.queryCondition_SediInUso(true, false, "sediAdulti1")
                        + SediUtils.queryCondition_SediInUso(true, false, "sediAdulti2")
                        + SediUtils.queryCondition_SediInUso(true, false, "sediClienti")
                        + ") ";
            else
                selectDocFiscaliAggiuntaSedi += RagSocialiUtils.queryCondition_inTable(true, "p_i.ragSocialeID", false, false)
                        + SediUtils.queryCondition(true, false, "sediAdulti1")
                        + SediUtils.queryCondition(true, false, "sediAdulti2")
                        + SediUtils.queryCondition(true, false, "sediClienti")
                        + ") ";

            // With both flags true, the result reads " AND f.ID IN (...) AND ", ready to sit
            // between two other conditions; with both false, it is the bare IN clause.
            return (andIniziale ? " AND" : "") + selectDocFiscaliAggiuntaSedi + (andFinale ? "AND " : "");
        }

        /// <summary>
        /// Merges one VAT rate into the summary table. If a row with the same rate exists, its
        /// imponibile and imposta are parsed back from their strings, increased and rewritten with
        /// two decimals. Otherwise a new row is added with the rate written without decimals. Rates
        /// are compared as decimals, so a stored "22" matches an incoming 22.00. The table is
        /// changed in place and also returned.
        /// </summary>
        private static DataTable addIvaToDataTable(DataTable ivaDT, decimal imponibile, decimal iva, decimal imposta)
        {
            bool inseritoImponibileInRigaEsistente = false;
            for (int i = 0; i < ivaDT.Rows.Count; i++)
            {
                if (Decimal.Parse(ivaDT.Rows[i]["iva"].ToString()) == iva)
                {
                    ivaDT.Rows[i]["imponibile"] = (Decimal.Parse(ivaDT.Rows[i]["imponibile"].ToString()) + imponibile).ToString("0.00");
                    ivaDT.Rows[i]["imposta"] = (Decimal.Parse(ivaDT.Rows[i]["imposta"].ToString()) + imposta).ToString("0.00");
                    inseritoImponibileInRigaEsistente = true;
                }
            }
            //serve per creare una nuova riga con i dati relativi all'iva
            if (!inseritoImponibileInRigaEsistente)
            {
                // Reached only when no row has this rate. getVociDocumentoStruct passes each rate
                // once, so for that caller this branch adds every row.
                DataRow newIvaRow = ivaDT.NewRow();
                newIvaRow["imponibile"] = imponibile.ToString("0.00");
                newIvaRow["iva"] = iva.ToString("0");
                newIvaRow["imposta"] = imposta.ToString("0.00");
                ivaDT.Rows.Add(newIvaRow);
            }
            return ivaDT;
        }

        /// <summary>
        /// Legge l'XML del contenuto (come scritto da getContenutoDataSet) in un DataSet "contenuto";
        /// una stringa vuota dà un DataSet vuoto.
        /// </summary>
        public static DataSet contenutoToDataSet(string contenutoXML)
        {
            DataSet dataSet = new DataSet();
            if (contenutoXML != null && contenutoXML.Length > 0)
            {
                StringReader sr = new StringReader(contenutoXML);
                // DTD processing is prohibited and no resolver is set, so a DOCTYPE makes ReadXml
                // throw and no external resource is fetched. The schema is inferred from the
                // elements, so every column comes back as a string.
                dataSet.ReadXml(XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }), XmlReadMode.InferSchema);
                sr.Close();
            }
            // Set after reading because ReadXml can take the name from the root element; fixing it
            // keeps "contenuto" as the root when DataSetToDatiXML writes the set back.
            dataSet.DataSetName = "contenuto";
            return dataSet;
        }

        /// <summary>
        /// Builds a document's editable content from the database. It contains an opzioni row, the
        /// annotations and closing text from docFiscali, the line taken from the document's single
        /// payment of tipo 'SC', and one df row per other payment. The result has the same shape
        /// that contenutoToDataSet reads back from XML and that getVociDocumentoStruct consumes.
        /// </summary>
        public static DataSet getContenutoDataSet(string docID, InfoNidoDB database)
        {
            DataSet dataSet = new DataSet();
            // The set is new, so every Contains check below is false and each table and column is
            // created. No column gets a type, so all values are stored as formatted strings.
            // Rows.Add with a value list fills columns in the order they were added.
            dataSet.DataSetName = "contenuto";
            #region Costruzione datatable
            //opzioni
            if (!dataSet.Tables.Contains("opzioni"))
                dataSet.Tables.Add("opzioni");
            if (!dataSet.Tables["opzioni"].Columns.Contains("dettaglioIva"))
                dataSet.Tables["opzioni"].Columns.Add("dettaglioIva");
            //DF
            if (!dataSet.Tables.Contains("df"))
                dataSet.Tables.Add("df");
            if (!dataSet.Tables["df"].Columns.Contains("codice"))
                dataSet.Tables["df"].Columns.Add("codice");
            if (!dataSet.Tables["df"].Columns.Contains("tipo"))
                dataSet.Tables["df"].Columns.Add("tipo");
            if (!dataSet.Tables["df"].Columns.Contains("descrizione"))
                dataSet.Tables["df"].Columns.Add("descrizione");
            if (!dataSet.Tables["df"].Columns.Contains("quantita"))
                dataSet.Tables["df"].Columns.Add("quantita");
            if (!dataSet.Tables["df"].Columns.Contains("prezzo"))
                dataSet.Tables["df"].Columns.Add("prezzo");
            if (!dataSet.Tables["df"].Columns.Contains("tipoSconto"))
                dataSet.Tables["df"].Columns.Add("tipoSconto");
            if (!dataSet.Tables["df"].Columns.Contains("sconto"))
                dataSet.Tables["df"].Columns.Add("sconto");
            if (!dataSet.Tables["df"].Columns.Contains("iva"))
                dataSet.Tables["df"].Columns.Add("iva");
            //ragSociale
            if (!dataSet.Tables.Contains("ragSociale"))
                dataSet.Tables.Add("ragSociale");
            if (!dataSet.Tables["ragSociale"].Columns.Contains("ID"))
                dataSet.Tables["ragSociale"].Columns.Add("ID");
            //metodoPag
            if (!dataSet.Tables.Contains("metodoPag"))
                dataSet.Tables.Add("metodoPag");
            if (!dataSet.Tables["metodoPag"].Columns.Contains("DBValue"))
                dataSet.Tables["metodoPag"].Columns.Add("DBValue");
            if (!dataSet.Tables["metodoPag"].Columns.Contains("testo"))
                dataSet.Tables["metodoPag"].Columns.Add("testo");
            //speseComm
            if (!dataSet.Tables.Contains("speseComm"))
                dataSet.Tables.Add("speseComm");
            if (!dataSet.Tables["speseComm"].Columns.Contains("testo"))
                dataSet.Tables["speseComm"].Columns.Add("testo");
            if (!dataSet.Tables["speseComm"].Columns.Contains("spese"))
                dataSet.Tables["speseComm"].Columns.Add("spese");
            if (!dataSet.Tables["speseComm"].Columns.Contains("iva"))
                dataSet.Tables["speseComm"].Columns.Add("iva");
            //annotazioni
            if (!dataSet.Tables.Contains("annotazioni"))
                dataSet.Tables.Add("annotazioni");
            if (!dataSet.Tables["annotazioni"].Columns.Contains("testo"))
                dataSet.Tables["annotazioni"].Columns.Add("testo");
            //coordinateBancarie
            if (!dataSet.Tables.Contains("coordinateBancarie"))
                dataSet.Tables.Add("coordinateBancarie");
            if (!dataSet.Tables["coordinateBancarie"].Columns.Contains("testo"))
                dataSet.Tables["coordinateBancarie"].Columns.Add("testo");
            //testo
            if (!dataSet.Tables.Contains("testoFineFattura"))
                dataSet.Tables.Add("testoFineFattura");
            if (!dataSet.Tables["testoFineFattura"].Columns.Contains("testo"))
                dataSet.Tables["testoFineFattura"].Columns.Add("testo");
            #endregion
            #region informazioni del documento fiscale
            MySqlCommand selectDatiASILO = new MySqlCommand("SELECT * FROM docFiscali WHERE ID=?docID");
            selectDatiASILO.Parameters.AddWithValue("?docID", docID);
            InfoNidoResult selectDatiASILOResult = database.getResult(selectDatiASILO);
            // Only an exact single match fills the document-level tables. With no row, opzioni,
            // annotazioni and testoFineFattura stay empty.
            if (selectDatiASILOResult.dataTable.Rows.Count == 1)
            {
                // The single value goes to dettaglioIva, the only column, so per-rate VAT is
                // switched on. If the document row is missing, opzioni stays empty and
                // getVociDocumentoStruct throws when it reads Rows[0].
                dataSet.Tables["opzioni"].Rows.Add("1");
                dataSet.Tables["annotazioni"].Rows.Add(selectDatiASILOResult.dataTable.Rows[0]["annotazioni"].ToString());
                dataSet.Tables["testoFineFattura"].Rows.Add(selectDatiASILOResult.dataTable.Rows[0]["testoLibero"].ToString());
            }
            #endregion
            #region spesa di spedizione
            // The 'SC' payment is read apart from the others because it becomes the speseComm
            // line, not a df item; it also seeds ragSociale and metodoPag. With no 'SC' payment,
            // or more than one, speseComm stays empty.
            selectDatiASILO = new MySqlCommand(PagamentiUtils.selectPagamenti_senzaInfo + "WHERE i.docID=?docID AND p.tipo='SC'");
            selectDatiASILO.Parameters.AddWithValue("?docID", docID);
            InfoNidoResult selectScASILOResult = database.getResult(selectDatiASILO);
            if (selectScASILOResult.dataTable.Rows.Count == 1)
            {
                dataSet.Tables["ragSociale"].Rows.Add(selectScASILOResult.dataTable.Rows[0]["ragSocialeID"].ToString());
                // metodoPag has two columns, so this single value goes to DBValue and testo stays
                // null.
                dataSet.Tables["metodoPag"].Rows.Add(selectScASILOResult.dataTable.Rows[0]["metodoPag"].ToString());
                DataRow contenutoRow = dataSet.Tables["speseComm"].NewRow();
                contenutoRow["testo"] = selectScASILOResult.dataTable.Rows[0]["descrizione"].ToString();
                contenutoRow["spese"] = selectScASILOResult.dataTable.Rows[0]["prezzo"].ToString();
                contenutoRow["iva"] = selectScASILOResult.dataTable.Rows[0]["iva"].ToString();
                dataSet.Tables["speseComm"].Rows.Add(contenutoRow);
            }
            #endregion
            #region contenuto del documento fiscale
            // Every other payment becomes a df line. The order of the query results decides which
            // payment seeds ragSociale and metodoPag when no 'SC' row did.
            selectDatiASILO = new MySqlCommand(PagamentiUtils.selectPagamenti_senzaInfo + "WHERE i.docID=?docID AND p.tipo<>'SC'");
            selectDatiASILO.Parameters.AddWithValue("?docID", docID);
            InfoNidoResult selectDatiVarieASILOResult = database.getResult(selectDatiASILO);
            foreach (DataRow varieRow in selectDatiVarieASILOResult.dataTable.Rows)
            {
                // These two tables keep one row each: the first payment fills them, and later
                // payments leave them as they are even when their values differ.
                if (dataSet.Tables["ragSociale"].Rows.Count == 0)
                    dataSet.Tables["ragSociale"].Rows.Add(varieRow["ragSocialeID"].ToString());
                if (dataSet.Tables["metodoPag"].Rows.Count == 0)
                    dataSet.Tables["metodoPag"].Rows.Add(varieRow["metodoPag"].ToString());
                DataRow contenutoRow = dataSet.Tables["df"].NewRow();
                // The code joins the payment tipo with optional S and M suffixes: tipo T with
                // servizioID 5 and no moduloID gives "TS5"; adding moduloID 8 gives "TS5M8".
                contenutoRow["codice"] = varieRow["tipo"].ToString()
                    + (!varieRow.IsNull("servizioID") ? ("S" + varieRow["servizioID"].ToString()) : "")
                    + (!varieRow.IsNull("moduloID") ? ("M" + varieRow["moduloID"].ToString()) : "");
                contenutoRow["descrizione"] = varieRow["descrizione"].ToString();
                // Int32.Parse needs the stored VAT as a whole-number string, otherwise it throws;
                // the value is written back without decimals.
                contenutoRow["iva"] = Int32.Parse(varieRow["iva"].ToString()).ToString("0");
                // rowVoceContent decides whether the line is read-only. For such lines, quantity
                // and unit price come from its recalculated totals and the discount is written as
                // 0 percent. Otherwise the stored qta, prezzo and discount fields are copied.
                rowVoceContent row = new rowVoceContent(varieRow, database);
                if (row.readOnly())
                {
                    PagamentiUtils.TotaliPag totAgg = row.getTotaliAggiornati();
                    contenutoRow["quantita"] = totAgg.qta.ToString("#,##0.00");
                    contenutoRow["prezzo"] = totAgg.prezzoSingolo.ToString("#,##0.00");
                    contenutoRow["tipoSconto"] = "%";
                    contenutoRow["sconto"] = "0";
                }
                else
                {
                    contenutoRow["quantita"] = Decimal.Parse(varieRow["qta"].ToString()).ToString("0.00");
                    contenutoRow["prezzo"] = Decimal.Parse(varieRow["prezzo"].ToString()).ToString("#,##0.00");
                    // A positive scontoFisso takes precedence: tipoSconto becomes "€" and sconto
                    // the amount with two decimals. Otherwise tipoSconto is "%" and scontoPerc is
                    // written as a whole number, for example "10".
                    contenutoRow["tipoSconto"] = (Decimal.Parse(varieRow["scontoFisso"].ToString()) > 0 ? "€" : "%");
                    contenutoRow["sconto"] = (Decimal.Parse(varieRow["scontoFisso"].ToString()) > 0 ? Decimal.Parse(varieRow["scontoFisso"].ToString()).ToString("#,##0.00") : Int32.Parse(varieRow["scontoPerc"].ToString()).ToString("0"));
                }
                dataSet.Tables["df"].Rows.Add(contenutoRow);
            }
            #endregion
            return dataSet;
        }
        #region proprietà utilizzate per stampare la fattura
        /// <summary>
        /// Turns a content DataSet into printable lines and a VAT summary. For each df row it
        /// recomputes the discounted unit price, the line amount and the VAT, and adds the taxable
        /// amount and tax to the bucket of that rate in ivaAndTotali. The speseComm amount goes
        /// into the same buckets. The used buckets then become rows of the iva table and the totals
        /// imponibile and totaleIva. It needs opzioni to have a row and df, metodoPag and speseComm
        /// to exist, as getContenutoDataSet produces.
        /// </summary>
        public static vociDocumetoStruct getVociDocumentoStruct(DataSet contenutoDS)
        {
            DataSet vociDocumentoDS = new DataSet();
            vociDocumentoDS.DataSetName = "vociDocumento";
            vociDocumentoDS.Tables.Add("voce");
            vociDocumentoDS.Tables["voce"].Columns.Add("codice", Type.GetType("System.String"));
            vociDocumentoDS.Tables["voce"].Columns.Add("descrizione", Type.GetType("System.String"));
            vociDocumentoDS.Tables["voce"].Columns.Add("quantita", Type.GetType("System.String"));
            vociDocumentoDS.Tables["voce"].Columns.Add("iva", Type.GetType("System.String"));
            vociDocumentoDS.Tables["voce"].Columns.Add("prezzo", Type.GetType("System.String"));
            vociDocumentoDS.Tables["voce"].Columns.Add("scontoEuro", Type.GetType("System.String"));
            vociDocumentoDS.Tables["voce"].Columns.Add("scontoPerc", Type.GetType("System.String"));
            vociDocumentoDS.Tables["voce"].Columns.Add("importo", Type.GetType("System.String"));

            DataTable ivaDataTable = new DataTable("iva");
            ivaDataTable.Columns.Add("imponibile", Type.GetType("System.String"));
            ivaDataTable.Columns.Add("iva", Type.GetType("System.String"));
            ivaDataTable.Columns.Add("imposta", Type.GetType("System.String"));

            bool dettaglioIVA;
            // Only the exact string "1" turns on per-rate VAT. Any other value puts every line at
            // 0 percent with a blank VAT column, and all amounts go into a single bucket with no
            // tax.
            if (contenutoDS.Tables["opzioni"].Rows[0]["dettaglioIva"].ToString().CompareTo("1") == 0)
                dettaglioIVA = true;
            else
                dettaglioIVA = false;

            string codice, descrizione;

            decimal quantita = 0;
            decimal iva = 0;
            decimal prezzo = 0;
            decimal prezzoScontato = 0;
            decimal scontoEuro = 0;
            decimal scontoPerc = 0;
            decimal importo = 0;

            // Used as is when the content has no metodoPag row.
            string metodoPagDBVlaue = MetodiPagUtils.defaultDBValue();
            string metodoPagTesto = null;
            decimal metodoPagSpese = 0;
            decimal metodoPagIva = 0;
            decimal metodoPagImposta = 0;

            // Indexed by VAT rate as a whole percent from 0 to 100. Column 0 sums taxable amounts,
            // column 1 flags the rate as used, and column 2 sums tax. The flag lets a rate whose
            // amounts add up to zero still appear in the summary. A rate outside 0..100 indexes
            // outside the array and throws.
            decimal[,] ivaAndTotali = new decimal[101, 3];

            foreach (DataRow contenutoRow in contenutoDS.Tables["df"].Rows)
            {
                codice = contenutoRow["codice"].ToString();
                descrizione = DFLabelUtils.removeLabel(contenutoRow["descrizione"].ToString());
                quantita = Decimal.Parse(contenutoRow["quantita"].ToString());
                // The rate is rounded to a whole number with the default half-to-even rule, so 4.5
                // becomes 4 and 5.5 becomes 6, and that integer is the bucket index.
                if (dettaglioIVA)
                    iva = Decimal.Round(Decimal.Parse(contenutoRow["iva"].ToString()), 0);
                else
                    iva = 0;
                // Prices are rounded to cents away from zero before any discount is applied, so
                // 10.005 becomes 10.01.
                prezzo = Decimal.Round(Decimal.Parse(contenutoRow["prezzo"].ToString()), 2, MidpointRounding.AwayFromZero);
                if (contenutoRow["tipoSconto"].ToString().CompareTo("%") == 0)
                {
                    // Percent discount: a price of 10.00 with sconto 15 gives 10.00 × 85 / 100 =
                    // 8.50, a discount of 1.50. The percentage itself is first rounded to a whole
                    // number.
                    scontoPerc = Decimal.Round(Decimal.Parse(contenutoRow["sconto"].ToString()), 0);
                    prezzoScontato = Decimal.Round(prezzo * (100 - scontoPerc) / 100, 2, MidpointRounding.AwayFromZero);
                    scontoEuro = prezzo - prezzoScontato;
                }
                else
                {
                    // scontoPerc -1 marks a fixed-amount discount and is printed as "-1". With
                    // prezzo 10.00 and sconto 2.50, prezzoScontato is 7.50 and scontoEuro is 2.50.
                    scontoPerc = -1;
                    decimal sconto = Decimal.Parse(contenutoRow["sconto"].ToString());
                    prezzoScontato = Decimal.Round(prezzo - sconto, 2, MidpointRounding.AwayFromZero);
                    scontoEuro = prezzo - prezzoScontato;
                }
                // Negated so the discount prints as a negative amount, for example -1.50.
                scontoEuro = 0 - scontoEuro;
                // The amount is quantity times discounted price, rounded to cents with the default
                // half-to-even rule: 3 × 8.50 = 25.50. VAT on it at 22% is 25.50 × 22 / 100 =
                // 5.61.
                importo = Decimal.Round(quantita * prezzoScontato, 2);
                decimal ivaImporto = Decimal.Round(importo * iva / 100, 2);
                // With per-rate VAT, the line goes to its own rate's bucket; otherwise everything
                // goes to bucket 0 and that bucket's tax is set to 0.
                if (dettaglioIVA)
                {
                    ivaAndTotali[(int)iva, 0] += importo;
                    ivaAndTotali[(int)iva, 1] = 1;
                    ivaAndTotali[(int)iva, 2] += ivaImporto;
                }
                else
                {
                    ivaAndTotali[0, 0] += importo;
                    ivaAndTotali[0, 1] = 1;
                    ivaAndTotali[0, 2] = 0;
                }

                DataRow vociDocumentoRow = vociDocumentoDS.Tables["voce"].NewRow();
                vociDocumentoRow["codice"] = codice;
                vociDocumentoRow["descrizione"] = descrizione;
                // decimal.ToString() keeps the scale of the parsed text, so a stored "2.00" prints
                // as 2.00 while the other columns use fixed formats.
                vociDocumentoRow["quantita"] = quantita.ToString();
                if (dettaglioIVA)
                {
                    vociDocumentoRow["iva"] = iva.ToString("0");
                }
                else
                {
                    vociDocumentoRow["iva"] = "";
                }
                vociDocumentoRow["prezzo"] = prezzo.ToString("0.00");
                vociDocumentoRow["scontoEuro"] = scontoEuro.ToString("0.00");
                vociDocumentoRow["scontoPerc"] = scontoPerc.ToString("0");
                vociDocumentoRow["importo"] = importo.ToString("0.00");
                vociDocumentoDS.Tables["voce"].Rows.Add(vociDocumentoRow);
            }

            // Only DBValue of the first metodoPag row is read; testo is not taken from this table.
            if (contenutoDS.Tables["metodoPag"].Rows.Count > 0)
            {
                DataRow metodoPagRow = contenutoDS.Tables["metodoPag"].Rows[0];
                metodoPagDBVlaue = metodoPagRow["DBValue"].ToString();
            }
            // The speseComm line does not become a voce row. Its amount and tax go only into the
            // VAT buckets and into the separate metodoPag fields of the result. Without per-rate
            // VAT, metodoPagIva stays 0, so its tax is 0 as well.
            if (contenutoDS.Tables["speseComm"].Rows.Count > 0)
            {
                DataRow speseCommRow = contenutoDS.Tables["speseComm"].Rows[0];
                metodoPagTesto = speseCommRow["testo"].ToString();
                if (dettaglioIVA)
                {
                    metodoPagIva = Decimal.Round(Decimal.Parse(speseCommRow["iva"].ToString()), 0);
                }
                metodoPagSpese = Decimal.Round(Decimal.Parse(speseCommRow["spese"].ToString()), 2);
                metodoPagImposta = Decimal.Round(metodoPagSpese * metodoPagIva / 100, 2);
                if (dettaglioIVA)
                {
                    ivaAndTotali[(int)metodoPagIva, 0] += metodoPagSpese;
                    ivaAndTotali[(int)metodoPagIva, 1] = 1;
                    ivaAndTotali[(int)metodoPagIva, 2] += metodoPagImposta;
                }
                else
                {
                    ivaAndTotali[0, 0] += metodoPagSpese;
                    ivaAndTotali[0, 1] = 1;
                    ivaAndTotali[0, 2] = 0;
                }
            }

            decimal imponibile = 0;
            decimal totaleIva = 0;
            // Rates are visited in ascending order, so the iva table lists them from lowest to
            // highest. imponibile and totaleIva are the sums over the used rates only.
            for (int i = 0; i <= 100; i++)
                if (ivaAndTotali[i, 1] != 0)
                {
                    imponibile += ivaAndTotali[i, 0];
                    totaleIva += ivaAndTotali[i, 2];
                    ivaDataTable = addIvaToDataTable(ivaDataTable, ivaAndTotali[i, 0], i, ivaAndTotali[i, 2]);
                }

            return new vociDocumetoStruct() { vociDS = vociDocumentoDS.Copy(), ivaDT = ivaDataTable, metodoPagDBVlaue = metodoPagDBVlaue, metodoPagTesto = metodoPagTesto, metodoPagSpese = metodoPagSpese, metodoPagIva = metodoPagIva, imponibile = imponibile, totaleIva = totaleIva };
        }

        /// <summary>
        /// Serialises the content with WriteXml and no schema. contenutoToDataSet therefore infers
        /// the columns when reading it back, and all values come back as strings.
        /// </summary>
        public static string DataSetToDatiXML(DataSet contenuto)
        {
            StringWriter stringw = new StringWriter();
            contenuto.WriteXml(stringw);
            return stringw.ToString();
        }
        #endregion

        /// <summary>
        /// Removes a document in two steps and returns true only when both succeed. Of the payments
        /// linked through intestatari, only those of tipo 'SC' or 'ND' are deleted. Other linked
        /// payments and the intestatari rows are left to other code.
        /// </summary>
        public static bool deleteDocFiscaleFromDB(string documentoID, InfoNidoDB database)
        {
            #region pagamenti
            // Runs before the document row is deleted, because the subquery finds the payments
            // through intestatari.docID.
            MySqlCommand deletePagamenti = new MySqlCommand("DELETE FROM pagamenti WHERE (tipo='SC' OR tipo='ND') AND ID IN (SELECT i.pagamentoID FROM intestatari AS i WHERE i.docID=?docID)");
            deletePagamenti.Parameters.AddWithValue("?docID", documentoID);
            // If this step fails, the method returns false and the document row is not deleted.
            if (!database.delete(deletePagamenti))
                return false;
            #endregion
            #region docFiscali
            MySqlCommand deleteDocFiscali = new MySqlCommand("DELETE FROM docFiscali WHERE ID=?ID");
            deleteDocFiscali.Parameters.AddWithValue("?ID", documentoID);
            if (!database.delete(deleteDocFiscali))
                return false;
            #endregion
            return true;
        }

        /// <summary>
        /// Labels a selectDocFiscali row by its children. numBimbi 1 gives surname and name from
        /// the concatenated columns, 0 gives "---", and any other count such as 3 gives "3
        /// bambini". numBimbi must be an integer string.
        /// </summary>
        public static string getBambinoString(DataRow selectDocFiscaliRow)
        {
            int numBimbi = Int32.Parse(selectDocFiscaliRow["numBimbi"].ToString());
            switch (numBimbi)
            {
                case 1:
                    return selectDocFiscaliRow["bimboCognome"].ToString() + " " + selectDocFiscaliRow["bimboNome"].ToString();
                case 0:
                    return "---";
                default:
                    return numBimbi.ToString() + " bambini";
            }
        }

        /// <summary>
        /// Builds the payer label from up to three parts: the first adult as surname and name, the
        /// second adult preceded by ", ", then the client, shown by ragioneSociale when present and
        /// otherwise by surname and name. A part is used only when its ID column is neither NULL
        /// nor empty. The client part is appended with no separator. With no payer the result is an
        /// empty string.
        /// </summary>
        public static string getIntestatarioString(DataRow selectDocFiscaliRow)
        {
            string intestatario = "";
            intestatario += ((!selectDocFiscaliRow.IsNull("adulto1ID") && selectDocFiscaliRow["adulto1ID"].ToString().Length > 0) ?
                (selectDocFiscaliRow["adulto1Cognome"].ToString() + " " + selectDocFiscaliRow["adulto1Nome"].ToString()) : "");
            intestatario += ((!selectDocFiscaliRow.IsNull("adulto2ID") && selectDocFiscaliRow["adulto2ID"].ToString().Length > 0) ?
                (", " + selectDocFiscaliRow["adulto2Cognome"].ToString() + " " + selectDocFiscaliRow["adulto2Nome"].ToString()) : "");
            intestatario += ((!selectDocFiscaliRow.IsNull("clienteID") && selectDocFiscaliRow["clienteID"].ToString().Length > 0) ?
                (((!selectDocFiscaliRow.IsNull("ragioneSociale") && selectDocFiscaliRow["ragioneSociale"].ToString().Length > 0) ?
                    selectDocFiscaliRow["ragioneSociale"].ToString() : (selectDocFiscaliRow["clienteCognome"].ToString() + " " + selectDocFiscaliRow["clienteNome"].ToString()))) : "");
            return intestatario;
        }

        //FUNZIONI RELATIVE AL NUMERO PROGRESSIVO DEL DOCUMENTO FISCALE
        public static int getNumNuovoDocFiscale(DocFiscale tipo, DateTime dataEmissione, string ragSocialeID, string escludiDocID,
                    InfoNidoDB database)
        {
            // Proposes the next number: the highest numero among documents of the same tipo and
            // year whose payments carry ragSocialeID, plus one. Fattura maps to 'F' and any other
            // tipo to 'R'. The year is dataEmissione's year, or the database's current year when
            // dataEmissione is DateTime.MinValue. escludiDocID leaves one document out. With no
            // match, IFNULL gives 0 and the result is 1; existing numbers 1, 2 and 7 give 8.
            MySqlCommand calcolaNumero = new MySqlCommand("SELECT "
                + "IFNULL(MAX(df.numero), 0) AS num "
                + "FROM docFiscali AS df "
                + "JOIN intestatari AS i ON df.ID=i.docID "
                + "JOIN pagamenti AS p ON i.pagamentoID=p.ID "
                + "WHERE p.ragSocialeID=?ragSocialeID AND df.tipo=?tipo "
                + $"AND YEAR(df.data)={(dataEmissione != DateTime.MinValue ? dataEmissione.Year.ToString("0000") : "YEAR(CURRENT_DATE)")}"
                + (escludiDocID == null ? "" : " AND df.ID<>?escludiDocID") + "");
            calcolaNumero.Parameters.AddWithValue("?ragSocialeID", ragSocialeID);
            calcolaNumero.Parameters.AddWithValue("?tipo", (tipo == DocFiscale.Fattura ? "F" : "R"));
            if (escludiDocID != null)
                calcolaNumero.Parameters.AddWithValue("?escludiDocID", escludiDocID);
            DataTable selectTable = database.getResult(calcolaNumero).dataTable;
            int numero = 0;
            // A value that does not parse as an integer makes the method return 0 instead of a
            // next number.
            if (Int32.TryParse(selectTable.Rows[0]["num"].ToString(), out numero))
                return numero + 1;
            else return 0;
        }

        /// <summary>
        /// Checks whether numero is already used by a document with the same tipo, year and ragione
        /// sociale, mapping tipo and year the same way as getNumNuovoDocFiscale. Passing the
        /// document being edited as escludiDocID leaves that document out of the check.
        /// </summary>
        public static bool isNumDocFiscalePres(DocFiscale tipo, DateTime dataEmissione, int numero, string ragSocialeID, string escludiDocID,
                    InfoNidoDB database)
        {
            MySqlCommand IsNumPres = new MySqlCommand("SELECT "
                + "df.numero AS num "
                + "FROM docFiscali AS df "
                + "JOIN intestatari AS i ON df.ID=i.docID "
                + "JOIN pagamenti AS p ON i.pagamentoID=p.ID "
                + "WHERE p.ragSocialeID=?ragSocialeID AND df.tipo=?tipo "
                + "AND df.numero=?numero AND "
                + $"YEAR(df.data)={(dataEmissione != DateTime.MinValue ? dataEmissione.Year.ToString("0000") : "YEAR(CURRENT_DATE)")}"
                + (escludiDocID == null ? "" : " AND df.ID<>?escludiDocID") + "");
            IsNumPres.Parameters.AddWithValue("?ragSocialeID", ragSocialeID);
            IsNumPres.Parameters.AddWithValue("?numero", numero);
            IsNumPres.Parameters.AddWithValue("?tipo", (tipo == DocFiscale.Fattura ? "F" : "R"));
            if (escludiDocID != null)
                IsNumPres.Parameters.AddWithValue("?escludiDocID", escludiDocID);
            // Any returned row means the number is taken. The joins can return one document
            // several times, once per linked payment, so the row count is not a document count.
            return (database.getResult(IsNumPres).dataTable.Rows.Count > 0);
        }

        #region funzione per calcolare lo ammontare della fattura
        //FUNZIONI PER IL CALCOLO DEI MOVIMENTI
        public static decimal timeToDec(TimeSpan time)
        {
            // Converts a span to decimal hours from whole hours and minutes, dropping seconds: 2 h
            // 45 min 30 s gives 2 + 45/60 = 2.75. Since TotalHours includes days, 1 day 3 h 15 min
            // gives 27.25.
            return Decimal.Floor(Convert.ToDecimal(time.TotalHours)) + ((decimal)time.Minutes / 60);
        }

        /// <summary>
        /// Uses only the time of day, so 14:30 on any date gives 14.5.
        /// </summary>
        private static decimal timeToDec(DateTime time)
        {
            return timeToDec(new TimeSpan(time.Hour, time.Minute, 0));
        }

        /// <summary>
        /// The short names are the values compared with the giorno column of a plan table in
        /// calcoloPrezzoParzPresenze; the long names appear in the report warnings.
        /// </summary>
        public static string dayOfWeekToString(DayOfWeek day, bool longName)
        {
            switch (day)
            {
                case DayOfWeek.Monday:
                    return longName ? "Lunedì" : "Lun";
                case DayOfWeek.Tuesday:
                    return longName ? "Martedì" : "Mar";
                case DayOfWeek.Wednesday:
                    return longName ? "Mercoledì" : "Mer";
                case DayOfWeek.Thursday:
                    return longName ? "Giovedì" : "Gio";
                case DayOfWeek.Friday:
                    return longName ? "Venerdì" : "Ven";
                case DayOfWeek.Saturday:
                    return longName ? "Sabato" : "Sab";
                case DayOfWeek.Sunday:
                    return longName ? "Domenica" : "Dom";
                default:
                    return "";
            }
        }
        #region calcolo qtaPerPrezzo
        /// <summary>
        /// Result of calcoloQtaErogazioniServizio. With one common unit price, prezzo and
        /// prezzoSing both hold that price and qta the total quantity, so prezzo × qta is the
        /// amount. When unit prices differed, prezzoSing is -1, prezzo is the whole sum and qta is
        /// 1. report has one row per date whose quantity is not zero.
        /// </summary>
        public struct QtaServizio
        {
            public decimal prezzo;
            public decimal qta;
            public decimal prezzoSing;           //prezzo singolo non moltiplicato per la quantità
            public string qtaUm;
            public ServiziUMUtils.BoxType um;   //vedi classe ServiziUMUtils per conoscere questo valore
            public string umShort;  //unità di misura abbreviata
            public DataTable report;
            public bool error;
            /// <summary>
            /// The argument is not read. The constructor sets zero amounts, prezzoSing -1, unit
            /// NULL, error false and a report table with string columns data, qta and prezzo.
            /// </summary>
            public QtaServizio(bool empty)
            {
                prezzo = 0;
                qta = 0;
                prezzoSing = -1;
                qtaUm = "";
                um = ServiziUMUtils.BoxType.NULL;
                umShort = "";
                error = false;
                report = new DataTable();
                report.Columns.Add("data", Type.GetType("System.String"));
                report.Columns.Add("qta", Type.GetType("System.String"));
                report.Columns.Add("prezzo", Type.GetType("System.String"));
            }
        }

        /// <summary>
        /// Totals one service delivered to one bimbo between two dates, both included and cut to
        /// whole days. The unit price and unit come from servizi, and a 'PS' price of an
        /// overlapping contract replaces that price. Each bimbiServizi row is then read according
        /// to the unit: an integer count, a decimal amount, or an hours:minutes text. error is set
        /// when the service is missing or its unit is not recognised.
        /// </summary>
        public static QtaServizio calcoloQtaErogazioniServizio(InfoNidoDB database, string bimboID, string servizioID, DateTime dataInizio, DateTime dataFine)
        {
            dataInizio = dataInizio.Date;
            dataFine = dataFine.Date;
            MySqlCommand selectCommand;
            InfoNidoResult result;

            QtaServizio retVal = new QtaServizio(true);

            selectCommand = new MySqlCommand("SELECT prezzoSingolo, um FROM servizi WHERE id=?id");
            selectCommand.Parameters.AddWithValue("?id", servizioID);
            result = database.getResult(selectCommand);
            if (result.dataTable.Rows.Count <= 0)
            {
                retVal.error = true;
                return retVal;
            }
            ServiziUMUtils.BoxType um = ServiziUMUtils.DBValueToBoxType(result.dataTable.Rows[0]["um"].ToString());
            if (um == ServiziUMUtils.BoxType.NULL)
            {
                retVal.error = true;
                return retVal;
            }
            retVal.um = um;
            retVal.umShort = ServiziUMUtils.DBValueToShort(result.dataTable.Rows[0]["um"].ToString());
            decimal prezzoSing = Convert.ToDecimal(result.dataTable.Rows[0]["prezzoSingolo"].ToString());
            selectCommand = new MySqlCommand("SELECT cs.prezzo AS prezzoSingolo FROM contrattiServizi cs JOIN contratti c ON c.id=cs.contrattoId WHERE cs.tipo='PS' AND c.bimboID=?bimboID AND cs.servizioID=?servizioID AND NOT (c.dataFine<?dataInizio OR c.dataInizio>?dataFine) ORDER BY c.dataFine DESC");
            selectCommand.Parameters.AddWithValue("?bimboID", bimboID);
            selectCommand.Parameters.AddWithValue("?servizioID", servizioID);
            selectCommand.Parameters.AddWithValue("?dataInizio", dataInizio);
            selectCommand.Parameters.AddWithValue("?dataFine", dataFine);
            result = database.getResult(selectCommand);
            // Only the first row is used, which after the ORDER BY is the contract that ends last;
            // a NULL contract price keeps the servizi price.
            if (result.dataTable.Rows.Count > 0 && (!(result.dataTable.Rows[0]["prezzoSingolo"] is DBNull)))
                prezzoSing = Convert.ToDecimal(result.dataTable.Rows[0]["prezzoSingolo"].ToString());
            selectCommand = new MySqlCommand("SELECT data, qta, prezzo FROM bimbiServizi WHERE bimboID=?bimboID AND servizioID=?servizioID AND data>=?dataInizio AND data<=?dataFine");
            selectCommand.Parameters.AddWithValue("?bimboID", bimboID);
            selectCommand.Parameters.AddWithValue("?servizioID", servizioID);
            selectCommand.Parameters.AddWithValue("?dataInizio", dataInizio);
            selectCommand.Parameters.AddWithValue("?dataFine", dataFine);
            result = database.getResult(selectCommand);

            int qtaTot = 0;
            decimal qtaTotDec = 0;
            TimeSpan qtaTotTime = new TimeSpan(0, 0, 0);
            int qtaSing = 0;
            decimal qtaSingDec = 0;
            TimeSpan qtaSingTime = new TimeSpan(0, 0, 0);
            // -1 means no row has set a unit price yet. -0.123456789 is the marker written when a
            // later row's unit price differs from the one set, and the code checks for it after
            // the loop.
            retVal.prezzoSing = -1;
            decimal prezzoSingCalcolato = -1;
            foreach (DataRow row in result.dataTable.Rows)
            {
                switch (um)
                {
                    case ServiziUMUtils.BoxType.INT:
                        qtaSing = Int32.Parse(row["qta"].ToString());
                        qtaTot += qtaSing;
                        // Rows with zero quantity are skipped for price and report, because no
                        // unit price can be derived from them. Each other row's unit price is its
                        // prezzo divided by its qta: 10.00 for 2 units gives 5.00.
                        if (qtaSing != 0)
                        {
                            prezzoSingCalcolato = decimal.Parse(row["prezzo"].ToString()) / decimal.Parse(qtaSing.ToString());
                            if (retVal.prezzoSing == -1)
                                retVal.prezzoSing = prezzoSingCalcolato;
                            else if (prezzoSingCalcolato != retVal.prezzoSing)
                                retVal.prezzoSing = -0.123456789M;
                            retVal.prezzo += Decimal.Parse(row["prezzo"].ToString());
                            retVal.report.Rows.Add(((DateTime)row["data"]).ToShortDateString(), row["qta"].ToString(), InfoNido.PagamentiUtils.getPrezzoString(Decimal.Parse(row["prezzo"].ToString()), false, false, false, false));
                        }
                        break;
                    case ServiziUMUtils.BoxType.DECIMAL:
                        qtaSingDec = decimal.Parse(row["qta"].ToString());
                        qtaTotDec += qtaSingDec;
                        if (qtaSingDec != 0)
                        {
                            prezzoSingCalcolato = decimal.Parse(row["prezzo"].ToString()) / qtaSingDec;
                            if (retVal.prezzoSing == -1)
                                retVal.prezzoSing = prezzoSingCalcolato;
                            else if (prezzoSingCalcolato != retVal.prezzoSing)
                                retVal.prezzoSing = -0.123456789M;
                            retVal.prezzo += Decimal.Parse(row["prezzo"].ToString());
                            retVal.report.Rows.Add(((DateTime)row["data"]).ToShortDateString(), row["qta"].ToString(), InfoNido.PagamentiUtils.getPrezzoString(Decimal.Parse(row["prezzo"].ToString()), false, false, false, false));
                        }
                        break;
                    case ServiziUMUtils.BoxType.TEXT:
                        // TEXT quantities are parsed as TimeSpan, so "01:30" is an hour and a
                        // half, and the rate is per hour through timeToDec: 9.00 for 01:30 gives
                        // 6.00 per hour.
                        qtaSingTime = TimeSpan.Parse(row["qta"].ToString());
                        qtaTotTime = qtaTotTime.Add(qtaSingTime);
                        if (timeToDec(qtaSingTime) != 0)
                        {
                            prezzoSingCalcolato = decimal.Parse(row["prezzo"].ToString()) / timeToDec(qtaSingTime);
                            if (retVal.prezzoSing == -1)
                                retVal.prezzoSing = prezzoSingCalcolato;
                            else if (prezzoSingCalcolato != retVal.prezzoSing)
                                retVal.prezzoSing = -0.123456789M;
                            retVal.prezzo += Decimal.Parse(row["prezzo"].ToString());
                            retVal.report.Rows.Add(((DateTime)row["data"]).ToShortDateString(), row["qta"].ToString(), InfoNido.PagamentiUtils.getPrezzoString(Decimal.Parse(row["prezzo"].ToString()), false, false, false, false));
                        }
                        break;
                }
            }
            // Mixed prices: rows of 2 units for 10.00 and 1 unit for 7.00 give unit prices 5.00
            // and 7.00, so the marker is set. The result keeps prezzo 17.00 as a lump sum with
            // quantity 1 (one hour for TEXT) and prezzoSing -1.
            if (retVal.prezzoSing == -0.123456789M)
            {
                retVal.prezzoSing = -1;
                qtaTot = 1;
                qtaTotDec = 1;
                qtaTotTime = new TimeSpan(1, 0, 0);
            }
            else
            {
                // One common price: prezzo is replaced by the unit price, so rows of 2 for 10.00
                // and 3 for 15.00 end with prezzo 5.00 and qta 5, that is 25.00. With no usable
                // row, the contract or servizi price becomes the unit price and qta is 0.
                if (retVal.prezzoSing == -1)
                    retVal.prezzoSing = prezzoSing;
                retVal.prezzo = retVal.prezzoSing;
            }
            switch (um)
            {
                case ServiziUMUtils.BoxType.DECIMAL:
                    retVal.qta = qtaTotDec;
                    retVal.qtaUm = qtaTotDec.ToString("0.00");
                    break;
                case ServiziUMUtils.BoxType.INT:
                    retVal.qta = qtaTot;
                    retVal.qtaUm = qtaTot.ToString();
                    break;
                // The default branch covers TEXT and any other unit. qta becomes decimal hours and
                // qtaUm shows hours and minutes, so 1 h 30 min plus 2 h 15 min gives 3.75 and
                // "03:45".
                default:
                    retVal.qta = timeToDec(qtaTotTime);
                    retVal.qtaUm = Decimal.Floor(Convert.ToDecimal(qtaTotTime.TotalHours)).ToString("00") + ":" + qtaTotTime.Minutes.ToString("00");
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Packs the struct into a DataSet named qtaServizio, with one dati row of strings plus the
        /// report table. qtaPerPrezzo is prezzo × qta, the line total: 5.00 × 5 gives 25.00, and a
        /// lump sum of 17.00 × 1 gives 17.00. error is written with bool.ToString, so it reads True
        /// or False.
        /// </summary>
        public static DataSet qtaServizioStructToDS(QtaServizio rep)
        {
            DataSet retVal = new DataSet("qtaServizio");
            retVal.Tables.Add("dati");
            retVal.Tables["dati"].Columns.Add("qta");
            retVal.Tables["dati"].Columns.Add("qtaUm");
            retVal.Tables["dati"].Columns.Add("prezzo");
            retVal.Tables["dati"].Columns.Add("qtaPerPrezzo");
            retVal.Tables["dati"].Columns.Add("prezzoSing");
            retVal.Tables["dati"].Columns.Add("umShort");
            retVal.Tables["dati"].Columns.Add("error");
            retVal.Tables["dati"].Rows.Add(rep.qta.ToString("0.00"), rep.qtaUm, rep.prezzo.ToString("0.00"), (rep.prezzo * rep.qta).ToString("0.00"), rep.prezzoSing.ToString("0.00"),
                rep.umShort, rep.error.ToString());
            // Renaming also affects the caller's table, because a struct copy shares the DataTable
            // reference. A copy is then added so the caller's table is not attached to this
            // DataSet.
            rep.report.TableName = "report";
            retVal.Tables.Add(rep.report.Copy());
            return retVal;
        }

        /// <summary>
        /// Writes the DataSet from qtaServizioStructToDS without schema. With base64, the XML is
        /// encoded as UTF-8 and then as Base64; qtaServizioXmlToDS reverses this when given the
        /// same flag.
        /// </summary>
        public static string qtaServizioStructToXml(QtaServizio rep, bool base64)
        {
            DataSet totDS = qtaServizioStructToDS(rep);
            StringWriter stringw = new StringWriter();
            totDS.WriteXml(stringw);
            string retVal = stringw.ToString();
            stringw.Close();
            if (base64) // converti in base64
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(retVal));
            else
                return retVal;
        }

        /// <summary>
        /// Reverses qtaServizioStructToXml. It decodes Base64 when asked, then reads the XML with
        /// an inferred schema and DTDs prohibited, so every value comes back as a string. An empty
        /// string gives an empty DataSet. Text that is not valid Base64 makes
        /// Convert.FromBase64String throw a FormatException.
        /// </summary>
        public static DataSet qtaServizioXmlToDS(string xml, bool base64)
        {
            if (base64)
            {
                byte[] buffer = Convert.FromBase64String(xml);
                xml = Encoding.UTF8.GetString(buffer);
            }
            DataSet retVal = new DataSet();
            if (xml.Length > 0)
            {
                StringReader sr = new StringReader(xml);
                XmlReader xr = XmlReader.Create(sr, new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                retVal.ReadXml(xr, XmlReadMode.InferSchema);
                xr.Close();
                sr.Close();
            }
            return retVal;
        }
        #endregion

        #region funzioni per il calcolo del prezzo delle presenze
        /// <summary>
        /// Result of the presence price calculators. prezzoSing starts at -1. When results are
        /// combined, it takes the next value seen while it is still negative, and a later different
        /// value turns it into 0. A positive value therefore means every charge used that unit
        /// price. reportString is report flattened with "***" between fields and "///" between
        /// rows.
        /// </summary>
        public struct TotPresenze
        {
            public decimal prezzo;              //prezzo relativo alla presenza
            public decimal prezzoTotale;        //prezzo totale di tutte le unità di questa presenza
            public decimal qta;                 //campo valido solo se prezzoSing>0
            public decimal prezzoSing;          //prezzo singolo non moltiplicato per la quantità
            public bool allert;                 //è stato calcolato il costo con modalià approssimativa?
            public DataTable report;
            public string reportString;
            public bool error;
            /// <summary>
            /// The argument is not read. The constructor sets zero amounts, prezzoSing -1, both
            /// flags false, an empty reportString and a report table with string columns data,
            /// presenza, prezzo and descrizione.
            /// </summary>
            public TotPresenze(bool empty)
            {
                prezzo = 0;
                prezzoTotale = 0;
                qta = 0;
                prezzoSing = -1;
                allert = false;
                error = false;
                report = new DataTable();
                report.Columns.Add("data", Type.GetType("System.String"));
                report.Columns.Add("presenza", Type.GetType("System.String"));
                report.Columns.Add("prezzo", Type.GetType("System.String"));
                report.Columns.Add("descrizione", Type.GetType("System.String"));
                reportString = "";
            }
        }

        /// <summary>
        /// Prices one day's presences under an Anticipi-Ritardi plan. Each block has inizio and
        /// fine, tolerance limits pre and post, and prices prezzoPre and prezzoPost for time before
        /// and after it. The first pass collects candidate charges per presence and block in fasce
        /// and sets aside presences that touch two blocks. The second prices those presences block
        /// by block in presenze2. The third keeps the cheapest candidate per presence and adds
        /// every second-pass charge. Blocks whose inizio equals fine are ignored throughout.
        /// </summary>
        private static TotPresenze calcoloPrezzoTotFasciaStd(DataTable presenze, DataTable fascia, DateTime dataCalcolo)
        {
            dataCalcolo = dataCalcolo.Date;
            TotPresenze retVal = new TotPresenze(true);
            DataTable fasce = new DataTable();
            // Candidate charges. idPresenza and idBlocco are row indexes into presenze and fascia,
            // and one presence can collect several rows, of which the third pass keeps the
            // cheapest.
            fasce.Columns.Add("idPresenza", Type.GetType("System.Int32"));
            fasce.Columns.Add("idBlocco", Type.GetType("System.Int32"));
            fasce.Columns.Add("prezzo", Type.GetType("System.Decimal"));
            fasce.Columns.Add("prezzoSing", Type.GetType("System.Decimal"));
            fasce.Columns.Add("message", Type.GetType("System.String"));
            #region calcolo gruppi fascia/presenza
            // Presences that touch more than one block, stored once per distinct entrata and
            // uscita pair and priced in the second pass.
            DataTable ifArrPost = new DataTable();
            ifArrPost.Columns.Add("entrata", Type.GetType("System.String"));
            ifArrPost.Columns.Add("uscita", Type.GetType("System.String"));
            bool prePostFissi = false;
            bool minutiArrPost = false;
            DataRow fasceNewCell;
            foreach (DataRow presenzaRow in presenze.Rows)
            {
                foreach (DataRow fasciaRow in fascia.Rows)
                {
                    prePostFissi = false;
                    // "1" makes prezzoPre and prezzoPost flat amounts per occurrence instead of
                    // hourly rates.
                    if (fasciaRow["prePostFissi"].ToString().CompareTo("1") == 0)
                        prePostFissi = true;
                    minutiArrPost = false;
                    // Minute blocks apply only when both columns exist and both values differ from
                    // "0". The charged time is then counted in blocks of minArrPre or minArrPost
                    // minutes, each started block in full: 35 minutes with minArrPre 15 gives
                    // ceil(35/15) = 3 blocks. Otherwise time is charged in decimal hours through
                    // timeToDec. With minute blocks, prezzoSing of the charge is -1.
                    if (fascia.Columns.Contains("minArrPre") && fascia.Columns.Contains("minArrPost") && fasciaRow["minArrPre"].ToString().CompareTo("0") != 0 && fasciaRow["minArrPost"].ToString().CompareTo("0") != 0)
                        minutiArrPost = true;
                    DateTime pEntrata = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + presenzaRow["entrata"].ToString());
                    DateTime pUscita = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + presenzaRow["uscita"].ToString());
                    DateTime bInizio = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + fasciaRow["inizio"].ToString());
                    DateTime bFine = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + fasciaRow["fine"].ToString());
                    // pre and post may use a dot, as in "8.45", so it is replaced by a colon. All
                    // times are set on dataCalcolo so they compare as instants of the same day.
                    DateTime bPre = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + fasciaRow["pre"].ToString().Replace(".", ":"));
                    DateTime bPost = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + fasciaRow["post"].ToString().Replace(".", ":"));
                    bool sovrapposizioneRilevata;
                    if (bInizio.CompareTo(bFine) != 0)
                    {
                        //anticipo
                        if (pUscita.CompareTo(bInizio) < 0)       //esci prima che inizi il blocco
                        {
                            // Presence wholly before the block. It is skipped when it touches any
                            // other block, because then it belongs to the second pass.
                            sovrapposizioneRilevata = false;
                            foreach (DataRow fascia2Row in fascia.Rows)
                            {
                                if (fascia2Row != fasciaRow)
                                {
                                    DateTime blocco2Inizio = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(fascia2Row["inizio"].ToString()).ToShortTimeString());
                                    DateTime blocco2Fine = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(fascia2Row["fine"].ToString()).ToShortTimeString());
                                    if (blocco2Inizio.CompareTo(blocco2Fine) != 0 && ((pEntrata.CompareTo(blocco2Inizio) >= 0 && pEntrata.CompareTo(blocco2Fine) <= 0) || (pUscita.CompareTo(blocco2Inizio) >= 0 && pUscita.CompareTo(blocco2Fine) <= 0) || (pEntrata.CompareTo(blocco2Inizio) < 0 && pUscita.CompareTo(blocco2Fine) > 0)))
                                        sovrapposizioneRilevata = true;
                                }
                            }
                            if (sovrapposizioneRilevata)
                                continue;
                            // It is also skipped when another block starts earlier than this one
                            // and the presence ends before it too, so only the first block after
                            // the presence charges it.
                            sovrapposizioneRilevata = false;
                            foreach (DataRow fascia2Row in fascia.Rows)
                            {
                                if (fascia2Row != fasciaRow)
                                {
                                    DateTime blocco2Inizio = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(fascia2Row["inizio"].ToString()).ToShortTimeString());
                                    DateTime blocco2Fine = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(fascia2Row["fine"].ToString()).ToShortTimeString());
                                    if (blocco2Inizio.CompareTo(blocco2Fine) != 0 && pUscita.CompareTo(blocco2Inizio) < 0 && blocco2Inizio.CompareTo(bInizio) < 0)
                                        sovrapposizioneRilevata = true;
                                }
                            }
                            // A presence that starts at or after pre is within the tolerance and
                            // costs nothing. Otherwise the whole presence, from entry to exit, is
                            // charged at prezzoPre.
                            if (sovrapposizioneRilevata || (pEntrata.CompareTo(bPre) >= 0 && pUscita.CompareTo(bInizio) < 0))
                                continue;

                            fasceNewCell = fasce.Rows.Add(presenze.Rows.IndexOf(presenzaRow), fascia.Rows.IndexOf(fasciaRow), 0, 0, "");
                            fasceNewCell["prezzoSing"] = (minutiArrPost ? -1 : decimal.Parse(fasciaRow["prezzoPre"].ToString()));
                            if (prePostFissi)
                                fasceNewCell["prezzo"] = decimal.Parse(fasciaRow["prezzoPre"].ToString());
                            else
                            {
                                // Hourly case: a presence from 7:00 to 7:45 before a block at
                                // 9:00, with prezzoPre 4.00, gives 0.75 h × 4.00 = 3.00.
                                TimeSpan ivTime = pUscita.Subtract(pEntrata);
                                decimal blocchiAddebitati = (minutiArrPost ? Math.Ceiling(Convert.ToDecimal(ivTime.TotalMinutes) / decimal.Parse(fasciaRow["minArrPre"].ToString())) : timeToDec(ivTime));
                                fasceNewCell["prezzo"] = blocchiAddebitati * decimal.Parse(fasciaRow["prezzoPre"].ToString());
                            }
                            fasceNewCell["message"] = "€ " + ((decimal)fasceNewCell["prezzo"]).ToString("0.00") + " per anticipo dalle ore " + presenzaRow["entrata"].ToString() + " alle ore " + presenzaRow["uscita"].ToString();
                        }
                        // Presence overlapping the block: entry inside it, exit inside it, or the
                        // presence spanning it. The parentheses are grouped differently from the
                        // other overlap tests, but the expression still accepts exactly these
                        // three cases.
                        if (pEntrata.CompareTo(bInizio) >= 0 && pEntrata.CompareTo(bFine) <= 0 || (pUscita.CompareTo(bInizio) >= 0 && pUscita.CompareTo(bFine) <= 0 || (pEntrata.CompareTo(bInizio) < 0) && (pUscita.CompareTo(bFine) > 0)))
                        {
                            sovrapposizioneRilevata = false;
                            foreach (DataRow fascia2Row in fascia.Rows)
                            {
                                if (fascia2Row != fasciaRow)
                                {
                                    DateTime blocco2Inizio = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(fascia2Row["inizio"].ToString()).ToShortTimeString());
                                    DateTime blocco2Fine = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(fascia2Row["fine"].ToString()).ToShortTimeString());
                                    if (blocco2Inizio.CompareTo(blocco2Fine) != 0 && ((pEntrata.CompareTo(blocco2Inizio) >= 0 && pEntrata.CompareTo(blocco2Fine) <= 0) || (pUscita.CompareTo(blocco2Inizio) >= 0 && pUscita.CompareTo(blocco2Fine) <= 0) || (pEntrata.CompareTo(blocco2Inizio) < 0 && pUscita.CompareTo(blocco2Fine) > 0)))
                                        sovrapposizioneRilevata = true;
                                }
                            }
                            // If the presence also overlaps another block, it is recorded for the
                            // second pass, once per entrata and uscita pair, and gives no
                            // candidate here.
                            if (sovrapposizioneRilevata)        // allora è il tipo intervallo
                            {
                                sovrapposizioneRilevata = false;
                                foreach (DataRow ifArrPostRow in ifArrPost.Rows)
                                {
                                    if (presenzaRow["entrata"].ToString().CompareTo(ifArrPostRow["entrata"].ToString()) == 0 && presenzaRow["uscita"].ToString().CompareTo(ifArrPostRow["uscita"].ToString()) == 0)
                                        sovrapposizioneRilevata = true;
                                }
                                if (sovrapposizioneRilevata)
                                    continue;
                                ifArrPost.Rows.Add(presenzaRow["entrata"].ToString(), presenzaRow["uscita"].ToString());
                                continue;
                            }
                            // Presence touching only this block. The candidate starts at 0, gets
                            // an early part when entry precedes pre and a late part when exit
                            // follows post. Time within pre..post is free, but a charged part is
                            // measured from entry to inizio or from fine to exit.
                            fasceNewCell = fasce.Rows.Add(presenze.Rows.IndexOf(presenzaRow), fascia.Rows.IndexOf(fasciaRow), 0, 0, "");
                            if (pEntrata.CompareTo(bPre) < 0)
                            {
                                // The row was just added with prezzoSing 0, so here only
                                // minutiArrPost decides between -1 and prezzoPre.
                                if (minutiArrPost || ((decimal)fasceNewCell["prezzoSing"]>0 && (decimal)fasceNewCell["prezzoSing"] != decimal.Parse(fasciaRow["prezzoPre"].ToString())))
                                    fasceNewCell["prezzoSing"] = -1;
                                else
                                    fasceNewCell["prezzoSing"] = decimal.Parse(fasciaRow["prezzoPre"].ToString());
                                if (prePostFissi)
                                    fasceNewCell["prezzo"] = (decimal)fasceNewCell["prezzo"] + decimal.Parse(fasciaRow["prezzoPre"].ToString());
                                else
                                {
                                    TimeSpan ivTime = bInizio.Subtract(pEntrata);
                                    decimal blocchiAddebitati = (minutiArrPost ? Math.Ceiling(Convert.ToDecimal(ivTime.TotalMinutes) / decimal.Parse(fasciaRow["minArrPre"].ToString())) : timeToDec(ivTime));
                                    fasceNewCell["prezzo"] = (decimal)fasceNewCell["prezzo"] + (blocchiAddebitati * decimal.Parse(fasciaRow["prezzoPre"].ToString()));
                                }
                                fasceNewCell["message"] = "€ " + ((decimal)fasceNewCell["prezzo"]).ToString("0.00") + " per anticipo dalle ore " + presenzaRow["entrata"].ToString() + " alle ore " + fasciaRow["inizio"].ToString();
                            }
                            if (pUscita.CompareTo(bPost) > 0)
                            {
                                // If an early part already set prezzoSing to prezzoPre and
                                // prezzoPost differs, it becomes -1. Hourly example: block 9:00 to
                                // 12:00, pre 8:45, post 12:15, prezzoPre 2.00, prezzoPost 3.00,
                                // presence 8:30 to 12:30. Early part 0.5 h × 2.00 = 1.00, late
                                // part 0.5 h × 3.00 = 1.50, candidate 2.50 with prezzoSing -1.
                                if (minutiArrPost || ((decimal)fasceNewCell["prezzoSing"]>0 && (decimal)fasceNewCell["prezzoSing"] != decimal.Parse(fasciaRow["prezzoPost"].ToString())))
                                    fasceNewCell["prezzoSing"] = -1;
                                else
                                    fasceNewCell["prezzoSing"] = decimal.Parse(fasciaRow["prezzoPost"].ToString());
                                decimal prezzoAggiuntivoTemp;
                                if (prePostFissi)
                                    prezzoAggiuntivoTemp = decimal.Parse(fasciaRow["prezzoPost"].ToString());
                                else
                                {
                                    TimeSpan ivTime = pUscita.Subtract(bFine);
                                    decimal blocchiAddebitati = (minutiArrPost ? Math.Ceiling(Convert.ToDecimal(ivTime.TotalMinutes) / decimal.Parse(fasciaRow["minArrPost"].ToString())) : timeToDec(ivTime));
                                    prezzoAggiuntivoTemp = blocchiAddebitati * decimal.Parse(fasciaRow["prezzoPost"].ToString());
                                }
                                fasceNewCell["prezzo"] = (decimal)fasceNewCell["prezzo"] + prezzoAggiuntivoTemp;
                                if (fasceNewCell["message"].ToString().Length > 0)
                                    fasceNewCell["message"] = fasceNewCell["message"].ToString() + ", ";
                                fasceNewCell["message"] = fasceNewCell["message"].ToString() + "€ " + prezzoAggiuntivoTemp.ToString("0.00") + " per ritardo dalle ore " + fasciaRow["fine"].ToString() + " alle ore " + presenzaRow["uscita"].ToString();
                            }
                        }
                        //ritardo
                        if (pEntrata.CompareTo(bFine) > 0)
                        {
                            // Presence wholly after the block. It is skipped if it touches another
                            // block, or if a later block also ended before the entry, so only the
                            // last block before the presence charges it. It is free when exit is
                            // not later than post; otherwise the whole presence is charged at
                            // prezzoPost.
                            sovrapposizioneRilevata = false;
                            foreach (DataRow fascia2Row in fascia.Rows)
                            {
                                if (fascia2Row != fasciaRow)
                                {
                                    DateTime blocco2Inizio = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(fascia2Row["inizio"].ToString()).ToShortTimeString());
                                    DateTime blocco2Fine = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(fascia2Row["fine"].ToString()).ToShortTimeString());
                                    if (blocco2Inizio.CompareTo(blocco2Fine) != 0 && ((pEntrata.CompareTo(blocco2Inizio) >= 0 && pEntrata.CompareTo(blocco2Fine) <= 0) || (pUscita.CompareTo(blocco2Inizio) >= 0 && pUscita.CompareTo(blocco2Fine) <= 0) || (pEntrata.CompareTo(blocco2Inizio) < 0 && pUscita.CompareTo(blocco2Fine) > 0)))
                                        sovrapposizioneRilevata = true;
                                }
                            }
                            if (!sovrapposizioneRilevata)
                            {
                                sovrapposizioneRilevata = false;
                                foreach (DataRow fascia2Row in fascia.Rows)
                                {
                                    if (fascia2Row != fasciaRow)
                                    {
                                        DateTime blocco2Inizio = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(fascia2Row["inizio"].ToString()).ToShortTimeString());
                                        DateTime blocco2Fine = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(fascia2Row["fine"].ToString()).ToShortTimeString());
                                        if (blocco2Inizio.CompareTo(blocco2Fine) != 0 && pEntrata.CompareTo(blocco2Fine) > 0 && blocco2Fine.CompareTo(bFine) > 0)
                                            sovrapposizioneRilevata = true;
                                    }
                                }
                                if (!(sovrapposizioneRilevata || (pEntrata.CompareTo(bFine) > 0 && pUscita.CompareTo(bPost) <= 0)))
                                {
                                    fasceNewCell = fasce.Rows.Add(presenze.Rows.IndexOf(presenzaRow), fascia.Rows.IndexOf(fasciaRow), 0, 0, "");
                                    fasceNewCell["prezzoSing"] = (minutiArrPost ? -1 : decimal.Parse(fasciaRow["prezzoPost"].ToString()));
                                    if (prePostFissi)
                                        fasceNewCell["prezzo"] = decimal.Parse(fasciaRow["prezzoPost"].ToString());
                                    else
                                    {
                                        // Hourly case: a presence from 16:30 to 17:30 after a
                                        // block ending at 16:00, with post 17:00 and prezzoPost
                                        // 3.00. Exit passes post, so the charge is 1 h × 3.00 =
                                        // 3.00.
                                        TimeSpan ivTime = pUscita.Subtract(pEntrata);
                                        decimal blocchiAddebitati = (minutiArrPost ? Math.Ceiling(Convert.ToDecimal(ivTime.TotalMinutes) / decimal.Parse(fasciaRow["minArrPost"].ToString())) : timeToDec(ivTime));
                                        fasceNewCell["prezzo"] = (blocchiAddebitati * decimal.Parse(fasciaRow["prezzoPost"].ToString()));
                                    }
                                    fasceNewCell["message"] = "€ " + ((decimal)fasceNewCell["prezzo"]).ToString("0.00") + " per ritardo dalle ore " + presenzaRow["entrata"].ToString() + " alle ore " + presenzaRow["uscita"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            #region generazione, a posteriori, degli orari di ingresso/uscita dei bimbi
            int iDataRow;
            // Second-pass charges. pre and post hold the fascia rows on either side of a charged
            // gap; pre is null for an early edge and post is null for a late edge. Both are
            // compared by reference below. messageStamp marks rows already merged into a report
            // line.
            DataTable presenze2 = new DataTable();
            presenze2.Columns.Add("pre", Type.GetType("System.Object"));
            presenze2.Columns.Add("post", Type.GetType("System.Object"));
            presenze2.Columns.Add("prezzo", Type.GetType("System.Decimal"));
            presenze2.Columns.Add("prezzoSing", Type.GetType("System.Decimal"));
            presenze2.Columns.Add("presenza", Type.GetType("System.String"));
            presenze2.Columns.Add("message", Type.GetType("System.String"));
            presenze2.Columns.Add("messageStamp", Type.GetType("System.Boolean"));
            foreach (DataRow ifArrPostRow in ifArrPost.Rows)
            {
                foreach (DataRow fasciaRow in fascia.Rows)
                {
                    prePostFissi = false;
                    if (fasciaRow["prePostFissi"].ToString().CompareTo("1") == 0)
                        prePostFissi = true;
                    minutiArrPost = false;
                    if (fascia.Columns.Contains("minArrPre") && fascia.Columns.Contains("minArrPost") && fasciaRow["minArrPre"].ToString().CompareTo("0") != 0 && fasciaRow["minArrPost"].ToString().CompareTo("0") != 0)
                        minutiArrPost = true;
                    DateTime pEntrata = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + ifArrPostRow["entrata"].ToString());
                    DateTime pUscita = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + ifArrPostRow["uscita"].ToString());
                    DateTime bInizio = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + fasciaRow["inizio"].ToString());
                    DateTime bFine = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + fasciaRow["fine"].ToString());
                    DateTime bPre = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + fasciaRow["pre"].ToString().Replace(".", ":"));
                    DateTime bPost = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + fasciaRow["post"].ToString().Replace(".", ":"));
                    // Only blocks that the multi-block presence touches are considered.
                    if (bInizio.CompareTo(bFine) != 0)
                        if (pUscita.CompareTo(bInizio) >= 0)
                            if (pEntrata.CompareTo(bFine) <= 0)
                            {
                                // Among the other touched blocks, finds the nearest one ending
                                // before this block ends (blocco2AntScambio) and the nearest one
                                // starting after this block ends (blocco2PostScambio).
                                DataRow blocco2AntScambio = null;
                                DataRow blocco2PostScambio = null;
                                foreach (DataRow fascia2Row in fascia.Rows)
                                {
                                    if (fascia2Row != fasciaRow)
                                    {
                                        DateTime blocco2Inizio = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(fascia2Row["inizio"].ToString()).ToShortTimeString());
                                        DateTime blocco2Fine = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(fascia2Row["fine"].ToString()).ToShortTimeString());
                                        if (blocco2Inizio.CompareTo(blocco2Fine) != 0 && pUscita.CompareTo(blocco2Inizio) >= 0 && pEntrata.CompareTo(blocco2Fine) <= 0)
                                        {
                                            if (blocco2Fine.CompareTo(bFine) < 0)
                                            {
                                                if (blocco2AntScambio == null || blocco2Fine.CompareTo(DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(blocco2AntScambio["fine"].ToString()).ToShortTimeString())) > 0)
                                                    blocco2AntScambio = fascia2Row;
                                            }
                                            if (blocco2Inizio.CompareTo(bFine) > 0)
                                            {
                                                if (blocco2PostScambio == null || blocco2Inizio.CompareTo(DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(blocco2PostScambio["inizio"].ToString()).ToShortTimeString())) < 0)
                                                    blocco2PostScambio = fascia2Row;
                                            }
                                        }
                                    }
                                }

                                // Early edge: charged only on the first touched block, and only
                                // when entry precedes pre, from entry to inizio.
                                if (blocco2AntScambio == null && pEntrata.CompareTo(bPre) < 0)
                                {
                                    fasceNewCell = presenze2.Rows.Add(null, fasciaRow, 0, 0, ifArrPostRow["entrata"].ToString() + " - " + ifArrPostRow["uscita"].ToString(), "", false);
                                    fasceNewCell["prezzoSing"] = (minutiArrPost ? -1 : decimal.Parse(fasciaRow["prezzoPre"].ToString()));
                                    if (prePostFissi)
                                        fasceNewCell["prezzo"] = decimal.Parse(fasciaRow["prezzoPre"].ToString());
                                    else
                                    {
                                        TimeSpan ivTime = bInizio.Subtract(pEntrata);
                                        decimal blocchiAddebitati = (minutiArrPost ? Math.Ceiling(Convert.ToDecimal(ivTime.TotalMinutes) / decimal.Parse(fasciaRow["minArrPre"].ToString())) : timeToDec(ivTime));
                                        fasceNewCell["prezzo"] = (blocchiAddebitati * decimal.Parse(fasciaRow["prezzoPre"].ToString()));
                                    }
                                    fasceNewCell["message"] = "€ " + ((decimal)fasceNewCell["prezzo"]).ToString("0.00") + " per anticipo dalle ore " + ifArrPostRow["entrata"].ToString() + " alle ore " + fasciaRow["inizio"].ToString();
                                }

                                // Gap to the next touched block, charged at this block's
                                // prezzoPost from its fine to the next block's inizio. The same
                                // gap is priced again from the next block's side at that block's
                                // prezzoPre, and the cheaper of the two stays in the row for that
                                // pair of blocks.
                                if (blocco2PostScambio != null)
                                {
                                    fasceNewCell = null;
                                    decimal prezzoIfArrPost;
                                    if (prePostFissi)
                                        prezzoIfArrPost = decimal.Parse(fasciaRow["prezzoPost"].ToString());
                                    else
                                    {
                                        DateTime blocco2PostScambioInizioS = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(blocco2PostScambio["inizio"].ToString()).ToShortTimeString());
                                        TimeSpan ivTime = blocco2PostScambioInizioS.Subtract(bFine);
                                        decimal blocchiAddebitati = (minutiArrPost ? Math.Ceiling(Convert.ToDecimal(ivTime.TotalMinutes) / decimal.Parse(fasciaRow["minArrPost"].ToString())) : timeToDec(ivTime));
                                        prezzoIfArrPost = blocchiAddebitati * decimal.Parse(fasciaRow["prezzoPost"].ToString());
                                    }
                                    string messageTemp = "€ " + prezzoIfArrPost.ToString("0.00") + " per mancata uscita dalle ore " + fasciaRow["fine"].ToString() + " alle ore " + blocco2PostScambio["inizio"].ToString();
                                    foreach (DataRow presenze2Row in presenze2.Rows)
                                    {
                                        // The columns are typed Object, so == compares the stored
                                        // DataRow references.
                                        if (presenze2Row["pre"] == fasciaRow && presenze2Row["post"] == blocco2PostScambio)
                                            fasceNewCell = presenze2Row;
                                    }
                                    // Example: blocks A 8:00 to 12:00 and B 14:00 to 17:00,
                                    // presence 8:00 to 17:00, A prezzoPost 2.00, B prezzoPre 1.50,
                                    // hourly. From A the gap costs 2 h × 2.00 = 4.00 and creates
                                    // the (A, B) row. From B it costs 2 h × 1.50 = 3.00, which is
                                    // lower, so the row becomes 3.00.
                                    if (fasceNewCell == null)
                                        fasceNewCell = presenze2.Rows.Add(fasciaRow, blocco2PostScambio, prezzoIfArrPost, decimal.Parse(fasciaRow["prezzoPost"].ToString()), ifArrPostRow["entrata"].ToString() + " - " + ifArrPostRow["uscita"].ToString(), messageTemp, false);
                                    else if ((decimal)fasceNewCell["prezzo"] > prezzoIfArrPost)
                                    {
                                        fasceNewCell["prezzoSing"] = (minutiArrPost ? -1 : decimal.Parse(fasciaRow["prezzoPost"].ToString()));
                                        fasceNewCell["prezzo"] = prezzoIfArrPost;
                                        fasceNewCell["message"] = messageTemp;
                                    }

                                }

                                if (blocco2AntScambio != null)
                                {
                                    fasceNewCell = null;
                                    decimal prezzoIfArrPre;
                                    if (prePostFissi)
                                        prezzoIfArrPre = decimal.Parse(fasciaRow["prezzoPre"].ToString());
                                    else
                                    {
                                        DateTime blocco2AntScambioFineS = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + DateTime.Parse(blocco2AntScambio["fine"].ToString()).ToShortTimeString());
                                        TimeSpan ivTime = bInizio.Subtract(blocco2AntScambioFineS);
                                        decimal blocchiAddebitati = (minutiArrPost ? Math.Ceiling(Convert.ToDecimal(ivTime.TotalMinutes) / decimal.Parse(fasciaRow["minArrPre"].ToString())) : timeToDec(ivTime));
                                        prezzoIfArrPre = blocchiAddebitati * decimal.Parse(fasciaRow["prezzoPre"].ToString());
                                    }
                                    string messageTemp = "€ " + prezzoIfArrPre.ToString("0.00") + " per mancata uscita dalle ore " + blocco2AntScambio["fine"].ToString() + " alle ore " + fasciaRow["inizio"].ToString();
                                    foreach (DataRow presenze2Row in presenze2.Rows)
                                    {
                                        if (presenze2Row["pre"] == blocco2AntScambio && presenze2Row["post"] == fasciaRow)
                                            fasceNewCell = presenze2Row;
                                    }
                                    if (fasceNewCell == null)
                                        fasceNewCell = presenze2.Rows.Add(blocco2AntScambio, fasciaRow, prezzoIfArrPre, decimal.Parse(fasciaRow["prezzoPre"].ToString()), ifArrPostRow["entrata"].ToString() + " - " + ifArrPostRow["uscita"].ToString(), messageTemp, false);
                                    else if ((decimal)fasceNewCell["prezzo"] > prezzoIfArrPre)
                                    {
                                        fasceNewCell["prezzoSing"] = (minutiArrPost ? -1 : decimal.Parse(fasciaRow["prezzoPre"].ToString()));
                                        fasceNewCell["prezzo"] = prezzoIfArrPre;
                                        fasceNewCell["message"] = messageTemp;
                                    }
                                }

                                // Late edge: charged only on the last touched block, from fine to
                                // exit, when exit follows post.
                                if (pUscita.CompareTo(bPost) > 0 && blocco2PostScambio == null)
                                {
                                    fasceNewCell = presenze2.Rows.Add(fasciaRow, null, 0, 0, ifArrPostRow["entrata"].ToString() + " - " + ifArrPostRow["uscita"].ToString(), "", false);
                                    fasceNewCell["prezzoSing"] = (minutiArrPost ? -1 : decimal.Parse(fasciaRow["prezzoPost"].ToString()));
                                    if (prePostFissi)
                                        fasceNewCell["prezzo"] = decimal.Parse(fasciaRow["prezzoPost"].ToString());
                                    else
                                    {
                                        TimeSpan ivTime = pUscita.Subtract(bFine);
                                        decimal blocchiAddebitati = (minutiArrPost ? Math.Ceiling(Convert.ToDecimal(ivTime.TotalMinutes) / decimal.Parse(fasciaRow["minArrPost"].ToString())) : timeToDec(ivTime));
                                        fasceNewCell["prezzo"] = (blocchiAddebitati * decimal.Parse(fasciaRow["prezzoPost"].ToString()));
                                    }
                                    fasceNewCell["message"] = "€ " + ((decimal)fasceNewCell["prezzo"]).ToString("0.00") + " per ritardo dalle ore " + fasciaRow["fine"].ToString() + " alle ore " + ifArrPostRow["uscita"].ToString();
                                }
                            }
                }
            }
            #endregion
            #region verifica di quale tipo conviene applicare
            // For each presence, the first candidate is taken and then replaced only by a strictly
            // cheaper one. A presence without candidates adds 0 and no report row.
            for (iDataRow = 0; iDataRow < presenze.Rows.Count; iDataRow++)
            {
                bool pDaInserire = true;
                decimal totalePresenza = 0;
                decimal totalePresenzaIntSing = 0;
                string messageFasciaOrari = "";
                foreach (DataRow fasceRow in fasce.Rows)
                    if ((int)fasceRow["idPresenza"] == iDataRow)
                        if (pDaInserire || totalePresenza > (decimal)fasceRow["prezzo"])
                        {
                            totalePresenzaIntSing = (decimal)fasceRow["prezzoSing"];
                            totalePresenza = (decimal)fasceRow["prezzo"];
                            messageFasciaOrari = fasceRow["message"].ToString();
                            pDaInserire = false;
                        }
                retVal.prezzo += totalePresenza;
                // While prezzoSing is negative it takes this presence's unit price, and a later
                // different value sets it to 0. A presence with no candidate brings 0 here too.
                if (retVal.prezzoSing < 0)
                    retVal.prezzoSing = totalePresenzaIntSing;
                else if (totalePresenzaIntSing != retVal.prezzoSing)
                    retVal.prezzoSing = 0;
                if (totalePresenza > 0)
                    retVal.report.Rows.Add(dataCalcolo.ToShortDateString(), presenze.Rows[iDataRow]["entrata"].ToString() + " - " + presenze.Rows[iDataRow]["uscita"].ToString(), "€ " + totalePresenza.ToString("0.00"), messageFasciaOrari);
            }
            // Every second-pass row is added to the total. In the report, rows of the same
            // presence become one line whose price is their sum and whose message joins theirs
            // with ", ".
            foreach (DataRow blocchiPresenzaRow in presenze2.Rows)
            {
                retVal.prezzo += (decimal)blocchiPresenzaRow["prezzo"];
                if (retVal.prezzoSing < 0)
                    retVal.prezzoSing = (decimal)blocchiPresenzaRow["prezzoSing"];
                else if ((decimal)blocchiPresenzaRow["prezzoSing"] != retVal.prezzoSing)
                    retVal.prezzoSing = 0;
                if (!((bool)blocchiPresenzaRow["messageStamp"]))
                {
                    blocchiPresenzaRow["messageStamp"] = true;
                    decimal prezzoPresenza = (decimal)blocchiPresenzaRow["prezzo"];
                    string bkMess = blocchiPresenzaRow["message"].ToString() + ", ";
                    foreach (DataRow blocchiPresenzaRow2 in presenze2.Rows)
                        if (blocchiPresenzaRow2["presenza"].ToString().CompareTo(blocchiPresenzaRow["presenza"].ToString()) == 0 && !((bool)blocchiPresenzaRow2["messageStamp"]))
                        {
                            blocchiPresenzaRow2["messageStamp"] = true;
                            prezzoPresenza += (decimal)blocchiPresenzaRow2["prezzo"];
                            bkMess = bkMess + blocchiPresenzaRow2["message"].ToString() + ", ";
                        }
                    // Drops the ", " added after the last message.
                    bkMess = bkMess.Substring(0, bkMess.Length - 2);
                    retVal.report.Rows.Add(dataCalcolo.ToShortDateString(), blocchiPresenzaRow["presenza"].ToString(), "€ " + prezzoPresenza.ToString("0.00"), bkMess);
                }
            }
            // With no plan rows nothing is charged: each presence is reported at 0 with a warning
            // and allert is set.
            if (fascia.Rows.Count <= 0)
            {
                retVal.allert = true;
                foreach (DataRow presenzeRow in presenze.Rows)
                    retVal.report.Rows.Add(dataCalcolo.ToShortDateString(), presenzeRow["entrata"].ToString() + " - " + presenzeRow["uscita"].ToString(),
                        "€ 0,00", "Attenzione: calcolo non eseguito poiché di " + dayOfWeekToString(dataCalcolo.DayOfWeek, true) + " l'orario dell'asilo relativo al modulo non prevede blocchi di ingresso/uscita");
            }
            #endregion
            return retVal;
        }

        /// <summary>
        /// Prices one day's presences under a time-based plan by walking each presence from entry
        /// to exit in segments. A segment inside a block uses that block's prezzoOrario settings
        /// and ends at its fine. A segment outside every block uses the first row's prezzoGiorno
        /// settings and ends where the next block starts. Each segment is charged flat, per started
        /// minute step, or per hour, depending on the flags, and the charges are merged per
        /// presence in the report.
        /// </summary>
        private static TotPresenze calcoloPrezzoTotFasciaOraria(DataTable presenze, DataTable fascia, DateTime dataCalcolo)
        {
            dataCalcolo = dataCalcolo.Date;
            TotPresenze retVal = new TotPresenze(true);
            DataTable presenze2 = new DataTable();
            presenze2.Columns.Add("prezzo", Type.GetType("System.Decimal"));
            presenze2.Columns.Add("prezzoSing", Type.GetType("System.Decimal"));
            presenze2.Columns.Add("presenza", Type.GetType("System.String"));
            presenze2.Columns.Add("message", Type.GetType("System.String"));
            presenze2.Columns.Add("messageStamp", Type.GetType("System.Boolean"));
            // Shared by all presences of the day, so a flat day rate is charged at most once per
            // call, even across several presences.
            bool prezzoGiornoFissoAddebitato = false;
            #region creazione colonne prezzoGiornoFisso e giornoOrarioMin se non presenti
            // Missing settings columns are added to the caller's table, and blank values are set
            // to "0": not flat, and no minute steps.
            if (!fascia.Columns.Contains("prezzoGiornoFisso"))
                fascia.Columns.Add("prezzoGiornoFisso");
            if (!fascia.Columns.Contains("prezzoGiornoMinArr"))
                fascia.Columns.Add("prezzoGiornoMinArr");
            if (!fascia.Columns.Contains("prezzoOrarioFisso"))
                fascia.Columns.Add("prezzoOrarioFisso");
            if (!fascia.Columns.Contains("prezzoOrarioMinArr"))
                fascia.Columns.Add("prezzoOrarioMinArr");

            foreach (DataRow row in fascia.Rows)
            {
                if (row["prezzoGiornoFisso"].ToString().Length == 0)
                    row["prezzoGiornoFisso"] = "0";
                if (row["prezzoGiornoMinArr"].ToString().Length == 0)
                    row["prezzoGiornoMinArr"] = "0";
                if (row["prezzoOrarioFisso"].ToString().Length == 0)
                    row["prezzoOrarioFisso"] = "0";
                if (row["prezzoOrarioMinArr"].ToString().Length == 0)
                    row["prezzoOrarioMinArr"] = "0";
            }
            #endregion
            #region il pezzo di codice che si trova tra le due diciture dovrebbe essere minimo
            // Everything below needs at least one plan row, because the first row supplies the day
            // rate; with none, this block is skipped and the warning at the end applies.
            if (fascia.Rows.Count > 0)
            {
                decimal.Parse(fascia.Rows[0]["prezzoGiorno"].ToString());
                fascia.Rows[0]["prezzoGiornoFisso"].ToString().CompareTo("1");
                Int32.Parse(fascia.Rows[0]["prezzoGiornoMinArr"].ToString());

                // presenza è una tipica presenza dell'asilo
                // blocco è un tipico blocco della pianificazione
                foreach (DataRow presenzaRow in presenze.Rows)
                {
                    DateTime pEntrata = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + presenzaRow["entrata"].ToString());
                    DateTime pUscita = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + presenzaRow["uscita"].ToString());
                    DataRow fasciaRelativa = null;
                    DataRow fasceNewCell = null;
                    DateTime timeBk = DateTime.MinValue;
                    DateTime time2;
                    // Each branch sets time2 to the end of the segment, capped at exit, and the
                    // loop continues from there.
                    for (DateTime time = pEntrata; time.CompareTo(pUscita) < 0; time = time2)
                    {
                        // Outside every block, the first plan row supplies the day rate. A block
                        // containing time, start included and end excluded, replaces it.
                        fasciaRelativa = (fascia.Rows.Count > 0 ? fascia.Rows[0] : null);
                        bool giorno = true;
                        //cicla tutti i blocchi nella pianificazione
                        for (int i = 0; i < fascia.Rows.Count; i++)
                        {
                            DateTime blocco2Inizio = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + fascia.Rows[i]["inizio"].ToString());
                            DateTime blocco2Fine = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + fascia.Rows[i]["fine"].ToString());
                            if (blocco2Inizio.CompareTo(blocco2Fine) != 0 && blocco2Inizio.CompareTo(time) <= 0 && blocco2Fine.CompareTo(time) > 0)
                            {
                                fasciaRelativa = fascia.Rows[i];
                                giorno = false;
                            }
                        }
                        if (fasciaRelativa == null)
                            break;
                        DateTime blocco3Fine = (giorno ? DateTime.MaxValue : DateTime.Parse(dataCalcolo.ToShortDateString() + " " + fasciaRelativa["fine"].ToString()));
                        decimal prezzoAddebitare = (giorno ? decimal.Parse(fasciaRelativa["prezzoGiorno"].ToString()) : decimal.Parse(fasciaRelativa["prezzoOrario"].ToString()));
                        bool prezzoFisso = (giorno ? fasciaRelativa["prezzoGiornoFisso"].ToString().CompareTo("1") == 0 : fasciaRelativa["prezzoOrarioFisso"].ToString().CompareTo("1") == 0);
                        int minutiArr = (giorno ? Int32.Parse(fasciaRelativa["prezzoGiornoMinArr"].ToString()) : Int32.Parse(fasciaRelativa["prezzoOrarioMinArr"].ToString()));
                        //cerca il blocco successivo
                        // blocco3Inizio è la data di inizio del blocco successivo
                        DateTime blocco3Inizio = DateTime.MaxValue;
                        // blocco3Inizio becomes the start of the first block after time, or
                        // DateTime.MaxValue when none follows; a day-rate segment then runs to
                        // exit.
                        foreach (DataRow fascia2Row in fascia.Rows)
                        {
                            DateTime blocco2Inizio = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + fascia2Row["inizio"].ToString());
                            DateTime blocco2Fine = DateTime.Parse(dataCalcolo.ToShortDateString() + " " + fascia2Row["fine"].ToString());
                            if (blocco2Inizio.CompareTo(blocco2Fine) != 0 && time.CompareTo(blocco2Inizio) < 0 && blocco2Inizio.CompareTo(blocco3Inizio) < 0)
                                blocco3Inizio = blocco2Inizio;
                        }
                        if (prezzoFisso)
                        {
                            fasceNewCell = null;

                            if (giorno)
                                time2 = blocco3Inizio;
                            else
                                time2 = blocco3Fine;
                            time2 = pUscita.CompareTo(time2) < 0 ? pUscita : time2;

                            if (giorno)
                            {
                                // Flat day rate: the first day-rate segment of the call pays
                                // prezzoGiorno, and later ones are recorded at 0 with a note.
                                if (!prezzoGiornoFissoAddebitato)
                                {
                                    prezzoGiornoFissoAddebitato = true;
                                    DataRow presenzeRow2 = presenze2.Rows.Add(prezzoAddebitare, 0, presenzaRow["entrata"].ToString() + " - " + presenzaRow["uscita"].ToString(), "", false);
                                    presenzeRow2["message"] = "€ " + prezzoAddebitare.ToString("0.00") + " dalle " + time.ToString("HH:mm") + " alle " + time2.ToString("HH:mm");
                                }
                                else
                                {
                                    DataRow presenzeRow2 = presenze2.Rows.Add(0, 0, presenzaRow["entrata"].ToString() + " - " + presenzaRow["uscita"].ToString(), "", false);
                                    presenzeRow2["message"] = "€ 0,00 dalle " + time.ToString("HH:mm") + " alle " + time2.ToString("HH:mm") + " (tariffa base giornaliera fissa già addebitata)";
                                }
                            }
                            else
                            {
                                // Flat block rate: each segment inside a block pays prezzoOrario
                                // once, however long it is.
                                DataRow presenzeRow2 = presenze2.Rows.Add(prezzoAddebitare, 0, presenzaRow["entrata"].ToString() + " - " + presenzaRow["uscita"].ToString(), "", false);
                                presenzeRow2["message"] = "€ " + prezzoAddebitare.ToString("0.00") + " dalle " + time.ToString("HH:mm") + " alle " + time2.ToString("HH:mm");
                            }
                        }
                        else if (minutiArr != 0)
                        {
                            // Minute steps: each step of minutiArr minutes pays the full rate even
                            // when exit cuts it short. Consecutive steps add to one row, because
                            // fasceNewCell is kept until a flat or hourly segment resets it. Entry
                            // 8:00, exit 8:50, 20-minute steps at 1.00 give steps at 8:00, 8:20
                            // and 8:40, so 3.00.
                            time2 = time.AddMinutes(minutiArr);
                            time2 = pUscita.CompareTo(time2) < 0 ? pUscita : time2;
                            if (fasceNewCell == null)
                            {
                                timeBk = time;
                                fasceNewCell = presenze2.Rows.Add(prezzoAddebitare, 0, presenzaRow["entrata"].ToString() + " - " + presenzaRow["uscita"].ToString(), "", false);
                                fasceNewCell["message"] = "€ " + ((decimal)fasceNewCell["prezzo"]).ToString("0.00") + " dalle " + timeBk.ToString("HH:mm") + " alle " + time2.ToString("HH:mm") + " a " + prezzoAddebitare.ToString("0.00") + " € ogni " + minutiArr.ToString() + " minuti";
                            }
                            else
                            {
                                fasceNewCell["prezzo"] = (decimal)fasceNewCell["prezzo"] + prezzoAddebitare;
                                fasceNewCell["message"] = "€ " + ((decimal)fasceNewCell["prezzo"]).ToString("0.00") + " dalle " + timeBk.ToString("HH:mm") + " alle " + time2.ToString("HH:mm") + " a " + prezzoAddebitare.ToString("0.00") + " € ogni " + minutiArr.ToString() + " minuti";
                            }
                        }
                        else
                        {
                            fasceNewCell = null;

                            if (giorno)
                                time2 = blocco3Inizio;
                            else
                                time2 = blocco3Fine;
                            time2 = pUscita.CompareTo(time2) < 0 ? pUscita : time2;
                            // Hourly: segment length in hours times the rate, so 8:00 to 10:30 at
                            // 4.00 per hour gives 10.00. With a block from 9:00 to 11:00, a
                            // presence from 8:00 to 10:00 splits into 8:00 to 9:00 at the day rate
                            // and 9:00 to 10:00 at the block's hourly rate.
                            TimeSpan ivTime = time2.Subtract(time);
                            DataRow presenzeRow2 = presenze2.Rows.Add(Convert.ToDecimal(ivTime.TotalHours) * prezzoAddebitare, 0, presenzaRow["entrata"].ToString() + " - " + presenzaRow["uscita"].ToString(), "", false);
                            presenzeRow2["message"] = "€ " + ((decimal)presenzeRow2["prezzo"]).ToString("0.00") + " dalle " + time.ToString("HH:mm") + " alle " + time2.ToString("HH:mm") + " a " + prezzoAddebitare.ToString("0.00") + " €/ora";
                        }
                    }
                }

                // Same merge as in calcoloPrezzoTotFasciaStd. Every row here has prezzoSing 0, so
                // any charge leaves the day's prezzoSing at 0.
                foreach (DataRow presenzeRow in presenze2.Rows)
                {
                    retVal.prezzo += (decimal)presenzeRow["prezzo"];
                    if (retVal.prezzoSing < 0)
                        retVal.prezzoSing = (decimal)presenzeRow["prezzoSing"];
                    else if ((decimal)presenzeRow["prezzoSing"] != retVal.prezzoSing)
                        retVal.prezzoSing = 0;
                    if (!((bool)presenzeRow["messageStamp"]))
                    {
                        presenzeRow["messageStamp"] = true;
                        decimal prezzoPresenza = (decimal)presenzeRow["prezzo"];
                        string bkMess = presenzeRow["message"].ToString() + ", ";
                        foreach (DataRow presenzeRow2 in presenze2.Rows)
                            if (presenzeRow2["presenza"].ToString().CompareTo(presenzeRow["presenza"].ToString()) == 0 && !((bool)presenzeRow2["messageStamp"]))
                            {
                                presenzeRow2["messageStamp"] = true;
                                prezzoPresenza += (decimal)presenzeRow2["prezzo"];
                                bkMess = bkMess + presenzeRow2["message"].ToString() + ", ";
                            }
                        bkMess = bkMess.Substring(0, bkMess.Length - 2);
                        retVal.report.Rows.Add(dataCalcolo.ToShortDateString(), presenzeRow["presenza"].ToString(), "€ " + prezzoPresenza.ToString("0.00"), bkMess);
                    }
                }
            }
            #endregion
            // With no plan rows nothing is charged, and each presence gets a warning that the day
            // price is missing.
            if (fascia.Rows.Count <= 0)
            {
                retVal.allert = true;
                foreach (DataRow presenzeRow in presenze.Rows)
                    retVal.report.Rows.Add(dataCalcolo.ToShortDateString(), presenzeRow["entrata"].ToString() + " - " + presenzeRow["uscita"].ToString(),
                        "€ 0,00", "Attenzione: calcolo non eseguito poiché di " + dayOfWeekToString(dataCalcolo.DayOfWeek, true) + " il prezzo base del giorno relativo al modulo non è stato specificato");
            }
            return retVal;
        }

        /// <summary>
        /// Prices presences already grouped by day. For each day it tries every plan table whose
        /// first row's giorno is the short weekday name, such as "Lun", or "Unico". It prices the
        /// day with calcoloPrezzoTotFasciaStd when tipoModulo is "Anticipi-Ritardi" and with
        /// calcoloPrezzoTotFasciaOraria otherwise, and keeps the cheapest result. Day results are
        /// summed and their flags and report rows carried over. A day with no matching plan costs 0
        /// and adds one warning per presence.
        /// </summary>
        private static TotPresenze calcoloPrezzoParzPresenze(DataTable[] presenze, string tipoModulo, DataTable[] fasce)
        {
            TotPresenze retVal = new TotPresenze(true);
            TotPresenze retValTemp = new TotPresenze(true);
            TotPresenze retValTotGiorno = new TotPresenze(true);
            bool found = false;
            foreach (DataTable presenzeDay in presenze)
            {
                found = false;
                foreach (DataTable fasceDay in fasce)
                {
                    // Day tables are built with at least one row, so Rows[0] gives the day's date;
                    // a plan table with no rows never matches.
                    if (fasceDay.Rows.Count > 0 && (fasceDay.Rows[0]["giorno"].ToString().CompareTo(dayOfWeekToString(((DateTime)presenzeDay.Rows[0]["data"]).DayOfWeek, false)) == 0
                        || fasceDay.Rows[0]["giorno"].ToString().CompareTo("Unico") == 0))
                    {
                        if (tipoModulo.CompareTo("Anticipi-Ritardi") == 0)
                            retValTotGiorno = calcoloPrezzoTotFasciaStd(presenzeDay, fasceDay, (DateTime)presenzeDay.Rows[0]["data"]);
                        else
                            retValTotGiorno = calcoloPrezzoTotFasciaOraria(presenzeDay, fasceDay, (DateTime)presenzeDay.Rows[0]["data"]);
                        // The first matching plan is taken unconditionally; a later one replaces
                        // it only with a strictly lower price.
                        if (!found || retValTotGiorno.prezzo < retValTemp.prezzo)
                        {
                            retValTemp = retValTotGiorno;
                            found = true;
                        }
                    }
                }
                if (found)
                {
                    retVal.prezzo += retValTemp.prezzo;
                    // Only days with a positive price take part in the prezzoSing merge, so a free
                    // day does not turn it into 0.
                    if (retVal.prezzoSing < 0 && retValTemp.prezzo > 0)
                        retVal.prezzoSing = retValTemp.prezzoSing;
                    else if (retVal.prezzoSing != retValTemp.prezzoSing && retValTemp.prezzo > 0)
                        retVal.prezzoSing = 0;
                    if (retValTemp.allert)
                        retVal.allert = true;
                    if (retValTemp.error)
                        retVal.error = true;
                    foreach (DataRow retValTempReportRow in retValTemp.report.Rows)
                    {
                        retVal.report.Rows.Add(retValTempReportRow.ItemArray);
                    }
                }
                else
                {
                    retVal.allert = true;
                    foreach (DataRow presenzeRow in presenzeDay.Rows)
                        if (tipoModulo.CompareTo("Anticipi-Ritardi") == 0)
                            retVal.report.Rows.Add(((DateTime)presenzeRow["data"]).ToShortDateString(), presenzeRow["entrata"].ToString() + " - " + presenzeRow["uscita"].ToString(),
                                "€ 0,00", "Attenzione: calcolo non eseguito poiché di " + dayOfWeekToString(((DateTime)presenzeDay.Rows[0]["data"]).DayOfWeek, true) + " l'orario dell'asilo relativo al modulo non prevede alcuna fascia oraria");
                        else
                            retVal.report.Rows.Add(((DateTime)presenzeRow["data"]).ToShortDateString(), presenzeRow["entrata"].ToString() + " - " + presenzeRow["uscita"].ToString(),
                                "€ 0,00", "Attenzione: calcolo non eseguito poiché di " + dayOfWeekToString(((DateTime)presenzeDay.Rows[0]["data"]).DayOfWeek, true) + " il prezzo base del giorno relativo al modulo non è stato specificato");
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the module's fasceXML, or null unless exactly one module row has that ID. The
        /// text may be empty, and calcoloPrezzoTotPresenze treats empty the same as null.
        /// </summary>
        public static string getPianificazione(InfoNidoDB database, string moduloID)
        {
            MySqlCommand selectModuli = new MySqlCommand("SELECT fasceXML FROM moduli WHERE ID=?modID");
            selectModuli.Parameters.AddWithValue("?modID", moduloID);
            InfoNidoResult resultMod = database.getResult(selectModuli);
            if (resultMod.dataTable.Rows.Count != 1)
                return null;
            return resultMod.dataTable.Rows[0]["fasceXML"].ToString();
        }

        /// <summary>
        /// Sums the prices already stored on the bimbo's presences between two dates, both
        /// included, instead of recomputing them. The total goes into prezzo and prezzoTotale, with
        /// qta 1, or qta 0 when the sum is zero, and prezzoSing 0. The stored reports are joined
        /// with "///" in the query and parsed by getReportDT. With no presences, IFNULL gives 0 and
        /// report stays empty.
        /// </summary>
        public static TotPresenze calcoloQtaErogazioniModulo(InfoNidoDB database, string bimboID, DateTime dataInizio, DateTime dataFine)
        {
            dataInizio = dataInizio.Date;
            dataFine = dataFine.Date;
            MySqlCommand selectCommand;
            InfoNidoResult result;
            TotPresenze retVal = new TotPresenze(true);
            selectCommand = new MySqlCommand("SELECT IFNULL(SUM(prezzo), 0) AS prezzoTotale, GROUP_CONCAT(report SEPARATOR '///') AS report_concat "
                + "FROM presenzeBimbi WHERE bimboID=?bimboID AND DATE(inData)>=?dataInizio AND DATE(inData)<=?dataFine");
            selectCommand.Parameters.AddWithValue("?bimboID", bimboID);
            selectCommand.Parameters.AddWithValue("?dataInizio", dataInizio);
            selectCommand.Parameters.AddWithValue("?dataFine", dataFine);
            result = database.getResult(selectCommand);
            retVal.prezzo = decimal.Parse(result.dataTable.Rows[0]["prezzoTotale"].ToString());
            retVal.prezzoTotale = retVal.prezzo;
            retVal.qta = retVal.prezzo != 0 ? 1 : 0;
            retVal.prezzoSing = 0;
            if (!result.dataTable.Rows[0].IsNull("report_concat"))
            {
                retVal.report = getReportDT(result.dataTable.Rows[0]["report_concat"].ToString());
                retVal.reportString = result.dataTable.Rows[0]["report_concat"].ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Parses a report string into a table with the TotPresenze report columns. Rows are split
        /// on "///" with empty pieces dropped, and fields on "***". Missing trailing fields become
        /// empty strings and fields after the fourth are ignored, so "d***p***€ 3,00" gives one row
        /// with an empty descrizione.
        /// </summary>
        private static DataTable getReportDT(string reportString)
        {
            DataTable retVal = new TotPresenze(true).report.Clone();
            retVal.TableName = "report";
            string[] presReport = reportString.Split(new string[] { "///" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string singPresReport in presReport)
            {
                string[] singPresReportFields = singPresReport.Split(new string[] { "***" }, StringSplitOptions.None);
                DataRow row = retVal.NewRow();
                row["data"] = (singPresReportFields.Length >= 1 ? singPresReportFields[0] : "");
                row["presenza"] = (singPresReportFields.Length >= 2 ? singPresReportFields[1] : "");
                row["prezzo"] = (singPresReportFields.Length >= 3 ? singPresReportFields[2] : "");
                row["descrizione"] = (singPresReportFields.Length >= 4 ? singPresReportFields[3] : "");
                retVal.Rows.Add(row);
            }
            return retVal;
        }

        /// <summary>
        /// Returns the text from the first "Attenzione" to the end of the whole string, later rows
        /// included, or null when the word is absent. presenzaToTotPresenze only checks whether the
        /// result is null.
        /// </summary>
        private static string getWarningFromReport(string reportSingolaPresenza)
        {
            if (reportSingolaPresenza != null && reportSingolaPresenza.Contains("Attenzione"))
                return reportSingolaPresenza.Substring(reportSingolaPresenza.IndexOf("Attenzione"));
            else return null;
        }

        /// <summary>
        /// Same as getWarningFromReport, keyed on "Errore"; used to set the error flag.
        /// </summary>
        private static string getErrorFromReport(string reportSingolaPresenza)
        {
            if (reportSingolaPresenza != null && reportSingolaPresenza.Contains("Errore"))
                return reportSingolaPresenza.Substring(reportSingolaPresenza.IndexOf("Errore"));
            else return null;
        }

        /// <summary>
        /// Prices one presence under a given module without reading presences from the database.
        /// The start date is both ends of the range, and presSing makes calcoloPrezzoTotPresenze
        /// build the single presence from the two instants.
        /// </summary>
        public static TotPresenze calcoloPrezzoPresenza(InfoNidoDB database, string bimboID, string moduloID, DateTime presSingIn, DateTime presSingOut)
        {
            return calcoloPrezzoTotPresenze(database, bimboID, moduloID, presSingIn, presSingIn, true, presSingIn, presSingOut);
        }

        /// <summary>
        /// Prices one presence under every contract of the bimbo that overlaps its start date.
        /// </summary>
        public static TotPresenze calcoloPrezzoPresenzaFromContratti(InfoNidoDB database, string bimboID, DateTime presSingIn, DateTime presSingOut)
        {
            return calcoloPrezzoTotPresenzeFromContratti(database, bimboID, presSingIn, presSingIn, true, presSingIn, presSingOut);
        }

        /// <summary>
        /// Main presence pricing. With no module tipo, it returns with error set and, for a single
        /// presence, an error report row. Presences come from the arguments or from presenzeBimbi
        /// in the date range. Without a plan, each presence is reported at 0 with a warning.
        /// Otherwise the presences are grouped by day, the plan XML is read into one table per
        /// plan, and calcoloPrezzoParzPresenze prices them. Finally the total is split into unit
        /// price and quantity when one unit price was shared, and report is flattened into
        /// reportString.
        /// </summary>
        private static TotPresenze calcoloPrezzoTotPresenze(InfoNidoDB database, string bimboID, string tipoModulo, string pianificazioneModulo, DateTime dataInizio, DateTime dataFine, bool presSing,
            DateTime presSingIn, DateTime presSingOut)
        {
            dataInizio = dataInizio.Date;
            dataFine = dataFine.Date;
            TotPresenze retVal = new TotPresenze(true);

            bool found = false;

            if (tipoModulo == null || tipoModulo.Length <= 0)
            {
                retVal.error = true;
                if (presSing)
                    retVal.report.Rows.Add(presSingIn.ToShortDateString(), presSingIn.Hour.ToString("00") + ":" + presSingIn.Minute.ToString("00") + " - " + presSingOut.Hour.ToString("00") + ":" + presSingOut.Minute.ToString("00"), "€ 0,00", "Errore: calcolo non eseguito poiché non è stato possibile recuperare i dati del modulo");
                return retVal;
            }

            InfoNidoResult presenzeResult;
            if (presSing)
            {
                presenzeResult = new InfoNidoResult();
                presenzeResult.dataTable = new DataTable();
                presenzeResult.dataTable.Columns.Add("inData").DataType = Type.GetType("System.DateTime");
                presenzeResult.dataTable.Columns.Add("outData").DataType = Type.GetType("System.DateTime");
                presenzeResult.dataTable.Rows.Add(presSingIn, presSingOut);
            }
            else
            {
                // Presences whose entry equals exit are excluded, and ordering by entry keeps each
                // day's rows in time order.
                MySqlCommand presenzaCommad = new MySqlCommand("SELECT inData, outData FROM presenzeBimbi WHERE DATE(inData)>=DATE(?dataInizio) AND DATE(inData)<=DATE(?dataFine) AND inData!=outData AND bimboID=?bimboID ORDER BY inData ASC");
                presenzaCommad.Parameters.AddWithValue("?bimboID", bimboID);
                presenzaCommad.Parameters.AddWithValue("?dataInizio", dataInizio);
                presenzaCommad.Parameters.AddWithValue("?dataFine", dataFine);
                presenzeResult = database.getResult(presenzaCommad);
            }
            found = false;
            if (pianificazioneModulo == null || pianificazioneModulo.Length == 0)
                found = true;
            if (found)
                foreach (DataRow row in presenzeResult.dataTable.Rows)
                {
                    retVal.allert = true;
                    retVal.report.Rows.Add(((DateTime)row["inData"]).ToShortDateString(), ((DateTime)row["inData"]).Hour.ToString("00") + ":" + ((DateTime)row["inData"]).Minute.ToString("00") + " - " + ((DateTime)row["outData"]).Hour.ToString("00") + ":" + ((DateTime)row["outData"]).Minute.ToString("00"), "€ 0,00", "Attenzione: calcolo non eseguito poiché il modulo non prevede alcuna pianificazione di fasce orarie");
                }
            ArrayList retDT;
            DataTable[] retDTArray;
            TotPresenze retValTemp = new TotPresenze(true);
            if (pianificazioneModulo != null && pianificazioneModulo.Length > 0)
            {
                // differenziazione delle presenze divise per giorni
                retDT = new ArrayList();
                // Groups presences by calendar day into one table per day, with times cut to
                // HH:mm. The first presence of a day creates its table, and later ones are
                // appended to it.
                foreach (DataRow row in presenzeResult.dataTable.Rows)
                {
                    found = false;
                    DataTable rowDT = new DataTable();
                    rowDT.Columns.Add("data", Type.GetType("System.DateTime"));
                    rowDT.Columns.Add("entrata", Type.GetType("System.String"));
                    rowDT.Columns.Add("uscita", Type.GetType("System.String"));
                    foreach (DataTable singlePresenze in retDT)
                    {
                        DateTime singleRowDTA = ((DateTime)row["inData"]).Date;
                        DateTime singleRowDTB = (DateTime)singlePresenze.Rows[0]["data"];
                        if (singleRowDTB.CompareTo(singleRowDTA) == 0)
                        {
                            rowDT = singlePresenze;
                            found = true;
                        }
                    }
                    rowDT.Rows.Add(((DateTime)row["inData"]).Date, ((DateTime)row["inData"]).Hour.ToString("00") + ":" + ((DateTime)row["inData"]).Minute.ToString("00"),
                        ((DateTime)row["outData"]).Hour.ToString("00") + ":" + ((DateTime)row["outData"]).Minute.ToString("00"));
                    if (!found)
                        retDT.Add(rowDT);
                }
                retDTArray = new DataTable[retDT.Count];
                for (int i = 0; i < retDT.Count; i++)
                    retDTArray[i] = (DataTable)retDT[i];
                //  FINE  
                //differenziazione delle fasce orarie divise per giorni
                DataSet dsOrariPrezzi = null;
                // A plan that is not valid XML, or that contains a DTD, makes the method return
                // with error set and, for a single presence, an error report row.
                try
                {
                    dsOrariPrezzi = new DataSet();
                    StringReader stringr = new StringReader(pianificazioneModulo);
                    XmlReader xmlr = XmlReader.Create(stringr, new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                    dsOrariPrezzi.ReadXml(xmlr);
                    xmlr.Close();
                    stringr.Close();
                }
                catch (Exception)
                {
                    retVal.error = true;
                    if (presSing)
                        retVal.report.Rows.Add(presSingIn.ToShortDateString(), presSingIn.Hour.ToString("00") + ":" + presSingIn.Minute.ToString("00") + " - " + presSingOut.Hour.ToString("00") + ":" + presSingOut.Minute.ToString("00"), "€ 0,00", "Errore: calcolo non eseguito poiché non è stato possibile recuperare le pianificazioni del modulo");
                    return retVal;
                }
                // Every table of the plan DataSet is a candidate plan; calcoloPrezzoParzPresenze
                // picks among them by giorno.
                DataTable[] dsOrariPrezziDT = new DataTable[dsOrariPrezzi.Tables.Count];
                for (int i = 0; i < dsOrariPrezzi.Tables.Count; i++)
                    dsOrariPrezziDT[i] = dsOrariPrezzi.Tables[i];
                //  FINE  
                retValTemp = calcoloPrezzoParzPresenze(retDTArray, tipoModulo, dsOrariPrezziDT);
                retVal.prezzo += retValTemp.prezzo;
                if (retVal.prezzoSing < 0 && retValTemp.prezzo > 0)
                    retVal.prezzoSing = retValTemp.prezzoSing;
                else if (retValTemp.prezzoSing != retVal.prezzoSing && retValTemp.prezzo > 0)
                    retVal.prezzoSing = 0;
                if (retValTemp.allert)
                    retVal.allert = true;
                if (retValTemp.error)
                    retVal.error = true;
                foreach (DataRow retValTempReportRow in retValTemp.report.Rows)
                {
                    retVal.report.Rows.Add(retValTempReportRow.ItemArray);
                }
            }
            // prezzoTotale keeps the total. With a shared unit price the total is split: 12.00 at
            // a unit price of 3.00 gives qta 4 and prezzo 3.00. Otherwise prezzo stays the total
            // with qta 1, or qta 0 when nothing was charged.
            retVal.prezzoTotale = retVal.prezzo;
            if (retVal.prezzoSing > 0)
            {
                retVal.qta = retVal.prezzo / retVal.prezzoSing;
                retVal.prezzo = retVal.prezzoSing;
            }
            else if (retVal.prezzo > 0)
                retVal.qta = 1;
            else
                retVal.qta = 0;
            // Each row is prefixed with "///" and the first three characters are removed
            // afterwards, giving "row1///row2"; with no rows, reportString is empty.
            foreach (DataRow row in retVal.report.Rows)
                retVal.reportString = retVal.reportString + "///" + row["data"].ToString() + "***" + row["presenza"].ToString() + "***" + row["prezzo"].ToString() + "***" + row["descrizione"].ToString();
            retVal.reportString = (retVal.reportString.Length > 3 ? retVal.reportString.Substring(3) : "");
            return retVal;
        }
        /// <summary>
        /// Looks up the module's tipo and plan and passes them to the overload above. An unknown
        /// module leaves tipo empty, which that overload reports as an error.
        /// </summary>
        private static TotPresenze calcoloPrezzoTotPresenze(InfoNidoDB database, string bimboID, string moduloID, DateTime dataInizio, DateTime dataFine, bool presSing,
            DateTime presSingIn, DateTime presSingOut)
        {
            //calcola il prezzo del modulo
            MySqlCommand moduliCommand = new MySqlCommand("SELECT tipo FROM moduli WHERE ID=?modID");
            moduliCommand.Parameters.AddWithValue("?modID", moduloID);
            InfoNidoResult moduliResult = database.getResult(moduliCommand);
            string tipoModulo = "";
            if (moduliResult.dataTable.Rows.Count > 0)
                tipoModulo = moduliResult.dataTable.Rows[0]["tipo"].ToString();
            string pianificazioneModulo = DocFiscaliUtils.getPianificazione(database, moduloID);
            return calcoloPrezzoTotPresenze(database, bimboID, tipoModulo, pianificazioneModulo, dataInizio, dataFine, presSing, presSingIn, presSingOut);
        }
        /// <summary>
        /// Prices presences contract by contract. Each contract of the bimbo that overlaps the
        /// range is clipped to it and priced with its own module. The part totals are added, and
        /// the sum is split again into unit price and quantity as in calcoloPrezzoTotPresenze.
        /// Contracts are read by start date, so report rows follow that order. With no overlapping
        /// contract the result is 0 with qta 0, and reportString is null.
        /// </summary>
        private static TotPresenze calcoloPrezzoTotPresenzeFromContratti(InfoNidoDB database, string bimboID, DateTime dataInizio, DateTime dataFine, bool presSing,
            DateTime presSingIn, DateTime presSingOut)
        {
            dataInizio = dataInizio.Date;
            dataFine = dataFine.Date;
            TotPresenze retVal = new TotPresenze(true);
            TotPresenze retValTemp = new TotPresenze(true);

            //recupera tutte i periodi in cui il bimbo usufruisce di questi contratti
            MySqlCommand contrattiCommand = new MySqlCommand("SELECT dataInizio, dataFine, moduloID FROM contratti WHERE bimboID=?bimboID AND !(dataFine<?dataInizio OR dataInizio>?dataFine) ORDER BY dataInizio ASC");
            contrattiCommand.Parameters.AddWithValue("?bimboID", bimboID);
            contrattiCommand.Parameters.AddWithValue("?dataInizio", dataInizio);
            contrattiCommand.Parameters.AddWithValue("?dataFine", dataFine);
            InfoNidoResult contrattiResult = database.getResult(contrattiCommand);

            DateTime dataInizioTmp;
            DateTime datafineTmp;
            foreach (DataRow row in contrattiResult.dataTable.Rows)
            {
                dataInizioTmp = (DateTime)row["dataInizio"];
                datafineTmp = (DateTime)row["dataFine"];
                if (dataInizioTmp.CompareTo(dataInizio) < 0)
                    dataInizioTmp = dataInizio;
                if (datafineTmp.CompareTo(dataFine) > 0)
                    datafineTmp = dataFine;
                retValTemp = calcoloPrezzoTotPresenze(database, bimboID, row["moduloID"].ToString(), dataInizioTmp, datafineTmp, presSing, presSingIn, presSingOut);
                // prezzo × qta gives back each part's total, because the callee may have reduced
                // prezzo to a unit price.
                retVal.prezzo += retValTemp.prezzo * retValTemp.qta;
                if (retVal.prezzoSing < 0 && retValTemp.prezzo > 0)
                    retVal.prezzoSing = retValTemp.prezzoSing;
                else if (retValTemp.prezzoSing != retVal.prezzoSing && retValTemp.prezzo > 0)
                    retVal.prezzoSing = 0;
                if (retValTemp.allert)
                    retVal.allert = true;
                if (retValTemp.error)
                    retVal.error = true;
                foreach (DataRow retValTempRow in retValTemp.report.Rows)
                {
                    retVal.report.Rows.Add(retValTempRow.ItemArray);
                }
            }

            retVal.prezzoTotale = retVal.prezzo;
            if (retVal.prezzoSing > 0)
            {
                retVal.qta = retVal.prezzo / retVal.prezzoSing;
                retVal.prezzo = retVal.prezzoSing;
            }
            else if (retVal.prezzo > 0)
                retVal.qta = 1;
            else
                retVal.qta = 0;
            foreach (DataRow row in retVal.report.Rows)
                retVal.reportString = retVal.reportString + "///" + row["data"].ToString() + "***" + row["presenza"].ToString() + "***" + row["prezzo"].ToString() + "***" + row["descrizione"].ToString();
            retVal.reportString = retVal.reportString.Length > 3 ? retVal.reportString.Substring(3) : null;
            return retVal;
        }

        /// <summary>
        /// Same layout as qtaServizioStructToDS without qtaUm and umShort, with allert added.
        /// qtaPerPrezzo is prezzo × qta, the total. The caller's report table is renamed to report
        /// and a copy is attached.
        /// </summary>
        public static DataSet totPresenzeStructToDS(TotPresenze rep)
        {
            DataSet retVal = new DataSet("totPresenze");
            retVal.Tables.Add("dati");
            retVal.Tables["dati"].Columns.Add("prezzo");
            retVal.Tables["dati"].Columns.Add("qta");
            retVal.Tables["dati"].Columns.Add("qtaPerPrezzo");
            retVal.Tables["dati"].Columns.Add("prezzoSing");
            retVal.Tables["dati"].Columns.Add("allert");
            retVal.Tables["dati"].Columns.Add("error");
            retVal.Tables["dati"].Rows.Add(rep.prezzo.ToString("0.00"), rep.qta.ToString("0.00"), (rep.prezzo * rep.qta).ToString("0.00"), rep.prezzoSing.ToString("0.00"), rep.allert.ToString(), rep.error.ToString());
            rep.report.TableName = "report";
            retVal.Tables.Add(rep.report.Copy());
            return retVal;
        }

        /// <summary>
        /// Rebuilds a result from a stored price and report string as a single priced item: qta 1
        /// and prezzoSing left at -1. allert and error are set when the report contains
        /// "Attenzione" or "Errore".
        /// </summary>
        public static TotPresenze presenzaToTotPresenze(decimal prezzo, string reportString)
        {
            TotPresenze retVal = new TotPresenze(true);
            retVal.prezzo = prezzo;
            retVal.prezzoTotale = retVal.prezzo;
            retVal.qta = 1;
            retVal.reportString = reportString;
            retVal.report = getReportDT(reportString);
            retVal.allert = getWarningFromReport(reportString) != null;
            retVal.error = getErrorFromReport(reportString) != null;
            return retVal;
        }

        /// <summary>
        /// Same serialisation as qtaServizioStructToXml, applied to the DataSet from
        /// totPresenzeStructToDS.
        /// </summary>
        public static string totPresenzeStructToXml(TotPresenze rep, bool base64)
        {
            DataSet totDS = totPresenzeStructToDS(rep);
            StringWriter stringw = new StringWriter();
            totDS.WriteXml(stringw);
            string retVal = stringw.ToString();
            stringw.Close();
            if (base64) // converti in base64
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(retVal));
            else
                return retVal;
        }

        /// <summary>
        /// Reverses totPresenzeStructToXml in the same way as qtaServizioXmlToDS: optional Base64
        /// decoding, then XML read with an inferred schema and DTDs prohibited.
        /// </summary>
        public static DataSet totPresenzeXmlToDS(string xml, bool base64)
        {
            if (base64)
            {
                byte[] buffer = Convert.FromBase64String(xml);
                xml = Encoding.UTF8.GetString(buffer);
            }
            DataSet retVal = new DataSet();
            if (xml.Length > 0)
            {
                StringReader sr = new StringReader(xml);
                XmlReader xr = XmlReader.Create(sr, new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                retVal.ReadXml(xr, XmlReadMode.InferSchema);
                xr.Close();
                sr.Close();
            }
            return retVal;
        }
        #endregion

        #region funzioni per il calcolo delle ricariche
        /// <summary>
        /// Result of calcoloTotaleRicariche: prezzo, qta and prezzoSing are read as in QtaServizio,
        /// and report has one date and amount per ricariche row.
        /// </summary>
        public struct TotRicariche
        {
            public decimal prezzo;              //prezzo relativo alla ricarica
            public decimal qta;                 //campo valido solo se prezzoSing>0
            public decimal prezzoSing;          //prezzo singolo non moltiplicato per la quantità
            public bool error;
            public DataTable report;
            public TotRicariche(bool empty)
            {
                prezzo = 0;
                qta = 0;
                prezzoSing = -1;
                error = false;
                report = new DataTable();
                report.Columns.Add("data", Type.GetType("System.String"));
                report.Columns.Add("prezzo", Type.GetType("System.String"));
            }
        }

        /// <summary>
        /// Collects the bimbo's ricariche issued between two dates for a module, or for a service
        /// when no module is given; with neither, it returns with error set. Equal amounts give
        /// prezzo and prezzoSing equal to that amount and qta the count: three rows of 50.00 give
        /// 50.00 × 3. Different amounts give the sum with qta 1 and prezzoSing -1: 50.00 and 30.00
        /// give 80.00. With no rows, prezzo, qta and prezzoSing are 0 and error stays false.
        /// </summary>
        public static TotRicariche calcoloTotaleRicariche(InfoNidoDB database, string bimboID, string moduloID, string servizioID, DateTime dataInizio, DateTime dataFine)
        {
            TotRicariche retVal = new TotRicariche(false);
            retVal.prezzo = 0;
            retVal.qta = 0;
            retVal.prezzoSing = 0;
            string tipoID = "";
            if (moduloID != null && moduloID.Length > 0)
                tipoID = "moduloID=?moduloID";
            else if (servizioID != null && servizioID.Length > 0)
                tipoID = "servizioID=?servizioID";
            else
            {
                retVal.error = true;
                return retVal;
            }

            // Only the column name chosen above is put into the text; values are bound as
            // parameters. Dates are compared through DATE() of the arguments, so their time of day
            // is ignored.
            MySqlCommand selectCommand = new MySqlCommand("SELECT * FROM ricariche WHERE " + tipoID + " AND bimboID=?bimboID AND dataEmissione>=DATE(?dataInizio) AND dataEmissione<=DATE(?dataFine) ORDER BY dataEmissione ASC");
            selectCommand.Parameters.AddWithValue("?bimboID", bimboID);
            selectCommand.Parameters.AddWithValue("?dataInizio", dataInizio);
            selectCommand.Parameters.AddWithValue("?dataFine", dataFine);
            if (moduloID != null && moduloID.Length > 0)
                selectCommand.Parameters.AddWithValue("?moduloID", moduloID);
            else if (servizioID != null && servizioID.Length > 0)
                selectCommand.Parameters.AddWithValue("?servizioID", servizioID);
            InfoNidoResult result = database.getResult(selectCommand);
            if (result.dataTable.Rows.Count == 0)
                return retVal;
            // The first amount seeds prezzoSing. The loop compares every row with it, the first
            // included, and writes the marker value when one differs; after the loop, the marker
            // becomes -1 with qta 1.
            retVal.prezzoSing = Decimal.Parse(result.dataTable.Rows[0]["importo"].ToString());
            decimal prezzoRicaricaTemp = Decimal.Parse(result.dataTable.Rows[0]["importo"].ToString());
            foreach (DataRow row in result.dataTable.Rows)
            {
                prezzoRicaricaTemp = Decimal.Parse(row["importo"].ToString());
                if (prezzoRicaricaTemp != retVal.prezzoSing)
                    retVal.prezzoSing = -0.123456789M;
                retVal.qta++;
                retVal.prezzo += prezzoRicaricaTemp;
                retVal.report.Rows.Add(((DateTime)row["dataEmissione"]).ToShortDateString(), prezzoRicaricaTemp.ToString("#,##0.00"));
            }
            if (retVal.prezzoSing == -0.123456789M)
            {
                retVal.prezzoSing = -1;
                retVal.qta = 1;
            }
            else
                retVal.prezzo = retVal.prezzoSing;
            return retVal;
        }

        /// <summary>
        /// Same layout as totPresenzeStructToDS without allert; qtaPerPrezzo is prezzo × qta, and
        /// the caller's report table is renamed and copied in.
        /// </summary>
        public static DataSet totRicaricheStructToDS(TotRicariche rep)
        {
            DataSet retVal = new DataSet("totRicariche");
            retVal.Tables.Add("dati");
            retVal.Tables["dati"].Columns.Add("prezzo");
            retVal.Tables["dati"].Columns.Add("qta");
            retVal.Tables["dati"].Columns.Add("qtaPerPrezzo");
            retVal.Tables["dati"].Columns.Add("prezzoSing");
            retVal.Tables["dati"].Columns.Add("error");
            retVal.Tables["dati"].Rows.Add(rep.prezzo.ToString("0.00"), rep.qta.ToString("0.00"), (rep.prezzo * rep.qta).ToString("0.00"), rep.prezzoSing.ToString("0.00"), rep.error.ToString());
            rep.report.TableName = "report";
            retVal.Tables.Add(rep.report.Copy());
            return retVal;
        }

        /// <summary>
        /// Same serialisation as qtaServizioStructToXml, applied to the DataSet from
        /// totRicaricheStructToDS.
        /// </summary>
        public static string totRicaricheStructToXml(TotRicariche rep, bool base64)
        {
            DataSet totDS = totRicaricheStructToDS(rep);
            StringWriter stringw = new StringWriter();
            totDS.WriteXml(stringw);
            string retVal = stringw.ToString();
            stringw.Close();
            if (base64) // converti in base64
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(retVal));
            else
                return retVal;
        }

        /// <summary>
        /// Reverses totRicaricheStructToXml: optional Base64 decoding, then XML read with an
        /// inferred schema and DTDs prohibited; an empty string gives an empty DataSet.
        /// </summary>
        public static DataSet totRicaricheXmlToDS(string xml, bool base64)
        {
            if (base64)
            {
                byte[] buffer = Convert.FromBase64String(xml);
                xml = Encoding.UTF8.GetString(buffer);
            }
            DataSet retVal = new DataSet();
            if (xml.Length > 0)
            {
                StringReader sr = new StringReader(xml);
                XmlReader xr = XmlReader.Create(sr, new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                retVal.ReadXml(xr, XmlReadMode.InferSchema);
                xr.Close();
                sr.Close();
            }
            return retVal;
        }
        #endregion
        #endregion
    }
}
