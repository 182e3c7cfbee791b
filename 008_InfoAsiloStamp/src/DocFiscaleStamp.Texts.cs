/*
 * Builds the markup that iTextSharp's XmlParser turns into PDFs, and maps images given as text to
 * RTF pictures. generatePdf is the end of the path: it binds a Document to an output file, adds
 * the footer and parses an XML file against a tag map. The report methods and the private section
 * builders each return a string of custom elements (tables, rows, cells and text tags) that the
 * tag map gives meaning to. The section builders wrap free text with printText, trim it until it
 * fits a fixed number of rows, pad it back up to that count, HTML-encode it, and only then turn
 * line breaks into NEWLINE elements. The moduloCompleto flag chooses between titled, bordered
 * sections and blank, borderless ones of the same shape.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.xml;
using iTextSharp.text.pdf;
using System.IO;
using System.Data;
using System.Web;
using Net.Sgoliver.NRtfTree.Core;
using Net.Sgoliver.NRtfTree.Util;

namespace InfoAsiloStamp
{
    public static partial class DocFiscaleStamp
    {
        /// <summary>
        /// Writes the PDF to pdfFileName by parsing xmlFileName against the tag map under
        /// Stamp\DocFiscaleIcon\TagMap in the entry assembly's directory. Returns true on success
        /// and false when any step throws.
        /// </summary>
        public static bool generatePdf(string pdfFileName, string xmlFileName, string attributi, InfoNido.InfoNidoDB database)
        {
            // The page setup comes from attributi, and the same string later selects the footer.
            Document documento = StampUtils.getDocument(attributi);

            try
            {
                // FileMode.Create replaces any existing file of that name. The writer must be
                // attached before anything is parsed into the document, so that the content
                // streams into this file.
                FileStream file = new FileStream(pdfFileName, FileMode.Create);
                PdfWriter.GetInstance(documento, file);

                // The footer is assigned before XmlParser.Parse adds content. A null footer leaves
                // the document without one.
                HeaderFooter footer = StampUtils.getFooter(attributi, database);
                if (footer != null)
                {
                    documento.Footer = footer;
                }

                // The tag map translates the custom element names produced by the methods below
                // into iTextSharp elements. Its path is built by plain concatenation onto the
                // entry assembly's directory.
                XmlParser.Parse(documento, xmlFileName, Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + @"\Stamp\DocFiscaleIcon\TagMap\tagMapDocFiscale.xml");
                // The file is closed only after parsing has finished writing.
                file.Close();

                return true;
            }
            catch (Exception)
            {
                // Any failure, from opening the file to parsing, reaches the caller only as false;
                // the exception itself is dropped.
                return false;
            }
        }

        /// <summary>
        /// Maps an image given as text to its RTF picture. imageString is compared with the
        /// contents of each of the five byte-data files, and the picture file at the same index is
        /// loaded. With no match the tree comes back empty, so callers get an RtfTree either way.
        /// </summary>
        public static RtfTree getImageTree(string imageString)
        {
            RtfTree tree = new RtfTree();
            // The two arrays are parallel: files[i] holds the byte data whose picture is
            // pictFiles[i], so their order must stay in step.
            string[] files = new string[5];
            string[] pictFiles = new string[5];

            files[0] = docFiscaleFile;
            files[1] = modelloVuotoFile;
            files[2] = modelloRiempimentoFile;
            files[3] = avvisoDiPagamentoFile;
            files[4] = tabRiepilogoDocumentiFile;

            pictFiles[0] = docFiscalePictFile;
            pictFiles[1] = modelloVuotoPictFile;
            pictFiles[2] = modelloRiempimentoPictFile;
            pictFiles[3] = avvisoDiPagamentoPictFile;
            pictFiles[4] = tabRiepilogoDocumentiPictFile;

            for (int i = 0; i < files.Length; i++)
            {
                // Each file is read again on every call. The directory fields are concatenated
                // straight onto the assembly directory, so they must carry their own separators. A
                // CompareTo result of 0 counts as a match.
                if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + dirByteData + files[i])) == 0)
                {
                    // The first matching index wins, and later files are not read.
                    tree.LoadRtfText(File.ReadAllText(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + dirPict + pictFiles[i]));
                    return tree;
                }
            }

            return tree;
        }

        /// <summary>
        /// Builds the attendance table for one person: a title row with the name, the date range
        /// and the total from importoTotale, a header row, and one row per row of the report table.
        /// With complete set, the result is a standalone XML document wrapped in START; without it,
        /// a fragment to embed in a larger one. data needs a report table with data, presenza,
        /// prezzo and descrizione columns, and a dati table whose first row holds qtaPerPrezzo.
        /// </summary>
        public static string totPresenze(bool complete, DataSet data, decimal iva, string nomeCognome, DateTime dateStart, DateTime dateStop)
        {
            string retValue = "";

            if (complete)
            {
                retValue += "<?xml version=\"1.0\"?>\n";
                retValue += "<START>";
            }

            // The four column widths, 12+16+12+60, add up to 100.
            retValue += "<TABLENORMALE columns=\"4\" widths=\"12;16;12;60\" width=\"100%\" align=\"center\">";
            retValue += "<ROW>";
            // Only the date part is printed, in the current culture's short date format.
            retValue += "<CELLNORMALE colspan=\"4\" horizontalalign=\"left\"><TESTONORMALE>Totale presenze di <BOLD>" + nomeCognome + "</BOLD>" + " dal " + dateStart.Date.ToShortDateString() + " al " + dateStop.Date.ToShortDateString() + "<NEWLINE /><BOLD>Importo totale: " + importoTotale(data, iva) + "</BOLD></TESTONORMALE></CELLNORMALE>";
            retValue += "</ROW>";
            retValue += "<ROW>";
            retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE><BOLD>" + "Data" + "</BOLD></TESTONORMALE></CELLNORMALE>";
            retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE><BOLD>" + "Presenza" + "</BOLD></TESTONORMALE></CELLNORMALE>";
            retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE><BOLD>" + "Prezzo" + "</BOLD></TESTONORMALE></CELLNORMALE>";
            retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"left\"><TESTONORMALE><BOLD>" + "Descrizione" + "</BOLD></TESTONORMALE></CELLNORMALE>";
            retValue += "</ROW>";

            // Values are written through ToString as they are. An empty report table yields just
            // the title and header rows.
            foreach (DataRow row in data.Tables["report"].Rows)
            {
                retValue += "<ROW>";
                retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>" + row["data"].ToString() + "</TESTONORMALE></CELLNORMALE>";
                retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>" + row["presenza"].ToString() + "</TESTONORMALE></CELLNORMALE>";
                retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>" + row["prezzo"].ToString() + "</TESTONORMALE></CELLNORMALE>";
                // The description cell uses TESTONORMALEP instead of TESTONORMALE, so the tag map
                // can give it a different style.
                retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP>" + row["descrizione"].ToString() + "</TESTONORMALEP></CELLNORMALE>";
                retValue += "</ROW>";
            }

            retValue += "</TABLENORMALE>";

            // Closes the START root opened above, so the output stays balanced for both values of
            // complete.
            if (complete)
            {
                retValue += "</START>";
            }

            return retValue;
        }

        /// <summary>
        /// Builds the quantity table for one service. The title gives the service in quotes, the
        /// person, the date range and the total quantity, followed by a date and quantity row for
        /// each report row. The complete flag works as in totPresenze. The total quantity and its
        /// unit are read from the first row of the dati table, which must exist.
        /// </summary>
        public static string qtaServizio(bool complete, DataSet data, decimal iva, string nomeCognome, string servizio, DateTime dateStart, DateTime dateStop)
        {
            string retValue = "";

            if (complete)
            {
                retValue += "<?xml version=\"1.0\"?>\n";
                retValue += "<START>";
            }

            retValue += "<TABLENORMALE columns=\"2\" widths=\"50;50\" width=\"85%\" align=\"center\">";
            retValue += "<ROW>";
            // The amount is appended after " / " only when the dati table has a qtaPerPrezzo
            // column. For example, qtaUm 12 with umShort "kg" gives "12 kg" without that column,
            // and "12 kg / " followed by the importoTotale text with it.
            retValue += "<CELLNORMALE colspan=\"2\" horizontalalign=\"left\"><TESTONORMALE>Totale servizio \"" + servizio + "\" di <BOLD>" + nomeCognome + "</BOLD>" + " dal " + dateStart.Date.ToShortDateString() + " al " + dateStop.Date.ToShortDateString() + "<NEWLINE /><BOLD>Quantità totale: " + data.Tables["dati"].Rows[0]["qtaUm"].ToString() + " " + data.Tables["dati"].Rows[0]["umShort"].ToString() + (data.Tables["dati"].Columns.Contains("qtaPerPrezzo") ? " / " + importoTotale(data, iva) : "") + "</BOLD></TESTONORMALE></CELLNORMALE>";
            retValue += "</ROW>";
            retValue += "<ROW>";
            retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE><BOLD>Data</BOLD></TESTONORMALE></CELLNORMALE>";
            retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE><BOLD>Quantità</BOLD></TESTONORMALE></CELLNORMALE>";
            retValue += "</ROW>";

            // An empty report table leaves only the title and header rows.
            foreach (DataRow row in data.Tables["report"].Rows)
            {
                retValue += "<ROW>";
                retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>" + row["data"].ToString() + "</TESTONORMALE></CELLNORMALE>";
                retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>" + row["qta"].ToString() + "</TESTONORMALE></CELLNORMALE>";
                retValue += "</ROW>";
            }

            retValue += "</TABLENORMALE>";

            if (complete)
            {
                retValue += "</START>";
            }

            return retValue;
        }
        /// <summary>
        /// Same layout as totPresenze for top-ups: date and price of each top-up, with the service
        /// in the title when one is given.
        /// </summary>
        public static string totRicariche(bool complete, DataSet data, decimal iva, string nomeCognome, string servizio, DateTime dateStart, DateTime dateStop)
        {
            string retValue = "";

            if (complete)
            {
                retValue += "<?xml version=\"1.0\"?>\n";
                retValue += "<START>";
            }

            retValue += "<TABLENORMALE columns=\"2\" widths=\"50;50\" width=\"85%\" align=\"center\">";
            retValue += "<ROW>";
            // A null servizio drops both the quotes and the service name, leaving "Totale
            // ricariche di".
            retValue += "<CELLNORMALE colspan=\"2\" horizontalalign=\"left\"><TESTONORMALE>Totale ricariche " + (servizio != null ? "\"" + servizio + "\" " : "") + "di <BOLD>" + nomeCognome + "</BOLD>";
            // DateTime.MinValue as dateStart means no period: the whole " dal ... al ..." part is
            // left out, and dateStop is then not read.
            if (dateStart.CompareTo(DateTime.MinValue) != 0)
                retValue += " dal " + dateStart.Date.ToShortDateString() + " al " + dateStop.Date.ToShortDateString();
            // The total comes from importoTotale, so the dati table must exist here too, even
            // though the rows come from report.
            retValue += "<NEWLINE /><BOLD>Importo totale: " + importoTotale(data, iva) + "</BOLD></TESTONORMALE></CELLNORMALE>";
            retValue += "</ROW>";
            retValue += "<ROW>";
            retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE><BOLD>Data</BOLD></TESTONORMALE></CELLNORMALE>";
            retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE><BOLD>Prezzo</BOLD></TESTONORMALE></CELLNORMALE>";
            retValue += "</ROW>";

            // Each row shows only the date and price; the other columns are not read.
            foreach (DataRow row in data.Tables["report"].Rows)
            {
                retValue += "<ROW>";
                retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>" + row["data"].ToString() + "</TESTONORMALE></CELLNORMALE>";
                retValue += "<CELLNORMALE colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>" + row["prezzo"].ToString() + "</TESTONORMALE></CELLNORMALE>";
                retValue += "</ROW>";
            }

            retValue += "</TABLENORMALE>";

            if (complete)
            {
                retValue += "</START>";
            }

            return retValue;
        }

        /// <summary>
        /// The total of "qtaPerPrezzo" as the TotPresenzeServiziView window shows it: with VAT
        /// first when the rate is not zero.
        /// </summary>
        private static string importoTotale(DataSet data, decimal iva)
        {
            // The value goes through ToString and back through decimal.Parse, both under the
            // current culture. A DBNull value would give an empty string, which Parse rejects with
            // a FormatException.
            decimal prezzo = decimal.Parse(data.Tables["dati"].Rows[0]["qtaPerPrezzo"].ToString());
            string tot = InfoNido.PagamentiUtils.getTotaleIvatoString(prezzo, iva, true, false, false);
            // A non-empty getTotaleIvatoString result selects the longer form: that text, a space,
            // then the price formatted with its own set of flags.
            if (tot != "")
                return tot + " " + InfoNido.PagamentiUtils.getPrezzoString(prezzo, true, true, false, true);
            // With an empty result, only the price is formatted, using the flags chosen for this
            // case.
            return InfoNido.PagamentiUtils.getPrezzoString(prezzo, true, false, false, false);
        }
        //-------------------------------------------------------------------------------------//
        private static string metodoPagamento_v2_0(DataRow docFiscaleRow, DataSet contenutoDS, 
                                bool moduloCompleto) 
        {
            // Builds the payment-method section as a five-row cell beside a due-date cell. The
            // cell holds the method name, mapped from the metodoPag field and shown in bold, then
            // the first text of the metodoPag table, each wrapped at width 77. metodoPagamento
            // builds the same section with six rows.
            string retValue = "";
            string metodoPagStr = "";
            string testo = "";
            string metodoPagRow = "";
            string testoPaginaRow = "";

            //Dalla versione 1.2 del modello
			metodoPagRow = InfoNido.MetodiPagUtils.DBValueToString(
                docFiscaleRow["metodoPag"].ToString()); 
            // The page text is shown only when the stored method differs from the default value
            // and the metodoPag table has a row. Otherwise testoPaginaRow stays empty and only the
            // name is printed.
            if (docFiscaleRow["metodoPag"].ToString().CompareTo(
                InfoNido.MetodiPagUtils.defaultDBValue()) != 0 &&
                contenutoDS.Tables["metodoPag"].Rows.Count > 0)
            {
                testoPaginaRow = contenutoDS.Tables["metodoPag"].Rows[0]["testo"].ToString();
            }
                        
            // A leading space is added before wrapping, and the same is done for each text below.
            metodoPagStr = printText(" " + metodoPagRow, "\r\n", " ", 77);

            // Encoding comes before the line breaks become tags. User text with <, > or & is
            // escaped, while the NEWLINE elements added afterwards stay markup; swapping the two
            // steps would escape the tags as well.
            metodoPagStr = HttpUtility.HtmlEncode(metodoPagStr);
            // Each break closes and reopens BOLD around the NEWLINE, so every wrapped line of the
            // name stays bold and the elements stay balanced.
            metodoPagStr = metodoPagStr.Replace("\r\n", "</BOLD><NEWLINE /><BOLD>");
            testo = "<BOLD>" + metodoPagStr + "</BOLD><NEWLINE />";

            metodoPagStr = printText(" " + testoPaginaRow, "\r\n", " ", 77);

            metodoPagStr = HttpUtility.HtmlEncode(metodoPagStr);
            metodoPagStr = metodoPagStr.Replace("\r\n", "<NEWLINE />");
            testo = testo + metodoPagStr;
            
            // Shrinks the text until the marked-up result spans at most five rows, as counted by
            // countTextRows. Each pass drops the last character of whichever raw text is longer
            // and over 77 characters, with the name winning ties, then rebuilds testo exactly as
            // above.
            while (countTextRows(testo) > 5)
            {
				if (metodoPagRow.Length>77 && metodoPagRow.Length >= testoPaginaRow.Length)
                {
                    metodoPagRow = metodoPagRow.Substring(0, metodoPagRow.Length - 1);
                }
				else if (testoPaginaRow.Length>77 && testoPaginaRow.Length >= metodoPagRow.Length)
                {
                    testoPaginaRow = testoPaginaRow.Substring(0, testoPaginaRow.Length - 1);
                }

                metodoPagStr = printText(" " + metodoPagRow, "\r\n", " ", 77);

                metodoPagStr = HttpUtility.HtmlEncode(metodoPagStr);
                metodoPagStr = metodoPagStr.Replace("\r\n", "</BOLD><NEWLINE /><BOLD>");
                testo = "<BOLD>" + metodoPagStr + "</BOLD><NEWLINE />";

                metodoPagStr = printText(" " + testoPaginaRow, "\r\n", " ", 77);

                metodoPagStr = HttpUtility.HtmlEncode(metodoPagStr);
                metodoPagStr = metodoPagStr.Replace("\r\n", "<NEWLINE />");
                testo = testo + metodoPagStr;
            }

            // Pads to five rows; the trailing space keeps each added row from being empty.
            while (countTextRows(testo) < 5)
            {
                testo = testo + "<NEWLINE /> ";
            }

            // A due date is printed in short form after a space. A null date leaves a single
            // space, so the cell is not empty.
            string dataScad = " ";

            if (!docFiscaleRow.IsNull("dataScadenza"))
            {
                // The stored value goes through ToString and DateTime.Parse, so it is read in the
                // current culture's format.
                dataScad = dataScad + DateTime.Parse(docFiscaleRow["dataScadenza"].ToString()).ToShortDateString();
            }

            string numRic = " ";

            if (docFiscaleRow["tipo"].ToString().CompareTo("R") == 0 && !docFiscaleRow.IsNull("numero"))
            {
                numRic = numRic + docFiscaleRow["numero"].ToString();
            }

            // Two columns at 81 and 19 percent: payment text on the left, due date on the right.
            retValue = "<TABLE cellpadding=\"1.0\" columns=\"2\" widths=\"81;19\" width=\"100%\" align=\"center\">";

            // The complete form adds section titles and cells that are open towards each other.
            // The other branch keeps the same rows with blank titles and borderless cells, so the
            // contents land in the same places.
            if (moduloCompleto)
            {
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE>" + "Metodo di pagamento" + "</TESTOTITOLOSEZIONE></CELLNOBOTTOMBORDER>";
                retValue = retValue + "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE>" + "Scadenza" + "</TESTOTITOLOSEZIONE></CELLNOBOTTOMBORDER>";
                retValue = retValue + "</ROW>";
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOMETODOPAG_C>" + testo + "</TESTOMETODOPAG_C></CELLNOTOPBORDER>";
                retValue = retValue + "<CELLNOTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTODATASCADENZA_C>" + dataScad + "</TESTODATASCADENZA_C></CELLNOTOPBORDER>";
                retValue = retValue + "</ROW>";
            }
            else
            {
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE> </TESTOTITOLOSEZIONE></CELLNOBORDER>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE> </TESTOTITOLOSEZIONE></CELLNOBORDER>";
                retValue = retValue + "</ROW>";
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOMETODOPAG_C>" + testo + "</TESTOMETODOPAG_C></CELLNOBORDER>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTODATASCADENZA_C>" + dataScad + "</TESTODATASCADENZA_C></CELLNOBORDER>";
                retValue = retValue + "</ROW>";
            }

            retValue = retValue + "</TABLE>";
            return retValue;
        }

        /// <summary>
        /// Same steps as metodoPagamento_v2_0, except the text is trimmed and padded to six rows
        /// instead of five.
        /// </summary>
        private static string metodoPagamento(DataRow docFiscaleRow, DataSet contenutoDS,
                                              bool moduloCompleto)
        {
            string retValue = "";
            string metodoPagStr = "";
            string testo = "";
            string metodoPagRow = "";
            string testoPaginaRow = "";

            //Dalla versione 1.2 del modello
            metodoPagRow = InfoNido.MetodiPagUtils.DBValueToString(
                docFiscaleRow["metodoPag"].ToString());
            if (docFiscaleRow["metodoPag"].ToString().CompareTo(
                InfoNido.MetodiPagUtils.defaultDBValue()) != 0 &&
                contenutoDS.Tables["metodoPag"].Rows.Count > 0)
            {
                testoPaginaRow = contenutoDS.Tables["metodoPag"].Rows[0]["testo"].ToString();
            }

            metodoPagStr = printText(" " + metodoPagRow, "\r\n", " ", 77);

            metodoPagStr = HttpUtility.HtmlEncode(metodoPagStr);
            metodoPagStr = metodoPagStr.Replace("\r\n", "</BOLD><NEWLINE /><BOLD>");
            testo = "<BOLD>" + metodoPagStr + "</BOLD><NEWLINE />";

            metodoPagStr = printText(" " + testoPaginaRow, "\r\n", " ", 77);

            metodoPagStr = HttpUtility.HtmlEncode(metodoPagStr);
            metodoPagStr = metodoPagStr.Replace("\r\n", "<NEWLINE />");
            testo = testo + metodoPagStr;

            // The limit here is six rows; the trimming rule is the same as in
            // metodoPagamento_v2_0.
            while (countTextRows(testo) > 6)
            {
				if (metodoPagRow.Length>77 && metodoPagRow.Length >= testoPaginaRow.Length)
                {
                    metodoPagRow = metodoPagRow.Substring(0, metodoPagRow.Length - 1);
                }
				else if (testoPaginaRow.Length>77 && testoPaginaRow.Length >= metodoPagRow.Length)
                {
                    testoPaginaRow = testoPaginaRow.Substring(0, testoPaginaRow.Length - 1);
                }

                metodoPagStr = printText(" " + metodoPagRow, "\r\n", " ", 77);

                metodoPagStr = HttpUtility.HtmlEncode(metodoPagStr);
                metodoPagStr = metodoPagStr.Replace("\r\n", "</BOLD><NEWLINE /><BOLD>");
                testo = "<BOLD>" + metodoPagStr + "</BOLD><NEWLINE />";

                metodoPagStr = printText(" " + testoPaginaRow, "\r\n", " ", 77);

                metodoPagStr = HttpUtility.HtmlEncode(metodoPagStr);
                metodoPagStr = metodoPagStr.Replace("\r\n", "<NEWLINE />");
                testo = testo + metodoPagStr;
            }

            // Pads to six rows, each added row holding a space.
            while (countTextRows(testo) < 6)
            {
                testo = testo + "<NEWLINE /> ";
            }

            string dataScad = " ";

            // The due date is handled as in metodoPagamento_v2_0.
            if (!docFiscaleRow.IsNull("dataScadenza"))
            {
                dataScad = dataScad + DateTime.Parse(docFiscaleRow["dataScadenza"].ToString()).ToShortDateString();
            }

            string numRic = " ";

            if (docFiscaleRow["tipo"].ToString().CompareTo("R") == 0 && !docFiscaleRow.IsNull("numero"))
            {
                numRic = numRic + docFiscaleRow["numero"].ToString();
            }

            retValue = "<TABLE cellpadding=\"1.0\" columns=\"2\" widths=\"81;19\" width=\"100%\" align=\"center\">";

            if (moduloCompleto)
            {
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE>" + "Metodo di pagamento" + "</TESTOTITOLOSEZIONE></CELLNOBOTTOMBORDER>";
                retValue = retValue + "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE>" + "Scadenza" + "</TESTOTITOLOSEZIONE></CELLNOBOTTOMBORDER>";
                retValue = retValue + "</ROW>";
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOMETODOPAG_C>" + testo + "</TESTOMETODOPAG_C></CELLNOTOPBORDER>";
                retValue = retValue + "<CELLNOTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTODATASCADENZA_C>" + dataScad + "</TESTODATASCADENZA_C></CELLNOTOPBORDER>";
                retValue = retValue + "</ROW>";
            }
            else
            {
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE> </TESTOTITOLOSEZIONE></CELLNOBORDER>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE> </TESTOTITOLOSEZIONE></CELLNOBORDER>";
                retValue = retValue + "</ROW>";
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOMETODOPAG_C>" + testo + "</TESTOMETODOPAG_C></CELLNOBORDER>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTODATASCADENZA_C>" + dataScad + "</TESTODATASCADENZA_C></CELLNOBORDER>";
                retValue = retValue + "</ROW>";
            }

            retValue = retValue + "</TABLE>";
            return retValue;
        }

        /// <summary>
        /// Builds the bank-details section as a single full-width column. It holds the first text
        /// of the coordinateBancarie table, wrapped at width 96 and kept at exactly six rows.
        /// </summary>
        private static string coordBancarie(DataSet contenutoDS, bool moduloCompleto)
        {
            string retValue = "";
            string testo = " ";

            // With no rows, testo stays a single space, which still goes through wrapping and
            // padding and gives six blank rows.
            if (contenutoDS.Tables["coordinateBancarie"].Rows.Count > 0)
            {
                testo = contenutoDS.Tables["coordinateBancarie"].Rows[0]["testo"].ToString();
            }

            string testoStr = printText(" " + testo, "\r\n", " ", 96);

            // Each pass cuts four characters and appends "...", so the text shrinks by one
            // character per pass. For example, "abcdefghij" (10) becomes "abcdef..." (9), then
            // "abcde..." (8), because the previous ellipsis is among the characters cut.
            while (countTextNumRows(testoStr) > 6)
            {
                testo = testo.Substring(0, testo.Length - 4) + "...";
                testoStr = printText(" " + testo, "\r\n", " ", 96);
            }

            // Pads to six rows with a line break and a space per pass. The padding is added before
            // encoding, so its breaks also become NEWLINE elements.
            while (countTextNumRows(testoStr) < 6)
            {
                testoStr = testoStr + "\r\n ";
            }
            // Encoding precedes the NEWLINE replacement, so only text from the table is escaped.
            testoStr = HttpUtility.HtmlEncode(testoStr);

            testoStr = testoStr.Replace("\r\n", "<NEWLINE />");

            retValue = "<TABLE cellpadding=\"1.0\" columns=\"1\" widths=\"100\" width=\"100%\" align=\"center\">";

            // moduloCompleto chooses between the titled, bordered form and blank, borderless cells
            // of the same shape.
            if (moduloCompleto)
            {
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE>" + "Coordinate bancarie" + "</TESTOTITOLOSEZIONE></CELLNOBOTTOMBORDER>";
                retValue = retValue + "</ROW>";
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCOORDBANCARIE_C>" + testoStr + "</TESTOCOORDBANCARIE_C></CELLNOTOPBORDER>";
                retValue = retValue + "</ROW>";
            }
            else
            {
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE> </TESTOTITOLOSEZIONE></CELLNOBORDER>";
                retValue = retValue + "</ROW>";
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCOORDBANCARIE_C>" + testoStr + "</TESTOCOORDBANCARIE_C></CELLNOBORDER>";
                retValue = retValue + "</ROW>";
            }

            retValue = retValue + "</TABLE>";

            return retValue;
        }

        /// <summary>
        /// Builds the notes section beside an internal reference number. The notes come from the
        /// first row of the annotazioni table, wrapped at width 77 and kept at six rows as in
        /// coordBancarie. The contents of the reference cell depend on preferences read from
        /// database.
        /// </summary>
        private static string annotazioni_v2_0(DataRow docFiscaleRow, DataSet contenutoDS, 
            bool moduloCompleto, InfoNido.InfoNidoDB database)
        {
            string retValue = "";
            string testo = " ";

            if (contenutoDS.Tables["annotazioni"].Rows.Count > 0)
            {
                testo = contenutoDS.Tables["annotazioni"].Rows[0]["testo"].ToString();
            }

            string testoStr = printText(" " + testo, "\r\n", " ", 77);

            // Same one-character-per-pass trim with "..." as in coordBancarie.
            while (countTextNumRows(testoStr) > 6)
            {
                testo = testo.Substring(0, testo.Length - 4) + "...";
                testoStr = printText(" " + testo, "\r\n", " ", 77);
            }

            while (countTextNumRows(testoStr) < 6)
            {
                testoStr = testoStr + "\r\n ";
            }
            testoStr = HttpUtility.HtmlEncode(testoStr);

            testoStr = testoStr.Replace("\r\n", "<NEWLINE />");

			//Verifica se bisogna mettere il numero d'ordine del documento
            string numRic = " ";
            // The number is shown only for documents of type "R" with a non-null numero, and only
            // when the DfModNumRicevute_RifInt preference equals "1". In every other case the cell
            // holds a single space.
            string preferenza = InfoNido.PreferenzeUtils.getValoreText("DfModNumRicevute_RifInt", database);
			if (docFiscaleRow["tipo"].ToString().CompareTo("R") == 0 &&
               preferenza != null && 
			   preferenza.ToString().CompareTo("1") == 0 &&
               !docFiscaleRow.IsNull("numero"))
			{
                numRic = numRic + docFiscaleRow["numero"].ToString();
				// Without the code preferences, the cell holds the number after a space, neither
				// wrapped nor encoded.
				preferenza = InfoNido.PreferenzeUtils.getValoreText("DfCodRicevute_Enable", database);
				if (preferenza != null && preferenza.ToString().CompareTo("1") == 0)
                {
					preferenza = InfoNido.PreferenzeUtils.getValoreText("DfCodRicevute", database);
					if (preferenza != null)
					{
                        // The code is appended straight after the number, which already carries
                        // the leading space: numero 15 and code "/A" give " 15/A".
                        preferenza = numRic + preferenza;
                        // The combined text is wrapped at width 11 for the narrow right column.
                        numRic = printText(preferenza, "\r\n", " ", 11);

                        // Trims one character from the end per pass until at most four rows
                        // remain; the loop below then pads to exactly four.
                        while (countTextNumRows(numRic) > 4)
                        {
                            preferenza = preferenza.Substring(0, preferenza.Length - 1);
                            numRic = printText(preferenza, "\r\n", " ", 11);
                        }

                        while (countTextNumRows(numRic) < 4)
                        {
                            numRic = numRic + "\r\n ";
                        }
                        // Encoded before the breaks become NEWLINE elements, as in the other
                        // sections.
                        numRic = HttpUtility.HtmlEncode(numRic);

                        numRic = numRic.Replace("\r\n", "<NEWLINE />");
					}
                }
			}

            // Notes go in the 81 percent column and the reference number in the 19 percent one.
            retValue = "<TABLE cellpadding=\"1.0\" columns=\"2\" widths=\"81;19\" width=\"100%\" align=\"center\">";

            if (moduloCompleto)
            {
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE>" + "Annotazioni" + "</TESTOTITOLOSEZIONE></CELLNOBOTTOMBORDER>";
                retValue = retValue + "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE>" + "Num. rif. interno" + "</TESTOTITOLOSEZIONE></CELLNOBOTTOMBORDER>";
                retValue = retValue + "</ROW>";
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOANNOTAZIONI_C>" + testoStr + "</TESTOANNOTAZIONI_C></CELLNOTOPBORDER>";
                retValue = retValue + "<CELLNOTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONUMRIF_C>" + numRic + "</TESTONUMRIF_C></CELLNOTOPBORDER>";
                retValue = retValue + "</ROW>";
            }
            else
            {
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE> </TESTOTITOLOSEZIONE></CELLNOBORDER>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE> </TESTOTITOLOSEZIONE></CELLNOBORDER>";
                retValue = retValue + "</ROW>";
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOANNOTAZIONI_C>" + testoStr + "</TESTOANNOTAZIONI_C></CELLNOBORDER>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONUMRIF_C>" + numRic + "</TESTONUMRIF_C></CELLNOBORDER>";
                retValue = retValue + "</ROW>";
            }

            retValue = retValue + "</TABLE>";

            return retValue;
        }


        /// <summary>
        /// Notes section beside the reference number, built like annotazioni_v2_0 but with no
        /// preference checks. A type "R" document with a non-null numero always shows a space plus
        /// the number, unwrapped.
        /// </summary>
        private static string annotazioni_v1_2(DataRow docFiscaleRow, DataSet contenutoDS,
            bool moduloCompleto) 
        {
            string retValue = "";
            string testo = " ";

            if (contenutoDS.Tables["annotazioni"].Rows.Count > 0)
            {
                testo = contenutoDS.Tables["annotazioni"].Rows[0]["testo"].ToString();
            }

            string testoStr = printText(" " + testo, "\r\n", " ", 77);

            while (countTextNumRows(testoStr) > 6)
            {
                testo = testo.Substring(0, testo.Length - 4) + "...";
                testoStr = printText(" " + testo, "\r\n", " ", 77);
            }

            while (countTextNumRows(testoStr) < 6)
            {
                testoStr = testoStr + "\r\n ";
            }
            testoStr = HttpUtility.HtmlEncode(testoStr);

            testoStr = testoStr.Replace("\r\n", "<NEWLINE />");

            string numRic = " ";

            // Any other type, or a null numero, leaves the reference cell as a single space.
            if (docFiscaleRow["tipo"].ToString().CompareTo("R") == 0 && !docFiscaleRow.IsNull("numero"))
            {
                numRic = numRic + docFiscaleRow["numero"].ToString();
            }


            retValue = "<TABLE cellpadding=\"1.0\" columns=\"2\" widths=\"81;19\" width=\"100%\" align=\"center\">";

            if (moduloCompleto)
            {
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE>" + "Annotazioni" + "</TESTOTITOLOSEZIONE></CELLNOBOTTOMBORDER>";
				retValue = retValue + "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE>" + "Num. rif. interno" + "</TESTOTITOLOSEZIONE></CELLNOBOTTOMBORDER>";
                retValue = retValue + "</ROW>";
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOANNOTAZIONI_C>" + testoStr + "</TESTOANNOTAZIONI_C></CELLNOTOPBORDER>";
                retValue = retValue + "<CELLNOTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONUMRIF_C>" + numRic + "</TESTONUMRIF_C></CELLNOTOPBORDER>";
                retValue = retValue + "</ROW>";
            }
            else
            {
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE> </TESTOTITOLOSEZIONE></CELLNOBORDER>";
				retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE> </TESTOTITOLOSEZIONE></CELLNOBORDER>";
                retValue = retValue + "</ROW>";
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOANNOTAZIONI_C>" + testoStr + "</TESTOANNOTAZIONI_C></CELLNOBORDER>";
				retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONUMRIF_C>" + numRic + "</TESTONUMRIF_C></CELLNOBORDER>";
                retValue = retValue + "</ROW>";
            }

            retValue = retValue + "</TABLE>";
            return retValue;
        }

        /// <summary>
        /// Notes section in a single full-width column, wrapped at width 96 and kept at six rows
        /// like coordBancarie, with no reference number.
        /// </summary>
        private static string annotazioni_v1_1(DataSet contenutoDS, bool moduloCompleto)
        {
            string retValue = "";
            string testo = " ";

            if (contenutoDS.Tables["annotazioni"].Rows.Count > 0)
            {
                testo = contenutoDS.Tables["annotazioni"].Rows[0]["testo"].ToString();
            }

            string testoStr = printText(" " + testo, "\r\n", " ", 96);

            while (countTextNumRows(testoStr) > 6)
            {
                testo = testo.Substring(0, testo.Length - 4) + "...";
                testoStr = printText(" " + testo, "\r\n", " ", 96);
            }

            while (countTextNumRows(testoStr) < 6)
            {
                testoStr = testoStr + "\r\n ";
            }
            testoStr = HttpUtility.HtmlEncode(testoStr);

            testoStr = testoStr.Replace("\r\n", "<NEWLINE />");

            retValue = "<TABLE cellpadding=\"1.0\" columns=\"1\" widths=\"100\" width=\"100%\" align=\"center\">";

            if (moduloCompleto)
            {
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE>" + "Annotazioni" + "</TESTOTITOLOSEZIONE></CELLNOBOTTOMBORDER>";
                retValue = retValue + "</ROW>";
                retValue = retValue + "<ROW>";
                // The notes go in the TESTOCOORDBANCARIE_C element, the same one coordBancarie
                // uses, so both get whatever style the tag map assigns to it.
                retValue = retValue + "<CELLNOTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCOORDBANCARIE_C>" + testoStr + "</TESTOCOORDBANCARIE_C></CELLNOTOPBORDER>";
                retValue = retValue + "</ROW>";
            }
            else
            {
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE> </TESTOTITOLOSEZIONE></CELLNOBORDER>";
                retValue = retValue + "</ROW>";
                retValue = retValue + "<ROW>";
                retValue = retValue + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCOORDBANCARIE_C>" + testoStr + "</TESTOCOORDBANCARIE_C></CELLNOBORDER>";
                retValue = retValue + "</ROW>";
            }

            retValue = retValue + "</TABLE>";

            return retValue;
        }

        /// <summary>
        /// Builds the closing text from the first row of the testoFineFattura table: wrapped at
        /// width 108, trimmed with "..." and padded to exactly four rows, encoded, and placed after
        /// one blank line. No table is emitted, so the result is inline content for its caller to
        /// place.
        /// </summary>
        private static string testoFineFattura(DataSet contenutoDS)
        {
            string retValue = "";
            string testo = " ";

            if (contenutoDS.Tables["testoFineFattura"].Rows.Count > 0)
            {
                testo = contenutoDS.Tables["testoFineFattura"].Rows[0]["testo"].ToString();
            }

            string testoStr = printText(" " + testo, "\r\n", " ", 108);

            // The limit here is four rows, not the six used by the table sections.
            while (countTextNumRows(testoStr) > 4)
            {
                testo = testo.Substring(0, testo.Length - 4) + "...";
                testoStr = printText(" " + testo, "\r\n", " ", 108);
            }

            while (countTextNumRows(testoStr) < 4)
            {
                testoStr = testoStr + "\r\n ";
            }
            testoStr = HttpUtility.HtmlEncode(testoStr);

            testoStr = testoStr.Replace("\r\n", "<NEWLINE />");

            // TESTORIGAVUOTA_C holding a space, followed by a NEWLINE, puts one empty line above
            // the closing text.
            retValue = retValue + "<TESTORIGAVUOTA_C> </TESTORIGAVUOTA_C><NEWLINE />";
            retValue = retValue + "<TESTOFINEFATTURA_C>" + testoStr + "</TESTOFINEFATTURA_C>";

            return retValue;
        }
    }
}
