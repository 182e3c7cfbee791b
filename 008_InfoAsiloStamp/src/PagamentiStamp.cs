/*
 * Replaces placeholder images in a payments print template with content and renders the result to
 * PDF. A template image arrives as a string. replaceImage compares that string with reference
 * strings stored in .iad files under the program folder. On a match it returns either tag markup
 * (payment tables, totals, signature blocks) or formatted text read from the child, father and
 * mother records in MySQL. getImageTree uses the same .iad files to pick the .iap RTF file at the
 * same index and load it into an RtfTree. generatePdf parses an XML file with the iTextSharp
 * XmlParser and the payments tag map, and writes the PDF.
 */
using System;
using System.IO;
using System.Reflection;
using iTextSharp.text;
using iTextSharp.text.xml;
using iTextSharp.text.pdf;
using MySql.Data.MySqlClient;
using System.Data;
using Net.Sgoliver.NRtfTree.Core;
using InfoNido;
using System.Web;

namespace InfoAsiloStamp
{
    /// <summary>
    /// Static holder of file-name constants and three entry points. It has no mutable fields, so
    /// every call reads the reference files from disk again, and every replaceImage call that gets
    /// past the payment checks queries the database again.
    /// </summary>
    public static class PagamentiStamp
    {
        //nomi dei file:
        public const string FILENAME = "pagamenti";
        /// <summary>
        /// Public names visible to callers. generatePdf builds the tag map path from its own
        /// literal, so renaming TAGMAP_FILENAME here does not move the file it actually loads.
        /// </summary>
        public const string TAGMAP_FILENAME = "tagMapPagamenti.xml";

        //cartelle dove dono presenti le image map:
        private const string dirTagMap = "\\Stamp\\PagamentiIcon\\TagMap\\";
        /// <summary>
        /// Folders are relative to the directory of the entry assembly and start with a backslash.
        /// They are appended straight onto Path.GetDirectoryName(...) by string concatenation
        /// rather than Path.Combine, so the separators must stay Windows-style for the paths to
        /// resolve.
        /// </summary>
        private const string dirByteData = "\\Stamp\\PagamentiIcon\\ByteData\\";
        /// <summary>
        /// Holds the .iap RTF files that getImageTree loads once a reference .iad file has matched.
        /// Unlike the other two folder names it is public.
        /// </summary>
        public const string dirPict = "\\Stamp\\PagamentiIcon\\Pict\\";
        //nomi dei file contenenti i testi in codice rtf:
        private const string tabPagamentiRidottaFile = "1001_ByteData.iad";
        private const string tabPagamentiCompletaFile = "1002_ByteData.iad";
        private const string totalePagamentiFile = "1003_ByteData.iad";
        private const string totalePagamentiDettagliatoFile = "1004_ByteData.iad";
        //dati del bimbo:
        private const string bimboNomeFile = "0150_ByteData.iad";
        private const string bimboCognomeFile = "0151_ByteData.iad";
        private const string bimboSessoFile = "0175_ByteData.iad";
        private const string bimboCittadinanzaFile = "0156_ByteData.iad";
        private const string bimboDataNascitaFile = "0166_ByteData.iad";
        private const string bimboCittaNascitaFile = "0167_ByteData.iad";
        private const string bimboProvinciaNascitaFile = "0168_ByteData.iad";
        private const string bimboCodFiscaleFile = "0170_ByteData.iad";
        private const string bimboIndirizzoFile = "0152_ByteData.iad";
        private const string bimboCittaFile = "0153_ByteData.iad";
        private const string bimboCapFile = "0154_ByteData.iad";
        private const string bimboProvinciaFile = "0155_ByteData.iad";
        private const string bimboIndirizzoDomFile = "0159_ByteData.iad";
        private const string bimboCittaDomFile = "0160_ByteData.iad";
        private const string bimboCapDomFile = "0161_ByteData.iad";
        private const string bimboProvDomFile = "0162_ByteData.iad";
        private const string bimboDatiDomFile = "0163_ByteData.iad";
        //firme generali:
        private const string FirmeGenFile = "0250_ByteData.iad";
        private const string FirmeGenRespFile = "0251_ByteData.iad";
        //dati del padre:
        private const string padreNomeFile = "0001_ByteData.iad";
        private const string padreCognomeFile = "0002_ByteData.iad";
        private const string padreIndirizzoFile = "0003_ByteData.iad";
        private const string padreCittaFile = "0004_ByteData.iad";
        private const string padreCapFile = "0005_ByteData.iad";
        private const string padreProvinciaFile = "0006_ByteData.iad";
        private const string padreCittadinanzaFile = "0007_ByteData.iad";
        private const string padreNumDocumentoFile = "0008_ByteData.iad";
        private const string padreTipoDocumentoFile = "0009_ByteData.iad";
        private const string padreTelAbitazioneFile = "0010_ByteData.iad";
        private const string padreTelLavoroFile = "0011_ByteData.iad";
        private const string padreCellulareFile = "0012_ByteData.iad";
        private const string padreCondLavFile = "0013_ByteData.iad";
        private const string padreProfessioneFile = "0014_ByteData.iad";
        private const string padreDataNascitaFile = "0017_ByteData.iad";
        private const string padreCittaNascitaFile = "0018_ByteData.iad";
        private const string padreProvinciaNascitaFile = "0019_ByteData.iad";
        private const string padreCodFiscaleFile = "0020_ByteData.iad";
        private const string padreSessoFile = "0021_ByteData.iad";
        private const string padreEMailFile = "0022_ByteData.iad";
        //dati della madre:
        private const string madreNomeFile = "0050_ByteData.iad";
        private const string madreCognomeFile = "0051_ByteData.iad";
        private const string madreIndirizzoFile = "0052_ByteData.iad";
        private const string madreCittaFile = "0053_ByteData.iad";
        private const string madreCapFile = "0054_ByteData.iad";
        private const string madreProvinciaFile = "0055_ByteData.iad";
        private const string madreCittadinanzaFile = "0056_ByteData.iad";
        private const string madreNumDocumentoFile = "0057_ByteData.iad";
        private const string madreTipoDocumentoFile = "0058_ByteData.iad";
        private const string madreTelAbitazioneFile = "0059_ByteData.iad";
        private const string madreTelLavoroFile = "0060_ByteData.iad";
        private const string madreCellulareFile = "0061_ByteData.iad";
        private const string madreCondLavFile = "0062_ByteData.iad";
        private const string madreProfessioneFile = "0063_ByteData.iad";
        private const string madreDataNascitaFile = "0066_ByteData.iad";
        private const string madreCittaNascitaFile = "0067_ByteData.iad";
        private const string madreProvinciaNascitaFile = "0068_ByteData.iad";
        private const string madreCodFiscaleFile = "0069_ByteData.iad";
        private const string madreSessoFile = "0070_ByteData.iad";
        private const string madreEMailFile = "0071_ByteData.iad";

        /* Nomi dei file .iap: */
        public const string tabPagamentiRidottaPictFile = "1001.iap";
        public const string tabPagamentiCompletaPictFile = "1002.iap";
        public const string totalePagamentiPictFile = "1003.iap";
        public const string totalePagamentiDettagliatoPictFile = "1004.iap";
        //dati del bimbo:
        public const string bimboNomePictFile = "0150.iap";
        public const string bimboCognomePictFile = "0151.iap";
        public const string bimboSessoPictFile = "0175.iap";
        public const string bimboCittadinanzaPictFile = "0156.iap";
        public const string bimboDataNascitaPictFile = "0166.iap";
        public const string bimboCittaNascitaPictFile = "0167.iap";
        public const string bimboProvinciaNascitaPictFile = "0168.iap";
        public const string bimboCodFiscalePictFile = "0170.iap";
        public const string bimboIndirizzoPictFile = "0152.iap";
        public const string bimboCittaPictFile = "0153.iap";
        public const string bimboCapPictFile = "0154.iap";
        public const string bimboProvinciaPictFile = "0155.iap";
        public const string bimboIndirizzoDomPictFile = "0159.iap";
        public const string bimboCittaDomPictFile = "0160.iap";
        public const string bimboCapDomPictFile = "0161.iap";
        public const string bimboProvDomPictFile = "0162.iap";
        public const string bimboDatiDomPictFile = "0163.iap";
        //firme generali:
        public const string FirmeGenPictFile = "0250.iap";
        public const string FirmeGenRespPictFile = "0251.iap";
        //dati del padre:
        public const string padreNomePictFile = "0001.iap";
        public const string padreCognomePictFile = "0002.iap";
        public const string padreIndirizzoPictFile = "0003.iap";
        public const string padreCittaPictFile = "0004.iap";
        public const string padreCapPictFile = "0005.iap";
        public const string padreProvinciaPictFile = "0006.iap";
        public const string padreCittadinanzaPictFile = "0007.iap";
        public const string padreNumDocumentoPictFile = "0008.iap";
        public const string padreTipoDocumentoPictFile = "0009.iap";
        public const string padreTelAbitazionePictFile = "0010.iap";
        public const string padreTelLavoroPictFile = "0011.iap";
        public const string padreCellularePictFile = "0012.iap";
        public const string padreCondLavPictFile = "0013.iap";
        public const string padreProfessionePictFile = "0014.iap";
        public const string padreDataNascitaPictFile = "0017.iap";
        public const string padreCittaNascitaPictFile = "0018.iap";
        public const string padreProvinciaNascitaPictFile = "0019.iap";
        public const string padreCodFiscalePictFile = "0020.iap";
        public const string padreSessoPictFile = "0021.iap";
        public const string padreEMailPictFile = "0022.iap";
        //dati della madre:
        public const string madreNomePictFile = "0050.iap";
        public const string madreCognomePictFile = "0051.iap";
        public const string madreIndirizzoPictFile = "0052.iap";
        public const string madreCittaPictFile = "0053.iap";
        public const string madreCapPictFile = "0054.iap";
        public const string madreProvinciaPictFile = "0055.iap";
        public const string madreCittadinanzaPictFile = "0056.iap";
        public const string madreNumDocumentoPictFile = "0057.iap";
        public const string madreTipoDocumentoPictFile = "0058.iap";
        public const string madreTelAbitazionePictFile = "0059.iap";
        public const string madreTelLavoroPictFile = "0060.iap";
        public const string madreCellularePictFile = "0061.iap";
        public const string madreCondLavPictFile = "0062.iap";
        public const string madreProfessionePictFile = "0063.iap";
        public const string madreDataNascitaPictFile = "0066.iap";
        public const string madreCittaNascitaPictFile = "0067.iap";
        public const string madreProvinciaNascitaPictFile = "0068.iap";
        public const string madreCodFiscalePictFile = "0069.iap";
        public const string madreSessoPictFile = "0070.iap";
        public const string madreEMailPictFile = "0071.iap";

        #region costanti

        /// <summary>
        /// Expected character lengths of the child and parent reference strings. replaceImage
        /// compares imageString.Length against these before calling File.ReadAllText, and
        /// &amp;&amp; short-circuits, so an image of a different length skips the disk read. Each
        /// value must equal the length of the text read from its .iad file. If a reference file is
        /// replaced and its length changes, that branch can never match and the placeholder yields
        /// nothing. Payment and signature placeholders have no such constants.
        /// </summary>
        private const int padreNomeFileLength = 13112;
        private const int padreCognomeFileLength = 15496;
        private const int padreIndirizzoFileLength = 14784;
        private const int padreCittaFileLength = 12688;
        private const int padreCapFileLength = 12208;
        private const int padreProvinciaFileLength = 12512;
        private const int padreCittadinanzaFileLength = 14512;
        private const int padreNumDocumentoFileLength = 20832;
        private const int padreTipoDocumentoFileLength = 20048;
        private const int padreTelAbitazioneFileLength = 13816;
        private const int padreTelLavoroFileLength = 20112;
        private const int padreCellulareFileLength = 12016;
        private const int padreCondLavFileLength = 20104;
        private const int padreProfessioneFileLength = 16160;
        private const int padreDataNascitaFileLength = 15424;
        private const int padreCittaNascitaFileLength = 20912;
        private const int padreProvinciaNascitaFileLength = 15424;
        private const int padreCodFiscaleFileLength = 22168;
        private const int padreSessoFileLength = 15928;
        private const int padreEMailFileLength = 13344;
        private const int madreNomeFileLength = 12040;
        private const int madreCognomeFileLength = 15160;
        private const int madreIndirizzoFileLength = 13976;
        private const int madreCittaFileLength = 11584;
        private const int madreCapFileLength = 11024;
        private const int madreProvinciaFileLength = 11512;
        private const int madreCittadinanzaFileLength = 13664;
        private const int madreNumDocumentoFileLength = 14688;
        private const int madreTipoDocumentoFileLength = 14152;
        private const int madreTelAbitazioneFileLength = 12560;
        private const int madreTelLavoroFileLength = 14488;
        private const int madreCellulareFileLength = 11008;
        private const int madreCondLavFileLength = 14624;
        private const int madreProfessioneFileLength = 15640;
        private const int madreDataNascitaFileLength = 14888;
        private const int madreCittaNascitaFileLength = 14984;
        private const int madreProvinciaNascitaFileLength = 14760;
        private const int madreCodFiscaleFileLength = 16000;
        private const int madreSessoFileLength = 12280;
        private const int madreEMailFileLength = 12160;
        /// <summary>
        /// Child lengths follow the same rule as the adult ones: they are compared before the file
        /// read and must match the file text exactly.
        /// </summary>
        private const int bimboNomeFileLength = 12504;
        private const int bimboCognomeFileLength = 15408;
        private const int bimboIndirizzoFileLength = 14288;
        private const int bimboCittaFileLength = 12176;
        private const int bimboCapFileLength = 11448;
        private const int bimboProvinciaFileLength = 11880;
        private const int bimboCittadinanzaFileLength = 13968;
        private const int bimboIndirizzoDomFileLength = 24960;
        private const int bimboCittaDomFileLength = 15440;
        private const int bimboCapDomFileLength = 14968;
        private const int bimboProvDomFileLength = 15552;
        private const int bimboDatiDomFileLength = 15208;
        private const int bimboDataNascitaFileLength = 15336;
        private const int bimboCittaNascitaFileLength = 15168;
        private const int bimboProvinciaNascitaFileLength = 15088;
        private const int bimboCodFiscaleFileLength = 22120;
        private const int bimboSessoFileLength = 12624;
        #endregion

        /// <summary>
        /// Resolves one placeholder image to replacement content by trying groups in a fixed order:
        /// payment tables and totals, then child fields, then signatures, then father, then mother.
        /// Each group returns as soon as it matches, so later groups run only when earlier ones did
        /// not. Payment and signature results are raw table markup. Field values are wrapped by
        /// StampUtils.formatPictText with textFormat and attributi. An image that matches nothing
        /// yields the empty string.
        /// </summary>
        public static string replaceImage(string imageString, object parameters, FormatRtf textFormat,string attributi, InfoNidoDB database)
        {
            /*
            * Procedura per il riconoscimento delle immagini di testo sostituibili(tagmap) e sostituzione
            *  con il codice rtf del testo contenuto dentro di esse. Si riconosce l'immagine dal confronto 
            *  tra la stringa che rappresenta l'immagine presa come parametro e quella presente nel file indicato. 
            */
            string retString = "";
            // parameters must be a PagamentiParam, otherwise the cast throws InvalidCastException.
            // Its pagamentiList feeds the four payment branches, and its bimboID keys all three
            // database queries further down.
            PagamentiParam param = (PagamentiParam)parameters;
            MySqlCommand cmd;
            InfoNidoResult res;
            string s;
            // Scratch values shared by the payment branches: d holds a row's imponibile, totIva
            // its totaleIva, and tot their sum.
            decimal d, totIva, tot;
            // Used only by the detailed-total branch, where it decides whether the breakdown lines
            // print numbers or dashes.
            Boolean visualizzaIvaInDettaglioPagamenti;

            //========TABELLA PAGAMENTI INFANTE (completa)=====
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + tabPagamentiCompletaFile)) == 0)
            {
                // Complete table: one row per payment with date, number, total, VAT, paid mark and
                // notes.
                DataTable pagamentiList = param.pagamentiList;
                // Six columns whose relative widths 15+8+17+15+12+33 add up to 100 against a 100%
                // table width. Adding or removing a column means changing the columns count, the
                // widths list and every row's cell count together.
                retString += "<TABLE cellpadding=\"1.0\" columns=\"6\" widths=\"15;8;17;15;12;33\" width=\"100%\" align=\"center\">";
                retString += "<ROW>";
                // Header cells use the bottom-bordered cell tag and data cells the borderless one,
                // so only the header row is underlined.
                retString += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>Data</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
                retString += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOCELL><BOLD>Num.</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
                retString += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCELL><BOLD>Importo tot. (€)</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
                retString += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCELL><BOLD>T. Iva (€)</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
                retString += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOCELL><BOLD>Pagato</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
                retString += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>Note</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
                retString += "</ROW>";

                // Emits one table row per DataTable row, in the table's order. An empty list still
                // yields a table holding just the header row.
                foreach (DataRow row in pagamentiList.Rows)
                {
                	// contenutoXML is turned into a DataSet for each row. The VAT cell below needs
                	// that DataSet to contain a table named opzioni with at least one row and a
                	// dettaglioIva column; otherwise the lookup throws.
                	DataSet contenuto = DocFiscaliUtils.contenutoToDataSet(row["contenutoXML"].ToString());

                    retString += "<ROW>";
                    //  DATA:
                    retString += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";
                    // The data column must hold a DateTime, and a DBNull value makes the cast
                    // throw. ToShortDateString follows the current culture, so the printed date
                    // format depends on the machine's regional settings.
                    retString += ((DateTime)row["data"]).ToShortDateString();
                    retString += "</TESTOCELL></CELLNOBORDER>";
                    // NUMERO
                    retString += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOCELL>";
                    // A missing numero arrives here as the empty string because DBNull.ToString()
                    // returns "", so the Length test is what prints --- for it.
                    s = row["numero"].ToString();
                    if (s == null || s.Length == 0)
                        retString += "---";
                    else
                        retString += s.ToString();
                    retString += "</TESTOCELL></CELLNOBORDER>";
                    // IMPORTO (TOTALE)
                    d = decimal.Parse(row["imponibile"].ToString());
                    // The printed amount is imponibile plus totaleIva: for 100.00 and 22.00, tot
                    // is 122.00 and prints as "122.00". decimal.Parse uses the current culture, so
                    // the stored text must use its decimal separator. An empty or DBNull value
                    // throws FormatException and aborts the whole table.
                    totIva = decimal.Parse(row["totaleIva"].ToString());
                    tot = d + totIva;
                    retString += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCELL>";
                    // The format "0.00" always shows exactly two decimals, so 7.5 prints as 7.50.
                    retString += tot.ToString("0.00");
                    retString += "</TESTOCELL></CELLNOBORDER>";
                    //IVA
                    retString += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCELL>";
                    // Per-document option. When dettaglioIva is the string "0" the VAT cell shows
                    // ---, even though the total column still includes the VAT. Any other value,
                    // including an empty one, prints totIva.
                    if (contenuto.Tables["opzioni"].Rows[0]["dettaglioIva"].ToString().CompareTo("0") == 0)
                        retString += "---";
                    else
                        retString += totIva.ToString("0.00");
                    retString += "</TESTOCELL></CELLNOBORDER>";
                    // PAGATO
                    retString += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOCELL>";
                    // Only the exact string "1" prints P. "0", an empty or DBNull value, or any
                    // other text prints ---.
                    if (row["pagato"].ToString().CompareTo("1") == 0)
                        retString += "P";
                    else
                        retString += "---";
                    retString += "</TESTOCELL></CELLNOBORDER>";
                    //NOTE
                    retString += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";
                    // Notes are free text from the record, so they are HTML-encoded before going
                    // into the cell markup; this escapes characters such as < and & that would
                    // otherwise mix with the table tags built here. Empty or DBNull notes print
                    // ---.
                    s = row["note"].ToString();
                    if (s == null || s.Length == 0)
                       retString += "---";
                    else
                        retString += HttpUtility.HtmlEncode(s);
                    retString += "</TESTOCELL></CELLNOBORDER>";
                    retString += "</ROW>";
                }
                retString += "</TABLE>";
                return retString;
            }

            //========TABELLA PAGAMENTI INFANTE (ridotta)=====
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + tabPagamentiRidottaFile)) == 0)
            {
                // Reduced table: only date and total, with no parse of contenutoXML.
                DataTable pagamentiList = param.pagamentiList;
                // Three columns of relative width 15, 20 and 65. Only the first two are filled;
                // the wide third column stays blank, which keeps date and amount in narrow columns
                // on the left.
                retString += "<TABLE cellpadding=\"1.0\" columns=\"3\" widths=\"15;20;65\" width=\"100%\" align=\"center\">";
                retString += "<ROW>";
                retString += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>Data</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
                retString += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCELL><BOLD>Importo tot. (€)</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
                // The third header cell holds only a space and uses the borderless tag, so only
                // the first two headers are underlined.
                retString += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD> </BOLD></TESTOCELL></CELLNOBORDER>";
                retString += "</ROW>";

                foreach (DataRow row in pagamentiList.Rows)
                {
                    retString += "<ROW>";
                    //DATA:
                    retString += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";
                    retString += ((DateTime)row["data"]).ToShortDateString();
                    retString += "</TESTOCELL></CELLNOBORDER>";
                    //IMPORTO (TOTALE):
                    d = decimal.Parse(row["imponibile"].ToString());
                    // Same sum as the complete table, so both layouts print the same total for a
                    // given row. This layout reads no opzioni table, so rows do not need a valid
                    // contenutoXML here.
                    totIva = decimal.Parse(row["totaleIva"].ToString());
                    tot = d + totIva;
                    retString += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCELL>";
                    retString += tot.ToString("0.00");
                    retString += "</TESTOCELL></CELLNOBORDER>";
                    // An empty borderless cell closes each row so that it has the three cells the
                    // table declares.
                    retString += "<CELLNOBORDER></CELLNOBORDER></ROW>";
                }
                retString += "</TABLE>";
                return retString;
            }

            //=========TOTALE PAGAMENTI INFANTE==========
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + totalePagamentiFile)) == 0)
            {
                // Single grand total over all payments, returned as formatted text rather than a
                // table.
                DataTable pagamentiList = param.pagamentiList;
                decimal imponibileTotale = new decimal(0);
                decimal ivaTotale = new decimal(0);
                foreach (DataRow row in pagamentiList.Rows)
                {
                    // Sums each column across all rows, then adds the two sums. For rows (100.00,
                    // 22.00) and (50.00, 11.00), imponibileTotale is 150.00, ivaTotale is 33.00
                    // and tot is 183.00. An empty list gives 0.
                    imponibileTotale += decimal.Parse(row["imponibile"].ToString());
                    ivaTotale += decimal.Parse(row["totaleIva"].ToString());
                }
                tot = imponibileTotale + ivaTotale;
                // Unlike the tables, this value goes through formatPictText like a field
                // placeholder. The format "€ 0.00" puts the euro sign and a space before the
                // number with no thousands separator, so 1234.5 prints as "€ 1234.50".
                retString += StampUtils.formatPictText(tot.ToString("€ 0.00"), textFormat, attributi);
                return retString;
            }

            //========TOTALE PAGAMENTI INFANTE (tabella riassuntiva)============
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + totalePagamentiDettagliatoFile)) == 0)
            {
                // Summary table: imponibile total, VAT total and grand total, each on its own row.
                DataTable pagamentiList = param.pagamentiList;
                decimal imponibileTotale = new decimal(0);
                decimal ivaTotale = new decimal(0);
                DataSet contenuto;
                // Starts true and can only be switched off. A single row whose
                // opzioni.dettaglioIva is "0" hides both the imponibile and the VAT totals for the
                // whole summary, while the grand total still prints.
                visualizzaIvaInDettaglioPagamenti = true;
                foreach (DataRow row in pagamentiList.Rows)
                {
		                // Every row's contenutoXML is parsed here. Unlike the plain total, this
		                // branch therefore needs each row to carry an opzioni table with a first
		                // row.
		                contenuto = DocFiscaliUtils.contenutoToDataSet(row["contenutoXML"].ToString());
		                if (contenuto.Tables["opzioni"].Rows[0]["dettaglioIva"].ToString().CompareTo("0") == 0)
		                    visualizzaIvaInDettaglioPagamenti = false;
                    // Amounts are summed whatever the flag says, so hiding the breakdown never
                    // changes the grand total.
                    imponibileTotale += decimal.Parse(row["imponibile"].ToString());
                    ivaTotale += decimal.Parse(row["totaleIva"].ToString());
                }
                tot = imponibileTotale + ivaTotale;
                // Three columns of relative width 20, 15 and 65: label, right-aligned amount, and
                // an empty filler cell on every row.
                retString += "<TABLE cellpadding=\"1.0\" columns=\"3\" widths=\"20;15;65\" width=\"100%\" align=\"center\">";
                retString += "<ROW><CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";
                retString += "Totale imponibile:";
                retString += "</TESTOCELL></CELLNOBORDER><CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCELL>";
                // Example: with two rows whose dettaglioIva values are "1" and "0", the flag ends
                // false. Totale imponibile and Totale iva then both show ---, and only Totale
                // pagamenti shows a figure.
                if (visualizzaIvaInDettaglioPagamenti)
                    retString += imponibileTotale.ToString("€ 0.00");
                else
                    retString += "---";
                retString += "</TESTOCELL></CELLNOBORDER><CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"></CELLNOBORDER></ROW>";
                retString += "<ROW><CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";
                retString += "Totale iva:";
                retString += "</TESTOCELL></CELLNOBORDER><CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCELL>";
                if (visualizzaIvaInDettaglioPagamenti)
                    retString += ivaTotale.ToString("€ 0.00");
                else
                    retString += "---";
                retString += "</TESTOCELL></CELLNOBORDER><CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"></CELLNOBORDER></ROW>";
                // The grand-total row is the only one set in bold, in both label and amount.
                retString += "<ROW><CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>";
                retString += "Totale pagamenti:";
                retString += "</BOLD></TESTOCELL></CELLNOBORDER><CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCELL><BOLD>";
                retString += tot.ToString("€ 0.00");
                retString += "</BOLD></TESTOCELL></CELLNOBORDER><CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"></CELLNOBORDER></ROW>";
                retString += "</TABLE>";
                return retString;
            }



            //==========BIMBO======
            cmd = new MySqlCommand("SELECT * FROM bimbi WHERE ID=?ID");
            cmd.Parameters.AddWithValue("?ID", param.bimboID);
            res = database.getResult(cmd);
            // Any count other than exactly one row, including zero, ends the call with the empty
            // string. For an unknown bimboID, child, signature, father and mother placeholders
            // therefore all resolve to nothing.
            if (res.dataTable.Rows.Count != 1)
            {
                return retString;
            }

            // ritorno al campo nome del file del bimbo
            DataRow rowBimbo = res.dataTable.Rows[0];

            // Each child branch checks the length first and reads the reference file only if it
            // fits. The branches form an else-if chain, so at most one of them appends text.
            if (imageString.Length == bimboNomeFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboNomeFile)) == 0)
            {
                // Both DBNull and an empty string count as missing, and a missing field prints a
                // fallback word. Because of this, retString is never empty after a branch has
                // matched, which the check after the chain relies on.
                if (rowBimbo.IsNull("nome") == false
                    && rowBimbo["nome"].ToString().Length != 0)
                {
                    // The value is HTML-encoded here, but formatPictText is applied only once,
                    // after the chain, not inside each branch.
                    retString += HttpUtility.HtmlEncode(rowBimbo["nome"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            // ritorno al campo cognome del file del bimbo
            else if (imageString.Length == bimboCognomeFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboCognomeFile)) == 0)
            {
                if (rowBimbo.IsNull("cognome") == false
                    && rowBimbo["cognome"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowBimbo["cognome"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            // ritorno al campo sesso del file del bimbo
            else if (imageString.Length == bimboSessoFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboSessoFile)) == 0)
            {
                if (rowBimbo.IsNull("sesso") == false
                    && rowBimbo["sesso"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowBimbo["sesso"].ToString());
                }
                else
                {
                    // Sex uses "non specificato" as its fallback, unlike the name fields' "non
                    // inserito".
                    retString += "non specificato";
                }
            }
            // ritorno al campo cittadinanza del file del bimbo
            else if (imageString.Length == bimboCittadinanzaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboCittadinanzaFile)) == 0)
            {
                if (rowBimbo.IsNull("cittadinanza") == false
                    && rowBimbo["cittadinanza"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowBimbo["cittadinanza"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // ritorno al campo dataNascita del file del bimbo
            else if (imageString.Length == bimboDataNascitaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboDataNascitaFile)) == 0)
            {
                // dataNascita has no empty-string test because it is cast to DateTime. A non-null
                // value of another type would make the cast throw.
                if (rowBimbo.IsNull("dataNascita") == false)
                {
                    retString += HttpUtility.HtmlEncode(((DateTime)rowBimbo["dataNascita"]).ToShortDateString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // ritorno al campo cittaNascita del file del bimbo
            else if (imageString.Length == bimboCittaNascitaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboCittaNascitaFile)) == 0)
            {
                if (rowBimbo.IsNull("cittaNascita") == false
                    && rowBimbo["cittaNascita"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowBimbo["cittaNascita"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // ritorno al campo provNascita del file del bimbo
            else if (imageString.Length == bimboProvinciaNascitaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboProvinciaNascitaFile)) == 0)
            {
                if (rowBimbo.IsNull("provNascita") == false
                    && rowBimbo["provNascita"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowBimbo["provNascita"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // ritorno al campo codFiscale del file del bimbo
            else if (imageString.Length == bimboCodFiscaleFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboCodFiscaleFile)) == 0)
            {
                if (rowBimbo.IsNull("codFiscale") == false
                    && rowBimbo["codFiscale"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowBimbo["codFiscale"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            // ritorno al campo indirizzo del file del bimbo
            else if (imageString.Length == bimboIndirizzoFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboIndirizzoFile)) == 0)
            {
                if (rowBimbo.IsNull("indirizzo") == false
                    && rowBimbo["indirizzo"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowBimbo["indirizzo"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            // ritorno al campo citta del file del bimbo
            else if (imageString.Length == bimboCittaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboCittaFile)) == 0)
            {
                if (rowBimbo.IsNull("citta") == false
                    && rowBimbo["citta"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowBimbo["citta"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // ritorno al campo cap del file del bimbo
            else if (imageString.Length == bimboCapFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboCapFile)) == 0)
            {
                if (rowBimbo.IsNull("cap") == false
                    && rowBimbo["cap"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowBimbo["cap"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            // ritorno al campo prov del file del bimbo
            else if (imageString.Length == bimboProvinciaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboProvinciaFile)) == 0)
            {
                if (rowBimbo.IsNull("prov") == false
                    && rowBimbo["prov"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowBimbo["prov"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // ritorno al campo indirizzoDom del file del bimbo
            else if (imageString.Length == bimboIndirizzoDomFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboIndirizzoDomFile)) == 0)
            {
                // The domicile placeholders read the dom-prefixed columns. The plain indirizzo,
                // citta, cap and prov columns belong to the residence placeholders above.
                if (rowBimbo.IsNull("domIndirizzo") == false
                    && rowBimbo["domIndirizzo"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowBimbo["domIndirizzo"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            // ritorno al campo cittaDom del file del bimbo
            else if (imageString.Length == bimboCittaDomFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboCittaDomFile)) == 0)
            {
                if (rowBimbo.IsNull("domCitta") == false
                    && rowBimbo["domCitta"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowBimbo["domCitta"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // ritorno al campo capDom del file del bimbo
            else if (imageString.Length == bimboCapDomFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboCapDomFile)) == 0)
            {
                if (rowBimbo.IsNull("domCap") == false
                    && rowBimbo["domCap"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowBimbo["domCap"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            // ritorno al campo provDom del file del bimbo
            else if (imageString.Length == bimboProvDomFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboProvDomFile)) == 0)
            {
                if (rowBimbo.IsNull("domProv") == false
                    && rowBimbo["domProv"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowBimbo["domProv"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // Ritorno al campo datiDom del file del bimbo
            else if (imageString.Length == bimboDatiDomFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + bimboDatiDomFile)) == 0)
            {
                // se tutti e quattro i campi sono vuoti allora userà la residenza (vuol dire, 
                // in genere, che il campo è stato dichiarato uguale al campo residenza)
                if (rowBimbo["domIndirizzo"].ToString().Length == 0
                    && rowBimbo["domCitta"].ToString().Length == 0
                    && rowBimbo["domCap"].ToString().Length == 0
                    && rowBimbo["domProv"].ToString().Length == 0)
                {
                    // "(vedi residenza)" is printed when all four dom columns are empty or DBNull,
                    // since DBNull.ToString() is also "". If even one of them is filled, the full
                    // labelled line is built instead, with empty pieces for the rest.
                    retString += "(vedi residenza)";
                }
                else
                {
                    // Labels go through formatText and values through formatPictText, so each is
                    // styled separately. The order is address, city, province, postal code. If
                    // only domCitta is filled, the line still shows every label, and the value
                    // after each of the other three labels is empty.
                    retString = retString
                        + StampUtils.formatText("Indirizzo ",textFormat)
                        + StampUtils.formatPictText(HttpUtility.HtmlEncode(rowBimbo["domIndirizzo"].ToString()),textFormat, attributi)
                        + StampUtils.formatText(" Città ",textFormat)
                        + StampUtils.formatPictText(HttpUtility.HtmlEncode(rowBimbo["domCitta"].ToString()),textFormat, attributi)
                        + StampUtils.formatText(" Provincia ",textFormat)
                        + StampUtils.formatPictText(HttpUtility.HtmlEncode(rowBimbo["domProv"].ToString()),textFormat, attributi)
                        + StampUtils.formatText(" CAP ",textFormat)
                        + StampUtils.formatPictText(HttpUtility.HtmlEncode(rowBimbo["domCap"].ToString()),textFormat, attributi);
                    // Returns straight away because each piece is already formatted. Falling
                    // through to the check below would wrap the whole string in formatPictText a
                    // second time.
                    return retString;
                }
            }
            // retString has text here only if a child branch matched; that text is formatted once
            // and returned. With no match it is still empty, and control moves on to the signature
            // placeholders.
            if (retString.Length > 0)
                return StampUtils.formatPictText(retString,textFormat, attributi);


//          ==========FIRME GENRALI=======
            //tabella colonne uguali (due colonne)
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + FirmeGenFile)) == 0)
            {
                // Two equal 50/50 columns, each a blank underline above a caption, for the
                // father's and mother's signatures. No record field is read, and the markup is
                // returned as it is, without formatPictText.
                retString += "<TABLE columns=\"2\" widths=\"50;50\" width=\"100%\" align=\"center\">";
                retString += "<ROW>";
                retString += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>__________________________________<NEWLINE />Firma del padre</TESTONORMALE></CELLNOBORDER>";
                retString += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>__________________________________<NEWLINE />Firma della madre</TESTONORMALE></CELLNOBORDER>";
                retString += "</ROW></TABLE>";
                return retString;
            }

            //tabella colonne non uguali (tre colonne)
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + FirmeGenRespFile)) == 0)
            {
                // Three columns of relative width 30, 30 and 40. The third and widest column, with
                // the longest underline, holds the signature of the facility's responsible person.
                retString += "<TABLE columns=\"3\" widths=\"30;30;40\" width=\"100%\" align=\"center\">";
                retString += "<ROW>";
                retString += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>___________________<NEWLINE />Firma del padre</TESTONORMALE></CELLNOBORDER>";
                retString += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>___________________<NEWLINE />Firma della madre</TESTONORMALE></CELLNOBORDER>";
                retString += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>___________________________<NEWLINE />Firma del responsabile dell'asilo</TESTONORMALE></CELLNOBORDER>";
                retString += "</ROW></TABLE>";
                return retString;
            }


            //==========PADRE=====
            Boolean trovato = true;
            DataRow rowAdulto = null;
            // Joins adulti to parentele and keeps the link whose tipo is 'Padre' for this child.
            // SELECT * returns the columns of both tables in a single row, and the fields below
            // are read by column name.
            cmd = new MySqlCommand("SELECT * FROM adulti AS a JOIN parentele AS p ON a.ID=p.adultoID WHERE p.bimboID=?bimboID AND p.tipo='Padre'");
            cmd.Parameters.AddWithValue("?bimboID", param.bimboID);
            res = database.getResult(cmd);
            // Zero rows and several rows both count as not found. If a child has two father links,
            // every father placeholder prints its fallback text rather than picking one of them.
            if (res.dataTable.Rows.Count == 1)
                rowAdulto = res.dataTable.Rows[0];
            else
            {
                trovato = false;
            }

            //nome:
            if (imageString.Length == padreNomeFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreNomeFile)) == 0)
            {
                // When trovato is false, && stops before rowAdulto.IsNull is reached and the else
                // branch prints the fallback. On paper, a missing father and an empty field look
                // the same.
                if (trovato && rowAdulto.IsNull("nome") == false
                    && rowAdulto["nome"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["nome"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //cognome:
            else if (imageString.Length == padreCognomeFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreCognomeFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("cognome") == false
                    && rowAdulto["cognome"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["cognome"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //indirizzo:
            else if (imageString.Length == padreIndirizzoFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreIndirizzoFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("indirizzo") == false
                    && rowAdulto["indirizzo"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["indirizzo"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //citta:
            else if (imageString.Length == padreCittaFileLength
                && imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreCittaFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("citta") == false
                    && rowAdulto["citta"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["citta"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            //cap:
            else if (imageString.Length == padreCapFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreCapFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("cap") == false
                    && rowAdulto["cap"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["cap"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //prov:
            else if (imageString.Length == padreProvinciaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreProvinciaFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("prov") == false
                    && rowAdulto["prov"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["prov"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            //cittadinanza:
            else if (imageString.Length == padreCittadinanzaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreCittadinanzaFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("cittadinanza") == false
                    && rowAdulto["cittadinanza"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["cittadinanza"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            //numDocumento:
            else if (imageString.Length == padreNumDocumentoFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreNumDocumentoFile)) == 0)
            {
                // The document number and type come from the numeroDoc and tipoDoc columns, whose
                // names differ from the placeholder names.
                if (trovato && rowAdulto.IsNull("numeroDoc") == false
                    && rowAdulto["numeroDoc"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["numeroDoc"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //tipoDocumento:
            else if (imageString.Length == padreTipoDocumentoFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreTipoDocumentoFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("tipoDoc") == false
                    && rowAdulto["tipoDoc"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["tipoDoc"].ToString());
                }
                else
                {
                    retString += "non specificato";
                }
            }
            //Telefono abitazione:
            else if (imageString.Length == padreTelAbitazioneFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreTelAbitazioneFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("telCasa") == false
                    && rowAdulto["telCasa"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["telCasa"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //telefono lavoro:
            else if (imageString.Length == padreTelLavoroFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreTelLavoroFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("telLavoro") == false
                    && rowAdulto["telLavoro"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["telLavoro"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //cellulare:
            else if (imageString.Length == padreCellulareFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreCellulareFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("cellulare") == false
                    && rowAdulto["cellulare"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["cellulare"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //condLav:
            else if (imageString.Length == padreCondLavFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreCondLavFile)) == 0)
            {
                // The condLav placeholder reads the condizione column and falls back to "non
                // specificata".
                if (trovato && rowAdulto.IsNull("condizione") == false
                    && rowAdulto["condizione"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["condizione"].ToString());
                }
                else
                {
                    retString += "non specificata";
                }
            }
            //professione:
            else if (imageString.Length == padreProfessioneFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreProfessioneFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("professione") == false
                    && rowAdulto["professione"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["professione"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // ritorno al campo dataNascita del file del padre
            else if (imageString.Length == padreDataNascitaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreDataNascitaFile)) == 0)
            {
                // Same rule as the child's birth date: null prints the fallback, and any other
                // value must be a DateTime for the cast to succeed.
                if (trovato && rowAdulto.IsNull("dataNascita") == false)
                {
                    retString += HttpUtility.HtmlEncode(((DateTime)rowAdulto["dataNascita"]).ToShortDateString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // ritorno al campo cittaNascita del file del padre
            else if (imageString.Length == padreCittaNascitaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreCittaNascitaFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("cittaNascita") == false
                    && rowAdulto["cittaNascita"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["cittaNascita"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // ritorno al campo provNascita del file del padre
            else if (imageString.Length == padreProvinciaNascitaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreProvinciaNascitaFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("provNascita") == false
                    && rowAdulto["provNascita"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["provNascita"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // ritorno al campo codFiscale del file del padre
            else if (imageString.Length == padreCodFiscaleFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreCodFiscaleFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("codFiscale") == false
                    && rowAdulto["codFiscale"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["codFiscale"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //sesso:
            else if (imageString.Length == padreSessoFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreSessoFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("sesso") == false
                    && rowAdulto["sesso"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["sesso"].ToString());
                }
                else
                {
                    retString += "non specificato";
                }
            }
            //eMail:
            else if (imageString.Length == padreEMailFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + padreEMailFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("email") == false
                    && rowAdulto["eMail"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["eMail"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // Same single formatting step as for the child. If no father branch matched, retString
            // is still empty and the mother group follows, which means the father query has
            // already run for every mother placeholder.
            if (retString.Length > 0)
                return StampUtils.formatPictText(retString,textFormat, attributi);

            //=========MADRE==========
            trovato = true;
            rowAdulto = null;
            // Same query with tipo 'Madre'. The mother fields below read the same column names as
            // the father's.
            cmd = new MySqlCommand("SELECT * FROM adulti AS a JOIN parentele AS p ON a.ID=p.adultoID WHERE p.bimboID=?bimboID AND p.tipo='Madre'");
            cmd.Parameters.AddWithValue("?bimboID", param.bimboID);
            res = database.getResult(cmd);
            // Same count rule as for the father: only exactly one row counts as found, and
            // anything else leads to fallback text in every mother branch.
            if (res.dataTable.Rows.Count == 1)
                rowAdulto = res.dataTable.Rows[0];
            else
                trovato = false;

            //nome:
            if (imageString.Length == madreNomeFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreNomeFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("nome") == false
                    && rowAdulto["nome"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["nome"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //cognome:
            else if (imageString.Length == madreCognomeFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreCognomeFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("cognome") == false
                    && rowAdulto["cognome"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["cognome"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //indirizzo:
            else if (imageString.Length == madreIndirizzoFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreIndirizzoFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("indirizzo") == false
                    && rowAdulto["indirizzo"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["indirizzo"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //citta:
            else if (imageString.Length == madreCittaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreCittaFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("citta") == false
                    && rowAdulto["citta"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["citta"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            //cap:
            else if (imageString.Length == madreCapFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreCapFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("cap") == false
                    && rowAdulto["cap"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["cap"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //prov:
            else if (imageString.Length == madreProvinciaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreProvinciaFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("prov") == false
                    && rowAdulto["prov"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["prov"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            //cittadinanza:
            else if (imageString.Length == madreCittadinanzaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreCittadinanzaFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("cittadinanza") == false
                    && rowAdulto["cittadinanza"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["cittadinanza"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            //numDocumento:
            else if (imageString.Length == madreNumDocumentoFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreNumDocumentoFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("numeroDoc") == false
                    && rowAdulto["numeroDoc"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["numeroDoc"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //tipoDocumento:
            else if (imageString.Length == madreTipoDocumentoFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreTipoDocumentoFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("tipoDoc") == false
                    && rowAdulto["tipoDoc"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["tipoDoc"].ToString());
                }
                else
                {
                    retString += "non specificato";
                }
            }
            //Telefono abitazione:
            else if (imageString.Length == madreTelAbitazioneFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreTelAbitazioneFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("telCasa") == false
                    && rowAdulto["telCasa"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["telCasa"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //telefono lavoro:
            else if (imageString.Length == madreTelLavoroFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreTelLavoroFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("telLavoro") == false
                    && rowAdulto["telLavoro"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["telLavoro"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //cellulare:
            else if (imageString.Length == madreCellulareFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreCellulareFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("cellulare") == false
                    && rowAdulto["cellulare"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["cellulare"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //condLav:
            else if (imageString.Length == madreCondLavFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreCondLavFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("condizione") == false
                    && rowAdulto["condizione"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["condizione"].ToString());
                }
                else
                {
                    retString += "non specificata";
                }
            }
            //professione:
            else if (imageString.Length == madreProfessioneFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreProfessioneFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("professione") == false
                    && rowAdulto["professione"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["professione"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // ritorno al campo dataNascita del file della madre
            else if (imageString.Length == madreDataNascitaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreDataNascitaFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("dataNascita") == false)
                {
                    retString += HttpUtility.HtmlEncode(((DateTime)rowAdulto["dataNascita"]).ToShortDateString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // ritorno al campo cittaNascita del file della madre
            else if (imageString.Length == madreCittaNascitaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreCittaNascitaFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("cittaNascita") == false
                    && rowAdulto["cittaNascita"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["cittaNascita"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // ritorno al campo provNascita del file della madre
            else if (imageString.Length == madreProvinciaNascitaFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreProvinciaNascitaFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("provNascita") == false
                    && rowAdulto["provNascita"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["provNascita"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // ritorno al campo codFiscale del file della madre
            else if (imageString.Length == madreCodFiscaleFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreCodFiscaleFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("codFiscale") == false
                    && rowAdulto["codFiscale"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["codFiscale"].ToString());
                }
                else
                {
                    retString += "non inserito";
                }
            }
            //sesso:
            else if (imageString.Length == madreSessoFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreSessoFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("sesso") == false
                    && rowAdulto["sesso"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["sesso"].ToString());
                }
                else
                {
                    retString += "non specificato";
                }
            }
            //eMail:
            else if (imageString.Length == madreEMailFileLength &&
            imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + madreEMailFile)) == 0)
            {
                if (trovato && rowAdulto.IsNull("email") == false
                    && rowAdulto["eMail"].ToString().Length != 0)
                {
                    retString += HttpUtility.HtmlEncode(rowAdulto["eMail"].ToString());
                }
                else
                {
                    retString += "non inserita";
                }
            }
            // Last group. A match is formatted and returned here; otherwise retString is still
            // empty.
            if (retString.Length > 0)
                return StampUtils.formatPictText(retString,textFormat, attributi);
            // Reached only with the empty string, so an image that matched none of the reference
            // files maps to "".
            return retString;
        }


        /*
         * Funzione che crea un documento pdf a partire da un file xml contenente le solite immagini di testo,
         * interpretato tramite la tag map dei pagamenti. Ritorna false se la generazione non va a buon fine.
         */
        public static bool generatePdf(string pdfFileName, string xmlFileName, string attributi, InfoNidoDB database)
        {
            // The document is built from attributi by StampUtils.getDocument outside the try, so a
            // failure there propagates to the caller instead of turning into false.
            Document document = StampUtils.getDocument(attributi);
            try
            {
                // FileMode.Create creates the file or overwrites an existing one at pdfFileName.
                FileStream outStream = new FileStream(pdfFileName, FileMode.Create);
                // Binds a PDF writer to the document, so content added to the document while
                // parsing is written into outStream.
                PdfWriter.GetInstance(document, outStream);

                // The footer is optional: when getFooter returns null the document simply gets
                // none. It is assigned before the parse, which is the step that fills the pages.
                HeaderFooter footer = StampUtils.getFooter(attributi, database);
                if (footer != null)
                    document.Footer = footer;

                // The XML file is interpreted through the tag map, which tells the iTextSharp
                // parser how custom tag names become document elements. The tag map path is a
                // literal equal to dirTagMap followed by TAGMAP_FILENAME, so changing either
                // constant leaves this path unchanged.
                XmlParser.Parse(document, xmlFileName, Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Stamp\\PagamentiIcon\\TagMap\\tagMapPagamenti.xml");
                // True is returned only after the parse has run to the end without throwing.
                outStream.Close();
                return true;
            }
            catch (Exception)
            {
                // Any exception here, whether from opening the file, building the footer or
                // parsing, is caught and reported only as false; the caller gets no exception
                // detail.
                return false;
            }
        }

        /// <summary>
        /// Finds the reference .iad file whose text equals imageString and returns an RtfTree
        /// loaded from the .iap file at the same index. When nothing matches, it returns a new,
        /// empty RtfTree rather than null.
        /// </summary>
        public static RtfTree getImageTree(string imageString)
        {
            RtfTree tree = new RtfTree();
            // The two arrays are parallel: entry i of fileNameImage is the reference for entry i
            // of fileNamePict. Both have 63 slots, one per listed placeholder. Adding a
            // placeholder means growing both sizes and filling the same index in each.
            String[] fileNameImage = new String[63];
            String[] fileNamePict = new String[63];

            // Index layout: 0-3 payments, 4-20 child, 21-22 signatures, 23-42 father, 43-62
            // mother. Unlike replaceImage, the reduced table comes before the complete one here.
            fileNameImage[0] = tabPagamentiRidottaFile;
            fileNameImage[1] = tabPagamentiCompletaFile;
            fileNameImage[2] = totalePagamentiFile;
            fileNameImage[3] = totalePagamentiDettagliatoFile;
            //dati bimbo:
            fileNameImage[4] = bimboNomeFile;
            fileNameImage[5] = bimboCognomeFile;
            fileNameImage[6] = bimboSessoFile;
            fileNameImage[7] = bimboCittadinanzaFile;
            fileNameImage[8] = bimboDataNascitaFile;
            fileNameImage[9] = bimboCittaNascitaFile;
            fileNameImage[10] = bimboProvinciaNascitaFile;
            fileNameImage[11] = bimboCodFiscaleFile;
            fileNameImage[12] = bimboIndirizzoFile;
            fileNameImage[13] = bimboCittaFile;
            fileNameImage[14] = bimboCapFile;
            fileNameImage[15] = bimboProvinciaFile;
            fileNameImage[16] = bimboIndirizzoDomFile;
            fileNameImage[17] = bimboCittaDomFile;
            fileNameImage[18] = bimboCapDomFile;
            fileNameImage[19] = bimboProvDomFile;
            fileNameImage[20] = bimboDatiDomFile;
            fileNameImage[21] = FirmeGenFile;
            fileNameImage[22] = FirmeGenRespFile;
            //dati padre:
            fileNameImage[23] = padreNomeFile;
            fileNameImage[24] = padreCognomeFile;
            fileNameImage[25] = padreIndirizzoFile;
            fileNameImage[26] = padreCittaFile;
            fileNameImage[27] = padreCapFile;
            fileNameImage[28] = padreProvinciaFile;
            fileNameImage[29] = padreCittadinanzaFile;
            fileNameImage[30] = padreNumDocumentoFile;
            fileNameImage[31] = padreTipoDocumentoFile;
            fileNameImage[32] = padreTelAbitazioneFile;
            fileNameImage[33] = padreTelLavoroFile;
            fileNameImage[34] = padreCellulareFile;
            fileNameImage[35] = padreCondLavFile;
            fileNameImage[36] = padreProfessioneFile;
            fileNameImage[37] = padreDataNascitaFile;
            fileNameImage[38] = padreCittaNascitaFile;
            fileNameImage[39] = padreProvinciaNascitaFile;
            fileNameImage[40] = padreCodFiscaleFile;
            fileNameImage[41] = padreSessoFile;
            fileNameImage[42] = padreEMailFile;
            //dati madre:
            fileNameImage[43] = madreNomeFile;
            fileNameImage[44] = madreCognomeFile;
            fileNameImage[45] = madreIndirizzoFile;
            fileNameImage[46] = madreCittaFile;
            fileNameImage[47] = madreCapFile;
            fileNameImage[48] = madreProvinciaFile;
            fileNameImage[49] = madreCittadinanzaFile;
            fileNameImage[50] = madreNumDocumentoFile;
            fileNameImage[51] = madreTipoDocumentoFile;
            fileNameImage[52] = madreTelAbitazioneFile;
            fileNameImage[53] = madreTelLavoroFile;
            fileNameImage[54] = madreCellulareFile;
            fileNameImage[55] = madreCondLavFile;
            fileNameImage[56] = madreProfessioneFile;
            fileNameImage[57] = madreDataNascitaFile;
            fileNameImage[58] = madreCittaNascitaFile;
            fileNameImage[59] = madreProvinciaNascitaFile;
            fileNameImage[60] = madreCodFiscaleFile;
            fileNameImage[61] = madreSessoFile;
            fileNameImage[62] = madreEMailFile;

            // Filled in the same index order as fileNameImage. A pair placed at different indices
            // would load the RTF of another placeholder.
            fileNamePict[0] = tabPagamentiRidottaPictFile;
            fileNamePict[1] = tabPagamentiCompletaPictFile;
            fileNamePict[2] = totalePagamentiPictFile;
            fileNamePict[3] = totalePagamentiDettagliatoPictFile;
            //dati bimbo
            fileNamePict[4] = bimboNomePictFile;
            fileNamePict[5] = bimboCognomePictFile;
            fileNamePict[6] = bimboSessoPictFile;
            fileNamePict[7] = bimboCittadinanzaPictFile;
            fileNamePict[8] = bimboDataNascitaPictFile;
            fileNamePict[9] = bimboCittaNascitaPictFile;
            fileNamePict[10] = bimboProvinciaNascitaPictFile;
            fileNamePict[11] = bimboCodFiscalePictFile;
            fileNamePict[12] = bimboIndirizzoPictFile;
            fileNamePict[13] = bimboCittaPictFile;
            fileNamePict[14] = bimboCapPictFile;
            fileNamePict[15] = bimboProvinciaPictFile;
            fileNamePict[16] = bimboIndirizzoDomPictFile;
            fileNamePict[17] = bimboCittaDomPictFile;
            fileNamePict[18] = bimboCapDomPictFile;
            fileNamePict[19] = bimboProvDomPictFile;
            fileNamePict[20] = bimboDatiDomPictFile;
            fileNamePict[21] = FirmeGenPictFile;
            fileNamePict[22] = FirmeGenRespPictFile;
            //dati padre:
            fileNamePict[23] = padreNomePictFile;
            fileNamePict[24] = padreCognomePictFile;
            fileNamePict[25] = padreIndirizzoPictFile;
            fileNamePict[26] = padreCittaPictFile;
            fileNamePict[27] = padreCapPictFile;
            fileNamePict[28] = padreProvinciaPictFile;
            fileNamePict[29] = padreCittadinanzaPictFile;
            fileNamePict[30] = padreNumDocumentoPictFile;
            fileNamePict[31] = padreTipoDocumentoPictFile;
            fileNamePict[32] = padreTelAbitazionePictFile;
            fileNamePict[33] = padreTelLavoroPictFile;
            fileNamePict[34] = padreCellularePictFile;
            fileNamePict[35] = padreCondLavPictFile;
            fileNamePict[36] = padreProfessionePictFile;
            fileNamePict[37] = padreDataNascitaPictFile;
            fileNamePict[38] = padreCittaNascitaPictFile;
            fileNamePict[39] = padreProvinciaNascitaPictFile;
            fileNamePict[40] = padreCodFiscalePictFile;
            fileNamePict[41] = padreSessoPictFile;
            fileNamePict[42] = padreEMailPictFile;
            //dati madre:
            fileNamePict[43] = madreNomePictFile;
            fileNamePict[44] = madreCognomePictFile;
            fileNamePict[45] = madreIndirizzoPictFile;
            fileNamePict[46] = madreCittaPictFile;
            fileNamePict[47] = madreCapPictFile;
            fileNamePict[48] = madreProvinciaPictFile;
            fileNamePict[49] = madreCittadinanzaPictFile;
            fileNamePict[50] = madreNumDocumentoPictFile;
            fileNamePict[51] = madreTipoDocumentoPictFile;
            fileNamePict[52] = madreTelAbitazionePictFile;
            fileNamePict[53] = madreTelLavoroPictFile;
            fileNamePict[54] = madreCellularePictFile;
            fileNamePict[55] = madreCondLavPictFile;
            fileNamePict[56] = madreProfessionePictFile;
            fileNamePict[57] = madreDataNascitaPictFile;
            fileNamePict[58] = madreCittaNascitaPictFile;
            fileNamePict[59] = madreProvinciaNascitaPictFile;
            fileNamePict[60] = madreCodFiscalePictFile;
            fileNamePict[61] = madreSessoPictFile;
            fileNamePict[62] = madreEMailPictFile;

            // Walks the entries in index order and reads each reference file in turn, with no
            // length pre-check. The first equal string wins, so an unmatched image costs all 63
            // file reads.
            for (int i = 0; i < fileNameImage.Length; i++)
            {
                // se la stringa letta dal file temporaneo è uguale ad una delle stringhe codice dei
                // file delle immagini sostituibili allora ci dovrà essere una sostituzione di testo,
                // altrimenti nulla. Per capire il riconoscimento si esegue un confronto tra stringhe:
                if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + fileNameImage[i])) == 0)
                {
                    // Loads the RTF text of the paired .iap file from the dirPict folder into the
                    // tree and returns at once.
                    tree.LoadRtfText(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirPict + fileNamePict[i]));
                    return tree;
                }
            }
            // No reference matched, so the tree created at the start is returned with nothing
            // loaded.
            return tree;
        }
    }
}
