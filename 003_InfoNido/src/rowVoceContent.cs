/*
 * Wraps one DataRow of a payment entry and keeps its price totals in step with it. When the entry
 * belongs to an adult rather than a client, the constructor looks up the other holders that share
 * its pagamentoID. These are a second adult and a client row, and they are kept in rowA2 and rowC.
 * readOnly and getTotaliAggiornati then use those rows. The setters for price, quantity, VAT and
 * discount write into the row and then call getTotaliAggiornati, so prezzoTotale and ivaTotale are
 * recomputed at once; the other setters only store the value.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;

namespace InfoNido
{
    public class rowVoceContent
    {
        public bool voceEliminata; //su true la voce non apparira sul database alla prossima fattura
        /// <summary>
        /// The wrapped row, which every setter edits in place; it must carry the columns read below
        /// (tipo, perc, prezzo, iva, qta, scontoPerc, scontoFisso, fisso, clienteID, pagamentoID,
        /// adulto1ID).
        /// </summary>
        public DataRow row_M;
        public CentriCostoParam cCosto_M;
        /// <summary>
        /// Other adult holder with the same pagamentoID, or null when the query finds zero or
        /// several rows.
        /// </summary>
        public DataRow rowA2;
        /// <summary>
        /// Client holder with the same pagamentoID, or null unless exactly one such row exists.
        /// </summary>
        public DataRow rowC;
        /// <summary>
        /// Both lookups run only for adult rows; for those, perc must hold an integer string,
        /// otherwise Int32.Parse throws before any query runs.
        /// </summary>
        public rowVoceContent(DataRow row, InfoNidoDB database)
        {
            row_M = row;

            //nel caso in cui ci sia un adulto2 salva il rowA2
            if (isCliente() == false && Int32.Parse(row["perc"].ToString()) != 100)
            {
                //carica tutti gli adulti che abbiano il medesimo pagamentoID diverso dall'adulto1 e prende i dati di intestazione
                MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(
                    @"SELECT " +
                    @"i.ID AS intestatarioID, i.pagamentoID, i.docID, i.adulto1ID, i.adulto2ID,i.clienteID, i.perc, i.fisso, i.metodoPag, i.contoID, i.descrizione, i.pagato, i.dataPagamento, i.note, " +
                    @" i.prezzoTotale " +
                    @"FROM intestatari AS i " +
                    @"WHERE i.pagamentoID=?pagamentoID AND (i.adulto1ID IS NULL OR i.adulto1ID<>?adulto1ID)");

                cmd.Parameters.AddWithValue("?pagamentoID", row["pagamentoID"].ToString());
                cmd.Parameters.AddWithValue("?adulto1ID", row["adulto1ID"].ToString());

                InfoNidoResult result = database.getResult(cmd);
                // Only a single match is accepted; two or more other adults leave rowA2 null, just
                // as no match does.
                rowA2 = result.dataTable.Rows.Count == 1 ? result.dataTable.Rows[0] : null;
            }

            //cerca se esiste una voce di pagamento che abbia il medesimo pagamentoID e che sia intestata al cliente corrispondente per ottenere il posseduto
            if (isCliente() == false)
            {
                MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(
                    @"SELECT " +
                    @"i.ID AS intestatarioID, i.pagamentoID, i.docID, i.adulto1ID, i.adulto2ID,i.clienteID, i.perc, i.fisso, i.metodoPag, i.contoID, i.descrizione, i.pagato, i.dataPagamento, i.note, " +
                    @" i.prezzoTotale " +
                    @"FROM intestatari AS i " +
                    @"WHERE i.pagamentoID=?pagamentoID AND i.clienteID IS NOT NULL");

                cmd.Parameters.AddWithValue("?pagamentoID", row["pagamentoID"].ToString());
                cmd.Parameters.AddWithValue("?adulto1ID", row["adulto1ID"].ToString());

                InfoNidoResult result = database.getResult(cmd);
                rowC = result.dataTable.Rows.Count == 1 ? result.dataTable.Rows[0] : null;
            }
        }

        /// <summary>
        /// True whenever clienteID is set, so a row with a client is never treated as an adult row.
        /// </summary>
        public bool isCliente()
        {
            return row_M.IsNull("clienteID") == false ? true : false;
        }

        /// <summary>
        /// Split entries are locked: a client owning less than 100% (or with no perc), or any entry
        /// that has a second adult or client holder. Rows of type SC and ND are never locked.
        /// </summary>
        public bool readOnly()
        {
            if (row_M["tipo"].ToString() != "SC") //fai che le voci speciali (excell) siano in sola lettura
            {
                //se un cliente non possiede il 100% del pagamento
                if ((isCliente() == true && (row_M.IsNull("perc") == true || Int32.Parse(row_M["perc"].ToString()) != 100)) || rowA2 != null || rowC != null)
                {
                    //e non si tratta di uno sconto o di una nota di credito
                    if (row_M["tipo"].ToString() != "ND")
                        return true;
                }
            }

            return false;
        }

        public PagamentiUtils.TotaliPag getTotaliAggiornati()
        {
            // An SC row takes the adult branch even when it has a client.
            if (row_M["tipo"].ToString() != "SC" && isCliente())
            {
                PagamentiUtils.TotaliPag result = PagamentiUtils.calcolaTotCliente(
                Decimal.Parse(row_M["prezzo"].ToString()), //prezzo
                Decimal.Parse(row_M["iva"].ToString()),  //iva
                Decimal.Parse(row_M["qta"].ToString()),  //qta

                Decimal.Parse(row_M["scontoPerc"].ToString()),  //sconto
                Decimal.Parse(row_M["scontoFisso"].ToString()),  //sconto
                row_M.IsNull("perc") ? 0 : Decimal.Parse(row_M["perc"].ToString()),          //sconto
                Decimal.Parse(row_M["fisso"].ToString()));         //sconto


                //aggiorna il prezzo
                row_M["prezzoTotale"] = result.prezzoTotale;
                // VAT is the difference between the gross and net totals, e.g. 122 gross and 100
                // net give ivaTotale 22.
                row_M["ivaTotale"] = result.prezzoTotaleIvato - result.prezzoTotale;

                // The totals are written into the row and also returned, so callers may ignore the
                // return value.
                return result;
            }
            else
            {

                // The client's share feeds the adult calculation; with no client row both perc and
                // fisso count as 0.
                Decimal percPosseduto2 = rowC != null && !rowC.IsNull("perc") ? Decimal.Parse(rowC["perc"].ToString()) : 0;
                Decimal fissoPosseduto2 = rowC != null ? Decimal.Parse(rowC["fisso"].ToString()) : 0;

                PagamentiUtils.TotaliPag result = PagamentiUtils.calcolaTotAdulto(
                    Decimal.Parse(row_M["prezzo"].ToString()), //prezzo
                    Decimal.Parse(row_M["iva"].ToString()),  //iva
                    Decimal.Parse(row_M["qta"].ToString()),  //qta
                    Decimal.Parse(row_M["scontoPerc"].ToString()),  //sconto
                    Decimal.Parse(row_M["scontoFisso"].ToString()),  //sconto
                    Decimal.Parse(row_M["perc"].ToString()),          //sconto
                    percPosseduto2,
                    fissoPosseduto2);

                //aggiorna il prezzo
                row_M["prezzoTotale"] = result.prezzoTotale;
                row_M["ivaTotale"] = result.prezzoTotaleIvato - result.prezzoTotale;

                return result;
            }
        }

        public void impostaDescrizione(string descrizione)
        {
            row_M["descrizione"] = descrizione;
        }


        public void impostaPrezzo(Decimal prezzo)
        {
            row_M["prezzo"] = prezzo;

            // Recomputes prezzoTotale and ivaTotale so they match the new price.
            getTotaliAggiornati();
        }

        public void impostaQta(Decimal qta)
        {
            row_M["qta"] = qta;

            getTotaliAggiornati();
        }

        public void impostaIva(Decimal iva)
        {
            row_M["iva"] = iva;

            getTotaliAggiornati();
        }

        public void impostaSconto(String tipoSconto, Decimal sconto)
        {
            // Only one discount kind is kept: "%" with 10 gives scontoPerc 10 and scontoFisso 0,
            // and any other type string sets both to 0.
            row_M["scontoPerc"] = tipoSconto == "%" ? sconto : 0;
            row_M["scontoFisso"] = tipoSconto == "€" ? sconto : 0;

            getTotaliAggiornati();
        }

        /// <summary>
        /// The date, note, modified and report setters do not recompute totals, since no
        /// calculation reads these fields.
        /// </summary>
        public void impostaDataInizio(DateTime data)
        {
            row_M["dataInizio"] = data;
        }

        public void impostaDataFine(DateTime data)
        {
            row_M["dataFine"] = data;
        }

        public void impostaNote(String note)
        {
            row_M["note"] = note;
        }

        public void impostaModificato(String modificato)
        {
            row_M["modificato"] = modificato;
        }

        public void impostaReport(String report)
        {
            row_M["report"] = report;
        }
    }
}
