/*
 * Builds the markup for the top of a fiscal document print: a header table and a client table. The
 * header holds a logo or heading image, a text block and a right-hand cell with the document
 * number, date and page. The client table has one or two nine-line columns of customer, company
 * and bank data. intestazioneCompleta and datiCliente read preferences and database rows, wrap
 * each field with printText (which asks aCapoIndex where to break a line) and measure the result
 * with countTextRows. A client block longer than nine lines has its longest field cut one
 * character at a time and is rebuilt until it fits; shorter blocks are padded with NEWLINE tags to
 * nine lines. Data are HTML-encoded before the formatting tags are inserted, and images are saved
 * to temporary files and referenced by file URI.
 */
using System;
using System.Data;
using System.Web;
using System.IO;
using System.Drawing;
using System.Reflection;
using MySql.Data.MySqlClient;
using InfoNido;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Diagnostics.Eventing.Reader;
using Image = System.Drawing.Image;

namespace InfoAsiloStamp {
    /// <summary>
    ///  Classe con la statica di stampa delle stampe non direttamente collegate ad una cartella.
    /// </summary>
    public static partial class DocFiscaleStamp {
        #region Metodi Statici Privati

        /// <summary>
        /// Restituisce la stringa di testo riguardante l'intestazione del documento
        /// </summary> 
        /// <param name="docFiscaleRow">Riga del documento fiscale</param>
        /// <param name="database">Database</param>
        /// <returns> Testo riguardante l'intestazione </returns>
        private static string intestazioneCompleta(DataRow docFiscaleRow, int pag, int totPag, Boolean avvisoPagamento, InfoNidoDB database) {
            // Builds a one-row table whose cell count depends on the branch. The auto-image layout
            // gives image, spacer and module cell; the logo layout gives logo, text and module
            // cell; without a logo there are only the text and module cells. Each count matches
            // the columns attribute of the TABLE tag opened in that branch. The module cell, added
            // last, holds the module image and the number, date and page lines.
            string intestazioneCompletaStr = "";
            // The variable is reused below for other preferences, so its value here only chooses
            // the layout. Only the exact text "1" selects the auto-image layout; null or any other
            // value falls to the logo layout.
            string printIntestazione_AutoImg = PreferenzeUtils.getValoreText("DfIntestazione_AutoImg", database);
            if (printIntestazione_AutoImg != null && printIntestazione_AutoImg.ToString().CompareTo("1") == 0) {
                intestazioneCompletaStr = intestazioneCompletaStr +
                                    "<TABLE cellpadding=\"1.0\" columns=\"3\" widths=\"58;2;40\" width=\"100%\" align=\"center\">" +
                                    "<ROW>" +
                                    "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\">";
                // The image is written to a temporary jpg so the markup can point to it by file
                // URI; the tag itself carries no image data.
                string path = TempFilesUtils.getTempFile("logoAsilo", "jpg");
                // The image is looked up from the first ID of the static
                // InfoAsiloComponents.RagSocialiSelectionBox.itemAttuale, not from anything in
                // docFiscaleRow.
                Image imgInt = RagSocialiUtils.getDfIntestazImg(InfoAsiloComponents.RagSocialiSelectionBox.itemAttuale.ID[0], database);
                string tagImg = "";
                // With no image the first cell stays empty but is still closed below, so the table
                // keeps its three cells.
                if (imgInt != null) {
                    imgInt.Save(path);
                    int imgHorizontalSize = imgInt.Size.Width;
                    int imgVerticalSize = imgInt.Size.Height;
                    int immHorizontalMax = 300;
                    int immVerticalMax = 110;
                    // Fits the image into 300 by 110 in two steps, width first, then height on the
                    // already scaled size, keeping the aspect ratio. Example: 600x200 gives fact
                    // 0.5 and 300x100, and 100 is under 110 so it stays; 200x400 skips the width
                    // step, gets fact 0.275 and becomes 55x110.
                    if (imgHorizontalSize > immHorizontalMax) {
                        float fact = ((float)immHorizontalMax) / ((float)imgHorizontalSize);
                        // The int cast truncates, so scaled sizes always round down.
                        imgHorizontalSize = (int)(imgHorizontalSize * fact);
                        imgVerticalSize = (int)(imgVerticalSize * fact);
                    }
                    if (imgVerticalSize > immVerticalMax) {
                        float fact = ((float)immVerticalMax) / ((float)imgVerticalSize);
                        imgHorizontalSize = (int)(imgHorizontalSize * fact);
                        imgVerticalSize = (int)(imgVerticalSize * fact);
                    }
                    // AbsoluteUri turns the local temporary path into a file URI, with characters
                    // such as spaces percent-escaped.
                    tagImg = "<image url=\"" + new Uri(path).AbsoluteUri + "\"" + " plainwidth=\"" + imgHorizontalSize.ToString() + "\"" + " plainheight=\"" + imgVerticalSize.ToString() + "\"/>";
                }
                // The middle cell prints no text but holds ten empty lines, so in this layout the
                // header row is at least that tall whatever the image size.
                intestazioneCompletaStr = intestazioneCompletaStr + tagImg + "</CELLNOBORDER>" +
                    "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\">" +
                    "<TESTODATIASILO_C> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> " +
                    "</TESTODATIASILO_C>" +
                    "</CELLNOBORDER>";
            }else {
                // In this layout the TABLE tag is opened only after the logo is checked, because
                // the column count (three or two) depends on whether a logo exists.
                string path = TempFilesUtils.getTempFile("logoAsilo", "jpg");
                Image imgConsorzio = RagSocialiUtils.getLogo(database);
                string tagImg = "";
                if (imgConsorzio != null) {
                    intestazioneCompletaStr = intestazioneCompletaStr +
                                    "<TABLE cellpadding=\"1.0\" columns=\"3\" widths=\"15;45;40\" width=\"100%\" align=\"center\">" +
                                    "<ROW>" +
                                    "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\">";
                    imgConsorzio.Save(path);
                    int imgHorizontalSize = imgConsorzio.Size.Width;
                    int imgVerticalSize = imgConsorzio.Size.Height;
                    // Scales the logo's longer side down to 65 and the other side in proportion;
                    // smaller logos are not enlarged. Example: 130x65 gives fact 0.5 and 65x32,
                    // the 32.5 truncated by the cast.
                    int immMax = 65;
                    if (imgHorizontalSize > immMax || imgVerticalSize > immMax) {
                        float fact;
                        if (imgHorizontalSize > imgVerticalSize) {
                            fact = ((float)immMax) / ((float)imgHorizontalSize);
                        }
                        else {
                            fact = ((float)immMax) / ((float)imgVerticalSize);
                        }
                        imgHorizontalSize = (int)(imgHorizontalSize * fact);
                        imgVerticalSize = (int)(imgVerticalSize * fact);
                    }
                    tagImg = "<image url=\"" + new Uri(path).AbsoluteUri + "\"" + " plainwidth=\"" + imgHorizontalSize.ToString() + "\"" + " plainheight=\"" + imgVerticalSize.ToString() + "\"/>";
                    intestazioneCompletaStr = intestazioneCompletaStr + tagImg + "</CELLNOBORDER>";
                } else {
                    // Without a logo the table has two columns, 60 and 40, and no logo cell is
                    // written, so the text cell below becomes the first cell.
                    intestazioneCompletaStr = intestazioneCompletaStr +
                                    "<TABLE cellpadding=\"1.0\" columns=\"2\" widths=\"60;40\" width=\"100%\" align=\"center\">" +
                                    "<ROW>";
                }
                // The text of this cell comes from intestazioneAsilo and is inserted exactly as
                // returned, with no encoding applied here.
                intestazioneCompletaStr = intestazioneCompletaStr +
                    "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\">" +
                   "<TESTODATIASILO_C>" + intestazioneAsilo(database);
                intestazioneCompletaStr = intestazioneCompletaStr +
                    "</TESTODATIASILO_C>" +
                    "</CELLNOBORDER>";
            }
            // A separate temporary file, requested under its own prefix, receives the module
            // image.
            string modPath = TempFilesUtils.getTempFile("intestazioneModFattura", "jpg");
            Image newImgInt;
            // The module image is loaded from Stamp/DocFiscaleIcon/Utils under the entry
            // assembly's folder: one file for type "F", another for every other type.
            // Image.FromFile throws if the file is missing or is not a readable image.
            if (docFiscaleRow["tipo"].ToString().CompareTo("F") == 0) {
                newImgInt = Image.FromFile(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Stamp", "DocFiscaleIcon", "Utils", "rf-xf.iau"));
            }
            else {
                newImgInt = Image.FromFile(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Stamp", "DocFiscaleIcon", "Utils", "rf-xr.iau"));
            }
            string newTagImg = "";
            if (newImgInt != null) {
                newImgInt.Save(modPath);
                int imgHorizontalSize = newImgInt.Size.Width;
                int imgVerticalSize = newImgInt.Size.Height;
                // Uses the same longest-side fit as the logo, but with a limit of 200: a 400x300
                // image gets fact 0.5 and becomes 200x150.
                int immMax = 200;
                if (imgHorizontalSize > immMax || imgVerticalSize > immMax) {
                    float fact;
                    if (imgHorizontalSize > imgVerticalSize) {
                        fact = ((float)immMax) / ((float)imgHorizontalSize);
                    }
                    else {
                        fact = ((float)immMax) / ((float)imgVerticalSize);
                    }
                    imgHorizontalSize = (int)(imgHorizontalSize * fact);
                    imgVerticalSize = (int)(imgVerticalSize * fact);
                }
                newTagImg = "<image url=\"" + new Uri(modPath).AbsoluteUri + "\"" + " plainwidth=\"" + imgHorizontalSize.ToString() + "\"" + " plainheight=\"" + imgVerticalSize.ToString() + "\"/>";
            }
            // n_esMod becomes true only when a number is to be printed, and dfModNum_Contatore
            // then holds that number; otherwise the header uses the unnumbered form below.
            Boolean n_esMod = false;
            String dfModNum_Contatore = "";

            // A type "F" document with a non-null numero always shows it. The DfCodFatture text is
            // appended only when DfCodFatture_Enable is exactly "1".
            if (docFiscaleRow["tipo"].ToString().CompareTo("F") == 0 && !docFiscaleRow.IsNull("numero")) {
                n_esMod = true;
                dfModNum_Contatore = docFiscaleRow["numero"].ToString();
                printIntestazione_AutoImg = PreferenzeUtils.getValoreText("DfCodFatture_Enable", database);
                if (printIntestazione_AutoImg != null && printIntestazione_AutoImg.ToString().CompareTo("1") == 0) {
                    printIntestazione_AutoImg = PreferenzeUtils.getValoreText("DfCodFatture", database);
                    if (printIntestazione_AutoImg != null) {
                        dfModNum_Contatore = dfModNum_Contatore + printIntestazione_AutoImg;
                    }
                }
                // Pads or cuts the number to exactly 15 characters before encoding. Example:
                // numero "12" with suffix "/A" becomes "12/A" plus eleven spaces. Characters such
                // as & grow when encoded, so the printed string can then exceed 15 characters.
                dfModNum_Contatore = HttpUtility.HtmlEncode(dfModNum_Contatore.PadRight(15).Substring(0, 15));
            }
            // The preference is read for every document, but it only matters for type "R". The two
            // checks test different type values, so at most one of them sets the number.
            printIntestazione_AutoImg = PreferenzeUtils.getValoreText("DfModNumRicevute_RifInt", database);
            // A type "R" document shows its numero only when DfModNumRicevute_RifInt is exactly
            // "0"; with null or any other value n_esMod stays false for it.
            if (docFiscaleRow["tipo"].ToString().CompareTo("R") == 0 && printIntestazione_AutoImg != null && printIntestazione_AutoImg.ToString().CompareTo("0") == 0 && !docFiscaleRow.IsNull("numero")) {
                n_esMod = true;
                dfModNum_Contatore = docFiscaleRow["numero"].ToString();
                printIntestazione_AutoImg = PreferenzeUtils.getValoreText("DfCodRicevute_Enable", database);
                if (printIntestazione_AutoImg != null && printIntestazione_AutoImg.ToString().CompareTo("1") == 0) {
                    printIntestazione_AutoImg = PreferenzeUtils.getValoreText("DfCodRicevute", database);
                    if (printIntestazione_AutoImg != null) {
                        dfModNum_Contatore = dfModNum_Contatore + printIntestazione_AutoImg;
                    }
                }
                dfModNum_Contatore = HttpUtility.HtmlEncode(dfModNum_Contatore.PadRight(15).Substring(0, 15));
            }
            String data = "";
            // The stored date is parsed from its string form and printed in the current culture's
            // short date format. A NULL data value becomes an empty string, and DateTime.Parse
            // throws on it.
            data = DateTime.Parse(docFiscaleRow["data"].ToString()).ToShortDateString();
            String pagina = "";
            // Page 2 of 3 becomes "2/3", padded to "2/3  ". PadRight only pads to five characters
            // and never cuts, so "10/12" fills them exactly and longer values stay longer.
            pagina = pag.ToString() + "/" + totPag.ToString();
            pagina = pagina.PadRight(5);
            String intestazioneModuloStr = "";

            // In the normal layout the module image comes first, and the text starts with an empty
            // line below it.
            if (!avvisoPagamento) {//Stampa delle colonne data e pagina
                if (n_esMod) {
                    intestazioneModuloStr = intestazioneModuloStr + "<TESTOMODULOINTESTAZIONE><NEWLINE />N. attribuito  </TESTOMODULOINTESTAZIONE><TESTOINTESTAZIONECOMPLETA_C>" + 
                        dfModNum_Contatore + "</TESTOINTESTAZIONECOMPLETA_C>" + 
                        "<NEWLINE /><TESTOMODULOINTESTAZIONE>Data </TESTOMODULOINTESTAZIONE><TESTOINTESTAZIONECOMPLETA_C>" + 
                        data + " </TESTOINTESTAZIONECOMPLETA_C>" + 
                        "<TESTOMODULOINTESTAZIONE> pag. </TESTOMODULOINTESTAZIONE><TESTOINTESTAZIONECOMPLETA_C>" + 
                        pagina + "</TESTOINTESTAZIONECOMPLETA_C><NEWLINE />";
                }
                else {
                    // Without a number, the line shows fifteen underscores, the same width as the
                    // padded number.
                    intestazioneModuloStr = intestazioneModuloStr + "<TESTOMODULOINTESTAZIONE><NEWLINE />N. attribuito  </TESTOMODULOINTESTAZIONE><TESTOINTESTAZIONEVUOTA_C>_______________</TESTOINTESTAZIONEVUOTA_C>" + 
                        "<NEWLINE /><TESTOMODULOINTESTAZIONE>Data </TESTOMODULOINTESTAZIONE><TESTOINTESTAZIONECOMPLETA_C>" +
                        data + " </TESTOINTESTAZIONECOMPLETA_C>" + 
                        "<TESTOMODULOINTESTAZIONE> pag. </TESTOMODULOINTESTAZIONE><TESTOINTESTAZIONECOMPLETA_C>" + 
                        pagina + "</TESTOINTESTAZIONECOMPLETA_C><NEWLINE />";
                }
                // The right-aligned module cell is the last cell of the row in every layout above.
                intestazioneCompletaStr = intestazioneCompletaStr + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">" + newTagImg + intestazioneModuloStr + "</CELLNOBORDER>";
            }
            else {
                // For a payment notice the cell has no module image and no leading empty line. An
                // unnumbered notice drops the "N. attribuito" line altogether and keeps only date
                // and page.
                if (n_esMod) {
                    intestazioneModuloStr = intestazioneModuloStr + "<TESTOMODULOINTESTAZIONE>N. attribuito  </TESTOMODULOINTESTAZIONE><TESTOINTESTAZIONECOMPLETA_C>" + 
                        dfModNum_Contatore + "</TESTOINTESTAZIONECOMPLETA_C>" + 
                        "<NEWLINE /><TESTOMODULOINTESTAZIONE>Data </TESTOMODULOINTESTAZIONE><TESTOINTESTAZIONECOMPLETA_C>" + 
                        data + " </TESTOINTESTAZIONECOMPLETA_C>" + 
                        "<TESTOMODULOINTESTAZIONE> pag. </TESTOMODULOINTESTAZIONE><TESTOINTESTAZIONECOMPLETA_C>" + 
                        pagina + "</TESTOINTESTAZIONECOMPLETA_C><NEWLINE />";
                }
                else {
                    intestazioneModuloStr = intestazioneModuloStr + "<TESTOMODULOINTESTAZIONE>Data </TESTOMODULOINTESTAZIONE><TESTOINTESTAZIONECOMPLETA_C>" + 
                        data + " </TESTOINTESTAZIONECOMPLETA_C>" + 
                        "<TESTOMODULOINTESTAZIONE> pag. </TESTOMODULOINTESTAZIONE><TESTOINTESTAZIONECOMPLETA_C>" + 
                        pagina + "</TESTOINTESTAZIONECOMPLETA_C><NEWLINE />";
                }
                intestazioneCompletaStr = intestazioneCompletaStr + "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\">" + intestazioneModuloStr + "</CELLNOBORDER>";
            }
            // Every branch above leaves exactly one row and one table open; both are closed here.
            intestazioneCompletaStr = intestazioneCompletaStr + "</ROW>";
            intestazioneCompletaStr = intestazioneCompletaStr + "</TABLE>";
            return intestazioneCompletaStr;
        }

        /// <summary>
        /// Restituisce i dati del cliente per la parte intestazione
        /// </summary> 
        /// <param name="docFiscaleRow">Riga del documento fiscale</param>
        /// <param name="moduloCompleto">Se lo stampato che si sta stampando &#232; nella forma estesa</param>
        /// <param name="database">Database</param>
        /// <returns> Testo riguardante i dati del cliente </returns>
        private static string datiCliente(DataRow docFiscaleRow, Boolean moduloCompleto, InfoNidoDB database) {
            // Fills two column strings. dati_ad1, the left column, comes from fattura1ID and then
            // clienteID; dati_ad2, the right column, comes from fattura2ID and then the bank data
            // of clienteID. Because the clienteID blocks run later, a company replaces the first
            // adult on the left and its bank data replace the second adult on the right. The final
            // table has two columns when clienteID or fattura2ID is set, otherwise one.
            InfoNidoResult query;
            MySqlCommand command;
            string testDaStampare = "";
            String dati_ad1 = "";
            String dati_ad2 = "";
            string test = "";
            int numberChar;
            // fattura1ID refers to a row of adulti; Rows[0] expects that row to exist and throws
            // on an empty result.
            if (!docFiscaleRow.IsNull("fattura1ID"))
            {
                command = new MySqlCommand("SELECT * FROM adulti WHERE ID=?clienteID");
                command.Parameters.AddWithValue("?clienteID", docFiscaleRow["fattura1ID"].ToString());
                query = database.getResult(command);
                DataRow cliente = query.dataTable.Rows[0];
                string clienteAdulto = cliente["cognome"].ToString() + " " + cliente["nome"].ToString();
                string indirizzo = cliente["indirizzo"].ToString();
                // The city line is built even from empty parts: empty cap, city and province leave
                // just the separators.
                string cittaProv = cliente["cap"].ToString() + " " + cliente["citta"].ToString() + " - " + cliente["prov"].ToString();
                // The home phone is preferred, then the mobile; "---" is printed when both are
                // NULL or empty.
                string telefono = "---";
                if (!cliente.IsNull("telCasa") && cliente["telCasa"].ToString().Length > 0)
                {
                    telefono = cliente["telCasa"].ToString();
                }
                else if (!cliente.IsNull("cellulare") && cliente["cellulare"].ToString().Length > 0)
                {
                    telefono = cliente["cellulare"].ToString();
                }
                string codFiscale = "---";
                if (!cliente.IsNull("codFiscale") && cliente["codFiscale"].ToString().Length > 0)
                {
                    codFiscale = cliente["codFiscale"].ToString();
                }
                // With a second adult the two blocks share the width, so each wraps at 46
                // characters; a single block wraps at 92.
                if (!docFiscaleRow.IsNull("fattura2ID")) {
                    numberChar = 46;
                }
                else {
                    numberChar = 92;
                }
                // Each label is padded to twelve characters and each wrapped continuation line
                // starts with twelve spaces, so all values start in the same column.
                test = printText(" Nome       " + clienteAdulto, "\r\n", "            ", numberChar);
                // Encoding happens before the BOLD and NEWLINE tags are added, so the tags stay
                // intact while characters from the data are escaped.
                test = HttpUtility.HtmlEncode(test);
                // Bold opens right after the label. Each line break inside the wrapped name closes
                // and reopens it, so every line of the name is bold while the label is not.
                test = test.Replace(" Nome       ", " Nome       <BOLD>");
                test = test.Replace("\r\n", "</BOLD><NEWLINE /><BOLD>");
                test = test + "</BOLD><NEWLINE />";
                testDaStampare = test;
                // The other lines are joined with CRLF and turned into NEWLINE tags only after
                // encoding, because countTextRows counts NEWLINE tags, not CRLF.
                test = printText(" Indirizzo  " + indirizzo, "\r\n", "            ", numberChar) + "\r\n";
                test = test + printText("            " + cittaProv, "\r\n", "            ", numberChar) + "\r\n";
                test = test + printText(" N.Tel.     " + telefono, "\r\n", "            ", numberChar) + "\r\n";
                test = test + printText(" C.f.       " + codFiscale, "\r\n", "            ", numberChar);
                test = HttpUtility.HtmlEncode(test);
                test = test.Replace("\r\n", "<NEWLINE />");
                testDaStampare = testDaStampare + test;
                // A typical block is five lines: name, address, city, phone and code. Each pass
                // cuts one character from the name if it is over 46 and not shorter than the
                // address and city line. Otherwise it cuts the address under the same test,
                // otherwise the city line, and then rebuilds the whole block. Phone and fiscal
                // code are never shortened.
                while (countTextRows(testDaStampare) > 9)
                {
                    if (clienteAdulto.Length > 46 && clienteAdulto.Length >= indirizzo.Length && clienteAdulto.Length >= cittaProv.Length)
                    {
                        clienteAdulto = clienteAdulto.Substring(0, clienteAdulto.Length - 1);
                    }else if (indirizzo.Length > 46 && indirizzo.Length >= clienteAdulto.Length && indirizzo.Length >= cittaProv.Length)
                    {
                        indirizzo = indirizzo.Substring(0, indirizzo.Length - 1);
                    }
                    else
                    {
                        cittaProv = cittaProv.Substring(0, cittaProv.Length - 1);
                    }
                    test = printText(" Nome       " + clienteAdulto, "\r\n", "            ", numberChar);
                    test = HttpUtility.HtmlEncode(test);
                    test = test.Replace(" Nome       ", " Nome       <BOLD>");
                    test = test.Replace("\r\n", "</BOLD><NEWLINE /><BOLD>");
                    test = test + "</BOLD><NEWLINE />";
                    testDaStampare = test;
                    test = printText(" Indirizzo  " + indirizzo, "\r\n", "            ", numberChar) + "\r\n";
                    test = test + printText("            " + cittaProv, "\r\n", "            ", numberChar) + "\r\n";
                    test = test + printText(" N.Tel.     " + telefono, "\r\n", "            ", numberChar) + "\r\n";
                    test = test + printText(" C.f.       " + codFiscale, "\r\n", "            ", numberChar);
                    test = HttpUtility.HtmlEncode(test);
                    test = test.Replace("\r\n", "<NEWLINE />");
                    testDaStampare = testDaStampare + test;
                }
                // Pads to exactly nine lines: a five-line block gets four more NEWLINE tags, so
                // every client block has the same height.
                while (countTextRows(testDaStampare) < 9)
                {
                    testDaStampare += "<NEWLINE /> ";
                }
                dati_ad1 = testDaStampare;
            }
            if (!docFiscaleRow.IsNull("clienteID"))
            {
                // The company record comes from clientiFornitori; as with the adults, Rows[0]
                // requires a matching row.
                command = new MySqlCommand("SELECT * FROM clientiFornitori WHERE ID=?clienteID");
                command.Parameters.AddWithValue("?clienteID", docFiscaleRow["clienteID"].ToString());
                query = database.getResult(command);
                DataRow clienteDitta = query.dataTable.Rows[0];
                string clienteNome;
                // The company name is used when ragioneSociale is not NULL, even if it is empty;
                // otherwise surname and name are printed.
                if (!clienteDitta.IsNull("ragioneSociale"))
                {
                    clienteNome = clienteDitta["ragioneSociale"].ToString();
                }
                else
                {
                    clienteNome = clienteDitta["cognome"].ToString() + " " + clienteDitta["nome"].ToString();
                }
                String indirizzoDitta = clienteDitta["indirizzo"].ToString();
                String cittaProvDitta = clienteDitta["cap"].ToString() + " " + clienteDitta["citta"].ToString() + " - " + clienteDitta["prov"].ToString();
                // Builds "phone / fax" with "---" for each missing part; the phone is telDitta,
                // else cellulare. Example: no telDitta, cellulare C and fax F give "C / F";
                // nothing set gives "--- / ---".
                string telefonoFax2 = "";
                if (!clienteDitta.IsNull("telDitta") && clienteDitta["telDitta"].ToString().Length > 0)
                {
                    if (!clienteDitta.IsNull("faxDitta") && clienteDitta["faxDitta"].ToString().Length > 0)
                    {
                        telefonoFax2 = clienteDitta["telDitta"].ToString() + " / " + clienteDitta["faxDitta"].ToString();
                    }
                    else
                    {
                        telefonoFax2 = clienteDitta["telDitta"].ToString() + " / ---";
                    }
                }
                else if (!clienteDitta.IsNull("cellulare") && clienteDitta["cellulare"].ToString().Length > 0)
                {
                    if (!clienteDitta.IsNull("faxDitta") && clienteDitta["faxDitta"].ToString().Length > 0)
                    {
                        telefonoFax2 = clienteDitta["cellulare"].ToString() + " / " + clienteDitta["faxDitta"].ToString();
                    }
                    else
                    {
                        telefonoFax2 = clienteDitta["cellulare"].ToString() + " / ---";
                    }
                }
                else if (!clienteDitta.IsNull("faxDitta") && clienteDitta["faxDitta"].ToString().Length > 0)
                {
                    telefonoFax2 = "--- / " + clienteDitta["faxDitta"].ToString();
                }
                else
                {
                    telefonoFax2 = "--- / ---";
                }
                // Uses the same pattern for codFiscale and partitaIva: only codFiscale set gives
                // "codFiscale / ---", neither set gives "--- / ---".
                string codFiscPiva = "";
                if (!clienteDitta.IsNull("codFiscale") && clienteDitta["codFiscale"].ToString().Length > 0)
                {
                    if (!clienteDitta.IsNull("partitaIva") && clienteDitta["partitaIva"].ToString().Length > 0)
                    {
                        codFiscPiva = clienteDitta["codFiscale"].ToString() + " / " + clienteDitta["partitaIva"].ToString();
                    }
                    else
                    {
                        codFiscPiva = clienteDitta["codFiscale"].ToString() + " / ---";
                    }
                }
                else if (!clienteDitta.IsNull("partitaIva") && clienteDitta["partitaIva"].ToString().Length > 0)
                {
                    codFiscPiva = "--- / " + clienteDitta["partitaIva"].ToString();
                }
                else
                {
                    codFiscPiva = "--- / ---";
                }

                // The company block always wraps at 46 characters, because a second column is
                // always printed when clienteID is set.
                numberChar = 46;
                testDaStampare = "";
                test = printText(" Nome       " + clienteNome, "\r\n", "            ", numberChar);
                test = HttpUtility.HtmlEncode(test);
                test = test.Replace(" Nome       ", " Nome       <BOLD>");
                test = test.Replace("\r\n", "</BOLD><NEWLINE /><BOLD>");
                test = test + "</BOLD><NEWLINE />";
                testDaStampare = test;
                test = printText(" Indirizzo  " + indirizzoDitta, "\r\n", "            ", numberChar) + "\r\n";
                test = test + printText("            " + cittaProvDitta, "\r\n", "            ", numberChar) + "\r\n";
                test = test + printText(" N.Tel./Fax " + telefonoFax2, "\r\n", "            ", numberChar) + "\r\n";
                test = test + printText(" C.f./P.Iva " + codFiscPiva, "\r\n", "            ", numberChar);
                test = HttpUtility.HtmlEncode(test);
                test = test.Replace("\r\n", "<NEWLINE />");
                testDaStampare = testDaStampare + test;
                // Applies the same one-character trimming as the adult block, to the company name,
                // address and city line.
                while (countTextRows(testDaStampare) > 9)
                {
                    if (clienteNome.Length > 46 && clienteNome.Length >= indirizzoDitta.Length && clienteNome.Length >= cittaProvDitta.Length)
                    {
                        clienteNome = clienteNome.Substring(0, clienteNome.Length - 1);
                    }
                    else if (indirizzoDitta.Length > 46 && indirizzoDitta.Length >= clienteNome.Length && indirizzoDitta.Length >= cittaProvDitta.Length)
                    {
                        indirizzoDitta = indirizzoDitta.Substring(0, indirizzoDitta.Length - 1);
                    }
                    else
                    {
                        cittaProvDitta = cittaProvDitta.Substring(0, cittaProvDitta.Length - 1);
                    }
                    test = printText(" Nome       " + clienteNome, "\r\n", "            ", numberChar);
                    test = HttpUtility.HtmlEncode(test);
                    test = test.Replace(" Nome       ", " Nome       <BOLD>");
                    test = test.Replace("\r\n", "</BOLD><NEWLINE /><BOLD>");
                    test = test + "</BOLD><NEWLINE />";
                    testDaStampare = test;
                    test = printText(" Indirizzo  " + indirizzoDitta, "\r\n", "            ", numberChar) + "\r\n";
                    test = test + printText("            " + cittaProvDitta, "\r\n", "            ", numberChar) + "\r\n";
                    test = test + printText(" N.Tel.     " + telefonoFax2, "\r\n", "            ", numberChar) + "\r\n";
                    test = test + printText(" C.f.       " + codFiscPiva, "\r\n", "            ", numberChar);
                    test = HttpUtility.HtmlEncode(test);
                    test = test.Replace("\r\n", "<NEWLINE />");
                    testDaStampare = testDaStampare + test;
                }
                while (countTextRows(testDaStampare) < 9)
                {
                    testDaStampare += "<NEWLINE /> ";
                }
                // This overwrites any block built from fattura1ID.
                dati_ad1 = testDaStampare;
            }
            // The second adult goes to the right column, wrapped at 46, with the same phone and
            // fiscal-code fallbacks, trimming and padding as the first adult.
            if (!docFiscaleRow.IsNull("fattura2ID"))
            {
                command = new MySqlCommand("SELECT * FROM adulti WHERE ID=?clienteID");
                command.Parameters.AddWithValue("?clienteID", docFiscaleRow["fattura2ID"].ToString());
                query = database.getResult(command);
                DataRow cliente2 = query.dataTable.Rows[0];
                string cliente2Adulto = cliente2["cognome"].ToString() + " " + cliente2["nome"].ToString();
                string indirizzo2 = cliente2["indirizzo"].ToString();
                string cittaProv2 = cliente2["cap"].ToString() + " " + cliente2["citta"].ToString() + " - " + cliente2["prov"].ToString();
                string telefono2 = "---";
                if (!cliente2.IsNull("telCasa") && cliente2["telCasa"].ToString().Length > 0)
                {
                    telefono2 = cliente2["telCasa"].ToString();
                }
                else if (!cliente2.IsNull("cellulare") && cliente2["cellulare"].ToString().Length > 0)
                {
                    telefono2 = cliente2["cellulare"].ToString();
                }
                string codFiscale2 = "---";
                if (!cliente2.IsNull("codFiscale") && cliente2["codFiscale"].ToString().Length > 0)
                {
                    codFiscale2 = cliente2["codFiscale"].ToString();
                }
                numberChar = 46;
                testDaStampare = "";
                test = printText(" Nome       " + cliente2Adulto, "\r\n", "            ", numberChar);
                test = HttpUtility.HtmlEncode(test);
                test = test.Replace(" Nome       ", " Nome       <BOLD>");
                test = test.Replace("\r\n", "</BOLD><NEWLINE /><BOLD>");
                test = test + "</BOLD><NEWLINE />";
                testDaStampare = test;
                test = printText(" Indirizzo  " + indirizzo2, "\r\n", "            ", numberChar) + "\r\n";
                test = test + printText("            " + cittaProv2, "\r\n", "            ", numberChar) + "\r\n";
                test = test + printText(" N.Tel.     " + telefono2, "\r\n", "            ", numberChar) + "\r\n";
                test = test + printText(" C.f.       " + codFiscale2, "\r\n", "            ", numberChar);
                test = HttpUtility.HtmlEncode(test);
                test = test.Replace("\r\n", "<NEWLINE />");
                testDaStampare = testDaStampare + test;
                while (countTextRows(testDaStampare) > 9)
                {
                    if (cliente2Adulto.Length > 46 && cliente2Adulto.Length >= indirizzo2.Length && cliente2Adulto.Length >= cittaProv2.Length)
                    {
                        cliente2Adulto = cliente2Adulto.Substring(0, cliente2Adulto.Length - 1);
                    }
                    else if (indirizzo2.Length > 46 && indirizzo2.Length >= cliente2Adulto.Length && indirizzo2.Length >= cittaProv2.Length)
                    {
                        indirizzo2 = indirizzo2.Substring(0, indirizzo2.Length - 1);
                    }
                    else
                    {
                        cittaProv2 = cittaProv2.Substring(0, cittaProv2.Length - 1);
                    }
                    test = printText(" Nome       " + cliente2Adulto, "\r\n", "            ", numberChar);
                    test = HttpUtility.HtmlEncode(test);
                    test = test.Replace(" Nome       ", " Nome       <BOLD>");
                    test = test.Replace("\r\n", "</BOLD><NEWLINE /><BOLD>");
                    test = test + "</BOLD><NEWLINE />";
                    testDaStampare = test;
                    test = printText(" Indirizzo  " + indirizzo2, "\r\n", "            ", numberChar) + "\r\n";
                    test = test + printText("            " + cittaProv2, "\r\n", "            ", numberChar) + "\r\n";
                    test = test + printText(" N.Tel.     " + telefono2, "\r\n", "            ", numberChar) + "\r\n";
                    test = test + printText(" C.f.       " + codFiscale2, "\r\n", "            ", numberChar);
                    test = HttpUtility.HtmlEncode(test);
                    test = test.Replace("\r\n", "<NEWLINE />");
                    testDaStampare = testDaStampare + test;
                }
                while (countTextRows(testDaStampare) < 9)
                {
                    testDaStampare += "<NEWLINE /> ";
                }
                dati_ad2 = testDaStampare;
            }
            // The company record is queried again for its bank data, which then replace anything
            // already in the right column.
            if (!docFiscaleRow.IsNull("clienteID"))
            {
                command = new MySqlCommand("SELECT * FROM clientiFornitori WHERE ID=?clienteID");
                command.Parameters.AddWithValue("?clienteID", docFiscaleRow["clienteID"].ToString());
                query = database.getResult(command);
                DataRow clienteDitta = query.dataTable.Rows[0];

                // Only a NULL bank or IBAN gets "---"; an empty string is printed as it is.
                string banca = "---";
                if (!clienteDitta.IsNull("banca"))
                {
                    banca = clienteDitta["banca"].ToString();
                }
                string iban = "---";
                if (!clienteDitta.IsNull("IBAN"))
                {
                    iban = clienteDitta["IBAN"].ToString();
                }
                numberChar = 46;
                testDaStampare = "";
                // The bank and IBAN lines are joined by CRLF and become NEWLINE tags after
                // encoding, as in the other blocks.
                test = printText(" Banca      " + banca, "\r\n", "            ", numberChar) + "\r\n";
                test = test + printText(" IBAN       " + iban, "\r\n", "            ", numberChar);
                test = HttpUtility.HtmlEncode(test);
                test = test.Replace("\r\n", "<NEWLINE />");
                testDaStampare = testDaStampare + test;
                // Trimming cuts the longer of the bank name and the IBAN, and the IBAN on a tie.
                while (countTextRows(testDaStampare) > 9)
                {
                    if (banca.Length > iban.Length)
                    {
                        banca = banca.Substring(0, banca.Length - 1);
                    }
                    else
                    {
                        iban = iban.Substring(0, iban.Length - 1);
                    }
                    test = printText(" Banca      " + banca, "\r\n", "            ", numberChar);
                    test = test + printText(" IBAN       " + iban, "\r\n", "            ", numberChar);
                    test = HttpUtility.HtmlEncode(test);
                    test = test.Replace("\r\n", "<NEWLINE />");
                    testDaStampare = test;
                }
                // Padded to nine lines, like the other blocks.
                while (countTextRows(testDaStampare) < 9)
                {
                    testDaStampare += "<NEWLINE /> ";
                }
                dati_ad2 = testDaStampare;
            }

            String datiCliente = "";
            // Two columns whenever something can fill the right one.
            if (!docFiscaleRow.IsNull("clienteID") || !docFiscaleRow.IsNull("fattura2ID"))
            {
                datiCliente = datiCliente + "<TABLE cellpadding=\"1.0\" columns=\"2\" widths=\"50;50\" width=\"100%\" align=\"center\">";
                // The full form draws bordered cells under the section title. Otherwise the cells
                // are borderless with a blank title, which keeps the same rows and spacing without
                // the frame.
                if (moduloCompleto)
                {
                    datiCliente = datiCliente + "<ROW>" + 
                    "<CELLTOPLEFTBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE>Dati identificativi del cliente</TESTOTITOLOSEZIONE></CELLTOPLEFTBORDER>" +
                    "<CELLTOPRIGHTBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE> </TESTOTITOLOSEZIONE></CELLTOPRIGHTBORDER>" +
                    "</ROW>";
                    datiCliente = datiCliente + "<ROW>" + 
                    "<CELLBOTTOMLEFTBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCLIENTE_C>" + dati_ad1 + "</TESTOCLIENTE_C></CELLBOTTOMLEFTBORDER>" +
                    "<CELLBOTTOMRIGHTBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCLIENTE_C>" + dati_ad2 + "</TESTOCLIENTE_C></CELLBOTTOMRIGHTBORDER>" +
                    "</ROW>";
                }
                else
                {
                    datiCliente = datiCliente + "<ROW>" +
                    "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE> </TESTOTITOLOSEZIONE></CELLNOBORDER>" +
                    "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE> </TESTOTITOLOSEZIONE></CELLNOBORDER>" +                       
                    "</ROW>";
                    datiCliente = datiCliente + "<ROW>" + 
                    "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCLIENTE_C>" + dati_ad1 + "</TESTOCLIENTE_C></CELLNOBORDER>" +
                    "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCLIENTE_C>" + dati_ad2 + "</TESTOCLIENTE_C></CELLNOBORDER>" +
                    "</ROW>";
                }
                datiCliente = datiCliente + "</TABLE>";
            }
            else
            {
                // When there is no client at all, the left block is still empty; padding it to
                // nine lines keeps the table the same height as a filled one.
                if (docFiscaleRow.IsNull("fattura1ID"))
                {
                    while (countTextRows(dati_ad1) < 9)
                    {
                        dati_ad1 += "<NEWLINE /> ";
                    }
                }
                // A single full-width column for the left block alone.
                datiCliente = datiCliente + "<TABLE cellpadding=\"1.0\" columns=\"1\" widths=\"100\" width=\"100%\" align=\"center\">";
                if (moduloCompleto)
                {
                    datiCliente = datiCliente + "<ROW>" + 
                    "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE>Dati identificativi del cliente</TESTOTITOLOSEZIONE></CELLNOBOTTOMBORDER>" +
                    "</ROW>";
                    datiCliente = datiCliente + "<ROW>" +
                    "<CELLNOTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCLIENTE_C>" + dati_ad1 + "</TESTOCLIENTE_C></CELLNOTOPBORDER>" +
                    "</ROW>";
                }
                else
                {
                    datiCliente = datiCliente + "<ROW>" +
                    "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOTITOLOSEZIONE> </TESTOTITOLOSEZIONE></CELLNOBORDER>" +                       
                    "</ROW>";
                    datiCliente = datiCliente + "<ROW>" + 
                    "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCLIENTE_C>" + dati_ad1 + "</TESTOCLIENTE_C></CELLNOBORDER>" +
                    "</ROW>";
                }
                datiCliente = datiCliente + "</TABLE>";
            }
            return datiCliente;
        }

        /// <summary>
        /// Permette il ritorno a capo automatico di una stringa.
        /// </summary>
        /// <param name="text">Testo da modificare</param>
        /// <param name="aCapoCharacter">Carattere di ritorno a capo</param>
        /// <param name="aCapoString">Stringa da aggiungere dopo ogni ritorno a capo</param>
        /// <param name="rowMaxLength">Lunghezza massima di una riga</param>
        /// <returns>Testo riformattato</returns>
        private static string printText(String text, String aCapoCharacter, String aCapoString, int rowMaxLength) {
            int aCapoPosition = text.IndexOf(aCapoCharacter);
            // An existing break within rowMaxLength characters is kept as it is; the text after it
            // gets aCapoString and is wrapped again.
            if (aCapoPosition != -1 && aCapoPosition <= rowMaxLength) {
                return text.Substring(0, aCapoPosition + aCapoCharacter.Length) + printText(aCapoString + text.Substring(aCapoPosition + aCapoCharacter.Length), aCapoCharacter, aCapoString, rowMaxLength);
            }
            else {
                int index = aCapoIndex(text, rowMaxLength);
                // -2 means the remaining text fits on one line, which ends the recursion.
                if (index == -2) {
                    return text;
                }
                else if (index == -1){
                    // -1 means no usable space, so the text is cut at exactly rowMaxLength
                    // characters, mid-word if needed.
                    return text.Substring(0, rowMaxLength) + aCapoCharacter + printText(aCapoString + text.Substring(rowMaxLength), aCapoCharacter, aCapoString, rowMaxLength);
                }
                else {
                    // Breaks at the chosen space and drops it, so no line starts with that space.
                    return text.Substring(0, index) + aCapoCharacter + printText(aCapoString + text.Substring(index + 1), aCapoCharacter, aCapoString, rowMaxLength);
                }
            }
        }

        /// <summary>
        /// Ritorna il numero di righe totali di un testo.
        /// </summary>
        /// <param name="text">Testo da analizzare</param>
        /// <returns>Il numero di righe di un testo</returns>
        private static int countTextRows(String text) {
            // Counts lines as one plus the number of "<NEWLINE />" tags. "a<NEWLINE />b<NEWLINE />
            // " gives 3 and an empty string gives 1; CRLF and other tags are not counted.
            int n = 1;
            int pos = 0;
            pos = text.IndexOf("<NEWLINE />", pos);
            while (pos != -1 && pos < text.Length - 1) {
                n++;
                pos = text.IndexOf("<NEWLINE />", pos + 1);
            }
            return n;
        }

        /// <summary>
        /// Ritorna il numero di righe totali di un documento.
        /// </summary>
        /// <param name="text">Testo da analizzare</param>
        /// <returns>Il numero di righe di un testo</returns>
        private static int countTextNumRows(String text) {
            // Counts CRLF pairs the same way: "a\r\nb" gives 2, and text without CRLF gives 1.
            int n = 1;
            int pos = 0;
            pos = text.IndexOf("\r\n", pos);
            while (pos != -1 && pos < text.Length - 1) {
                n++;
                pos = text.IndexOf("\r\n", pos + 1);
            }
            return n;
        }

        /// <summary>
        /// Aggiunge caratteri ad una stringa fino ad una posizione voluta. 
        /// </summary>
        /// <param name="text">Testo da modifiare</param>
        /// <param name="character">Carattere da aggiungere</param>
        /// <param name="totalPosition">Lunghezza totale finale della stringa</param>
        /// <returns>Stringa ottenuta</returns>
        private static String stringPadding(String text, String character, int totalPosition) {
            // Appends character until the length reaches totalPosition; text already that long
            // comes back unchanged. Example: ("ab", ".", 5) gives "ab...". A multi-character
            // string can overshoot the target, and an empty one would never lengthen text, so the
            // loop would not end.
            while (text.Length < totalPosition) {
                text += character;
            }
            return text;
        }

        /// <summary>
        /// Decides where printText breaks an over-long line. It returns -2 when text fits in
        /// maxLength, otherwise the last space at or before index maxLength. It returns -1 when
        /// there is no such space or it lies before maxLength/2, which avoids very short lines.
        /// Example with 46: a space at 40 returns 40; a space only at 10 returns -1, giving a hard
        /// cut at 46.
        /// </summary>
        private static int aCapoIndex(String text, int maxLength) {
            if (text.Length <= maxLength) {
                return -2;
            }
            else {
                int index = text.LastIndexOf(" ", maxLength);
                if (index != -1 && index < maxLength/2) {
                    return -1;
                }
                else {
                    return index;
                }
            }
        }
        #endregion
    }
}
