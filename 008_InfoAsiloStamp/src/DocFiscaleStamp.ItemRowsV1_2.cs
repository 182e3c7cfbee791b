/*
 * Builds, for one row of a fiscal document's item table, a string of six-column table markup made
 * of custom tags (TABLEVOCI, ROW, CELL and variants). It reads the "dettaglioIva" option from row
 * 0 of the "opzioni" table in the data set, the six cell values col1..col6 from the given row, and
 * the "imponibile" and "totaleIva" fields when that row is the table's last one. The
 * moduloCompleto flag chooses between two layouts: bordered cells with column titles and labelled
 * totals, or borderless cells with blank titles and unlabelled totals. Both layouts always emit
 * the three total rows, and the figures in them are blank except on the last row. Each call
 * returns one complete table, so the header and totals block repeat for every row that is printed.
 */
using System;
using System.Web;
using System.Data;


namespace InfoAsiloStamp
{
    /// <summary>
    /// classe contenente le funzioni di stampa dei documenti fiscale
    /// </summary>
    public static partial class DocFiscaleStamp
    {
        /// <summary>
        /// Visualizza il template generico delle voci di una tabella
        /// </summary>
        /// <param name="table">la tabella</param>
        /// <param name="rowIndex">l'indice di contenutoDS.tables da passare</param>
        /// <param name="contenutoDS">il data set principale dal quanle prelevo la tabella</param>
        private static string stampTableVoci_V1_2(DataTable table, int rowIndex, DataSet contenutoDS,bool moduloCompleto)
        {

            // This flag only decides whether the tax total is printed in the totals block; the
            // per-row col3 value under the "Iva" title is printed either way.
            bool mostraColonnaIVA;

            // The flag is true only when the option's text equals "1". Any other text, including
            // "0", an empty string or DBNull (whose ToString is empty), leaves it false. The data
            // set must contain an "opzioni" table with at least one row, or the indexers fail
            // before any markup is built.
            if (contenutoDS.Tables["opzioni"].Rows[0]["dettaglioIva"].ToString().CompareTo("1") == 0)
                mostraColonnaIVA = true;
            else
                mostraColonnaIVA = false;

            // These three values start as a single space so that on every row except the last the
            // total cells print a blank instead of a figure.
            string imponibile = " ";
            string totaleIva = " ";
            string importo = " ";

            // la riga totale viene inserita solo nell'ultima riga
            if (table.Rows.Count - 1 == rowIndex)
            {
                // The totals are read from the last row as strings. decimal.Parse uses the current
                // culture, so the stored text must be in that culture's number format. An empty or
                // non-numeric value throws a FormatException.
                imponibile = table.Rows[rowIndex]["imponibile"].ToString();
                totaleIva = table.Rows[rowIndex]["totaleIva"].ToString();
                // importo is the taxable amount plus the tax. For example, "100.00" and "22.00"
                // give 122.00. The sum is taken before totaleIva may be blanked below, so the
                // grand total always includes the tax even when the tax line is hidden.
                decimal _importo = decimal.Parse(imponibile) + decimal.Parse(totaleIva);
                // Formatting with "0.00" gives two decimals, with the culture's decimal separator,
                // and PadLeft(11) right-aligns the number in an 11-character field. For example,
                // 122 becomes "122.00", padded with five leading spaces and wrapped as "€
                // 122.00 ". A longer number is not truncated; it just makes the field wider.
                importo = "€" + _importo.ToString("0.00").PadLeft(11) + " ";
                // Unlike importo, the taxable amount is padded as stored, not reformatted, so the
                // number of decimals it shows depends on the source text.
                imponibile = "€" + imponibile.PadLeft(11) + " ";
                // When the tax detail option is off, the tax cell gets only a space. Its row and
                // its "Totale Iva" label are still emitted in the full layout.
                if (mostraColonnaIVA)
                    totaleIva = "€" + totaleIva.PadLeft(11) + " ";
                else
                    totaleIva = " "; // in realtà non stampa niente è quasi inutile
            }

            // The markup is built by plain string concatenation in the fixed order in which the
            // rows must appear.
            string sReturn = "";
            // The six widths add up to 100. Every ROW below must contain exactly six cells to
            // match columns="6".
            sReturn += "<TABLEVOCI cellpadding=\"1.0\" columns=\"6\" widths=\"39;8;8;15;15;15\" width=\"100%\" align=\"center\">";
 
                // In the full layout, this block adds the bordered title row and then the item
                // row. The borderless layout emits its own versions of both in the else branch
                // further down.
                if (moduloCompleto)
                {

                    sReturn += "<ROW>";
                    // The titles follow the same left-to-right order as col1..col6 in the next
                    // row: Descrizione, Q.tà, Iva, Prezzo, Sconto, Importo.
                    sReturn += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA>Descrizione</TESTOTITOLOCOLONNA></CELL>";
                    sReturn += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA>Q.tà</TESTOTITOLOCOLONNA></CELL>";
                    sReturn += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA>Iva</TESTOTITOLOCOLONNA></CELL>";
                    sReturn += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA>Prezzo</TESTOTITOLOCOLONNA></CELL>";
                    sReturn += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA>Sconto</TESTOTITOLOCOLONNA></CELL>";
                    sReturn += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA>Importo</TESTOTITOLOCOLONNA></CELL>";
                    sReturn += "</ROW>";

                    sReturn += "<ROW>";
                    // Each value is inserted through ToString, so a DBNull field prints as an
                    // empty cell. The description column is left-aligned, the quantity and tax
                    // columns are centred, and the three amount columns are right-aligned.
                    sReturn += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col1"].ToString() + "</TESTOCOLONNA_C></CELL>";
                    sReturn += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col2"].ToString() + "</TESTOCOLONNA_C></CELL>";
                    sReturn += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col3"].ToString() + "</TESTOCOLONNA_C></CELL>";
                    sReturn += "<CELL colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col4"].ToString() + "</TESTOCOLONNA_C></CELL>";
                    sReturn += "<CELL colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col5"].ToString() + "</TESTOCOLONNA_C></CELL>";
                    sReturn += "<CELL colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col6"].ToString() + "</TESTOCOLONNA_C></CELL>";
                    sReturn += "</ROW>";

                }

                // This repeats the same test as the block above, so the full layout continues
                // straight from the item row into the totals. When the test is false, the else
                // branch builds the complete borderless table instead.
                if (moduloCompleto)
                {

                    // An empty borderless row separates the item row from the totals.
                    sReturn += "<ROW>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "</ROW>";

                    // Four empty borderless cells fill the first four columns, so the label lands
                    // in the fifth column (width 15) and the figure sits in the sixth, under the
                    // Importo title.
                    sReturn += "<ROW>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLDESCTOTALI colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA>Imponibile </TESTOCOLONNA></CELLDESCTOTALI>";
                    // On any row other than the last, imponibile is still the initial single
                    // space, so this cell shows no amount.
                    sReturn += "<CELLTOTALI colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + imponibile + "</TESTOCOLONNA_C></CELLTOTALI>";
                    sReturn += "</ROW>";

                    sReturn += "<ROW>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLDESCTOTALI colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA>Totale Iva </TESTOCOLONNA></CELLDESCTOTALI>";
                    // This cell shows the padded tax total only when it is the last row and the
                    // tax detail option is on; otherwise it shows a space.
                    sReturn += "<CELLTOTALI colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + totaleIva + "</TESTOCOLONNA_C></CELLTOTALI>";
                    sReturn += "</ROW>";

                    // A second spacer row sets the grand total apart from the taxable amount and
                    // tax rows above it.
                    sReturn += "<ROW>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "</ROW>";

                    sReturn += "<ROW>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    // Both the "Totale" label and its figure are wrapped in BOLD, which marks the
                    // grand total as the one emphasised line.
                    sReturn += "<CELLDESCTOTALI colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA><BOLD>Totale </BOLD></TESTOCOLONNA></CELLDESCTOTALI>";
                    sReturn += "<CELLTOTALI colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C><BOLD>" + importo + "</BOLD></TESTOCOLONNA_C></CELLTOTALI>";
                    sReturn += "</ROW>";

                }
                else
                {
                    // In the borderless layout, blank title cells take the place of the header
                    // row, so the item and total rows keep the same vertical positions as in the
                    // full layout.
                    sReturn += "<ROW>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA></CELLNOBORDER>";
                    sReturn += "</ROW>";

                    sReturn += "<ROW>";
                    // These are the same six values, in the same order and alignment as in the
                    // full layout, but in borderless cells.
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col1"].ToString() + "</TESTOCOLONNA_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col2"].ToString() + "</TESTOCOLONNA_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col3"].ToString() + "</TESTOCOLONNA_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col4"].ToString() + "</TESTOCOLONNA_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col5"].ToString() + "</TESTOCOLONNA_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + table.Rows[rowIndex]["col6"].ToString() + "</TESTOCOLONNA_C></CELLNOBORDER>";
                    sReturn += "</ROW>";


                    sReturn += "<ROW>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "</ROW>";

                    sReturn += "<ROW>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    // In this layout the label cells hold only a space and use the _NOBORDER cell
                    // variants, so the figures print alone in the sixth column.
                    sReturn += "<CELLDESCTOTALI_NOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA> </TESTOCOLONNA></CELLDESCTOTALI_NOBORDER>";
                    sReturn += "<CELLTOTALI_NOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + imponibile + "</TESTOCOLONNA_C></CELLTOTALI_NOBORDER>";
                    sReturn += "</ROW>";

                    sReturn += "<ROW>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLDESCTOTALI_NOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA> </TESTOCOLONNA></CELLDESCTOTALI_NOBORDER>";
                    // This cell follows the same rule as in the full layout: it is blank on
                    // non-final rows and when the tax detail option is off.
                    sReturn += "<CELLTOTALI_NOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C>" + totaleIva + "</TESTOCOLONNA_C></CELLTOTALI_NOBORDER>";
                    sReturn += "</ROW>";

                    sReturn += "<ROW>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA></CELLNOBORDER>";
                    sReturn += "</ROW>";

                    sReturn += "<ROW>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    sReturn += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOTOTALI_C> </TESTOTOTALI_C></CELLNOBORDER>";
                    // The BOLD wrapper around the blank label keeps the emphasis markup parallel
                    // to the full layout, but only the figure in the next cell shows visibly.
                    sReturn += "<CELLDESCTOTALI_NOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA><BOLD> </BOLD></TESTOCOLONNA></CELLDESCTOTALI_NOBORDER>";
                    sReturn += "<CELLTOTALI_NOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCOLONNA_C><BOLD>" + importo + "</BOLD></TESTOCOLONNA_C></CELLTOTALI_NOBORDER>";
                    sReturn += "</ROW>";

                }
            

            // The single closing tag matches the TABLEVOCI opened above. Every branch appends only
            // whole ROW elements, so the table stays balanced in both layouts.
            sReturn += "</TABLEVOCI>";

            // The returned string contains exactly one table for the requested row.
            return sReturn;
        }
    }
}
