/*
 * Builds the tagged markup for printing a fiscal document as plain strings: an item table with its
 * totals block, a header block with the institution's details read from stored preferences, and a
 * page header with an image, the document number, the date and the page count. The methods share
 * no fields. Each one reads only its arguments, plus preference values fetched through
 * PreferenzeUtils with the given database, and returns markup built from tags such as ROW, CELL,
 * NEWLINE and BOLD. The page header also writes an image to a temporary file and points to it by
 * file URI. Header text is wrapped at 38 characters and HTML-encoded before tags are added.
 */
using System;
using System.Data;
using System.Reflection;
using System.IO;
using System.Drawing;
using System.Web;
using InfoNido;

namespace InfoAsiloStamp
{
    public static partial class DocFiscaleStamp
    {

        /// <summary>
        /// E' il testo che compare per ogni riga della fattura
        /// </summary>
        private static string stampTableVoci_V1_1(DataTable table, int rowIndex, DataSet contenutoDS, bool moduloCompleto)
        {
            // Detailed VAT is switched on only when the first row of the "opzioni" table has
            // exactly the string "1" in "dettaglioIva". The table must exist and have at least one
            // row, or indexing throws before any markup is built.
            bool dettIva = false;
            string imp = " ";
            string iva = " ";
            string tot = " ";
            if (contenutoDS.Tables["opzioni"].Rows[0]["dettaglioIva"].ToString().CompareTo("1") == 0)
            {
                dettIva = true;
            }
            else
            {
                dettIva = false;
            }
            // The totals are filled in only for the last row of the table. For every other
            // rowIndex, imp, iva and tot stay a single space, so the three totals rows are still
            // emitted but their value cells print blank.
            if(table.Rows.Count-1 == rowIndex)
            {
                imp = table.Rows[rowIndex]["imponibile"].ToString();
                iva = table.Rows[rowIndex]["totaleIva"].ToString();
                // The total is imponibile plus totaleIva, with both parsed from their string form
                // under the current culture. For example, imponibile "100" and totaleIva "22" give
                // decImp 122, formatted "0.00" as "122.00" and left-padded to 11 characters after
                // the euro sign.
                decimal decImp = decimal.Parse(imp) + decimal.Parse(iva);
                tot = "€" + decImp.ToString("0.00").PadLeft(11) + " ";
                // The taxable amount is padded as stored text and is not reformatted. Its decimals
                // therefore appear exactly as the column holds them, while tot always has two
                // decimals.
                imp = "€" + imp.PadLeft(11) + " ";
                // When detailed VAT is off, the VAT total cell prints a blank. The grand total
                // computed above still includes the VAT.
                if (dettIva == true)
                {
                    iva = "€" + iva.PadLeft(11) + " ";
                }
                else
                {
                    iva = " ";
                }
            }

            string ret = "";
            // The five columns and their relative widths, 54;8;8;15;15, must match the five cells
            // that every ROW below emits. A row with a different cell count would shift values
            // into the wrong columns.
            ret += "<TABLEVOCI cellpadding=\"1.0\" columns=\"5\" widths=\"54;8;8;15;15\" width=\"100%\" align=\"center\">";
                // Both branches emit the same grid of eight rows with five cells each, so values
                // land in the same positions either way. The full layout adds borders, column
                // titles and total labels. The other layout uses borderless cells and blank titles
                // and labels, so only the values are drawn.
                if (moduloCompleto)
                {
                    // This is the title row. Its five titles match the order of col1 to col5 in
                    // the next row.
                    ret += "<ROW>";
                    ret += "<CELL colspan=\"1\" horizontalalign=\"center\">";
                    ret += "<TESTOTITOLOCOLONNA>Descrizione</TESTOTITOLOCOLONNA>";
                    ret += "</CELL>";
                    ret += "<CELL colspan=\"1\" horizontalalign=\"center\">";
                    ret += "<TESTOTITOLOCOLONNA>Q.tà</TESTOTITOLOCOLONNA>";
                    ret += "</CELL>";
                    ret += "<CELL colspan=\"1\" horizontalalign=\"center\">";
                    ret += "<TESTOTITOLOCOLONNA>Iva</TESTOTITOLOCOLONNA>";
                    ret += "</CELL>";
                    ret += "<CELL colspan=\"1\" horizontalalign=\"center\">";
                    ret += "<TESTOTITOLOCOLONNA>Prezzo</TESTOTITOLOCOLONNA>";
                    ret += "</CELL>";
                    ret += "<CELL colspan=\"1\" horizontalalign=\"center\">";
                    ret += "<TESTOTITOLOCOLONNA>Importo</TESTOTITOLOCOLONNA>";
                    ret += "</CELL>";
                    ret += "</ROW>";
                    // This is the item row. It prints col1 through col5 as stored, with the
                    // description left-aligned, quantity and VAT centered, and the two amounts
                    // right-aligned. A rowIndex outside the table throws here.
                    ret += "<ROW>";
                    ret += "<CELL colspan=\"1\" horizontalalign=\"left\">";
                    ret += "<TESTOCOLONNA_C>" + table.Rows[rowIndex]["col1"].ToString() + "</TESTOCOLONNA_C>";
                    ret += "</CELL>";
                    ret += "<CELL colspan=\"1\" horizontalalign=\"center\">";
                    ret += "<TESTOCOLONNA_C>" + table.Rows[rowIndex]["col2"].ToString() + "</TESTOCOLONNA_C>";
                    ret += "</CELL>";
                    ret += "<CELL colspan=\"1\" horizontalalign=\"center\">";
                    ret += "<TESTOCOLONNA_C>" + table.Rows[rowIndex]["col3"].ToString() + "</TESTOCOLONNA_C>";
                    ret += "</CELL>";
                    ret += "<CELL colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA_C>" + table.Rows[rowIndex]["col4"].ToString() + "</TESTOCOLONNA_C>";
                    ret += "</CELL>";
                    ret += "<CELL colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA_C>" + table.Rows[rowIndex]["col5"].ToString() + "</TESTOCOLONNA_C>";
                    ret += "</CELL>";
                    ret += "</ROW>";
                    // This empty borderless row separates the item from the totals.
                    ret += "<ROW>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "</ROW>";
                    // This is the taxable amount row. The first three cells are blank fillers, so
                    // the label sits in the price column and the value in the amount column.
                    ret += "<ROW>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLDESCTOTALI colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA>Imponibile </TESTOCOLONNA>";
                    ret += "</CELLDESCTOTALI>";
                    ret += "<CELLTOTALI colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA_C>" + imp + "</TESTOCOLONNA_C>";
                    ret += "</CELLTOTALI>";
                    ret += "</ROW>";
                    // This is the VAT total row. It shows the padded VAT value, or a single space
                    // when detailed VAT is off or this is not the last row.
                    ret += "<ROW>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLDESCTOTALI colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA>Totale Iva </TESTOCOLONNA>";
                    ret += "</CELLDESCTOTALI>";
                    ret += "<CELLTOTALI colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA_C>" + iva + "</TESTOCOLONNA_C>";
                    ret += "</CELLTOTALI>";
                    ret += "</ROW>";
                    // This second empty row separates the VAT line from the invoice total.
                    ret += "<ROW>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "</ROW>";
                    // This is the grand total row. Both label and value are wrapped in BOLD.
                    ret += "<ROW>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLDESCTOTALI colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA><BOLD>Totale fattura </BOLD></TESTOCOLONNA>";
                    ret += "</CELLDESCTOTALI>";
                    ret += "<CELLTOTALI colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA_C><BOLD>" + tot + "</BOLD></TESTOCOLONNA_C>";
                    ret += "</CELLTOTALI>";
                    ret += "</ROW>";
                }
                else
                {
                    // The title row is kept, with blank text, so the vertical layout matches the
                    // bordered version row for row.
                    ret += "<ROW>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\">";
                    ret += "<TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\">";
                    ret += "<TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\">";
                    ret += "<TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\">";
                    ret += "<TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\">";
                    ret += "<TESTOTITOLOCOLONNA> </TESTOTITOLOCOLONNA>";
                    ret += "</CELLNOBORDER>";
                    ret += "</ROW>";
                    // The item values use the same alignments as the full layout, but in
                    // borderless cells.
                    ret += "<ROW>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\">";
                    ret += "<TESTOCOLONNA_C>" + table.Rows[rowIndex]["col1"].ToString() + "</TESTOCOLONNA_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\">";
                    ret += "<TESTOCOLONNA_C>" + table.Rows[rowIndex]["col2"].ToString() + "</TESTOCOLONNA_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\">";
                    ret += "<TESTOCOLONNA_C>" + table.Rows[rowIndex]["col3"].ToString() + "</TESTOCOLONNA_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA_C>" + table.Rows[rowIndex]["col4"].ToString() + "</TESTOCOLONNA_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA_C>" + table.Rows[rowIndex]["col5"].ToString() + "</TESTOCOLONNA_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "</ROW>";
                    // This spacer row matches the one in the full layout.
                    ret += "<ROW>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "</ROW>";
                    // The label cell holds a space instead of "Imponibile", and the value uses the
                    // _NOBORDER variants of the totals cells.
                    ret += "<ROW>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLDESCTOTALI_NOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA> </TESTOCOLONNA>";
                    ret += "</CELLDESCTOTALI_NOBORDER>";
                    ret += "<CELLTOTALI_NOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA_C>" + imp + "</TESTOCOLONNA_C>";
                    ret += "</CELLTOTALI_NOBORDER>";
                    ret += "</ROW>";
                    // This is the VAT value row, again without its label or borders.
                    ret += "<ROW>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLDESCTOTALI_NOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA> </TESTOCOLONNA>";
                    ret += "</CELLDESCTOTALI_NOBORDER>";
                    ret += "<CELLTOTALI_NOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA_C>" + iva + "</TESTOCOLONNA_C>";
                    ret += "</CELLTOTALI_NOBORDER>";
                    ret += "</ROW>";
                    // This spacer row matches the full layout before the grand total.
                    ret += "<ROW>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNAVUOTA></TESTOCOLONNAVUOTA>";
                    ret += "</CELLNOBORDER>";
                    ret += "</ROW>";
                    // The grand total keeps its BOLD styling even though its label is blank.
                    ret += "<ROW>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOTOTALI_C> </TESTOTOTALI_C>";
                    ret += "</CELLNOBORDER>";
                    ret += "<CELLDESCTOTALI_NOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA><BOLD> </BOLD></TESTOCOLONNA>";
                    ret += "</CELLDESCTOTALI_NOBORDER>";
                    ret += "<CELLTOTALI_NOBORDER colspan=\"1\" horizontalalign=\"right\">";
                    ret += "<TESTOCOLONNA_C><BOLD>" + tot + "</BOLD></TESTOCOLONNA_C>";
                    ret += "</CELLTOTALI_NOBORDER>";
                    ret += "</ROW>";
                }
            // The table is closed once, after either branch. Every string returned is therefore a
            // single complete TABLEVOCI element.
            ret += "</TABLEVOCI>";
            return (ret);
        }

        /// <summary>
        /// Builds the school's header block: the name in bold, then the address, phone/fax and
        /// tax-code lines. Each is wrapped at 38 characters, and the block comes out at exactly
        /// 11 lines unless it cannot be shortened further.
        /// </summary>
        private static string intestazioneAsilo(InfoNidoDB database)
        {
            // These locals hold the raw preference values. nomeAsilo, indirizzoAsilo, cittaAsilo
            // and provAsilo may be shortened later by the trimming loop.
            string nomeAsilo = "";
            string nome = "";
            string testoTmp = "";
            string partitaIvaAsilo = "";
            string codFiscaleAsilo = "";
            string telAsilo = "";
            string faxAsilo = "";
            string mailAsilo = "";
            string indirizzoAsilo = "";
            string capAsilo = "";
            string cittaAsilo = "";
            string provAsilo = "";

            //Variabili di settaggio
            nomeAsilo = PreferenzeUtils.getValoreText("nomeAsilo", database);
            // Each value is read by its preference key. Telephone, fax, tax code and VAT number
            // are later checked for null or empty, and those checks decide which contact lines
            // appear.
            partitaIvaAsilo = PreferenzeUtils.getValoreText("partitaIvaAsilo", database);
            codFiscaleAsilo = PreferenzeUtils.getValoreText("codFiscaleAsilo", database);
            telAsilo = PreferenzeUtils.getValoreText("telAsilo", database);
            faxAsilo = PreferenzeUtils.getValoreText("faxAsilo", database);
            mailAsilo = PreferenzeUtils.getValoreText("eMailAsilo", database);
            indirizzoAsilo = PreferenzeUtils.getValoreText("indirizzoAsilo", database);
            capAsilo = PreferenzeUtils.getValoreText("capAsilo", database);
            cittaAsilo = PreferenzeUtils.getValoreText("cittaAsilo", database);
            provAsilo = PreferenzeUtils.getValoreText("provAsilo", database);

            //Questo è il primo blocco
            testoTmp = printText(nomeAsilo, "\r\n", "", 38);
            // Encoding comes after wrapping, so the 38-character limit counts raw characters
            // rather than entities. It comes before the line breaks are replaced, so the inserted
            // tags are not escaped.
            testoTmp = HttpUtility.HtmlEncode(testoTmp);
            // Every line break inside the name closes and reopens BOLD around the NEWLINE tag.
            // This keeps each wrapped line of the name bold.
            testoTmp = testoTmp.Replace("\r\n", "</BOLD><NEWLINE /><BOLD>");
            nome = "<BOLD>" + testoTmp + "</BOLD><NEWLINE />";

            //Questo è il secondo blocco
            testoTmp = indirizzoAsilo + "\r\n" + capAsilo + " " + cittaAsilo + " - " + provAsilo + "\r\n";
            // The telephone and fax checks below cover four cases: both present gives one combined
            // "N.Tel. … - Fax …" line, only one gives its own line, and neither adds nothing.
            if (telAsilo != null && telAsilo.Length > 0)
            {
                if (faxAsilo == null || faxAsilo.Length <= 0)
                {
                    testoTmp += "N.Tel. " + telAsilo + "\r\n";
                }
            }
            if (telAsilo != null && telAsilo.Length > 0 && faxAsilo != null && faxAsilo.Length > 0)
            {
                testoTmp += "N.Tel. " + telAsilo + " - Fax " + faxAsilo + "\r\n";
            }
            if (telAsilo == null || telAsilo.Length <= 0)
            {
                if (faxAsilo != null && faxAsilo.Length > 0)
                {
                    testoTmp += "Fax " + faxAsilo + "\r\n";
                }
            }
            // Tax code and VAT number follow the same four-case pattern. The line with only the
            // VAT number has no trailing line break because it is the last line of the block.
            if (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0)
            {
                if (partitaIvaAsilo == null || partitaIvaAsilo.Length <= 0)
                {
                    testoTmp += "C.F. " + codFiscaleAsilo + "\r\n";
                }
            }
            if (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0 && partitaIvaAsilo != null && partitaIvaAsilo.Length > 0)
            {
                testoTmp += "C.F. " + codFiscaleAsilo + " - P.I. " + partitaIvaAsilo + "\r\n";
            }
            if (codFiscaleAsilo == null || codFiscaleAsilo.Length <= 0)
            {
                if (partitaIvaAsilo != null && partitaIvaAsilo.Length > 0)
                {
                    testoTmp += "P.I. " + partitaIvaAsilo;
                }
            }
            // The address block is wrapped by printText with the same 38-character width and CRLF
            // separator as the name. Its line breaks become plain NEWLINE tags without bold.
            testoTmp = printText(testoTmp, "\r\n", "", 38);
            testoTmp = HttpUtility.HtmlEncode(testoTmp);
            testoTmp = testoTmp.Replace("\r\n", "<NEWLINE />");
            // nome now holds the bold name block followed by the address block. countTextRows is
            // measured on this combined markup.
            nome += testoTmp;
            
            // Each pass removes one trailing character from whichever of name, address, city or
            // province is longest and still over 38 characters. Ties go to the first in that
            // order. For example, with a name of 45 and an address of 40, the name is cut to 39,
            // then the address to 39, then the name to 38, then the address to 38. The loop also
            // stops as soon as the row count reaches 11.
            while (countTextRows(nome) > 11)
            {
                // A field is trimmed only while it is over 38 characters. The postal code,
                // telephone, fax, tax code and VAT number are never shortened.
                if(nomeAsilo.Length > 38 && nomeAsilo.Length >= indirizzoAsilo.Length && nomeAsilo.Length >= cittaAsilo.Length && nomeAsilo.Length >= provAsilo.Length)
                {
                    nomeAsilo = nomeAsilo.Substring(0, nomeAsilo.Length - 1);
                }
                else if (indirizzoAsilo.Length > 38 && indirizzoAsilo.Length >= nomeAsilo.Length && indirizzoAsilo.Length >= cittaAsilo.Length && indirizzoAsilo.Length >= provAsilo.Length)
                {
                    indirizzoAsilo = indirizzoAsilo.Substring(0, indirizzoAsilo.Length - 1);
                }
                else if (cittaAsilo.Length > 38 && cittaAsilo.Length >= nomeAsilo.Length && cittaAsilo.Length >= indirizzoAsilo.Length && cittaAsilo.Length >= provAsilo.Length)
                {
                    cittaAsilo = cittaAsilo.Substring(0, cittaAsilo.Length - 1);
                }
                else if(provAsilo.Length > 38 && provAsilo.Length >= nomeAsilo.Length && provAsilo.Length >= indirizzoAsilo.Length && provAsilo.Length >= cittaAsilo.Length)
                {
                    provAsilo = provAsilo.Substring(0, provAsilo.Length - 1);
                }
                else
                {
                    // When no candidate field exceeds 38 characters, the loop gives up. The block
                    // can then stay longer than 11 rows.
                    break;
                }

                // This rebuild repeats the first construction step for step. Any format change
                // must be made in both places, or the trimmed and untrimmed headers will differ.
                testoTmp = printText(nomeAsilo, "\r\n", "", 38);
                testoTmp = HttpUtility.HtmlEncode(testoTmp);
                testoTmp = testoTmp.Replace("\r\n", "</BOLD><NEWLINE /><BOLD>");
                nome = "<BOLD>" + testoTmp + "</BOLD><NEWLINE />";

                //Questo è il secondo blocco
                testoTmp = indirizzoAsilo + "\r\n" + capAsilo + " " + cittaAsilo + " - " + provAsilo + "\r\n";
                if (telAsilo != null && telAsilo.Length > 0)
                {
                    if (faxAsilo == null || faxAsilo.Length <= 0)
                    {
                        testoTmp += "N.Tel. " + telAsilo + "\r\n";
                    }
                }
                if (telAsilo != null && telAsilo.Length > 0 && faxAsilo != null && faxAsilo.Length > 0)
                {
                    testoTmp += "N.Tel. " + telAsilo + " - Fax " + faxAsilo + "\r\n";
                }
                if (telAsilo == null || telAsilo.Length <= 0)
                {
                    if (faxAsilo != null && faxAsilo.Length > 0)
                    {
                        testoTmp += "Fax " + faxAsilo + "\r\n";
                    }
                }
                if (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0)
                {
                    if (partitaIvaAsilo == null || partitaIvaAsilo.Length <= 0)
                    {
                        testoTmp += "C.F. " + codFiscaleAsilo + "\r\n";
                    }
                }
                if (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0 && partitaIvaAsilo != null && partitaIvaAsilo.Length > 0)
                {
                    testoTmp += "C.F. " + codFiscaleAsilo + " - P.I. " + partitaIvaAsilo + "\r\n";
                }
                if (codFiscaleAsilo == null || codFiscaleAsilo.Length <= 0)
                {
                    if (partitaIvaAsilo != null && partitaIvaAsilo.Length > 0)
                    {
                        testoTmp += "P.I. " + partitaIvaAsilo;
                    }
                }
                testoTmp = printText(testoTmp, "\r\n", "", 38);
                testoTmp = HttpUtility.HtmlEncode(testoTmp);
                testoTmp = testoTmp.Replace("\r\n", "<NEWLINE />");
                nome += testoTmp;
            }

            //Se ci sono meno righe lo riempio fino
            while (countTextRows(nome) < 11) { nome += "<NEWLINE /> "; }

            // By now the block has been padded with "<NEWLINE /> " tokens up to 11 rows, so a
            // short header still takes the same height as a full one.
            return (nome);
        }

        /// <summary>
        /// Stampa l'intestazione del documento contenente le info del cliente, del centro ecc
        /// </summary>
        /// <returns></returns>
        private static string intestazione(DataRow docFiscaleRow, int pag, int totPag, InfoNidoDB database)
        {
            // A temporary path with a jpg extension is reserved here. The chosen image is saved
            // there so the markup can refer to it by URI.
            string imgPath = TempFilesUtils.getTempFile("intestazioneModFattura", "jpg");
            Image immagine = null;
            // Type "F" selects one image file, and every other type selects the other. Both paths
            // are resolved from the entry assembly's directory under Stamp/DocFiscaleIcon/Utils.
            // Image.FromFile throws if the file is missing or is not a readable image.
            if(docFiscaleRow["tipo"].ToString().CompareTo("F") == 0)
            {
                immagine = Image.FromFile(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Stamp", "DocFiscaleIcon", "Utils", "xf.iau"));
            }
            else
            {
                immagine = Image.FromFile(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Stamp", "DocFiscaleIcon", "Utils", "xr.iau"));
            }

            string stampImg = "";
            if (immagine != null)
            {
                // The image is saved at full size. Only the plainwidth and plainheight attributes
                // below shrink how it is drawn.
                immagine.Save(imgPath);
                int width = immagine.Size.Width;
                int height = immagine.Size.Height;
                int maxDimension = 200;
                // Scaling happens only when a side exceeds 200. The ratio comes from the longer
                // side, which keeps the aspect ratio. For example, 400x300 scales by 0.5 to
                // 200x150, and 300x600 scales by 1/3 to 100x200. The results are truncated to
                // integers.
                if(width > maxDimension || height > maxDimension)
                {
                    float ridimensiona = 0;
                    if (width > height)
                    {
                        ridimensiona = (float)maxDimension / (float)width;
                    }
                    else
                    {
                        ridimensiona = (float)maxDimension / (float)height;
                    }
                    width = (int)(width * ridimensiona);
                    height = (int)(height * ridimensiona);
                }
                // new Uri on a local path yields a file: URI, which becomes the image url
                // attribute.
                stampImg = "<image url=\"" + new Uri(imgPath).AbsoluteUri + "\" plainwidth=\"" + width.ToString() + "\" plainheight=\"" + height.ToString() + "\"/>";
            }
			
            // The number stays empty for any type other than "F" or "R", for documents whose
            // number is null, and for receipts when DfModNumRicevute_RifInt is not "0".
            string numeroRiga = "";
            // For invoices, the suffix from DfCodFatture is appended only when DfCodFatture_Enable
            // is exactly "1" and the suffix is not null. For example, "123" with suffix "/A"
            // becomes "123/A".
            if (docFiscaleRow["tipo"].ToString().CompareTo("F") == 0 && docFiscaleRow.IsNull("numero") == false)
            {
                numeroRiga = docFiscaleRow["numero"].ToString();
                string prendiInfo = PreferenzeUtils.getValoreText("DfCodFatture_Enable", database);
                if (prendiInfo != null && prendiInfo.ToString().CompareTo("1") == 0)
                {
                    prendiInfo = PreferenzeUtils.getValoreText("DfCodFatture", database);
                    if (prendiInfo != null)
                    {
                        numeroRiga += prendiInfo;
                    }
                }
                // The number is forced to exactly 15 characters, padded with spaces or cut, before
                // encoding. Encoding afterwards can lengthen it but never splits an entity.
                numeroRiga = HttpUtility.HtmlEncode(numeroRiga.PadRight(15).Substring(0, 15));
            }
            // This preference is read for every document type. It gates only the receipt branch,
            // which needs it to be exactly "0".
            string prendiInfoAux = PreferenzeUtils.getValoreText("DfModNumRicevute_RifInt", database);
            if (docFiscaleRow["tipo"].ToString().CompareTo("R") == 0 && prendiInfoAux != null && prendiInfoAux.ToString().CompareTo("0") == 0 && docFiscaleRow.IsNull("numero") == false)
            {
                // Receipts build their number the same way as invoices, but use the
                // DfCodRicevute_Enable and DfCodRicevute keys and the same 15-character fit.
                numeroRiga = docFiscaleRow["numero"].ToString();
                string prendiInfo = PreferenzeUtils.getValoreText("DfCodRicevute_Enable", database);
                if (prendiInfo != null && prendiInfo.ToString().CompareTo("1") == 0)
                {
                    prendiInfo = PreferenzeUtils.getValoreText("DfCodRicevute", database);
                    if (prendiInfo != null)
                    {
                        numeroRiga += prendiInfo;
                    }
                }
                numeroRiga = HttpUtility.HtmlEncode(numeroRiga.PadRight(15).Substring(0, 15));
            }
            
            string dataInizioStr = "";
            // The "data" column is parsed from its string form and printed as a short date, both
            // under the current culture. A null or unparseable value throws here.
            DateTime dataInizio = DateTime.Parse(docFiscaleRow["data"].ToString());
            dataInizioStr = dataInizio.ToShortDateString();
            //Inserimento pagine
            string numeroPagine = "";
            // For example, page 2 of 10 gives "2/10", padded on the right to "2/10 ". Longer page
            // strings are not cut.
            numeroPagine = pag.ToString() + "/" + totPag.ToString();
            numeroPagine = numeroPagine.PadRight(5);

            //Stampa la data
            string testo = "";
            string numeroData = "";
            // The right-hand cell shows the number on one line, then the date, four spaces and the
            // page count on the next, each line ended by a NEWLINE.
            numeroData = numeroRiga + "<NEWLINE />" + dataInizioStr + "    " + numeroPagine + "<NEWLINE />";

            //Ora si preparano tutti i dati
            testo += "<TABLE cellpadding=\"1.0\" columns=\"2\" widths=\"60;40\" width=\"100%\" align=\"center\">";
            testo += "<ROW>";
                testo += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\">";
                testo += "<TESTODATIASILO_C> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> </TESTODATIASILO_C>";
                testo += "</CELLNOBORDER>";
                testo += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">";
                testo += "<TESTOINTESTAZIONE_C>" + stampImg + numeroData + "</TESTOINTESTAZIONE_C>";
                testo += "</CELLNOBORDER>";
            testo += "</ROW>";
            testo += "</TABLE>";

            // The returned markup depends on the temporary image file still existing when the
            // caller renders it.
            return (testo);
        }
    }
}
