/*
 * Turns a fiscal document's line items into a page-split text table for printing, in two
 * near-identical variants that differ only in where the item data comes from. When a non-default
 * payment method carries a nonzero fee, each variant first appends a separator row and a fee row
 * to the items. It then wraps each item's six fields to fixed column widths, pads the columns to
 * equal height, and packs items into one output row per page until a 19-line budget is reached.
 * Every page row also carries the document's taxable total and VAT total. Finally, newlines become
 * <NEWLINE /> markers, and only the description column is HTML-encoded.
 */
using System;
using System.Drawing.Imaging;
using System.Data;
using System.Web;
using MySql.Data.MySqlClient;
using InfoNido;

namespace InfoAsiloStamp
{
public static partial class DocFiscaleStamp
{
    #region tableVoci MULTIROW
    /// <summary>
    /// Uses the already-built vociDocumento passed in by the caller, so the fee rows added below go
    /// into the caller's vociDS "voce" table and are still there after the call.
    /// </summary>
    private static System.Data.DataTable getTableVoci_V2_0(
        System.Data.DataRow docFiscaleRow,
        System.Data.DataSet contenutoDS,
        vociDocumetoStruct vociDocumento)
    {
        System.Data.DataRow spesaRow;
        
        // The fee rows are added only when the document's payment method is not the default value
        // and, in the next check, the fee amount is nonzero.
        if (docFiscaleRow["metodoPag"].ToString().CompareTo(MetodiPagUtils.defaultDBValue()) != 0)
        {
            if (vociDocumento.metodoPagSpese != 0)
            {
                // Separator row: empty cells plus a zero scontoEuro, so the discount branch below
                // leaves its discount cell blank.
                spesaRow = vociDocumento.vociDS.Tables["voce"].NewRow();
                spesaRow["descrizione"] = "---";
                spesaRow["quantita"] = "";
                spesaRow["iva"] = "";
                spesaRow["prezzo"] = "";
                // The literal "0,00" is later read by decimal.Parse with the current culture and
                // must come out as zero for the discount cell to stay blank.
                spesaRow["scontoEuro"] = "0,00";
                spesaRow["scontoPerc"] = "-1";
                spesaRow["importo"] = "";
                vociDocumento.vociDS.Tables["voce"].Rows.Add(spesaRow);

                // Fee row: quantity 1, with both price and amount equal to the fee, formatted with
                // two decimals.
                spesaRow = vociDocumento.vociDS.Tables["voce"].NewRow();
                spesaRow["descrizione"] = "Spese di gestione " +
                    MetodiPagUtils.DBValueToString(docFiscaleRow["metodoPag"].ToString());
                spesaRow["quantita"] = "1";
                // The VAT rate is shown only when the "dettaglioIva" option in the first "opzioni"
                // row is "1". That table must have at least one row, or the indexer throws.
                if (contenutoDS.Tables["opzioni"].Rows[0]["dettaglioIva"].ToString().CompareTo("1") == 0)
                    spesaRow["iva"] = vociDocumento.metodoPagIva.ToString("0");
                else
                    spesaRow["iva"] = "";
                                spesaRow["prezzo"] = vociDocumento.metodoPagSpese.ToString("0.00");
                                spesaRow["scontoEuro"] = "0,00";
                                spesaRow["scontoPerc"] = "0";
                                spesaRow["importo"] = vociDocumento.metodoPagSpese.ToString("0.00");
                                vociDocumento.vociDS.Tables["voce"].Rows.Add(spesaRow);
            }
        }

        // From here on the table includes the two fee rows, so they are laid out and paginated
        // like any other item.
        System.Data.DataTable tableVoci = vociDocumento.vociDS.Tables["voce"];

        //--------------
        System.Data.DataTable tableVociRit;
        // Each row of this table is one printed page. col1 to col6 hold the multi-line text of
        // description, quantity, VAT, price, discount and amount.
        tableVociRit = new System.Data.DataTable("table");
        tableVociRit.Columns.Add("col1");
        tableVociRit.Columns.Add("col2");
        tableVociRit.Columns.Add("col3");
        tableVociRit.Columns.Add("col4");
        tableVociRit.Columns.Add("col5");
        tableVociRit.Columns.Add("col6");

        //Aggiungo riga vuota di controllo per la presenza dell'importare
        tableVociRit.Columns.Add("imponibile");
        tableVociRit.Columns.Add("totaleIva");

        // The first page row exists even when there are no items, so the result always has at
        // least one page. Every page row repeats the same imponibile and totaleIva values.
        System.Data.DataRow spareRow1 = tableVociRit.NewRow();
        spareRow1["col1"] = "";
        spareRow1["col2"] = "";
        spareRow1["col3"] = "";
        spareRow1["col4"] = "";
        spareRow1["col5"] = "";
        spareRow1["col6"] = "";
        //Imposto importo
        spareRow1["imponibile"] = vociDocumento.imponibile.ToString("0.00");
        spareRow1["totaleIva"] = vociDocumento.totaleIva.ToString("0.00");

        tableVociRit.Rows.Add(spareRow1);
        //--------------
        int rowNum = 0;
        // Line counter for the current page. It starts at 1, and each placed item adds its height
        // plus one spacer line.
        int numActualRows = 1;
        // Page capacity in lines. Items are packed while the counter stays below this value, and
        // each finished page is padded up to it.
        int maxRowsPerPag = 19;
        foreach (System.Data.DataRow row in tableVoci.Rows)
        {
            // Each field gets a leading space and is passed to printText with its column width
            // (42, 6, 4, 11, 11, 13). countTextNumRows then measures the result's height in lines.
            String text1 = printText(" " + row["descrizione"].ToString(), "\r\n", " ", 42);
            String text2 = printText(" " + row["quantita"].ToString(), "\r\n", " ", 6);
            String text3 = printText(" " + row["iva"].ToString(), "\r\n", " ", 4);
            String text4 = printText(" " + row["prezzo"].ToString(), "\r\n", " ", 11);
            String text5;
            // Discount cell: blank when scontoEuro is zero, the euro amount alone when scontoPerc
            // is negative, otherwise "euro (perc%)". A blank or non-numeric value here makes
            // decimal.Parse throw, and the whole table is lost.
            if (decimal.Parse(row["scontoEuro"].ToString()) == 0)
            {
                text5 = printText(" ", "\r\n", " ", 11);
            }
            else if (decimal.Parse(row["scontoPerc"].ToString()) < 0)
            {
                text5 = printText(" " + row["scontoEuro"].ToString(), "\r\n", " ", 11);
            }
            else 
            {
                text5 = printText(" " + row["scontoEuro"].ToString() + " (" + row["scontoPerc"].ToString() + "%)", "\r\n", " ", 11);
            }
            String text6 = printText(" " + row["importo"].ToString(), "\r\n", " ", 13);
 
            int numRow1 = countTextNumRows(text1);
            int numRow2 = countTextNumRows(text2);
            int numRow3 = countTextNumRows(text3);
            int numRow4 = countTextNumRows(text4);
            int numRow5 = countTextNumRows(text5);
            int numRow6 = countTextNumRows(text6);

            // An item's height is the tallest of its six columns. The padding loops then extend
            // the shorter columns so all six stay aligned line by line.
            int maxNumRows = numRow1;
            if(numRow2 > maxNumRows) maxNumRows = numRow2;
            if(numRow3 > maxNumRows) maxNumRows = numRow3;
            if(numRow4 > maxNumRows) maxNumRows = numRow4;
            if(numRow5 > maxNumRows) maxNumRows = numRow5;
            if(numRow6 > maxNumRows) maxNumRows = numRow6;

            while (countTextNumRows(text1) < maxNumRows) text1 += "\r\n ";
            while (countTextNumRows(text2) < maxNumRows) text2 += "\r\n ";
            while (countTextNumRows(text3) < maxNumRows) text3 += "\r\n ";
            while (countTextNumRows(text4) < maxNumRows) text4 += "\r\n ";
            while (countTextNumRows(text5) < maxNumRows) text5 += "\r\n ";
            while (countTextNumRows(text6) < maxNumRows) text6 += "\r\n ";

            // With one-line items, the counter runs 1, 3, 5 and so on. The ninth item is tested at
            // 17 + 1 = 18 < 19 and fits, bringing the counter to 19. The tenth is tested at 19 + 1
            // = 20 and starts a new page, so nine such items fit per page.
            if ((numActualRows + maxNumRows) < maxRowsPerPag)
            {
                tableVociRit.Rows[rowNum]["col1"] += "\r\n" + text1 + "\r\n ";
                tableVociRit.Rows[rowNum]["col2"] += "\r\n" + text2 + "\r\n ";
                tableVociRit.Rows[rowNum]["col3"] += "\r\n" + text3 + "\r\n ";
                tableVociRit.Rows[rowNum]["col4"] += "\r\n" + text4 + "\r\n ";
                tableVociRit.Rows[rowNum]["col5"] += "\r\n" + text5 + "\r\n ";
                tableVociRit.Rows[rowNum]["col6"] += "\r\n" + text6 + "\r\n ";
                // The extra 1 accounts for the blank spacer line that separates consecutive items.
                numActualRows += maxNumRows + 1;
            }
            else
            {
                // Fills the current page to full height before the next page starts. Only col1's
                // height is measured, but all six columns get the same number of filler lines.
                while (countTextNumRows(tableVociRit.Rows[rowNum]["col1"].ToString()) < maxRowsPerPag)
                {
                    tableVociRit.Rows[rowNum]["col1"] += "\r\n ";
                    tableVociRit.Rows[rowNum]["col2"] += "\r\n ";
                    tableVociRit.Rows[rowNum]["col3"] += "\r\n ";
                    tableVociRit.Rows[rowNum]["col4"] += "\r\n ";
                    tableVociRit.Rows[rowNum]["col5"] += "\r\n ";
                    tableVociRit.Rows[rowNum]["col6"] += "\r\n ";
                }

                // The new page row carries the same totals as the first one.
                spareRow1 = tableVociRit.NewRow();
                spareRow1["col1"] = "";
                spareRow1["col2"] = "";
                spareRow1["col3"] = "";
                spareRow1["col4"] = "";
                spareRow1["col5"] = "";
                spareRow1["col6"] = "";
                //Imposto importo
                spareRow1["imponibile"] = vociDocumento.imponibile.ToString("0.00");
                spareRow1["totaleIva"] = vociDocumento.totaleIva.ToString("0.00");
                tableVociRit.Rows.Add(spareRow1);

                // The item is assigned, not appended, because the new row's columns start empty.
                // An item is never split, however tall it is.
                rowNum++;
                tableVociRit.Rows[rowNum]["col1"] = "\r\n" + text1 + "\r\n ";
                tableVociRit.Rows[rowNum]["col2"] = "\r\n" + text2 + "\r\n ";
                tableVociRit.Rows[rowNum]["col3"] = "\r\n" + text3 + "\r\n ";
                tableVociRit.Rows[rowNum]["col4"] = "\r\n" + text4 + "\r\n ";
                tableVociRit.Rows[rowNum]["col5"] = "\r\n" + text5 + "\r\n ";
                tableVociRit.Rows[rowNum]["col6"] = "\r\n" + text6 + "\r\n ";
                // The counter restarts at the page's initial 1, plus the item's height and its
                // spacer line.
                numActualRows = 1 + maxNumRows + 1;
            }
        }
        // The last page is padded to full height too. With no items, this pads the first, empty
        // page row.
        while (countTextNumRows(tableVociRit.Rows[rowNum]["col1"].ToString()) < maxRowsPerPag)
        {
            tableVociRit.Rows[rowNum]["col1"] += "\r\n ";
            tableVociRit.Rows[rowNum]["col2"] += "\r\n ";
            tableVociRit.Rows[rowNum]["col3"] += "\r\n ";
            tableVociRit.Rows[rowNum]["col4"] += "\r\n ";
            tableVociRit.Rows[rowNum]["col5"] += "\r\n ";
            tableVociRit.Rows[rowNum]["col6"] += "\r\n ";
        }

        foreach (System.Data.DataRow row in tableVociRit.Rows)
        {
            // Only the description column is HTML-encoded. Encoding happens before the newline
            // replacement so the inserted <NEWLINE /> markers are not escaped themselves.
            row["col1"] = System.Web.HttpUtility.HtmlEncode(row["col1"].ToString());
            row["col1"] = row["col1"].ToString().Replace("\r\n", "<NEWLINE />");
            row["col2"] = row["col2"].ToString().Replace("\r\n", "<NEWLINE />");
            row["col3"] = row["col3"].ToString().Replace("\r\n", "<NEWLINE />");
            row["col4"] = row["col4"].ToString().Replace("\r\n", "<NEWLINE />");
            row["col5"] = row["col5"].ToString().Replace("\r\n", "<NEWLINE />");
            row["col6"] = row["col6"].ToString().Replace("\r\n", "<NEWLINE />");
        }

        //--------------

        return tableVociRit;
    }

    #endregion
    #region tableVoci MULTIROW V1.2
    /// <summary>
    /// Same layout as getTableVoci_V2_0, except that the item data is built here from contenutoDS
    /// rather than passed in.
    /// </summary>
    private static System.Data.DataTable getTableVoci_V1_2(
        System.Data.DataRow docFiscaleRow,
        System.Data.DataSet contenutoDS)
    {
        // Every item, total and fee value used below comes from this struct, built from the
        // document content.
        vociDocumetoStruct vociDocumento = DocFiscaliUtils.getVociDocumentoStruct(contenutoDS);

        System.Data.DataRow spesaRow;

        // The fee rows are added only for a non-default payment method with a nonzero fee, as in
        // getTableVoci_V2_0.
        if (docFiscaleRow["metodoPag"].ToString().CompareTo(MetodiPagUtils.defaultDBValue()) != 0)
        {
            if (vociDocumento.metodoPagSpese != 0)
            {
                spesaRow = vociDocumento.vociDS.Tables["voce"].NewRow();
                spesaRow["descrizione"] = "---";
                spesaRow["quantita"] = "";
                spesaRow["iva"] = "";
                spesaRow["prezzo"] = "";
                // The literal "0,00" must be parsed as zero by decimal.Parse below, so the
                // separator row keeps a blank discount cell.
                spesaRow["scontoEuro"] = "0,00";
                spesaRow["scontoPerc"] = "-1";
                spesaRow["importo"] = "";
                vociDocumento.vociDS.Tables["voce"].Rows.Add(spesaRow);

                spesaRow = vociDocumento.vociDS.Tables["voce"].NewRow();
                spesaRow["descrizione"] = "Spese di gestione " +
                    MetodiPagUtils.DBValueToString(docFiscaleRow["metodoPag"].ToString());
                spesaRow["quantita"] = "1";
                // The VAT rate is shown only when the first "opzioni" row has "dettaglioIva" equal
                // to "1". That row must exist.
                if (contenutoDS.Tables["opzioni"].Rows[0]["dettaglioIva"].ToString().CompareTo("1") == 0)
                    spesaRow["iva"] = vociDocumento.metodoPagIva.ToString("0");
                else
                    spesaRow["iva"] = "";
                spesaRow["prezzo"] = vociDocumento.metodoPagSpese.ToString("0.00");
                spesaRow["scontoEuro"] = "0,00";
                spesaRow["scontoPerc"] = "0";
                spesaRow["importo"] = vociDocumento.metodoPagSpese.ToString("0.00");
                vociDocumento.vociDS.Tables["voce"].Rows.Add(spesaRow);
            }
        }

        System.Data.DataTable tableVoci = vociDocumento.vociDS.Tables["voce"];

        //--------------
        System.Data.DataTable tableVociRit;
        tableVociRit = new System.Data.DataTable("table");
        tableVociRit.Columns.Add("col1");
        tableVociRit.Columns.Add("col2");
        tableVociRit.Columns.Add("col3");
        tableVociRit.Columns.Add("col4");
        tableVociRit.Columns.Add("col5");
        tableVociRit.Columns.Add("col6");

        //Aggiungo riga vuota di controllo per la presenza dell'importare
        tableVociRit.Columns.Add("imponibile");
        tableVociRit.Columns.Add("totaleIva");

        // The first page row always exists and carries the document totals. Every later page row
        // repeats them.
        System.Data.DataRow spareRow1 = tableVociRit.NewRow();
        spareRow1["col1"] = "";
        spareRow1["col2"] = "";
        spareRow1["col3"] = "";
        spareRow1["col4"] = "";
        spareRow1["col5"] = "";
        spareRow1["col6"] = "";
        //Imposto importo
        spareRow1["imponibile"] = vociDocumento.imponibile.ToString("0.00");
        spareRow1["totaleIva"] = vociDocumento.totaleIva.ToString("0.00");

        tableVociRit.Rows.Add(spareRow1);
        //--------------
        int rowNum = 0;
        int numActualRows = 1;
        // The page holds 19 lines. The counter above starts at 1 for the page's first line.
        int maxRowsPerPag = 19;
        foreach (System.Data.DataRow row in tableVoci.Rows)
        {
            String text1 = printText(" " + row["descrizione"].ToString(), "\r\n", " ", 42);
            String text2 = printText(" " + row["quantita"].ToString(), "\r\n", " ", 6);
            String text3 = printText(" " + row["iva"].ToString(), "\r\n", " ", 4);
            String text4 = printText(" " + row["prezzo"].ToString(), "\r\n", " ", 11);
            String text5;
            // Discount cell: blank for a zero scontoEuro, the euro amount for a negative
            // scontoPerc, otherwise "euro (perc%)". decimal.Parse throws on a blank or non-numeric
            // value.
            if (decimal.Parse(row["scontoEuro"].ToString()) == 0)
            {
                text5 = printText(" ", "\r\n", " ", 11);
            }
            else if (decimal.Parse(row["scontoPerc"].ToString()) < 0)
            {
                text5 = printText(" " + row["scontoEuro"].ToString(), "\r\n", " ", 11);
            }
            else
            {
                text5 = printText(" " + row["scontoEuro"].ToString() + " (" + row["scontoPerc"].ToString() + "%)", "\r\n", " ", 11);
            }
            String text6 = printText(" " + row["importo"].ToString(), "\r\n", " ", 13);

            int numRow1 = countTextNumRows(text1);
            int numRow2 = countTextNumRows(text2);
            int numRow3 = countTextNumRows(text3);
            int numRow4 = countTextNumRows(text4);
            int numRow5 = countTextNumRows(text5);
            int numRow6 = countTextNumRows(text6);

            // The tallest column sets the item's height, and the shorter columns are padded to
            // match it.
            int maxNumRows = numRow1;
            if (numRow2 > maxNumRows) maxNumRows = numRow2;
            if (numRow3 > maxNumRows) maxNumRows = numRow3;
            if (numRow4 > maxNumRows) maxNumRows = numRow4;
            if (numRow5 > maxNumRows) maxNumRows = numRow5;
            if (numRow6 > maxNumRows) maxNumRows = numRow6;

            while (countTextNumRows(text1) < maxNumRows) text1 += "\r\n ";
            while (countTextNumRows(text2) < maxNumRows) text2 += "\r\n ";
            while (countTextNumRows(text3) < maxNumRows) text3 += "\r\n ";
            while (countTextNumRows(text4) < maxNumRows) text4 += "\r\n ";
            while (countTextNumRows(text5) < maxNumRows) text5 += "\r\n ";
            while (countTextNumRows(text6) < maxNumRows) text6 += "\r\n ";

            // For example, if the counter is 15 and the item is 3 lines tall, 15 + 3 = 18 < 19, so
            // the item fits and the counter becomes 19. Any further item then opens a new page.
            if ((numActualRows + maxNumRows) < maxRowsPerPag)
            {
                tableVociRit.Rows[rowNum]["col1"] += "\r\n" + text1 + "\r\n ";
                tableVociRit.Rows[rowNum]["col2"] += "\r\n" + text2 + "\r\n ";
                tableVociRit.Rows[rowNum]["col3"] += "\r\n" + text3 + "\r\n ";
                tableVociRit.Rows[rowNum]["col4"] += "\r\n" + text4 + "\r\n ";
                tableVociRit.Rows[rowNum]["col5"] += "\r\n" + text5 + "\r\n ";
                tableVociRit.Rows[rowNum]["col6"] += "\r\n" + text6 + "\r\n ";
                numActualRows += maxNumRows + 1;
            }
            else
            {
                // The finished page is padded to 19 lines, measured on col1, with the same number
                // of filler lines added to every column.
                while (countTextNumRows(tableVociRit.Rows[rowNum]["col1"].ToString()) < maxRowsPerPag)
                {
                    tableVociRit.Rows[rowNum]["col1"] += "\r\n ";
                    tableVociRit.Rows[rowNum]["col2"] += "\r\n ";
                    tableVociRit.Rows[rowNum]["col3"] += "\r\n ";
                    tableVociRit.Rows[rowNum]["col4"] += "\r\n ";
                    tableVociRit.Rows[rowNum]["col5"] += "\r\n ";
                    tableVociRit.Rows[rowNum]["col6"] += "\r\n ";
                }

                spareRow1 = tableVociRit.NewRow();
                spareRow1["col1"] = "";
                spareRow1["col2"] = "";
                spareRow1["col3"] = "";
                spareRow1["col4"] = "";
                spareRow1["col5"] = "";
                spareRow1["col6"] = "";
                //Imposto importo
                spareRow1["imponibile"] = vociDocumento.imponibile.ToString("0.00");
                spareRow1["totaleIva"] = vociDocumento.totaleIva.ToString("0.00");
                tableVociRit.Rows.Add(spareRow1);

                // The item opens the new page by assignment. Its height plus a spacer line, on top
                // of the initial 1, becomes the new counter.
                rowNum++;
                tableVociRit.Rows[rowNum]["col1"] = "\r\n" + text1 + "\r\n ";
                tableVociRit.Rows[rowNum]["col2"] = "\r\n" + text2 + "\r\n ";
                tableVociRit.Rows[rowNum]["col3"] = "\r\n" + text3 + "\r\n ";
                tableVociRit.Rows[rowNum]["col4"] = "\r\n" + text4 + "\r\n ";
                tableVociRit.Rows[rowNum]["col5"] = "\r\n" + text5 + "\r\n ";
                tableVociRit.Rows[rowNum]["col6"] = "\r\n" + text6 + "\r\n ";
                numActualRows = 1 + maxNumRows + 1;
            }
        }
        // The final page is padded to full height as well, including the case where no items were
        // placed.
        while (countTextNumRows(tableVociRit.Rows[rowNum]["col1"].ToString()) < maxRowsPerPag)
        {
            tableVociRit.Rows[rowNum]["col1"] += "\r\n ";
            tableVociRit.Rows[rowNum]["col2"] += "\r\n ";
            tableVociRit.Rows[rowNum]["col3"] += "\r\n ";
            tableVociRit.Rows[rowNum]["col4"] += "\r\n ";
            tableVociRit.Rows[rowNum]["col5"] += "\r\n ";
            tableVociRit.Rows[rowNum]["col6"] += "\r\n ";
        }

        foreach (System.Data.DataRow row in tableVociRit.Rows)
        {
            // Only col1 is HTML-encoded, and this happens before newlines turn into <NEWLINE />
            // markers so the markers stay unescaped.
            row["col1"] = System.Web.HttpUtility.HtmlEncode(row["col1"].ToString());
            row["col1"] = row["col1"].ToString().Replace("\r\n", "<NEWLINE />");
            row["col2"] = row["col2"].ToString().Replace("\r\n", "<NEWLINE />");
            row["col3"] = row["col3"].ToString().Replace("\r\n", "<NEWLINE />");
            row["col4"] = row["col4"].ToString().Replace("\r\n", "<NEWLINE />");
            row["col5"] = row["col5"].ToString().Replace("\r\n", "<NEWLINE />");
            row["col6"] = row["col6"].ToString().Replace("\r\n", "<NEWLINE />");
        }

        //--------------

        return tableVociRit;
    }

    #endregion
}
}
