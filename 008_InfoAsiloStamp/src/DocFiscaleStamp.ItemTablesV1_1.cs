/*
 * Turns the content of a fiscal document into item tables for printing. getTableVoci_V1_1 reads
 * option flags and the retta, pasti, ore and voci tables from the content DataSet, computes
 * rounded line amounts plus running taxable and VAT totals, then wraps each item's text into
 * fixed-width columns and packs items into pages of 19 lines, one output row per page with columns
 * col1 to col5 and the grand totals repeated on every row. stampTableVoci_v2_0 renders one page
 * row of a table with columns col1 to col6, imponibile and totaleIva into a string of custom
 * layout tags (TABLEVOCI, ROW, CELL variants, NEWLINE), adding the totals and a VAT breakdown from
 * ivaDT only when the row is the last one.
 */
using System;
using System.Web;
using System.Web.Configuration;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using MySql.Data.MySqlClient;

namespace InfoAsiloStamp
{
    public static partial class DocFiscaleStamp
    {
        // ---------------- STAMPA FUORI INTESTATARIO V1.1 ------------
        private static DataTable getTableVoci_V1_1(DataRow docFiscaleRow, DataSet contenutoDS)
        {
            // Only the exact text "bambino" in the first opzioni row clears this flag; any other
            // tipologia value marks a guest document, and the retta, pasti and ore blocks below
            // are then skipped entirely, leaving only the voci rows.
            bool ospite;
            if (contenutoDS.Tables["opzioni"].Rows[0]["tipologia"].ToString().CompareTo("bambino") == 0)
                ospite = false;
            else
                ospite = true;

            // Set only when opzioni's dettaglioIva is exactly "1"; when false no VAT rate is
            // parsed, nothing is added to the VAT total and the iva column of every item is left
            // blank.
            bool dettaglioIva;
            if (contenutoDS.Tables["opzioni"].Rows[0]["dettaglioIva"].ToString().CompareTo("1") == 0)
                dettaglioIva = true;
            else
                dettaglioIva = false;

            // Intermediate table with one row per printed item, every value already formatted as a
            // string; it only feeds the page splitting further down.
            DataTable vociTable = new DataTable("voci");

            vociTable.Columns.Add("descrizione", System.Type.GetType("System.String"));
            vociTable.Columns.Add("quantita", System.Type.GetType("System.String"));
            vociTable.Columns.Add("iva", System.Type.GetType("System.String"));
            vociTable.Columns.Add("prezzo", System.Type.GetType("System.String"));
            vociTable.Columns.Add("importo", System.Type.GetType("System.String"));

            // Running totals across all blocks: imponibile sums the rounded line amounts, iva sums
            // VAT rounded per line, so the VAT total can differ by cents from VAT computed once on
            // the whole taxable sum.
            decimal imponibile = new decimal(0);
            decimal iva = new decimal(0);

            string descrizione;
            decimal q;
            decimal p;
            decimal t;

            decimal ivaVoce;

            DataRow row;
            DataRow voceRow;

            // Impostazione dell'unione di piu' DataTable
            // Prima RETTA
            if (!ospite && contenutoDS.Tables["retta"].Rows.Count > 0)
            {
                // Only the first retta row is used; any further rows in that table are ignored.
                row = contenutoDS.Tables["retta"].Rows[0];

                descrizione = row["testo"].ToString();
                // The quantity is rounded to a whole number with decimal.Round, which uses
                // banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes 4; parsing
                // follows the current culture's decimal separator.
                q = decimal.Round(decimal.Parse(row["quantita"].ToString()), 0);

                // The rate stays 0 when VAT detail is off, so no VAT is accumulated for this line.
                ivaVoce = new decimal(0);
                if (dettaglioIva)
                    ivaVoce = decimal.Round(decimal.Parse(row["iva"].ToString()), 0);
                
                p = decimal.Round(decimal.Parse(row["prezzo"].ToString()), 2);
                // Line amount example: q = 3 and p = 12.50 give t = 37.50; with a rate of 10 the
                // added VAT is Round(37.50 * 10 / 100, 2) = 3.75.
                t = decimal.Round(q * p, 2);
                imponibile = imponibile + t;
                if (dettaglioIva)
                    iva = iva + decimal.Round((t * ivaVoce / 100), 2);

                voceRow = vociTable.NewRow();
                voceRow["descrizione"] = descrizione;
                // Whole-number format, matching the rounding to 0 decimals above.
                voceRow["quantita"] = q.ToString("0");
                if (dettaglioIva)
                    voceRow["iva"] = ivaVoce.ToString("0");
                else
                    voceRow["iva"] = "";
                voceRow["prezzo"] = p.ToString("0.00");
                voceRow["importo"] = t.ToString("0.00");
                vociTable.Rows.Add(voceRow);
            }


            // PASTI

            if (!ospite && contenutoDS.Tables["pasti"].Rows.Count > 0)
            {
                // Same computation as the retta block, again reading only the first pasti row.
                row = contenutoDS.Tables["pasti"].Rows[0];

                descrizione = row["testo"].ToString();
                q = decimal.Round(decimal.Parse(row["quantita"].ToString()), 0);

                ivaVoce = new decimal(0);
                if (dettaglioIva)
                    ivaVoce = decimal.Round(decimal.Parse(row["iva"].ToString()), 0);
                
                p = decimal.Round(decimal.Parse(row["prezzo"].ToString()), 2);
                t = decimal.Round(q * p, 2);
                imponibile = imponibile + t;
                if (dettaglioIva)
                    iva = iva + decimal.Round(t * ivaVoce / 100, 2);

                voceRow = vociTable.NewRow();
                voceRow["descrizione"] = descrizione;
                voceRow["quantita"] = q.ToString("0");
                if (dettaglioIva)
                    voceRow["iva"] = ivaVoce.ToString("0");
                else
                    voceRow["iva"] = "";
                voceRow["prezzo"] = p.ToString("0.00");
                voceRow["importo"] = t.ToString("0.00");
                vociTable.Rows.Add(voceRow);
            }

            // ORE

            if (!ospite && contenutoDS.Tables["ore"].Rows.Count > 0)
            {
                row = contenutoDS.Tables["ore"].Rows[0];

                descrizione = row["testo"].ToString();
                // Hours keep two decimals: q = 1.75 with p = 20.00 gives t = 35.00, and the
                // quantity is printed with two decimals.
                q = decimal.Round(decimal.Parse(row["quantita"].ToString()), 2);

                ivaVoce = new decimal(0);
                if (dettaglioIva)
                    ivaVoce = decimal.Round(decimal.Parse(row["iva"].ToString()), 0);
                
                p = decimal.Round(decimal.Parse(row["prezzo"].ToString()), 2);
                t = decimal.Round(q * p, 2);
                imponibile = imponibile + t;
                if (dettaglioIva)
                    iva = iva + decimal.Round(t * ivaVoce / 100, 2);

                voceRow = vociTable.NewRow();
                voceRow["descrizione"] = descrizione;
                voceRow["quantita"] = q.ToString("0.00");
                if (dettaglioIva)
                    voceRow["iva"] = ivaVoce.ToString("0");
                else
                    voceRow["iva"] = "";
                voceRow["prezzo"] = p.ToString("0.00");
                voceRow["importo"] = t.ToString("0.00");
                vociTable.Rows.Add(voceRow);
            }

            // VOCI VARIE

            foreach (DataRow rowVoci in contenutoDS.Tables["voci"].Rows)
            {
                // Every row of the voci table is included whatever the guest flag, in table order,
                // after the three fixed blocks.
                descrizione = rowVoci["testo"].ToString();
                q = decimal.Round(decimal.Parse(rowVoci["quantita"].ToString()), 2);

                ivaVoce = new decimal(0);
                if (dettaglioIva)
                    ivaVoce = decimal.Round(decimal.Parse(rowVoci["iva"].ToString()), 0);
               
                p = decimal.Round(decimal.Parse(rowVoci["prezzo"].ToString()), 2);
                t = decimal.Round(q * p, 2);
                imponibile = imponibile + t;
                if (dettaglioIva)
                    iva = iva + decimal.Round(t * ivaVoce / 100, 2);

                voceRow = vociTable.NewRow();
                voceRow["descrizione"] = descrizione;;
                // Without a format string the quantity keeps the scale it was parsed with, so "2"
                // prints as 2 and "2.50" as 2.50; rounding to two places only shortens longer
                // fractions.
                voceRow["quantita"] = q.ToString();
                if (dettaglioIva)
                    voceRow["iva"] = ivaVoce.ToString("0");
                else
                    voceRow["iva"] = "";
                voceRow["prezzo"] = p.ToString("0.00");
                voceRow["importo"] = t.ToString("0.00");
                vociTable.Rows.Add(voceRow);
            }

            // Creazione Datable generale
            // e suddivisione su piu' pagine
            DataTable voci;
            DataRow row_V1;
            int j;
            
            // Impostazione numero righe di testo
            // tra piu' colonne
            string desc;
            string quant;
            string iv;
            string prezz;
            string tot;

            int nDesc;
            int nQuant;
            int nIv;
            int nPrezz;
            int nTot;

            // Output table: each row holds one printed page, with col1 to col5 as multi-line
            // column text and imponibile and totaleIva carrying the grand totals.
            voci = new DataTable("table");
            voci.Columns.Add("col1");
            voci.Columns.Add("col2");
            voci.Columns.Add("col3");
            voci.Columns.Add("col4");
            voci.Columns.Add("col5");
            voci.Columns.Add("imponibile");
            voci.Columns.Add("totaleIva");

            // Righe maggiorate: per includere il totale finale
            row = voci.NewRow();
            // Row 0 is the first page; it starts empty and already carries the final totals,
            // because every item was summed before pagination starts.
            row["col1"] = "";
            row["col2"] = "";
            row["col3"] = "";
            row["col4"] = "";
            row["col5"] = "";
            row["imponibile"] = imponibile.ToString("0.00");
            row["totaleIva"] = iva.ToString("0.00");
            voci.Rows.Add(row);


            // Tabella per andare in pagine diverse
            int k = 0;
            // k is the index of the page row being filled and nRowsReal the running line count
            // used on it.
            int nRowsReal = 0;
            // Line budget per page: an item that would bring the count to 19 or more starts a new
            // page.
            int nRowsXpag = 19;
            foreach (DataRow row1 in vociTable.Rows)
            {
                // Creo colonne con accapo se la descrizione e' lunga
                desc = " " + row1["descrizione"].ToString();
                // Each column is prefixed with a space and passed through printText with its own
                // width argument (51 for description, 6 for quantity and VAT, 13 for price and
                // amount) and "\r\n" as the separator.
                desc = printText(desc, "\r\n", " ", 51);

                quant = " " + row1["quantita"].ToString();
                quant = printText(quant, "\r\n", " ", 6);

                iv = " " + row1["iva"].ToString();
                iv = printText(iv, "\r\n", " ", 6);

                prezz = " " + row1["prezzo"].ToString();
                prezz = printText(prezz, "\r\n", " ", 13);

                tot = " " + row1["importo"].ToString();
                tot = printText(tot, "\r\n", " ", 13);

                // The line counts of the five cells decide the height of the item's block.
                nDesc = countTextNumRows(desc);
                nQuant = countTextNumRows(quant);
                nIv = countTextNumRows(iv);
                nPrezz = countTextNumRows(prezz);
                nTot = countTextNumRows(tot);
                j = 1;

                // Each test holds for the largest count and a later true test overwrites an
                // earlier one, so j ends as the maximum: counts 3, 1, 1, 1, 1 give j = 3.
                if ((nDesc >= nQuant) && (nDesc >= nIv) && (nDesc >= nPrezz) && (nDesc >= nTot))
                    j = nDesc;
                if ((nQuant >= nDesc) && (nQuant >= nIv) && (nQuant >= nPrezz) && (nQuant >= nTot))
                    j = nQuant;
                if ((nIv >= nDesc) && (nIv >= nQuant) && (nIv >= nPrezz) && (nIv >= nTot))
                    j = nIv;
                if ((nPrezz >= nDesc) && (nPrezz >= nQuant) && (nPrezz >= nIv) && (nPrezz >= nTot))
                    j = nPrezz;
                if ((nTot >= nDesc) && (nTot >= nQuant) && (nTot >= nIv) && (nTot >= nPrezz))
                    j = nTot;

                // Pads every column to j lines so the five cells of the item stay aligned side by
                // side when printed.
                while (countTextNumRows(desc) < j)
                    desc = desc + "\r\n ";

                while (countTextNumRows(quant) < j)
                    quant = quant + "\r\n ";

                while (countTextNumRows(iv) < j)
                    iv = iv + "\r\n ";

                while (countTextNumRows(prezz) < j)
                    prezz = prezz + "\r\n ";

                while (countTextNumRows(tot) < j)
                    tot = tot + "\r\n ";

                // Metto in un'altra pagina
                if (nRowsReal + j >= nRowsXpag)
                {
                    // Page break is taken when nRowsReal + j >= nRowsXpag, e.g. 18 + 1 = 19. The
                    // current page's five columns are padded together until col1 reaches 19 lines,
                    // so all cells of a page have the same height.
                    while (countTextNumRows(voci.Rows[k]["col1"].ToString()) < nRowsXpag)
                    {
                        row_V1 = voci.Rows[k];
                        row_V1["col1"] = row_V1["col1"] + "\r\n ";

                        row_V1 = voci.Rows[k];
                        row_V1["col2"] = row_V1["col2"] + "\r\n ";

                        row_V1 = voci.Rows[k];
                        row_V1["col3"] = row_V1["col3"] + "\r\n ";

                        row_V1 = voci.Rows[k];
                        row_V1["col4"] = row_V1["col4"] + "\r\n ";

                        row_V1 = voci.Rows[k];
                        row_V1["col5"] = row_V1["col5"] + "\r\n ";
                    }

                    // The new page row also carries the final totals and becomes the target once k
                    // is incremented.
                    row = voci.NewRow();
                    row["col1"] = "";
                    row["col2"] = "";
                    row["col3"] = "";
                    row["col4"] = "";
                    row["col5"] = "";
                    row["imponibile"] = imponibile.ToString("0.00");
                    row["totaleIva"] = iva.ToString("0.00");
                    voci.Rows.Add(row);
                   
                    k = k + 1;

                    // The item opens the new page framed by a leading line break and a trailing
                    // spacer line, which is why nRowsReal restarts at 1 + j + 1.
                    voci.Rows[k]["col1"] = "\r\n" + desc + "\r\n ";
                    voci.Rows[k]["col2"] = "\r\n" + quant + "\r\n ";
                    voci.Rows[k]["col3"] = "\r\n" + iv + "\r\n ";
                    voci.Rows[k]["col4"] = "\r\n" + prezz + "\r\n ";
                    voci.Rows[k]["col5"] = "\r\n" + tot + "\r\n ";
                    nRowsReal = 1 + j + 1;
                        
                }
                else
                {
                    // Same page: the item is appended with the same framing and nRowsReal grows by
                    // j + 1, e.g. 10 + 2 + 1 = 13.
                    voci.Rows[k]["col1"] = voci.Rows[k]["col1"] + "\r\n" + desc + "\r\n ";
                    voci.Rows[k]["col2"] = voci.Rows[k]["col2"] + "\r\n" + quant + "\r\n ";
                    voci.Rows[k]["col3"] = voci.Rows[k]["col3"] + "\r\n" + iv + "\r\n ";
                    voci.Rows[k]["col4"] = voci.Rows[k]["col4"] + "\r\n" + prezz + "\r\n ";
                    voci.Rows[k]["col5"] = voci.Rows[k]["col5"] + "\r\n" + tot + "\r\n ";
                    nRowsReal = nRowsReal + j + 1;
                }

            }

            // The last page is padded to the full 19 lines too; with no items this pads row 0, so
            // the result always has at least one row.
            while (countTextNumRows(voci.Rows[k]["col1"].ToString()) < nRowsXpag)
            {
                row_V1 = voci.Rows[k];
                row_V1["col1"] = row_V1["col1"] + "\r\n ";

                row_V1 = voci.Rows[k];
                row_V1["col2"] = row_V1["col2"] + "\r\n ";

                row_V1 = voci.Rows[k];
                row_V1["col3"] = row_V1["col3"] + "\r\n ";

                row_V1 = voci.Rows[k];
                row_V1["col4"] = row_V1["col4"] + "\r\n ";

                row_V1 = voci.Rows[k];
                row_V1["col5"] = row_V1["col5"] + "\r\n ";
            }
            foreach (DataRow row1 in voci.Rows)
            {
                // Only the description is HTML-encoded, and before the newline replacement, so the
                // inserted <NEWLINE /> tags are not themselves escaped into text.
                row1["col1"] = HttpUtility.HtmlEncode(row1["col1"].ToString());
                row1["col1"] = row1["col1"].ToString().Replace("\r\n", "<NEWLINE />");
                row1["col2"] = row1["col2"].ToString().Replace("\r\n", "<NEWLINE />");
                row1["col3"] = row1["col3"].ToString().Replace("\r\n", "<NEWLINE />");
                row1["col4"] = row1["col4"].ToString().Replace("\r\n", "<NEWLINE />");
                row1["col5"] = row1["col5"].ToString().Replace("\r\n", "<NEWLINE />");
            }

            // Rows come back in page order, so the last row is the final page.
            return voci;
        }
        // --------------------- FINE STAMPA FUORI INTESTATARIO V1.1 --------------

        //---------------------- STAMPA FUORI INTESTATARIO (MODULO COMPLETO) V2.0--------------
        private static string stampTableVoci_v2_0(DataTable table, int rowIndex, DataSet contenutoDS, DataTable ivaDT, bool moduloCompleto)
        {
            // Same rule as in the V1.1 builder: only "1" enables VAT detail.
            bool dettaglioIva;
            if (contenutoDS.Tables["opzioni"].Rows[0]["dettaglioIva"].ToString().CompareTo("1") == 0)
                dettaglioIva = true;
            else
                dettaglioIva = false;

            // These cells default to a single space, so every page except the last prints empty
            // totals areas with the same layout.
            string imponibile = " ";
            string totaleIva = " ";
            string ivaX = " ";
            string ivaImposta = " ";
            string godi = " ";
            string tota = " ";

            decimal totaleParziale;
            int n, k;

            // Only the last row of table gets totals; they are parsed, with the current culture,
            // from the strings in its imponibile and totaleIva columns.
            if ((table.Rows.Count - 1) == rowIndex)
            {
                imponibile = table.Rows[rowIndex]["imponibile"].ToString();
                totaleIva = table.Rows[rowIndex]["totaleIva"].ToString();
                // Example: "100.00" and "10.00" give 110.00, printed as "€" followed by "110.00"
                // padded left to 11 characters and a trailing space.
                totaleParziale = decimal.Parse(imponibile) + decimal.Parse(totaleIva);
                tota = "€" + totaleParziale.ToString("0.00").PadLeft(11) + " ";
                imponibile = "€" + imponibile.PadLeft(11) + " ";

                if (dettaglioIva)
                {
                    totaleIva = "€" + totaleIva.PadLeft(11) + " ";

                    //Aggiungo voci dettagliatiIva
                    if ((ivaDT.Rows.Count > 0) && (ivaDT.Rows.Count < 5))
                    {
                        // The breakdown is built only for 1 to 4 ivaDT rows; with none, or five or
                        // more, the three breakdown cells keep their single-space default.
                        n = 0;
                        ivaX = "";
                        ivaImposta = "";
                        godi = "";
                        // Builds three parallel columns, one line per ivaDT row: taxable amount,
                        // rate and tax; a zero rate prints "---" for both rate and tax.
                        for (k = 0; k < ivaDT.Rows.Count; k++)
                        {
                            ivaX = ivaX + "€" + ivaDT.Rows[k]["imponibile"].ToString().PadLeft(11);
                            if (decimal.Parse(ivaDT.Rows[k]["iva"].ToString()) != new decimal(0))
                            {
                                ivaImposta = ivaImposta + ivaDT.Rows[k]["iva"].ToString();
                                godi = godi + "€" + ivaDT.Rows[k]["imposta"].ToString().PadLeft(11);
                            }
                            else
                            {
                                ivaImposta = ivaImposta + "---";
                                godi = godi + "---";
                            }

                            // Separator only between entries, so n entries add n - 1 tags here.
                            if (k != (ivaDT.Rows.Count - 1))
                            {
                                ivaX = ivaX + "<NEWLINE />";
                                ivaImposta = ivaImposta + "<NEWLINE />";
                                godi = godi + "<NEWLINE />";
                            }

                            n = n + 1;
                        }
                        // Adds 5 - n more line breaks so the block height is fixed: 2 rows give 1
                        // separator plus 3 trailing tags.
                        for (k = n; k < 5; k++)
                        {
                            ivaX = ivaX + "<NEWLINE />";
                            ivaImposta = ivaImposta + "<NEWLINE />";
                            godi = godi + "<NEWLINE />";
                        }
                    }
                }
                else
                {
                    // Without VAT detail the Tot. Iva value is blanked, but tota above still
                    // includes the parsed totaleIva.
                    totaleIva = " ";
                }
            }
            string tableDettV2 = "";
            // Item table with six columns of relative widths 45, 8, 6, 13, 13 and 15; each cell
            // inserts the matching col1 to col6 text of the page row unchanged.
            tableDettV2 += "<TABLEVOCI cellpadding=\"1.0\" columns=\"6\" widths=\"45;8;6;13;13;15\" width=\"100%\" align=\"center\">";
            // moduloCompleto prints headings and bordered cells; otherwise the same grid is
            // emitted with blank headings and borderless cells, so the values land in the same
            // positions.
            if (moduloCompleto)
            {
                tableDettV2 += "<ROW>";
                tableDettV2 += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA>Descrizione</TESTOTITOLOCOLONNA></CELL>";
                tableDettV2 += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA>Q.tà</TESTOTITOLOCOLONNA></CELL>";
                tableDettV2 += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA>Iva</TESTOTITOLOCOLONNA></CELL>";
                tableDettV2 += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA>Prezzo</TESTOTITOLOCOLONNA></CELL>";
                tableDettV2 += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA>Sconto</TESTOTITOLOCOLONNA></CELL>";
                tableDettV2 += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA>Importo</TESTOTITOLOCOLONNA></CELL>";
                tableDettV2 += "</ROW>";
                tableDettV2 += "<ROW>";
                tableDettV2 += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col1"].ToString() + "</TESTOCOLONNA_C></CELL>";
                tableDettV2 += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col2"].ToString() + "</TESTOCOLONNA_C></CELL>";
                tableDettV2 += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col3"].ToString() + "</TESTOCOLONNA_C></CELL>";
                tableDettV2 += "<CELL colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col4"].ToString() + "</TESTOCOLONNA_C></CELL>";
                tableDettV2 += "<CELL colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col5"].ToString() + "</TESTOCOLONNA_C></CELL>";
                tableDettV2 += "<CELL colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col6"].ToString() + "</TESTOCOLONNA_C></CELL>";
                tableDettV2 += "</ROW>";
                tableDettV2 += "</TABLEVOCI>";

                // Second table: VAT breakdown in the first three columns, a spacer column, then
                // the totals label and value cells.
                tableDettV2 += "<TABLEVOCI cellpadding=\"1.0\" columns=\"6\" widths=\"15;15;15;19;16;15\" width=\"100%\" align=\"center\">";
                tableDettV2 += "<ROW>";
                tableDettV2 += "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA>Imponibile</TESTOTITOLOCOLONNA></CELLNOBOTTOMBORDER>";
                tableDettV2 += "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA>% IVA</TESTOTITOLOCOLONNA></CELLNOBOTTOMBORDER>";
                tableDettV2 += "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA>Imposta</TESTOTITOLOCOLONNA></CELLNOBOTTOMBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA> </TESTOCOLONNAVUOTA></CELLNOBORDER>";
                tableDettV2 += "<CELLTOPLEFTBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI>  Tot. Imponibile </TESTOTOTALI></CELLTOPLEFTBORDER>";
                tableDettV2 += "<CELLTOPRIGHTBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + imponibile + "</TESTOCOLONNA_C></CELLTOPRIGHTBORDER>";
                tableDettV2 += "</ROW>";
                tableDettV2 += "<ROW>";
                tableDettV2 += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCOLONNA_C>" + ivaX + "</TESTOCOLONNA_C></CELL>";
                tableDettV2 += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCOLONNA_C>" + ivaImposta + "</TESTOCOLONNA_C></CELL>";
                tableDettV2 += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCOLONNA_C>" + godi + "</TESTOCOLONNA_C></CELL>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                // The empty spacer elements in this cell and the next come in the same order, so
                // the Tot. Iva and Tot. documento labels line up with their values.
                tableDettV2 += "<CELLBOTTOMLEFTBORDER_TOTALI colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOTOTALI>  Tot. Iva </TESTOTOTALI><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOTOTALI><NEWLINE />  <BOLD>Tot. documento </BOLD></TESTOTOTALI></CELLBOTTOMLEFTBORDER_TOTALI>";
                tableDettV2 += "<CELLBOTTOMRIGHTBORDER_TOTALI colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNA_C>" + totaleIva + "</TESTOCOLONNA_C><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNA_C><NEWLINE /><BOLD>" + tota + "</BOLD></TESTOCOLONNA_C></CELLBOTTOMRIGHTBORDER_TOTALI>";
                tableDettV2 += "</ROW>";

            }
            else
            {
                // Borderless variant: the heading row keeps its height but shows only blanks.
                tableDettV2 += "<ROW>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA></CELLNOBORDER>";
                tableDettV2 += "</ROW>";
                tableDettV2 += "<ROW>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col1"].ToString() + "</TESTOCOLONNA_C></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col2"].ToString() + "</TESTOCOLONNA_C></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col3"].ToString() + "</TESTOCOLONNA_C></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col4"].ToString() + "</TESTOCOLONNA_C></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col5"].ToString() + "</TESTOCOLONNA_C></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col6"].ToString() + "</TESTOCOLONNA_C></CELLNOBORDER>";
                tableDettV2 += "</ROW>";
                tableDettV2 += "</TABLEVOCI>";

                // Same totals grid as the complete form, with labels replaced by blanks while the
                // values stay in place.
                tableDettV2 += "<TABLEVOCI cellpadding=\"1.0\" columns=\"6\" widths=\"15;15;15;19;16;15\" width=\"100%\" align=\"center\">";
                tableDettV2 += "<ROW>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA> </TESTOCOLONNAVUOTA></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI>    </TESTOTOTALI></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + imponibile + "</TESTOCOLONNA_C></CELLNOBORDER>";
                tableDettV2 += "</ROW>";
                tableDettV2 += "<ROW>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOCOLONNA_C>" + ivaX + "</TESTOCOLONNA_C></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOCOLONNA_C>" + ivaImposta + "</TESTOCOLONNA_C></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOCOLONNA_C>" + godi + "</TESTOCOLONNA_C></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOTOTALI>    </TESTOTOTALI><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOTOTALI><NEWLINE />   </TESTOTOTALI></CELLNOBORDER>";
                tableDettV2 += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNA_C>" + totaleIva + "</TESTOCOLONNA_C><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNAVUOTA>   </TESTOCOLONNAVUOTA><TESTOCOLONNA_C><NEWLINE /><BOLD>" + tota + "</BOLD></TESTOCOLONNA_C></CELLNOBORDER>";
                tableDettV2 += "</ROW>";
            }
            // Closes the second table, opened in either branch; the first table is closed inside
            // each branch.
            tableDettV2 += "</TABLEVOCI>";

            return tableDettV2;
        }
    }
}
