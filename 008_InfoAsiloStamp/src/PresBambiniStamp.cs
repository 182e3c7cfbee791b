/*
 * Turns placeholder identifiers found in a print template into content for the children's
 * attendance printouts, then renders the finished XML to PDF. replaceImage compares the incoming
 * identifier with the text of each ByteData file under the entry assembly's directory. On a match
 * it builds either a table in the tag markup later read by the iTextSharp XmlParser, or a single
 * field value drawn from the bimbi, adulti and parentele tables. getImageTree uses the same
 * ByteData files, paired by position with the Pict files, to load the RTF image that marks each
 * placeholder in the template. generatePdf parses the completed XML against the tag map file and
 * writes the PDF with an optional footer.
 */
using System;
using System.Data;

using Net.Sgoliver.NRtfTree.Core;
using iTextSharp.text.xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

using System.IO;
using System.Drawing.Imaging;

using System.Reflection;
using System.Web;
using InfoNido;

namespace InfoAsiloStamp
{
  /// <summary>
  ///   Gestisce le operazioni di stampa della stampa aggiuntiva tabPresMensileCompleta
  /// </summary>
  public static class PresBambiniStamp
  {
    public const String FILENAME = "presBambini";             // Nome del file PDF
    /// <summary>
    /// Combined with the entry assembly's directory and dirTagMap in generatePdf to build the path
    /// of the tag map given to XmlParser.Parse.
    /// </summary>
    public const String TAGMAP_FILENAME = "tagMapPresBambini.xml";    // Nome del file di mapping dei tag

    // Directory dell'icona
    private const String dirTagMap = "\\Stamp\\PresBambiniIcon\\TagMap\\";
    /// <summary>
    /// Each ByteData file holds the identifier text of one placeholder. replaceImage and
    /// getImageTree read these files from disk at every comparison, relative to the directory of
    /// the entry assembly.
    /// </summary>
    private const String dirByteData = "\\Stamp\\PresBambiniIcon\\ByteData\\";
    /// <summary>
    /// Pict files hold RTF text that getImageTree loads into an RtfTree. Unlike the ByteData and
    /// tag map directories, this directory is public.
    /// </summary>
    public const String dirPict = "\\Stamp\\PresBambiniIcon\\Pict\\";

    // File con le codifiche ID dei placeholders
    /** FILE BYTEDATA */
    private const String tabPresMensileCompletaFile = "1001_ByteData.iad";
    /// <summary>
    /// The numeric prefix of each ByteData file matches the prefix of its Pict file below.
    /// getImageTree relies on this pairing being kept at the same array index in its two lists.
    /// </summary>
    private const String tabPresMensileRidottaFile = "1002_ByteData.iad";
    private const String tabRiassuntivaPresMensileFile = "1003_ByteData.iad";
    private const String bimboNomeFile = "0150_ByteData.iad";
    private const String bimboCognomeFile = "0151_ByteData.iad";
    private const String bimboSessoFile = "0175_ByteData.iad";
    private const String bimboCittadinanzaFile = "0156_ByteData.iad";
    private const String bimboDataNascitaFile = "0166_ByteData.iad";
    private const String bimboCittaNascitaFile = "0167_ByteData.iad";
    private const String bimboProvinciaNascitaFile = "0168_ByteData.iad";
    private const String bimboCodFiscaleFile = "0170_ByteData.iad";
    /// <summary>
    /// The two signature placeholders read no child or parent field, and replaceImage returns their
    /// table markup without text formatting. They still sit behind the child lookup, so they only
    /// render when the child row exists.
    /// </summary>
    private const String FirmeGenFile = "0250_ByteData.iad";
    private const String FirmeGenRespFile = "0251_ByteData.iad";
    /// <summary>
    /// Father fields, resolved in replaceImage from the single adulti row joined through parentele
    /// with tipo 'Padre'.
    /// </summary>
    private const String padreNomeFile = "0001_ByteData.iad";
    private const String padreCognomeFile = "0002_ByteData.iad";
    private const String padreTelAbitazioneFile = "0010_ByteData.iad";
    private const String padreTelLavoroFile = "0011_ByteData.iad";
    private const String padreCellulareFile = "0012_ByteData.iad";
    private const String padreCodFiscaleFile = "0020_ByteData.iad";
    /// <summary>
    /// Mother fields, resolved the same way with tipo 'Madre'. They are looked up only after none
    /// of the father identifiers matched.
    /// </summary>
    private const String madreNomeFile = "0050_ByteData.iad";
    private const String madreCognomeFile = "0051_ByteData.iad";
    private const String madreTelAbitazioneFile = "0059_ByteData.iad";
    private const String madreTelLavoroFile = "0060_ByteData.iad";
    private const String madreCellulareFile = "0061_ByteData.iad";
    private const String madreCodFiscaleFile = "0069_ByteData.iad";

    // File di codifica per gli ID dei placeholders
    /** FILE PICT */
    public const String tabPresMensileCompletaPictFile = "1001.iap";
    /// <summary>
    /// Each Pict file shares its numeric prefix with the ByteData file of the same placeholder. For
    /// example, 0150_ByteData.iad and 0150.iap both belong to the child's first name.
    /// </summary>
    public const String tabPresMensileRidottaPictFile = "1002.iap";
    public const String tabRiassuntivaPresMensilePictFile = "1003.iap";
    public const String bimboNomePictFile = "0150.iap";
    public const String bimboCognomePictFile = "0151.iap";
    public const String bimboSessoPictFile = "0175.iap";
    public const String bimboCittadinanzaPictFile = "0156.iap";
    public const String bimboDataNascitaPictFile = "0166.iap";
    public const String bimboCittaNascitaPictFile = "0167.iap";
    public const String bimboProvinciaNascitaPictFile = "0168.iap";
    public const String bimboCodFiscalePictFile = "0170.iap";
    public const String FirmeGenPictFile = "0250.iap";
    public const String FirmeGenRespPictFile = "0251.iap";
    public const String padreNomePictFile = "0001.iap";
    public const String padreCognomePictFile = "0002.iap";
    public const String padreTelAbitazionePictFile = "0010.iap";
    public const String padreTelLavoroPictFile = "0011.iap";
    public const String padreCellularePictFile = "0012.iap";
    public const String padreCodFiscalePictFile = "0020.iap";
    public const String madreNomePictFile = "0050.iap";
    public const String madreCognomePictFile = "0051.iap";
    public const String madreTelAbitazionePictFile = "0059.iap";
    public const String madreTelLavoroPictFile = "0060.iap";
    public const String madreCellularePictFile = "0061.iap";
    public const String madreCodFiscalePictFile = "0069.iap";

    /// <summary>
    ///   Genera la stringa di sostituzione del tag "IMAGE" in base ai parametri passati
    /// </summary>
    /// <param name="imageString">Identificativo univoco della stringa di ridefinizione</param>
    /// <param name="parameters">PresBambiniParam che necessita di 3 variabili: bimboID, dataInizio, dataFine</param>
    /// <param name="textFormat">Formattazione del testo di ritorno (grassetto/corsivo/sottolineato)</param>
    /// <returns>Stringa contenente il testo da visualizzare; String.Empty se è stato specificato un identificativo di stringa non riconosciuta</returns>
    public static String replaceImage(String imageString, Object parameters, FormatRtf textFormat, String attributi, InfoNidoDB database)
    {
      /** Interpretazioni del tag */

      String tagInterpretation = "";

      // Reused for every query in this method. Each branch builds a fresh command with its own
      // parameters before running it.
      MySql.Data.MySqlClient.MySqlCommand sqlCmd;
      InfoNidoResult result;

      // The cast runs before any identifier is tested, so every call needs a PresBambiniParam. An
      // object of another type throws InvalidCastException here, even for the signature
      // placeholders.
      PresBambiniParam pb = (PresBambiniParam)parameters;

      // The ByteData file is read again for each test, so a missing file throws rather than
      // skipping the branch. The three table placeholders are tested first because they need no
      // child row. Every branch after them queries bimbi.
      if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) +
                                        dirByteData + tabPresMensileCompletaFile)) == 0)

      {
        // Full monthly table: one row per day from the start day to the end day, each showing that
        // day's punch history.
        String bimboID = pb.bimboID;
        DateTime dataInizio = pb.dataInizio;
        DateTime dataFine = pb.dataFine;

        /** TABELLA DI STAMPA */
        tagInterpretation += "</paragraph>";
        // ToShortDateString follows the current culture, so the date format in the title changes
        // with the machine's regional settings.
        tagInterpretation += "<TITOLO>PERIODO DAL " + dataInizio.ToShortDateString() +
                             " AL " + dataFine.ToShortDateString() + "</TITOLO>";
        // Calcolo ore di presenza nel periodo
        TimeSpan orePresenza = BambiniUtils.calcoloOrePresenza(pb.bimboID, pb.dataInizio, pb.dataFine,
                                                               database);
        // Hours are TotalHours floored and minutes are the Minutes component padded to two digits.
        // For example, a TimeSpan of 1 day 13 h 5 min gives TotalHours 37.08…, floored to 37, and
        // prints "37:05".
        tagInterpretation += "<TESTOCELL>Totale ore presenza: " +
                             Decimal.Floor(Convert.ToDecimal(orePresenza.TotalHours)).ToString() + ":" +
                             orePresenza.Minutes.ToString("00") + "</TESTOCELL>";

        // iStart and iEnd are zero-based day-of-month indexes. The loop builds each date from
        // dataInizio's year and month, so both dates are expected to lie in the same month. For
        // example, the 3rd to the 17th gives i = 2..16 and rows 03 to 17.
        int iStart = dataInizio.Day - 1;
        int iEnd = dataFine.Day - 1;
        DateTime tmpData1 = new DateTime(dataInizio.Year, dataInizio.Month, dataInizio.Day, 0, 0, 0);
        DateTime tmpData2 = new DateTime(dataFine.Year, dataFine.Month, dataFine.Day, 23, 59, 59);
        // Two columns take 12% for the date and 88% for the punches. The tag names are resolved
        // through the tag map file used by generatePdf.
        tagInterpretation += "<TABLE cellpadding=\"1.0\" columns=\"2\" widths=\"12;88\" width=\"100%\" align=\"center\">";
        tagInterpretation += "<ROW>";
        tagInterpretation += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>DATA</BOLD></TESTOCELL></CELLNOBORDER>";
        tagInterpretation += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>TIMBRATURE</BOLD></TESTOCELL></CELLNOBORDER>";
        tagInterpretation += "</ROW>";

        // Inclusive on both ends, so a period that starts and ends on the same day still produces
        // exactly one row.
        for (Int32 i = iStart; i <= iEnd; i++)
        {
          DateTime dd = new DateTime(dataInizio.Year, dataInizio.Month, i + 1);
          tagInterpretation += "<ROW>";
          // The cell text is the day padded to two digits, a space and a three-letter Italian
          // weekday, such as "05 LUN".
          tagInterpretation += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" +
                               (i + 1).ToString("00") + " ";
          // All seven DayOfWeek values are covered, so every row gets a weekday abbreviation.
          switch (dd.DayOfWeek)
          {
            case System.DayOfWeek.Monday: tagInterpretation += "LUN"; break;
            case System.DayOfWeek.Tuesday: tagInterpretation += "MAR"; break;
            case System.DayOfWeek.Wednesday: tagInterpretation += "MER"; break;
            case System.DayOfWeek.Thursday: tagInterpretation += "GIO"; break;
            case System.DayOfWeek.Friday: tagInterpretation += "VEN"; break;
            case System.DayOfWeek.Saturday: tagInterpretation += "SAB"; break;
            case System.DayOfWeek.Sunday: tagInterpretation += "DOM"; break;
          }
          tagInterpretation += "</TESTOCELL></CELLNOBORDER>";
          tagInterpretation += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";
          // The history is HTML-encoded before the replacements so characters such as < or & in
          // the text do not break the surrounding tag markup. HtmlEncode leaves newlines in place,
          // so the replacements below still find them.
          String valore = HttpUtility.HtmlEncode(BambiniUtils.storicoPresenze(bimboID, dd, database));
          // A day with no history shows a dashed placeholder instead of an empty cell.
          if (valore.Length > 0)
          {
            // A newline before U is joined with a space, while a newline before E becomes a
            // NEWLINE tag, so each E starts its own line in the cell. For example, "E 08:00\nU
            // 12:00\nE 14:00" becomes "E 08:00 U 12:00<NEWLINE />E 14:00".
            valore = valore.Replace("\nU", " U");
            valore = valore.Replace("\nE", "<NEWLINE />E");
            tagInterpretation += valore;
          }
          else
            tagInterpretation += "------------";
          tagInterpretation += "</TESTOCELL></CELLNOBORDER>";
          tagInterpretation += "</ROW>";
        }
        tagInterpretation += "</TABLE>";
        // The markup opens with a closing paragraph tag and ends with an opening one. The table
        // therefore sits outside the paragraph that surrounds the placeholder, and that
        // paragraph's own closing tag still has a matching opening tag.
        tagInterpretation += "<paragraph>";
      }
      else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) +
                                        dirByteData + tabPresMensileRidottaFile)) == 0)
      {
        // Reduced monthly table. It has the same title, total hours and layout as the full table,
        // but its cells come from storicoPresenzeRidotto.
        String bimboID = pb.bimboID;
        DateTime dataInizio = pb.dataInizio;
        DateTime dataFine = pb.dataFine;

        /** TABELLA DI STAMPA */
        tagInterpretation += "</paragraph>";
        tagInterpretation += "<TITOLO>PERIODO DAL " + dataInizio.ToShortDateString() +
                             " AL " + dataFine.ToShortDateString() + "</TITOLO>";
        // Calcolo ore di presenza nel periodo
        TimeSpan orePresenza = BambiniUtils.calcoloOrePresenza(pb.bimboID, pb.dataInizio, pb.dataFine, database);
        tagInterpretation += "<TESTOCELL>Totale ore presenza: " +
                             Decimal.Floor(Convert.ToDecimal(orePresenza.TotalHours)).ToString() + ":" +
                             orePresenza.Minutes.ToString("00") + "</TESTOCELL>";

        int iStart = dataInizio.Day - 1;
        int iEnd = dataFine.Day - 1;
        DateTime tmpData1 = new DateTime(dataInizio.Year, dataInizio.Month, dataInizio.Day, 0, 0, 0);
        DateTime tmpData2 = new DateTime(dataFine.Year, dataFine.Month, dataFine.Day, 23, 59, 59);
        tagInterpretation += "<TABLE cellpadding=\"1.0\" columns=\"2\" widths=\"12;88\" width=\"100%\" align=\"center\">";
        tagInterpretation += "<ROW>";
        tagInterpretation += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>DATA</BOLD></TESTOCELL></CELLNOBORDER>";
        tagInterpretation += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>TIMBRATURE</BOLD></TESTOCELL></CELLNOBORDER>";
        tagInterpretation += "</ROW>";

        for (Int32 i = iStart; i <= iEnd; i++)
        {
          DateTime dd = new DateTime(dataInizio.Year, dataInizio.Month, i + 1);
          tagInterpretation += "<ROW>";
          tagInterpretation += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" +
                               (i + 1).ToString("00") + " ";
          switch (dd.DayOfWeek)
          {
            case System.DayOfWeek.Monday: tagInterpretation += "LUN"; break;
            case System.DayOfWeek.Tuesday: tagInterpretation += "MAR"; break;
            case System.DayOfWeek.Wednesday: tagInterpretation += "MER"; break;
            case System.DayOfWeek.Thursday: tagInterpretation += "GIO"; break;
            case System.DayOfWeek.Friday: tagInterpretation += "VEN"; break;
            case System.DayOfWeek.Saturday: tagInterpretation += "SAB"; break;
            case System.DayOfWeek.Sunday: tagInterpretation += "DOM"; break;
          }
          tagInterpretation += "</TESTOCELL></CELLNOBORDER>";
          tagInterpretation += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";
          String valore = HttpUtility.HtmlEncode(BambiniUtils.storicoPresenzeRidotto(bimboID, dd, database));
          if (valore.Length > 0)
          {
            // Every newline becomes a space, so a day's entries stay on one line. Unlike the full
            // table, no NEWLINE tags are inserted.
            valore = valore.Replace("\n", " ");
            tagInterpretation += valore;
          }
          else
            tagInterpretation += "------------";
          tagInterpretation += "</TESTOCELL></CELLNOBORDER>";
          tagInterpretation += "</ROW>";
        }
        tagInterpretation += "</TABLE>";
        tagInterpretation += "<paragraph>";
      }
      else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                        tabRiassuntivaPresMensileFile)) == 0)
      {
        // Monthly summary grid. Each child with a contract overlapping the period gets one row,
        // with one column per day marked P or -, and a per-child total. A final row holds the
        // daily totals.
        DateTime dataInizio = pb.dataInizio;
        DateTime dataFine = pb.dataFine;

        // Per-day presence counters indexed by zero-based day of month. Thirty-one slots cover the
        // longest month.
        int[] arrMaxBambini = new int[31];
        // Running row number, so the first child row shows 1.
        int cont = 0;

        /** TABELLA DI STAMPA */
        tagInterpretation += "</paragraph>";
        // The title uses the month name and year of dataInizio only; dataFine is not shown.
        tagInterpretation += "<TITOLO_RIASSPRES>MESE DI " + getMonthString(dataInizio) + " " + dataInizio.Year.ToString() +
                             "</TITOLO_RIASSPRES>";

        int iStart = dataInizio.Day - 1;
        int iEnd = dataFine.Day - 1;
        DateTime tmpData1 = new DateTime(dataInizio.Year, dataInizio.Month, dataInizio.Day, 0, 0, 0);
        DateTime tmpData2 = new DateTime(dataFine.Year, dataFine.Month, dataFine.Day, 23, 59, 59);
        // The four OR-ed conditions select contracts that overlap the period: covering it, lying
        // inside it, overlapping its start, or overlapping its end. DISTINCT keeps a child with
        // several such contracts to a single row, sorted by surname and then name.
        sqlCmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT b.ID, b.cognome, b.nome FROM contratti AS c JOIN bimbi AS b ON c.bimboID=b.ID WHERE asilo=?asilo AND ((dataInizio<=?daData AND dataFine>=?aData) OR (dataInizio>=?daData AND dataFine<=?aData) OR (dataInizio<=?daData AND ?daData<=dataFine AND dataFine<=?aData) OR (dataInizio<=?aData AND ?aData<=dataFine AND ?daData<=dataInizio)) ORDER BY b.cognome ASC, b.nome ASC");
        
        // The InfoNido editions (Admin, Edu, View) list children of the "Nido" centre. Every
        // other version lists "Materna".
        if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ||
            SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_EDU ||
            SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_VIEW)
          sqlCmd.Parameters.AddWithValue("?asilo", "Nido");
        else
          sqlCmd.Parameters.AddWithValue("?asilo", "Materna");
        // The bounds run from midnight of the first day to 23:59:59 of the last, so datetime
        // values during the last day still fall inside the range.
        sqlCmd.Parameters.AddWithValue("?daData", tmpData1);
        sqlCmd.Parameters.AddWithValue("?aData", tmpData2);
        InfoNidoResult bimbi = database.getResult(sqlCmd);

        // One row per presence record in the period whose inData differs from outData or whose
        // outData is null. DATE() drops the time so rows can be matched by day below. This query
        // is not filtered by centre, but only children returned by the first query are looked up
        // in it.
        sqlCmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT b.ID, b.cognome, b.nome, DATE(pb.inData) AS inData FROM presenzeBimbi AS pb LEFT OUTER JOIN bimbi AS b ON pb.bimboID=b.ID WHERE inData>=?dStart AND inData<=?dStop AND (inData!=outData OR outData IS NULL) ORDER BY b.cognome ASC, b.nome ASC");
        sqlCmd.Parameters.AddWithValue("?dStart", tmpData1);
        sqlCmd.Parameters.AddWithValue("?dStop", tmpData2);
        InfoNidoResult entrate = database.getResult(sqlCmd);
        // Columns equal the last day plus three, for number, name and total, so 28 days give 31
        // columns and 31 days give 34. The name column narrows as days are added. Only a dataFine
        // on day 28 to 31 opens a table, so the period is expected to end on the last day of its
        // month.
        if (dataFine.Day == 28)
          tagInterpretation += "<TABLE cellpadding=\"1.0\" columns=\"31\" widths=\"3;23.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5\" width=\"100%\" align=\"left\">";
        if (dataFine.Day == 29)
          tagInterpretation += "<TABLE cellpadding=\"1.0\" columns=\"32\" widths=\"3;21;3;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;3.5\" width=\"100%\" align=\"left\">";
        if (dataFine.Day == 30)
          tagInterpretation += "<TABLE cellpadding=\"1.0\" columns=\"33\" widths=\"3;18.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;3.5\" width=\"100%\" align=\"left\">";
        if (dataFine.Day == 31)
          tagInterpretation += "<TABLE cellpadding=\"1.0\" columns=\"34\" widths=\"3;16;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;2.5;3.5\" width=\"100%\" align=\"left\">";
        tagInterpretation += "<ROW>";
        // Header cells start with a NEWLINE tag, so their bold text lines up with the two-line day
        // labels beside them.
        tagInterpretation += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL_RIASSPRES><NEWLINE /><BOLD>Num</BOLD></TESTOCELL_RIASSPRES></CELL>";
        tagInterpretation += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTOCELL_RIASSPRES><NEWLINE /><BOLD>Bambino</BOLD></TESTOCELL_RIASSPRES></CELL>";
        // One header cell is added per day from offset 0 to dataFine.Day - 1 after dataInizio.
        // These labels match the data columns when dataInizio is the first of the month.
        for (Int32 i = 0; i < dataFine.Day; i++)
          tagInterpretation += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL_RIASSPRES>" +
                               getDayLabel(dataInizio, i) +
                               "</TESTOCELL_RIASSPRES></CELL>";
        tagInterpretation += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL_RIASSPRES><NEWLINE /><BOLD>Tot</BOLD></TESTOCELL_RIASSPRES></CELL>";
        tagInterpretation += "</ROW>";


        // With no children in the first query, the table holds only the header, the spacer row and
        // an all-zero totals row.
        foreach (DataRow rr in bimbi.dataTable.Rows)
        {
          cont++;
          tagInterpretation += "<ROW>";
          tagInterpretation += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL_RIASSPRES>" +
                               cont.ToString() + "</TESTOCELL_RIASSPRES></CELL>";
          // The name cell shows the surname followed by the first name, in the same order as the
          // query sorts.
          String tmpStr = rr["cognome"].ToString() + " " + rr["nome"].ToString();
          tagInterpretation += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTOCELL_RIASSPRES>" +
                               tmpStr + "</TESTOCELL_RIASSPRES></CELL>";
          int nump = 0;
          // Walks the same day range as the header. Each day yields one P or - cell.
          for (Int32 i = iStart; i <= iEnd; i++)
          {
            DateTime tempData = new DateTime(dataInizio.Year, dataInizio.Month, i + 1);
            // Builds a DataTable.Select filter for this child and day. Any matching entry row
            // counts as present, so several entries on the same day still give a single P and add
            // one to each counter.
            String getString = "ID='" + rr["ID"].ToString() + "' AND inData='" + tempData.ToShortDateString() + "'";
            DataRow[] sel = entrate.dataTable.Select(getString);
            if (sel.Length > 0)
            {
              tagInterpretation += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL_RIASSPRES>P</TESTOCELL_RIASSPRES></CELL>";
              nump++;
              // arrMaxBambini[i] counts the children present on day i+1 across all rows and feeds
              // the daily-totals row. The same increment raises nump, so the two totals stay
              // consistent.
              arrMaxBambini[i]++;
            }
            else
              tagInterpretation += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL_RIASSPRES>-</TESTOCELL_RIASSPRES></CELL>";
          }
          // The child's total is the number of days marked P in the row.
          tagInterpretation += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL_RIASSPRES>" +
                               nump.ToString() + "</TESTOCELL_RIASSPRES></CELL>";
          tagInterpretation += "</ROW>";
        }

        // A spacer row of borderless blank cells separates the grid from the totals. Looping
        // iStart..iEnd+3 gives iEnd-iStart+4 cells, for example 31 cells for days 1 to 28, which
        // matches the 31-column table.
        tagInterpretation += "<ROW>";
        for (Int32 i = iStart; i <= (iEnd + 3); i++)
          tagInterpretation += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOCELL_RIASSPRES> </TESTOCELL_RIASSPRES></CELLNOBORDER>";
        tagInterpretation += "</ROW>";
        tagInterpretation += "<ROW>";
        // The number column is left blank and the label sits in the name column, so the daily
        // counts line up under their days.
        tagInterpretation += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTOCELL_RIASSPRES> </TESTOCELL_RIASSPRES></CELLNOBORDER>";
        tagInterpretation += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTOCELL_RIASSPRES><BOLD>Tot. pres. giornaliere</BOLD></TESTOCELL_RIASSPRES></CELL>";
        // total adds up the daily counts, so it equals the sum of every child's total and fills
        // the Tot column of this row.
        int total = 0;
        for (Int32 i = iStart; i <= iEnd; i++)
        {
          tagInterpretation += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL_RIASSPRES>" +
                               arrMaxBambini[i].ToString() + "</TESTOCELL_RIASSPRES></CELL>";
          total += arrMaxBambini[i];
        }
        tagInterpretation += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL_RIASSPRES>" +
                               total.ToString() + "</TESTOCELL_RIASSPRES></CELL>";
        tagInterpretation += "</ROW>";

        tagInterpretation += "</TABLE>";
        tagInterpretation += "<paragraph>";
      }
      else
      {
        // Every remaining placeholder needs the child's row. If the ID does not match exactly one
        // row, the empty string is returned at once, even for the signature placeholders.
        sqlCmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM bimbi WHERE ID=?ID");
        sqlCmd.Parameters.AddWithValue("?ID", pb.bimboID);
        result = database.getResult(sqlCmd);
        if (result.dataTable.Rows.Count != 1)
          return tagInterpretation;
        DataRow tabBimbo = result.dataTable.Rows[0];

        /** BIMBO_NOME */
        if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                             bimboNomeFile)) == 0)
        {
          // Each child field is HTML-encoded. A null or empty value is replaced with Italian
          // placeholder text whose gender agrees with the field name.
          if (!tabBimbo.IsNull("nome") && tabBimbo["nome"].ToString().Length != 0)
            tagInterpretation += HttpUtility.HtmlEncode(tabBimbo["nome"].ToString());
          else
            tagInterpretation += "non inserito";
        }
        /** BIMBO_COGNOME */
        else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                             bimboCognomeFile)) == 0)
        {
          if (!tabBimbo.IsNull("cognome") && tabBimbo["cognome"].ToString().Length != 0)
            tagInterpretation += HttpUtility.HtmlEncode(tabBimbo["cognome"].ToString());
          else
            tagInterpretation += "non inserito";
        }
        /** BIMBO_SESSO */
        else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                             bimboSessoFile)) == 0)
        {
          if (!tabBimbo.IsNull("sesso") && tabBimbo["sesso"].ToString().Length != 0)
            tagInterpretation += HttpUtility.HtmlEncode(tabBimbo["sesso"].ToString());
          else
            tagInterpretation = "non specificato";
        }
        /** BIMBO_CITTADINANZA */
        else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                             bimboCittadinanzaFile)) == 0)
        {
          if (!tabBimbo.IsNull("cittadinanza") && tabBimbo["cittadinanza"].ToString().Length != 0)
            tagInterpretation += HttpUtility.HtmlEncode(tabBimbo["cittadinanza"].ToString());
          else
            tagInterpretation += "non inserita";
        }
        /** BIMBO_DATA_NASCITA */
        else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                             bimboDataNascitaFile)) == 0)
        {
          // The value is cast to DateTime, so the dataNascita column must hold a date whenever it
          // is not null.
          if (!tabBimbo.IsNull("dataNascita"))
            tagInterpretation += HttpUtility.HtmlEncode(((DateTime)tabBimbo["dataNascita"]).ToShortDateString());
          else
            tagInterpretation += "non inserita";
        }
        /** BIMBO_CITTA_NASCITA */
        else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                             bimboCittaNascitaFile)) == 0)
        {
          if (!tabBimbo.IsNull("cittaNascita") && tabBimbo["cittaNascita"].ToString().Length != 0)
            tagInterpretation += HttpUtility.HtmlEncode(tabBimbo["cittaNascita"].ToString());
          else
            tagInterpretation += "non inserita";
        }
        /** BIMBO_PROVINCIA_NASCITA */
        else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                             bimboProvinciaNascitaFile)) == 0)
        {
          if (!tabBimbo.IsNull("provNascita") && tabBimbo["provNascita"].ToString().Length != 0)
            tagInterpretation += HttpUtility.HtmlEncode(tabBimbo["provNascita"].ToString());
          else
            tagInterpretation += "non inserita";
        }
        /** BIMBO_COD_FISCALE */
        else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                             bimboCodFiscaleFile)) == 0)
        {
          if (!tabBimbo.IsNull("codFiscale") && tabBimbo["codFiscale"].ToString().Length != 0)
            tagInterpretation += HttpUtility.HtmlEncode(tabBimbo["codFiscale"].ToString());
          else
            tagInterpretation += "non inserito";
        }

        // Non-empty text here means one child field matched, because every child branch appends
        // something. That text is wrapped with the requested bold, italic or underline formatting.
        // Otherwise the identifier is tested against the signature and parent placeholders.
        if (tagInterpretation.Length > 0)
          return StampUtils.formatPictText(tagInterpretation, textFormat, attributi);

        /** FIRME_GEN */
        else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                             FirmeGenFile)) == 0)
        {
          // Two equal-width borderless cells, each with a signature line above its label. The
          // markup is returned without formatPictText.
          tagInterpretation += "<TABLE columns=\"2\" widths=\"50;50\" width=\"100%\" align=\"center\">";
          tagInterpretation += "<ROW>";
          tagInterpretation += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>" +
                           "__________________________________" +
                           "<NEWLINE />" +
                           "Firma del padre</TESTONORMALE></CELLNOBORDER>";
          tagInterpretation += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>" +
                           "__________________________________" +
                           "<NEWLINE />" +
                           "Firma della madre</TESTONORMALE></CELLNOBORDER>";
          tagInterpretation += "</ROW></TABLE>";
          return tagInterpretation;
        }
        /** FIRME_GEN_RESP */
        else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                             FirmeGenRespFile)) == 0)
        {
          // Three borderless columns at 30/30/40 percent. The widest one is for the centre
          // manager's signature and has a longer line.
          tagInterpretation += "<TABLE columns=\"3\" widths=\"30;30;40\" width=\"100%\" align=\"center\">";
          tagInterpretation += "<ROW>";
          tagInterpretation += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>" +
                           "___________________" +
                           "<NEWLINE />" +
                           "Firma del padre</TESTONORMALE></CELLNOBORDER>";
          tagInterpretation += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>" +
                           "___________________" +
                           "<NEWLINE />" +
                           "Firma della madre</TESTONORMALE></CELLNOBORDER>";
          tagInterpretation += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>" +
                           "___________________________" +
                           "<NEWLINE />" +
                           "Firma del responsabile dell'asilo</TESTONORMALE></CELLNOBORDER>";
          tagInterpretation += "</ROW></TABLE>";
          return tagInterpretation;
        }
        else
        {
          // The father query runs only when no child or signature placeholder matched. padreValido
          // becomes false unless exactly one Padre row exists, and because && checks it first, a
          // null tabAdulto is never dereferenced.
          Boolean padreValido = true;
          DataRow tabAdulto = null;
          sqlCmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM adulti AS a JOIN parentele AS p ON a.ID=p.adultoID WHERE p.bimboID=?bimboID AND p.tipo='Padre'");
          sqlCmd.Parameters.AddWithValue("?bimboID", pb.bimboID);
          result = database.getResult(sqlCmd);
          if (result.dataTable.Rows.Count == 1)
            tabAdulto = result.dataTable.Rows[0];
          else
            padreValido = false;

          /** PADRE_NOME */
          if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                               padreNomeFile)) == 0)
          {
            if (padreValido && !tabAdulto.IsNull("nome") && tabAdulto["nome"].ToString().Length != 0)
              tagInterpretation += HttpUtility.HtmlEncode(tabAdulto["nome"].ToString());
            else
              tagInterpretation += "non inserito";
          }
          /** PADRE_COGNOME */
          else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                               padreCognomeFile)) == 0)
          {
            if (padreValido && !tabAdulto.IsNull("cognome") && tabAdulto["cognome"].ToString().Length != 0)
              tagInterpretation += HttpUtility.HtmlEncode(tabAdulto["cognome"].ToString());
            else
              tagInterpretation += "non inserito";
          }
          /** PADRE_TEL_ABITAZIONE */
          else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                               padreTelAbitazioneFile)) == 0)
          {
            if (padreValido && !tabAdulto.IsNull("telCasa") && tabAdulto["telCasa"].ToString().Length != 0)
              tagInterpretation += HttpUtility.HtmlEncode(tabAdulto["telCasa"].ToString());
            else
              tagInterpretation += "non inserito";
          }
          /** PADRE_TEL_LAVORO */
          else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                               padreTelLavoroFile)) == 0)
          {
            if (padreValido && !tabAdulto.IsNull("telLavoro") && tabAdulto["telLavoro"].ToString().Length != 0)
              tagInterpretation += HttpUtility.HtmlEncode(tabAdulto["telLavoro"].ToString());
            else
              tagInterpretation += "non inserito";
          }
          /** PADRE_CELLULARE */
          else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                               padreCellulareFile)) == 0)
          {
            if (padreValido && !tabAdulto.IsNull("cellulare") && tabAdulto["cellulare"].ToString().Length != 0)
              tagInterpretation += HttpUtility.HtmlEncode(tabAdulto["cellulare"].ToString());
            else
              tagInterpretation += "non inserito";
          }
          /** PADRE_COD_FISCALE */
          else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                               padreCodFiscaleFile)) == 0)
          {
            if (padreValido && !tabAdulto.IsNull("codFiscale") && tabAdulto["codFiscale"].ToString().Length != 0)
              tagInterpretation += HttpUtility.HtmlEncode(tabAdulto["codFiscale"].ToString());
            else
              tagInterpretation += "non inserito";
          }

          // A matched father field is formatted and returned. When nothing matched, the mother is
          // queried next, so a mother placeholder costs two queries after the child's.
          if (tagInterpretation.Length > 0)
            return StampUtils.formatPictText(tagInterpretation, textFormat, attributi);

          // Same rule as for the father: anything other than exactly one Madre row leaves
          // madreValido false and every mother field prints "non inserito".
          Boolean madreValido = true;
          tabAdulto = null;
          sqlCmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM adulti AS a JOIN parentele AS p ON a.ID=p.adultoID WHERE p.bimboID=?bimboID AND p.tipo='Madre'");
          sqlCmd.Parameters.AddWithValue("?bimboID", pb.bimboID);
          result = database.getResult(sqlCmd);
          if (result.dataTable.Rows.Count == 1)
            tabAdulto = result.dataTable.Rows[0];
          else
            madreValido = false;

          /** MADRE_NOME */
          if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                               madreNomeFile)) == 0)
          {
            if (madreValido && !tabAdulto.IsNull("nome") && tabAdulto["nome"].ToString().Length != 0)
              tagInterpretation += HttpUtility.HtmlEncode(tabAdulto["nome"].ToString());
            else
              tagInterpretation += "non inserito";
          }
          /** MADRE_COGNOME */
          else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                               madreCognomeFile)) == 0)
          {
            if (madreValido && !tabAdulto.IsNull("cognome") && tabAdulto["cognome"].ToString().Length != 0)
              tagInterpretation += HttpUtility.HtmlEncode(tabAdulto["cognome"].ToString());
            else
              tagInterpretation += "non inserito";
          }
          /** MADRE_TEL_ABITAZIONE */
          else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                               madreTelAbitazioneFile)) == 0)
          {
            if (madreValido && !tabAdulto.IsNull("telCasa") && tabAdulto["telCasa"].ToString().Length != 0)
              tagInterpretation += HttpUtility.HtmlEncode(tabAdulto["telCasa"].ToString());
            else
              tagInterpretation += "non inserito";
          }
          /** MADRE_TEL_LAVORO */
          else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                               madreTelLavoroFile)) == 0)
          {
            if (madreValido && !tabAdulto.IsNull("telLavoro") && tabAdulto["telLavoro"].ToString().Length != 0)
              tagInterpretation += HttpUtility.HtmlEncode(tabAdulto["telLavoro"].ToString());
            else
              tagInterpretation += "non inserito";
          }
          /** MADRE_CELLULARE */
          else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                               madreCellulareFile)) == 0)
          {
            if (madreValido && !tabAdulto.IsNull("cellulare") && tabAdulto["cellulare"].ToString().Length != 0)
              tagInterpretation += HttpUtility.HtmlEncode(tabAdulto["cellulare"].ToString());
            else
              tagInterpretation += "non inserito";
          }
          /** MADRE_COD_FISCALE */
          else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData +
                                               madreCodFiscaleFile)) == 0)
          {
            if (madreValido && !tabAdulto.IsNull("codFiscale") && tabAdulto["codFiscale"].ToString().Length != 0)
              tagInterpretation += HttpUtility.HtmlEncode(tabAdulto["codFiscale"].ToString());
            else
              tagInterpretation += "non inserito";
          }

          // If no identifier matched at all, control falls through and the empty string is
          // returned.
          if (tagInterpretation.Length > 0)
            return StampUtils.formatPictText(tagInterpretation, textFormat, attributi);
        }
      }
      // Reached with the markup of one of the three tables, which is never passed through
      // formatPictText, or with the empty string for an unknown identifier.
      return tagInterpretation;
    }

    /// <summary>
    ///   Esegue la generazione del file xml/pdf
    /// </summary>
    /// <param name="pdfFileName">File di output della generazione</param>
    /// <param name="xmlFileName">File xml creato</param>
    /// <param name="attributi">Attributi di stampa</param>
    /// <returns>true se le operazioni sono andate a buon fine, false altrimenti</returns>
    public static Boolean generatePdf(String pdfFileName, String xmlFileName, String attributi, InfoNidoDB database)
    {
      // Parsing del documento originale
      Document doc = StampUtils.getDocument(attributi);

      // Any exception while creating the file, building the footer or parsing the XML is caught
      // here and reported as false, without details.
      try
      {
        // FileMode.Create overwrites an existing file with the same name.
        FileStream fs = new FileStream(pdfFileName, FileMode.Create);
        // Binds the document to the output stream, so content added to doc during parsing is
        // written as PDF into fs.
        PdfWriter.GetInstance(doc, fs);

        // Inserimento (oppure no) del foot a seconda dell'attributo passato
        HeaderFooter piePagina = StampUtils.getFooter(attributi, database);
        // The footer is set only when getFooter returns one for these attributes. A null keeps the
        // document without a footer.
        if (piePagina != null)
          doc.Footer = piePagina;
        
        // Creazione del documento finale parsificando il documento iniziale
        XmlParser.Parse(doc, xmlFileName, Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)
                                          + dirTagMap + TAGMAP_FILENAME);
        // Closes the output file after parsing has finished, on the success path.
        fs.Close();
      }
      catch (Exception)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    ///   Ritorna una stringa formattata in RTF che contenga l'immagine desiderata
    /// </summary>
    /// <param name="imageString">Identificativo univoco dell'immagine desiderata</param>
    /// <returns>Albero rtf (vuoto se non trovata)</returns>
    public static RtfTree getImageTree(String imageString)
    {
      // Returned empty when no ByteData file matches the identifier.
      RtfTree tmpTree = new RtfTree();
      // There are 25 slots, one per placeholder. The two arrays must keep the same order, because
      // a match at index i of filename loads index i of filenamePict.
      String[] filename = new String[25];
      String[] filenamePict = new String[25];

      filename[0] = tabPresMensileCompletaFile;
      filename[1] = tabPresMensileRidottaFile;
      filename[2] = tabRiassuntivaPresMensileFile;
      filename[3] = bimboNomeFile;
      filename[4] = bimboCognomeFile;
      filename[5] = bimboSessoFile;
      filename[6] = bimboCittadinanzaFile;
      filename[7] = bimboDataNascitaFile;
      filename[8] = bimboCittaNascitaFile;
      filename[9] = bimboProvinciaNascitaFile;
      filename[10] = bimboCodFiscaleFile;
      filename[11] = FirmeGenFile;
      filename[12] = FirmeGenRespFile;
      filename[13] = padreNomeFile;
      filename[14] = padreCognomeFile;
      filename[15] = padreTelAbitazioneFile;
      filename[16] = padreTelLavoroFile;
      filename[17] = padreCellulareFile;
      filename[18] = padreCodFiscaleFile;
      filename[19] = madreNomeFile;
      filename[20] = madreCognomeFile;
      filename[21] = madreTelAbitazioneFile;
      filename[22] = madreTelLavoroFile;
      filename[23] = madreCellulareFile;
      filename[24] = madreCodFiscaleFile;

      filenamePict[0] = tabPresMensileCompletaPictFile;
      filenamePict[1] = tabPresMensileRidottaPictFile;
      filenamePict[2] = tabRiassuntivaPresMensilePictFile;
      filenamePict[3] = bimboNomePictFile;
      filenamePict[4] = bimboCognomePictFile;
      filenamePict[5] = bimboSessoPictFile;
      filenamePict[6] = bimboCittadinanzaPictFile;
      filenamePict[7] = bimboDataNascitaPictFile;
      filenamePict[8] = bimboCittaNascitaPictFile;
      filenamePict[9] = bimboProvinciaNascitaPictFile;
      filenamePict[10] = bimboCodFiscalePictFile;
      filenamePict[11] = FirmeGenPictFile;
      filenamePict[12] = FirmeGenRespPictFile;
      filenamePict[13] = padreNomePictFile;
      filenamePict[14] = padreCognomePictFile;
      filenamePict[15] = padreTelAbitazionePictFile;
      filenamePict[16] = padreTelLavoroPictFile;
      filenamePict[17] = padreCellularePictFile;
      filenamePict[18] = padreCodFiscalePictFile;
      filenamePict[19] = madreNomePictFile;
      filenamePict[20] = madreCognomePictFile;
      filenamePict[21] = madreTelAbitazionePictFile;
      filenamePict[22] = madreTelLavoroPictFile;
      filenamePict[23] = madreCellularePictFile;
      filenamePict[24] = madreCodFiscalePictFile;

      // Linear scan that reads each ByteData file until the first match. It stops at that point
      // and loads the paired Pict file's RTF text into the tree.
      for (int i = 0; i < filename.Length; i++)
      {
        if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + filename[i])) == 0)
        {
          tmpTree.LoadRtfText(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirPict + filenamePict[i]));

          return tmpTree;
        }
      }
      return tmpTree;
    }

    /// <summary>
    /// Builds the two-line header label for a day column: a one-letter Italian weekday, a NEWLINE
    /// tag, then the bold day number. For example, a Monday start with offset 2 falls on a
    /// Wednesday and gives "M" over the bold number of that day. Tuesday and Wednesday share the
    /// letter M.
    /// </summary>
    private static String getDayLabel(DateTime dateStart, int dayOffset)
    {
      DateTime tmpDate = dateStart.AddDays(dayOffset);
      String retval = "";
      switch (tmpDate.DayOfWeek)
      {
        case System.DayOfWeek.Monday: retval += "L"; break;
        case System.DayOfWeek.Tuesday: retval += "M"; break;
        case System.DayOfWeek.Wednesday: retval += "M"; break;
        case System.DayOfWeek.Thursday: retval += "G"; break;
        case System.DayOfWeek.Friday: retval += "V"; break;
        case System.DayOfWeek.Saturday: retval += "S"; break;
        case System.DayOfWeek.Sunday: retval += "D"; break;
      }
      retval += "<NEWLINE /><BOLD>" + tmpDate.Day.ToString() + "</BOLD>";
      return retval;
    }

    /// <summary>
    /// Returns the uppercase Italian month name used in the summary title. DateTime.Month is always
    /// 1 to 12, so one case always matches and the result is never empty.
    /// </summary>
    private static String getMonthString(DateTime date)
    {
      String retval = "";
      switch (date.Month)
      {
        case 1: retval += "GENNAIO"; break;
        case 2: retval += "FEBBRAIO"; break;
        case 3: retval += "MARZO"; break;
        case 4: retval += "APRILE"; break;
        case 5: retval += "MAGGIO"; break;
        case 6: retval += "GIUGNO"; break;
        case 7: retval += "LUGLIO"; break;
        case 8: retval += "AGOSTO"; break;
        case 9: retval += "SETTEMBRE"; break;
        case 10: retval += "OTTOBRE"; break;
        case 11: retval += "NOVEMBRE"; break;
        case 12: retval += "DICEMBRE"; break;
      }
      return retval;
    }
  }
}
