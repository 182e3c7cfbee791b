/*
 * Builds the printed list of children for a school and renders it to PDF. replaceImage checks
 * whether an RTF image string equals a stored byte-data file, and only then does any work. In that
 * case it reads filter and column choices from an XML list, runs one parameterized MySQL query and
 * returns markup built from TABLE, ROW and CELL tags. generatePdf parses an XML file into an
 * iTextSharp document through a tag map file and adds a footer. getImageTree loads the RTF picture
 * that matches the same byte-data file. Every file path is the entry assembly's directory joined
 * with a directory constant and a file name.
 */
using iTextSharp.text;
using iTextSharp.text.xml;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Web;
using InfoNido;
using MySql.Data.MySqlClient;
using Net.Sgoliver.NRtfTree.Core;



namespace InfoAsiloStamp
{
    # region INFOASILO_ELENCOBAMBINISTAMP

    /// <summary>
    /// Passed to replaceImage as a plain Object and unboxed there, so a caller must pass exactly
    /// this struct type or the cast throws.
    /// </summary>
    public struct ElencoBambiniParam
    {
        /// <summary>
        /// Bound to ?asilo in the section lookup and in every form of the main query; the value
        /// "Nido" also switches the section header label to "Gruppo".
        /// </summary>
        public String asilo;
        /// <summary>
        /// Turned into a DataSet whose table names select the filters (nascitaAnno, nascitaDaA,
        /// citta, cittadinanza, sezione, modulo, servizio, contrattoAttivo) and the extra columns
        /// (attributi).
        /// </summary>
        public String elencoXML;

        public ElencoBambiniParam(String _asilo, String _elencoXML)
        {
            asilo = _asilo;
            elencoXML = _elencoXML;
        }
    }

    /// <summary>
    /// Holds no state besides constants, so its methods can be called in any order; paths are built
    /// relative to the entry assembly's directory.
    /// </summary>
    public static class ElencoBambiniStamp
    {
        // *************************************************************************
        // File di settaggio principali

        public const string FILENAME = "adulto";
        /// <summary>
        /// Tag map handed to XmlParser.Parse in generatePdf, which maps the XML tags produced for
        /// the list to iTextSharp elements.
        /// </summary>
        public const string TAGMAP_FILENAME = "tagMapElencoBambini.xml";
        /// <summary>
        /// Each directory constant starts with a backslash because it is appended directly to
        /// Path.GetDirectoryName of the entry assembly.
        /// </summary>
        private const string dirTagMap = "\\Stamp\\ElencoBambiniIcon\\TagMap\\";
        private const string dirByteData = "\\Stamp\\ElencoBambiniIcon\\ByteData\\";
        public const string dirPict = "\\Stamp\\ElencoBambiniIcon\\Pict\\";

        // *
        // * 0001
        private const string elencoFile = "0001_ByteData.iad";
        /// <summary>
        /// Paired by array index with elencoFile in getImageTree; the picture file shares the
        /// byte-data file's number.
        /// </summary>
        public const string elencoPictFile = "0001.iap";


        /// <summary>
        /// Returns an empty string unless imageString is exactly equal (CompareTo returns 0) to the
        /// stored byte-data text; otherwise it returns list markup, or a formatted message when no
        /// child matches. textFormat and attributi are used only for that message.
        /// </summary>
        public static String replaceImage(String imageString, Object parameters, FormatRtf textFormat, String attributi, InfoNidoDB database)
        {
            String pict = "";
            ElencoBambiniParam param = (ElencoBambiniParam)parameters;

            // The byte-data file is read from disk on every call, so a missing file throws here
            // instead of returning "".
            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + elencoFile)) == 0)
            {
                String sql;
                MySqlCommand cmd = null;
                InfoNidoResult result;
                String condizioni = "";

                sql = "";

                String sqlExt = "";

                // Each filter below is used only if its table exists and has rows; only the first
                // row of each table is read.
                DataSet ds = StampeUtils.elencoToDataSet(param.elencoXML);

                //Parametri di ricerca
                bool searchAnno = false;
                string searchAnnoVal = "";
                // condizioni gathers clauses on the bimbi and bimbiSezioni columns: the first
                // clause added opens with WHERE, and each later one with AND. The year is bound
                // with a trailing %, so "2019" matches dates whose text starts with 2019.
                if (ds.Tables.Contains("nascitaAnno") && ds.Tables["nascitaAnno"].Rows.Count > 0)
                {
                    if (condizioni.Length == 0)
                        condizioni += " WHERE dataNascita LIKE ?anno";
                    else
                        condizioni += " AND dataNascita LIKE ?anno";

                    searchAnno = true;
                    searchAnnoVal = ds.Tables["nascitaAnno"].Rows[0]["anno"].ToString();
                }

                bool searchDaA = false;
                DateTime searchDa = new DateTime();
                DateTime searchA = new DateTime();

                // Both ends of the range are inclusive. The dates are parsed with
                // Convert.ToDateTime under the current culture, so text it cannot parse throws a
                // FormatException.
                if (ds.Tables.Contains("nascitaDaA") && ds.Tables["nascitaDaA"].Rows.Count > 0)
                {
                    if (condizioni.Length == 0)
                        condizioni += " WHERE dataNascita>=?da AND dataNascita<=?a";
                    else
                        condizioni += " AND dataNascita>=?da AND dataNascita<=?a";

                    searchDaA = true;
                    searchDa = Convert.ToDateTime(ds.Tables["nascitaDaA"].Rows[0]["da"].ToString());
                    searchA = Convert.ToDateTime(ds.Tables["nascitaDaA"].Rows[0]["a"].ToString());
                }

                bool searchCitta = false;
                string searchCittaVal = "";
                // Bound later as %value%, so this is a substring match: "Rom" matches "Roma".
                if (ds.Tables.Contains("citta") && ds.Tables["citta"].Rows.Count > 0)
                {
                    if (condizioni.Length == 0)
                        condizioni += " WHERE citta LIKE ?citta";
                    else
                        condizioni += " AND citta LIKE ?citta";

                    searchCitta = true;
                    searchCittaVal = ds.Tables["citta"].Rows[0]["descrizione"].ToString();
                }

                bool searchCittadinanza = false;
                string searchCittadinanzaVal = "";
                if (ds.Tables.Contains("cittadinanza") && ds.Tables["cittadinanza"].Rows.Count > 0)
                {
                    if (condizioni.Length == 0)
                        condizioni += " WHERE cittadinanza LIKE ?cittadinanza";
                    else
                        condizioni += " AND cittadinanza LIKE ?cittadinanza";

                    searchCittadinanza = true;
                    searchCittadinanzaVal = ds.Tables["cittadinanza"].Rows[0]["descrizione"].ToString();
                }

                bool searchSezione = false;
                string searchSezioneVal = "";
                string searchSezioneID = "";
                // The section name is turned into an ID by a separate query limited to the same
                // asilo and run right away; when no section matches, an empty string is bound to
                // ?sezioneID.
                if (ds.Tables.Contains("sezione") && ds.Tables["sezione"].Rows.Count > 0)
                {
                    if (condizioni.Length == 0)
                        condizioni += " WHERE bs.sezioneID=?sezioneID";
                    else
                        condizioni += " AND bs.sezioneID=?sezioneID";

                    searchSezione = true;
                    searchSezioneVal = ds.Tables["sezione"].Rows[0]["nome"].ToString();

                    cmd = new MySqlCommand("SELECT ID FROM sezioni WHERE nome=?nome AND asilo=?asilo");
                    cmd.Parameters.AddWithValue("?nome", searchSezioneVal);
                    cmd.Parameters.AddWithValue("?asilo", param.asilo);
                    result = database.getResult(cmd);
                    if(result.dataTable.Rows.Count > 0)
                        searchSezioneID = result.dataTable.Rows[0]["ID"].ToString();
                    else
                        searchSezioneID = "";
                }

                //Se c'è la selezione del modulo
                bool searchModulo = false;
                string searchModuloVal = "";
                string searchModuloID = "";
                // Module and service filters go into sqlExt, which is appended to the contract
                // subquery rather than to condizioni, because that subquery is the only one that
                // joins contratti with contrattiServizi.
                if (ds.Tables.Contains("modulo") && ds.Tables["modulo"].Rows.Count > 0)
                {
                    sqlExt += " AND moduloID=?moduloID";

                    searchModulo = true;
                    searchModuloVal = ds.Tables["modulo"].Rows[0]["id"].ToString();
                    if (searchModuloVal.Length > 0)
                        searchModuloID = searchModuloVal;
                    else
                        searchModuloID = "";
                }

                //Se c'è la selezione del servizio
                bool searchServizio = false;
                string searchServizioVal = "";
                string searchServizioID = "";
                if (ds.Tables.Contains("servizio") && ds.Tables["servizio"].Rows.Count > 0)
                {
                    sqlExt += " AND servizioID=?servizioID";

                    searchServizio = true;
                    searchServizioVal = ds.Tables["servizio"].Rows[0]["id"].ToString();
                    if (searchServizioVal.Length > 0)
                        searchServizioID = searchServizioVal;
                    else
                        searchServizioID = "";
                }

                // *
                // * Se c'è la selezione del contratto
                bool searchContratto = false;
                bool searchContrattoAp = false;
                bool searchContrattoCh = false;
                DateTime searchContrattoApertura = new DateTime();
                DateTime searchContrattoChiusura = new DateTime();

                // Applies only when exactly one row is present. With dataFine, it selects
                // contracts that overlap a period. With only data, it selects contracts active on
                // that day. Otherwise, it selects contracts active today.
                if (ds.Tables.Contains("contrattoAttivo") && ds.Tables["contrattoAttivo"].Rows.Count == 1)
                {
                    if (ds.Tables["contrattoAttivo"].Columns.Contains("dataFine") && ds.Tables["contrattoAttivo"].Rows[0]["dataFine"] != null)
                    {
                        string cond = "";
                        // Overlap test. For a contract from 2020-09-01 to 2021-06-30 and a period
                        // from 2021-01-01 to 2021-12-31, the first test is true. The second test
                        // covers contracts that contain the period end. The third covers contracts
                        // lying wholly inside the period.
                        cond = " AND ((dataFine>=?contrattoData AND ?contrattoData>=dataInizio)" +
                            " OR (dataFine>=?contrattoDataFine AND ?contrattoDataFine>=dataInizio)" +
                            " OR (dataFine<?contrattoDataFine AND ?contrattoData<dataInizio))";

                        sqlExt += cond;

                        // Both dates are parsed here, so ?contrattoData and ?contrattoDataFine are
                        // both bound later.
                        searchContrattoApertura = Convert.ToDateTime(ds.Tables["contrattoAttivo"].Rows[0]["data"].ToString());
                        searchContrattoChiusura = Convert.ToDateTime(ds.Tables["contrattoAttivo"].Rows[0]["dataFine"].ToString());
                        searchContrattoAp = true;
                        searchContrattoCh = true;
                    }
                    else if (ds.Tables["contrattoAttivo"].Columns.Contains("data") && ds.Tables["contrattoAttivo"].Rows[0]["data"] != null)
                    {
                        sqlExt += " AND dataFine>=?contrattoData AND ?contrattoData>=dataInizio";

                        searchContrattoApertura = Convert.ToDateTime(ds.Tables["contrattoAttivo"].Rows[0]["data"].ToString());
                        searchContrattoAp = true;
                    }
                    else
                    {
                        // Uses MySQL CURRENT_DATE, so no parameter is needed for this case.
                        sqlExt += " AND dataFine>=CURRENT_DATE AND CURRENT_DATE>=dataInizio";
                    }

                    // Set in all three cases so that the query below always takes the
                    // contract-subquery form when contrattoAttivo is given.
                    searchContratto = true;
                }

                // *
                // * Unica query per contratto
                if (searchContratto  || searchModulo || searchServizio)
                {
                    if (condizioni.Length == 0)
                        sql = "SELECT b.*, s.nome FROM bimbi AS b LEFT JOIN bimbiSezioni AS bs ON b.ID=bs.bimboID" +
                                " LEFT JOIN sezioni AS s ON bs.sezioneID=s.ID" +
                                " WHERE b.ID IN (" +
                                " SELECT DISTINCT bimboID" +
                                " FROM contratti AS c LEFT JOIN contrattiServizi AS cs" +
                                " ON c.ID=cs.contrattoID WHERE asilo=?asilo" + sqlExt + ") ORDER BY b.cognome, b.nome";
                    else
                        sql = "SELECT b.*, s.nome FROM bimbi AS b LEFT JOIN bimbiSezioni AS bs ON b.ID=bs.bimboID" +
                                " LEFT JOIN sezioni AS s ON bs.sezioneID=s.ID" + condizioni +
                                " AND b.ID IN (" +
                                " SELECT DISTINCT bimboID" +
                                " FROM contratti AS c LEFT JOIN contrattiServizi AS cs" +
                                " ON c.ID=cs.contrattoID WHERE asilo=?asilo" + sqlExt + ") ORDER BY b.cognome, b.nome";
                }
                else
                {
                    // Without a contract, module or service filter, a child whose contracts are
                    // all in another asilo is left out; a child with no contract is listed.
                    sql = "SELECT b.*, s.nome FROM bimbi AS b LEFT JOIN bimbiSezioni AS bs ON b.ID=bs.bimboID" +
                            " LEFT JOIN sezioni AS s ON bs.sezioneID=s.ID" + condizioni +
                            (condizioni.Length == 0 ? " WHERE" : " AND") +
                            " (b.ID IN (SELECT DISTINCT bimboID FROM contratti WHERE asilo=?asilo)" +
                            " OR NOT EXISTS (SELECT 1 FROM contratti AS c WHERE c.bimboID=b.ID AND c.asilo<>?asilo))" +
                            " ORDER BY b.cognome, b.nome";
                }

                //Parametri di testa
                bool numerazione = false;
                bool dataNascita = false;
                bool codFiscale = false;
                bool spSezione = false;
                bool spCittaResidenza = false;
                bool spProvResidenza = false;
                // Each column flag defaults to false and is read only when attributi has exactly
                // one row and the column exists. Convert.ToBoolean accepts "true" or "false" in
                // any case and throws on any other text.
                if (ds.Tables.Contains("attributi") && ds.Tables["attributi"].Rows.Count == 1)
                {
                    DataRow row = ds.Tables["attributi"].Rows[0];

                    if (ds.Tables["attributi"].Columns.Contains("dataNascita"))
                        dataNascita = Convert.ToBoolean(row["dataNascita"].ToString());
                    if (ds.Tables["attributi"].Columns.Contains("codFiscale"))
                        codFiscale = Convert.ToBoolean(row["codFiscale"].ToString());
                    if (ds.Tables["attributi"].Columns.Contains("sezione"))
                        spSezione = Convert.ToBoolean(row["sezione"].ToString());
                    if (ds.Tables["attributi"].Columns.Contains("cittaResidenza"))
                        spCittaResidenza = Convert.ToBoolean(row["cittaResidenza"].ToString());
                    if (ds.Tables["attributi"].Columns.Contains("provResidenza"))
                        spProvResidenza = Convert.ToBoolean(row["provResidenza"].ToString());
                    if (ds.Tables["attributi"].Columns.Contains("numerazione"))
                        numerazione = Convert.ToBoolean(row["numerazione"].ToString());
                }

                // Parameters are added only for placeholders that the chosen SQL contains; ?asilo
                // appears in every query form, so it is always bound.
                cmd = new MySqlCommand(sql);
                cmd.Parameters.AddWithValue("?asilo", param.asilo);

                if (searchAnno)
                {
                    cmd.Parameters.AddWithValue("?anno", searchAnnoVal+"%");
                }
                if (searchDaA)
                {
                    cmd.Parameters.AddWithValue("?da", searchDa);
                    cmd.Parameters.AddWithValue("?a", searchA);
                }
                if (searchCitta)
                {
                    cmd.Parameters.AddWithValue("?citta", "%"+searchCittaVal+"%");
                }
                if (searchCittadinanza)
                {
                    cmd.Parameters.AddWithValue("?cittadinanza", "%"+searchCittadinanzaVal+"%");
                }
                if (searchSezione)
                {
                    cmd.Parameters.AddWithValue("?sezioneID", searchSezioneID);
                }
                if (searchModulo)
                {
                    cmd.Parameters.AddWithValue("?moduloID", searchModuloID);
                }
                if (searchServizio)
                {
                    cmd.Parameters.AddWithValue("?servizioID", searchServizioID);
                }
                if (searchContrattoAp)
                {
                    cmd.Parameters.AddWithValue("?contrattoData", searchContrattoApertura);
                }
                if (searchContrattoCh)
                {
                    cmd.Parameters.AddWithValue("?contrattoDataFine", searchContrattoChiusura);
                }
                // The joined query returns two nome columns. The DataTable keeps the child's as
                // nome and the section's as nome1, which is read further down.
                result = database.getResult(cmd);
                DataTable dtable = result.dataTable;

                // With no rows, the message is formatted with textFormat and attributi rather than
                // returned as table markup.
                if (dtable.Rows.Count == 0)
                    return StampUtils.formatPictText("Nessun bambino soddisfa le condizioni di ricerca.", textFormat, attributi);

                // The name column is always present, and each enabled flag adds one, so the count
                // ranges from 1 to 7.
                int columns = 1;
                if (numerazione) columns++;
                if (dataNascita) columns++;
                if (codFiscale) columns++;
                if (spSezione) columns++;
                if (spCittaResidenza) columns++;
                if (spProvResidenza) columns++;

                // Explicit widths are set only with numbering, giving a narrow first column. For 3
                // columns, "6;47;47" gives 6% to the number and 47% to each other column; for 2
                // columns, the table spans only 50%.
                if (columns == 1)
                    pict += "<TABLE columns=\"" + columns + "\" width=\"40%\" align=\"left\">";
                else
                {
                    string widths = "";
                    if (numerazione)
                    {
                        if(columns == 2)
                            widths = "widths=\"7;43\" width=\"50%\"";
                        else if(columns == 3)
                            widths = "widths=\"6;47;47\" width=\"100%\"";
                        else if (columns == 4)
                            widths = "widths=\"7;31;31;31\" width=\"100%\"";
                        else if (columns == 5)
                            widths = "widths=\"6;23.5;23.5;23.5;23.5\" width=\"100%\"";
                        else if (columns == 6)
                            widths = "widths=\"7.5;18.5;18.5;18.5;18.5;18.5\" width=\"100%\"";
                        else if (columns == 7)
                            widths = "widths=\"7;15.5;15.5;15.5;15.5;15.5;15.5\" width=\"100%\"";
                        pict += "<TABLE columns=\"" + columns + "\" "+widths+" align=\"left\">";
                    }
                    else
                        pict += "<TABLE columns=\"" + columns + "\" width=\"100%\" align=\"left\">";
                }

                // Intestazione
                pict += "<ROW>";
                // Header cells are added in the same order as the data cells in the loop below;
                // changing one order without the other would shift values under the wrong headers.
                if (numerazione)
                    pict += "<CELL colspan=\"1\" horizontalalign=\"right\"><TESTO><BOLD>Num.</BOLD></TESTO></CELL>";
                pict += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTO><BOLD>Cognome e nome</BOLD></TESTO></CELL>";
                if(dataNascita)
                    pict += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTO><BOLD>Data di nascita</BOLD></TESTO></CELL>";
                if(codFiscale)
                    pict += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTO><BOLD>Codice fiscale</BOLD></TESTO></CELL>";
                if (spSezione)
                {
                    if(param.asilo.CompareTo("Nido") == 0)
                        pict += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTO><BOLD>Gruppo</BOLD></TESTO></CELL>";
                    else
                        pict += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTO><BOLD>Sezione</BOLD></TESTO></CELL>";
                }
                if (spCittaResidenza)
                    pict += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTO><BOLD>Città di residenza</BOLD></TESTO></CELL>";
                if (spProvResidenza)
                    pict += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTO><BOLD>Provincia di residenza</BOLD></TESTO></CELL>";
                pict += "</ROW>";

                // The row number counts from 1 in query order, which is by surname and then name.
                int num = 1;
                foreach (DataRow row in result.dataTable.Rows)
                {
                    pict += "<ROW>";
                    if (numerazione)
                        pict += "<CELL colspan=\"1\" horizontalalign=\"right\"><TESTOCELL>" + HttpUtility.HtmlEncode(num.ToString()) + "</TESTOCELL></CELL>";
                    // Each value is HTML-encoded so that characters such as & or < in the data
                    // stay text and do not end or open tags in the markup.
                    pict += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + HttpUtility.HtmlEncode(row["cognome"].ToString() + " " + row["nome"].ToString()) + "</TESTOCELL></CELL>";
                    if (dataNascita)
                        pict += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL>" + HttpUtility.HtmlEncode(((DateTime)row["dataNascita"]).ToShortDateString()) + "</TESTOCELL></CELL>";
                    if (codFiscale)
                        pict += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL>" + HttpUtility.HtmlEncode(row["codFiscale"].ToString()) + "</TESTOCELL></CELL>";
                    // nome1 is the section name from the sezioni join, not the child's name.
                    if (spSezione)
                        pict += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL>" + HttpUtility.HtmlEncode(row["nome1"].ToString()) + "</TESTOCELL></CELL>";
                    if (spCittaResidenza)
                        pict += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL>" + HttpUtility.HtmlEncode(row["citta"].ToString()) + "</TESTOCELL></CELL>";
                    if (spProvResidenza)
                        pict += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL>" + HttpUtility.HtmlEncode(row["prov"].ToString()) + "</TESTOCELL></CELL>";
                    pict += "</ROW>";
                    num++;
                }

                pict += "</TABLE>";
                return pict;
            }
            else
            {
                // Any other image string leaves the placeholder unreplaced, with an empty result.
                return pict;
            }
        }

        /// <summary>
        /// Builds the document from attributi, attaches a PdfWriter on a new file (overwriting any
        /// existing one), sets the footer before parsing, and then parses the XML through the tag
        /// map. Any exception is swallowed and reported only as false.
        /// </summary>
        public static bool generatePdf(string pdfFileName, string xmlFileName, string attributi, InfoNidoDB database)
        {
            Document document = StampUtils.getDocument(attributi);
            try
            {
                FileStream iowriter = new FileStream(pdfFileName, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(document, iowriter);

                HeaderFooter footer = StampUtils.getFooter(attributi, database);
                // getFooter may return null, in which case the document keeps no footer.
                if (footer != null)
                    document.Footer = footer;

                // Parsing must come after the writer and the footer are set, because the content
                // is written as it is parsed.
                XmlParser.Parse(document, xmlFileName, Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirTagMap + TAGMAP_FILENAME);

                iowriter.Close();
                return true;
            }
            catch (Exception )
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the RTF tree of the picture whose byte-data file equals imageString exactly, or
        /// an empty tree when none matches.
        /// </summary>
        public static RtfTree getImageTree(String imageString)
        {
            RtfTree t = new RtfTree();

            // *
            // * Il file in dirPict che contiene l'immagine, dovrà avere lo stesso nome del rispettivo ByteData
            // * e estenzione 'iap'
            String[] byteData = { elencoFile };
            // The two arrays are matched by index, so an entry added to one array needs its
            // partner at the same position in the other.
            String[] pictFile = { elencoPictFile };

            for (int i = 0; i < byteData.Length; i++)
            {
                if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + byteData[i])) == 0)
                {
                    // Loads the first match and returns at once; later entries are not checked.
                    t.LoadRtfText(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirPict + pictFile[i]));
                    return t;
                }
            }

            return t;
        }
    }
    # endregion

    # region INFOASILO_PRIMANOTASTAMP
    /// <summary>
    /// Groups the search parameters, the VAT flag, the operations table and the totals, so they can
    /// be carried as a single value the same way ElencoBambiniParam is.
    /// </summary>
    public struct PrimaNotaParam
    {
        public PrimaNotaUtils._searchParam searchParam;
        public bool iva;
        public DataTable operazDT;
        public PrimaNotaUtils._totali totali;

        public PrimaNotaParam(PrimaNotaUtils._searchParam _searchParam, bool _iva, DataTable _operazDT, PrimaNotaUtils._totali _totali)
        {
            searchParam = _searchParam;
            iva = _iva;
            operazDT = _operazDT;
            totali = _totali;
        }
    }
    #endregion
}
