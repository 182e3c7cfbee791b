/*
 * Replaces placeholder images found in a template with real content. An incoming imageString is
 * compared with the full text of ten marker files in a folder next to the entry assembly. A match
 * on one of the seven header markers builds a markup table from the stored logo and the preference
 * values in the database and returns it as is. A match on one of the three date markers builds
 * date text, which is then passed to StampUtils.formatPictText. getImageTree uses the same markers
 * to pick a paired .iap file and load it as an RTF tree, so both methods depend on the marker
 * files and the file-name constants staying in step.
 */
using System;
using InfoNido;
using System.Drawing;
using Net.Sgoliver.NRtfTree.Core;
using Net.Sgoliver.NRtfTree.Util;
using System.Web;
using System.Reflection;
using System.IO;

namespace InfoAsiloStamp
{
    /// <summary>
    /// Stateless static class: it holds only constant folder and file names, and both methods read
    /// the marker files from disk on every call, so a change to a marker file's content changes
    /// which placeholder it recognises from the next call on.
    /// </summary>
    public static class GlobaleStamp
    {
        /// <summary>
        /// Like the other folder constants, this fragment starts and ends with a backslash so it
        /// can be joined directly between the executable's directory and a file name.
        /// </summary>
        private const String dirTagMap = "\\Stamp\\GlobaleIcon\\TagMap\\";
        /// <summary>
        /// Marker folder, resolved against the directory of the entry assembly rather than the
        /// working directory; the complete text of each file here is what imageString must equal
        /// for the matching branch to run.
        /// </summary>
        private const String dirByteData = "\\Stamp\\GlobaleIcon\\ByteData\\";
        /// <summary>
        /// Folder of the .iap files whose text getImageTree parses as RTF; resolved against the
        /// entry assembly's directory in the same way as the marker folder.
        /// </summary>
        public const String dirPict = "\\Stamp\\GlobaleIcon\\Pict\\";
        /// <summary>
        /// The ten marker names, 0252 to 0261, pair by number with the ten .iap names declared
        /// below; getImageTree relies on that pairing through two parallel arrays.
        /// </summary>
        private const String IntestCentComplFile = "0252_ByteData.iad";
        /// <summary>
        /// Marker for the reduced centred header: name, address and tax numbers only, with no logo
        /// and no contact lines.
        /// </summary>
        private const String IntestCentRidottaFile = "0253_ByteData.iad";
        /// <summary>
        /// Marker for the complete left-aligned header, built like the centred one but with a
        /// narrow logo column on the left.
        /// </summary>
        private const String IntestSxCompletaFile = "0254_ByteData.iad";
        private const String IntestSxRidottaFile = "0255_ByteData.iad";
        /// <summary>
        /// Marker for the complete right-aligned header, with a wide right-aligned logo column
        /// followed by a narrow text column.
        /// </summary>
        private const String IntestDxCompletaFile = "0256_ByteData.iad";
        private const String IntestDxRidottaFile = "0257_ByteData.iad";
        /// <summary>
        /// Marker for the logo-only header, which yields an empty string when no logo is stored.
        /// </summary>
        private const String IntestLogoFile = "0258_ByteData.iad";
        /// <summary>
        /// Markers 0259 to 0261 select date texts rather than header tables; they are the only
        /// matches whose text reaches the formatting step at the end of replaceImage.
        /// </summary>
        private const String DataRidottaFile = "0259_ByteData.iad";
        private const String DataComplFile = "0260_ByteData.iad";
        private const String DataOraFile = "0261_ByteData.iad";
        /// <summary>
        /// Picture files loaded by getImageTree after the matching marker is found; each name
        /// shares the number of its marker file.
        /// </summary>
        public const String IntestCentComplPictFile = "0252.iap";
        public const String IntestCentRidottaPictFile = "0253.iap";
        public const String IntestSxCompletaPictFile = "0254.iap";
        public const String IntestSxRidottaPictFile = "0255.iap";
        public const String IntestDxCompletaPictFile = "0256.iap";
        public const String IntestDxRidottaPictFile = "0257.iap";
        /// <summary>
        /// Picture paired with the logo-only marker; it is at index 6 in both arrays of
        /// getImageTree.
        /// </summary>
        public const String IntestLogoPictFile = "0258.iap";
        public const String DataRidottaPictFile = "0259.iap";
        public const String DataComplPictFile = "0260.iap";
        public const String DataOraPictFile = "0261.iap";
        /// <summary>
        /// Returns the replacement for one placeholder. imageString is tested against each marker
        /// in a fixed order: centred, left and right headers, logo only, then the three dates.
        /// Header branches return their markup at once. Date branches append text and fall through
        /// to the final formatting. attributi supplies the page orientation for the header width
        /// and is also passed on with textFormat to the formatter. An imageString that matches no
        /// marker gives an empty string.
        /// </summary>
        public static String replaceImage(String imageString, FormatRtf textFormat, String attributi, InfoNidoDB database)
        {
            // Stays empty unless a branch appends to it; the empty check at the end decides
            // whether formatting runs, and an empty result also comes back when a logo-only header
            // has no logo.
            String retValue = "";
            Boolean logoFileOK;
            String logoAsiloTempFileName;
            Image logoAsilo;
            String cellAlign;
            Int32 logoWidth;
            Int32 logoHeigth;
            Int32 size;
            float sizeRatio;
            string nomeAsilo;
            string indirizzoAsilo;
            string capAsilo;
            string cittaAsilo;
            string provAsilo;
            string partitaIvaAsilo;
            string codFiscaleAsilo;
            string telAsilo;
            string faxAsilo;
            string eMailAsilo;
            //
            //preferenze
            //
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + IntestCentComplFile)) == 0)
            {
                //
                //la prima immagine è il logo, la seconda è l'intestazione
                //
                logoFileOK = false;
                // The logo goes into a temp file because the generated image tag refers to it only
                // by URL; the file name is requested before it is known whether a logo exists.
                logoAsiloTempFileName = TempFilesUtils.getTempFile("logoAsilo", "jpg");
                // A null logo means none is stored: the first cell is then left empty, but the
                // table still declares two columns and the text column keeps its place.
                logoAsilo = RagSocialiUtils.getLogo(database);
                if (logoAsilo != null)
                {
                    // The save must happen before the image tag is emitted, because the tag
                    // carries only the file's URL and not the picture data.
                    logoAsilo.Save(logoAsiloTempFileName);
                    // This flag, not a second null check, guards every later use of logoAsilo in
                    // this branch.
                    logoFileOK = true;
                }
               
                //giustifico il tutto al centro
                cellAlign = "100%";
                // In landscape the table width becomes 71%, the same value that the left and right
                // variants use and explain in their comments; portrait keeps 100%.
                if (AttributiStampUtils.getOrientamentoFoglio(attributi) == OrientamentoFoglio.Orizzontale)
                {
                    cellAlign = "71%";
                }
                
                //
                //creo una tabella di 1 riga e 2 colonne
                //
                const Int32 maxWidth = 80;
                // The two columns split 45;55, with the logo cell right-aligned and the text cell
                // left-aligned, so the logo and the text meet near the middle of the table; zero
                // border widths hide the grid.
                retValue += "<table columns=\"2\" width=\"" + cellAlign + "\" align=\"Center\" cellpadding=\"0\" cellspacing=\"5\"" +
                    " widths=\"45;55\" borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" red=\"255\" green=\"255\" blue=\"255\">";
                //riga 1
                retValue += "<row>";
                //colonna1
                retValue += "<cell borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" horizontalalign=\"right\"" +
                    " verticalalign=\"Top\" colspan=\"1\" header=\"true\" leading=\"8.0\">";
                // The same 80-unit fit is repeated in every logo branch, so a change to maxWidth
                // or to the scaling must be made in each copy.
                if (logoFileOK == true)
                {
                    // Pixel size of the saved logo; the following steps fit it into an 80 by 80
                    // box and keep its aspect ratio.
                    logoWidth = logoAsilo.Size.Width;
                    logoHeigth = logoAsilo.Size.Height;
                    size = maxWidth;
                    // Only logos with a side larger than 80 are shrunk; a 60x40 logo keeps its
                    // size, and no logo is ever enlarged.
                    if (logoWidth > size || logoHeigth > size)
                    {
                        // The ratio comes from the longer side so that side becomes exactly 80: a
                        // 200x100 logo gives 80/200 = 0.4 and ends up 80x40.
                        if (logoWidth > logoHeigth)
                        {
                            sizeRatio = size / (float)logoWidth;
                        }
                        else
                        {
                            // Taller and square logos scale by height: 50x120 gives 80/120 ≈
                            // 0.667, hence about 33.3x80, and a 100x100 logo becomes 80x80.
                            sizeRatio = size / (float)logoHeigth;
                        }
                        // The cast to Int32 truncates toward zero, so 33.3 becomes 33; a side can
                        // come out up to one unit short of the exact proportion, but never over
                        // 80.
                        logoWidth = (Int32)(logoWidth * sizeRatio);
                        logoHeigth = (Int32)(logoHeigth * sizeRatio);
                    }
                    // The temp path goes in as a file URL, which works on Windows and Linux paths.
                    retValue += "<image url=\"" + new Uri(logoAsiloTempFileName).AbsoluteUri + "\" plainwidth=\"" + logoWidth.ToString() + "\" plainheight=\"" + logoHeigth.ToString() + "\"/>";
                }
                // The first cell is closed even when it holds no image, so the row always has the
                // two cells that the table's columns attribute declares.
                retValue += "</cell>";
                //colonna 2
                retValue += "<cell borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" horizontalalign=\"left\"" +
                    " verticalalign=\"Top\" colspan=\"1\" header=\"true\" leading=\"8.0\">";

                //riga1
                retValue += "<paragraph size=\"12\" leading=\"12.0\"><BOLD>";
                // Each preference is fetched and tested on its own; null and empty both mean that
                // the field, together with its separator, is left out.
                nomeAsilo = PreferenzeUtils.getValoreText("nomeAsilo", database);
                if ((nomeAsilo != null && nomeAsilo.Length > 0))
                {
                    // HtmlEncode escapes characters such as <, > and & that would otherwise be
                    // read as part of the surrounding tag markup; every stored value below goes
                    // through it.
                    retValue += HttpUtility.HtmlEncode(nomeAsilo) + "<NEWLINE />";
                }
                // The bold tag and the first paragraph are closed even when the name is missing,
                // which leaves an empty bold paragraph at the top.
                retValue += "</BOLD>";

                //riga2
                retValue += "</paragraph><paragraph size=\"8\" leading=\"8.0\">";
                //
                //seconda parte intestazione
                indirizzoAsilo = PreferenzeUtils.getValoreText("indirizzoAsilo", database);
                // The address fills its own line; then postcode, city and province share the next
                // one, so 00100, Roma and RM give "00100 Roma - RM".
                if ((indirizzoAsilo != null && indirizzoAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(indirizzoAsilo) + "<NEWLINE />";
                }
                capAsilo = PreferenzeUtils.getValoreText("capAsilo", database);
                if ((capAsilo != null && capAsilo.Length > 0))
                {
                    // The trailing space separates the postcode from the city, and it is written
                    // even when no city follows.
                    retValue += HttpUtility.HtmlEncode(capAsilo) + " ";
                }
                cittaAsilo = PreferenzeUtils.getValoreText("cittaAsilo", database);
                if ((cittaAsilo != null && cittaAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(cittaAsilo);
                }
                provAsilo = PreferenzeUtils.getValoreText("provAsilo", database);
                if ((provAsilo != null && provAsilo.Length > 0))
                {
                    // When present, the province is preceded by " - " whether or not a city came
                    // before it.
                    retValue += " - " + HttpUtility.HtmlEncode(provAsilo);
                }
                // Both tax values are read before any output so that the one test below can decide
                // whether their paragraph is needed at all.
                partitaIvaAsilo = PreferenzeUtils.getValoreText("partitaIvaAsilo", database);
                codFiscaleAsilo = PreferenzeUtils.getValoreText("codFiscaleAsilo", database);
                // The extra paragraph is opened only if at least one tax value is set; its leading
                // NEWLINE ends the postcode and city line before the paragraph closes.
                if (((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0) || (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0)))
                {
                    retValue += "<NEWLINE /></paragraph><paragraph size=\"8\" leading=\"8.0\">";
                    // With both values set the line reads "P.I. x - C.F. y"; otherwise only the
                    // value that is present is printed, with its own label.
                    if (((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0) && (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0)))
                    {
                        retValue += "P.I. " + HttpUtility.HtmlEncode(partitaIvaAsilo) + " - C.F. " + HttpUtility.HtmlEncode(codFiscaleAsilo);
                    }
                    else if ((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0))
                    {
                        retValue += "P.I. " + HttpUtility.HtmlEncode(partitaIvaAsilo);
                    }
                    else if ((codFiscaleAsilo != null && codFiscaleAsilo.Length > 0))
                    {
                        retValue += "C.F. " + HttpUtility.HtmlEncode(codFiscaleAsilo);
                    }
                }
                // Contact details get the same treatment: one extra paragraph is added only when
                // at least one of tel, fax or e-mail is set.
                telAsilo = PreferenzeUtils.getValoreText("telAsilo", database);
                faxAsilo = PreferenzeUtils.getValoreText("faxAsilo", database);
                eMailAsilo = PreferenzeUtils.getValoreText("eMailAsilo", database);
                if (((telAsilo != null && telAsilo.Length > 0) || (faxAsilo != null && faxAsilo.Length > 0) || (eMailAsilo != null && eMailAsilo.Length > 0)))
                {
                    retValue += "<NEWLINE /></paragraph><paragraph size=\"8\" leading=\"8.0\">";
                    // Every contact entry starts with its own NEWLINE, the first one included, so
                    // each sits on a separate line inside the new paragraph.
                    if ((telAsilo != null && telAsilo.Length > 0))
                    {
                        retValue += "<NEWLINE />" + "Tel.: " + HttpUtility.HtmlEncode(telAsilo);
                    }
                    if ((faxAsilo != null && faxAsilo.Length > 0))
                    {
                        retValue += "<NEWLINE />" + "Fax: " + HttpUtility.HtmlEncode(faxAsilo);
                    }
                    if ((eMailAsilo != null && eMailAsilo.Length > 0))
                    {
                        retValue += "<NEWLINE />" + "E-mail: " + HttpUtility.HtmlEncode(eMailAsilo);
                    }
                }
                // This single closing tag ends whichever paragraph was opened last: the address
                // one, the tax one or the contact one.
                retValue += "</paragraph>";
                //chiusura colonna 2
                retValue += "</cell>";
                //chiusura riga 1
                retValue += "</row>";
                //chiusura tabella
                retValue += "</table>";
                // Header markup is returned without going through formatPictText; only date texts
                // are reformatted at the end of the method.
                return retValue;
            }
            // CompareTo uses the current culture and only a result of 0 selects a branch; each
            // test reads its marker file in full again. This reduced centred header has no logo
            // and no contact lines and ignores the orientation, so it always uses a 100% wide
            // single column.
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + IntestCentRidottaFile)) == 0)
            {
                //
                //la prima immagine è l'intestazione
                //
                //creo una tabella di 1 riga e 1 colonna
                //
                retValue += "<table columns=\"1\" width=\"100%\" align=\"Center\" cellpadding=\"0\" cellspacing=\"5\"" +
                    " widths=\"100\" borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" red=\"255\" green=\"255\" blue=\"255\">";
                //riga 1
                retValue += "<row>";
                //colonna1
                retValue += "<cell borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" horizontalalign=\"Center\"" +
                    " verticalalign=\"Top\" colspan=\"1\" header=\"true\" leading=\"8.0\">";

                //
                //prima parte intestazione
                //
                retValue += "<paragraph size=\"12\" leading=\"12.0\"><BOLD>";
                // Same field order, encoding and null or empty rules as the complete centred
                // header, only inside a single centred cell.
                nomeAsilo = PreferenzeUtils.getValoreText("nomeAsilo", database);
                if ((nomeAsilo != null && nomeAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(nomeAsilo) + "<NEWLINE />";
                }
                retValue += "</BOLD>";

                //riga2
                retValue += "</paragraph><paragraph size=\"8\" leading=\"8.0\">";
                //
                //seconda parte intestazione
                indirizzoAsilo = PreferenzeUtils.getValoreText("indirizzoAsilo", database);
                if ((indirizzoAsilo != null && indirizzoAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(indirizzoAsilo) + "<NEWLINE />";
                }
                // The postcode, city and province line is built exactly as in the complete
                // variant, with the same separators.
                capAsilo = PreferenzeUtils.getValoreText("capAsilo", database);
                if ((capAsilo != null && capAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(capAsilo) + " ";
                }
                cittaAsilo = PreferenzeUtils.getValoreText("cittaAsilo", database);
                if ((cittaAsilo != null && cittaAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(cittaAsilo);
                }
                provAsilo = PreferenzeUtils.getValoreText("provAsilo", database);
                if ((provAsilo != null && provAsilo.Length > 0))
                {
                    retValue += " - " + HttpUtility.HtmlEncode(provAsilo);
                }
                partitaIvaAsilo = PreferenzeUtils.getValoreText("partitaIvaAsilo", database);
                codFiscaleAsilo = PreferenzeUtils.getValoreText("codFiscaleAsilo", database);
                // The tax paragraph is the last optional line of the reduced variants; tel, fax
                // and e-mail are never read here.
                if (((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0) || (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0)))
                {
                    retValue += "<NEWLINE /></paragraph><paragraph size=\"8\" leading=\"8.0\">";
                    if (((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0) && (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0)))
                    {
                        retValue += "P.I. " + HttpUtility.HtmlEncode(partitaIvaAsilo) + " - C.F. " + HttpUtility.HtmlEncode(codFiscaleAsilo);
                    }
                    else if ((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0))
                    {
                        retValue += "P.I. " + HttpUtility.HtmlEncode(partitaIvaAsilo);
                    }
                    else if ((codFiscaleAsilo != null && codFiscaleAsilo.Length > 0))
                    {
                        retValue += "C.F. " + HttpUtility.HtmlEncode(codFiscaleAsilo);
                    }
                }
                // Closes the address paragraph or the tax paragraph, whichever was opened last.
                retValue += "</paragraph>";
                //chiusura colonna 1
                retValue += "</cell>";
                //chiusura riga 1
                retValue += "</row>";
                //chiusura tabella
                retValue += "</table>";
                // Returned unformatted, like every other header branch.
                return retValue;
            }
            // The complete left-aligned header repeats the logo save, the scaling and the text
            // fields of the centred one; only the table alignment, the column split and the cell
            // alignment differ.
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + IntestSxCompletaFile)) == 0)
            {
                //
                //la prima immagine è il logo, la seconda è l'intestazione
                //
                logoFileOK = false;
                // The temp file name is taken even when no logo turns out to exist; the file is
                // written only in the null check below.
                logoAsiloTempFileName = TempFilesUtils.getTempFile("logoAsilo", "jpg");
                // As in the centred branch, a null logo leaves the first cell empty.
                logoAsilo = RagSocialiUtils.getLogo(database);
                if (logoAsilo != null)
                {
                    logoAsilo.Save(logoAsiloTempFileName);
                    logoFileOK = true;
                }
                
                //giustifico a sinistra
                cellAlign = "100%";
                if (AttributiStampUtils.getOrientamentoFoglio(attributi) == OrientamentoFoglio.Orizzontale)
                {
                    //si era impostato 90% (ossia 90 percento della larghezza pagina) ma con dimensioni riferite alla pagina verticale
                    //e con il foglio orizzontale questo valore risulta scalato in proporzione; quindi con il foglio orizzontale occorre
                    //calcolare la larghezza della pagina orizzontale in rapporto al foglio verticale e il calcolo è: (90 * (29.7 - 0.76) / 21)
                    //che equivale a 123,9; 123,9-100=23,9 (l'immagine però ne occupa 16) quindi si usa 71%
                    cellAlign = "71%";
                }
                
                //
                //creo una tabella di 1 riga e 2 colonne
                //si forza leading sulla cella in quarto tag perché quello impostato non viene considerato se è
                //concorde con il valore del primo tag; se il valore è discorde il problema non si pone.
                //
                const Int32 maxWidth = 80;
                // Columns 16;84 give the logo a narrow left column; this 16 is the image share
                // that the orientation comment above subtracts to reach 71%.
                retValue += "<table columns=\"2\" width=\"" + cellAlign + "\" align=\"Left\" cellpadding=\"0\" cellspacing=\"5\"" +
                    " widths=\"16;84\" borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" red=\"255\" green=\"255\" blue=\"255\">";
                //riga 1
                retValue += "<row>";
                //colonna1
                retValue += "<cell borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" horizontalalign=\"Left\"" +
                    " verticalalign=\"Top\" colspan=\"1\" header=\"true\" leading=\"8.0\">";
                // The same 80-unit fit as in the centred branch, so any change to the limit must
                // also be made here.
                if (logoFileOK == true)
                {
                    logoWidth = logoAsilo.Size.Width;
                    logoHeigth = logoAsilo.Size.Height;
                    size = maxWidth;
                    // Example: an 80x80 logo is not scaled at all, because neither side is larger
                    // than size.
                    if (logoWidth > size || logoHeigth > size)
                    {
                        if (logoWidth > logoHeigth)
                        {
                            sizeRatio = size / (float)logoWidth;
                        }
                        else
                        {
                            sizeRatio = size / (float)logoHeigth;
                        }
                        logoWidth = (Int32)(logoWidth * sizeRatio);
                        logoHeigth = (Int32)(logoHeigth * sizeRatio);
                    }
                    // A scaled size larger than the 16% column is not checked here; plainwidth and
                    // plainheight carry the fitted pixel values.
                    retValue += "<image url=\"" + new Uri(logoAsiloTempFileName).AbsoluteUri + "\" plainwidth=\"" + logoWidth.ToString() + "\" plainheight=\"" + logoHeigth.ToString() + "\"/>";
                }
                retValue += "</cell>";
                //colonna 2
                retValue += "<cell borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" horizontalalign=\"Left\"" +
                    " verticalalign=\"Top\" colspan=\"1\" header=\"true\" leading=\"8.0\">";

                //riga1
                retValue += "<paragraph size=\"12\" leading=\"12.0\"><BOLD>";
                // The text column is identical to the complete centred header, down to the bold
                // name paragraph and the 8-point lines.
                nomeAsilo = PreferenzeUtils.getValoreText("nomeAsilo", database);
                if ((nomeAsilo != null && nomeAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(nomeAsilo) + "<NEWLINE />";
                }
                retValue += "</BOLD>";

                //riga2
                retValue += "</paragraph><paragraph size=\"8\" leading=\"8.0\">";
                //
                //seconda parte intestazione
                indirizzoAsilo = PreferenzeUtils.getValoreText("indirizzoAsilo", database);
                if ((indirizzoAsilo != null && indirizzoAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(indirizzoAsilo) + "<NEWLINE />";
                }
                capAsilo = PreferenzeUtils.getValoreText("capAsilo", database);
                if ((capAsilo != null && capAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(capAsilo) + " ";
                }
                cittaAsilo = PreferenzeUtils.getValoreText("cittaAsilo", database);
                if ((cittaAsilo != null && cittaAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(cittaAsilo);
                }
                provAsilo = PreferenzeUtils.getValoreText("provAsilo", database);
                if ((provAsilo != null && provAsilo.Length > 0))
                {
                    retValue += " - " + HttpUtility.HtmlEncode(provAsilo);
                }
                // The tax line follows the same three cases: both values, P.I. only, or C.F. only.
                partitaIvaAsilo = PreferenzeUtils.getValoreText("partitaIvaAsilo", database);
                codFiscaleAsilo = PreferenzeUtils.getValoreText("codFiscaleAsilo", database);
                if (((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0) || (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0)))
                {
                    retValue += "<NEWLINE /></paragraph><paragraph size=\"8\" leading=\"8.0\">";
                    if (((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0) && (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0)))
                    {
                        retValue += "P.I. " + HttpUtility.HtmlEncode(partitaIvaAsilo) + " - C.F. " + HttpUtility.HtmlEncode(codFiscaleAsilo);
                    }
                    else if ((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0))
                    {
                        retValue += "P.I. " + HttpUtility.HtmlEncode(partitaIvaAsilo);
                    }
                    else if ((codFiscaleAsilo != null && codFiscaleAsilo.Length > 0))
                    {
                        retValue += "C.F. " + HttpUtility.HtmlEncode(codFiscaleAsilo);
                    }
                }
                // The contact lines close the complete variants; the left one emits them exactly
                // like the centred one.
                telAsilo = PreferenzeUtils.getValoreText("telAsilo", database);
                faxAsilo = PreferenzeUtils.getValoreText("faxAsilo", database);
                eMailAsilo = PreferenzeUtils.getValoreText("eMailAsilo", database);
                if (((telAsilo != null && telAsilo.Length > 0) || (faxAsilo != null && faxAsilo.Length > 0) || (eMailAsilo != null && eMailAsilo.Length > 0)))
                {
                    retValue += "<NEWLINE /></paragraph><paragraph size=\"8\" leading=\"8.0\">";
                    if ((telAsilo != null && telAsilo.Length > 0))
                    {
                        retValue += "<NEWLINE />" + "Tel.: " + HttpUtility.HtmlEncode(telAsilo);
                    }
                    if ((faxAsilo != null && faxAsilo.Length > 0))
                    {
                        retValue += "<NEWLINE />" + "Fax: " + HttpUtility.HtmlEncode(faxAsilo);
                    }
                    if ((eMailAsilo != null && eMailAsilo.Length > 0))
                    {
                        retValue += "<NEWLINE />" + "E-mail: " + HttpUtility.HtmlEncode(eMailAsilo);
                    }
                }
                retValue += "</paragraph>";
                //chiusura colonna 2
                retValue += "</cell>";
                //chiusura riga 1
                retValue += "</row>";
                //chiusura tabella
                retValue += "</table>";
                // Returned without formatting.
                return retValue;
            }
            // Reduced left header: a single 100% wide column whose cell is left-aligned; the table
            // itself is still declared centred, so the left alignment comes from the cell alone.
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + IntestSxRidottaFile)) == 0)
            {
                //
                //la prima immagine è l'intestazione
                //
                //creo una tabella di 1 riga e 1 colonna
                //
                retValue += "<table columns=\"1\" width=\"100%\" align=\"Center\" cellpadding=\"0\" cellspacing=\"5\"" +
                    " widths=\"100\" borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" red=\"255\" green=\"255\" blue=\"255\">";
                //riga 1
                retValue += "<row>";
                //colonna1
                retValue += "<cell borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" horizontalalign=\"Left\"" +
                    " verticalalign=\"Top\" colspan=\"1\" header=\"true\" leading=\"8.0\">";

                //
                //prima parte intestazione
                //
                retValue += "<paragraph size=\"12\" leading=\"12.0\"><BOLD>";
                // Same fields and rules as the reduced centred header; orientation is not checked
                // here either.
                nomeAsilo = PreferenzeUtils.getValoreText("nomeAsilo", database);
                if ((nomeAsilo != null && nomeAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(nomeAsilo) + "<NEWLINE />";
                }
                retValue += "</BOLD>";

                //riga2
                retValue += "</paragraph><paragraph size=\"8\" leading=\"8.0\">";
                //
                //seconda parte intestazione
                indirizzoAsilo = PreferenzeUtils.getValoreText("indirizzoAsilo", database);
                if ((indirizzoAsilo != null && indirizzoAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(indirizzoAsilo) + "<NEWLINE />";
                }
                capAsilo = PreferenzeUtils.getValoreText("capAsilo", database);
                if ((capAsilo != null && capAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(capAsilo) + " ";
                }
                cittaAsilo = PreferenzeUtils.getValoreText("cittaAsilo", database);
                if ((cittaAsilo != null && cittaAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(cittaAsilo);
                }
                provAsilo = PreferenzeUtils.getValoreText("provAsilo", database);
                if ((provAsilo != null && provAsilo.Length > 0))
                {
                    retValue += " - " + HttpUtility.HtmlEncode(provAsilo);
                }
                // The tax paragraph is the last optional part; without tax values the output ends
                // right after the postcode and city line.
                partitaIvaAsilo = PreferenzeUtils.getValoreText("partitaIvaAsilo", database);
                codFiscaleAsilo = PreferenzeUtils.getValoreText("codFiscaleAsilo", database);
                if (((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0) || (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0)))
                {
                    retValue += "<NEWLINE /></paragraph><paragraph size=\"8\" leading=\"8.0\">";
                    if (((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0) && (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0)))
                    {
                        retValue += "P.I. " + HttpUtility.HtmlEncode(partitaIvaAsilo) + " - C.F. " + HttpUtility.HtmlEncode(codFiscaleAsilo);
                    }
                    else if ((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0))
                    {
                        retValue += "P.I. " + HttpUtility.HtmlEncode(partitaIvaAsilo);
                    }
                    else if ((codFiscaleAsilo != null && codFiscaleAsilo.Length > 0))
                    {
                        retValue += "C.F. " + HttpUtility.HtmlEncode(codFiscaleAsilo);
                    }
                }
                retValue += "</paragraph>";
                //chiusura colonna 1
                retValue += "</cell>";
                //chiusura riga 1
                retValue += "</row>";
                //chiusura tabella
                retValue += "</table>";
                // Returned without formatting.
                return retValue;
            }
            // Complete right-aligned header: the logo sits in a wide right-aligned first column
            // and the text in a narrow left-aligned second column, with the whole table anchored
            // right.
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + IntestDxCompletaFile)) == 0)
            {
                //
                //la prima immagine è il logo, la seconda è l'intestazione
                //
                logoFileOK = false;
                // The logo handling is the same as in the other complete headers: temp name first,
                // then save only if getLogo returns an image.
                logoAsiloTempFileName = TempFilesUtils.getTempFile("logoAsilo", "jpg");
                logoAsilo = RagSocialiUtils.getLogo(database);
                if (logoAsilo != null)
                {
                    logoAsilo.Save(logoAsiloTempFileName);
                    logoFileOK = true;
                }
                
                //giustifico a destra
                cellAlign = "100%";
                if (AttributiStampUtils.getOrientamentoFoglio(attributi) == OrientamentoFoglio.Orizzontale)
                {
                    //si era impostato 90% (ossia 90 percento della larghezza pagina) ma con dimensioni riferite alla pagina verticale
                    //e con il foglio orizzontale questo valore risulta scalato in proporzione; quindi con il foglio orizzontale occorre
                    //calcolare la larghezza della pagina orizzontale in rapporto al foglio verticale e il calcolo è: (90 * (29.7 - 0.76) / 21)
                    //che equivale a 123,9; 123,9-100=23,9 (l'immagine però ne occupa 16) quindi si usa 71%
                    cellAlign = "71%";
                }
                
                //
                //creo una tabella di 1 riga e 2 colonne
                //
                const Int32 maxWidth = 80;
                // The 70;30 split pushes the right-aligned logo against the text block, which
                // starts 70% across the table.
                retValue += "<table columns=\"2\" width=\"" + cellAlign + "\" align=\"Right\" cellpadding=\"0\" cellspacing=\"5\"" +
                    " widths=\"70;30\" borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" red=\"255\" green=\"255\" blue=\"255\">";
                //riga 1
                retValue += "<row>";
                //colonna1
                retValue += "<cell borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" horizontalalign=\"Right\"" +
                    " verticalalign=\"Top\" colspan=\"1\" header=\"true\" leading=\"8.0\">";
                // The same 80-unit fit again; keep it consistent with the other logo branches.
                if (logoFileOK == true)
                {
                    logoWidth = logoAsilo.Size.Width;
                    logoHeigth = logoAsilo.Size.Height;
                    size = maxWidth;
                    if (logoWidth > size || logoHeigth > size)
                    {
                        if (logoWidth > logoHeigth)
                        {
                            sizeRatio = size / (float)logoWidth;
                        }
                        else
                        {
                            sizeRatio = size / (float)logoHeigth;
                        }
                        logoWidth = (Int32)(logoWidth * sizeRatio);
                        logoHeigth = (Int32)(logoHeigth * sizeRatio);
                    }
                    // The image tag goes into the right-aligned first cell, so a small logo ends
                    // up next to the text rather than at the left page edge.
                    retValue += "<image url=\"" + new Uri(logoAsiloTempFileName).AbsoluteUri + "\" plainwidth=\"" + logoWidth.ToString() + "\" plainheight=\"" + logoHeigth.ToString() + "\"/>";
                }
                retValue += "</cell>";
                //colonna 2
                retValue += "<cell borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" horizontalalign=\"Left\"" +
                    " verticalalign=\"Top\" colspan=\"1\" header=\"true\" leading=\"8.0\">";

                //riga1
                retValue += "<paragraph size=\"12\" leading=\"12.0\"><BOLD>";
                // The text column matches the other complete headers, only narrower at 30%, so
                // long values wrap sooner.
                nomeAsilo = PreferenzeUtils.getValoreText("nomeAsilo", database);
                if ((nomeAsilo != null && nomeAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(nomeAsilo) + "<NEWLINE />";
                }
                retValue += "</BOLD>";

                //riga2
                retValue += "</paragraph><paragraph size=\"8\" leading=\"8.0\">";
                //
                //seconda parte intestazione
                indirizzoAsilo = PreferenzeUtils.getValoreText("indirizzoAsilo", database);
                if ((indirizzoAsilo != null && indirizzoAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(indirizzoAsilo) + "<NEWLINE />";
                }
                capAsilo = PreferenzeUtils.getValoreText("capAsilo", database);
                if ((capAsilo != null && capAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(capAsilo) + " ";
                }
                cittaAsilo = PreferenzeUtils.getValoreText("cittaAsilo", database);
                if ((cittaAsilo != null && cittaAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(cittaAsilo);
                }
                provAsilo = PreferenzeUtils.getValoreText("provAsilo", database);
                if ((provAsilo != null && provAsilo.Length > 0))
                {
                    retValue += " - " + HttpUtility.HtmlEncode(provAsilo);
                }
                partitaIvaAsilo = PreferenzeUtils.getValoreText("partitaIvaAsilo", database);
                codFiscaleAsilo = PreferenzeUtils.getValoreText("codFiscaleAsilo", database);
                if (((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0) || (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0)))
                {
                    retValue += "<NEWLINE /></paragraph><paragraph size=\"8\" leading=\"8.0\">";
                    if (((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0) && (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0)))
                    {
                        retValue += "P.I. " + HttpUtility.HtmlEncode(partitaIvaAsilo) + " - C.F. " + HttpUtility.HtmlEncode(codFiscaleAsilo);
                    }
                    else if ((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0))
                    {
                        retValue += "P.I. " + HttpUtility.HtmlEncode(partitaIvaAsilo);
                    }
                    else if ((codFiscaleAsilo != null && codFiscaleAsilo.Length > 0))
                    {
                        retValue += "C.F. " + HttpUtility.HtmlEncode(codFiscaleAsilo);
                    }
                }
                // The contact lines are emitted exactly as in the other complete variants.
                telAsilo = PreferenzeUtils.getValoreText("telAsilo", database);
                faxAsilo = PreferenzeUtils.getValoreText("faxAsilo", database);
                eMailAsilo = PreferenzeUtils.getValoreText("eMailAsilo", database);
                if (((telAsilo != null && telAsilo.Length > 0) || (faxAsilo != null && faxAsilo.Length > 0) || (eMailAsilo != null && eMailAsilo.Length > 0)))
                {
                    retValue += "<NEWLINE /></paragraph><paragraph size=\"8\" leading=\"8.0\">";
                    if ((telAsilo != null && telAsilo.Length > 0))
                    {
                        retValue += "<NEWLINE />" + "Tel.: " + HttpUtility.HtmlEncode(telAsilo);
                    }
                    if ((faxAsilo != null && faxAsilo.Length > 0))
                    {
                        retValue += "<NEWLINE />" + "Fax: " + HttpUtility.HtmlEncode(faxAsilo);
                    }
                    if ((eMailAsilo != null && eMailAsilo.Length > 0))
                    {
                        retValue += "<NEWLINE />" + "E-mail: " + HttpUtility.HtmlEncode(eMailAsilo);
                    }
                }
                retValue += "</paragraph>";
                //chiusura colonna 2
                retValue += "</cell>";
                //chiusura riga 1
                retValue += "</row>";
                //chiusura tabella
                retValue += "</table>";
                // Returned without formatting.
                return retValue;
            }
            // The reduced right header keeps the two-column 70;30 layout of the complete one, with
            // an empty first cell in place of the logo, so the text lands in the same spot; unlike
            // the other reduced variants it applies the landscape width.
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + IntestDxRidottaFile)) == 0)
            {
                //
                //la primaimmagine è l'intestazione
                //
                //giustifico a destra
                cellAlign = "100%";
                if (AttributiStampUtils.getOrientamentoFoglio(attributi) == OrientamentoFoglio.Orizzontale)
                {
                    //si era impostato 90% (ossia 90 percento della larghezza pagina) ma con dimensioni riferite alla pagina verticale
                    //e con il foglio orizzontale questo valore risulta scalato in proporzione; quindi con il foglio orizzontale occorre
                    //calcolare la larghezza della pagina orizzontale in rapporto al foglio verticale e il calcolo è: (90 * (29.7 - 0.76) / 21)
                    //che equivale a 123,9; 123,9-100=23,9 (l'immagine però ne occupa 16) quindi si usa 71%
                    cellAlign = "71%";
                }
                
                //
                //creo una tabella di 1 riga e 2 colonne
                //
                retValue += "<table columns=\"2\" width=\"" + cellAlign + "\" align=\"Right\" cellpadding=\"0\" cellspacing=\"5\"" +
                    " widths=\"70;30\" borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" red=\"255\" green=\"255\" blue=\"255\">";
                //riga 1
                retValue += "<row>";
                //colonna1 (colonna vuota)
                retValue += "<cell> </cell>";
                //colonna 2
                retValue += "<cell borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" horizontalalign=\"Left\"" +
                    " verticalalign=\"Top\" colspan=\"1\" header=\"true\" leading=\"8.0\">";

                //riga1
                retValue += "<paragraph size=\"12\" leading=\"12.0\"><BOLD>";
                // Name, address and tax fields as in the other reduced variants, placed in the 30%
                // right-hand column.
                nomeAsilo = PreferenzeUtils.getValoreText("nomeAsilo", database);
                if ((nomeAsilo != null && nomeAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(nomeAsilo) + "<NEWLINE />";
                }
                retValue += "</BOLD>";

                //riga2
                retValue += "</paragraph><paragraph size=\"8\" leading=\"8.0\">";
                //
                //seconda parte intestazione
                indirizzoAsilo = PreferenzeUtils.getValoreText("indirizzoAsilo", database);
                if ((indirizzoAsilo != null && indirizzoAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(indirizzoAsilo) + "<NEWLINE />";
                }
                capAsilo = PreferenzeUtils.getValoreText("capAsilo", database);
                if ((capAsilo != null && capAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(capAsilo) + " ";
                }
                cittaAsilo = PreferenzeUtils.getValoreText("cittaAsilo", database);
                if ((cittaAsilo != null && cittaAsilo.Length > 0))
                {
                    retValue += HttpUtility.HtmlEncode(cittaAsilo);
                }
                provAsilo = PreferenzeUtils.getValoreText("provAsilo", database);
                if ((provAsilo != null && provAsilo.Length > 0))
                {
                    retValue += " - " + HttpUtility.HtmlEncode(provAsilo);
                }
                // With no tax values the right-hand column holds only the name and address lines.
                partitaIvaAsilo = PreferenzeUtils.getValoreText("partitaIvaAsilo", database);
                codFiscaleAsilo = PreferenzeUtils.getValoreText("codFiscaleAsilo", database);
                if (((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0) || (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0)))
                {
                    retValue += "<NEWLINE /></paragraph><paragraph size=\"8\" leading=\"8.0\">";
                    if (((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0) && (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0)))
                    {
                        retValue += "P.I. " + HttpUtility.HtmlEncode(partitaIvaAsilo) + " - C.F. " + HttpUtility.HtmlEncode(codFiscaleAsilo);
                    }
                    else if ((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0))
                    {
                        retValue += "P.I. " + HttpUtility.HtmlEncode(partitaIvaAsilo);
                    }
                    else if ((codFiscaleAsilo != null && codFiscaleAsilo.Length > 0))
                    {
                        retValue += "C.F. " + HttpUtility.HtmlEncode(codFiscaleAsilo);
                    }
                }
                retValue += "</paragraph>";
                //chiusura colonna 2
                retValue += "</cell>";
                //chiusura riga 1
                retValue += "</row>";
                //chiusura tabella
                retValue += "</table>";
                // Returned without formatting.
                return retValue;
            }
            // Logo-only header: a single cell whose horizontal alignment is taken from
            // textFormat.align; this is the only header branch that reads textFormat.
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + IntestLogoFile)) == 0)
            {
                //
                //la prima immagine è il logo
                //
                logoAsiloTempFileName = TempFilesUtils.getTempFile("logoAsilo", "jpg");
                // If no logo is stored the branch emits nothing at all and returns the empty
                // retValue without going through formatting.
                logoAsilo = RagSocialiUtils.getLogo(database);
                if (logoAsilo != null)
                {
                    // The file is written before the table is built because the image tag below
                    // refers to it by URL.
                    logoAsilo.Save(logoAsiloTempFileName);
                    //
                    //creo una tabella di 1 riga e 1 colonna
                    //
                    const Int32 maxWidth = 80;
                    // A single full-width centred table whose one cell carries the alignment from
                    // textFormat.
                    retValue += "<table columns=\"1\" width=\"100%\" align=\"Center\" cellpadding=\"0\" cellspacing=\"5\"" +
                        " widths=\"100\" borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" red=\"255\" green=\"255\" blue=\"255\">";
                    //riga 1
                    retValue += "<row>";
                    //colonna1
                    retValue += "<cell borderwidth=\"0\" left=\"true\" right=\"true\" top=\"true\" bottom=\"true\" horizontalalign=\"" +
                        textFormat.align + "\" verticalalign=\"Top\" colspan=\"1\" header=\"true\" leading=\"8.0\">";
                    // The same 80-unit fit as in the other logo branches.
                    logoWidth = logoAsilo.Size.Width;
                    logoHeigth = logoAsilo.Size.Height;
                    size = maxWidth;
                    if (logoWidth > size || logoHeigth > size)
                    {
                        if (logoWidth > logoHeigth)
                        {
                            sizeRatio = size / (float)logoWidth;
                        }
                        else
                        {
                            sizeRatio = size / (float)logoHeigth;
                        }
                        logoWidth = (Int32)(logoWidth * sizeRatio);
                        logoHeigth = (Int32)(logoHeigth * sizeRatio);
                    }
                    // The only content of the cell is the scaled image tag.
                    retValue += "<image url=\"" + new Uri(logoAsiloTempFileName).AbsoluteUri + "\" plainwidth=\"" + logoWidth.ToString() + "\" plainheight=\"" + logoHeigth.ToString() + "\"/>";
                    retValue += "</cell>";
                    //chiusura riga 1
                    retValue += "</row>";
                    //chiusura tabella
                    retValue += "</table>";
                    // Returns the one-cell table unformatted.
                    return retValue;
                }
                // Reached only when getLogo returned null; retValue is still empty here.
                return retValue;
            }
            // The date markers append instead of returning, so control goes on through the
            // remaining comparisons and then to the formatting step.
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + DataRidottaFile)) == 0)
            {
                //
                //data ridotta
                //
                Object stampDate = database.getCurrentTime();
                // getCurrentTime returns an Object; when it is null, a run of spaces is written in
                // place of the date.
                if (stampDate != null)
                {
                    // The cast unboxes the value and throws InvalidCastException if it is not a
                    // DateTime; ToShortDateString follows the current culture's short date
                    // pattern.
                    retValue += HttpUtility.HtmlEncode(((DateTime)stampDate).ToShortDateString());
                }
                else
                {
                    retValue += "             ";
                }
            }
            // Long date variant, chosen with the same exact comparison against its own marker
            // file.
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + DataComplFile)) == 0)
            {
                //
                //data completa
                //
                Object stampDate = database.getCurrentTime();
                if (stampDate != null)
                {
                    // ToLongDateString uses the current culture's long date pattern; the result is
                    // encoded like the header values.
                    retValue += HttpUtility.HtmlEncode(((DateTime)stampDate).ToLongDateString());
                }
                else
                {
                    // Blanks again stand in for the date when the database gives no time.
                    retValue += "                                ";
                }
            }
            // Date and time variant, the last marker that replaceImage tests.
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + DataOraFile)) == 0)
            {
                //
                //data e ora
                //
                Object stampDate = database.getCurrentTime();
                if (stampDate != null)
                {
                    // Short date, a space, then a 24-hour time with two-digit fields: 9:05 becomes
                    // "09:05" and 14:30 stays "14:30"; seconds are dropped.
                    retValue += HttpUtility.HtmlEncode(((DateTime)stampDate).ToShortDateString() + " " + ((DateTime)stampDate).Hour.ToString("00") + ":" + ((DateTime)stampDate).Minute.ToString("00"));
                }
                else
                {
                    // Blank fallback used when getCurrentTime returns null.
                    retValue += "                       ";
                }
            }
            //riformatto in rtf
            if (!String.IsNullOrEmpty(retValue))
            {
                // Only date text reaches this call, because every header branch has already
                // returned; the raw text is passed on together with textFormat and attributi.
                return StampUtils.formatPictText(retValue, textFormat, attributi);
            }
            else
            {
                // An empty string here means that imageString matched none of the ten markers.
                return retValue;
            }
        }
        /// <summary>
        /// Finds which marker imageString equals and returns the RTF tree parsed from the .iap file
        /// with the same number; with no match the result is a new, empty RtfTree.
        /// </summary>
        public static RtfTree getImageTree(String imageString)
        {
            // Created up front so that an input matching no marker still returns a tree object
            // rather than null.
            RtfTree retValue = new RtfTree();
            //
            //carico i testi su array
            //
            String[] fileString = new String[10];
            String[] fileStringPict = new String[10];
            fileString[0] = IntestCentComplFile;
            fileString[1] = IntestCentRidottaFile;
            fileString[2] = IntestSxCompletaFile;
            fileString[3] = IntestSxRidottaFile;
            fileString[4] = IntestDxCompletaFile;
            fileString[5] = IntestDxRidottaFile;
            fileString[6] = IntestLogoFile;
            fileString[7] = DataRidottaFile;
            fileString[8] = DataComplFile;
            fileString[9] = DataOraFile;
            fileStringPict[0] = IntestCentComplPictFile;
            fileStringPict[1] = IntestCentRidottaPictFile;
            fileStringPict[2] = IntestSxCompletaPictFile;
            fileStringPict[3] = IntestSxRidottaPictFile;
            fileStringPict[4] = IntestDxCompletaPictFile;
            fileStringPict[5] = IntestDxRidottaPictFile;
            fileStringPict[6] = IntestLogoPictFile;
            fileStringPict[7] = DataRidottaPictFile;
            fileStringPict[8] = DataComplPictFile;
            fileStringPict[9] = DataOraPictFile;
            // Markers are checked in array order and the loop stops at the first match; each
            // iteration reads its marker file from disk again.
            for (Int32 i = 0; i < fileString.Length; i++)
            {
                // This is the same exact comparison replaceImage uses, so an imageString
                // recognised there selects the picture with the same number here.
                if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + fileString[i])) == 0)
                {
                    // LoadRtfText parses the whole .iap file as RTF text into the tree that is
                    // returned.
                    retValue.LoadRtfText(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirPict + fileStringPict[i]));
                    return retValue;
                }
            }
            // No marker matched; the empty tree from the start of the method is returned.
            return retValue;
        }
    }
}
